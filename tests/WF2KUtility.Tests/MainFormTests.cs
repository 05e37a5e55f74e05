using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WF2KUtility.Tests
{
    [Collection("ui")]
    public class MainFormTests
    {
        readonly Ui ui;

        public MainFormTests(Ui ui)
        {
            this.ui = ui;
        }

        [Fact]
        public void ScanListsEachModuleOnceWithWhatItSent()
        {
            ModuleSimulator.Module twice = ui.Sim["WF-2051"];
            // The WF-2051 module answers a second time within the collection window.
            ui.Scan(() =>
            {
                using (UdpClient again = new UdpClient(new IPEndPoint(IPAddress.Parse(twice.IP), 0)))
                {
                    byte[] reply = Encoding.ASCII.GetBytes(twice.SearchReply());
                    again.Send(reply, reply.Length, new IPEndPoint(IPAddress.Loopback, 54321));
                }
            });

            string[][] rows = ui.Run(() => ui.Grid.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToArray());
            Assert.Equal(ui.Sim.Modules.Select(m => m.Name).OrderBy(n => n), rows.Select(r => r[0]).OrderBy(n => n));
            foreach (ModuleSimulator.Module m in ui.Sim.Modules)
                Assert.Contains(new[] { m.Name, m.Alias, m.IP, m.Mask, m.Gateway, m.Mac, m.NetId, m.Dhcp }, rows);
            Assert.True(ui.Run(() => Ui.Get<Button>(ui.Main, "btnDiagnostic").Enabled));
        }

        [Fact]
        public void SSIDSearchFillsTheList()
        {
            if (ui.Run(() => ui.Grid.RowCount) == 0)
                ui.Scan();
            ui.Begin(() => ui.Click(ui.Main, "button1_Click"));
            ui.Until(() => Ui.Get<System.Windows.Forms.Timer>(ui.Main, "tmSearch").Enabled, 5000, "the SSID search to start");
            ui.Until(() => !Ui.Get<System.Windows.Forms.Timer>(ui.Main, "tmSearch").Enabled, 10000, "the end of the SSID search");

            ComboBox list = Ui.Get<ComboBox>(ui.Main, "SSIDList");
            Assert.Equal(new[] { "Office-AP / WPA2 / 30", "Lab-AP / WPA / 45", "Guest / OPEN / 70" },
                         ui.Run(() => list.Items.Cast<string>().ToArray()));
            Assert.Equal(0, ui.Run(() => list.SelectedIndex));
        }

        [Fact]
        public void CancelledAdapterDialogStartsNothing()
        {
            ui.Begin(() => ui.Main.btnNetworkScan_Click(ui.Main, EventArgs.Empty));
            NetInterfaceForm adapters = ui.WaitForm<NetInterfaceForm>();
            ui.Click(adapters, "btnCancel_Click");
            ui.Until(() => !adapters.Visible, 5000, "the adapter dialog to close");

            Assert.False(ui.Run(() => Ui.Get<System.Windows.Forms.Timer>(ui.Main, "tmSearch").Enabled));
        }

        [Fact]
        public void AboutShowsTheNameAndVersionAndOKClosesIt()
        {
            ui.Begin(() => ui.Click(ui.Main, "aboutToolStripMenuItem_Click"));
            About about = ui.WaitForm<About>();
            Assert.Equal(new[] { "WF2KUtility", "Version " + typeof(MainForm).Assembly.GetName().Version },
                         ui.Run(() => new[] { Ui.Get<Label>(about, "labProductName").Text, Ui.Get<Label>(about, "labVersion").Text }));
            ui.Click(about, "btnOK_Click");
            ui.Until(() => !about.Visible, 5000, "the About dialog to close");
        }

        [Fact]
        public void FileExitClosesTheMainWindow()
        {
            // A main window of its own, so that the shared one stays open for the other tests.
            MainForm main = ui.Run(() =>
            {
                MainForm f = new MainForm();
                f.Show();
                return f;
            });
            ui.Click(main, "exitToolStripMenuItem_Click");
            Assert.True(ui.Run(() => main.IsDisposed));
        }

        [Theory]
        [InlineData("LANNOTRA7188E,80,NAME=XX-2051,ALIAS=A,LOCK=0,DHCP=0,IP=127.0.0.9,MASK=255.0.0.0,GATEWAY=127.0.0.1,MAC=00:01:02:03:04:05,MBID=1\r\n")]
        [InlineData("LANNOTRA7188E,81,NAME=WF-2051,ALIAS=A,LOCK=0,DHCP=0,IP=127.0.0.9,MASK=255.0.0.0,GATEWAY=127.0.0.1,MAC=00:01:02:03:04:05,MBID=1\r\n")]
        public void ReceiveUDPSearchRejectsOtherReplies(string reply)
        {
            Assert.Equal(0, ui.Main.ReceiveUDPSearch(Encoding.ASCII.GetBytes(reply)));
        }

        [Fact]
        public void ReceiveUDPSearchLimitsTheSSIDCount()
        {
            MainForm form = ui.Main;
            Assert.Equal(2, form.ReceiveUDPSearch(Encoding.ASCII.GetBytes("LANNOTRA7188E,60,SSIDNum=25;SSID=a;b;RSSI=10;20;SECU=WPA;OPEN;")));
            Assert.Equal(20, Ui.Get<int>(form, "SSIDNum"));
            Assert.Equal(new[] { "a", "b" }, form.tmpSSID.Take(2));
        }
    }
}

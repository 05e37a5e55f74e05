/*
 * Exercises the main window: the UDP module scan and its reply parsing, the SSID search, the
 * adapter dialog, About and File Exit. Some tests add datagrams to a scan by sending them to
 * loopback port 54321 from a client bound to a module's address. ReceiveUDPSearch is also called
 * directly with raw reply bytes to see which replies it counts. Tests that click into or close a
 * main window use one made by ShowOwnMainWindow instead of ui.Main.
 */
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
                // Port 0 lets the system pick a free local port while the datagram still comes
                // from the module's IP. The module's own search reply is sent again, so the main
                // window receives a duplicate.
                using (UdpClient again = new UdpClient(new IPEndPoint(IPAddress.Parse(twice.IP), 0)))
                {
                    byte[] reply = Encoding.ASCII.GetBytes(twice.SearchReply());
                    again.Send(reply, reply.Length, new IPEndPoint(IPAddress.Loopback, 54321));
                }
            });

            string[][] rows = ui.Run(() => ui.Grid.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray()).ToArray());
            // Both name lists are sorted and compared as whole sequences, so a second row for
            // WF-2051 makes them differ.
            Assert.Equal(ui.Sim.Modules.Select(m => m.Name).OrderBy(n => n), rows.Select(r => r[0]).OrderBy(n => n));
            foreach (ModuleSimulator.Module m in ui.Sim.Modules)
                Assert.Contains(new[] { m.Name, m.Alias, m.IP, m.Mask, m.Gateway, m.Mac, m.NetId, m.Dhcp }, rows);
            Assert.True(ui.Run(() => Ui.Get<Button>(ui.Main, "btnDiagnostic").Enabled));
        }

        [Fact]
        public void AnSSIDReplyAmongTheSearchRepliesSkipsNone()
        {
            ui.Scan(() =>
            {
                string[] names = Enumerable.Range(0, 12).Select(n => "AP" + n).ToArray();
                // An SSID reply listing twelve access points, each with RSSI 40 and WPA2, sent
                // ahead of a search reply from one more module on the same address.
                string ssids = "LANNOTRA7188E,60,SSIDNum=12;SSID=" + string.Join(";", names) + ";RSSI=" + string.Join(";", names.Select(n => "40")) +
                               ";SECU=" + string.Join(";", names.Select(n => "WPA2")) + ";";
                // A module that answers late, after the SSID list.
                string late = "LANNOTRA7188E,80,NAME=WF-2000,ALIAS=Late,LOCK=0,DHCP=0,IP=127.0.0.9,MASK=255.0.0.0,GATEWAY=127.0.0.1,MAC=00:01:02:03:04:05,MBID=1\r\n";
                using (UdpClient sender = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.9"), 0)))
                    foreach (string reply in new[] { ssids, late })
                        sender.Send(Encoding.ASCII.GetBytes(reply), reply.Length, new IPEndPoint(IPAddress.Loopback, 54321));
            });
            // Column 1 holds the alias; "Late" in it shows that the reply following the SSID list
            // was still taken in.
            Assert.Contains("Late", ui.Run(() => ui.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray()));
            Assert.Equal(12, ui.Run(() => Ui.Get<ComboBox>(ui.Main, "SSIDList").Items.Count));
        }

        [Fact]
        public void HeaderClickWithNoModulesOpensNothing()
        {
            // With no scan, the grid has no current row.
            MainForm main = ShowOwnMainWindow();
            try
            {
                // What a click on the Name header raises; it throws if it reaches the diagnostic.
                ui.Run(() => Ui.Call(main, "dgvDeviceList_CellMouseClick", main, new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0))));
            }
            finally
            {
                ui.Run(() => main.Close());
            }
        }

        [Fact]
        public void SSIDSearchFillsTheList()
        {
            // Scans only when no earlier test has filled the grid.
            if (ui.Run(() => ui.Grid.RowCount) == 0)
                ui.Scan();
            ui.Begin(() => ui.Click(ui.Main, "btnSSIDSearch_Click"));
            // tmSearch being enabled marks the search as in progress, so the test waits for it to
            // turn on and then off.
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

            // Cancelling the adapter choice leaves tmSearch off, so no scan was started.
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

        /// <summary>A main window of its own, so that the shared one stays open for the other tests.</summary>
        MainForm ShowOwnMainWindow()
        {
            return ui.Run(() =>
            {
                MainForm f = new MainForm();
                f.Show();
                return f;
            });
        }

        [Fact]
        public void FileExitClosesTheMainWindow()
        {
            MainForm main = ShowOwnMainWindow();
            ui.Click(main, "exitToolStripMenuItem_Click");
            // exitToolStripMenuItem_Click must close the window for it to be disposed.
            Assert.True(ui.Run(() => main.IsDisposed));
        }

        /// <summary>
        /// The first reply has a name prefix other than WF- and the second has code 81 instead of
        /// 80; ReceiveUDPSearch must count neither.
        /// </summary>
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
            // SSIDNum=25 is cut down to 20 in the form's SSIDNum field, while the return value is
            // the two names actually present.
            Assert.Equal(2, form.ReceiveUDPSearch(Encoding.ASCII.GetBytes("LANNOTRA7188E,60,SSIDNum=25;SSID=a;b;RSSI=10;20;SECU=WPA;OPEN;")));
            Assert.Equal(20, Ui.Get<int>(form, "SSIDNum"));
            Assert.Equal(new[] { "a", "b" }, form.tmpSSID.Take(2));
        }
    }
}

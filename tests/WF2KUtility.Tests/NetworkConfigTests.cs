/*
 * Checks the NetworkConfig and PairConnection dialogs by what they show and by what they write
 * into the simulated modules' holding registers. The dialogs are opened either from a diagnostic
 * dialog, whose link the main window keeps in TCPSoc and which must stay connected afterwards, or
 * directly from the main window, whose link must close once the dialog is exited. A successful Set
 * is checked register by register and ends with the commit word 0x504A in holding 255. Restore
 * refills a module's network block and zeroes holding 255 in each finally block. A dialog opened
 * from a diagnostic is exited, with polling back on, before that diagnostic is exited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WF2KUtility.Tests
{
    /// <summary>
    /// NetworkConfig and PairConnection against the stand-in. The test project's App.config points
    /// the main window's direct addresses at the WF-2051 (network) and WF-2055 (pair) modules.
    /// </summary>
    [Collection("ui")]
    public class NetworkConfigTests
    {
        readonly Ui ui;

        public NetworkConfigTests(Ui ui)
        {
            this.ui = ui;
        }

        /// <summary>Sets a text box or check box of the open dialog on the UI thread.</summary>
        void Set(Form dlg, string field, object value)
        {
            // value must be a bool for a CheckBox and a string for any other control, or the cast
            // throws.
            ui.Run(() =>
            {
                Control c = Ui.Get<Control>(dlg, field);
                if (c is CheckBox)
                    ((CheckBox)c).Checked = (bool)value;
                else
                    c.Text = (string)value;
            });
        }

        ushort Holding(string module, int address)
        {
            ModuleSimulator.Module m = ui.Sim[module];
            lock (m)
                return m.Holding[address];
        }

        /// <summary>Waits for the link that the diagnostic dialog dials.</summary>
        void WaitForLink()
        {
            // TCPSoc is the main window's link; bConnected turning true within 5 seconds marks the
            // diagnostic dialog as connected.
            ui.Until(() => Ui.Get<TCPSocket>(ui.Main, "TCPSoc").bConnected, 5000, "the diagnostic dialog's link");
        }

        /// <summary>Back to the block each module starts with, and no commit.</summary>
        void Restore(string module)
        {
            ModuleSimulator.Module m = ui.Sim[module];
            lock (m)
            {
                // FillNetworkBlock restores the network registers each module starts with, and 255
                // is zeroed so that the next test's commit check starts clear.
                m.FillNetworkBlock();
                m.Holding[255] = 0;
            }
        }

        [Fact]
        public void SetFromTheDiagnosticDialogWritesTheBlockAndCommits()
        {
            formDiagnostic_2051 diag = ui.OpenDiagnostic<formDiagnostic_2051>("WF-2051");
            try
            {
                // Config is clicked only once the diagnostic dialog's link is up.
                WaitForLink();
                ui.Begin(() => ui.Click(diag, "btnConfig_Click"));
                NetworkConfig dlg = ui.WaitForm<NetworkConfig>();
                try
                {
                    // The fields show what MainForm copied from the device row.
                    Assert.Equal("127.0.0.51", ui.Run(() => Ui.Get<TextBox>(dlg, "txtIP").Text));
                    Set(dlg, "txtGateway", "127.0.0.9");
                    Set(dlg, "txtNetID", "5");
                    Set(dlg, "cbDHCP", true);
                    ui.Click(dlg, "btnSet_Click");

                    // The four octets go into two registers in reverse order, high byte first.
                    Assert.Equal(0x0900, Holding("WF-2051", 0x20E));    // 9, 0 ...
                    Assert.Equal(0x007F, Holding("WF-2051", 0x20F));    // ... 0, 127
                    Assert.Equal(0x3300, Holding("WF-2051", 0x20A));    // the IP kept
                    // The net ID is written as typed, and the checked DHCP box as 1 in holding
                    // 0x214.
                    Assert.Equal(5, Holding("WF-2051", 0x213));
                    Assert.Equal(1, Holding("WF-2051", 0x214));
                    // Holding 255 must hold the commit word, and the status label must report it
                    // echoed.
                    Assert.Equal(0x504A, Holding("WF-2051", 255));
                    Assert.Contains("commit echoed", ui.Run(() => Ui.Get<Label>(dlg, "labStatus").Text));
                }
                finally
                {
                    ui.Click(dlg, "btn_Exit_Click");
                    // The handler that opened it restarts polling once it returns; exiting the
                    // diagnostic dialog before that would leave its polling on.
                    ui.Until(() => Ui.Get<System.Windows.Forms.Timer>(diag, "timerReqCmd").Enabled, 5000, "polling to restart");
                }
                // The diagnostic dialog's link stays open.
                Assert.True(Ui.Get<TCPSocket>(ui.Main, "TCPSoc").bConnected);
            }
            finally
            {
                // The diagnostic dialog is exited only after the config dialog, and the network
                // block is restored after both.
                ui.Click(diag, "btn_Exit_Click");
                Restore("WF-2051");
            }
        }

        [Fact]
        public void DirectConfigurationReadsTheModuleAndClosesItsLink()
        {
            ModuleSimulator.Module m = ui.Sim["WF-2051"];
            lock (m)
            {
                m.Holding[0x20E] = 0xFE00;      // gateway 127.0.0.254
                // Net ID 9 and DHCP on, values the dialog can show only by reading them from the
                // module.
                m.Holding[0x213] = 9;
                m.Holding[0x214] = 1;
            }
            try
            {
                ui.Begin(() => ui.Click(ui.Main, "btnDeviceConfig_Click"));
                NetworkConfig dlg = ui.WaitForm<NetworkConfig>();
                try
                {
                    string[] shown = ui.Run(() => new[] { "txtSSID", "txtIP", "txtMask", "txtGateway", "txtMAC", "txtNetID" }
                        .Select(f => Ui.Get<TextBox>(dlg, f).Text).ToArray());
                    Assert.Equal(new[] { "WF-2051", "127.0.0.51", "255.255.255.0", "127.0.0.254", "00:0D:E0:20:51:01", "9" }, shown);
                    Assert.True(ui.Run(() => Ui.Get<CheckBox>(dlg, "cbDHCP").Checked));
                }
                finally
                {
                    ui.Click(dlg, "btn_Exit_Click");
                }
                // Once the directly opened dialog is exited, the main window's link must drop
                // within 5 seconds.
                ui.Until(() => !Ui.Get<TCPSocket>(ui.Main, "TCPSoc").bConnected, 5000, "the direct link to close");
            }
            finally
            {
                Restore("WF-2051");
            }
        }

        [Fact]
        public void BadIPIsRefusedWithNothingWritten()
        {
            ModuleSimulator.Module m = ui.Sim["WF-2051"];
            Dictionary<int, ushort> before;
            // The whole holding map is copied first, so that the Assert.Equal below can compare
            // every register.
            lock (m)
                before = new Dictionary<int, ushort>(m.Holding);
            ui.Begin(() => ui.Click(ui.Main, "btnDeviceConfig_Click"));
            NetworkConfig dlg = ui.WaitForm<NetworkConfig>();
            try
            {
                Set(dlg, "txtGateway", "127.0.0.77");
                // The gateway is valid but the IP has an octet of 300, so Set must write neither.
                Set(dlg, "txtIP", "127.0.0.300");
                ui.Begin(() => ui.Click(dlg, "btnSet_Click"));
                Form box = null;
                // The message box is found among Application.OpenForms by the type name
                // MessageBoxForm and closed before the registers are compared.
                ui.Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null, 5000, "the message");
                ui.Run(() => box.Close());
                ui.Until(() => !box.Visible, 5000, "the message to close");
                lock (m)
                    Assert.Equal(before, m.Holding);
            }
            finally
            {
                ui.Click(dlg, "btn_Exit_Click");
                Restore("WF-2051");
            }
        }

        [Fact]
        public void PairSetFromTheDiagnosticDialogWritesRemoteIPNetIDAndEnable()
        {
            ModuleSimulator.Module m = ui.Sim["WF-2055"];
            lock (m)
            {
                m.Holding[0x222] = 0x007F;      // remote 127.0.0.0
                // Remote net ID 8 in holding 0x223, expected back in txtRemoteNetID.
                m.Holding[0x223] = 8;
            }
            formDiagnostic_2055 diag = ui.OpenDiagnostic<formDiagnostic_2055>("WF-2055");
            try
            {
                WaitForLink();
                ui.Begin(() => ui.Click(diag, "btnPCConfig_Click"));
                PairConnection dlg = ui.WaitForm<PairConnection>();
                try
                {
                    // Read over the diagnostic dialog's link, not from 192.168.255.2.
                    Assert.Equal("127.0.0.0", ui.Run(() => Ui.Get<TextBox>(dlg, "txtRemoteIP").Text));
                    Assert.Equal("8", ui.Run(() => Ui.Get<TextBox>(dlg, "txtRemoteNetID").Text));
                    Set(dlg, "cbPairEnable", true);
                    Set(dlg, "txtRemoteIP", "127.0.0.60");
                    Set(dlg, "txtRemoteNetID", "3");
                    ui.Click(dlg, "btnSet_Click");

                    // 0x220 is the enable flag, 0x221 and 0x222 hold the remote IP with its octets
                    // reversed (60 and 0, then 0 and 127, giving 0x3C00 and 0x007F), 0x223 holds
                    // the net ID and 255 the commit word.
                    Assert.Equal(new ushort[] { 1, 0x3C00, 0x007F, 3, 0x504A },
                                 new[] { 0x220, 0x221, 0x222, 0x223, 255 }.Select(a => Holding("WF-2055", a)));
                }
                finally
                {
                    ui.Click(dlg, "btn_Exit_Click");
                    // The handler that opened it restarts polling once it returns; exiting the
                    // diagnostic dialog before that would leave its polling on.
                    ui.Until(() => Ui.Get<System.Windows.Forms.Timer>(diag, "timerReqCmd").Enabled, 5000, "polling to restart");
                }
            }
            finally
            {
                ui.Click(diag, "btn_Exit_Click");
                Restore("WF-2055");
            }
        }
    }
}

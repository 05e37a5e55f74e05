/*
 * Checks formDiagnostic_2042 and its four-relay form formDiagnostic_R14 against simulated modules.
 * It verifies that the lamps follow the polled coils and that a lamp click toggles its coil. It
 * also verifies that closing by the close box stops the poll timer, the TCP link and the reconnect
 * thread, and that the R14 builds only four lamps. Coils are set on the shared module under its
 * lock before a dialog opens, and each test ends its dialog before returning.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WF2KUtility.Tests
{
    [Collection("ui")]
    public class Diagnostic2042Tests
    {
        readonly Ui ui;

        public Diagnostic2042Tests(Ui ui)
        {
            this.ui = ui;
        }

        void SetCoils(string name, params int[] on)
        {
            ModuleSimulator.Module m = ui.Sim[name];
            lock (m)
            {
                // The keys are copied first so the loop does not enumerate the dictionary it
                // writes to. Every coil not listed is cleared.
                foreach (int a in m.Coils.Keys.ToList())
                    m.Coils[a] = on.Contains(a);
            }
        }

        bool Coil(string name, int a)
        {
            ModuleSimulator.Module m = ui.Sim[name];
            lock (m)
                return m.Coils[a];
        }

        /// <summary>The lamps read as a string, "1" for red (on) and "0" for black (off).</summary>
        static string Lamps(formDiagnostic_2042 dlg)
        {
            return string.Concat(dlg.DO.Select(p => ((Bitmap)p.Image).GetPixel(12, 12).R > 128 ? "1" : "0"));
        }

        /// <summary>Exit by its handler, which is the base class's (private) one for the R14.</summary>
        void Exit(formDiagnostic_2042 dlg)
        {
            ui.Run(() => typeof(formDiagnostic_2042).GetMethod("btn_Exit_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, new object[] { dlg, EventArgs.Empty }));
        }

        [Fact]
        public void PollingShowsTheModulesCoils()
        {
            SetCoils("WF-2042", 0, 9, 15);
            formDiagnostic_2042 dlg = ui.OpenDiagnostic<formDiagnostic_2042>("WF-2042");
            try
            {
                // Coils 0, 9 and 15 of the 16 give a 1 at those positions of the lamp string and a
                // 0 everywhere else.
                ui.Until(() => Lamps(dlg) == "1000000001000001", 10000, "the polled coils");
                ui.Until(() => dlg.Text == "WF-2042 Diagnostic (127.0.0.42) - Connect", 5000, "the title");
            }
            finally
            {
                Exit(dlg);
            }
        }

        [Fact]
        public void ClickOnALampTogglesItsCoil()
        {
            SetCoils("WF-2042", 15);
            formDiagnostic_2042 dlg = ui.OpenDiagnostic<formDiagnostic_2042>("WF-2042");
            try
            {
                ui.Until(() => Lamps(dlg) == "0000000000000001", 10000, "the polled coils");
                ui.Run(() => Ui.Call(dlg, "DOPB_Click", dlg.DO[3], EventArgs.Empty));
                ui.Run(() => Ui.Call(dlg, "DOPB_Click", dlg.DO[15], EventArgs.Empty));
                // Checked without waiting, so the test relies on the click handler writing the
                // coil before it returns. The lamps follow only at the next poll.
                Assert.True(Coil("WF-2042", 3));
                Assert.False(Coil("WF-2042", 15));
                ui.Until(() => Lamps(dlg) == "0001000000000000", 10000, "the lamps to follow");
            }
            finally
            {
                Exit(dlg);
            }
        }

        [Fact]
        public void CloseBoxEndsPollingAndTheLink()
        {
            formDiagnostic_2042 dlg = ui.OpenDiagnostic<formDiagnostic_2042>("WF-2042");
            ui.Until(() => dlg.Text.EndsWith("- Connect"), 10000, "the link");
            // Closes through Form.Close, the path the close box takes, rather than through the
            // exit handler the other tests use.
            ui.Run(() => dlg.Close());
            ui.Until(() => !dlg.Visible, 5000, "the dialog to close");
            Assert.False(ui.Run(() => Ui.Get<System.Windows.Forms.Timer>(dlg, "timerReqCmd").Enabled));
            Assert.False(Ui.Get<TCPSocket>(dlg, "TCPSoc").bConnected);
            ui.Until(() => !Ui.Get<System.Threading.Thread>(dlg, "Thread_CntToTCP").IsAlive, 5000, "the reconnect thread to end");
        }

        [Fact]
        public void R14ShowsFourRelays()
        {
            SetCoils("WFM-R14", 2);
            formDiagnostic_R14 dlg = ui.OpenDiagnostic<formDiagnostic_R14>("WFM-R14");
            try
            {
                ui.Until(() => Lamps(dlg) == "0010", 10000, "the polled relays");
                // DOTotalCH of 4 from formDiagnostic_R14 must leave exactly four PictureBoxes in
                // the lamps' parent.
                Assert.Equal(4, ui.Run(() => dlg.DO[0].Parent.Controls.OfType<PictureBox>().Count()));
                ui.Until(() => dlg.Text == "WFM-R14 Diagnostic (127.0.0.14) - Connect", 5000, "the title");
            }
            finally
            {
                Exit(dlg);
            }
        }
    }
}

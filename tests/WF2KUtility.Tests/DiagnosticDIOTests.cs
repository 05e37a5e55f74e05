/*
 * Checks the digital I/O and counter dialogs of the WF-2051, WF-2055 and WF-2060 against the
 * simulated modules' discrete inputs, coils and input registers. Open builds the form type from
 * the module name and calls the generic OpenDiagnostic through reflection, so one theory can cover
 * all three dialogs. An LED is judged by a single pixel of its PictureBox image. Each 32-bit
 * counter spans two input registers, low word first, with the high-speed row starting at address
 * 50 and the low-speed row at 70, in steps of two. Each test exits its dialog in a finally block
 * and then sets back the registers or coils it changed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ModuleSimulator;
using Xunit;

namespace WF2KUtility.Tests
{
    /// <summary>The WF-2051, WF-2055 and WF-2060 dialogs (digital inputs, outputs and counters)
    /// against the stand-in.</summary>
    [Collection("ui")]
    public class DiagnosticDIOTests
    {
        readonly Ui ui;

        public DiagnosticDIOTests(Ui ui)
        {
            this.ui = ui;
        }

        Form Open(string name)
        {
            // Substring(3) drops the "WF-" prefix, so "WF-2060" gives
            // WF2KUtility.formDiagnostic_2060. MakeGenericMethod then supplies that type to
            // OpenDiagnostic at run time.
            Type form = typeof(MainForm).Assembly.GetType("WF2KUtility.formDiagnostic_" + name.Substring(3));
            return (Form)typeof(Ui).GetMethod("OpenDiagnostic").MakeGenericMethod(form).Invoke(ui, new object[] { name });
        }

        static int Led(PictureBox box)
        {
            // Only the pixel at (12, 12) is compared, as an ARGB integer against Color.ToArgb.
            return ((Bitmap)box.Image).GetPixel(12, 12).ToArgb();
        }

        static void SetCounter(Module m, int address, uint value)
        {
            lock (m)
            {
                // Low word at address, high word at address + 1: 3,000,000,000 (0xB2D05E00) is
                // stored as 0x5E00 and 0xB2D0.
                m.InputRegisters[address] = (ushort)value;
                m.InputRegisters[address + 1] = (ushort)(value >> 16);
            }
        }

        static uint Counter(Module m, int address)
        {
            lock (m)
                return (uint)(m.InputRegisters[address] | m.InputRegisters[address + 1] << 16);
        }

        /// <summary>Counters 0 and 1 of the high-speed row, then of the low-speed row.</summary>
        static string Counts(Module m)
        {
            return string.Join(" ", new[] { 50, 52, 70, 72 }.Select(a => Counter(m, a)));
        }

        [Theory]
        [InlineData("WF-2051")]
        [InlineData("WF-2055")]
        [InlineData("WF-2060")]
        public void InputsOutputsAndCountersAreShown(string name)
        {
            Module m = ui.Sim[name];
            // Counter 2 of both rows at 3,000,000,000, past the range of a signed 32-bit value.
            SetCounter(m, 54, 3000000000);
            SetCounter(m, 74, 3000000000);
            Form dlg = Open(name);
            try
            {
                PictureBox[] di = Ui.Get<PictureBox[]>(dlg, "DI");
                // GetField without binding flags finds only a public DO field; without one, the
                // output check has no LEDs to compare.
                PictureBox[] dout = dlg.GetType().GetField("DO") == null ? new PictureBox[0] : Ui.Get<PictureBox[]>(dlg, "DO");
                TextBox[] high = Ui.Get<TextBox[]>(dlg, "COUNTER");
                TextBox[] low = Ui.Get<TextBox[]>(dlg, "COUNTER_L");
                bool[] inputs, coils;
                lock (m)
                {
                    inputs = Enumerable.Range(0, di.Length).Select(i => m.DiscreteInputs[i]).ToArray();
                    coils = Enumerable.Range(0, dout.Length).Select(i => m.Coils[i]).ToArray();
                }
                // Expected texts are the unsigned decimal counts, high-speed row first, so counter
                // 2 must show 3000000000.
                string[] counts = Enumerable.Range(0, high.Length).Select(i => Counter(m, 50 + 2 * i).ToString())
                    .Concat(Enumerable.Range(0, high.Length).Select(i => Counter(m, 70 + 2 * i).ToString())).ToArray();
                // Inputs show Lime when on and outputs show Red, both Black when off. Only as many
                // low-speed boxes are compared as there are high-speed ones.
                ui.Until(() => inputs.Select((on, i) => Led(di[i]) == (on ? Color.Lime : Color.Black).ToArgb()).All(ok => ok)
                            && coils.Select((on, i) => Led(dout[i]) == (on ? Color.Red : Color.Black).ToArgb()).All(ok => ok)
                            && high.Concat(low.Take(high.Length)).Select(t => t.Text).SequenceEqual(counts),
                         10000, "the stand-in's inputs, outputs and counters");
            }
            finally
            {
                ui.Click(dlg, "btn_Exit_Click");
                SetCounter(m, 54, 0);
                SetCounter(m, 74, 0);
            }
        }

        [Fact]
        public void OutputClickTogglesTheCoil()
        {
            Module m = ui.Sim["WF-2060"];
            Form dlg = Open("WF-2060");
            try
            {
                PictureBox[] dout = Ui.Get<PictureBox[]>(dlg, "DO");
                // Output 1 starts on, so its red LED shows that the dialog has drawn the module's
                // state before any click.
                ui.Until(() => Led(dout[1]) == Color.Red.ToArgb(), 10000, "output 1 shown on");
                foreach (int ch in new[] { 0, 1 })
                {
                    // The click toggles the output that the mouse last moved over.
                    ui.Run(() => Ui.Call(dlg, "DOPB_MouseMove", dout[ch], EventArgs.Empty));
                    // Coil 0 goes from off to on and coil 1 from on to off; the finally block puts
                    // back that starting state.
                    ui.Click(dlg, "DOPB_Click");
                }
                ui.Until(() => { lock (m) return m.Coils[0] && !m.Coils[1]; }, 5000, "coil 0 on and coil 1 off");
                ui.Until(() => Led(dout[0]) == Color.Red.ToArgb() && Led(dout[1]) == Color.Black.ToArgb(), 10000, "the outputs shown toggled");
            }
            finally
            {
                ui.Click(dlg, "btn_Exit_Click");
                lock (m)
                {
                    m.Coils[0] = false;
                    m.Coils[1] = true;
                }
            }
        }

        [Fact]
        public void ClearZeroesOnlyTheCheckedChannels()
        {
            Module m = ui.Sim["WF-2051"];
            SetCounter(m, 50, 100);
            SetCounter(m, 52, 200);
            SetCounter(m, 70, 1000);
            SetCounter(m, 72, 2000);
            Form dlg = Open("WF-2051");
            try
            {
                // With channel 1 unchecked, both clears reach only channel 0: 100 and 1000 become
                // 0 while 200 and 2000 stay.
                ui.Run(() => Ui.Get<CheckBox[]>(dlg, "CHKBOX")[1].Checked = false);
                ui.Click(dlg, "btnClrCNT_Click");
                ui.Until(() => Counts(m) == "0 200 1000 2000", 5000, "high-speed counter 0 cleared");
                ui.Click(dlg, "btnClrLowCNT_Click");
                ui.Until(() => Counts(m) == "0 200 0 2000", 5000, "low-speed counter 0 cleared");
                TextBox[] high = Ui.Get<TextBox[]>(dlg, "COUNTER");
                ui.Until(() => high[0].Text == "0" && high[1].Text == "200", 10000, "the cleared counts shown");
            }
            finally
            {
                ui.Click(dlg, "btn_Exit_Click");
                // Only channel 0 was cleared, so only its two counters are set back.
                SetCounter(m, 50, 100);
                SetCounter(m, 70, 1000);
            }
        }

        [Fact]
        public void PowerOnSetWritesTheOutputsAndTheCommit()
        {
            Module m = ui.Sim["WF-2055"];
            Form dlg = Open("WF-2055");
            try
            {
                PictureBox[] dout = Ui.Get<PictureBox[]>(dlg, "DO");
                ui.Until(() => Led(dout[1]) == Color.Red.ToArgb(), 10000, "output 1 shown on");
                ui.Run(() => Ui.Get<CheckBox>(dlg, "cbSetPOValue").Checked = true);
                // This click writes holding 205, 206 and 255, and the finally block zeroes all
                // three again.
                ui.Click(dlg, "btnSetPOValue_Click");
                ui.Until(() => { lock (m) return m.Holding[205] == 1 && m.Holding[206] == 0x0200 && m.Holding[255] == 0x5048; },
                         5000, "holding 205 = 1 (enabled), 206 = output 1 on, 255 = the commit");
            }
            finally
            {
                ui.Click(dlg, "btn_Exit_Click");
                lock (m)
                {
                    m.Holding[205] = 0;
                    m.Holding[206] = 0;
                    m.Holding[255] = 0;
                }
            }
        }
    }
}

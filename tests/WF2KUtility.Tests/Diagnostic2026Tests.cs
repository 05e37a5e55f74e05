/*
 * Drives formDiagnostic_2026 against the simulated WF-2026 module held by the shared Ui fixture.
 * Each test sets the module's coils or registers under its lock, opens the dialog through Open,
 * then changes controls or calls handlers by name. It then checks either the dialog's fields or
 * what the module's holding registers now contain. Open waits for the first configuration read and
 * DO poll, so each test starts from a loaded dialog. Each test closes its dialog in finally, and a
 * changed timeout register is put back, because the same module serves every test in the
 * collection.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WF2KUtility.Tests
{
    /// <summary>
    /// xUnit runs tests in the same named collection one after another, not in parallel, so only
    /// one dialog talks to the simulated modules at a time.
    /// </summary>
    [Collection("ui")]
    public class Diagnostic2026Tests
    {
        /// <summary>
        /// Opaque ARGB values, in the form Color.ToArgb returns, for the pure LED colours that Led
        /// is compared against.
        /// </summary>
        const int Black = unchecked((int)0xFF000000), Red = unchecked((int)0xFFFF0000), Green = unchecked((int)0xFF00FF00);
        readonly Ui ui;
        readonly ModuleSimulator.Module module;

        public Diagnostic2026Tests(Ui ui)
        {
            this.ui = ui;
            // The simulator's indexer takes the first module whose Name matches, and throws when
            // none does, so a missing WF-2026 entry fails the constructor.
            module = ui.Sim["WF-2026"];
        }

        /// <summary>Sets the stand-in's DO coils 0-2 and AO types (0-20 mA, 4-20 mA), opens the dialog
        /// from the grid and waits until it has read the configuration and polled the DO state.</summary>
        formDiagnostic_2026 Open(params bool[] coils)
        {
            // Handle answers each request while holding this same lock, so these writes cannot
            // interleave with a request being served.
            lock (module)
            {
                for (int i = 0; i < 3; i++)
                    module.Coils[i] = coils[i];
                module.Holding[61] = 0x30;
                module.Holding[62] = 0x31;
            }
            formDiagnostic_2026 dlg = ui.OpenDiagnostic<formDiagnostic_2026>("WF-2026");
            // Bit n is set for each true coil n. For example, (false, true, false) gives 2 and
            // (true, false, true) gives 5, the value DOValue[0] must hold once a poll has seen the
            // coils.
            int pattern = coils.Select((c, i) => c ? 1 << i : 0).Sum();
            try
            {
                // The channel-1 type label proves the configuration was read, and the pattern
                // proves a DO poll after the coils were set. The wait is given 15000 ms.
                ui.Until(() => Ui.Get<Label>(dlg, "lab_AO1TypeCode").Text == "+4 ~ +20 mA" && Ui.Get<byte[]>(dlg, "DOValue")[0] == pattern, 15000, "the first poll");
            }
            catch
            {
                // A failed wait still closes the dialog, so the next test does not begin with this
                // one open, and the original exception is rethrown.
                Close(dlg);
                throw;
            }
            return dlg;
        }

        void Close(formDiagnostic_2026 dlg)
        {
            ui.Click(dlg, "btn_Exit_Click");
            ui.Until(() => !dlg.Visible, 5000, "the dialog to close");
        }

        int Led(formDiagnostic_2026 dlg, string field, int ch)
        {
            // Reads the pixel at (12, 12) of channel ch's LED image on the UI thread and returns
            // it as ARGB, for comparison with Black, Red and Green.
            return ui.Run(() => ((Bitmap)Ui.Get<PictureBox[]>(dlg, field)[ch].Image).GetPixel(12, 12).ToArgb());
        }

        ushort Holding(int address)
        {
            lock (module)
                return module.Holding[address];
        }

        [Fact]
        public void ShowsAIValuesAndDIDOStates()
        {
            formDiagnostic_2026 dlg = Open(false, true, false);
            try
            {
                ListView list = Ui.Get<ListView>(dlg, "lvChOverview");
                // Waits for row 4's value first, then reads the type and value of all five rows in
                // one pass on the UI thread.
                ui.Until(() => list.Items[4].SubItems[2].Text == "-2.0002", 5000, "the AI values");
                string[][] rows = ui.Run(() => list.Items.Cast<ListViewItem>().Select(r => new[] { r.SubItems[1].Text, r.SubItems[2].Text }).ToArray());
                Assert.Equal(new[] { new[] { "-10 ~ +10 V", "1.0001" }, new[] { "-5 ~ +5 V", "0.2499" }, new[] { "+4 ~ +20 mA", "5.6001" },
                                     new[] { "0 ~ +20 mA", "5.0001" }, new[] { "-20 ~ +20 mA", "-2.0002" } }, rows);
                // Coil 1 is the only coil Open turned on, so DO 1 must turn red while DO 0 and DO
                // 2 stay black.
                ui.Until(() => Led(dlg, "DI", 0) == Green && Led(dlg, "DO", 1) == Red, 5000, "the LEDs");
                Assert.Equal(new[] { Black, Black, Black }, new[] { Led(dlg, "DI", 1), Led(dlg, "DO", 0), Led(dlg, "DO", 2) });
            }
            finally
            {
                Close(dlg);
            }
        }

        [Fact]
        public void DOClickTogglesTheCoil()
        {
            formDiagnostic_2026 dlg = Open(false, true, false);
            try
            {
                PictureBox led = Ui.Get<PictureBox[]>(dlg, "DO")[2];
                ui.Run(() =>
                {
                    // The move event at (5, 5) is raised before the click, in the order a pointer
                    // over the LED would raise them.
                    Ui.Call(dlg, "DOPB_MouseMove", led, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0));
                    Ui.Call(dlg, "DOPB_Click", led, EventArgs.Empty);
                });
                ui.Until(() => { lock (module) return module.Coils[2]; }, 5000, "coil 2 on");
                // The click asks only for coil 2, so coils 0 and 1 must keep the states Open gave
                // them.
                lock (module)
                    Assert.Equal(new[] { false, true }, new[] { module.Coils[0], module.Coils[1] });
            }
            finally
            {
                Close(dlg);
            }
        }

        [Fact]
        public void TwelveMilliampsOnA4To20mAOutputWrites32767()
        {
            lock (module)
                module.Holding[1] = 16384;
            formDiagnostic_2026 dlg = Open(false, false, false);
            try
            {
                // Waiting for the read-back of 16384 first ensures the dialog has loaded the
                // module's value before the box is changed.
                ui.Until(() => Ui.Get<ushort[]>(dlg, "GetTmpAOValue")[1] == 16384, 5000, "the AO read-back");
                // Channel 1 is 4-20 mA from Open. 12 mA lies half way along that range, and half
                // of 65535 is 32767.5, matching the expected code 32767.
                ui.Run(() => Ui.Get<NumericUpDown>(dlg, "upAOCh1").Value = 12);
                // timerSetAO writes it within 2 s.
                ui.Until(() => Holding(1) == 32767, 6000, "holding 1 = 32767");
            }
            finally
            {
                Close(dlg);
            }
        }

        [Fact]
        public void MinusTwoAndAHalfVoltsOnAPlusMinus10VOutputWrites57344()
        {
            // 0 reads back as 0 under either type, so no read-back overwrites the typed value.
            lock (module)
                module.Holding[0] = 0;
            formDiagnostic_2026 dlg = Open(false, false, false);
            try
            {
                // Index 3 must write type 0x33 to holding 61. The assertion right after the click
                // relies on the handler writing before it returns.
                ui.Run(() => Ui.Get<ComboBox>(dlg, "cbxAOTypeCode").SelectedIndex = 3);
                ui.Click(dlg, "btnSetAOType_Click");
                Assert.Equal(0x33, Holding(61));
                ui.Until(() => Ui.Get<byte[]>(dlg, "TmpAOTypeCode")[0] == 0x33, 5000, "the AO read-back under -10 ~ +10 V");
                // Under -10 ~ +10 V, -2.5 V is a quarter of negative full scale, that is -8192 as
                // a signed 16-bit value. Read unsigned, that is 65536 - 8192 = 57344.
                ui.Run(() => Ui.Get<NumericUpDown>(dlg, "upAOCh0").Value = -2.5m);
                ui.Until(() => Holding(0) == 57344, 6000, "holding 0 = 57344");
            }
            finally
            {
                Close(dlg);
            }
        }

        [Fact]
        public void AOTypeSetAllWritesBothOutputs()
        {
            formDiagnostic_2026 dlg = Open(false, false, false);
            try
            {
                ui.Run(() =>
                {
                    // With the set-all box ticked, index 2 must reach both channels, replacing the
                    // 0x30 and 0x31 that Open wrote.
                    Ui.Get<CheckBox>(dlg, "chbxSetAOAll").Checked = true;
                    Ui.Get<ComboBox>(dlg, "cbxAOTypeCode").SelectedIndex = 2;
                });
                ui.Click(dlg, "btnSetAOType_Click");
                Assert.Equal(new ushort[] { 0x32, 0x32 }, new[] { Holding(61), Holding(62) });
            }
            finally
            {
                Close(dlg);
            }
        }

        [Fact]
        public void AOSafeValueReadWithAnUnsetTimeoutKeepsTheAOReadBackGoing()
        {
            lock (module)
            {
                // 0 ms is outside the timeout box; 0 on both outputs reads back and is sent back unchanged.
                module.Holding[0x106] = 0;
                module.Holding[0] = 0;
                module.Holding[1] = 0;
            }
            formDiagnostic_2026 dlg = Open(false, false, false);
            try
            {
                ui.Click(dlg, "btnGetSValue_Click");
                // Holding 0 is changed after the safe value read, so the wait below passes only if
                // the dialog still polls the AO values.
                lock (module)
                    module.Holding[0] = 13107;
                ui.Until(() => Ui.Get<ushort[]>(dlg, "GetTmpAOValue")[0] == 13107, 5000, "the AO read-back after the safe value read");
            }
            finally
            {
                Close(dlg);
                // Puts a timeout back in 0x106, because the module keeps its registers for the
                // tests that follow.
                lock (module)
                    module.Holding[0x106] = 5000;
            }
        }

        [Fact]
        public void DOGetValueLeavesTheAnalogOutputsAsTheyWere()
        {
            lock (module)
            {
                // 4 mA and 7.2 mA: codes that the boxes show and send back unchanged.
                module.Holding[0] = 13107;
                module.Holding[1] = 13107;
            }
            formDiagnostic_2026 dlg = Open(false, false, false);
            try
            {
                ui.Until(() => Ui.Get<ushort[]>(dlg, "GetTmpAOValue").All(v => v == 13107), 5000, "the AO read-back");
                ui.Click(dlg, "btnGetDOSValue_Click");
                Label status = Ui.Get<Label>(dlg, "DOStatus");
                // The status label must first appear, showing the safe value, and then hide as
                // live polling resumes. Both waits pass before the outputs are checked.
                ui.Until(() => status.Visible, 5000, "the safe value on show");
                ui.Until(() => !status.Visible, 5000, "the live DO state again");
                // timerSetAO would have sent restored boxes within its 2 s interval.
                System.Threading.Thread.Sleep(3000);
                Assert.Equal(new ushort[] { 13107, 13107 }, new[] { Holding(0), Holding(1) });
            }
            finally
            {
                Close(dlg);
            }
        }

        [Fact]
        public void AOTypeSetFromTheChannel1HexBoxWritesChannel1()
        {
            lock (module)
                module.Holding[1] = 16384;
            // A dialog closed before must not go on showing 16384 (2.5 V) in its 4-20 mA box.
            Close(Open(false, false, false));
            formDiagnostic_2026 dlg = Open(false, false, false);
            try
            {
                ui.Run(() =>
                {
                    NumericUpDown hex = Ui.Get<NumericUpDown>(dlg, "upAOCh1hex");
                    // OnMouseDown is protected, so it is invoked by reflection to raise the hex
                    // box's MouseDown, which makes channel 1 the target of the type set.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(hex, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    Ui.Get<ComboBox>(dlg, "cbxAOTypeCode").SelectedIndex = 2;
                });
                ui.Click(dlg, "btnSetAOType_Click");
                // Only channel 1's type becomes 0x32, while channel 0 keeps the 0x30 that Open
                // wrote.
                Assert.Equal(new ushort[] { 0x30, 0x32 }, new[] { Holding(61), Holding(62) });
                ui.Until(() => Math.Round(Ui.Get<NumericUpDown>(dlg, "upAOCh1").Value, 2) == 2.5m, 5000, "2.5 V shown");
            }
            finally
            {
                Close(dlg);
            }
        }

        [Fact]
        public void DOPowerOnSetWritesFlagPatternAndCommit()
        {
            lock (module)
            {
                // Zeroed first so that the values checked below can only have come from the click.
                module.Holding[205] = 0;
                module.Holding[206] = 0;
                module.Holding[255] = 0;
            }
            formDiagnostic_2026 dlg = Open(true, false, true);
            try
            {
                ui.Run(() => Ui.Get<CheckBox>(dlg, "cbSetDOPOValue").Checked = true);
                ui.Click(dlg, "btnSetDOPOValue_Click");
                // The test expects 205 to hold 1 from the ticked box and 206 to hold 5, the
                // pattern of coils 0 and 2 set by Open. It expects 255 to hold 0x5048.
                Assert.Equal(new ushort[] { 1, 5, 0x5048 }, new[] { Holding(205), Holding(206), Holding(255) });
            }
            finally
            {
                Close(dlg);
            }
        }
    }
}

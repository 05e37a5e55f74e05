/*
 * Drives the analog input diagnostic dialogs of the WF-2015, WF-2017 and WF-2019 and checks what
 * they display and write against the simulated modules' registers. Every test runs through Use.
 * Use copies the module's holding and input registers, opens the dialog and runs the test body,
 * then in a finally block exits the dialog and writes the copies back, so changed type codes or
 * removed registers do not carry over. UntilValues and ShowHex check the leading rows of the Value
 * column through ui.Until instead of asserting once, since the dialog fills that column from its
 * own polling. SetType selects a type by its code and clicks Set, and Holding reads back what the
 * module received.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WF2KUtility.Tests
{
    /// <summary>
    /// The analog input dialogs (WF-2015, WF-2017, WF-2019) against the stand-in modules.
    /// </summary>
    [Collection("ui")]
    public class DiagnosticAITests
    {
        readonly Ui ui;

        public DiagnosticAITests(Ui ui)
        {
            this.ui = ui;
        }

        /// <summary>Opens the module's dialog from the grid, runs body, then leaves it with its
        /// Exit (the close box for 2015, which has no Exit button) and puts back the registers.</summary>
        void Use<F>(string name, Action<F, ModuleSimulator.Module> body) where F : Form
        {
            // The copies are taken under the module's lock, as every access to m in these tests
            // is, and before the dialog opens and can write anything.
            ModuleSimulator.Module m = ui.Sim[name];
            Dictionary<int, ushort> holding, input;
            lock (m)
            {
                holding = new Dictionary<int, ushort>(m.Holding);
                input = new Dictionary<int, ushort>(m.InputRegisters);
            }
            F dlg = ui.OpenDiagnostic<F>(name);
            try
            {
                body(dlg, m);
            }
            finally
            {
                // A private instance handler named btn_Exit_Click is looked up by reflection; when
                // the form type has none, the form is closed with Close instead.
                if (typeof(F).GetMethod("btn_Exit_Click", BindingFlags.Instance | BindingFlags.NonPublic) != null)
                    ui.Click(dlg, "btn_Exit_Click");
                else
                    ui.Run(() => dlg.Close());
                ui.Until(() => !dlg.Visible, 10000, name + " to close");
                lock (m)
                {
                    // Each copied entry is written back by its key, which also puts back holding
                    // 51 after the refused-write test removes it.
                    foreach (KeyValuePair<int, ushort> r in holding)
                        m.Holding[r.Key] = r.Value;
                    foreach (KeyValuePair<int, ushort> r in input)
                        m.InputRegisters[r.Key] = r.Value;
                }
            }
        }

        /// <summary>
        /// Returns the text of one sub-item column of lvChOverview, one string per row in list
        /// order; callers pass MainForm's column index constants.
        /// </summary>
        static string[] Column(Form dlg, int column)
        {
            return Ui.Get<ListView>(dlg, "lvChOverview").Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        /// <summary>Waits until the Value column shows these numbers (to 0.01).</summary>
        void UntilValues(Form dlg, params double[] expected)
        {
            ui.Until(() =>
            {
                double v;
                string[] shown = Column(dlg, MainForm.IDX_COLUMN_VALUE);
                // Expected values pair with rows by index, so UntilValues(dlg, 10.0) checks row 0
                // only. The text is parsed with the invariant culture, and a cell that does not
                // parse counts as a mismatch rather than an error.
                return expected.Select((e, i) => double.TryParse(shown[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v) && Math.Abs(v - e) < 0.01).All(b => b);
            }, 15000, dlg.Name + " values");
        }

        void ShowHex(Form dlg, string checkBox, params string[] expected)
        {
            ui.Run(() => Ui.Get<CheckBox>(dlg, checkBox).Checked = true);
            ui.Until(() => Column(dlg, MainForm.IDX_COLUMN_VALUE).Take(expected.Length).SequenceEqual(expected), 5000, dlg.Name + " hex values");
        }

        /// <summary>Chooses the type code in the dialog's type list (Set All as given) and clicks Set.</summary>
        void SetType(Form dlg, string combo, string setAll, bool all, byte code)
        {
            ui.Run(() =>
            {
                Ui.Get<CheckBox>(dlg, setAll).Checked = all;
                // The combo box holds type names, so the code is turned into its name through
                // LANNOTRA_TypeCodeString before it is selected; Set All is set in the same step
                // so the Set handler sees both.
                Ui.Get<ComboBox>(dlg, combo).SelectedItem = new LANNOTRA_TypeCodeString()[code];
            });
            ui.Click(dlg, "btnSetType_Click");
        }

        static ushort[] Holding(ModuleSimulator.Module m, int first, int count)
        {
            lock (m)
                return Enumerable.Range(first, count).Select(a => m.Holding[a]).ToArray();
        }

        [Fact]
        public void Dialog2015ShowsTheRTDChannels()
        {
            Use<formDiagnostic_2015>("WF-2015", (dlg, m) =>
            {
                // Six values, one per RTD channel in row order, taken from the module's initial
                // input registers.
                UntilValues(dlg, 10.0, 10.0, 120.01, 18.31, 0, -0.05);
                Assert.Equal(new[] { "Pt100 a=.00385 -100 ~ +100 'C", "Pt100 a=.00385 0 ~ +200 'C", "Pt100 a=.00385 0 ~ +600 'C",
                                     "Pt1000 -200 ~ +600 'C", "Pt100 a=.00385 -200 ~ +600 'C", "Ni100 -60 ~ +180 'C" },
                             ui.Run(() => Column(dlg, MainForm.IDX_COLUMN_TYPE)));
                ShowHex(dlg, "chbxShowHex", "0xCCD", "0x666", "0x199A", "0x3E8", "0x0", "0xFFF6");
            });
        }

        [Fact]
        public void Dialog2015SetAllWritesEveryChannel()
        {
            Use<formDiagnostic_2015>("WF-2015", (dlg, m) =>
            {
                UntilValues(dlg, 10.0);
                // Set All on with code 0x25: the write must reach every one of the six channels,
                // holding 51 through 56.
                SetType(dlg, "cbxAITypeCode", "chbxSetAIAll", true, 0x25);
                Assert.Equal(Enumerable.Repeat((ushort)0x25, 6), Holding(m, 51, 6));
            });
        }

        [Fact]
        public void Dialog2015RefusedTypeWriteKeepsTheOldType()
        {
            Use<formDiagnostic_2015>("WF-2015", (dlg, m) =>
            {
                UntilValues(dlg, 10.0);
                // Without holding 51 the module answers channel 0's type write with an exception.
                lock (m)
                    m.Holding.Remove(51);
                // Set All off, so only channel 0's type is written, and that write is refused.
                SetType(dlg, "cbxAITypeCode", "chbxSetAIAll", false, 0x25);
                Assert.Equal("Pt100 a=.00385 -100 ~ +100 'C", ui.Run(() => Ui.Get<string[]>(dlg, "szAIType")[0]));
                Assert.Contains(ui.Run(() => Ui.Get<ListBox>(dlg, "lbLog").Items.Cast<string>().ToArray()), l => l.EndsWith("Configuration Error !"));
            });
        }

        [Fact]
        public void Dialog2017ShowsTheAnalogInputs()
        {
            Use<formDiagnostic_2017>("WF-2017", (dlg, m) =>
            {
                UntilValues(dlg, 1.0, -1.0, 5.0, 0, 0.03, 0.06, 0.09, 0.12, 0.5, 0.25, 0, 0, 12.0, 4.0, 20.0, 2.0);
                string[] types = ui.Run(() => Column(dlg, MainForm.IDX_COLUMN_TYPE));
                // Distinct keeps first-seen order, so this also checks the order in which the four
                // types first appear down the list.
                Assert.Equal(new[] { "-10 ~ +10 V", "-5 ~ +5 V", "+4 ~ +20 mA", "0 ~ +20 mA" }, types.Distinct());
                // GroupBy also keeps first-seen order: 8 + 4 + 2 + 2 rows make up all 16 channels.
                Assert.Equal(new[] { 8, 4, 2, 2 }, types.GroupBy(t => t).Select(g => g.Count()));
                Assert.All(ui.Run(() => Column(dlg, MainForm.IDX_COLUMN_CH_STATUS)), s => Assert.Equal("SE", s));
                ShowHex(dlg, "chbxShowHex", "0xCCD", "0xF333");
            });
        }

        [Fact]
        public void Dialog2017SetAllWritesEveryChannel()
        {
            Use<formDiagnostic_2017>("WF-2017", (dlg, m) =>
            {
                UntilValues(dlg, 1.0);
                // Code 0x09 with Set All on must land in all 16 type registers, holding 51 through
                // 66.
                SetType(dlg, "cbxTypeCode", "chbxSetAll", true, 0x09);
                Assert.Equal(Enumerable.Repeat((ushort)0x09, 16), Holding(m, 51, 16));
                ui.Until(() => Column(dlg, MainForm.IDX_COLUMN_TYPE).All(t => t == "-5 ~ +5 V"), 5000, "the new types in the list");
            });
        }

        [Fact]
        public void Dialog2017KeepsPollingAfterARefusedSet()
        {
            Use<formDiagnostic_2017>("WF-2017", (dlg, m) =>
            {
                UntilValues(dlg, 1.0);
                // Single-ended mode refuses a current type.
                SetType(dlg, "cbxTypeCode", "chbxSetAll", false, 0x07);
                Assert.Contains("Single-Ended", ui.Run(() => Ui.Get<ListBox>(dlg, "lbLog").Items.Cast<string>().Last()));
                // Holding 51 must still read 0x08 after the refusal.
                Assert.Equal(0x08, Holding(m, 51, 1)[0]);
                // Changing input register 0 to 16384 and then waiting for 5.0 in row 0 shows that
                // the dialog still polls after the refused set.
                lock (m)
                    m.InputRegisters[0] = 16384;
                UntilValues(dlg, 5.0);
            });
        }

        [Fact]
        public void Dialog2019ShowsTheThermocouplesAndCJC()
        {
            Use<formDiagnostic_2019>("WF-2019", (dlg, m) =>
            {
                UntilValues(dlg, 25.0, 36.05, 40.0, 0, 26.98, 1.0, 0.25, 0, 0, 0);
                Assert.Equal(new[] { "J -210 ~ +760 'C", "K -270 ~ +1372 'C", "T -270 ~ +400 'C", "E -270 ~ +1000 'C", "R 0 ~ +1768 'C",
                                     "-10 ~ +10 V", "-5 ~ +5 V", "-2.5 ~ +2.5 V", "-500 ~ +500 mV", "-50 ~ +50 mV" },
                             ui.Run(() => Column(dlg, MainForm.IDX_COLUMN_TYPE)));
                // Wire detection is on and the break bits mark channel 3.
                Assert.Equal(new[] { "Good", "Good", "Good", "Break", "Good" }, ui.Run(() => Column(dlg, MainForm.IDX_COLUMN_CH_STATUS)).Take(5));
                ui.Until(() => Ui.Get<TextBox>(dlg, "txtCJCTemp").Text == "25.00", 5000, "the CJC temperature");
                Assert.Equal(-0.5m, ui.Run(() => Ui.Get<NumericUpDown>(dlg, "numCJCOffset").Value));
                ShowHex(dlg, "chbxShowHex", "0x436", "0x35D");
            });
        }

        [Fact]
        public void Dialog2019SetsTheSelectedChannelsType()
        {
            Use<formDiagnostic_2019>("WF-2019", (dlg, m) =>
            {
                UntilValues(dlg, 25.0);
                // Selecting row 0 loads that channel's own CJC offset, 1.5, into numChCJCOffset.
                ui.Run(() => Ui.Get<ListView>(dlg, "lvChOverview").Items[0].Selected = true);
                Assert.Equal(1.5m, ui.Run(() => Ui.Get<NumericUpDown>(dlg, "numChCJCOffset").Value));
                // Row 0 is deselected before row 9 is selected, so that channel 9 is the only
                // selection when Set is clicked.
                ui.Run(() => Ui.Get<ListView>(dlg, "lvChOverview").Items[0].Selected = false);
                ui.Run(() => Ui.Get<ListView>(dlg, "lvChOverview").Items[9].Selected = true);
                Assert.Equal("-50 ~ +50 mV", ui.Run(() => (string)Ui.Get<ComboBox>(dlg, "cbxTypeCode").SelectedItem));
                SetType(dlg, "cbxTypeCode", "chbxSetAll", false, 0x0F);
                // With Set All off only channel 9 is written, at holding 51 + 9 = 60.
                Assert.Equal(0x0F, Holding(m, 60, 1)[0]);
                ui.Until(() => Column(dlg, MainForm.IDX_COLUMN_TYPE)[9] == "K -270 ~ +1372 'C", 5000, "the new type in the list");
            });
        }
    }
}

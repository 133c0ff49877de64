/*
 * xUnit tests for the front panels, built on the Ui harness. They cover the attachable virtual
 * panel opened from the main window's toolbar, its docking and floating, collapsing its softkeys
 * and scaling its keys, relabelling it on a locale change, the missing-keys strip beside the view,
 * and choosing the touch-panel service from startup settings. The last tests call the TouchFPUtil
 * keymap and layout lookups directly, with no Ui. UI tests pump messages after each action so
 * handlers and layout finish before the asserts. Recorder replaces the key recorder service so the
 * hardkeys the panel sends can be checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.Application.Controls;
using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;
using Agilent.SA.SystemInternal;
using Agilent.SA.Web;
using Keysight.FrontPanel;
using Keysight.SA.Data;
using Keysight.XFramework.Presentation;
using Xsa.Presentation.Host.FrontPanel;
using Xunit;

namespace SystemPanels.Tests
{
    public class FrontPanelTests
    {
        [Fact]
        public void TheMainWindowOpensTheVirtualPanelAttachedAndItsKeysReachTheMenusAndTheRecorder()
        {
            // Ui is disposed at the end of the using block, so each test starts from its own
            // harness.
            using (Ui ui = Ui.Start())
            {
                Recorder recorder = new Recorder();
                // The recorder is registered before any key is pressed, so every hardkey the panel
                // sends afterwards lands in recorder.Keys.
                ui.Startup.Instrument.Register<IKeyRecorderService>(recorder);
                // Starting in the System menu gives the softkeys a known meaning: softkey 1 opens
                // "Show" and Return comes back to "System".
                ui.Key(KeyType.System);
                AttachableFrontPanel fp = Open(ui);

                // Attached means owned by the main form with the panel's left edge on the main
                // form's right edge.
                Assert.Same(ui.Startup.MainForm, fp.Owner);
                Assert.Equal(ui.Startup.MainForm.Right, fp.Left);
                Click(ui, fp, "softkey1Btn");
                Assert.Equal("Show", ui.Panel.Title);
                Click(ui, fp, "Returnbtn");
                Assert.Equal("System", ui.Panel.Title);
                Click(ui, fp, "Freqbtn");
                // One press of the panel's Freq key is recorded as three Ctrl+Shift chords, Y, R
                // and F, in that order.
                Assert.Equal(new[] { Keys.Y, Keys.R, Keys.F }.Select(k => Keys.Control | Keys.Shift | k), recorder.Keys);
                // Find searches all descendants and [0] takes the first match; the Source key is
                // hidden in this configuration.
                Assert.False(fp.Controls.Find("Sourcebtn", true)[0].Visible);
            }
        }

        [Fact]
        public void FloatingLeavesThePanelWhereItIsAndAttachedDocksItAgain()
        {
            using (Ui ui = Ui.Start())
            {
                AttachableFrontPanel fp = Open(ui);
                Form main = ui.Startup.MainForm;

                ((RadioButton)fp.Controls.Find("FloatingRbtn", true)[0]).Checked = true;
                // While floating, moving the main form 40 pixels right leaves the panel at the old
                // edge, main.Right - 40.
                main.Left += 40;
                Assert.Equal(main.Right - 40, fp.Left);
                ((RadioButton)fp.Controls.Find("AttachedRbtn", true)[0]).Checked = true;
                // Checking Attached again docks the panel straight back onto the moved form's
                // right edge.
                Assert.Equal(main.Right, fp.Left);
            }
        }

        [Fact]
        public void HideSoftkeysCollapsesTheSoftkeyColumnAndTheHardkeysScaleWithThePanel()
        {
            using (Ui ui = Ui.Start())
            {
                AttachableFrontPanel fp = Open(ui);
                Control keys = Ui.Find<ShowHardkey>(fp);
                Control freq = fp.Controls.Find("Freqbtn", true)[0];
                // The Freq key's share of the key area's width is taken before collapsing, so the
                // assert below can check that it scales in proportion.
                float width = freq.Width / (float)keys.Width;

                ((CheckBox)fp.Controls.Find("HideSoftkeyCbx", true)[0]).Checked = true;
                // Pump lets the layout run before the sizes are read.
                ui.Pump();
                Assert.True(Ui.Find<SplitContainer>(fp).Panel1Collapsed);
                // With the softkey column collapsed, the hardkey area spans the whole client
                // width, and Freq keeps its ratio within 0.01.
                Assert.Equal(fp.ClientSize.Width, keys.Width);
                Assert.InRange(freq.Width / (float)keys.Width, width - 0.01f, width + 0.01f);

                // Font size per key-area height; after the panel grows by half its height, this
                // ratio must stay within 2 percent.
                float font = freq.Font.Size / keys.Height;
                fp.Height += fp.Height / 2;
                ui.Pump();
                Assert.InRange(freq.Font.Size / keys.Height, font * 0.98f, font * 1.02f);
            }
        }

        [Fact]
        public void ALanguageChangeRelabelsTheOpenPanelAndClosingItEndsThat()
        {
            using (Ui ui = Ui.Start())
            {
                AttachableFrontPanel fp = Open(ui);
                Control freq = fp.Controls.Find("Freqbtn", true)[0];
                // The label is overwritten with "?", so the assert below proves that the locale
                // change wrote the new text.
                freq.Text = "?";
                bool captionRepainted = false;
                fp.Controls.Find("groupBox1", true)[0].Invalidated += (s, e) => captionRepainted = true;

                // Changing the Locale parameter to de-DE relabels the open panel; Freq is expected
                // to read "FREQ", a new line, then "Channel".
                ui.Startup.Instrument.Parameter("Locale").Value = "de-DE";
                ui.Pump();
                Assert.Equal("FREQ" + Environment.NewLine + "Channel", freq.Text);
                Assert.True(captionRepainted);

                fp.Close();
                // Closing the panel clears the UpdateVirtualFrontPanelUI callback on the system
                // application, so later locale changes no longer reach it.
                Assert.Null(InstrumentServiceProvider.GetService<ISystemApplication>().UpdateVirtualFrontPanelUI);
            }
        }

        [Fact]
        public void HideHardKeysHidesEveryKeyByItsName()
        {
            using (Ui ui = Ui.Start())
            {
                AttachableFrontPanel fp = Open(ui);
                // Distinct drops repeats, because Enum.GetValues lists aliased enum members once
                // per name.
                fp.HideHardKeys(Enum.GetValues(typeof(KeyType)).Cast<KeyType>().Distinct().ToList());

                // Every Button under the hardkey area must be hidden; b.Name is the failure
                // message, so it names the key still showing.
                Assert.All(All(Ui.Find<ShowHardkey>(fp)).OfType<Button>(), b => Assert.False(b.Visible, b.Name));
            }
        }

        [Fact]
        public void TheMissingKeysStripBesideTheViewSendsItsKeysToTheMenus()
        {
            using (Ui ui = Ui.Start())
            {
                // System then Show is opened first, so pressing the strip's Return leads back to a
                // "System" title.
                ui.Key(KeyType.System);
                ui.Press("Show");
                Control strip = ui.Startup.FrontPanels.MissingKeys;

                // The strip is a child of the main form itself, not of a separate window.
                Assert.Same(ui.Startup.MainForm, strip.Parent);
                ((Button)strip.Controls.Find("_return", true)[0]).PerformClick();
                ui.Pump();
                Assert.Equal("System", ui.Panel.Title);
            }
        }

        /// <summary>
        /// Each strip button is expected to record exactly one hardkey chord, the shortcut it
        /// stands for.
        /// </summary>
        [Theory]
        [InlineData("_meas", Keys.Control | Keys.Alt | Keys.M)]
        [InlineData("_print", Keys.Control | Keys.P)]
        [InlineData("_fullScreen", Keys.Control | Keys.Shift | Keys.B)]
        public void TheStripsCodesDecodeToTheirShortcuts(string button, Keys shortcut)
        {
            using (Ui ui = Ui.Start())
            {
                Recorder recorder = new Recorder();
                ui.Startup.Instrument.Register<IKeyRecorderService>(recorder);

                ((Button)ui.Startup.FrontPanels.MissingKeys.Controls.Find(button, true)[0]).PerformClick();
                // Assert.Single both checks that one key was recorded and returns it for the
                // comparison.
                Assert.Equal(shortcut, Assert.Single(recorder.Keys));
            }
        }

        [Theory]
        [InlineData("EXA 4U Front Panel", "4U", 9, 0, FPKey.A1)]
        [InlineData("MXA 6U Front Panel", "6U", 12, 0, FPKey.A1)]
        [InlineData("Front Panel", "6U", 9, 0, FPKey.D1)]
        public void TheTouchPanelIsTheServiceWithTheLayoutItsNameNames(string name, string layout, int row, int col, FPKey key)
        {
            // The header's name field picks the layout: "EXA 4U…" gives 4U, "MXA 6U…" gives 6U and
            // a plain "Front Panel" falls back to 6U, so row 9, column 0 is A1 on 4U but D1 on 6U.
            using (Ui ui = Ui.Start("FrontPanel = touch", "FrontPanel.Header = 0x2B10 | N9010-60300 | MY42 | A | 3 | " + name + " | 0x0001"))
            {
                TouchFrontPanel panel = ui.Startup.FrontPanels.TouchPanel;
                List<KeyValuePair<FPKey, bool>> presses = new List<KeyValuePair<FPKey, bool>>();
                // Each KeyPress is stored as key plus pressed state, so the order and the state
                // can be compared at once.
                panel.KeyPress += (k, pressed) => presses.Add(new KeyValuePair<FPKey, bool>(k, pressed));
                IFrontPanelService service = InstrumentServiceProvider.GetService<IFrontPanelService>();

                Assert.IsType<SassiFrontPanelService>(service);
                Assert.True(service.Connected);
                Assert.Equal(layout, service.KeyboardLayout);
                // Connecting logs a line that joins a firmware text with the header's name, part
                // number and serial.
                Assert.Contains(MessageLogger.Instance.Entries, e => e.Contains("FW2.4, " + name + " N9010-60300 MY42"));
                Assert.Equal(100, panel.BacklightBrightness);
                // 47 matches the keymap length with softkeys that the keymap tests below expect.
                Assert.Equal(47, panel.KeyMap.Length);
                panel.KeyChange(row, col, true);
                Assert.Equal(new[] { new KeyValuePair<FPKey, bool>(key, true) }, presses);
            }
        }

        [Fact]
        public void TheTouchServicePassesCallsToThePanelUntilItCloses()
        {
            using (Ui ui = Ui.Start("FrontPanel = touch"))
            {
                TouchFrontPanel panel = ui.Startup.FrontPanels.TouchPanel;
                IFrontPanelService service = ui.Startup.FrontPanels.Service;
                // A fixed time makes the activity readback an exact comparison.
                DateTime time = new DateTime(2026, 1, 2);
                service.InitializeActivityTime(time);

                Assert.Equal(time, service.GetLastActivity());
                Assert.True(service.SetRpgSamplePeriod(5) && service.SetBacklightEnable(true));
                Assert.Equal(5, panel.RpgSamplePeriod);
                // SetLedsOn reports false here, while the other setters in this test report true.
                Assert.False(service.SetLedsOn((byte)Leds.Save));
                Assert.True(service.SetAlwaysReportAltInput(false));
                Assert.False(panel.ReportsRowCol);
                Assert.True(service.Close());
                // After Close, Connected is false and setters fail; the || evaluates the setter
                // only when Connected is already false.
                Assert.False(service.Connected || service.SetBacklightBrightness(50));
                // The activity time set before closing still reads back after Close.
                Assert.Equal(time, service.GetLastActivity());
            }
        }

        /// <summary>
        /// With "none" or "legacy" the older SoftKeyFrontPanelService is chosen; Connected, setters
        /// and Close follow whether a legacy device is present, and the layout is always empty.
        /// </summary>
        [Theory]
        [InlineData("none", false)]
        [InlineData("legacy", true)]
        public void WithoutTheTouchPanelTheOlderPanelsServiceAnswersOnlyWithItsDevice(string panel, bool present)
        {
            using (Ui ui = Ui.Start("FrontPanel = " + panel))
            {
                IFrontPanelService service = InstrumentServiceProvider.GetService<IFrontPanelService>();

                Assert.IsType<SoftKeyFrontPanelService>(service);
                Assert.Equal(present, service.Connected);
                Assert.Equal(present, service.SetBacklightBrightness(80));
                Assert.Equal("", service.KeyboardLayout);
                Assert.Equal(present, service.Close());
            }
        }

        [Theory]
        [InlineData(KeyboardLayout.U4, true, 47)]
        [InlineData(KeyboardLayout.U6, true, 47)]
        [InlineData(KeyboardLayout.U6, false, 26)]
        public void TheKeyMapHasTheCommonKeysThenTheLayoutsAndEachKeyMapsBackFromItsPosition(KeyboardLayout layout, bool softkeys, int count)
        {
            // 47 entries with softkeys and 26 without; the position table matching the layout is
            // used for the round trip below.
            KeyMap[] map = TouchFPUtil.GenerateKeymap(layout, softkeys);
            Dictionary<FPKey, RowCol> positions = layout == KeyboardLayout.U4 ? TouchFPUtil.FPKeyToRowCol4u : TouchFPUtil.FPKeyToRowCol6u;

            Assert.Equal(count, map.Length);
            // Index 0 is Alt (key 0, modifiers 4) and index 25 is Keyboard (key 14, modifiers 3),
            // so entries 0–25 are the 26 common keys, the whole map when softkeys are off.
            Assert.Equal(new KeyMap { Row = positions[FPKey.Alt].Row, Col = positions[FPKey.Alt].Col, key = 0, modifiers = 4 }, map[0]);
            Assert.Equal(new KeyMap { Row = positions[FPKey.Keyboard].Row, Col = positions[FPKey.Keyboard].Col, key = 14, modifiers = 3 }, map[25]);
            // Every key in the layout's table must map back from its row and column to itself.
            Assert.All(positions, p => Assert.Equal(p.Key, TouchFPUtil.RowColToFPKey(p.Value, layout)));
        }

        [Fact]
        public void TheLayoutEntriesFollowTheCommonOnesAndOtherLayoutsHaveNoKeys()
        {
            KeyMap[] map = TouchFPUtil.GenerateKeymap(KeyboardLayout.U6, true);

            // Index 26 is the first layout entry on 6U (row 12, column 0, key 9, modifiers 3);
            // index 40 has a position but keeps the default key and modifiers.
            Assert.Equal(new KeyMap { Row = 12, Col = 0, key = 9, modifiers = 3 }, map[26]);
            Assert.Equal(new KeyMap { Row = 9, Col = 2 }, map[26 + 14]);
            // U2 has no keymap, and unknown positions or layouts give FPKey.NA.
            Assert.Null(TouchFPUtil.GenerateKeymap(KeyboardLayout.U2, true));
            Assert.Equal(FPKey.NA, TouchFPUtil.RowColToFPKey(new RowCol(15, 15), KeyboardLayout.U6));
            Assert.Equal(FPKey.NA, TouchFPUtil.RowColToFPKey(new RowCol(9, 0), KeyboardLayout.U2));
        }

        /// <summary>
        /// The same key can change type with the layout: A4 is UserMenu on 4U but ModePreset on 6U;
        /// E1 and any key on U2 are Unknown where unmapped.
        /// </summary>
        [Theory]
        [InlineData(FPKey.A4, KeyboardLayout.U4, FpKeyType.UserMenu)]
        [InlineData(FPKey.A4, KeyboardLayout.U6, FpKeyType.ModePreset)]
        [InlineData(FPKey.E1, KeyboardLayout.U6, FpKeyType.ModeMeas)]
        [InlineData(FPKey.E1, KeyboardLayout.U4, FpKeyType.Unknown)]
        [InlineData(FPKey.Sys, KeyboardLayout.U2, FpKeyType.Unknown)]
        public void AKeysTypeDependsOnTheLayout(FPKey key, KeyboardLayout layout, FpKeyType type)
        {
            Assert.Equal(type, TouchFPUtil.FPKeyToKeyType(key, layout));
        }

        /// <summary>
        /// Clicks the main toolbar's "Front Panel" item, pumps so the panel is created and shown,
        /// then returns it from the harness.
        /// </summary>
        private static AttachableFrontPanel Open(Ui ui)
        {
            ToolStrip bar = Ui.Find<ToolStrip>(ui.Startup.MainForm);
            bar.Items.Cast<ToolStripItem>().First(i => i.Text == "Front Panel").PerformClick();
            ui.Pump();
            return ui.Startup.FrontPanels.VirtualPanel;
        }

        /// <summary>
        /// Clicks the first button with that name anywhere under the form, then pumps so its
        /// handlers finish.
        /// </summary>
        private static void Click(Ui ui, Form form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            ui.Pump();
        }

        private static IEnumerable<Control> All(Control root)
        {
            // Returns all descendants in depth-first pre-order, each child before its own
            // children; root itself is left out.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Only RecordHardkey stores anything; the other members are fixed or do nothing, and
        /// Enabled is true so recording is never skipped.
        /// </summary>
        private sealed class Recorder : IKeyRecorderService
        {
            public readonly List<Keys> Keys = new List<Keys>();

            public void RecordHardkey(Keys key)
            {
                Keys.Add(key);
            }

            public void StartRecorder() { }
            public void StopRecorder() { }
            public void RecordSoftkey(Keys key, string label) { }
            public void RecordArrowKey(Keys key) { }
            public bool Enabled { get { return true; } }
            public string Name { get { return "Recorder"; } }
            public string KeyHistoryFile { get { return null; } }
        }
    }
}

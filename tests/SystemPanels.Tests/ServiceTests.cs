/*
 * Tests for the System > Service soft-key menu, driven through the Ui harness. Each test gets a Ui
 * from the Service helper, which applies the given setting changes and presses System and then
 * Service. The tests then press keys by label, type values with Enter and read the results back
 * from parameters on ui.Startup.Instrument. A key that starts an external program is checked
 * another way. The test first takes Ui.ProgramLogLength as a mark, then polls
 * ProgramLogSince(mark) with Until, so only lines written after the press count and a start that
 * lands a little later is still seen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.IACUI;
using Agilent.SA.IACUI.Service;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Keysight.SA.Data;
using Xunit;

namespace SystemPanels.Tests
{
    public class ServiceTests
    {

        [Fact]
        public void ServiceMenuOpensEachPanelHidesNullingBehindTheLicenceAndStartsTheMeasurementRecorder()
        {
            using (Ui ui = Service())
            {
                // The empty string in the expected list is a visible key with blank text. Labels
                // keeps it because it drops only labels that start with "More ".
                Assert.Equal(new[] { "Timebase", "Corrections", "Lock Functions", "LO Control", "Align", "Diagnostics", "Data Acq Control", "", "Measurement Recorder" }, Labels(ui));
                // Maps each key label to the title its panel must show; several titles differ from
                // their labels, such as Timebase giving "Timebase DAC".
                var panels = new Dictionary<string, string>
                {
                    { "Timebase", "Timebase DAC" }, { "Corrections", "Corrections" }, { "Lock Functions", "Lock Funcs" }, { "LO Control", "LO Control" },
                    { "Align", "Align" }, { "Diagnostics", "Diagnostics" }, { "Data Acq Control", "Data Acq Ctrl" },
                };
                foreach (KeyValuePair<string, string> panel in panels)
                {
                    ui.Press(panel.Key);
                    Assert.Equal(panel.Value, ui.Panel.Title);
                    // Returning to the Service panel after each check lets the next Press find its
                    // key there.
                    ui.Key(KeyType.ReturnMenu);
                }
                // No Service key is checked for nulling, so its panel is opened by setting the
                // container context directly. With the default settings it must show no keys at
                // all.
                ui.Startup.Container.SetContext(typeof(NullingPanelInfo));
                Assert.Empty(ui.Panel.VisibleKeys);
                ui.Key(KeyType.ReturnMenu);

                long mark = Ui.ProgramLogLength();
                ui.Press("Measurement Recorder");
                // The expected log line is the program name, a space for empty arguments, and a
                // newline.
                Assert.True(ui.Until(() => Ui.ProgramLogSince(mark).Contains("XRayRecorder.exe \n")));
            }
        }

        /// <summary>
        /// Each row changes one setting and checks one label. The LoBandLockAvail flag is checked
        /// twice because it controls both Lock Functions and LO Control. Only the last row expects
        /// a key to appear, the RF Preselector key for model N9038A.
        /// </summary>
        [Theory]
        [InlineData("Platform.TimeBaseDACAvailable = false", "Timebase", false)]
        [InlineData("Platform.CorrectionDataControlEnabled = false", "Corrections", false)]
        [InlineData("Platform.LoBandLockAvail = false", "Lock Functions", false)]
        [InlineData("Platform.LoBandLockAvail = false", "LO Control", false)]
        [InlineData("Platform.DirectADCControlEnabled = false", "Data Acq Control", false)]
        [InlineData("LaunchingProgramsAllowed = false", "Measurement Recorder", false)]
        [InlineData("Model = N9038A", "RF Preselector", true)]
        public void ServiceKeysFollowThePlatformFlagsModelAndLaunchingPrograms(string change, string label, bool shown)
        {
            using (Ui ui = Service(change))
            {
                // Labels collects every page, so a key on a later page still counts.
                Assert.Equal(shown, Labels(ui).Contains(label));
            }
        }

        [Fact]
        public void TimebaseSaveStoresTheDacAndLeavingAsksToSaveOrRestore()
        {
            using (Ui ui = Service())
            {
                IIntParameter calibrated = (IIntParameter)ui.Startup.Instrument.Parameter("Timebase Calibrated Value");
                IIntParameter temp = (IIntParameter)ui.Startup.Instrument.Parameter("Timebase Calibrated Temp Value");
                ui.Press("Timebase");
                ui.Enter("9000");
                // Entering a value alone leaves the stored calibration at its starting 8192; only
                // Save writes it.
                Assert.Equal(8192, calibrated.Value);
                // OnModal is set before the key that raises the dialog, and its answer picks the
                // dialog's result.
                Ui.OnModal(f => f.DialogResult = DialogResult.OK);
                ui.Press("Save");
                Assert.Equal(9000, calibrated.Value);

                ui.Enter("9100");
                // Cancelling the prompt on leaving drops the unsaved 9100, so both the calibrated
                // and temperature values keep the saved 9000.
                Ui.OnModal(f => f.DialogResult = DialogResult.Cancel);
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal(9000, temp.Value);
                Assert.Equal(9000, calibrated.Value);

                ui.Press("Timebase");
                ui.Enter("9200");
                // Answering OK to the same prompt saves on leaving, so 9200 reaches both
                // parameters.
                Ui.OnModal(f => f.DialogResult = DialogResult.OK);
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal(9200, calibrated.Value);
                Assert.Equal(9200, temp.Value);
            }
        }

        [Fact]
        public void LockFunctionsSetTheBandLocksAndLowNoisePathAndReadThemBack()
        {
            using (Ui ui = Service())
            {
                ui.Press("Lock Functions");
                // Each label carries the key's current state after its name, for example "Band
                // Lock Off".
                Assert.Equal(new[] { "Band Lock Off", "LO Band Lock Off", "Low Noise Path Normal" }, Labels(ui));
                // LO Band Lock starts disabled. It is only pressed later, after Band Lock has been
                // set to band 2.
                Assert.False(ui.KeyOf("LO Band Lock").Enabled);

                ui.Press("Band Lock");
                ui.Press("Band Lock");
                ui.Enter("2");
                Assert.Equal(2, ui.Startup.Instrument.Parameter("Bandlock").Value);
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Band Lock Band 2", Label(ui.KeyOf("Band Lock")));

                ui.Press("LO Band Lock");
                // Choosing a band sets LoBandlock and returns straight to the Service panel, not
                // to Lock Functions, as the title check shows.
                ui.Press("Band 3");
                Assert.Equal(3, ui.Startup.Instrument.Parameter("LoBandlock").Value);
                Assert.Equal("Service", ui.Panel.Title);
                ui.Press("Lock Functions");
                Assert.Equal("LO Band Lock Band 3", Label(ui.KeyOf("LO Band Lock")));
                ui.Press("LO Band Lock");
                // When the menu is reopened, the band currently in force is marked in SeaGreen.
                Assert.Equal(Color.SeaGreen, ui.KeyOf("Band 3").BackColor);
                ui.Press("Off");
                ui.Press("Lock Functions");
                Assert.Equal("LO Band Lock Off", Label(ui.KeyOf("LO Band Lock")));
                IParameter loBandLock = ui.Startup.Instrument.Parameter("LoBandlock");
                object off = loBandLock.Value;
                // While the parameter is disabled its key is gone, even after its value changes.
                // Enabling it and restoring the Off value brings the key back with its Off label.
                loBandLock.Enabled = false;
                loBandLock.Value = 1;
                Assert.Null(ui.KeyOf("LO Band Lock"));
                loBandLock.Enabled = true;
                loBandLock.Value = off;
                Assert.Equal("LO Band Lock Off", Label(ui.KeyOf("LO Band Lock")));

                ui.Press("Low Noise Path");
                ui.Press("On");
                Assert.Equal(LowNoisePathLockEnum.LockOn, ui.Startup.Instrument.Parameter("LowNoisePathLock").Value);
                Assert.Equal("Low Noise Path On", Label(ui.KeyOf("Low Noise Path")));
                ui.Press("Low Noise Path");
                ui.Press("Off");
                Assert.Equal("Low Noise Path Off", Label(ui.KeyOf("Low Noise Path")));

                // Loading the RemoteAnalysis application and pumping messages must disable both
                // band lock keys.
                ui.Startup.Instrument.Applications.LoadApplication("RemoteAnalysis");
                ui.Pump();
                Assert.False(ui.KeyOf("Band Lock").Enabled);
                Assert.False(ui.KeyOf("LO Band Lock").Enabled);
            }
        }

        [Fact]
        public void TgBandLockShowsOnlyOnTheN9000A()
        {
            // The TG Band Lock key is pressed only under model N9000A, the setting this test
            // changes.
            using (Ui ui = Service("Model = N9000A"))
            {
                ui.Press("Lock Functions");
                ui.Press("TG Band Lock");
                ui.Enter("1");
                Assert.Equal(1, ui.Startup.Instrument.Parameter("TgBandLock").Value);
            }
        }

        [Fact]
        public void LoControlAndDataAcqControlSetTheirParameters()
        {
            using (Ui ui = Service())
            {
                ui.Press("LO Control");
                // LO Control opens with an entry already active, so "12" reaches SecondLODac
                // without a key press first.
                ui.Enter("12");
                ui.Press("Ext LO Turnoff");
                ui.Enter("2");
                Assert.Equal(12, ui.Startup.Instrument.Parameter("SecondLODac").Value);
                Assert.Equal(2, ui.Startup.Instrument.Parameter("ExtLoTurnoff").Value);
                ui.Key(KeyType.ReturnMenu);
                ui.Press("Data Acq Control");
                ui.Press("Direct ADC");
                Assert.Equal(true, ui.Startup.Instrument.Parameter("DirectADC").Value);
            }
        }

        [Fact]
        public void CorrectionsAndRfFlatnessToggleTheirCorrectionsWithTheLicensedOnesHidden()
        {
            using (Ui ui = Service())
            {
                ui.Press("Corrections");
                // "[On] Off" marks the current state in brackets. Each press below turns one
                // correction Off.
                Assert.Equal(new[] { "RF Flatness", "IF Flatness [On] Off", "Snapshot [On] Off" }, Labels(ui));
                ui.Press("IF Flatness");
                ui.Press("Snapshot");
                ui.Press("RF Flatness");
                Assert.Equal(new[] { "Flatness Video Shift [On] Off", "Temperature Gain & Tilt [On] Off" }, Labels(ui));
                ui.Press("Flatness Video Shift");
                // Press is given only the leading words of a label, so "Temperature" reaches the
                // "Temperature Gain & Tilt" key.
                ui.Press("Temperature");
                foreach (string name in new[] { "IFFlatnessCorrections", "SnapshotAlignments", "RFFlatnessVideoShift", "RFFlatnessTemperatureGainAndTilt" })
                {
                    Assert.Equal(OnOffValue.Off, ui.Startup.Instrument.Parameter(name).Value);
                }
                // PAACorrections has no key on these panels, so it keeps its On value.
                Assert.Equal(OnOffValue.On, ui.Startup.Instrument.Parameter("PAACorrections").Value);
            }
        }

        [Fact]
        public void AlignSubsystemRunsEachAlignmentAndAlignLogOpensTheHistoryOnceItExists()
        {
            // Deleting the history file first makes the early Align Log press run while no history
            // exists.
            File.Delete("AlignHistory.txt");
            using (Ui ui = Service())
            {
                ui.Press("Align");
                ui.Press("Diagnostics");
                long mark = Ui.ProgramLogLength();
                // Pressed before any alignment has run. The final count of one program start shows
                // this press started nothing.
                ui.Press("Align Log");
                ui.Press("Visible Align");
                ui.Press("Align Log Mode");
                Assert.Equal(true, ui.Startup.Instrument.Parameter("Visible Align Mode").Value);
                Assert.Equal(true, ui.Startup.Instrument.Parameter("Align Log Mode").Value);

                ui.Key(KeyType.ReturnMenu);
                ui.Press("Subsystem");
                foreach (string key in new[] { "ADC", "LO", "RF", "Current System Gain", "LO Phase Noise Adjustment" })
                {
                    ui.Press(key);
                }
                ui.Press("IF");
                ui.Press("IF");
                ui.Press("Current IF Flatness");
                // Some expected statistic names differ from the key labels, such as "Align Now RF"
                // for RF and "LO Phase Noise" for its adjustment key. IF is pressed twice and is
                // still counted once.
                string[] alignments = { "ADC", "LO", "Align Now RF", "Current System Gain", "LO Phase Noise", "Align Now IF", "Current IF Flatness" };
                // Sorting by position in alignments makes the check independent of the order of
                // the statistics. A name missing from alignments gets index -1, sorts first and
                // fails the match.
                Assert.Equal(alignments.Select(a => new KeyValuePair<string, string>(a, "1")), ui.Startup.Instrument.AlignmentStatistics().OrderBy(r => Array.IndexOf(alignments, r.Key)));

                ui.Key(KeyType.ReturnMenu);
                ui.Key(KeyType.ReturnMenu);
                ui.Press("Diagnostics");
                ui.Press("Align Log");
                Assert.True(ui.Until(() => Ui.ProgramLogSince(mark).Contains("notepad.exe AlignHistory.txt\n")));
                Assert.Equal(1, Ui.ProgramLogSince(mark).Split('\n').Count(l => l.StartsWith("notepad.exe")));
            }
        }

        [Fact]
        public void ShowSoftwareListsTheLoadedAssembliesWithTheFrameworkRowsGreyedAndPages()
        {
            using (Ui ui = Service())
            {
                // A 300-pixel-high form keeps the list from fitting on one screen, so Next Page
                // has something to scroll.
                ui.Startup.MainForm.Height = 300;
                ui.Press("Diagnostics");
                ui.Press("Show Software");
                ShowSoftwareForm view = Assert.IsType<ShowSoftwareForm>(ui.View);
                Assert.Equal("Diagnostics", ui.Panel.Title);
                ui.Press("Show Software");
                // A second Show Software press keeps the same view instance instead of building a
                // new one.
                Assert.Same(view, ui.View);
                Assert.Equal(SystemSelections.Software, ui.Startup.Instrument.Parameter("Select System").Value);

                ListView list = Ui.Find<ListView>(view);
                string[][] rows = Ui.Rows(view);
                Assert.Contains(new[] { "SystemPanels", typeof(ShowSoftwareForm).Assembly.GetName().Version.ToString() }, rows);
                // Exactly one row, "FPGA FastSweepEnabled", is drawn grey.
                Assert.Equal(new[] { "FPGA FastSweepEnabled" }, list.Items.Cast<ListViewItem>().Where(i => i.BackColor == Color.LightGray).Select(i => i.Text));
                ui.Press("Next Page");
                Assert.True(list.TopItem.Index > 0);
                ui.Press("Previous Page");
                Assert.Equal(0, list.TopItem.Index);
            }
        }

        [Fact]
        public void AdvancedShowsInServiceModeAndItsSlidersTestsAndToolsStartTheirUtilities()
        {
            using (Ui ui = Service())
            {
                ui.Press("Diagnostics");
                // Without the ServiceMode registry value, Diagnostics has no Advanced key.
                Assert.Null(ui.KeyOf("Advanced"));
            }
            using (Ui ui = Service("Registry.HKEY_LOCAL_MACHINE.ServiceMode = 1"))
            {
                ui.Press("Diagnostics");
                ui.Press("Advanced");
                long mark = Ui.ProgramLogLength();
                List<string> programs = new List<string>();
                foreach (string panel in new[] { "Sliders", "Tests", "Tools" })
                {
                    ui.Press(panel);
                    // Every key on the panel is pressed. The labels are read again afterwards, so
                    // each one ends up in programs.
                    foreach (string key in Labels(ui))
                    {
                        ui.Press(key);
                    }
                    programs.AddRange(Labels(ui));
                    ui.Key(KeyType.ReturnMenu);
                }
                // YTF appears once per panel, so the list holds 15 labels across Sliders, Tests
                // and Tools.
                Assert.Equal(new[]
                {
                    "Reference...", "Signal...", "LO...", "AIF...", "DIF...", "FEC...", "YTF...",
                    "AIF Functionality...", "Front End Voltage...", "Front End Alignment...", "Front End Signal...", "YTF...",
                    "AIF Prefilter...", "Flatness Data...", "YTF...",
                }, programs);
                string[] started =
                {
                    "ReferenceSlider", "LOSignalSlider", "LOSlider", "AIFSlider", "DIFSlider", "FECSlider", "YTFSlider",
                    "AIFTest", "FrontEndVoltageTest", "FrontEndAlignmentTest", "FrontEndSignalTest", "YTFTest",
                    "AIFPrefilterTool", "FlatnessDataTool", "YTFTool",
                };
                // Waits until 15 non-empty lines are logged. The lists are then compared sorted,
                // because the programs may log in any order.
                Assert.True(ui.Until(() => Ui.ProgramLogSince(mark).Split('\n').Count(l => l.Length > 0) == started.Length));
                // Removing ".exe " strips the extension and the space before the empty arguments,
                // turning "YTFTool.exe " into "YTFTool".
                Assert.Equal(started.OrderBy(s => s), Ui.ProgramLogSince(mark).Split('\n').Where(l => l.Length > 0).Select(l => l.Replace(".exe ", string.Empty)).OrderBy(s => s));
            }
        }

        /// <summary>Starts with the changed settings and opens System > Service.</summary>
        private static Ui Service(params string[] changes)
        {
            // Settings changes are applied at start-up, before the System key opens the menus.
            Ui ui = Ui.Start(changes);
            ui.Key(KeyType.System);
            ui.Press("Service");
            return ui;
        }

        private static string Label(Agilent.SA.AppCommon.SoftKey key)
        {
            // Key text can span lines, so newlines become spaces; this lets a label compare as one
            // string such as "Band Lock Off".
            return key.DisplayText.Replace("\n", " ");
        }

        /// <summary>The labels of the visible keys on every page of the panel, More left out.</summary>
        private static List<string> Labels(Ui ui)
        {
            List<string> labels = new List<string>();
            // The page count is read once before paging. More is pressed after each page whenever
            // there is more than one page, the last page included.
            int pages = ui.Panel.PageCount;
            for (int page = 0; page < pages; page++)
            {
                labels.AddRange(ui.Panel.VisibleKeys.Select(Label).Where(l => !l.StartsWith("More ")));
                if (pages > 1)
                {
                    ui.Press("More");
                }
            }
            return labels;
        }
    }
}

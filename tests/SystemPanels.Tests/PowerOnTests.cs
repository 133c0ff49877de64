/*
 * Presses keys in the System, Mode and Power On menus and checks the instrument parameters, panel
 * titles, key states and views that each press leaves behind. Tests that meet a confirmation first
 * fix its answer with Answer, which swaps the static Confirmation.Ask hook. The instance captures
 * that hook when xUnit constructs it for a test, and Dispose puts it back, so a fixed answer does
 * not leak into the next test. Dialogs that the code opens modally are answered through Ui.OnModal
 * before the call that opens them. ListedApps gives ConfigModesControl a fixed application list
 * with very large memory limits, so the checkbox rules are tested apart from the catalogue's
 * memory estimates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.Controls;
using Agilent.SA.IACUI;
using Agilent.SA.IACUI.SystemControls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Keysight.SA.Data;
using ListViewInUserControlTest;
using StandIn;
using Xunit;
using Action = Agilent.SA.IACUI.InsufficientResourcesDialog.ActionType;

namespace SystemPanels.Tests
{
    public class PowerOnTests : IDisposable
    {
        /// <summary>
        /// Captured per instance: xUnit builds a new instance for each test, so this holds the hook
        /// as it was before that test replaced it.
        /// </summary>
        private readonly Func<IWin32Window, string, string, MessageBoxButtons, MessageBoxIcon, DialogResult> _ask = Confirmation.Ask;

        public void Dispose()
        {
            Confirmation.Ask = _ask;
        }

        /// <summary>
        /// Replaces the process-wide hook with one that ignores owner, text, caption, buttons and
        /// icon and returns the given answer to every confirmation until Dispose runs.
        /// </summary>
        private static void Answer(DialogResult answer)
        {
            Confirmation.Ask = (owner, text, caption, buttons, icon) => answer;
        }

        /// <summary>
        /// Returns the value boxed, so Assert.Equal compares it by Equals against a boxed enum, int
        /// or string of the same type; an int expected against an enum value would not match.
        /// </summary>
        private static object Value(Ui ui, string name)
        {
            return ui.Startup.Instrument.Parameter(name).Value;
        }

        /// <summary>The texts of the control and of every control in it.</summary>
        private static IEnumerable<string> Texts(Control c)
        {
            // Walks depth first, yielding the control's own text before its children's, so
            // Assert.Contains finds a label at any depth of a view.
            return new[] { c.Text }.Concat(c.Controls.Cast<Control>().SelectMany(Texts));
        }

        [Theory]
        [InlineData("Signal Viewer", "SVIEWER")]
        [InlineData("Remote Analysis", "RANALYSIS")]
        public void PowerOnSetsTypeAndApplicationAndRestoreResetsThem(string app, string scpiName)
        {
            // Confirms whatever Restore Power On asks, so the restore goes ahead.
            Answer(DialogResult.OK);
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Power On");
                ui.Press("Last State");
                Assert.Equal(PowerOnType.LastState, Value(ui, "PowerOn Type"));

                ui.Press("Power On Application");
                Assert.True(ui.KeyOf("SpectrumAnalyzer").SelectedKeyState);
                // Choosing an application returns to the Power On panel, whose application key
                // then shows the SCPI name of the choice as supplemental text, e.g. Remote
                // Analysis shows RANALYSIS.
                ui.Press(app);
                Assert.Equal("Power On", ui.Panel.Title);
                Assert.Equal(scpiName, ui.KeyOf("Power On Application").SupplementalText);

                // Moved off its default before the restore; the last assertion checks that Restore
                // Power On resets the power-on type and mode but leaves this address at 9.
                ui.Startup.Instrument.Parameter("GPIB Address").Value = 9;
                ui.Press("Restore Power On");
                Assert.Equal(PowerOnType.PresetMode, Value(ui, "PowerOn Type"));
                Assert.Equal("SA", Value(ui, "PowerOn Mode"));
                Assert.Equal(9, Value(ui, "GPIB Address"));
            }
        }

        /// <summary>
        /// Each row moves two parameters off their defaults and then presses the soft key at
        /// position slot in the Restore Defaults menu. p belongs to the group of the key under
        /// test, and other comes from a different group. The parameter other is expected to stay
        /// off its default on Cancel and for slots 0 to 4, and to be back at its default only for
        /// slot 5 with OK. Worked: slot 3 with Cancel expects PowerOn Type still at UserPreset,
        /// while slot 5 with OK expects GPIB Address back at its default.
        /// </summary>
        [Theory]
        [InlineData(0, "Rf Presel Calibrator", RfPreselCalibratorType.DDS, true)]
        [InlineData(1, "PowerOn Type", PowerOnType.LastState, true)]
        [InlineData(2, "Auto Align Type", AutoAlignType.Off, true)]
        [InlineData(3, "GPIB Address", 7, true)]
        [InlineData(4, "LowNoisePathLock", LowNoisePathLockEnum.LockOn, true)]
        [InlineData(5, "ScpiTelnet", false, true)]
        [InlineData(3, "GPIB Address", 7, false)]
        public void RestoreDefaultsPresetsTheGroupOfTheKeyOnlyOnOk(int slot, string name, object value, bool ok)
        {
            Answer(ok ? DialogResult.OK : DialogResult.Cancel);
            using (Ui ui = Ui.Start())
            {
                IParameter p = ui.Startup.Instrument.Parameter(name);
                // For slot 3 the key under test covers GPIB Address, so the witness from another
                // group is PowerOn Type; every other slot uses GPIB Address as the witness.
                IParameter other = ui.Startup.Instrument.Parameter(slot == 3 ? "PowerOn Type" : "GPIB Address");
                p.Value = value;
                // The cast to object lets the conditional choose between an enum and an int;
                // without it the two branches have no common type and the line does not compile.
                other.Value = slot == 3 ? (object)PowerOnType.UserPreset : 9;
                ui.Key(KeyType.System);
                ui.Press("Restore Defaults");
                // SoftKey1 + slot picks the key by position, so a row's slot must match the key's
                // place in the menu, where 0 is the first key.
                ui.Key(KeyType.SoftKey1 + slot);

                // On OK the pressed key's parameter must equal its default.
                Assert.Equal(ok ? p.DefaultObject : p.Value, p.Value);
                Assert.Equal(!ok || slot < 5, !Equals(other.DefaultObject, other.Value));
            }
        }

        [Fact]
        public void LanguageKeysAreTheSupportedCulturesAndAPressSetsLocale()
        {
            // The start setting limits the language menu to the two listed cultures, in that
            // order.
            using (Ui ui = Ui.Start("SupportedCultures = en-US, de-DE"))
            {
                ui.Key(KeyType.System);
                ui.Press("Language");
                // Each key shows the culture's native name, a newline and the culture code, and
                // the key of the current locale starts selected.
                Assert.Equal(new[] { "English\n(en-US)", "Deutsch\n(de-DE)" }, ui.Panel.VisibleKeys.Select(k => k.DisplayText));
                Assert.True(ui.KeyOf("English").SelectedKeyState);

                // Choosing a language writes the Locale parameter and returns to the System panel.
                ui.Press("Deutsch");
                Assert.Equal("de-DE", Value(ui, "Locale"));
                Assert.Equal("System", ui.Panel.Title);
            }
        }

        [Fact]
        public void UsbKeyReadsBackWriteProtectAndIsDisabledWithIt()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Security");
                // The USB key's indirect text reads back the write-protect state: Read-Write while
                // it is false, and Read-Only after the press sets it to true.
                Assert.Equal("Read-Write", ui.KeyOf("USB").IndirectText);
                ui.Press("USB");
                Assert.True(ui.KeyOf("Read-Write").SelectedKeyState);
                ui.Press("Read-Only");
                Assert.Equal(true, Value(ui, "USB Write Protect"));
                Assert.Equal("Read-Only", ui.KeyOf("USB").IndirectText);

                // After the parameter is disabled, the menu is entered again and the USB key is
                // expected to be disabled as well.
                ui.Startup.Instrument.Parameter("USB Write Protect").Enabled = false;
                ui.Key(KeyType.System);
                ui.Press("Security");
                Assert.False(ui.KeyOf("USB").Enabled);
            }
        }

        [Fact]
        public void ModeKeysFollowTheCatalogAndLicenceAndStartOrLoadTheApplication()
        {
            // Deleted first so that the polling loop below waits for a write caused by this test
            // rather than finding a log from an earlier run.
            string log = Path.Combine(Path.GetTempPath(), "standin-programs.log");
            File.Delete(log);
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.Mode);
                // Seven mode keys are expected; the running application's key is both selected and
                // disabled.
                Assert.Equal(7, ui.Panel.VisibleKeys.Count);
                SoftKey current = ui.KeyOf("SpectrumAnalyzer");
                Assert.True(current.SelectedKeyState);
                Assert.False(current.Enabled);

                // An unlicensed mode posts an advisory instead of switching.
                ui.Press("PhaseNoise");
                Assert.Equal("Option not installed: Phase Noise", ui.Startup.Instrument.Messages.Advisories.Last());

                ui.Press("Signal Viewer");
                // Waits at most 20 pump rounds for the log and then reads its last line; if the
                // log never appears, File.ReadAllLines throws and the test fails there.
                for (int i = 0; i < 20 && !File.Exists(log); i++)
                {
                    ui.Pump();
                }
                Assert.Equal("signal-viewer ", File.ReadAllLines(log).Last());

                // With help open, pressing a mode shows help once more and does not switch modes.
                // The finally block closes help even if a press throws, so the second press below
                // runs with help closed and does switch.
                ui.Startup.MainForm.ShowHelp();
                int helpShown = AppHelpProvider.Shown.Count;
                try
                {
                    ui.Press("Remote Analysis");
                    ui.Pump(500);
                }
                finally
                {
                    ui.Startup.MainForm.CloseHelp();
                }
                Assert.Equal(helpShown + 1, AppHelpProvider.Shown.Count);
                Assert.Equal("Modes", ui.Panel.Title);
                Assert.NotEqual("RemoteAnalysis", ui.Startup.Instrument.Applications.CurrentApplicationInfo.Name);

                ui.Press("Remote Analysis");
                ui.Pump(500);
                Assert.Equal("RemoteAnalysis", ui.Startup.Instrument.Applications.CurrentApplicationInfo.Name);
                ui.Key(KeyType.Mode);
                Assert.True(ui.KeyOf("Remote Analysis").SelectedKeyState);
            }
        }

        [Theory]
        [InlineData(Action.ShutDownAndRestart)]
        [InlineData(Action.ClearPreloadsAndRestart)]
        [InlineData(Action.ConfigureApplications)]
        [InlineData(Action.Cancel)]
        public void InsufficientResourcesSoftKeysReturnTheChosenActionAndActOnIt(Action action)
        {
            // The start setting seeds the preload list with SA, so clearing it shows up afterwards
            // as an empty string.
            using (Ui ui = Ui.Start("Registry.HKEY_LOCAL_MACHINE.PreloadApps = SA"))
            {
                ui.Key(KeyType.Mode);
                // The dialog is answered by pressing the soft key whose position has the same
                // integer value as the action, so this relies on the ActionType and
                // SoftKeyPosition numberings agreeing.
                Ui.OnModal(f => ((DialogBase)f).PressSoftKey((SoftKeyPosition)(int)action));
                Assert.Equal(action, ui.Startup.MainForm.ShowInsufficientResourcesDialogAndRestartXSA("SA"));
                ui.Pump();

                // Actions whose value is below ConfigureApplications are expected to restart once,
                // and the others not at all. Worked: ClearPreloadsAndRestart expects one restart
                // and an empty preload setting, while ConfigureApplications expects no restart,
                // the Config Apps panel and a ConfigModesControl view.
                bool restart = action < Action.ConfigureApplications;
                Assert.Equal(restart ? 1 : 0, ui.Startup.Instrument.LifeCycle.Restarts);
                Assert.Equal(action == Action.ClearPreloadsAndRestart ? "" : "SA", ui.Startup.Instrument.Settings[ApplicationPreloadConfig.PreloadKey]);
                Assert.Equal(action == Action.ConfigureApplications ? "Config Apps" : "Modes", ui.Panel.Title);
                Assert.Equal(action == Action.ConfigureApplications, ui.View is ConfigModesControl);
            }
        }

        [Fact]
        public void InsufficientResourcesOffersTwoOptionsOutsideTheXSeriesAndCancelsWithoutAPanel()
        {
            // Under the product family named at start, the first option's label offers to shut
            // down and restart; the dialog's controls are looked up by their names.
            using (Ui ui = Ui.Start("ProductFamily = CXA"))
            using (InsufficientResourcesDialog dialog = new InsufficientResourcesDialog("SA", ui.Startup.Container))
            {
                Assert.Equal("Shut down and restart the instrument software.", dialog.Controls["_option1Lbl"].Text);
            }
            // A null container is accepted; Cancel hides the dialog and reports Action.Cancel as
            // the selected action.
            using (InsufficientResourcesDialog dialog = new InsufficientResourcesDialog("SA", null))
            {
                dialog.Show();
                ((Button)dialog.Controls["_cancelBtn"]).PerformClick();
                Assert.False(dialog.Visible);
                Assert.Equal(Action.Cancel, dialog.SelectedAction);
            }
        }

        [Fact]
        public void ConfigureApplicationsShowsMemoryExitsOrSavesAndRestarts()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Power On");
                ui.Press("Configure Applications");
                // The view opens with no rows and shows two memory figures, 1200 and 1500 MBytes,
                // somewhere among its controls.
                Assert.Empty(Ui.Rows(ui.View));
                Assert.Contains("1200 MBytes", Texts(ui.View));
                Assert.Contains("1500 MBytes", Texts(ui.View));
                // Leaving without saving returns to Power On, removes the view and writes nothing,
                // so the preload setting stays null.
                ui.Press("Exit Without");
                Assert.Equal("Power On", ui.Panel.Title);
                Assert.Null(ui.View);
                Assert.Null(ui.Startup.Instrument.Settings[ApplicationPreloadConfig.PreloadKey]);

                ui.Press("Configure Applications");
                // Each list key is pressed once; the confirmation that Save Changes opens is then
                // accepted, and saving writes an empty preload list and restarts once.
                foreach (string key in new[] { "Select All", "Deselect All", "Move Up", "Move Down", "Select/" })
                {
                    ui.Press(key);
                }
                Ui.OnModal(f => f.DialogResult = DialogResult.OK);
                ui.Press("Save Changes");
                Assert.Equal("", ui.Startup.Instrument.Settings[ApplicationPreloadConfig.PreloadKey]);
                Assert.Equal(1, ui.Startup.Instrument.LifeCycle.Restarts);
            }
        }

        /// <summary>
        /// Each row sets the two memory limits at start and expects a banner and a Save state for
        /// the selection the view opens with. The limits 2700 and 2160 give no banner, 2000 and
        /// 1000 a slowdown warning, 1300 and 1300 a risk of running out, and 1000 and 1000 out of
        /// memory with saving disabled.
        /// </summary>
        [Theory]
        [InlineData(2700, 2160, "", true)]
        [InlineData(2000, 1000, "Risk of Measurement Slowdown", true)]
        [InlineData(1300, 1300, "Risk of Out of Memory", true)]
        [InlineData(1000, 1000, "Out Of Memory", false)]
        public void MemoryBannerFollowsTheShareOfTheLimitTheSelectionTakes(int limit, int speedLimit, string banner, bool canSave)
        {
            using (Ui ui = Ui.Start("VirtualMemoryLimit = " + limit, "VirtualMemoryLimitForSpeed = " + speedLimit))
            {
                ui.Key(KeyType.System);
                ui.Press("Power On");
                ui.Press("Configure Applications");
                Assert.Equal(banner, Ui.Find<SimpleBarChart>(ui.View).Banner);
                Assert.Equal(canSave, ui.KeyOf("Save Changes").Enabled);
            }
        }

        [Fact]
        public void PowerOnAppStaysCheckedAndCheckingAnAppChecksTheAppsItNeeds()
        {
            using (Ui ui = Ui.Start())
            {
                // SA is ListedApps' power-on mode; its row is expected to carry an asterisk, and
                // the rows follow the listed order: SA, BASIC, PNOISE, ADEMOD.
                ConfigModesControl view = new ConfigModesControl(new ListedApps(ui.Startup.Instrument.Applications, "SA", "BASIC", "PNOISE", "ADEMOD"));
                ui.Startup.MainForm.SystemView = view;
                ui.Pump();
                ListViewItem[] rows = Ui.Find<ListView>(view).Items.Cast<ListViewItem>().ToArray();
                Assert.Equal("Spectrum Analyzer*", rows[0].Text);

                // Worked: unchecking row 0 is undone, and checking ADEMOD in row 3 also checks
                // BASIC in row 1 but leaves PNOISE in row 2 unchecked, which gives true, true,
                // false, true.
                rows[0].Checked = false;
                rows[3].Checked = true;
                Assert.Equal(new[] { true, true, false, true }, rows.Select(r => r.Checked));

                // Only the property's round trip is checked.
                view.IntegrateWithXSA = true;
                Assert.True(view.IntegrateWithXSA);
            }
        }

        [Fact]
        public void FpgaViewShowsTheImagesAndLoadStartsTheUpdate()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Power On");
                // Until the FPGA system is selected, the Power On menu has no FPGA key.
                Assert.Null(ui.KeyOf("FPGA"));

                // Selecting the FPGA system and then switching the container's context to the FPGA
                // panel opens the view.
                ui.Startup.Instrument.Parameter("Select System").Value = SystemSelections.Fpga;
                ui.Startup.Container.SetContext(typeof(FpgaConfigPanelInfo));
                ui.Pump();
                FpgaConfigurationControl view = Assert.IsType<FpgaConfigurationControl>(ui.View);
                Assert.Contains("Currently Loaded: Fast Sweep Enabled", Texts(view));
                Assert.Equal(new[] { "Fast Sweep Enabled", "Time Domain Scan Enabled" }, Ui.Find<ComboBox>(view).Items.Cast<string>());
                // Load starts disabled. Picking the second image through the soft keys selects
                // combo index 1, and clicking Load then starts one update with that image, hides
                // the button and shows the starting message.
                Button load = Ui.Find<Button>(view);
                Assert.Equal("Load FPGA", load.Text);
                Assert.False(load.Enabled);

                ui.Press("Selected FPGA");
                ui.Press("Time Domain Scan Enabled");
                Assert.Equal(1, Ui.Find<ComboBox>(view).SelectedIndex);
                load.PerformClick();
                ui.Pump();
                Assert.Equal(new[] { FpgaLoadingChoices.TimeDomainScanEnabled }, ui.Startup.Instrument.Fpga.UpdatesStarted.ToArray());
                Assert.False(load.Visible);
                Assert.Contains("Starting FPGA update utility ...", Texts(view));

                // Pressing System leaves the FPGA view.
                ui.Key(KeyType.System);
                Assert.Null(ui.View);
            }
            // A start with the FpgaImages setting still shows no FPGA key under Power On.
            using (Ui ui = Ui.Start("FpgaImages"))
            {
                ui.Key(KeyType.System);
                ui.Press("Power On");
                Assert.Equal("Power On", ui.Panel.Title);
                Assert.Null(ui.KeyOf("FPGA"));
            }
        }

        /// <summary>The view's input, handed in through its constructor: a list of built-in applications.</summary>
        private class ListedApps : IApplicationPreloadConfig
        {
            /// <summary>
            /// Keeps only the catalogue entries whose select name is listed, keyed by that name.
            /// ToDictionary throws on a duplicate select name, and a listed name with no catalogue
            /// entry still appears in OrderedLicensedApps.
            /// </summary>
            public ListedApps(ApplicationContainer catalog, params string[] scpiNames)
            {
                InstalledAndLicensedInternalApps = catalog.SortedCatalog.Values.Cast<ApplicationInfo>()
                    .Where(a => scpiNames.Contains(a.SelectName)).ToDictionary(a => a.SelectName, a => (IApplicationInfo)a);
                OrderedLicensedApps = scpiNames.ToList();
                // Starts with nothing preloaded.
                PreloadApps = new List<string>();
            }

            public Dictionary<string, IApplicationInfo> InstalledAndLicensedInternalApps { get; private set; }
            public List<string> OrderedLicensedApps { get; private set; }
            public List<string> PreloadApps { get; private set; }
            public string PowerOnMode { get { return "SA"; } }
            /// <summary>
            /// Subscriptions are dropped and the events are never raised, so the view sees a
            /// power-on mode and an overflow state that do not change.
            /// </summary>
            public event EventHandler PowerOnModeChanged { add { } remove { } }
            public event EventHandler AppSelectionOverflowValueChanged { add { } remove { } }
            public bool SelectionOverflow { get; set; }
            /// <summary>
            /// Both limits are 2^40 and the estimate is 0, so any selection stays far under the
            /// limits and the memory rules stay out of the checkbox test.
            /// </summary>
            public long GetVirtualMemoryUpperLimit() { return 1L << 40; }
            public long GetVirtualMemoryUpperLimitForSpeed() { return 1L << 40; }
            public long GetTotalVirtualMemoryEstimate(List<string> apps) { return 0; }
            /// <summary>
            /// Saving writes nothing.
            /// </summary>
            public void WriteToRegistry() { }
        }
    }
}

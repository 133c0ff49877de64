/*
 * Tests for the System > Alignments soft-key menus. Each test starts an instrument UI, presses
 * keys, and checks key text, instrument parameter values, alignment run counts and confirmation
 * captions. Open starts a fresh Ui with setting strings such as platform flags, model or a preset
 * condition, then walks to the menu; each test disposes that Ui through using. Runs waits for the
 * last started alignment to settle, by pumping messages and taking the alignment service's state
 * lock, and then reads the instrument's alignment statistics. Answering swaps the confirmation
 * prompt for a fixed answer and records the captions, so no dialog blocks a press.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Xunit;

namespace SystemPanels.Tests
{
    /// <summary>
    /// The class holds no instance state: every helper is static, and each test builds and disposes
    /// its own Ui.
    /// </summary>
    public class AlignmentTests
    {
        /// <summary>Opens System > Alignments (and a key of it) on an instrument with the settings changes.</summary>
        private static Ui Open(string key, params string[] settings)
        {
            // The settings apply at start, so keys that depend on platform flags or model are laid
            // out with them already in force.
            Ui ui = Ui.Start(settings);
            ui.Key(KeyType.System);
            ui.Press("Alignments");
            // A null key leaves the Alignments menu itself showing; tests that need its second
            // page pass "More" as the key.
            if (key != null)
            {
                ui.Press(key);
            }
            return ui;
        }

        private static object Value(Ui ui, string parameter)
        {
            // The value comes back boxed as object, so Assert.Equal compares it by object equality
            // and the expected value must have the same boxed type (for example int 9000, double
            // 20e6, or the exact enum).
            return ui.Startup.Instrument.Parameter(parameter).Value;
        }

        /// <summary>How often the alignment ran, once the alignment started last is done.</summary>
        private static int Runs(Ui ui, string alignment)
        {
            // The first pump lets the UI hand a just-pressed alignment on before the lock is
            // tried; an alignment that has not yet taken the lock would not be waited for.
            ui.Pump(300);
            // The empty block only enters and leaves the lock, blocking until any holder, such as
            // the test's own Monitor.Enter, lets go.
            lock (InstrumentServiceProvider.GetService<IAlignmentService>().StateLock)
            {
            }
            // The second pump lets updates posted after the lock is freed reach the UI, such as
            // the key state dropping back from Running.
            ui.Pump(100);
            // Statistics are string key/value pairs. SingleOrDefault yields 0 when the alignment
            // never ran and throws if the name appears twice.
            return ui.Startup.Instrument.AlignmentStatistics().Where(r => r.Key == alignment).Select(r => int.Parse(r.Value)).SingleOrDefault();
        }

        /// <summary>Answers the confirm boxes with the answer while the action runs; returns the captions asked.</summary>
        private static string[] Answering(DialogResult answer, Action action)
        {
            // Every caption asked during the action is kept in order, so an empty result proves no
            // confirmation was shown.
            var captions = new System.Collections.Generic.List<string>();
            // The current delegate is kept so the exact prompt in place before the call can be put
            // back.
            var ask = Confirmation.Ask;
            // The replacement ignores owner, text, buttons and icon, and gives every box the same
            // answer.
            Confirmation.Ask = (owner, text, caption, buttons, icon) => { captions.Add(caption); return answer; };
            try
            {
                action();
            }
            finally
            {
                // The restore sits in finally, so a throwing action still leaves the earlier
                // prompt in place for later tests.
                Confirmation.Ask = ask;
            }
            return captions.ToArray();
        }

        [Fact]
        public void AlignmentsReadsBackAutoAlignAndTimebaseAndFollowsTheirChanges()
        {
            using (Ui ui = Open(null))
            {
                // By default the key reads back type Normal in RF mode.
                Assert.Equal("Auto Align\n[Normal, RF]", ui.KeyOf("Auto Align").DisplayText);
                // Setting parameters directly, with no key press, checks that the key texts follow
                // changes made elsewhere.
                ui.Startup.Instrument.Parameter("Auto Align Type").Value = AutoAlignType.Off;
                ui.Startup.Instrument.Parameter("Auto Align Mode").Value = AutoAlignMode.NRF;
                ui.Press("More");
                Assert.Equal("Timebase\nDAC\n[Calibrated]", ui.KeyOf("Timebase").DisplayText);
                ui.Startup.Instrument.Parameter("Timebase DAC").Value = AlignTimebaseMode.User;
                // Pumping lets the parameter change notice reach the Timebase key before its text
                // is read.
                ui.Pump();

                Assert.Equal("Timebase\nDAC\n[User]", ui.KeyOf("Timebase").DisplayText);
                ui.Press("More");
                // Page one was off screen when Auto Align changed, yet its key shows the new type
                // and mode once it is back.
                Assert.Equal("Auto Align\n[Off, NRF]", ui.KeyOf("Auto Align").DisplayText);
            }
        }

        /// <summary>
        /// Each row names a key, whether it should be visible, and optional settings. The later
        /// rows flip the flag that governs a key; for example TimeBaseDACAvailable = false removes
        /// More, so the Timebase DAC key has no page to appear on.
        /// </summary>
        [Theory]
        [InlineData("Auto Align", true)]
        [InlineData("Backup or Restore", true)]
        [InlineData("Timebase DAC", true)]
        [InlineData("Advanced", false)]
        [InlineData("RF Preselector", false)]
        [InlineData("Auto Align", false, "Platform.TimeTempAutoAlignAvailable = false")]
        [InlineData("Backup or Restore", false, "Platform.AlignmentDataAvailable = false")]
        [InlineData("More", false, "Platform.TimeBaseDACAvailable = false")]
        [InlineData("Advanced", true, "Platform.CharacterizeRefClockAvailable = true")]
        [InlineData("RF Preselector", true, "Model = N9038A")]
        public void AlignmentsKeysFollowThePlatformFlagsAndModel(string label, bool shown, params string[] settings)
        {
            using (Ui ui = Open(null, settings))
            {
                // A key missing from page one is looked for on page two; with no More key, the
                // page-one answer stands.
                if (ui.KeyOf(label) == null && ui.KeyOf("More") != null)
                {
                    ui.Press("More");
                }
                Assert.Equal(shown, ui.KeyOf(label) != null);
            }
        }

        /// <summary>
        /// Rows pair a type key with whether All but RF is also pressed. Pressing it turns the mode
        /// On, which the Auto Align key reads back as NRF; left alone, the mode stays Off and reads
        /// RF.
        /// </summary>
        [Theory]
        [InlineData("Normal", false, AutoAlignType.Normal, "[Normal, RF]")]
        [InlineData("Light", false, AutoAlignType.Light, "[Light, RF]")]
        [InlineData("Partial", true, AutoAlignType.Partial, "[Partial, NRF]")]
        [InlineData("Off", true, AutoAlignType.Off, "[Off, NRF]")]
        public void AutoAlignSetsTypeAndModeAndAlignmentsNamesThem(string type, bool allButRF, AutoAlignType expected, string readback)
        {
            using (Ui ui = Open("Auto Align"))
            {
                // The type is forced to Off first, so every type key except Off must actively
                // change it.
                ui.Startup.Instrument.Parameter("Auto Align Type").Value = AutoAlignType.Off;
                ui.Press(type);
                if (allButRF)
                {
                    ui.Press("All but RF");
                    Assert.Equal("All but RF\n[On] Off", ui.KeyOf("All but RF").DisplayText);
                }
                Assert.Equal(expected, Value(ui, "Auto Align Type"));
                Assert.Equal(allButRF ? AutoAlignMode.On : AutoAlignMode.Off, Value(ui, "Auto Align Mode"));

                // ReturnMenu goes back to Alignments, where the Auto Align key shows the bracketed
                // type and mode.
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Auto Align\n" + readback, ui.KeyOf("Auto Align").DisplayText);
            }
        }

        /// <summary>
        /// Rows start from Week. Time and Temp is set with no prompt (0 captions), so a Cancel
        /// there changes nothing. The other choices ask once: OK applies them, and Cancel on None
        /// keeps Week, which reads back as "[7 days]".
        /// </summary>
        [Theory]
        [InlineData("Time and", DialogResult.Cancel, 0, AlignAlertMode.TimeTemp, "[Time & Temp]")]
        [InlineData("24 hours", DialogResult.OK, 1, AlignAlertMode.TwentyFour, "[24 hours]")]
        [InlineData("7 days", DialogResult.OK, 1, AlignAlertMode.SevenDays, "[7 days]")]
        [InlineData("None", DialogResult.OK, 1, AlignAlertMode.None, "[None]")]
        [InlineData("None", DialogResult.Cancel, 1, AlignAlertMode.Week, "[7 days]")]
        public void AlertAsksBeforeSuppressingAlertsAndAutoAlignShowsTheChoice(string key, DialogResult answer, int asked, AlignAlertMode expected, string readback)
        {
            using (Ui ui = Open("Auto Align"))
            {
                // Week is the start value so that every row's key is a change; Week and SevenDays
                // both display as "[7 days]".
                ui.Startup.Instrument.Parameter("Alert Mode").Value = AlignAlertMode.Week;
                ui.Press("Alert");
                // The Alert key only opens the choice menu; the choice press is the one wrapped,
                // so only its prompts are counted.
                string[] captions = Answering(answer, () => ui.Press(key));

                Assert.Equal(asked, captions.Length);
                Assert.Equal(expected, Value(ui, "Alert Mode"));
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Alert\n" + readback, ui.KeyOf("Alert").DisplayText);
            }
        }

        [Fact]
        public void AlignNowShowsOnTheKeyThatTheAlignmentRunsAndCountsIt()
        {
            using (Ui ui = Open("Align Now"))
            {
                // The default instrument shows just three Align Now keys, in this order.
                Assert.Equal(new[] { "All", "All but RF", "RF" }, ui.Panel.VisibleKeys.Select(k => k.DisplayText).ToArray());
                IAlignmentService service = InstrumentServiceProvider.GetService<IAlignmentService>();
                // Holding StateLock on the test thread keeps the alignment from finishing, so its
                // Running key state and the still-empty statistics can be seen mid-run.
                Monitor.Enter(service.StateLock);
                try
                {
                    ui.Press("All");
                    Assert.Equal(SoftKeyStates.Running, ui.KeyOf("All").KeyState);
                    Assert.Empty(ui.Startup.Instrument.AlignmentStatistics());
                }
                finally
                {
                    // The lock is released in finally, so Runs can take it and a failed assert
                    // cannot leave it held for later code.
                    Monitor.Exit(service.StateLock);
                }
                // Runs blocks on the lock until the alignment completes; exactly one run is
                // expected.
                Assert.Equal(1, Runs(ui, "Align Now All"));
                // Once the alignment is done the key falls back to its base state.
                Assert.Equal(SoftKeyStates.StateBase, ui.KeyOf("All").KeyState);
            }
        }

        /// <summary>
        /// Each row gives the key, the statistics name it should add, the caption of the
        /// confirmation expected (null for none) and settings. Only the Receiver row, with
        /// AlignSourceWithAlert and that product family, expects a prompt.
        /// </summary>
        [Theory]
        [InlineData("All but RF", "Align Now All but RF", null)]
        [InlineData("RF", "Align Now RF", null)]
        [InlineData("IF", "Align Now IF", null, "InternalSource = true", "Platform.WBDIF Shifted IF BW Range = 40e6 160e6")]
        [InlineData("Source", "Align Now Source", null, "Platform.SignalSourceAvailable = true")]
        [InlineData("Receiver", "Align Now Receiver", "Align Now, Receiver", "Platform.SignalSourceAvailable = true", "Platform.AlignSourceWithAlert = true", "ProductFamily = IQDSignalAnalyzer")]
        [InlineData("All but RF", "Align Now All but RF", null, "Model = N9038A")]
        [InlineData("RF Only", "Align Now RF", null, "Model = N9038A")]
        [InlineData("All but RF Presel", "Align Now All but RF Presel", null, "Model = N9038A")]
        public void AlignNowKeysRunTheAlignmentTheyName(string key, string alignment, string caption, params string[] settings)
        {
            using (Ui ui = Open("Align Now", settings))
            {
                // OK answers any prompt, so the alignment goes ahead whether or not one is asked.
                string[] captions = Answering(DialogResult.OK, () => ui.Press(key));

                Assert.Equal(1, Runs(ui, alignment));
                // A single statistics entry shows the press ran only the named alignment.
                Assert.Single(ui.Startup.Instrument.AlignmentStatistics());
                // Rows with no caption expect an empty array, meaning no confirmation was asked at
                // all.
                Assert.Equal(caption == null ? new string[0] : new[] { caption }, captions);
            }
        }

        [Fact]
        public void AlignNowWithAlertRunsNothingOnCancelAndExternalMixerStaysBehindItsLicence()
        {
            // With AlignSourceWithAlert set, a fourth key, Source, is shown and asks before it
            // runs.
            using (Ui ui = Open("Align Now", "Platform.SignalSourceAvailable = true", "Platform.AlignSourceWithAlert = true"))
            {
                Assert.Equal(new[] { "All", "All but RF", "RF", "Source" }, ui.Panel.VisibleKeys.Select(k => k.DisplayText).ToArray());
                // Cancelling the prompt must leave the Source alignment unrun, which the zero
                // count below checks.
                Answering(DialogResult.Cancel, () => ui.Press("Source"));

                Assert.Equal(0, Runs(ui, "Align Now Source"));
                // No setting here makes the External key appear.
                Assert.Null(ui.KeyOf("External"));
            }
        }

        [Fact]
        public void MxeRfPreselWaitsForAnAlignNowAllThatTheStatusLineAsksFor()
        {
            // The condition puts an Align Now All requirement on the status line. This model shows
            // five Align Now keys, RF Presel among them.
            using (Ui ui = Open("Align Now", "Model = N9038A", "Condition = Align Now All required - DETECTED"))
            {
                Assert.Equal(5, ui.Panel.VisibleKeys.Count);
                // RF Presel is disabled while the condition stands; pressing it anyway posts an
                // advisory and runs nothing.
                Assert.False(ui.KeyOf("RF Presel").Enabled);
                ui.Press("RF Presel");
                Assert.Equal("Align Now All required first.", ui.Startup.Instrument.Messages.Advisories.Single());
                Assert.Equal(0, Runs(ui, "Align Now RF Presel"));

                // A completed Align Now All clears the status line item, which enables RF Presel;
                // its next press then runs once.
                ui.Press("All");
                Assert.Equal(1, Runs(ui, "Align Now All"));
                Assert.Equal(0, ui.Startup.Instrument.Messages.GetStatusLineItemCount());
                Assert.True(ui.KeyOf("RF Presel").Enabled);
                ui.Press("RF Presel");
                Assert.Equal(1, Runs(ui, "Align Now RF Presel"));
            }
        }

        [Fact]
        public void SourceAlignTypeSetsTheTypeAlignNowReadsBackAndTheUserRange()
        {
            using (Ui ui = Open("Align Now", "Platform.SignalSourceAvailable = true"))
            {
                // SetContext jumps straight to the source align type panel without key presses;
                // the pump lets that panel show before keys are looked up.
                ui.Startup.Container.SetContext(typeof(AlignSourceNowTypePanelInfo));
                ui.Pump();
                ui.Press("User");
                Assert.Equal(AlignSourceNowType.User, Value(ui, "Align Source Type"));
                ui.Press("Frequency Sequence");
                Assert.Equal(AlignSourceUserType.FrequencySequence, Value(ui, "Align Source User"));
                ui.Key(KeyType.ReturnMenu);
                // The User key's indirect text carries the short form of the chosen user type.
                Assert.Equal("[Freq Seq]", ui.KeyOf("User").IndirectText);
                ui.Press("User");
                ui.Press("Frequency Range");
                Assert.Equal(AlignSourceUserType.FrequencyRange, Value(ui, "Align Source User"));
                ui.Press("Start Frequency");
                // Enter types into the active Start Frequency function; the results are checked as
                // doubles, 20e6 and 3e9.
                ui.Enter("20e6");
                ui.Press("Stop Frequency");
                ui.Enter("3e9");
                Assert.Equal(20e6, Value(ui, "Align Source Start Frequency"));
                Assert.Equal(3e9, Value(ui, "Align Source Stop Frequency"));

                // Three returns walk back up from the frequency range keys to Align Now, whose one
                // branch key reads back the chosen type.
                ui.Key(KeyType.ReturnMenu);
                ui.Key(KeyType.ReturnMenu);
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Align Now", ui.Panel.Title);
                Assert.Equal("[User]", ui.Panel.Controls.OfType<BranchButton>().Single().IndirectText);
            }
        }

        [Fact]
        public void ShowAlignStatisticsShowsTheAlignmentsThatRan()
        {
            using (Ui ui = Open("Show Align"))
            {
                // Opening Show Align also selects the alignment statistics view in the Select
                // System parameter.
                Assert.Equal(SystemSelections.DiagAlignStats, Value(ui, "Select System"));
                // No alignment has run yet, so the statistics view starts with no rows.
                Assert.Empty(Ui.Rows(Assert.IsType<ShowAlignStatsControl>(ui.View)));
                ui.Press("Align Now");
                ui.Press("RF");
                // Runs is called here only to wait until the RF alignment is done; its count is
                // checked through the view instead.
                Runs(ui, "Align Now RF");

                // The view shows one row per alignment that ran, as name and count.
                Assert.Equal(new[] { new[] { "Align Now RF", "1" } }, Ui.Rows(ui.View));
            }
        }

        [Fact]
        public void RestoreAlignDefaultsPresetsTheAlignmentSettingsOnlyOnOk()
        {
            using (Ui ui = Open(null))
            {
                ui.Startup.Instrument.Parameter("Auto Align Type").Value = AutoAlignType.Off;
                ui.Startup.Instrument.Parameter("Alert Mode").Value = AlignAlertMode.None;
                ui.Startup.Instrument.Parameter("Timebase DAC").Value = AlignTimebaseMode.User;
                ui.Startup.Instrument.Parameter("Error Verbosity").Value = true;
                // Cancel must leave the values as they were set; the type stands in as the check.
                Answering(DialogResult.Cancel, () => ui.Press("Restore Align"));
                Assert.Equal(AutoAlignType.Off, Value(ui, "Auto Align Type"));

                // OK is preceded by exactly one prompt with this caption, and then the type, alert
                // and timebase return to their defaults.
                Assert.Equal(new[] { "Restore Alignment Settings" }, Answering(DialogResult.OK, () => ui.Press("Restore Align")));
                Assert.Equal(AutoAlignType.Normal, Value(ui, "Auto Align Type"));
                Assert.Equal(AlignAlertMode.TimeTemp, Value(ui, "Alert Mode"));
                Assert.Equal(AlignTimebaseMode.Calibrated, Value(ui, "Timebase DAC"));
                // Error Verbosity stays true, so the restore leaves it alone.
                Assert.Equal(true, Value(ui, "Error Verbosity"));
            }
        }

        [Fact]
        public void BackupOrRestoreAlignDataStartsTheWizardFromTheApplicationFolder()
        {
            // Programs started by the press record their names in this temp log. The log is
            // deleted first, so a file left by an earlier run cannot satisfy the check.
            string log = Path.Combine(Path.GetTempPath(), "standin-programs.log");
            string wizard = Path.Combine(Application.StartupPath, "BackupRestoreAlignDataWizard.exe");
            File.Delete(log);
            using (Ui ui = Open(null))
            {
                // The test platform's host runs from its own folder, which holds no wizard: the start fails naming it.
                if (!File.Exists(wizard))
                {
                    Assert.Contains(wizard, Assert.Throws<Win32Exception>(() => ui.Press("Backup or Restore")).Message);
                    return;
                }
                ui.Press("Backup or Restore");
                // The loop polls up to 50 times at 100 ms, about five seconds, for the started
                // program to write the log.
                for (int i = 0; i < 50 && !File.Exists(log); i++)
                {
                    ui.Pump(100);
                }
                Assert.Equal("BackupRestoreAlignDataWizard.exe", File.ReadAllText(log).Trim());
            }
        }

        /// <summary>
        /// Each row enables one characterization through its flag. MPA with Cancel runs nothing.
        /// The reference clock row expects one run even on Cancel, and it is the only row expected
        /// to open an AlignCharacterizeClock form.
        /// </summary>
        [Theory]
        [InlineData("Platform.PreselectorAvailable = true", "Characterize Preselector", "Characterize Preselector", DialogResult.OK, 1)]
        [InlineData("Platform.CharacterizeMPAAvailable = true", "Characterize Multiport", "Characterize MPA Preamp", DialogResult.OK, 1)]
        [InlineData("Platform.CharacterizeMPAAvailable = true", "Characterize Multiport", "Characterize MPA Preamp", DialogResult.Cancel, 0)]
        [InlineData("Platform.CharacterizeRefClockAvailable = true", "Characterize Reference", "Characterize Reference Clock", DialogResult.Cancel, 1)]
        public void AdvancedCharacterizesThroughTheHelperWhereTheFlagsShowIt(string flag, string key, string alignment, DialogResult answer, int runs)
        {
            // Opening with "More" lands on page two, where the Advanced key is.
            using (Ui ui = Open("More", flag))
            {
                ui.Press("Advanced");
                // One flag shows exactly one key in Advanced.
                Assert.Single(ui.Panel.VisibleKeys);
                bool dialog = false;
                // A Windows Forms timer ticks on the UI thread while the press runs. It closes any
                // AlignCharacterizeClock form that opens and records that one did, so the press is
                // not left waiting on the form.
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) => Application.OpenForms.OfType<AlignCharacterizeClock>().ToList().ForEach(f => { dialog = true; f.Close(); });
                    timer.Start();
                    Answering(answer, () => ui.Press(key));
                }

                Assert.Equal(runs, Runs(ui, alignment));
                // The form must appear for the reference clock row and for no other.
                Assert.Equal(key == "Characterize Reference", dialog);
            }
        }

        [Fact]
        public void TimebaseDacUserEditsTheUserValueAndCalibratedSelectsTheCalibratedOne()
        {
            using (Ui ui = Open("More"))
            {
                ui.Press("Timebase DAC");
                // The Calibrated key shows its calibrated value, 8192, under the label.
                Assert.Equal("Calibrated\n8192", ui.KeyOf("Calibrated").DisplayText);
                ui.Press("User");
                // Pressing User makes the user value the active function; entering 9000 sets it
                // and switches the mode to User.
                ui.Enter("9000");
                Assert.Equal(AlignTimebaseMode.User, Value(ui, "Timebase DAC"));
                Assert.Equal(9000, Value(ui, "Timebase User Selected Value"));
                ui.Key(KeyType.ReturnMenu);
                ui.Press("More");
                Assert.Equal("Timebase\nDAC\n[User]", ui.KeyOf("Timebase").DisplayText);

                ui.Press("Timebase DAC");
                ui.Press("Calibrated");
                Assert.Equal(AlignTimebaseMode.Calibrated, Value(ui, "Timebase DAC"));
                // Choosing Calibrated leaves no active function open for entry.
                Assert.Null(ui.Panel.CurrentActiveFunction);
            }
        }
    }
}

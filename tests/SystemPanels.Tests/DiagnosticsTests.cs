/*
 * Tests for the System > Diagnostics menus: hardware statistics, self tests and their results
 * view, the multiport cable test, the front-panel state logger, hidden test programs, the
 * password-guarded Advanced menu with Key Recorder and Fault Detective, and the help probe
 * service. Each test starts its own Ui with setting strings, some of which set registry values.
 * Program launches are checked by noting the program log length first and reading only what
 * follows. Tests replace the password prompt and the save-file prompt; xUnit builds one instance
 * per test and disposes it afterward, so Dispose puts back the delegates captured when the
 * instance was built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Keysight.Ccl.Api.UI.Gui.Dialogs;
using Keysight.SA.Data;
using Xunit;

namespace SystemPanels.Tests
{
    public class DiagnosticsTests : IDisposable
    {
        /// <summary>
        /// This registry setting turns service mode on; together with the password setting it makes
        /// Advanced reachable.
        /// </summary>
        private const string ServiceMode = "Registry.HKEY_LOCAL_MACHINE.ServiceMode = 1";
        /// <summary>
        /// This registry setting stores the service password that the prompt answers are compared
        /// with; LoggedIn answers with the same text.
        /// </summary>
        private const string ServicePassword = "Registry.HKEY_LOCAL_MACHINE.ServicePassword = 7s3cret";
        /// <summary>
        /// The field initializers run for each test before its body, so they capture the prompts in
        /// place before the test swaps them.
        /// </summary>
        private readonly Func<string> _askPassword = Account.AskPassword;
        private readonly Func<InstrumentSaveFileDialog, DialogResult> _askFile = InstrumentSaveFileDialog.Ask;

        public void Dispose()
        {
            Account.AskPassword = _askPassword;
            InstrumentSaveFileDialog.Ask = _askFile;
        }

        [Fact]
        public void ShowHdwrStatisticsShowsTheInstrumentsStatistics()
        {
            // The Statistic setting seeds the Power On Count row with the value 77.
            using (Ui ui = Ui.Start("Statistic = Power On Count | 77"))
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                ui.Press("Show Hdwr Statistics");

                // The cast to IEnumParameter reads the selection as its enum value.
                Assert.Equal(SystemSelections.HDWR_STATUS, ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value);
                string[][] rows = Ui.Rows(Assert.IsType<ShowHwStatsControl>(ui.View));
                // Rows come in a fixed order; Up Time is listed even though it was not seeded.
                Assert.Equal(new[] { "Power On Count", "Up Time" }, rows.Select(r => r[0]));
                Assert.Equal("77", rows[0][1]);
            }
        }

        [Fact]
        public void SelfTestRunsInTheServiceAndShowResultsPagesTheParsedRows()
        {
            using (Ui ui = Ui.Start())
            {
                // A short form keeps the 37-row list from fitting, so Next Page has pages to move
                // through.
                ui.Startup.MainForm.Height = 300;
                for (int i = 0; i < 30; i++)
                {
                    // Thirty RFIO3 rows are added. The fields are group, port, name, measured
                    // value, range low and range high; for example 0.5 with 0 and 1 shows "0 to 1"
                    // and Pass.
                    ui.Startup.Instrument.Settings.Set("SelfTest", "RFIO | RFIO3 | Path " + i + " dB | 0.5 | 0 | 1", false);
                }
                IWctSTestService tests = InstrumentServiceProvider.GetService<IWctSTestService>();
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                ui.Press("Self Test");
                // Multi-line key labels are joined with spaces for the comparison.
                Assert.Equal(new[] { "All", "Source Self Test", "RFIO Self Test", "FEC Self Test", "Show Results" }, ui.Panel.VisibleKeys.Select(k => k.DisplayText.Replace("\n", " ")));
                ui.Press("RFIO");
                // The test runs in the service, so Until polls until the RFIO result text is no
                // longer "Not Run".
                Assert.True(ui.Until(() => Text(tests.GetRFIOSelfTestResult()) != "Not Run"));
                // The RFIO run leaves the FEC result untouched.
                Assert.Equal("Not Run", Text(tests.GetFECSelfTestResult()));

                ui.Press("Show Results");
                ui.Press("RFIO");
                Assert.Equal("RFIO Self Test Results", ui.Panel.Title);
                ShowWctSTestRetsControl view = Assert.IsType<ShowWctSTestRetsControl>(ui.View);
                Assert.Contains("Overall Pass/Fail: Pass", Ui.Find<RichTextBox>(view).Text);
                // Row 0 is the header; port rows hold one cell and measurement rows hold six.
                string[][] rows = Ui.Rows(view);
                Assert.Equal(new[] { "Date", "Time(GMT)", "Name", "MeasValue", "ValidRange", "Result" }, rows[0]);
                // Port rows are compared by their only cell and measurement rows by their name
                // column, giving RFIO1 with two measurements, RFIO2 with one, then RFIO3.
                Assert.Equal(new[] { "RFIO1", "Input Loss dB", "Port Match dB", "RFIO2", "Input Loss dB", "RFIO3" }, rows.Skip(1).Take(6).Select(r => r.Length == 1 ? r[0] : r[2]));
                Assert.Equal(DateTime.UtcNow.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), rows[3][0]);
                Assert.Matches(@"^\d\d:\d\d:\d\d [AP]M$", rows[3][1]);
                Assert.Equal(new[] { "Port Match dB", "-18.5", "-40 to -15", "Pass" }, rows[3].Skip(2));
                // The 37 rows are the header, the six rows above, and the thirty seeded RFIO3
                // rows.
                Assert.Equal(37, rows.Length);

                ListView list = Ui.Find<ListView>(view);
                ui.Press("Next Page");
                // Next Page scrolls the list so its top item moves past index 0; Previous Page
                // brings it back to 0.
                Assert.True(list.TopItem.Index > 0);
                ui.Press("Previous Page");
                Assert.Equal(0, list.TopItem.Index);

                ui.Key(KeyType.ReturnMenu);
                // Leaving the results panel clears the system view.
                Assert.Null(ui.View);
                ui.Press("FEC");
                Assert.Contains("Overall Pass/Fail: Not Run", Ui.Find<RichTextBox>(ui.View).Text);
                // A test that never ran shows its overall state and no rows.
                Assert.Empty(Ui.Rows(ui.View));
            }
        }

        [Fact]
        public void ResultsViewReReadsOnEachShowAndDropsTheRowsOfALongerResult()
        {
            using (Ui ui = Ui.Start())
            {
                IWctSTestService tests = InstrumentServiceProvider.GetService<IWctSTestService>();
                // Running all tests fills the RFIO result before the view is first shown.
                tests.DoAllSelfTest();
                ShowWctSTestRetsControl view = new ShowWctSTestRetsControl("RFIO Self Test Results");
                ui.Startup.MainForm.SystemView = view;
                Assert.Equal(6, Ui.Rows(view).Length);

                // This seed gives the next RFIO run one measurement, 2.5 against a 0 to 2 range,
                // which fails.
                ui.Startup.Instrument.Settings.Set("SelfTest", "RFIO | RFIO1 | Input Loss dB | 2.5 | 0 | 2");
                tests.DoRFIOSelfTest();
                Control parent = view.Parent;
                // Removing the view and adding it back makes it show again, and the check below
                // expects it to re-read the result then. The rows of the earlier, longer result
                // must not linger: only the header, the port and the one measurement remain.
                parent.Controls.Remove(view);
                parent.Controls.Add(view);

                string[][] rows = Ui.Rows(view);
                Assert.Equal(3, rows.Length);
                Assert.Equal("RFIO1", rows[1][0]);
                Assert.Equal(new[] { "Input Loss dB", "2.5", "0 to 2", "Fail" }, rows[2].Skip(2));
                Assert.Contains("Overall Pass/Fail: Fail", Ui.Find<RichTextBox>(view).Text);
            }
        }

        [Fact]
        public void SelfTestKeysFollowThePlatformFlags()
        {
            // With RFIO unavailable, only its keys vanish; Source and FEC stay under Show Results.
            using (Ui ui = Ui.Start("Platform.RFIOSelfTestAvailable = false"))
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                ui.Press("Self Test");
                Assert.Null(ui.KeyOf("RFIO"));
                ui.Press("Show Results");
                Assert.Equal(new[] { "Source", "FEC" }, ui.Panel.VisibleKeys.Select(k => k.DisplayText));
            }
            // With these three flags off, the whole Self Test branch is hidden.
            using (Ui ui = Ui.Start("Platform.SelfTestAllAvailable = false", "Platform.RFIOSelfTestAvailable = false", "Platform.FecTestAvailable = false"))
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                Assert.Null(ui.KeyOf("Self Test"));
            }
        }

        [Fact]
        public void MultiportAdapterCablesTestShowsWhileTheAdapterIsReadyAndRunsTheCableTest()
        {
            using (Ui ui = Ui.Start("MultiportAdapterReady = true"))
            {
                // The ready parameter drives whether the cable test key is shown.
                IBooleanParameter ready = (IBooleanParameter)ui.Startup.Instrument.Parameter("Multiport Adapter Ready");
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                ui.Press("Multiport Adapter Cables Test");
                // The cable test finishes in the background and posts a Pass advisory, which Until
                // waits for.
                Assert.True(ui.Until(() => ui.Startup.Instrument.Messages.Advisories.Contains("Multiport Adapter Cables Test: Pass")));
                ready.Value = false;
                // The pump lets the key's visibility follow the parameter change before the
                // lookup.
                ui.Pump();
                Assert.Null(ui.KeyOf("Multiport"));
            }
            // With the flag off the key stays hidden even while the adapter reports ready.
            using (Ui ui = Ui.Start("Platform.MPAdapterCablesTestAvailable = false", "MultiportAdapterReady = true"))
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                Assert.Null(ui.KeyOf("Multiport"));
            }
        }

        [Fact]
        public void FpStateLoggerWritesTheKeysPressedToTheChosenFileUntilMute()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                // Without the registry setting the FP State Logger key is not offered.
                Assert.Null(ui.KeyOf("FP State Logger"));
            }
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // The save dialog stub always picks the new temp file. It returns Cancel only when the
            // dialog demands an existing file that is not there yet; otherwise it returns OK.
            InstrumentSaveFileDialog.Ask = d => { d.FileName = file; return d.CheckFileExists && !File.Exists(file) ? DialogResult.Cancel : DialogResult.OK; };
            using (Ui ui = Ui.Start("Registry.HKEY_LOCAL_MACHINE.FrontPanelStateLogger = 1"))
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                ui.Press("FP State Logger");
                ui.Press("Log File");
                ui.Press("Start Logging");
                Assert.True(ui.Until(() => ui.Message == "Now key press logging... Press Mute button to stop"));
                // Each logged line is a sequence number, the key with modifiers, and the key code;
                // for example this press is logged as "1, Ctrl+Shift+F, F".
                ui.KeyDown(Keys.Control | Keys.Shift | Keys.F);
                ui.KeyDown(Keys.D5);
                ui.Key(KeyType.Number7);
                ((Button)ui.Startup.FrontPanels.MissingKeys.Controls.Find("_single", true)[0]).PerformClick();
                // Mute stops logging, so the D6 press after it is not written.
                ui.Key(KeyType.Mute);
                ui.KeyDown(Keys.D6);

                string[] lines = File.ReadAllLines(file);
                Assert.Equal(new[] { "1, Ctrl+Shift+F, F", "2, D5, D5", "3, D7, D7", "4, Ctrl+Alt+S, S" }, lines.Skip(1).Take(4));
                Assert.StartsWith("StartLogging ", lines[0]);
                Assert.StartsWith("StopLogging ", lines[5]);
                // The six lines are the start marker, the four key lines and the stop marker.
                Assert.Equal(6, lines.Length);
            }
        }

        [Fact]
        public void QuickTestAndFrontPanelTestStayHiddenAsTheCodeSaysAndStartTheirPrograms()
        {
            using (Ui ui = Ui.Start("ProductFamily = EXA"))
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                // Neither key is shown in this family, yet the provider still starts both programs
                // when called directly.
                Assert.Null(ui.KeyOf("Quick Test"));
                Assert.Null(ui.KeyOf("Front Panel"));

                // The log length is noted so only programs started after this point are searched.
                long mark = Ui.ProgramLogLength();
                ProcessProvider.Instance.ShowQuickTestProcess();
                ProcessProvider.Instance.ShowFPTestProcess();
                // Each log entry is the program name, a space, any arguments, and a newline.
                Assert.True(ui.Until(() => Ui.ProgramLogSince(mark).Contains("EXTQuickTest.exe \n") && Ui.ProgramLogSince(mark).Contains("FrontPanelTest.exe \n")));
            }
        }

        [Fact]
        public void AdvancedOpensOnlyWithTheServicePasswordForTheRestOfTheRun()
        {
            using (Ui ui = Ui.Start(ServiceMode, ServicePassword))
            {
                // The prompt answers are used in order: wrong, empty, then correct. Each press of
                // Advanced takes one, and the list empties as they are used.
                List<string> typed = new List<string> { "wrong", "", "7s3cret" };
                Account.AskPassword = () => { string t = typed[0]; typed.RemoveAt(0); return t; };
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                // The first two presses are refused and stay on Diagnostics; the third opens
                // Advanced.
                ui.Press("Advanced");
                ui.Press("Advanced");
                Assert.Equal("Diagnostics", ui.Panel.Title);
                ui.Press("Advanced");
                Assert.Equal("Advanced", ui.Panel.Title);
                Assert.Equal(new[] { "Key Recorder", "Fault Detective" }, ui.Panel.VisibleKeys.Select(k => k.DisplayText));

                // Service mode is turned off after login, yet Advanced opens again with no prompt;
                // the empty list proves no answer was taken.
                ui.Startup.Instrument.Settings.Set("Registry.HKEY_LOCAL_MACHINE.ServiceMode", "0");
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                ui.Press("Advanced");
                Assert.Equal("Advanced", ui.Panel.Title);
                Assert.Empty(typed);
            }
            // Without service mode, Advanced is hidden even though a password is stored.
            using (Ui ui = Ui.Start(ServicePassword))
            {
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");
                Assert.Null(ui.KeyOf("Advanced"));
            }
        }

        /// <summary>
        /// The rows cover an answer that differs only in case, a cancelled prompt (null), and an
        /// empty stored password, which refuses even an empty answer.
        /// </summary>
        [Theory]
        [InlineData("7s3cret", "7S3CRET")]
        [InlineData("7s3cret", null)]
        [InlineData("", "")]
        public void ServiceLoginRefusesAWrongOrCancelledPasswordAndAnyWithoutAServicePassword(string password, string typed)
        {
            // The prompt is set before start, so any authorization asked during start-up gets the
            // row's answer.
            Account.AskPassword = () => typed;
            using (Ui ui = Ui.Start(ServiceMode, "Registry.HKEY_LOCAL_MACHINE.ServicePassword = " + password))
            {
                Assert.False(Account.AuthorizeWithLogin);
                Assert.False(Account.Authorize);
            }
        }

        [Fact]
        public void KeyRecorderWritesEachSessionsKeysToTheDaysHistoryAndShowKeystrokeOpensIt()
        {
            // Old history files are deleted so the day's file holds only this run's sessions.
            KeyRecorderService.DeleteFiles();
            using (Ui ui = LoggedIn())
            {
                // The first press opens the Key Recorder menu; the second toggles recording on.
                ui.Press("Key Recorder");
                IBooleanParameter state = (IBooleanParameter)ui.Startup.Instrument.Parameter("KeyRecorderState");
                ui.Press("Key Recorder");
                Assert.True(state.Value);
                Assert.True(ui.Startup.KeyRecorder.Enabled);
                ui.KeyDown(Keys.Control | Keys.Shift | Keys.F);
                ui.KeyDown(Keys.NumPad5);
                // Neither Ctrl+Shift+D nor the plain S that follows appears in the recorded
                // history checked below.
                ui.KeyDown(Keys.Control | Keys.Shift | Keys.D);
                ui.KeyDown(Keys.Control | Keys.Shift | Keys.Up);
                ui.KeyDown(Keys.S);
                ui.Key(KeyType.Number7);
                ui.Key(KeyType.Enter);
                ui.Key(KeyType.Up);
                // Soft key 1 is Key Recorder itself: its press is recorded as entry 7 and turns
                // recording off.
                ui.Key(KeyType.SoftKey1);
                Assert.False(ui.Startup.KeyRecorder.Enabled);
                // Setting true twice starts one session and setting false twice ends it once,
                // giving a single Start/Stop pair in the file.
                state.Value = true;
                state.Value = true;
                ui.KeyDown(Keys.Control | Keys.Alt | Keys.S);
                state.Value = false;
                state.Value = false;

                string file = ui.Startup.KeyRecorder.KeyHistoryFile;
                // Numbered lines are kept whole; other lines are cut to their first word, so
                // "StartRecording" followed by anything becomes "StartRecording".
                string[] lines = File.ReadAllLines(file).Select(l => char.IsDigit(l[0]) ? l : l.Split(' ')[0]).ToArray();
                Assert.Equal(new[]
                {
                    "File", "StartRecording", "Format:", "1, Ctrl+Shift+F, Frequency", "2, NumPad5, 5", "3, Ctrl+Shift+Up, Right", "4, D7, 7", "5, Return, Enter", "6, Up, Up", "7, F1, Key Recorder", "StopRecording",
                    "StartRecording", "Format:", "1, Ctrl+Alt+S, Single", "StopRecording"
                }, lines);

                long mark = Ui.ProgramLogLength();
                ui.Press("Show Keystroke");
                // Show Keystroke opens the history file in a text editor, seen in the program log.
                Assert.True(ui.Until(() => Ui.ProgramLogSince(mark).Contains("notepad " + file + "\n")));
            }
        }

        [Fact]
        public void FaultDetectiveStartsItsProgramsFromTheRegistryFolderAndWarnsWithoutOne()
        {
            using (Ui ui = LoggedIn())
            {
                // The folder comes from the registry; the expected report path appends
                // Dut\report.txt directly to that value.
                string folder = ProcessProvider.GetRegValue("FaultDetective");
                long mark = Ui.ProgramLogLength();
                ui.Press("Fault Detective");
                ui.Press("Fault Detective...");
                ui.Press("Fault Detective DEV");
                ui.Press("Diagnostic Report");
                Assert.True(ui.Until(() => Ui.ProgramLogSince(mark).Contains("SystemApp.exe <FAULT_DETECTIVE_ARGUMENT>\n")
                    && Ui.ProgramLogSince(mark).Contains("SystemAppDev.exe <FAULT_DETECTIVE_ARGUMENT>\n")
                    && Ui.ProgramLogSince(mark).Contains("Notepad " + folder + "Dut\\report.txt\n")));
                Assert.True(Path.IsPathRooted(folder));
            }
            // An empty registry folder makes Fault Detective warn instead of starting anything.
            using (Ui ui = LoggedIn("Registry.HKEY_LOCAL_MACHINE.FaultDetective ="))
            {
                List<Form> shown = new List<Form>();
                // Each modal form is recorded and closed with OK, so the press does not block.
                Ui.OnModal(f => { shown.Add(f); f.DialogResult = DialogResult.OK; });
                ui.Press("Fault Detective");
                Assert.Single(shown);
                // After the single warning, the Fault Detective panel still opens.
                Assert.Equal("Fault Detective", ui.Panel.Title);
            }
        }

        [Fact]
        public void HelpProbeAnswersForTheKeysOnScreenAndPressesThem()
        {
            using (Ui ui = Ui.Start())
            {
                // The help probe reads and drives whichever panel is on screen.
                IHelpDiagnostics help = InstrumentServiceProvider.GetService<IHelpDiagnostics>();
                ui.Key(KeyType.System);
                ui.Press("Diagnostics");

                Assert.Equal("Diagnostics", help.CurrentPanelName);
                Assert.Equal(2445, help.PanelHelpId());
                // SoftKeyName lists a key's state as comma-separated fields; an unused slot such
                // as 1 gives an empty string.
                Assert.Equal("Visible=true,Enabled=true,Selected=false,LabelText1=Show Hdwr,LabelText2=Statistics,LabelText3=,SupplementalText1=,SupplementalText2=,HelpId=2446", help.SoftKeyName(0));
                Assert.Equal("", help.SoftKeyName(1));
                Assert.Equal(SoftKeyVariants.ImmediateActionButton, help.SoftKeyType(0));
                Assert.Equal(SoftKeyVariants.BranchButton, help.SoftKeyType(3));
                // Self Test has help id 50000 both by position 3 and by name; an unknown name
                // gives -1.
                Assert.Equal(50000, help.KeyHelpIdByPosition(3));
                Assert.Equal(50000, help.KeyHelpIdByName("Self Test"));
                Assert.Equal(-1, help.KeyHelpIdByName("No Such Key"));
                Assert.Empty(help.KeyScpiQuery("Self Test"));
                Assert.Null(help.KeyScpiCommand(7));
                Assert.Equal(1002, help.HardKeyHelpId(HardKeysWithoutSoftPanels.SingleKey));
                Assert.Equal(1006, help.HardKeyHelpId(HardKeysWithoutSoftPanels.AutoKey));

                help.Activate("Self Test");
                Assert.Equal("Self Test", help.CurrentPanelName);
                // Activate by index presses the key at that position on Self Test: index 4 is Show
                // Results, which opens the Test Results panel.
                help.Activate(4);
                Assert.Equal("Test Results", help.CurrentPanelName);
                help.ActivateHardkey(KeyType.System);
                Assert.Equal("System", help.CurrentPanelName);

                // InitiateHelp turns the help state on and CloseHelp turns it off.
                help.InitiateHelp();
                Assert.True(AppHelpProvider.State);
                help.CloseHelp();
                Assert.False(AppHelpProvider.State);
                ui.Startup.MainForm.Remote = true;
                // Local takes the main form out of remote.
                help.Local();
                Assert.False(ui.Startup.MainForm.Remote);
            }
        }

        /// <summary>Starts in service mode and logs in: Diagnostics > Advanced is shown.</summary>
        private static Ui LoggedIn(params string[] changes)
        {
            // The prompt returns the stored password, so the Advanced press below succeeds; extra
            // changes follow the two service settings in the start list.
            Account.AskPassword = () => "7s3cret";
            Ui ui = Ui.Start(new[] { ServiceMode, ServicePassword }.Concat(changes).ToArray());
            ui.Key(KeyType.System);
            ui.Press("Diagnostics");
            ui.Press("Advanced");
            return ui;
        }

        private static string Text(ListValue result)
        {
            // The result is a sequence of characters joined into text such as "Not Run".
            return new string(result.ToArray());
        }
    }
}

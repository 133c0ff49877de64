/*
 * Opens the RF Preselector menu under Alignments or Service on a fixed model and checks the
 * parameters, key labels and alignment runs that each press produces. Label joins two-line key
 * texts for comparison. Runs reads the alignment statistics once the running alignment has let go
 * of the alignment service's state lock. The characterize tests hold that lock themselves while
 * pressing keys, so no run is recorded until they release it. Those tests also swap
 * Confirmation.Ask for a fixed answer and restore it in finally.
 */
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Xunit;

namespace SystemPanels.Tests
{
    public class RfPreselectorTests
    {
        /// <summary>Opens RF Preselector of System > Alignments or System > Service on an N9038A.</summary>
        private static Ui Open(string menu)
        {
            // The caller owns the returned object and disposes it in its using block.
            Ui ui = Ui.Start("Model = N9038A");
            ui.Key(KeyType.System);
            ui.Press(menu);
            ui.Press("RF Preselector");
            return ui;
        }

        private static string Label(Ui ui, string key)
        {
            // Key texts split over two lines come back joined by a single space.
            return ui.KeyOf(key).DisplayText.Replace("\n", " ");
        }

        private static object Value(Ui ui, string parameter)
        {
            return ui.Startup.Instrument.Parameter(parameter).Value;
        }

        /// <summary>How often the alignment ran, once the one started last is done.</summary>
        private static int Runs(Ui ui, string alignment)
        {
            // After a short pump, the empty lock block waits until whoever holds the state lock
            // releases it, so a running alignment is finished before the statistics are read.
            ui.Pump(300);
            lock (InstrumentServiceProvider.GetService<IAlignmentService>().StateLock)
            {
            }
            // SingleOrDefault gives 0 when the alignment has no row yet and throws if it has two;
            // the row's value is parsed as the run count.
            return ui.Startup.Instrument.AlignmentStatistics().Where(r => r.Key == alignment).Select(r => int.Parse(r.Value)).SingleOrDefault();
        }

        /// <summary>
        /// Turning the scheduler on and turning the alert off both ask first: OK keeps the new
        /// value and Cancel restores the old one. So the scheduler expects true, then false, and
        /// the alert expects false, then true. The caption is built from the key's name in lower
        /// case.
        /// </summary>
        [Theory]
        [InlineData("Scheduler", "Rf Presel Scheduler State", DialogResult.OK, true)]
        [InlineData("Scheduler", "Rf Presel Scheduler State", DialogResult.Cancel, false)]
        [InlineData("Alert", "Rf Presel Alert State", DialogResult.OK, false)]
        [InlineData("Alert", "Rf Presel Alert State", DialogResult.Cancel, true)]
        public void SchedulerOnAndAlertOffAskFirstAndCancelPutsTheOldValueBack(string key, string parameter, DialogResult answer, bool expected)
        {
            using (Ui ui = Open("Alignments"))
            {
                Assert.Equal("RF Preselector", ui.Panel.Title);
                string caption = null;
                Ui.OnModal(f => { caption = f.Text; f.DialogResult = answer; });
                ui.Press(key);
                ui.Pump();
                Assert.Equal("RF Preselector Alignment " + key.ToLowerInvariant() + " settings", caption);
                Assert.Equal(expected, Value(ui, parameter));
            }
        }

        [Theory]
        [InlineData("20Hz to 30 MHz", "RF Presel 20 Hz to 30 MHz")]
        [InlineData("30 MHz to 3.6 GHz", "RF Presel 30 MHz to 3.6 GHz")]
        [InlineData("20 Hz to 3.6 GHz", "RF Presel 20 Hz to 3.6 GHz")]
        public void AlignNowRunsThePreselectorAlignmentOfTheRange(string key, string alignment)
        {
            using (Ui ui = Open("Alignments"))
            {
                ui.Press("Align Now");
                ui.Press(key);
                // Each range key runs its alignment exactly once.
                Assert.Equal(1, Runs(ui, alignment));
            }
        }

        [Fact]
        public void ScheduleSetupSetsTaskDateTimeAndRecurrenceAndReadsThemBack()
        {
            using (Ui ui = Open("Alignments"))
            {
                // Moved off their start values so that the date entry below can be seen to
                // overwrite them.
                ui.Startup.Instrument.Parameter("RF Presel Last Scheduled Align Executed Date").Value = 20240101;
                ui.Startup.Instrument.Parameter("RF Presel Last Scheduled Align Executed Time").Value = 3600.0;
                ui.Press("Schedule Setup");
                Assert.Equal("Task [Align 20 Hz to 30 MHz]", Label(ui, "Task"));
                Assert.Equal("Date/Time [20100101, 00:00:00]", Label(ui, "Date/Time"));
                // Task 2 selects the 30 MHz to 3.6 GHz alignment, and the Task key reads it back.
                ui.Press("Task");
                ui.Press("Task 2");
                Assert.Equal(RfPreselAlignTask.AlignAt30MHz, Value(ui, "RF Presel Align Task"));
                Assert.Equal("Task [Align 30 MHz to 3.6 GHz]", Label(ui, "Task"));

                ui.Press("Date/Time");
                // Entering a date writes the last-executed date and time back to the values
                // asserted next, replacing the ones set above.
                ui.Enter("20240315");
                Assert.Equal(20100101, Value(ui, "RF Presel Last Scheduled Align Executed Date"));
                Assert.Equal(0.0, Value(ui, "RF Presel Last Scheduled Align Executed Time"));
                ui.Press("Time");
                ui.Enter("12:30:00");
                // Return Menu goes up to the schedule menu, whose Date/Time key then shows the
                // date and time entered.
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Date/Time [20240315, 12:30:00]", Label(ui, "Date/Time"));

                // Every N Weeks takes N and a weekday. Its key reads back N=3,Tuesday and the
                // Recurrence key reads back Every 3 Week(s), while Daily and Off read back their
                // own names.
                ui.Press("Recurrence");
                ui.Press("Every N Weeks");
                ui.Enter("3");
                ui.Press("Day");
                ui.Press("Tuesday");
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Every N Weeks [N=3,Tuesday]", Label(ui, "Every N Weeks"));
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Recurrence [Every 3 Week(s)]", Label(ui, "Recurrence"));
                foreach (string recurrence in new[] { "Daily", "Off" })
                {
                    ui.Press("Recurrence");
                    ui.Press(recurrence);
                    ui.Key(KeyType.ReturnMenu);
                    Assert.Equal("Recurrence [" + recurrence + "]", Label(ui, "Recurrence"));
                }
            }
        }

        [Fact]
        public void BandLockLocksThePickedBandAndOffUnlocks()
        {
            using (Ui ui = Open("Service"))
            {
                Assert.Equal("Band Lock Off", Label(ui, "Band Lock"));
                ui.Press("Band Lock");
                // The Band Lock menu lists each group with its current band, which starts at B0,
                // followed by Off.
                Assert.Equal(new[] { "Conducted Band 0", "Radiated [B0, 30 MHz]", "Through Band 0", "Off" }, ui.Panel.VisibleKeys.Select(k => k.DisplayText.Replace("\n", " ")));
                ui.Press("Conducted");
                // The conducted band list spans three pages.
                Assert.Equal(3, ui.Panel.PageCount);
                // The key labelled Band 5 sets the enum member ConductedB6 and returns to the Band
                // Lock menu. Off then unlocks, yet the Conducted key keeps showing Band 5 while
                // Band Lock reads Off.
                ui.Press("Band 5");
                Assert.Equal("Band Lock", ui.Panel.Title);
                Assert.Equal(RFPreselBandLock.ConductedB6, Value(ui, "RF Presel Band Lock"));
                ui.Press("Off");
                Assert.Equal(RFPreselBandLock.Off, Value(ui, "RF Presel Band Lock"));
                Assert.Equal("Conducted Band 5", Label(ui, "Conducted"));
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Band Lock Off", Label(ui, "Band Lock"));
            }
        }

        [Theory]
        [InlineData("Conducted", 13)]
        [InlineData("Radiated", 7)]
        [InlineData("Through", 4)]
        public void EveryReadbackNamesTheBandPicked(string group, int bands)
        {
            using (Ui ui = Open("Service"))
            {
                // Walks every band of the group: 13 conducted, 7 radiated and 4 through, with
                // radiated bands picked one menu deeper, under Radiated Band. Worked for Radiated
                // with n = 2: the group key reads "Radiated [B2, 30 MHz]" and Band Lock reads
                // "Band Lock [Radiated, B2]".
                for (int n = 0; n < bands; n++)
                {
                    ui.Press("Band Lock");
                    ui.Press(group);
                    if (group == "Radiated")
                    {
                        ui.Press("Radiated Band");
                        ui.Press("Band " + n);
                        Assert.Equal("Radiated Band Band " + n, Label(ui, "Radiated Band"));
                        ui.Key(KeyType.ReturnMenu);
                    }
                    else
                    {
                        ui.Press("Band " + n);
                    }
                    Assert.Equal(group + (group == "Radiated" ? " [B" + n + ", 30 MHz]" : " Band " + n), Label(ui, group));
                    ui.Key(KeyType.ReturnMenu);
                    Assert.Equal("Band Lock [" + group + ", B" + n + "]", Label(ui, "Band Lock"));
                }
            }
        }

        [Theory]
        [InlineData("All Bands", DialogResult.OK, FiltersTunedBand.AllFilters, 1)]
        [InlineData("Band 3", DialogResult.OK, FiltersTunedBand.Filter3, 1)]
        [InlineData("Band 3", DialogResult.Cancel, FiltersTunedBand.AllFilters, 0)]
        public void CharacterizeAsksThenCharacterizesTheBandUnderTheAlignmentLock(string key, DialogResult answer, FiltersTunedBand band, int runs)
        {
            using (Ui ui = Open("Service"))
            {
                // Shows the alignment statistics page so that the view's rows can be counted after
                // the run.
                ui.Startup.Instrument.Parameter("Select System").Value = SystemSelections.AlignStats;
                ui.Press("Characterize");
                var ask = Confirmation.Ask;
                Confirmation.Ask = (owner, text, caption, buttons, icon) => answer;
                try
                {
                    // No run may be recorded while the lock is held; the characterization finishes
                    // only after the lock is released, and Runs then waits for it.
                    lock (InstrumentServiceProvider.GetService<IAlignmentService>().StateLock)
                    {
                        ui.Press(key);
                        Assert.Empty(ui.Startup.Instrument.AlignmentStatistics());
                    }
                }
                finally
                {
                    Confirmation.Ask = ask;
                }
                // With OK one run is recorded and the tuning band follows the key: All Bands gives
                // AllFilters and Band 3 gives Filter3. With Cancel nothing runs and the band stays
                // at AllFilters.
                Assert.Equal(runs, Runs(ui, "Characterize RF Presel " + key));
                Assert.Equal(band, Value(ui, "Rf Presel Tuning Band"));
                // The statistics view shows one row for each run of the key.
                Assert.Equal(runs, Ui.Rows(ui.View).Count(r => r[0] == "Characterize RF Presel " + key));
            }
        }

        [Fact]
        public void TwoBandKeysPressedWhileTheLockIsHeldEachCharacterizeTheirBand()
        {
            using (Ui ui = Open("Service"))
            {
                ui.Press("Characterize");
                var ask = Confirmation.Ask;
                Confirmation.Ask = (owner, text, caption, buttons, icon) => DialogResult.OK;
                try
                {
                    // Both presses come while the lock is held, and neither is lost: each band
                    // characterizes once after the release.
                    lock (InstrumentServiceProvider.GetService<IAlignmentService>().StateLock)
                    {
                        ui.Press("Band 3");
                        ui.Press("Band 1");
                    }
                }
                finally
                {
                    Confirmation.Ask = ask;
                }
                Assert.Equal(1, Runs(ui, "Characterize RF Presel Band 3"));
                Assert.Equal(1, Runs(ui, "Characterize RF Presel Band 1"));
            }
        }

        [Fact]
        public void BandLockAndCalibratorAreDisabledWithoutThePreselector()
        {
            using (Ui ui = Ui.Start("Model = N9038A"))
            {
                // Set before the menu is opened, so this test starts on its own instead of through
                // Open.
                ui.Startup.Instrument.Parameter("EMIPreselectorState").Value = false;
                ui.Key(KeyType.System);
                ui.Press("Service");
                ui.Press("RF Preselector");
                // Without the preselector, Band Lock and Calibrator are disabled while
                // Characterize stays enabled.
                Assert.False(ui.KeyOf("Band Lock").Enabled);
                Assert.False(ui.KeyOf("Calibrator").Enabled);
                Assert.True(ui.KeyOf("Characterize").Enabled);
            }
        }

        [Fact]
        public void CalibratorSetsDdsNoiseSourceOrOffAndTheServiceKeyReadsItBack()
        {
            using (Ui ui = Open("Service"))
            {
                Assert.Equal("Calibrator [Off]", Label(ui, "Calibrator"));
                ui.Press("Calibrator");
                ui.Press("DDS Freq");
                // 20000000 Hz is entered and read back as 20 MHz.
                ui.Enter("20000000");
                Assert.Equal(RfPreselCalibratorType.DDS, Value(ui, "Rf Presel Calibrator"));
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Calibrator [DDS, 20 MHz]", Label(ui, "Calibrator"));
                // Noise Source and Off return straight to the RF Preselector menu; the loop ends
                // on Off, so the calibrator is off at the end.
                foreach (string key in new[] { "Noise Source", "Off" })
                {
                    ui.Press("Calibrator");
                    ui.Press(key);
                    Assert.Equal("RF Preselector", ui.Panel.Title);
                    Assert.Equal("Calibrator [" + key + "]", Label(ui, "Calibrator"));
                }
                Assert.Equal(RfPreselCalibratorType.Off, Value(ui, "Rf Presel Calibrator"));
            }
        }
    }
}

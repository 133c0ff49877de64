/*
 * Tests for the System > Show views. Each test starts a Ui, opens one Show item and reads the
 * view's rows through Ui.Rows, then checks which page the Select System parameter reports. Some
 * tests feed the view first, by posting errors or conditions to Instrument.Messages or by adding
 * LXI event log records, and then check that the rows follow. Pressing System afterwards must
 * clear the view. SwSupportSortData.SortBy is static shared state, so each test that changes it
 * sets it back to BySwStatus before it ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.IACUI;
using Agilent.Sa.SystemApplication;
using Keysight.Ccl.Api.Lxi;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Keysight.SA.Data;
using Xunit;

namespace SystemPanels.Tests
{
    public class ShowTests
    {
        [Fact]
        public void ShowSystemListsTheInstrumentFromItsSettings()
        {
            // The model and serial number given here are what the Product Number and Serial Number
            // rows must show.
            using (Ui ui = Ui.Start("Model = N9038A", "SerialNumber = MY00000042"))
            {
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("System");

                Assert.Equal(SystemSelections.Page, ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value);
                string[][] rows = Ui.Rows(ui.View as ShowSystemControl);
                Assert.Contains(rows, r => r[0] == "Product Number" && r[1] == "N9038A");
                Assert.Contains(rows, r => r[0] == "Serial Number" && r[1] == "MY00000042");
                // The option header row comes right after an all-blank separator row and is the
                // last row, so this instrument lists no option rows.
                int header = rows.ToList().FindIndex(r => r[0] == "Option");
                Assert.Equal(new[] { "Option", "Name / Description", "Option Version" }, rows[header]);
                Assert.All(rows[header - 1], c => Assert.Equal("", c));
                Assert.Equal(header + 1, rows.Length);
            }
        }

        [Fact]
        public void ErrorsListsTheQueueNewestFirstAndLeavingTheMenuLeavesThePage()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Show");
                // Pressing the disabled Hardware key posts the -221 settings conflict that appears
                // as the second row.
                ui.KeyOf("Hardware").Enabled = false;
                ui.Press("Hardware");
                ui.Startup.Instrument.Messages.PostErrorMsg(-113, "Undefined header");
                ui.Press("Errors");
                Assert.Equal("Undefined header", ui.Message);

                Assert.IsType<ShowErrorsControl>(ui.View);
                string[][] rows = Ui.Rows(ui.View);
                // The -113 error was posted last yet comes first, because the newest entry heads
                // the list.
                Assert.Equal(new[] { "-113", "-221" }, rows.Select(r => r[0]).ToArray());
                Assert.Equal("Settings conflict;Hardware is not available", rows[1][1]);

                ui.Press("Verbose");
                Assert.True(((IBooleanParameter)ui.Startup.Instrument.Parameter("Error Verbosity")).Value);
                ui.Press("Clear Error");
                Assert.Empty(ui.Startup.Instrument.Messages.GetErrorHistory());
                Assert.Empty(Ui.Rows(ui.View));

                // Leaving through System sets Select System to Off and removes the view.
                ui.Key(KeyType.System);
                Assert.Equal(SystemSelections.Off, ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value);
                Assert.Null(ui.View);
            }
        }

        [Fact]
        public void ErrorListShowsStatusConditionsWithTheirCountAndRefreshReReads()
        {
            using (Ui ui = Ui.Start())
            {
                // The condition is set before the view opens. It is absent from the empty History
                // list but counted as "[1]" on the Status key.
                ui.Startup.Instrument.Messages.SetCondition("Align Now All required - DETECTED", true);
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("Errors");
                Assert.Empty(Ui.Rows(ui.View));
                Assert.Equal("[1]", ui.KeyOf("Status").SupplementalText);

                ui.Press("Status");
                Assert.Equal("Align Now All required - DETECTED", Ui.Rows(ui.View).Single()[1]);

                ui.Startup.Instrument.Messages.PostErrorMsg(-222, "Data out of range");
                ui.Press("History");
                // The error posted after the view opened appears only once History is chosen and
                // Refresh is pressed.
                ui.Press("Refresh");
                Assert.Equal("-222", Ui.Rows(ui.View).Single()[0]);
            }
        }

        [Fact]
        public void HardwareListsEveryAssemblyAfterTheWaitRow()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("Hardware");
                // The first content is a single wait row, and Pump(1000) gives the retrieval time
                // to fill the list.
                Assert.Equal("Retrieving information, please wait...", Ui.Rows(ui.View).Single()[0]);
                ui.Pump(1000);

                Assert.IsType<ShowHardwareControl>(ui.View);
                Assert.Equal(SystemSelections.Internal, ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value);
                string[][] rows = Ui.Rows(ui.View);
                // Six assembly rows are expected after the wait row is replaced.
                Assert.Equal(6, rows.Length);
                Assert.Equal(new[] { "Front End Controller", "N9020-60011", "MY56070301", "A", "3", "7", "0x2A01" }, rows[0].Take(7).ToArray());
            }
        }

        [Fact]
        public void LxiShowsThisMachinesMacAddressAndIsHiddenWhenNotCompliant()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("LXI");

                Assert.IsType<ShowLxi>(ui.View);
                Assert.Equal("LXI", ui.Panel.Title);
                // The MAC row must have six hex pairs joined by dashes. The test builds the same
                // format from every local interface and requires a match.
                string mac = Ui.Rows(ui.View).Single(r => r[0] == "MAC Address")[1];
                string[] macs = NetworkInterface.GetAllNetworkInterfaces()
                    .Select(n => string.Join("-", n.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")))).ToArray();
                Assert.Contains(mac, macs);
                Assert.Matches("^([0-9A-F]{2}-){5}[0-9A-F]{2}$", mac);

                // Leaving LXI through System selects Spectrum, unlike the Errors page, which goes
                // to Off.
                ui.Key(KeyType.System);
                Assert.Null(ui.View);
                Assert.Equal(SystemSelections.Spectrum, ((IEnumParameter)ui.Startup.Instrument.Parameter("Select System")).Value);

                // The PTP time control is made and disposed outside any panel, and the cast to
                // Control checks that Dispose took effect.
                IDisposable ptpTime = new LxiPtpTimeControl();
                ptpTime.Dispose();
                Assert.True(((Control)ptpTime).IsDisposed);
            }
            using (Ui ui = Ui.Start("LxiCompliant = false"))
            {
                ui.Key(KeyType.System);
                ui.Press("Show");
                Assert.Null(ui.KeyOf("LXI"));
            }
        }

        [Fact]
        public void LxiEventLogListsTheLogsRecordsAndItsKeysEditTheLog()
        {
            using (Ui ui = Ui.Start())
            {
                // The identify start and stop broadcasts add two LXIIdentify records after the
                // LANStatus one. The third record's edge reads "Fall".
                LanStatusManager.BroadcastStartIdentify();
                LanStatusManager.BroadcastStopIdentify();
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("LXI");
                // The event log panel is opened by setting the context directly, and
                // RaiseLxiEventLog with Pump fills its list.
                ui.Startup.Container.SetContext(new SoftPanelActivationInfo(typeof(LxiEventLogPanelInfo)));
                ShowEvents.RaiseLxiEventLog();
                ui.Pump();

                string[][] rows = Ui.Rows(ui.View as ShowLxiEventLogControl);
                Assert.Equal(new[] { "1", "2", "3" }, rows.Select(r => r[0]).ToArray());
                Assert.Equal(new[] { "LANStatus", "LXIIdentify", "LXIIdentify" }, rows.Select(r => r[4]).ToArray());
                Assert.Equal("Fall", rows[2][5]);

                ui.Press("Size");
                ui.Enter("2");
                // Circular and Enabled are single presses that turn the log's circular mode false
                // and its state Off.
                ui.Press("Circular");
                ui.Press("Enabled");
                Assert.Equal(2, ((IIntParameter)ui.Startup.Instrument.Parameter(LxiNames.eventLogSizeKey)).Value);
                Assert.False(((IBooleanParameter)ui.Startup.Instrument.Parameter(LxiNames.eventLogCircularKey)).Value);
                Assert.Equal(OnOffValue.Off, ((IOnOffParameter)ui.Startup.Instrument.Parameter(LxiNames.eventLogStateKey)).Value);

                ui.Press("Clear");
                Assert.Empty(ui.Startup.Instrument.LxiEventLog.GetRecords());
                Assert.Empty(Ui.Rows(ui.View));

                // The first ReturnMenu goes back to the LXI view and the second closes it.
                ui.Key(KeyType.ReturnMenu);
                Assert.IsType<ShowLxi>(ui.View);
                ui.Key(KeyType.ReturnMenu);
                Assert.Null(ui.View);
            }
        }

        [Fact]
        public void SoftwareSupportHasNoFeatureRowsBehindTheLicenceAndSortByReSorts()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("Software Support");

                Assert.IsType<ShowSoftwareSupportControl>(ui.View);
                string[][] rows = Ui.Rows(ui.View);
                // The column header is the last row, so no feature rows follow it.
                Assert.Equal(new[] { "Software License", "Description", "Expiration Date", "Support Status" }, rows.Last());

                ui.Press("Sort By");
                ui.Press("Software License");
                Assert.Equal(SwSupportSortEnum.ByFeature, SwSupportSortData.SortBy.Value);
                Assert.Equal("Software Support", ui.Panel.Title);
                Assert.Contains("Software License", ui.KeyOf("Sort By").DisplayText);
                // Re-sorting keeps the same row count.
                Assert.Equal(rows.Length, Ui.Rows(ui.View).Length);
                SwSupportSortData.SortBy.Value = SwSupportSortEnum.BySwStatus;
            }
        }

        [Theory]
        [InlineData(SwSupportSortEnum.BySwStatus, "B,A,C")]
        [InlineData(SwSupportSortEnum.ByFeature, "A,B,C")]
        [InlineData(SwSupportSortEnum.ByExpDate, "C,A,B")]
        public void SoftwareSupportSortsByStatusThenDateThenFeature(SwSupportSortEnum sortBy, string order)
        {
            // The set orders by Description, so LoadSortedInformation always receives B, A, C. Any
            // other order in the rows comes from the control's own sort, for example A,B,C under
            // ByFeature.
            var set = new SortedSet<ShowContent.SwSupportInfo>(Comparer<ShowContent.SwSupportInfo>.Create((x, y) => string.CompareOrdinal(x.Description, y.Description)))
            {
                new ShowContent.SwSupportInfo { Feature = "B", Description = "1", SupportStatus = 2, VersionAsDate = new DateTime(2020, 1, 1), ExpirationText = "" },
                new ShowContent.SwSupportInfo { Feature = "A", Description = "2", SupportStatus = 2, VersionAsDate = new DateTime(2020, 1, 1), ExpirationText = "2027-01-01" },
                new ShowContent.SwSupportInfo { Feature = "C", Description = "3", SupportStatus = 1, VersionAsDate = new DateTime(2025, 1, 1), ExpirationText = "" },
            };
            using (var view = new ShowSoftwareSupportControl())
            {
                SwSupportSortData.SortBy.Value = sortBy;
                // SortBy is set before the private method runs so the control sorts by it. It is
                // reset right after because it is static.
                typeof(ShowSoftwareSupportControl).GetMethod("LoadSortedInformation", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { set });
                SwSupportSortData.SortBy.Value = SwSupportSortEnum.BySwStatus;

                string[][] rows = Ui.Rows(view);
                Assert.Equal(order, string.Join(",", rows.Select(r => r[0])));
                // The expiration column shows "OK" for B, whose text is empty, and the text itself
                // for A.
                Assert.Equal("OK", rows.Single(r => r[0] == "B")[3]);
                Assert.Equal("2027-01-01", rows.Single(r => r[0] == "A")[3]);
            }
        }

        [Fact]
        public void PreviousAndNextPageScrollTheShownList()
        {
            using (Ui ui = Ui.Start())
            {
                // A 260-pixel form with 40 posted errors makes the error list span more than one
                // page.
                ui.Startup.MainForm.Height = 260;
                for (int i = 0; i < 40; i++)
                {
                    ui.Startup.Instrument.Messages.PostErrorMsg(-200 - i, "Execution error " + i);
                }
                ui.Key(KeyType.System);
                ui.Press("Show");
                ui.Press("Errors");
                ListView list = Ui.Find<ListView>(ui.View);

                ui.Press("Next Page");
                Assert.True(list.TopItem.Index > 0);
                ui.Press("Previous Page");
                Assert.Equal(0, list.TopItem.Index);

                ui.Key(KeyType.System);
                // The same Next Page key also scrolls the Show System list.
                ui.Press("Show");
                ui.Press("System");
                list = Ui.Find<ListView>(ui.View);
                ui.Press("Next Page");
                Assert.True(list.TopItem.Index > 0);
            }
        }
    }
}

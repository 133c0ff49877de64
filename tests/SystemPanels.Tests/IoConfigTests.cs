/*
 * xUnit tests for the System > I/O Config menus: GPIB, SCPI LAN, web and LAN reset, IDN response,
 * LXI LAN output events and the remote analyzer list. Each test starts a Ui harness from "name =
 * value" settings, drives it with key presses and entries, and reads the instrument's parameters
 * to check the effects. Modal dialogs are answered by registering a reply with Ui.OnModal before
 * the press that opens them. PressHidden and direct SetContext calls reach menus that have no
 * visible key.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.IACUI;
using Agilent.SA.IACUI.SystemPanels.LxiBSystemPanels;
using Agilent.SA.Types;
using Agilent.SA.Web;
using Keysight.SA.Data;
using StandIn;
using Xunit;

namespace SystemPanels.Tests
{
    public class IoConfigTests
    {
        /// <summary>
        /// Starts the harness with the given settings and opens System &gt; I/O Config; the caller
        /// owns the returned Ui and disposes it.
        /// </summary>
        private static Ui IoConfig(params string[] settings)
        {
            Ui ui = Ui.Start(settings);
            ui.Key(KeyType.System);
            ui.Press("I/O Config");
            return ui;
        }

        private static object Value(Ui ui, string name)
        {
            return ui.Startup.Instrument.Parameter(name).Value;
        }

        /// <summary>
        /// Reads one event's entry of a keyed parameter, such as the LAN2 entry of the
        /// output-enable key.
        /// </summary>
        private static IParameter Keyed(Ui ui, string key, string lanEvent)
        {
            return ((KeyedParameter)ui.Startup.Instrument.Data[key]).GetKeyedParameter(lanEvent);
        }

        /// <summary>A key the code hides, pressed as its binding would be.</summary>
        private static void PressHidden(Ui ui, string name)
        {
            ((SoftKey)ui.Panel.Controls[name]).Press();
            // Pump lets the pressed key's menu or editor open before the caller continues.
            ui.Pump();
        }

        private static string[] Labels(Ui ui)
        {
            // First label line of each visible key, in panel order.
            return ui.Panel.VisibleKeys.Select(k => k.LabelText1).ToArray();
        }

        [Fact]
        public void IoConfigShowsItsKeysAndTheIdnReadbackFollowsTheChoice()
        {
            using (Ui ui = IoConfig())
            {
                // With default settings all five keys show, and the IDN readback tracks
                // SystemIdnType after a pump.
                Assert.Equal(new[] { "GPIB", "SCPI LAN", "Reset Web", "LXI", "System IDN" }, Labels(ui));
                Assert.Equal("Factory", ui.KeyOf("System IDN").Readback1);
                ui.Startup.Instrument.Parameter("SystemIdnType").Value = IdnResponseType.User;
                ui.Pump();
                Assert.Equal("User", ui.KeyOf("System IDN").Readback1);
            }
        }

        /// <summary>
        /// Multi-instance or the N6900 family hides GPIB; LxiCompliant = false hides Reset Web and
        /// LXI instead.
        /// </summary>
        [Theory]
        [InlineData("AllowMultiInstance = true", "SCPI LAN,Reset Web,LXI,System IDN")]
        [InlineData("ProductFamily = N6900", "SCPI LAN,Reset Web,LXI,System IDN")]
        [InlineData("LxiCompliant = false", "GPIB,SCPI LAN,System IDN")]
        public void IoConfigHidesTheKeysTheSettingsRuleOut(string setting, string keys)
        {
            using (Ui ui = IoConfig(setting))
            {
                Assert.Equal(keys, string.Join(",", Labels(ui)));
            }
        }

        [Fact]
        public void GpibEditsTheAddressAndTheController()
        {
            using (Ui ui = IoConfig())
            {
                ui.Press("GPIB");
                // The address ends at 7: the second entry, 31, does not change it.
                ui.Enter("7");
                ui.Enter("31");
                Assert.Equal(7, Value(ui, "GPIB Address"));
                Assert.Equal("Disabled", ui.KeyOf("GPIB Controller").SupplementalText);

                ui.Press("GPIB Controller");
                ui.Press("Enabled");
                Assert.True((bool)Value(ui, "GPIB Controller Enabled"));
                Assert.True(ui.KeyOf("Enabled").SelectedKeyState);
                // Returning to the GPIB menu refreshes the controller key's supplemental text to
                // "Enabled".
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("Enabled", ui.KeyOf("GPIB Controller").SupplementalText);
            }
        }

        [Fact]
        public void ScpiLanKeysCarryTheServerPortsAndToggleTheirServers()
        {
            using (Ui ui = IoConfig("Scpi.TelnetPort = 6023", "Scpi.HiSlipDevice = 2"))
            {
                ui.Press("SCPI LAN");
                // Labels carry the configured telnet port and the device number 2 in the SICL and
                // HiSLIP names; labels and parameters are paired by index.
                string[] labels = { "SCPI Telnet Port 6023", "SCPI Socket Port 5025", "SICL Server inst2", "HiSLIP Server hislip2", "Device Clear" };
                string[] parameters = { "ScpiTelnet", "ScpiSocket", "SiclServer", "HiSLIPServer", "AutoDeviceClearOnDisconnect" };
                for (int i = 0; i < labels.Length; i++)
                {
                    bool before = (bool)Value(ui, parameters[i]);
                    ui.Press(labels[i]);
                    // Each press flips its own server's boolean, whatever its start value.
                    Assert.Equal(!before, Value(ui, parameters[i]));
                }
            }
        }

        [Fact]
        public void ScpiLanHidesSiclOnAStandaloneAppAndServersDisabledByDefault()
        {
            // The harness is started directly because the HiSLIP default must be changed before
            // the SCPI LAN menu is built.
            using (Ui ui = Ui.Start("StandaloneApp = true"))
            {
                ((BooleanParameter)ui.Startup.Instrument.Parameter("HiSLIPServer")).DefaultEnableState = false;
                ui.Key(KeyType.System);
                ui.Press("I/O Config");
                ui.Press("SCPI LAN");
                // A standalone app drops SICL, a default-disabled HiSLIP drops its key too, and
                // the labels carry no port text.
                Assert.Equal(new[] { "SCPI Telnet", "SCPI Socket", "Device Clear" }, Labels(ui));
            }
        }

        [Fact]
        public void IdnResponseChoosesFactoryKeysightOrAUserString()
        {
            using (Ui ui = IoConfig())
            {
                // The custom IDN is seeded so the User editor opens with it.
                ui.Startup.Instrument.Parameter("SystemDataKeys.CustomIdn").Value = "Old IDN";
                ui.Press("System IDN");
                // Factory is the running choice before any selection.
                Assert.Equal(SoftKeyStates.Running, ui.KeyOf("Factory").KeyState);
                ui.Press("Keysight");
                Assert.Equal(IdnResponseType.Keysight, Value(ui, "SystemIdnType"));
                Assert.Equal("Keysight", ui.KeyOf("System IDN").Readback1);

                ui.Press("System IDN");
                ui.Press("User");
                AlphaEditorPanel editor = (AlphaEditorPanel)ui.Panel;
                Assert.Equal("Old IDN", editor.Text);
                editor.Text = "My IDN";
                ui.Press("Done");
                Assert.Equal("My IDN", Value(ui, "SystemDataKeys.CustomIdn"));
                Assert.Equal(SoftKeyStates.Running, ui.KeyOf("User").KeyState);

                ui.Press("User");
                ((AlphaEditorPanel)ui.Panel).Text = "Other";
                // Cancel discards the edit, so the stored IDN stays "My IDN" and User remains the
                // readback.
                ui.Press("Cancel");
                Assert.Equal("My IDN", Value(ui, "SystemDataKeys.CustomIdn"));
                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("User", ui.KeyOf("System IDN").Readback1);
            }
        }

        [Theory]
        [InlineData(DialogResult.OK, "lxi")]
        [InlineData(DialogResult.Cancel, "secret")]
        public void ResetWebPasswordResetsThePasswordOnlyWhenConfirmed(DialogResult answer, string password)
        {
            using (Ui ui = IoConfig())
            {
                ui.Startup.Instrument.Lan[LanSettings.WebPassword] = "secret";
                // The reply is registered before the press: OK resets the password to "lxi" and
                // Cancel keeps "secret".
                Ui.OnModal(f => f.DialogResult = answer);
                ui.Press("Reset Web");
                Assert.Equal(password, ui.Startup.Instrument.Lan[LanSettings.WebPassword]);
            }
        }

        [Fact]
        public void LanResetAsksAndResetsTheLanSettingsOnOk()
        {
            using (Ui ui = IoConfig())
            {
                LanSettings lan = ui.Startup.Instrument.Lan;
                lan["HostName"] = "renamed";
                lan[LanSettings.WebPassword] = "secret";
                ui.Press("LXI");
                // Each LAN Reset gets its own reply; after Cancel the host name stays as set, and
                // only OK restores the default host name and the "lxi" password.
                Ui.OnModal(f => f.DialogResult = DialogResult.Cancel);
                ui.Press("LAN Reset");
                Assert.Equal("renamed", lan["HostName"]);
                Ui.OnModal(f => f.DialogResult = DialogResult.OK);
                ui.Press("LAN Reset");
                Assert.Equal("A-N9020B-70123", lan["HostName"]);
                Assert.Equal("lxi", lan[LanSettings.WebPassword]);
            }
        }

        [Fact]
        public void LxiDomainAndAnOutputLanEventAreSetUpThroughTheHiddenKeys()
        {
            using (Ui ui = IoConfig())
            {
                ui.Press("LXI");
                PressHidden(ui, "_lxiDomain");
                ui.Enter("3");
                Assert.Equal(3, Value(ui, LxiNames.lxiDomainKey));

                // The output LAN setup menu is entered by taking its branch context from the
                // current menu's info list rather than by a key press.
                IBranchSoftKeyInfo events = (IBranchSoftKeyInfo)ui.Startup.Container.CurrentContextInfo.InfoList.First(k => k.Name == "_outputLanSetup");
                ui.Startup.Container.SetContext(events.BranchContext);
                ui.Press("LAN2");
                Assert.Equal("LAN2 Setup", ui.Panel.Title);
                ui.Press("Enabled");
                // Slope and Drive toggle on each press, giving Negative and On; Source opens a
                // choice list where Sweeping is picked.
                ui.Press("Slope");
                ui.Press("Drive");
                ui.Press("Source");
                ui.Press("Sweeping");
                Assert.Equal("[Sweeping]", ui.KeyOf("Source").SupplementalText);
                Assert.Equal(SoftKeyStates.Active, ui.KeyOf("Enabled").KeyState);
                Assert.True((bool)Keyed(ui, LxiNames.outputLanEnabledKey, "LAN2").Value);
                Assert.Equal(LxiLanSlope.Negative, Keyed(ui, LxiNames.outputLanSlopeKey, "LAN2").Value);
                Assert.Equal(LxiDrive.On, Keyed(ui, LxiNames.outputLanDrive, "LAN2").Value);
                Assert.Equal("Sweeping", Keyed(ui, LxiNames.outputLanSourceKey, "LAN2").Value);

                ui.Key(KeyType.ReturnMenu);
                Assert.Equal("LXI LAN Output", ui.Panel.Title);
                // An event's readback is split over two lines: the state with an opening bracket,
                // then the source with the closing one.
                Assert.Equal("[Enabled,", ui.KeyOf("LAN2").SupplementalText);
                Assert.Equal("Sweeping]", ui.KeyOf("LAN2").SupplementalText2);
            }
        }

        [Fact]
        public void LanEventListPagesWrapsAndDisablesAll()
        {
            using (Ui ui = Ui.Start())
            {
                // LAN1 and LXIError are enabled first, so Disable All has something to turn off.
                Keyed(ui, LxiNames.outputLanEnabledKey, "LAN1").Value = true;
                Keyed(ui, LxiNames.outputLanEnabledKey, "LXIError").Value = true;
                ui.Startup.Container.SetContext(new LxiConfigPanel());
                PressHidden(ui, "m_outputLanSetup");
                SoftPanel first = ui.Panel;
                // The first page holds six events plus More; the second page has the rest plus
                // Disable All, and its More wraps to the same first panel instance.
                Assert.Equal("LAN0,LAN1,LAN2,LAN3,LAN4,LAN5,More", string.Join(",", Labels(ui)));
                Assert.Equal("[Enabled,", ui.KeyOf("LAN1").SupplementalText);

                ui.Press("More");
                Assert.Equal("LAN6,LAN7,LXIError,Disable All,More", string.Join(",", Labels(ui)));
                ui.Press("LXIError");
                // The LXIError event's setup has no Source key.
                Assert.Null(ui.KeyOf("Source"));
                ui.Key(KeyType.ReturnMenu);
                ui.Press("Disable All");
                Assert.Equal("[Disabled,", ui.KeyOf("LXIError").SupplementalText);

                ui.Press("More");
                Assert.Same(first, ui.Panel);
                Assert.Equal("[Disabled,", ui.KeyOf("LAN1").SupplementalText);
            }
        }

        /// <summary>
        /// Known sources read back abbreviated; an unknown long name keeps 13 characters and adds
        /// "...", so "A Very Long Source Name" shows "A Very Long S...]".
        /// </summary>
        [Theory]
        [InlineData("OperationComplete", "Op Complete]")]
        [InlineData("WaitingForTrigger", "Waiting for Trig]")]
        [InlineData("Recalling", "Recalling]")]
        [InlineData("Trigger Line 1", "Trigger Line 1]")]
        [InlineData("A Very Long Source Name", "A Very Long S...]")]
        public void LanEventListReadsBackTheSourceShortened(string source, string readback)
        {
            using (Ui ui = Ui.Start())
            {
                // The panel is built directly over the instrument data with the event and enable
                // keys; the second argument is passed as null.
                ui.Startup.Container.SetContext(new LanOutputPanel(ui.Startup.Instrument.Data, null, LxiNames.outputLanEventKey, LxiNames.outputLanEnabledKey));
                Keyed(ui, LxiNames.outputLanSourceKey, "LAN0").Value = source;
                ui.Pump();
                Assert.Equal(readback, ui.KeyOf("LAN0").SupplementalText2);
            }
        }

        [Fact]
        public void RemoteAnalyzerListAddsSelectsAndDeletesThroughTheManager()
        {
            using (Ui ui = Ui.Start())
            {
                ui.Key(KeyType.System);
                ui.Press("Select Analyzer");
                Assert.IsType<RemoteConfigControl>(ui.View);
                // Each analyzer is added by Add Analyzer, entering the address, then Add.
                foreach (string address in new[] { "127.0.0.1", "localhost" })
                {
                    ui.Press("Add Analyzer");
                    ui.Enter(address);
                    ui.Press("Add");
                }
                Assert.Equal(SystemSelections.RemoteConfig, Value(ui, "Select System"));
                // Adding switches Select System to RemoteConfig, and each row reads address,
                // "Selected", then an empty status.
                Assert.Equal(new[] { "127.0.0.1,Selected,", "localhost,Selected," }, Ui.Rows(ui.View).Select(r => string.Join(",", r)));

                Ui.Find<ListView>(ui.View).Items[0].Selected = true;
                ui.Press("Select/Unselect");
                // Select/Unselect toggles the highlighted row's selection column to empty.
                Assert.Equal("", Ui.Rows(ui.View)[0][1]);
                ui.Press("Delete Highlighted");
                Assert.Equal(new[] { "localhost" }, Ui.Rows(ui.View).Select(r => r[0]));
                ui.Press("Delete All");
                Assert.Empty(Ui.Rows(ui.View));

                ui.Key(KeyType.System);
                // Pressing System leaves the remote view, resets Select System to Main and removes
                // the view.
                Assert.Equal(SystemSelections.Main, Value(ui, "Select System"));
                Assert.Null(ui.View);
            }
        }

        [Fact]
        public void VerifyTriesTheAnalyzersScpiSocket()
        {
            // Port 0 lets the system pick a free port; passing it as Scpi.SocketPort makes Verify
            // connect to this listener, reporting "Reachable" while it listens and "Not reachable"
            // after Stop.
            TcpListener analyzer = new TcpListener(IPAddress.Loopback, 0);
            analyzer.Start();
            int port = ((IPEndPoint)analyzer.LocalEndpoint).Port;
            using (Ui ui = Ui.Start("Scpi.SocketPort = " + port))
            {
                ui.Key(KeyType.System);
                ui.Press("Select Analyzer");
                ui.Press("Add Analyzer");
                ui.Enter("127.0.0.1");
                ui.Press("Add");
                ui.Press("Verify");
                Assert.Equal("Reachable", Ui.Rows(ui.View)[0][2]);
                analyzer.Stop();
                ui.Press("Verify");
                Assert.Equal("Not reachable", Ui.Rows(ui.View)[0][2]);
            }
        }
    }
}

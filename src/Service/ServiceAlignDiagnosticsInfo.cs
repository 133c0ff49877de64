/*
 * Builds the "Align Diagnostics" soft panel with three keys: two on/off keys bound to boolean
 * system-data parameters and an action key that opens the alignment history file in Notepad.
 * Initialize creates every key first and gives each the same defaults. It then sets each key's
 * label and help context, binds the toggles to the "Visible Align Mode" and "Align Log Mode"
 * entries from the system data service, and adds the keys to the panel. The log file path is read
 * only when the key is clicked, then cached in a field.
 */
using System;
using System.Windows.Forms;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;

using Xsa.InstConfiguration;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI.Service
{
    internal class ServiceAlignDiagnosticsInfo : SoftPanelInfo
    {
        // Align panel 

        IRotarySoftKeyInfo _visibleAlignBtn;
        IImmediateActionSoftKeyInfo _alignLogBtn;
        IRotarySoftKeyInfo _alignLogModeBtn;
        /// <summary>
        /// An empty value means no path has been found yet; OnAlignLogClick fills it from the
        /// registry and keeps it for later clicks.
        /// </summary>
        string _alignLogFile = "";

        public ServiceAlignDiagnosticsInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }

        // Initialize the align panel
        private void Initialize()
        {
            this.Title = "Align Diagnostics";
            Name = typeof(ServiceAlignDiagnosticsInfo).Name;

            // Initialize some softkeys to the "factory" default before messing with them!
            // Used as it is good practice for changing controls to known defaults
            HelpContext = 2024;
            _visibleAlignBtn = SoftKeyInfoFactory.CreateInstance(_visibleAlignBtn);
            _alignLogBtn = SoftKeyInfoFactory.CreateInstance(_alignLogBtn);
            _alignLogModeBtn = SoftKeyInfoFactory.CreateInstance(_alignLogModeBtn);

            // _visibleAlignBtn
            _visibleAlignBtn.ButtonStyle = RotaryStyle.Normal;
            _visibleAlignBtn.Enabled = true;
            // Reset to -1 as part of the shared defaults, then replaced with this key's own help
            // context below.
            _visibleAlignBtn.HelpContext = -1;
            _visibleAlignBtn.KeyState = SoftKeyStates.Inactive;
            _visibleAlignBtn.Name = "_visibleAlignBtn";
            _visibleAlignBtn.UserEnabled = false;
            _visibleAlignBtn.Visible = true;
            //  OneOfN
            _visibleAlignBtn.LabelText1 = "Visible Align";
            _visibleAlignBtn.ButtonData = false;
            //  SoftKey
            _visibleAlignBtn.HelpContext = 2025;

            // _alignLogBtn
            _alignLogBtn.ButtonStyle = ImmediateActionStyle.Normal;
            _alignLogBtn.Enabled = true;
            _alignLogBtn.HelpContext = -1;
            _alignLogBtn.KeyState = SoftKeyStates.Inactive;
            _alignLogBtn.Name = "_alignLogBtn";
            _alignLogBtn.UserEnabled = false;
            _alignLogBtn.Visible = true;
            //  OneOfN
            _alignLogBtn.LabelText1 = "Align Log...";
            _alignLogBtn.ButtonData = false;
            //  SoftKey
            _alignLogBtn.HelpContext = 2026;
            _alignLogBtn.Click = new EventHandler(OnAlignLogClick);
            // Overrides the Visible = true default, so the key is shown only when the license
            // allows programs to be launched.
            _alignLogBtn.Visible = LicenseUtil.IsLaunchingProgramsAllowed;

            // _alignLogModeBtn
            _alignLogModeBtn.ButtonStyle = RotaryStyle.Normal;
            _alignLogModeBtn.Enabled = true;
            _alignLogModeBtn.HelpContext = -1;
            _alignLogModeBtn.KeyState = SoftKeyStates.Inactive;
            _alignLogModeBtn.Name = "_alignLogModeBtn";
            _alignLogModeBtn.UserEnabled = false;
            _alignLogModeBtn.Visible = true;
            //  OneOfN
            _alignLogModeBtn.LabelText1 = "Align Log Mode";
            _alignLogModeBtn.ButtonData = false;
            //  SoftKey
            _alignLogModeBtn.HelpContext = 2032;

            ISystemDataService systemData = InstrumentServiceProvider.GetService<ISystemDataService>();
            // The as cast leaves the binding null if the entry is missing or is not a boolean
            // parameter; AddElement supplies the labels for the two states.
            _visibleAlignBtn.SelectedBooleanParameter = systemData["Visible Align Mode"] as Keysight.SA.Data.IBooleanParameter;
            _visibleAlignBtn.AddElement("On", "Off");
            _alignLogModeBtn.SelectedBooleanParameter = systemData["Align Log Mode"] as Keysight.SA.Data.IBooleanParameter;
            _alignLogModeBtn.AddElement("Clear", "Append");

            Add(_visibleAlignBtn);
            Add(_alignLogBtn);
            Add(_alignLogModeBtn);
        }

        private void OnAlignLogClick(object sender, EventArgs e)
        {
            // The registry is read only while no path is cached, and the current empty value is
            // passed as the last argument. Once a path is stored, later clicks reuse it without
            // reading the registry again.
            if (_alignLogFile == "")
                RegHelper.TryGetKeyValue(RegistryKeys.ProgramAlignHistory, "AlignHistoryFile", out _alignLogFile, _alignLogFile);
            // Nothing happens if no path was found or the file is missing, for example when a
            // cached path points to a file that has since been deleted.
            if (_alignLogFile != "" && System.IO.File.Exists(_alignLogFile))
            {
                System.Diagnostics.ProcessStartInfo PI = new System.Diagnostics.ProcessStartInfo("notepad.exe", _alignLogFile);
                PI.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                System.Diagnostics.Process.Start(PI);
            }
        }
    }
}

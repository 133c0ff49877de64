/*
 * Builds the Restore Defaults softpanel from six alert-style green softkeys, one per group of
 * settings: input/output, power-on, alignment, miscellaneous, all modes and everything. Each key
 * carries an OK/Cancel confirmation message box, with a constant caption and a message assembled
 * in its own StringBuilder. Each Click handler looks up the state manager service at click time
 * and calls Preset with the matching PresetType, so the reset itself is done by the state manager,
 * not by this class. The constructor runs Initialize before it stores the application container
 * service.
 */
using Agilent.SA.Application;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;


namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Panel descriptor whose keys and confirmation texts are all set up once, from the constructor
    /// through Initialize.
    /// </summary>
    internal class RestoreDefaultsPanelInfo : SoftPanelInfo
    {
        public RestoreDefaultsPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
            // Fetched only after Initialize has built every key, so nothing in Initialize can read
            // this field.
            _iac = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IApplicationContainer>();
        }

        private void Initialize()
        {
            Title = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.RestoreDefaultstitle;
            Name = typeof(RestoreDefaultsPanelInfo).Name;
            HelpContext = 2308;

            // Input/Output button
            _inputOutputBtn = SoftKeyInfoFactory.CreateInstance(_inputOutputBtn);
            // The factory receives the still-null field only for its declared type.
            _inputOutputBtn.Name = "_inputOutputBtn";
            // Sticky style for this key, while the other five keys below use Toggle.
            _inputOutputBtn.ButtonStyle = Agilent.SA.AppCommon.GreenButtonStyle.Sticky;
            _inputOutputBtn.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.InputOutputSettings);
            _inputOutputBtn.Click += OnInputOutput;
            _inputOutputBtn.HelpContext = 2309;
            // Message text is built line by line with explicit newlines; the double newlines leave
            // blank lines between the warning, the question and the key prompt.
            _ioMsgBoxText.Append("This will reset all of your Input/Output system settings to their factory default state.\n");
            _ioMsgBoxText.Append("Examples of these settings are Input Z Corr, External Amp Gain and Trig Outputs.\n");
            _ioMsgBoxText.Append("It will not affect any of the calibration data or settings.\n\n");            
            _ioMsgBoxText.Append("Are you sure you want to do this?\n\n");            
            _ioMsgBoxText.Append("Press Enter to proceed, or ESC to Cancel\n");
            _inputOutputBtn.MsgBoxCaption = _ioMsgBoxCaption;
            // ToString copies the current text, so anything appended to the builder after this
            // line would not reach the message the key shows.
            _inputOutputBtn.MsgBoxMessage = _ioMsgBoxText.ToString();
            // OKCancel with the exclamation icon gives the confirmation step that the text
            // describes as Enter to proceed or ESC to cancel.
            _inputOutputBtn.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _inputOutputBtn.MsgBoxIcon = MessageBoxIcon.Exclamation;
            Add(_inputOutputBtn);

            // Power On button
            _powerOnBtn = SoftKeyInfoFactory.CreateInstance(_powerOnBtn);
            _powerOnBtn.Name = "_powerOnBtn";
            _powerOnBtn.ButtonStyle = Agilent.SA.AppCommon.GreenButtonStyle.Toggle;
            _powerOnBtn.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.PowerOn);
            _powerOnBtn.Click += OnPowerOn;
            _powerOnBtn.HelpContext = 2310;            
            
            
            // On the one product family tested here the power-on key is hidden. It is still fully
            // configured and added to the panel below, so its Click handler stays wired.
            if (LicenseUtil.InstrumentProductFamily == ProductFamilyEnum.Brooke)
            {
                _powerOnBtn.Visible = false;
            }
           
            _pwronMsgBoxText.Append("This will reset Power On Type and Power On\n");
            _pwronMsgBoxText.Append("Mode to their factory default values.\n");
            _pwronMsgBoxText.Append("Calibration data will not be erased.\n\n");                        
            _pwronMsgBoxText.Append("Are you sure you want to do this?\n\n");            
            _pwronMsgBoxText.Append("Press Enter to proceed, or ESC to Cancel\n"); 

            // Same caption, message, buttons and icon pattern as the input/output key; only the
            // caption constant and the builder differ.
            _powerOnBtn.MsgBoxCaption = _pwronMsgBoxCaption;
            _powerOnBtn.MsgBoxMessage = _pwronMsgBoxText.ToString();
            _powerOnBtn.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _powerOnBtn.MsgBoxIcon = MessageBoxIcon.Exclamation;
            Add(_powerOnBtn);

            // Sys/Align button
            _alignBtn = SoftKeyInfoFactory.CreateInstance(_alignBtn);
            _alignBtn.Name = "_alignBtn";
            _alignBtn.ButtonStyle = Agilent.SA.AppCommon.GreenButtonStyle.Toggle;
            _alignBtn.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Align);
            _alignBtn.Click += OnAlign;
            _alignBtn.HelpContext = 2311;            
            _alignMsgBoxText.Append("This will reset all of the settings for the alignment\n");
            _alignMsgBoxText.Append("system to their factory default values.\n\n");      
            _alignMsgBoxText.Append("No calibration data will be erased.\n\n");      
            _alignMsgBoxText.Append("Are you sure you want to do this?\n\n");            
            _alignMsgBoxText.Append("Press Enter to proceed, or ESC to Cancel\n");            
            _alignBtn.MsgBoxCaption = _alignMsgBoxCaption;
            _alignBtn.MsgBoxMessage = _alignMsgBoxText.ToString();
            _alignBtn.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _alignBtn.MsgBoxIcon = MessageBoxIcon.Exclamation;
            Add(_alignBtn);

            // Misc button
            _miscBtn = SoftKeyInfoFactory.CreateInstance(_miscBtn);
            _miscBtn.Name = "_miscBtn";
            _miscBtn.ButtonStyle = Agilent.SA.AppCommon.GreenButtonStyle.Toggle;
            _miscBtn.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Misc);
            _miscBtn.Click += OnMisc;
            _miscBtn.HelpContext = 2312;            
            _miscMsgBoxText.Append("This will reset miscellaneous system settings to their\n");
            _miscMsgBoxText.Append("Factory Default values. This includes the GPIB settings, the\n");
            _miscMsgBoxText.Append("Display settings, the Save/Recall settings, the SCPI settings\n");
            _miscMsgBoxText.Append("and the Preset type. Calibration data will not be erased.\n\n");      
            _miscMsgBoxText.Append("Are you sure you want to do this?\n\n");            
            _miscMsgBoxText.Append("Press Enter to proceed, or ESC to Cancel\n");
            _miscBtn.MsgBoxCaption = _miscMsgBoxCaption;
            _miscBtn.MsgBoxMessage = _miscMsgBoxText.ToString();
            _miscBtn.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _miscBtn.MsgBoxIcon = MessageBoxIcon.Exclamation;
            Add(_miscBtn);

            // All Modes button
            _allModesBtn = SoftKeyInfoFactory.CreateInstance(_allModesBtn);
            _allModesBtn.Name = "_allModesBtn";
            _allModesBtn.ButtonStyle = Agilent.SA.AppCommon.GreenButtonStyle.Toggle;
            _allModesBtn.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AllModes);
            _allModesBtn.Click += OnAllModes;
            _allModesBtn.HelpContext = 2313;            
            _allModesMsgBoxText.Append("This will reset all of the Modes in the instrument\n");
            _allModesMsgBoxText.Append("to their Factory Default values. This performs a\n");
            _allModesMsgBoxText.Append("Restore Mode Defaults to all modes. Calibration\n");
            _allModesMsgBoxText.Append("data will not be erased.\n\n");      
            _allModesMsgBoxText.Append("Are you sure you want to do this?\n\n");            
            _allModesMsgBoxText.Append("Press Enter to proceed, or ESC to Cancel\n");
            _allModesBtn.MsgBoxCaption = _allModesMsgBoxCaption;
            _allModesBtn.MsgBoxMessage = _allModesMsgBoxText.ToString();
            _allModesBtn.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _allModesBtn.MsgBoxIcon = MessageBoxIcon.Exclamation;
            Add(_allModesBtn);

            // All button
            _allBtn = SoftKeyInfoFactory.CreateInstance(_allBtn);
            _allBtn.Name = "_allBtn";
            _allBtn.ButtonStyle = Agilent.SA.AppCommon.GreenButtonStyle.Toggle;
            _allBtn.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.All);
            _allBtn.Click += OnAll;
            _allBtn.HelpContext = 2314;            
            _allMsgBoxText.Append("This will reset all of the settings in the instrument to their\n");
            _allMsgBoxText.Append("Factory Default values. This includes the state of all Modes,\n");
            _allMsgBoxText.Append("the GPIB settings, the Remote Control Port, and the\n");
            _allMsgBoxText.Append("Power On Mode. Calibration data will not be erased.\n\n");
            // Only this message advises restoring by individual group instead, since this key
            // resets the most settings at once.
            _allMsgBoxText.Append("Restoring default settings in their individual groups (for\n");
            _allMsgBoxText.Append("example, Restore Defaults, Misc) is recommended.\n\n");
            _allMsgBoxText.Append("Are you sure you want to do this?\n\n");
            _allMsgBoxText.Append("Press Enter to proceed, or ESC to Cancel\n");
            _allBtn.MsgBoxCaption = _allMsgBoxCaption;
            _allBtn.MsgBoxMessage = _allMsgBoxText.ToString();
            _allBtn.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _allBtn.MsgBoxIcon = MessageBoxIcon.Exclamation;
            Add(_allBtn);
        }

        #region Private Members

        #region Application Objects
        /// <summary>
        /// Application container service, stored by the constructor after Initialize has run.
        /// </summary>
        IApplicationContainer _iac;
        #endregion

        #region Soft Key Objects
        IAlertGreenSoftKeyInfo _inputOutputBtn;
        /// <summary>
        /// Each key pairs a per-instance StringBuilder, filled once in Initialize, with a const
        /// caption. The builders start empty for every new panel, so a message is never appended
        /// twice.
        /// </summary>
        private StringBuilder _ioMsgBoxText = new StringBuilder();
        private const string _ioMsgBoxCaption = "Restore Input/Output Settings";

        IAlertGreenSoftKeyInfo _powerOnBtn;
        private StringBuilder _pwronMsgBoxText = new StringBuilder();
        private const string _pwronMsgBoxCaption = "Restore Poweron Settings";

        IAlertGreenSoftKeyInfo _alignBtn;
        private StringBuilder _alignMsgBoxText = new StringBuilder();
        private const string _alignMsgBoxCaption = "Restore Alignment Settings";

        IAlertGreenSoftKeyInfo _miscBtn;
        private StringBuilder _miscMsgBoxText = new StringBuilder();
        private const string _miscMsgBoxCaption = "Restore Misc Settings";

        IAlertGreenSoftKeyInfo _allModesBtn;
        private StringBuilder _allModesMsgBoxText = new StringBuilder();
        private const string _allModesMsgBoxCaption = "Restore All Mode Settings";

        IAlertGreenSoftKeyInfo _allBtn;
        private StringBuilder _allMsgBoxText = new StringBuilder();
        private const string _allMsgBoxCaption = "Restore All Settings";
        #endregion
        #endregion

        #region Private implementation methods
        #region Event Handlers
        /// <summary>
        /// The state manager is looked up on every click rather than cached. If the lookup yields
        /// null, the click does nothing and no error is raised.
        /// </summary>
        void OnInputOutput(object sender, EventArgs e)
        {
            IStateManager stateManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IStateManager>();
            if (stateManager != null) stateManager.Preset(PresetType.InputOutput);
        }
        
        /// <summary>
        /// Same lookup-then-Preset pattern, resetting power-on type and mode through
        /// PresetType.PowerOn.
        /// </summary>
        void OnPowerOn(object sender, EventArgs e)
        {
            IStateManager stateManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IStateManager>();
            if (stateManager != null) stateManager.Preset(PresetType.PowerOn);
        }

        void OnAlign(object sender, EventArgs e)
        {
            IStateManager stateManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IStateManager>();
            if (stateManager != null) stateManager.Preset(PresetType.Alignment);
        }

        /// <summary>
        /// Resets through PresetType.Misc; like the other handlers, a null state manager makes this
        /// a silent no-op.
        /// </summary>
        void OnMisc(object sender, EventArgs e)
        {
            IStateManager stateManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IStateManager>();
            if (stateManager != null) stateManager.Preset(PresetType.Misc);
        }
        
        void OnAllModes(object sender, EventArgs e)
        {
            IStateManager stateManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IStateManager>();
            if (stateManager != null) stateManager.Preset(PresetType.AllModes);
        }

        /// <summary>
        /// Triggers the broadest preset, PresetType.All, after the user has confirmed the message
        /// box.
        /// </summary>
        void OnAll(object sender, EventArgs e)
        {
            IStateManager stateManager = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IStateManager>();
            if (stateManager != null) stateManager.Preset(PresetType.All);
        }
        #endregion
        #endregion
    }
}

/*
 * Builds the power-on soft panel. It has three one-of-N keys bound to the "PowerOn Type"
 * parameter, and branch keys to the power-on application, application configuration and FPGA
 * configuration panels. A restore key carries a confirmation message and presets the instrument to
 * its power-on defaults. The constructor fetches the power-on type and FPGA preference parameters
 * before Initialize builds the keys, because the one-of-N list binds to the first of them. While
 * events are connected, changes in FPGA capabilities or in the FPGA preference update the FPGA
 * key's visibility and its bracketed supplemental text. Activating the panel also shows the
 * power-on mode on the modes key.
 */
using System;
using System.Linq;
using System.Text;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;
using Agilent.SA.Support;
using Agilent.SA.Types;
using Agilent.SA.Utils.Events;
using Agilent.SA.Utils;
using Agilent.SA.Instrument;
using Agilent.SA.Tr1Layout;
using Agilent.SA.Application.ResourceCatalog;

namespace Agilent.SA.IACUI
{
    internal class PowerOnPanelInfo : SoftPanelInfo
    {
        #region Private data
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _modePreset;
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _userPreset;
        private Agilent.SA.Application.IOneOfNSelectionSoftKeyInfo _lastState;
        private IBranchSoftKeyInfo _modesButton;
        private IBranchSoftKeyInfo _configApplications;
        private IBranchSoftKeyInfo _fpgaConfiguration;
        private IAlertGreenSoftKeyInfo _restorePowerOn;
        /// <summary>
        /// Both parameters stay null when the system data service is absent; the connect and
        /// disconnect code checks the preference for null before subscribing.
        /// </summary>
        IEnumParameter _powerOnType;
        IEnumParameter _fpgaPreference;
        private const string _pwronMsgBoxCaption = "Restore Poweron Settings";
        /// <summary>
        /// Filled once in the constructor and handed to the restore key as its message box text.
        /// </summary>
        private StringBuilder _pwronMsgBoxText = new StringBuilder();
        #endregion

        public PowerOnPanelInfo(IDataDictionary data)
            : base(data)
        {
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemDataService != null)
            {
                _powerOnType = systemDataService["PowerOn Type"] as IEnumParameter;
                _fpgaPreference = systemDataService.DataDictionary.SafeGet<IEnumParameter>("PowerOnFpgaPreference");
            }

            _pwronMsgBoxText.Append("This will reset Power On Type and Power On\n");
            _pwronMsgBoxText.Append("Mode to their factory default values.\n");
            _pwronMsgBoxText.Append("Calibration data will not be erased.\n\n");
            _pwronMsgBoxText.Append("Are you sure you want to do this?\n\n");
            _pwronMsgBoxText.Append("Press Enter to proceed, or ESC to Cancel\n");

            // Must come after the parameter lookups above, since the one-of-N list in Initialize
            // binds to _powerOnType.
            Initialize();
        }

        #region IData
        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
			if (fpgaData != null)
			{
                // The handler recomputes the FPGA key's visibility and then its supplemental text.
                fpgaData.FpgaCapabilitiesAvailableChanged += new FpgaDataChangedDelegate(OnFpgaCapabilitiesAvailableChanged);
			}
			if (_fpgaPreference != null)
			{
			    _fpgaPreference.AfterValueChanged += new EventHandler(OnFpgaPreferenceValueChanged);
			}
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            
            IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
			if (fpgaData != null)
			{
			    // Removing a freshly created delegate still detaches the earlier subscription,
			    // because delegate removal matches on target and method, not on instance.
			    fpgaData.FpgaCapabilitiesAvailableChanged -= new FpgaDataChangedDelegate(OnFpgaCapabilitiesAvailableChanged);
			}
			if (_fpgaPreference != null)
			{
			    _fpgaPreference.AfterValueChanged -= new EventHandler(OnFpgaPreferenceValueChanged);
			}
        }
        #endregion

        public void Initialize()
        {
            Title = SoftpanelResources.PowerOnTitle;
            Name = typeof(PowerOnPanelInfo).Name;
            HelpContext = 2316;

            #region ModeSetup
            _modePreset = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_modePreset);
            _modePreset.Name = "_modesPreset";
            _modePreset.HelpContext = 2317;
            _modePreset.ButtonStyle = ImmediateActionStyle.Pressed;
            _modePreset.SetMultilineLabels(SoftpanelResources.ModeAndInputOutputDefaults);
            // Each of the three keys carries in ButtonData the PowerOnType value it stands for
            // within the one-of-N list built below.
            _modePreset.ButtonData = PowerOnType.PresetMode;
            // All three power-on type keys are shown or hidden together by the disk-access license
            // check.
            _modePreset.Visible = LicenseUtil.IsDiskAccessAllowed;
            this.Add(_modePreset);

            _userPreset = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_userPreset);
            _userPreset.HelpContext = 2318;
            _userPreset.Name = "_userPreset";
            _userPreset.ButtonStyle = ImmediateActionStyle.Normal;
            _userPreset.SetMultilineLabels(SoftpanelResources.UserPreset);
            _userPreset.ButtonData = PowerOnType.UserPreset;
            _userPreset.Visible = LicenseUtil.IsDiskAccessAllowed;
            this.Add(_userPreset);

            _lastState = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_lastState);
            _lastState.HelpContext = 2319;
            _lastState.Name = "_lastState";
            _lastState.ButtonStyle = ImmediateActionStyle.Normal;
            _lastState.SetMultilineLabels(SoftpanelResources.LastState);
            _lastState.ButtonData = PowerOnType.LastState;
            _lastState.Visible = LicenseUtil.IsDiskAccessAllowed;
            this.Add(_lastState);

            // Groups the three keys so they act as one choice, and binds that choice to the
            // "PowerOn Type" parameter read in the constructor.
            OneOfNInfoList powerOnTypeInfoList = new OneOfNInfoList(new Agilent.SA.Application.IOneOfNSelectionInfo[] { _modePreset, _userPreset, _lastState });
            powerOnTypeInfoList.BindParameter = _powerOnType;
            OneOfNInfoListCollection.Add(powerOnTypeInfoList);

            _modesButton = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_modesButton);
            _modesButton.HelpContext = 2320;
            _modesButton.Name = "_modesButton";
            _modesButton.ButtonStyle = BranchStyle.Panel;
            _modesButton.SetMultilineLabels(SoftpanelResources.PowerOnApplication);
            // The branch context names the panel type to open, here the preset mode panel.
            _modesButton.BranchContext = new SoftPanelActivationInfo(typeof(PresetModePanelInfo));
            this.Add(_modesButton);
            #endregion

            #region Config Applications
            _configApplications = SoftKeyInfoFactory.CreateInstance(_configApplications);
            _configApplications.HelpContext = 3616;
            _configApplications.Name = "_configureApplications";
            _configApplications.ButtonStyle = BranchStyle.Normal;
            _configApplications.SetMultilineLabels(SoftpanelResources.ConfigureApplications);
            _configApplications.BranchContext = new SoftPanelActivationInfo(typeof(ConfigApplicationsPanelInfo));
            // This key has both a branch context and a click handler; the handler sets the system
            // selection and raises the configuration view event.
            _configApplications.Click = new EventHandler(OnConfigApplications);
            this.Add(_configApplications);
            #endregion

            // The FPGA key is created only when the FPGA service exists, and added to the panel
            // only when some FPGA is loaded. Without it the preference handler has no key to update.
            IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
			if (fpgaData != null)
			{
                _fpgaConfiguration = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_fpgaConfiguration);
                _fpgaConfiguration.HelpContext = 50049;
                _fpgaConfiguration.Name = "_fpgaConfiguration";
                _fpgaConfiguration.ButtonStyle = BranchStyle.Panel;
                _fpgaConfiguration.SetMultilineLabels(SoftpanelResources.FpgaConfigurationLabel);
                _fpgaConfiguration.BranchContext = new SoftPanelActivationInfo(typeof(FpgaConfigPanelInfo));
                // Visible when either flag is true. For example, with no license conflict but one
                // licensed FPGA that is not loaded, the key is shown. The same rule is applied
                // again whenever capabilities change.
                _fpgaConfiguration.Visible = fpgaData.FpgaLicenseConflictExists || fpgaData.IsAnyFpgaLicensedButNotLoaded;
                _fpgaConfiguration.Click = new EventHandler(OnFpgaConfiguration);

                // When nothing is loaded, the key is still created and kept up to date by the
                // handlers, but it never appears in this panel.
                if (fpgaData.CurrentlyLoaded != FpgaLoadingChoices.None)
                    this.Add(_fpgaConfiguration);
			}

            #region RestorePowerOnDefaults
            _restorePowerOn = Agilent.SA.Application.SoftKeyInfoFactory.CreateInstance(_restorePowerOn);
            _restorePowerOn.HelpContext = 2321;
            _restorePowerOn.Name = "_restorePowerOn";
            _restorePowerOn.ButtonStyle = GreenButtonStyle.Alert;
            _restorePowerOn.SetMultilineLabels(SoftpanelResources.RestorePowerOnDefaults);
            _restorePowerOn.Click = new EventHandler(OnRestorePowerOnClick);
            // The caption and multi-line text prepared in the constructor become the key's message
            // box; the click handler below only performs the preset.
            _restorePowerOn.MsgBoxCaption = _pwronMsgBoxCaption;
            _restorePowerOn.MsgBoxMessage = _pwronMsgBoxText.ToString();
            this.Add(_restorePowerOn);
            #endregion

            // Runs OnActiveContext each time the panel becomes the active context.
            ActiveContext = new EventHandler(OnActiveContext);

            // Disable the config application key automatically for some instrument models.
            if (LicenseUtil.InstrumentProductFamily == ProductFamilyEnum.N9030)
            {
                if (_configApplications != null)
                    _configApplications.Visible = false;
            }
            else if (LicenseUtil.InstrumentProductFamily == ProductFamilyEnum.N9030A)
            {
                if (_configApplications != null)
                    _configApplications.Visible = false;
            }
            else if (LicenseUtil.InstrumentProductFamily == ProductFamilyEnum.N9060A)
            {
                if (_configApplications != null)
                    _configApplications.Visible = false;
            }
        }

        private void OnConfigApplications(object sender, EventArgs e)
        {
			ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
			// Select System is set to Applications before the view event is raised, so the
			// selection is already updated when the configuration view is shown.
			IEnumParameter selectSys = (IEnumParameter)systemDataService["Select System"];
			selectSys.Value = SystemSelections.Applications;
			
            ShowEvents.RaiseConfigModesView();
        }

		private void OnFpgaConfiguration(object sender, EventArgs e)
		{
			ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
			IEnumParameter selectSys = (IEnumParameter)systemDataService["Select System"];
			// Same order as the configuration handler, with the Fpga selection and the FPGA
			// configuration view.
			selectSys.Value = SystemSelections.Fpga;
			
            ShowEvents.RaiseFpgaConfigView();
		}

        private void OnRestorePowerOnClick(object sender, EventArgs e)
        {
            IStateManager stateManager = InstrumentServiceProvider.GetService<IStateManager>();
            // Without a state manager the click does nothing.
            if (stateManager != null)
                stateManager.Preset(PresetType.PowerOn);
        }

        /// <summary>
        /// When activated, show the power-on mode on the modes key and refresh the FPGA key.
        /// </summary>
        private void OnActiveContext(object sender, EventArgs e)
        {
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemDataService != null)
            {
                // The "as" cast yields null when the entry is not an enum parameter, and the
                // supplemental text is then left unchanged.
                IEnumParameter powerOnModeParameter = systemDataService["PowerOn Mode"] as IEnumParameter;
                if (powerOnModeParameter != null)
                {
                    // The text is written only when the key's soft key is a BranchButton; any
                    // other button type is skipped.
                    BranchButton modesButtonWithinSoftKey = _modesButton.SoftKey as BranchButton;
                    if (modesButtonWithinSoftKey != null)
                    {
                        // Shows the power-on mode's value as text next to the modes key label.
                        modesButtonWithinSoftKey.SupplementalText = powerOnModeParameter.Value.ToString();
                    }
                }
            }

            // The chained call also refreshes the FPGA key's supplemental text through the
            // preference handler.
            OnFpgaCapabilitiesAvailableChanged(); // this will set the visibility
        }

        /// <summary>
        /// when FPGAs are configured or set to default prefs, they may not agree.
        /// The _fpgaConfiguration softkey allows you to get to a panel that will let you resolve the disagreement.
        /// Therefore, it is only visible when they do not agree,
        /// or when a licensed FPGA is not loaded.
        /// </summary>
        private void OnFpgaCapabilitiesAvailableChanged()
        {
            IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
            if (fpgaData != null)
            {
                // Same rule as when the key was created: shown on a license conflict or when a
                // licensed FPGA is not loaded.
                _fpgaConfiguration.Visible = fpgaData.FpgaLicenseConflictExists || fpgaData.IsAnyFpgaLicensedButNotLoaded;
            }

            // Passes the preference parameter as the sender with empty arguments, so the
            // supplemental text is always refreshed right after the visibility.
            OnFpgaPreferenceValueChanged(_fpgaPreference, EventArgs.Empty);
        }

		private void OnFpgaPreferenceValueChanged(object sender, EventArgs e)
		{
		    // The key exists only when the FPGA service was present during Initialize.
		    if (_fpgaConfiguration == null)
		        return;
		    var pref = (FpgaLoadingChoices)_fpgaPreference.Value;
		    // The loaded FPGA is read through FpgaUtil rather than through the service instance.
		    var loaded = FpgaUtil.CurrentlyLoaded;
            // The preference comes first and the loaded FPGA second. For example, if their
            // abbreviations are A and B, the key reads "[A, B]".
            _fpgaConfiguration.SupplementalText = string.Format("[{0}, {1}]", pref.GetGuiAbbreviation(), loaded.GetGuiAbbreviation());
		}
    }
}

/*
 * Builds the Alignments softpanel: a first page of alignment keys and, when the platform or
 * licenses allow it, a second page with Advanced, Timebase DAC and RF Preselector keys. The
 * constructor reads four enum parameters from the system data service, then Initialize creates and
 * adds the soft keys, so those parameters already exist when the keys are built. ConnectEvents
 * subscribes to changes in the align type, align mode and timebase DAC parameters, and
 * DisconnectEvents removes those subscriptions. Each change is posted to the parent control, where
 * UpdateAlign or UpdateTimebase rewrites the bracketed indicator text on the Auto Align or
 * Timebase DAC key.
 */
using System;
using System.Collections;
using System.ComponentModel.Composition;
using System.Text;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.MessageCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
	/// <summary>
	/// Softpanel for the alignment settings.
	/// </summary>
	internal class AlignmentPanelInfo : SoftPanelInfo
	{
		#region Member Variables
		/// <summary>
		/// Soft key for Auto Align; its bracketed indicator text is rewritten by UpdateAlign from
		/// _alignType and _alignMode.
		/// </summary>
		private IBranchSoftKeyInfo _autoAlign;
		private IBranchSoftKeyInfo _alignNow;
		private IBranchSoftKeyInfo _advanced;
		/// <summary>
		/// Soft key for Timebase DAC; its bracketed indicator text is rewritten by UpdateTimebase
		/// from _timebaseDacMode.
		/// </summary>
		private IBranchSoftKeyInfo _timebaseDAC;
		private IBranchSoftKeyInfo _rfPreselAlign;
		private IBranchSoftKeyInfo _showAlignStat;
		/// <summary>
		/// Restore key; the constructor sets its caption and message after Initialize, replacing
		/// the placeholder "Alert" text set there.
		/// </summary>
		private IAlertGreenSoftKeyInfo _restoreAlignDefaults;
		private IImmediateActionSoftKeyInfo _backupRestoreAlignData;
		private string[] NoiseReducLicList = { "NoiseFloorExtension", "PhaseNoiseCompensation" };
		private StringBuilder _msgBoxRestoreAlignSettingsText = new StringBuilder();
		private StringBuilder _msgBoxRestoreAlignDataText = new StringBuilder();
		private ILogicalLicenseHandler _licenseHandler;
		private const string _msgboxRestoreAlignSettingsTitle = "Restore Alignment Settings";

		//Values bound to soft key
		private IEnumParameter _alignType;
		/// <summary>
		/// Looked up with "as", so this field is null when the system data service has no enum
		/// parameter under that name.
		/// </summary>
		private IEnumParameter _alignMode;
		private IEnumParameter _timebaseDacMode;
		private IEnumParameter _alertMode;

		private IAlignmentService _alignmentService;
		#endregion

		#region Ctor
		/// <summary>
		/// Creates the alignment softpanel.
		/// </summary>
		/// <param name="data"></param>
		public AlignmentPanelInfo(IDataDictionary data) : base(data)
		{
			// The parameters are fetched before Initialize runs, and the message text is applied
			// only after it, because Initialize is where _restoreAlignDefaults is created.
			var systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
			_alignType = systemDataService["Auto Align Type"] as IEnumParameter;
			_alignMode = systemDataService["Auto Align Mode"] as IEnumParameter;
			_alertMode = systemDataService["Alert Mode"] as IEnumParameter;
			_timebaseDacMode = systemDataService["Timebase DAC"] as IEnumParameter;
			Initialize();

			_msgBoxRestoreAlignSettingsText.Append("This will restore all the settings for the alignment\n");
			_msgBoxRestoreAlignSettingsText.Append("system to their default values.\n\n");
			_msgBoxRestoreAlignSettingsText.Append("No calibration data will be erased.\n\n");
			_msgBoxRestoreAlignSettingsText.Append("Are you sure you want to do this?\n\n");
			_msgBoxRestoreAlignSettingsText.Append("Press Enter to proceed, or ESC to Cancel\n");

			_msgBoxRestoreAlignDataText.Append("This will reset the alignment data to the factory values.\n");
			_msgBoxRestoreAlignDataText.Append("An Align Now All or setting Auto Align to Normal will be\n");
			_msgBoxRestoreAlignDataText.Append("required after the data is reset. Also, you must configure\n");
			_msgBoxRestoreAlignDataText.Append("Auto Align to your desired state.\n\n");
			_msgBoxRestoreAlignDataText.Append("No calibration data will be erased.\n\n");
			_msgBoxRestoreAlignDataText.Append("Are you sure you want to do this?\n\n");
			_msgBoxRestoreAlignDataText.Append("Press Enter to proceed, or ESC to Cancel\n");

			// Overwrites the "Alert" caption and "Default alert message" placeholder assigned in
			// Initialize with the confirmation text built above.
			_restoreAlignDefaults.MsgBoxCaption = _msgboxRestoreAlignSettingsTitle;
			_restoreAlignDefaults.MsgBoxMessage = _msgBoxRestoreAlignSettingsText.ToString();
			_alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
			 _licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
		}

		/// <summary>
		/// Initializes the SoftKeys for this softpanel.
		/// </summary>
		private void Initialize()
		{								 
			// Resource titles may contain line breaks, so these are flattened to spaces to give a
			// one-line panel title.
			Title = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Alignments.Replace(Environment.NewLine," ");
			Name = typeof(AlignmentPanelInfo).Name;
			HelpContext = (int)SoftpanelHelpId.SPnet_Alignments;
			System.Collections.Hashtable platformDatabase = IoUtils.SystemPlatformDatabase;

			//AutoAlign
			_autoAlign = SoftKeyInfoFactory.CreateInstance(_autoAlign);
			_autoAlign.ButtonStyle = BranchStyle.Indirect;
			_autoAlign.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AutoAlign);
			_autoAlign.IndirectText = "[Normal, RF]";
			_autoAlign.Enabled = true;
			_autoAlign.KeyState = SoftKeyStates.Normal;
			_autoAlign.Name = "_autoAlign";
			_autoAlign.UserEnabled = false;
			// Platform database flags default to false when the key is missing, so Auto Align is
			// hidden on platforms that don't declare the capability.
			_autoAlign.Visible = platformDatabase.Contains("TimeTempAutoAlignAvailable") ? (bool)platformDatabase["TimeTempAutoAlignAvailable"] : false;
			_autoAlign.ButtonData = false;
			_autoAlign.BranchContext = new SoftPanelActivationInfo(typeof(AutoAlignPanelInfo));
			_autoAlign.HelpContext = (int)SoftpanelHelpId.SPnet_AutoAlign;
			Add(_autoAlign);

			ILicenseHandler licHandler = LicenseHandlerHelper.GetLicenseHandler();
			string modelNum = licHandler.GetModelNumber();

			//AlignNow
			_alignNow = SoftKeyInfoFactory.CreateInstance(_alignNow);
			_alignNow.ButtonStyle = BranchStyle.NoIndiciator;
			_alignNow.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AlignNow);
			_alignNow.Enabled = true;
			_alignNow.KeyState = SoftKeyStates.Normal;
			_alignNow.Name = "_alignNow";
			_alignNow.UserEnabled = false;
			_alignNow.Visible = true;
			_alignNow.ButtonData = false;
            // The comparison is exact: only model "N9038A" branches to MXEAlignNowPanelInfo, and
            // every other model number, including other N9038 variants, uses AlignNowPanelInfo.
            if (!modelNum.Equals("N9038A"))
            {
                _alignNow.BranchContext = new SoftPanelActivationInfo(typeof(AlignNowPanelInfo));
            }
            else
            {
                _alignNow.BranchContext = new SoftPanelActivationInfo(typeof(MXEAlignNowPanelInfo));
            }
			_alignNow.HelpContext = (int)SoftpanelHelpId.SPnet_AlignNow;
			Add(_alignNow);

			//ShowAlignStatistics
			_showAlignStat = SoftKeyInfoFactory.CreateInstance(_showAlignStat);
			_showAlignStat.ButtonStyle = BranchStyle.Indicator;
			_showAlignStat.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.ShowAlignmentStatistics);
			_showAlignStat.Enabled = true;
			_showAlignStat.KeyState = SoftKeyStates.Normal;
			_showAlignStat.Name = "_showAlignStat";
			_showAlignStat.UserEnabled = false;
			_showAlignStat.Visible = true;
			_showAlignStat.ButtonData = false;
			_showAlignStat.Click = OnShowAlignStatistics;
			_showAlignStat.HelpContext = (int)SoftpanelHelpId.SPnet_ShowAlignmentStatistics;

			Add(_showAlignStat);

			//RestoreAlignDefaults
			_restoreAlignDefaults = SoftKeyInfoFactory.CreateInstance(_restoreAlignDefaults);
			_restoreAlignDefaults.ButtonStyle = GreenButtonStyle.Alert;
			_restoreAlignDefaults.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.RestoreAlignDefaults);
			_restoreAlignDefaults.Enabled = true;
			_restoreAlignDefaults.KeyState = SoftKeyStates.Normal;
			_restoreAlignDefaults.Name = "_restoreAlignDefaults";
			_restoreAlignDefaults.UserEnabled = false;
			_restoreAlignDefaults.Visible = true;
			_restoreAlignDefaults.ButtonData = false;
			// Pressing this key runs OnRestoreAlignDefaults, which asks the state manager for a
			// hardware-only preset.
			_restoreAlignDefaults.Click = OnRestoreAlignDefaults;
			_restoreAlignDefaults.HelpContext = (int)SoftpanelHelpId.SPnet_RestoreAlignDefaults;
			_restoreAlignDefaults.MsgBoxButtons = MessageBoxButtons.OKCancel;
			_restoreAlignDefaults.MsgBoxCaption = "Alert";
			_restoreAlignDefaults.MsgBoxIcon = MessageBoxIcon.Warning;
			_restoreAlignDefaults.MsgBoxMessage = "Default alert message";
			_restoreAlignDefaults.HelpContext = (int)SoftpanelHelpId.SPnet_RestoreAlignDefaults;
			Add(_restoreAlignDefaults);

			//BackupRestoreAlignData
			_backupRestoreAlignData = SoftKeyInfoFactory.CreateInstance(_backupRestoreAlignData);
			_backupRestoreAlignData.ButtonStyle = ImmediateActionStyle.Indicator;
			_backupRestoreAlignData.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.BackupOrRestoreAlignData);
			_backupRestoreAlignData.Enabled = true;
			_backupRestoreAlignData.KeyState = SoftKeyStates.Normal;
			_backupRestoreAlignData.Name = "_backupRestoreAlignData" ;
			_backupRestoreAlignData.UserEnabled = false;
			// Backup/Restore is shown only when the platform database marks
			// "AlignmentDataAvailable" as true; a missing entry counts as false.
			_backupRestoreAlignData.Visible = platformDatabase.Contains("AlignmentDataAvailable") ? (bool)platformDatabase["AlignmentDataAvailable"] : false;
			_backupRestoreAlignData.ButtonData = false;
			_backupRestoreAlignData.Click = OnBackupRestoreAlignData;
			_backupRestoreAlignData.HelpContext = (int)SoftpanelHelpId.SPnet_BackupOrRestoreAlignData;
			Add(_backupRestoreAlignData);

			// Feature licenses
			bool isPresleAlignAvailable = IoUtils.PreselectorAvailable();
			bool isCharMPAAvailable = platformDatabase.SafeGet("CharacterizeMPAAvailable", false, false);
			bool isCharRefClkAvailable = platformDatabase.SafeGet("CharacterizeRefClockAvailable", false, false);
			bool isCanInstallNF2 = LicenseUtil.isNf2Licensed();
			bool isTDSLicensed = LicenseUtil.IsFeatureLicensed("TDSLicense");
			// Advanced is visible if any single one of these five feature checks passes, for
			// example a preselector alone or a TDS license alone.
			bool isAnyRefVisible = isPresleAlignAvailable || isCharMPAAvailable || isCharRefClkAvailable
								   || isCanInstallNF2 || isTDSLicensed;

			//Advanced
			_advanced = SoftKeyInfoFactory.CreateInstance(_advanced);
			_advanced.ButtonStyle = BranchStyle.NoIndiciator;
			_advanced.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.Advanced);
			_advanced.Enabled = true;
			_advanced.KeyState = SoftKeyStates.Normal;
			_advanced.Name = "_advanced" ;
			_advanced.UserEnabled = false;
			_advanced.Visible = isAnyRefVisible;
			_advanced.ButtonData = false;
			_advanced.BranchContext = new SoftPanelActivationInfo(typeof(AlignAdvancedPanelInfo));
			_advanced.HelpContext = (int)SoftpanelHelpId.SPnet_Advanced_Alignment;

			// Timebase DAC
			var timebaseDACAvailable = platformDatabase.Contains("TimeBaseDACAvailable") ? 
				(bool)platformDatabase["TimeBaseDACAvailable"] : false;
			var isRfPreselAvailable = IoUtils.PreselectorAvailable();

			_timebaseDAC = SoftKeyInfoFactory.CreateInstance(_timebaseDAC);
			_timebaseDAC.ButtonStyle = BranchStyle.Indirect;
			_timebaseDAC.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.TimebaseDAC);
			_timebaseDAC.IndirectText = "[Calibrated]";
			_timebaseDAC.Enabled = true;
			_timebaseDAC.KeyState = SoftKeyStates.Normal;
			_timebaseDAC.Name = "_timebaseDAC";
			_timebaseDAC.UserEnabled = false;
			_timebaseDAC.Visible = timebaseDACAvailable;
			_timebaseDAC.ButtonData = false;
			_timebaseDAC.BranchContext = new SoftPanelActivationInfo(typeof(AlignTimebasePanelInfo));
			_timebaseDAC.HelpContext = (int)SoftpanelHelpId.SPnet_TimebaseDAC;

			// RF Preselector
			_rfPreselAlign = SoftKeyInfoFactory.CreateInstance(_rfPreselAlign);
			_rfPreselAlign.ButtonStyle = BranchStyle.NoIndiciator;
			_rfPreselAlign.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.RFPreselector);
			_rfPreselAlign.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselectorAlignPanelInfo));
			_rfPreselAlign.HelpContext = (int)SoftpanelHelpId.SPnet_RF_Preselector_Align;
			// The RF Preselector key gets no Visible value in this method; CheckRFPreselector can
			// only set it to false, and it does so for model numbers outside the N9038 family.
			CheckRFPreselector();

			// The second page is added when any one of the three flags is true, and all three keys
			// are then added together; each key's own Visible setting still decides whether it is
			// shown, so the page can hold keys that stay hidden.
			if (isAnyRefVisible || timebaseDACAvailable || isRfPreselAvailable) // If anything is visible then show page break
			{
				AddPageBreak();
				Add(_advanced);
				Add(_timebaseDAC);
				Add(_rfPreselAlign);
			}
			// Assigned last, after every key exists, because OnActiveContext writes to the Auto
			// Align and Timebase DAC keys.
			this.ActiveContext = OnActiveContext;
		}

		/// <summary>
		/// Uses a prefix test, so any model number beginning with "N9038" keeps the RF Preselector
		/// key's visibility unchanged.
		/// </summary>
		private void CheckRFPreselector()
		{
			ILicenseHandler licHandler = LicenseHandlerHelper.GetLicenseHandler();
			string modelNum = licHandler.GetModelNumber();
			if (!modelNum.StartsWith("N9038"))
				_rfPreselAlign.Visible = false;
		}
		#endregion

		#region Public/Protected Methods

		protected override void ConnectEvents()
		{
			base.ConnectEvents();
			// We need to do this via bindings because the user might preset
			// the instrument and we need to account for that.
			_alignType.AfterValueChanged += OnAlignValueChanged;
			_alignMode.AfterValueChanged += OnAlignValueChanged;
			// The refresh needs all three parameters to be present, since their values are cast
			// straight to the enum types.
			UpdateAlign((AutoAlignType) _alignType.Value, (AutoAlignMode) _alignMode.Value);
			_timebaseDacMode.AfterValueChanged += OnTimebaseDacModeValueChanged;
			UpdateTimebase((AlignTimebaseMode) _timebaseDacMode.Value);
		}

		protected override void DisconnectEvents()
		{
			// Each parameter is checked for null before unsubscribing, so disconnecting does not
			// fail when a lookup in the constructor returned nothing.
			base.DisconnectEvents();

			if (_alignType != null)
			{
				_alignType.AfterValueChanged -= OnAlignValueChanged;
			}
			if (_alignMode != null)
			{
				_alignMode.AfterValueChanged -= OnAlignValueChanged;
			}
			if (_timebaseDacMode != null)
			{
				_timebaseDacMode.AfterValueChanged -= OnTimebaseDacModeValueChanged;
			}
		}
		
		#endregion

		#region Event Handlers
		/// <summary>
		/// Launches the wizard executable from the application's startup folder and does not wait
		/// for it to finish.
		/// </summary>
		private void OnBackupRestoreAlignData(object sender, EventArgs e)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();
			p.StartInfo.WorkingDirectory = (System.Windows.Forms.Application.StartupPath);
			p.StartInfo.FileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "BackupRestoreAlignDataWizard.exe");

			p.StartInfo.UseShellExecute = false;
			p.Start();
			// Dispose only releases this Process object; the started wizard keeps running on its
			// own.
			p.Dispose();
		}

		/// <summary>
		/// Switches the instrument's selected system to the alignment statistics diagnostic by
		/// setting the "Select System" parameter; the button has no other effect.
		/// </summary>
		private void OnShowAlignStatistics(object sender, EventArgs e)
		{
			var systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
			var selectSystem = systemDataService["Select System"] as IEnumParameter;

			selectSystem.Value = SystemSelections.DiagAlignStats;
		}

		/// <summary>
		/// Performs a hardware-only preset through the state manager; if that service cannot be
		/// found, the key does nothing.
		/// </summary>
		private void OnRestoreAlignDefaults(object sender, EventArgs e)
		{
			var stateManager = InstrumentServiceProvider.GetService<IStateManager>();
			if (stateManager != null)
			{
				stateManager.Preset(PresetType.HardwareOnly);
			}
		}

		/// <summary>
		/// Shared by both the type and the mode parameter; whichever one changes, both current
		/// values are read here, on the thread that raised the event.
		/// </summary>
		private void OnAlignValueChanged(object sender, EventArgs e)
		{
			var atype = (AutoAlignType) _alignType.Value;
			var amode = (AutoAlignMode) _alignMode.Value;

			// The values captured above are passed in, so the text reflects the state at the time
			// of this event; the button itself is updated on the parent control's thread.
			this.ParentControl.SafeBeginInvoke(new MethodInvoker(() =>
		                                                         {
			                                                         UpdateAlign(atype, amode);
		                                                         }));
		}

		/// <summary>
		/// Builds text of the form "[type, mode]". For example, Partial with NRF gives "[Partial,
		/// NRF]", and Freq is shown as "Partial" too. A value not listed in a switch adds nothing
		/// to its half of the text.
		/// </summary>
		private void UpdateAlign(AutoAlignType atype, AutoAlignMode amode)
		{
			//Update SoftkeyInfo indicator text
			var displayText = "[";
			switch (atype)
			{
				case AutoAlignType.Normal:
					displayText += "Normal, ";
					break;
				case AutoAlignType.Off:
					displayText += "Off, ";
					break;
				case AutoAlignType.Freq:
				case AutoAlignType.Partial:
					displayText += "Partial, ";
					break;
				case AutoAlignType.Light:
					displayText += "Light, ";
					break;
			}

			switch (amode)
			{
				case AutoAlignMode.RF:
					displayText += "RF]";
					break;
				case AutoAlignMode.NRF:
					displayText += "NRF]";
					break;
			}

			// The text goes onto the live button, not the key info; if the key has no BranchButton
			// yet, nothing changes, and the next ConnectEvents or activation sets it again.
			var softKeyButton = _autoAlign.SoftKey as BranchButton;
			if (softKeyButton != null) softKeyButton.IndirectText = displayText;
		}

		/// <summary>
		/// Same pattern as OnAlignValueChanged: read the mode now, then update the button on the
		/// parent control's thread.
		/// </summary>
		private void OnTimebaseDacModeValueChanged(object sender, EventArgs e)
		{
			var tmode = (AlignTimebaseMode) _timebaseDacMode.Value;

			this.ParentControl.SafeBeginInvoke(new MethodInvoker(() =>
			                                                     {
				                                                     UpdateTimebase(tmode);
			                                                     }));
		}

		/// <summary>
		/// Cal maps to "[Calibrated]" and User to "[User]"; any other mode leaves the text empty.
		/// </summary>
		private void UpdateTimebase(AlignTimebaseMode tmode)
		{
			//Update SoftkeyInfo indicator text
			var displayText = "";
			switch (tmode)
			{
				case AlignTimebaseMode.Cal:
					displayText = "[Calibrated]";
					break;
				case AlignTimebaseMode.User:
					displayText = "[User]";
					break;
			}

			var softKeyButton = _timebaseDAC.SoftKey as BranchButton;
			if (softKeyButton != null) softKeyButton.IndirectText = displayText;
		}


		/// <summary>
		/// Runs whenever this panel becomes the active context, so the indicators are rebuilt from
		/// the current parameter values even when no change event reached this panel.
		/// </summary>
		private void OnActiveContext(object sender, EventArgs e)
		{
			//Refresh status text in case the user went to another softpanel and changed the alignment on the instrument frontpanel
			UpdateAlign((AutoAlignType) _alignType.Value, (AutoAlignMode) _alignMode.Value);
			UpdateTimebase((AlignTimebaseMode)_timebaseDacMode.Value);
		}
		#endregion
	}
}

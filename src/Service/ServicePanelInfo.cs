/*
 * Builds two service-mode soft panels: a service menu whose keys open sub-panels or launch an
 * external recorder tool, and a sliders panel whose keys open process windows. The service panel's
 * constructor creates every key in Initialize first and only then narrows visibility by license
 * and model checks, so those checks depend on the keys already existing. Most key visibility comes
 * from boolean entries in the system platform database. A click either switches the parent
 * SoftPanelContainer to another panel type or relies on a BranchContext set on the key. The
 * sliders panel's seven keys share one configuration, and each forwards its click to a
 * ProcessProvider.Instance method.
 */
using System;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using System.IO;

using Agilent.SA.Utils;
using Agilent.Cdf.Api;using Agilent.Cdf.Api.Hardware;
using Agilent.SA;
using Agilent.SA.Application;
using Agilent.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.AppCommon;
using Agilent.SA.UserUtil;
using Agilent.SA.InternalSource.CalSource;
using Agilent.SA.SwpApp;
using Agilent.SA.AppMetadata;
using Agilent.SA.Bandwidth;
using Agilent.SA.ServiceMode;
using Agilent.SA.MeasApp;
using Agilent.SA.ExternalCal;
using Agilent.SA.WebInterface;
using Agilent.SA.DataAccess;
using Agilent.SA.Authentication;
using Agilent.Dac.Api;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Define the soft panel containing all other children panels
    /// </summary>
    internal sealed class ServicePanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Create the service panel and its keys.
        /// </summary>
        public ServicePanelInfo(IDataDictionary data)
            : base(data)
        {
            m_data = data;

            // Initialize must run before the two checks below, because they read _nulling and
            // _rfpreselector, which are null until Initialize assigns them; the checks can only
            // hide keys that Initialize made visible.
            Initialize();
            CheckNullingBtn();
            CheckRFPreselector();
        }

        /// <summary>
        /// Feature names checked with IsAnyFeatureLicensed, so holding either license is enough;
        /// used both when the panel is built and again on each Nulling click.
        /// </summary>
        private string[] NullingLicList = new string[] { "LoNulling", "ImNulling" };


        /// <summary>
        /// Hides the RF Preselector key unless the licensed model number begins with "N9038"; a
        /// model such as "N9038B" keeps the key, while any other prefix hides it.
        /// </summary>
        private void CheckRFPreselector()
        {
            LicenseHandlerInterfaces.ILicenseHandler plicenseHandler = LicenseHandlerInterfaces.LicenseHandlerHelper.GetLicenseHandler();
            string pModelNumber = plicenseHandler.GetModelNumber();
            if (!pModelNumber.StartsWith("N9038"))
            {
                _rfpreselector.Visible = false;
            }
        }

        /// <summary>
        /// Connect events.
        /// </summary>
        protected override void ConnectEvents()
        {
            // No panel-specific subscriptions are made here; key clicks are assigned directly in
            // Initialize, so this only keeps the base behaviour.
            base.ConnectEvents();
        }

        /// <summary>
        /// Disconnect events.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
        }

        /// <summary>
        /// Initialize the panel and its keys
        /// </summary>
        private void Initialize()
        {
            // The title comes from the resource catalog, while the key labels below are literal
            // strings.
            Title = ResourceCatalog.SoftpanelResources.ServiceTitle;
            Name = typeof(ServicePanelInfo).Name;

            _timeBase = SoftKeyInfoFactory.CreateInstance(_timeBase);
            _timeBase.Name = "_timebase";
            _timeBase.ButtonStyle = BranchStyle.LargeStyle;
            _timeBase.LabelText1 = "Timebase";
            // Contains is tested before the cast, and && short-circuits, so a missing entry hides
            // the key instead of failing the lookup; a present entry must hold a bool for the cast
            // to succeed.
            _timeBase.Visible = IoUtils.SystemPlatformDatabase.Contains("TimeBaseDACAvailable") &&
                                (bool)IoUtils.SystemPlatformDatabase["TimeBaseDACAvailable"];
            this.Add(_timeBase);

            _corrections = SoftKeyInfoFactory.CreateInstance(_corrections);
            _corrections.Name = "_corrections";
            _corrections.ButtonStyle = BranchStyle.LargeStyle;
            _corrections.LabelText1 = "Corrections";
            _corrections.Visible = IoUtils.SystemPlatformDatabase.Contains("CorrectionDataControlEnabled") &&
                                    (bool)IoUtils.SystemPlatformDatabase["CorrectionDataControlEnabled"];
            this.Add(_corrections);

            // Lock Functions and LO Control read the same "LoBandLockAvail" flag, so they are
            // always shown or hidden together.
            _lockFunctions = SoftKeyInfoFactory.CreateInstance(_lockFunctions);
            _lockFunctions.Name = "_lockFunctions";
            _lockFunctions.ButtonStyle = BranchStyle.SmallStyle;
            _lockFunctions.LabelText1 = "Lock";
            _lockFunctions.LabelText2 = "Functions";
            _lockFunctions.Visible = IoUtils.SystemPlatformDatabase.Contains("LoBandLockAvail") &&
                                     (bool)IoUtils.SystemPlatformDatabase["LoBandLockAvail"];
            this.Add(_lockFunctions);

            _loControl = SoftKeyInfoFactory.CreateInstance(_loControl);
            _loControl.Name = "_loControl";
            _loControl.ButtonStyle = BranchStyle.SmallStyle;
            _loControl.LabelText1 = "LO";
            _loControl.LabelText2 = "Control";
            // LO Control opens its panel through BranchContext, so unlike Timebase or Align it
            // gets no Click handler at the end of Initialize.
            _loControl.BranchContext = new SoftPanelActivationInfo(typeof(LOControlPanelInfo));
            _loControl.Visible = (
                IoUtils.SystemPlatformDatabase.Contains("LoBandLockAvail")
                && (bool)IoUtils.SystemPlatformDatabase["LoBandLockAvail"]);
            this.Add(_loControl);

            _align = SoftKeyInfoFactory.CreateInstance(_align);
            _align.Name = "_align";
            _align.ButtonStyle = BranchStyle.LargeStyle;
            _align.LabelText1 = "Align";
            this.Add(_align);

            _nulling = SoftKeyInfoFactory.CreateInstance(_nulling);
            _nulling.Name = "_nulling";
            _nulling.ButtonStyle = BranchStyle.LargeStyle;
            _nulling.LabelText1 = "Nulling";
            // Both the IM and LO nulling flags must be present and true; CheckNullingBtn later
            // also requires a nulling license, so the key shows only when both flags hold and at
            // least one license is present.
            _nulling.Visible = (
                IoUtils.SystemPlatformDatabase.Contains("IMNullingAvailable")
                && (bool)IoUtils.SystemPlatformDatabase["IMNullingAvailable"]
                && IoUtils.SystemPlatformDatabase.Contains("LONullingAvailable")
                && (bool)IoUtils.SystemPlatformDatabase["LONullingAvailable"]);
            this.Add(_nulling);

            // Keys added after this point are grouped after a page break in the panel.
            AddPageBreak();

            // Align and Diagnostics get no visibility condition here, so they keep the factory
            // default.
            _diagnostics = SoftKeyInfoFactory.CreateInstance(_diagnostics);
            _diagnostics.Name = "_diagnostics";
            _diagnostics.ButtonStyle = BranchStyle.LargeStyle;
            _diagnostics.LabelText1 = "Diagnostics";
            this.Add(_diagnostics);


            // Visibility is left to CheckRFPreselector, which runs after Initialize and hides this
            // key for other model numbers.
            _rfpreselector = SoftKeyInfoFactory.CreateInstance(_rfpreselector);
            _rfpreselector.Name = "_rfpreselector";
            _rfpreselector.ButtonStyle = BranchStyle.LargeStyle;
            _rfpreselector.LabelText1 = "RF Preselector";
            _rfpreselector.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselectorServicePanelInfo));
            this.Add(_rfpreselector);

            _dataAcqCtrl = SoftKeyInfoFactory.CreateInstance(_dataAcqCtrl);
            _dataAcqCtrl.Name = "_dataAcqCtrl";
            _dataAcqCtrl.ButtonStyle = BranchStyle.SmallStyle;
            _dataAcqCtrl.LabelText1 = "Data Acq";
            _dataAcqCtrl.LabelText2 = "Control";
            _dataAcqCtrl.BranchContext = new SoftPanelActivationInfo(typeof(DataAcqControlPanelInfo));
            _dataAcqCtrl.Visible =(IoUtils.SystemPlatformDatabase.Contains("DirectADCControlEnabled") &&
                                (bool)IoUtils.SystemPlatformDatabase["DirectADCControlEnabled"]);
            this.Add(_dataAcqCtrl);

            // LISNLicense is already set when this runs, because field initializers execute before
            // any constructor body; without the license, _auxIOControl stays null and a blank key
            // takes its place in the layout.
            if (LISNLicense)
            {
                _auxIOControl = SoftKeyInfoFactory.CreateInstance(_auxIOControl);
                _auxIOControl.Name = "_auxIOControl";
                _auxIOControl.ButtonStyle = BranchStyle.SmallStyle;
                _auxIOControl.LabelText1 = "AUX I/O";
                _auxIOControl.LabelText2 = "Control";
                _auxIOControl.BranchContext = new SoftPanelActivationInfo(typeof(AuxIoControlPanelInfo));
                this.Add(_auxIOControl);
            }
            else
            {
                AddBlankKey();
            }

            _measRecorder = SoftKeyInfoFactory.CreateInstance(_measRecorder);
            _measRecorder.ButtonStyle = ImmediateActionStyle.SmallStyle;
            _measRecorder.Enabled = true;  //The button is enable always
            _measRecorder.Name = "_measRecorder";
            _measRecorder.LabelText1 = "Measurement";
            _measRecorder.LabelText2 = "Recorder";
            _measRecorder.Click = new EventHandler(OnMeasRecorderClick);
            // Shown only when launching external programs is allowed, since its click starts a
            // separate executable.
            _measRecorder.Visible = LicenseUtil.IsLaunchingProgramsAllowed;
            this.Add(_measRecorder);

            // Handlers are attached after every key exists; keys that carry a BranchContext are
            // not listed here.
            _timeBase.Click = OnTimeBase;
            _corrections.Click = OnCorrections;
            _lockFunctions.Click = OnLockFunctions;
            _align.Click = OnAlign;
            _nulling.Click = OnNulling;
            _diagnostics.Click = OnDiagnostics;
        }

        /// <summary>
        /// Switch to timebase panel
        /// </summary>
        private void OnTimeBase(object sender, EventArgs e)
        {
            // Each switch handler only acts when the panel is hosted in a SoftPanelContainer;
            // otherwise the cast yields null and the click does nothing.
            SoftPanelContainer panel = ParentControl as SoftPanelContainer;
            if (panel != null)
            {
                panel.SetContext(new SoftPanelActivationInfo(typeof(TimebasePanelInfo)));
            }
        }

        /// <summary>
        /// Switch to Correction panel
        /// </summary>
        private void OnCorrections(object sender, EventArgs e)
        {
            SoftPanelContainer panel = ParentControl as SoftPanelContainer;
            if (panel != null)
            {
                panel.SetContext(new SoftPanelActivationInfo(typeof(CorrectionsPanelInfo)));
            }
        }

        /// <summary>
        /// Switch to LockFunctions panel
        /// </summary>
        private void OnLockFunctions(object sender, EventArgs e)
        {
            SoftPanelContainer panel = ParentControl as SoftPanelContainer;
            if (panel != null)
            {
                panel.SetContext(new SoftPanelActivationInfo(typeof(LockFunctionsPanelInfo)));
            }
        }

        /// <summary>
        /// Switch to Align panel
        /// </summary>
        private void OnAlign(object sender, EventArgs e)
        {
            SoftPanelContainer panel = ParentControl as SoftPanelContainer;
            if (panel != null)
            {
                panel.SetContext(new SoftPanelActivationInfo(typeof(ServiceAlignPanelInfo)));
            }
        }

        /// <summary>
        /// Runs after Initialize, so it can only hide the key; with both platform flags true and
        /// only "ImNulling" licensed, the key stays visible.
        /// </summary>
        private void CheckNullingBtn()
        {
            if (!LicenseUtil.IsAnyFeatureLicensed(NullingLicList))
            {
                _nulling.Visible = false;
            }
         }

        private void OnNulling(object sender, EventArgs e)
        {
           // A hidden key ignores clicks, so the platform flags and license check from
           // construction still apply.
           if (_nulling.Visible == false)
              {
                return;
              }

            // The license is checked again at click time, so the panel opens only if a nulling
            // feature is still licensed.
            if (LicenseUtil.IsAnyFeatureLicensed(NullingLicList))
            {
                SoftPanelContainer panel = ParentControl as SoftPanelContainer;
                if (panel != null)
                  {
                    panel.SetContext(new SoftPanelActivationInfo(typeof(NullingPanelInfo)));
                  }
            }
        }

        /// <summary>
        /// Switch to Diag Panel
        /// </summary>
        private void OnDiagnostics(object sender, EventArgs e)
        {
            SoftPanelContainer panel = ParentControl as SoftPanelContainer;
            if (panel != null)
            {
                panel.SetContext(new SoftPanelActivationInfo(typeof(ServiceDiagPanelInfo)));
            }
            
        }

        /// <summary>
        /// Launch the Measurement Recorder tool.
        /// </summary>
        private void OnMeasRecorderClick(object sender, EventArgs args)
        {
            // The relative path is resolved against the process's current working directory, so
            // the tool is found only when that directory holds the tools folder; if the file is
            // missing the click silently does nothing.
            const string XRAY_RECORDER = @".\tools\MeasRecorder\XRayRecorder.exe";
            if (File.Exists(XRAY_RECORDER))
            {
                Process.Start(XRAY_RECORDER);
            }
        }

        /// <summary>
        /// Switches the parent container to the AUX I/O control panel, the same target as the key's
        /// BranchContext.
        /// </summary>
        private void OnAUXIOControl(object sender, EventArgs args)
        {
            SoftPanelContainer panel = ParentControl as SoftPanelContainer;
            if (panel != null)
            {
                panel.SetContext(new SoftPanelActivationInfo(typeof(AuxIoControlPanelInfo)));

            }
        }

        private IBranchSoftKeyInfo _timeBase;
        private IBranchSoftKeyInfo _corrections;
        private IBranchSoftKeyInfo _lockFunctions;
        private IBranchSoftKeyInfo _loControl;
        private IBranchSoftKeyInfo _align;
        private IBranchSoftKeyInfo _nulling;
        private IBranchSoftKeyInfo _diagnostics;
        private IBranchSoftKeyInfo _rfpreselector;
        private IBranchSoftKeyInfo _dataAcqCtrl;
        private IBranchSoftKeyInfo _auxIOControl;
        private IImmediateActionSoftKeyInfo _measRecorder;
        private IDataDictionary m_data;
        /// <summary>
        /// Evaluated once, when the panel object is created, so a license change afterwards does
        /// not add or remove the AUX I/O key.
        /// </summary>
        private bool LISNLicense = LicenseUtil.IsFeatureLicensed("LISNLicense");

    }

    /// <summary>
    /// Soft panel with keys that open the slider tools
    /// </summary>
     class SlidersPanelInfo : SoftPanelInfo
     {
        /// <summary>
        /// Unlike the service panel, all keys here are unconditionally visible, so no license or
        /// platform checks follow Initialize.
        /// </summary>
        public SlidersPanelInfo(IDataDictionary data) : base(data)
        {

            Initialize();
        }

        /// <summary>
        /// Initialize the panel and its keys
        /// </summary>
        private void Initialize()
        {
            Title = "Sliders";
            Name = typeof(SlidersPanelInfo).Name;

            // All seven keys are created before any is configured or added, so each field is
            // non-null by the time its properties are set.
            _referenceKey = SoftKeyInfoFactory.CreateInstance(_referenceKey);
            _calSignalsKey = SoftKeyInfoFactory.CreateInstance(_calSignalsKey);
            _loKey = SoftKeyInfoFactory.CreateInstance(_loKey);
            _aifKey = SoftKeyInfoFactory.CreateInstance(_aifKey);
            _difKey = SoftKeyInfoFactory.CreateInstance(_difKey);
            _fecKey = SoftKeyInfoFactory.CreateInstance(_fecKey);
            _ytfKey = SoftKeyInfoFactory.CreateInstance(_ytfKey);


            // Every slider key shares this configuration: error-state style, enabled but not
            // user-enabled, unselected, visible, help context -1 and ButtonData false; only the
            // name, label and handler differ.
            _referenceKey.ButtonStyle = ImmediateActionStyle.ErrorStateStyle;
            _referenceKey.Enabled = true;
            _referenceKey.HelpContext = -1;
            _referenceKey.KeyState = SoftKeyStates.Unselected;
            _referenceKey.Name = "_referenceKey";
            _referenceKey.UserEnabled = false;
            _referenceKey.Visible = true;
            _referenceKey.LabelText1 = "Reference...";
            _referenceKey.ButtonData = false;
            // Handlers are attached with +=, unlike the service panel's keys, which have their
            // Click assigned.
            _referenceKey.Click += OnReferenceClick;

            _calSignalsKey.ButtonStyle = ImmediateActionStyle.ErrorStateStyle;
            _calSignalsKey.Enabled = true;
            _calSignalsKey.HelpContext = -1;
            _calSignalsKey.KeyState = SoftKeyStates.Unselected;
            _calSignalsKey.Name = "_calSignalsKey";
            _calSignalsKey.UserEnabled = false;
            _calSignalsKey.Visible = true;
            _calSignalsKey.LabelText1 = "Signal...";
            _calSignalsKey.ButtonData = false;
            _calSignalsKey.Click += OnCalSingalsClick;

            _loKey.ButtonStyle = ImmediateActionStyle.ErrorStateStyle;
            _loKey.Enabled = true;
            _loKey.HelpContext = -1;
            _loKey.KeyState = SoftKeyStates.Unselected;
            _loKey.Name = "_loKey";
            _loKey.UserEnabled = false;
            _loKey.Visible = true;
            _loKey.LabelText1 = "LO...";
            _loKey.ButtonData = false;
            _loKey.Click += OnLOClick;

            _aifKey.ButtonStyle = ImmediateActionStyle.ErrorStateStyle;
            _aifKey.Enabled = true;
            _aifKey.HelpContext = -1;
            _aifKey.KeyState = SoftKeyStates.Unselected;
            _aifKey.Name = "_aifKey";
            _aifKey.UserEnabled = false;
            _aifKey.Visible = true;
            _aifKey.LabelText1 = "AIF...";
            _aifKey.ButtonData = false;
            _aifKey.Click += OnAifClick;

            _difKey.ButtonStyle = ImmediateActionStyle.ErrorStateStyle;
            _difKey.Enabled = true;
            _difKey.HelpContext = -1;
            _difKey.KeyState = SoftKeyStates.Unselected;
            _difKey.Name = "_difKey";
            _difKey.UserEnabled = false;
            _difKey.Visible = true;
            _difKey.LabelText1 = "DIF...";
            _difKey.ButtonData = false;
            _difKey.Click += OnDifClick;

            _fecKey.ButtonStyle = ImmediateActionStyle.ErrorStateStyle;
            _fecKey.Enabled = true;
            _fecKey.HelpContext = -1;
            _fecKey.KeyState = SoftKeyStates.Unselected;
            _fecKey.Name = "_fecKey";
            _fecKey.UserEnabled = false;
            _fecKey.Visible = true;
            _fecKey.LabelText1 = "FEC...";
            _fecKey.ButtonData = false;
            _fecKey.Click += OnFecClick;

            _ytfKey.ButtonStyle = ImmediateActionStyle.ErrorStateStyle;
            _ytfKey.Enabled = true;
            _ytfKey.HelpContext = -1;
            _ytfKey.KeyState = SoftKeyStates.Unselected;
            _ytfKey.Name = "_ytfKey";
            _ytfKey.UserEnabled = false;
            _ytfKey.Visible = true;
            _ytfKey.LabelText1 = "YTF...";
            _ytfKey.ButtonData = false;
            _ytfKey.Click += OnYtfClick;

            // Keys are added in this sequence, after all are fully configured.
            Add(_referenceKey);
            Add(_calSignalsKey);
            Add(_loKey);
            Add(_aifKey);
            Add(_difKey);
            Add(_fecKey);
            Add(_ytfKey);
        }

        /// <summary>
        /// Gets called when Reference soft key is clicked
        /// </summary>
        private void OnReferenceClick(object sender, EventArgs e)
        {
            // Each slider handler only forwards to the shared ProcessProvider instance; which
            // window opens is decided there.
            ProcessProvider.Instance.ShowReference();
        }

        /// <summary>
        /// Gets called when Signal soft key is clicked
        /// </summary>
        private void OnCalSingalsClick(object sender, EventArgs e)
        {
            // The key labelled "Signal..." opens ShowLOSignal.
            ProcessProvider.Instance.ShowLOSignal();
        }

        /// <summary>
        /// Gets called when LO soft key is clicked
        /// </summary>
        private void OnLOClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowLOProcess();
        }

        private void OnAifClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowAIFProcess();
        }

        private void OnDifClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowDIFProcess();
        }

        private void OnFecClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowFECProcess();
        }
        private void OnYtfClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowYTFProcess();
        }

        /// <summary>
        /// Created and configured once in Initialize and kept for the life of the panel.
        /// </summary>
        private IImmediateActionSoftKeyInfo _referenceKey;
        private IImmediateActionSoftKeyInfo _calSignalsKey;
        private IImmediateActionSoftKeyInfo _loKey;
        private IImmediateActionSoftKeyInfo _aifKey;
        private IImmediateActionSoftKeyInfo _difKey;
        private IImmediateActionSoftKeyInfo _fecKey;
        private IImmediateActionSoftKeyInfo _ytfKey;

    }
}

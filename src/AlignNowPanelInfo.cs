/*
 * Builds the Align Now soft panel, whose keys start instrument alignments. The key set depends on
 * the platform database, on licenses and on the product family. The constructor runs Initialize,
 * which reads the platform flags, creates and adds the keys, and sets the shared references that
 * name whichever variant was built. Initialize must finish before the service lookups that depend
 * on the internal-source flag. ConnectEvents and DisconnectEvents attach and detach the
 * source-type and external-mixer-ready handlers as a pair. Those handlers post label and
 * enable-state updates to the UI thread.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Application.ResourceCatalog.files.Common;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MessageCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;
using Xsa.Presentation;
using Keysight.Ccl.Api;

namespace Agilent.SA.IACUI
{
    partial class AlignNowPanelInfo:SoftPanelInfo
    {
        /// <summary>
        /// The base constructor runs first and receives the data dictionary. The rest of the panel
        /// reads that dictionary for the external mixer ready flag.
        /// </summary>
        public AlignNowPanelInfo(IDataDictionary data)
            : base(data)
        {
            // Initialize has to run before the service lookups below, because it sets
            // _hasInternalSource from the platform database. If the order were reversed, the flag
            // would still be false and the internal source control would never be fetched.
            Initialize();

            // This service is handed to every SoftPanelAlignmentExecutor that StartAlignment
            // creates.
            _alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
            if (_hasInternalSource)
                _internalSourceControl = InstrumentServiceProvider.GetService<IInternalSourceCtrl>();
        }

        /// <summary>
        /// Subscribe to events here.
        /// </summary>
        protected override void ConnectEvents()
        {
            // The base subscriptions are made first; this panel's own handlers are added after
            // them.
            base.ConnectEvents();

            // _nowAlignSourceType is assigned only in the internal-source branch of Initialize, so
            // on other platforms it stays null and this block is skipped.
            if (_nowAlignSourceType != null)
            {
                _nowAlignSourceType.AfterValueChanged += OnSourceTypeValueChanged;
                // The label is synced to the current type right away, so the branch key never
                // keeps its initial Full text when the parameter holds another value.
                UpdateSourceAlignType((AlignSourceNowType)_nowAlignSourceType.Value);
            }
            if (_emLicensed)
            {
                // The parameter is looked up lazily and cached, so later connect and disconnect
                // cycles use the same object.
                if (_extMixerReady == null)
                    _extMixerReady = _dataDictionary["External Mixer Ready"] as IBooleanParameter;

                if (_extMixerReady != null && _onExternalMixerReady != null)
                {
                    // The enable state is refreshed before subscribing, which covers any readiness
                    // change made while the panel was disconnected.
                    UpdateExtMixVisibility();
                    // The cached delegate field is used, not a new method group, so the later -=
                    // removes exactly this subscription.
                    _extMixerReady.AfterValueChanged += _onExternalMixerReady;
                }
            }
        }

        /// <summary>
        /// Unsubscribe from events here.
        /// </summary>
        protected override void DisconnectEvents()
        {
            // This mirrors ConnectEvents: each handler added there is removed here under the same
            // null and license guards.
            base.DisconnectEvents();

            if (_nowAlignSourceType != null)
            {
                _nowAlignSourceType.AfterValueChanged -= OnSourceTypeValueChanged;
            }
            if (_emLicensed && _extMixerReady != null && _onExternalMixerReady != null)
                _extMixerReady.AfterValueChanged -= _onExternalMixerReady;

        }

        /// <summary>
        /// The keys are built from two platform-database flags. Without an internal source, the
        /// plain All, All But RF and RF keys are added. With an internal source and alerts,
        /// confirming keys are added. With an internal source and no alerts, only the plain Source
        /// key is added. In every case an IF key may follow, and the external mixer key is added
        /// when licensed.
        /// </summary>
        private void Initialize()
        {
            Title = SoftpanelResources.AlignNowTitle;
            Name = typeof (AlignNowPanelInfo).Name;
            HelpContext = (int)SoftpanelHelpId.SPnet_AlignNow;

            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            // "SignalSourceAvailable" and "AlignSourceWithAlert" are cast straight to bool. A
            // missing key yields null from the Hashtable, and unboxing that null throws, so both
            // entries must be present.
            var platformDb = systemDataService.DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
            _hasInternalSource = (bool)platformDb["SignalSourceAvailable"];
            bool alignSourceWithAlert = (bool)platformDb["AlignSourceWithAlert"];

            if (!_hasInternalSource)
            {
                // The field is still null when it is passed in. The factory returns the instance,
                // which is stored back into the same field.
                _alignAllNowWithoutAlert = SoftKeyInfoFactory.CreateInstance(_alignAllNowWithoutAlert);
                // The help contexts 2012, 2013 and 2014 match those of the alert variants below,
                // so both styles of key open the same help topic.
                _alignAllNowWithoutAlert.HelpContext = 2012;
                _alignAllNowWithoutAlert.Name = "_alignAll";
                _alignAllNowWithoutAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                _alignAllNowWithoutAlert.KeyState = SoftKeyStates.StateBase;

                _alignAllNowWithoutAlert.SetMultilineLabels(SoftpanelResources.All);
                _alignAllNowWithoutAlert.Click = OnAlignAll;
                Add(_alignAllNowWithoutAlert);
                // _alignAll holds whichever variant was built, plain or alert, so the rest of the
                // class can use one reference in both modes.
                _alignAll = _alignAllNowWithoutAlert;

                _alignAllButRFNowWithoutAlert = SoftKeyInfoFactory.CreateInstance(_alignAllButRFNowWithoutAlert);
                _alignAllButRFNowWithoutAlert.HelpContext = 2013;
                _alignAllButRFNowWithoutAlert.Name = "_alignAllButRF";
                _alignAllButRFNowWithoutAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                _alignAllButRFNowWithoutAlert.KeyState = SoftKeyStates.StateBase;

                _alignAllButRFNowWithoutAlert.SetMultilineLabels(SoftpanelResources.AllButRF);
                _alignAllButRFNowWithoutAlert.Click = OnAlignNRF;
                Add(_alignAllButRFNowWithoutAlert);
                _alignAllButRF = _alignAllButRFNowWithoutAlert;

                _alignRFWithoutAlert = SoftKeyInfoFactory.CreateInstance(_alignRFWithoutAlert);
                _alignRFWithoutAlert.HelpContext = 2014;
                _alignRFWithoutAlert.Name = "_alignRF";
                _alignRFWithoutAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                _alignRFWithoutAlert.KeyState = SoftKeyStates.StateBase;

                _alignRFWithoutAlert.SetMultilineLabels(SoftpanelResources.RF);
                _alignRFWithoutAlert.Click = OnAlignRF;
                Add(_alignRFWithoutAlert);
                _alignRF = _alignRFWithoutAlert;
                
                // Align IF is driven by a license status as well as a platform requirement
                if ((LicenseUtil.InstrumentSupportsInternalSource) && (platformDb.SafeGet("WBDIF Shifted IF BW Range", new double[0][]).Length > 0))
                {
                    // The IF key is added only when the license check passes and the platform
                    // lists at least one shifted IF bandwidth range. An empty list, as with the
                    // empty-array default, leaves the key out.
                    _alignIFWithoutAlert = SoftKeyInfoFactory.CreateInstance(_alignIFWithoutAlert);
                    _alignIFWithoutAlert.HelpContext = 50040;
                    _alignIFWithoutAlert.Name = "_alignIF";
                    _alignIFWithoutAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                    _alignIFWithoutAlert.KeyState = SoftKeyStates.StateBase;

                    _alignIFWithoutAlert.SetMultilineLabels(SoftpanelResources.IFTitle);
                    // Position 5 places IF after the keys added by default placement. The alert
                    // branch uses the same slot.
                    _alignIFWithoutAlert.Position = 5;
                    _alignIFWithoutAlert.Click = OnAlignIF;
                    Add(_alignIFWithoutAlert);
                    _alignIF = _alignIFWithoutAlert;

                }
            }
            else
            {
                if (alignSourceWithAlert)
                {
                    // The confirmation text is built once and shared by every alert key below. The
                    // empty AppendLine calls put a blank line after the source lines and another
                    // before the proceed-or-cancel line.
                    ISAResourceManagerFactory rm = InstrumentServiceProvider.GetService<ISAResourceManagerFactory>();
                    ISAResourceManager baseManager = rm.GetResourceManager("BaseInstrument");
                    var sb = new StringBuilder();
                    sb.AppendLine(baseManager.GetMessage("SystemApp.Alignments_Source_Msg1"));
                    sb.AppendLine(baseManager.GetMessage("SystemApp.Alignments_Source_Msg2"));
                    sb.AppendLine();
                    sb.AppendLine(baseManager.GetMessage("SystemApp.Alignments_DoNotPowerCycle_Msg1"));
                    sb.AppendLine(baseManager.GetMessage("SystemApp.Alignments_DoNotPowerCycle_Msg2"));
                    sb.AppendLine(baseManager.GetMessage("SystemApp.Alignments_AreYouSure_Msg"));
                    sb.AppendLine();
                    sb.AppendLine(baseManager.GetMessage("SystemApp.Alignments_ProceedOrCancel_Msg"));

                    _alignAllWithAlert = SoftKeyInfoFactory.CreateInstance(_alignAllWithAlert);
                    _alignAllWithAlert.HelpContext = 2012;
                    _alignAllWithAlert.Name = "_alignAll";
                    _alignAllWithAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                    _alignAllWithAlert.KeyState = SoftKeyStates.StateBase;

                    _alignAllWithAlert.SetMultilineLabels(SoftpanelResources.All);
                    _alignAllWithAlert.Click = OnAlignAll;
                    _alignAllWithAlert.MsgBoxCaption = baseManager.GetMessage("SystemApp.Alignments_All_Title");
                    // Each alert key gets the same body text but its own caption, and OK/Cancel
                    // buttons so the user can decline.
                    _alignAllWithAlert.MsgBoxMessage = sb.ToString();
                    _alignAllWithAlert.MsgBoxButtons = MessageBoxButtons.OKCancel;
                    Add(_alignAllWithAlert);
                    _alignAll = _alignAllWithAlert;




                    // the following is a band aid fix, as we want to make the panel change to the new Keysight style without a rev to the presentation library
                    var xsaConfiguration = InstrumentServiceProvider.GetService<IxSAConfiguration>();
                    // A missing configuration service counts as a non-IQD family, so those
                    // instruments get the All But RF and RF keys. Only the IQD signal analyzer
                    // family gets the single Receiver key instead.
                    if (xsaConfiguration == null || (Keysight.SA.InstConfInterfaces.ProductFamilyEnum.IQDSignalAnalyzer != xsaConfiguration.CurrentFamilyConfigName))
                    {
                        _alignAllButRFWithAlert = SoftKeyInfoFactory.CreateInstance(_alignAllButRFWithAlert);
                        _alignAllButRFWithAlert.HelpContext = 2013;
                        _alignAllButRFWithAlert.Name = "_alignAllButRF";
                        _alignAllButRFWithAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                        _alignAllButRFWithAlert.KeyState = SoftKeyStates.StateBase;

                        _alignAllButRFWithAlert.SetMultilineLabels(SoftpanelResources.AllButRF);
                        _alignAllButRFWithAlert.Click = OnAlignNRF;
                        _alignAllButRFWithAlert.MsgBoxCaption = baseManager.GetMessage("SystemApp.Alignments_AllButRF_Title");
                        _alignAllButRFWithAlert.MsgBoxMessage = sb.ToString();
                        _alignAllButRFWithAlert.MsgBoxButtons = MessageBoxButtons.OKCancel;
                        Add(_alignAllButRFWithAlert);
                        _alignAllButRF = _alignAllButRFWithAlert;

                        _alignRFWithAlert = SoftKeyInfoFactory.CreateInstance(_alignRFWithAlert);
                        _alignRFWithAlert.HelpContext = 2014;
                        _alignRFWithAlert.Name = "_alignRF";
                        _alignRFWithAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                        _alignRFWithAlert.KeyState = SoftKeyStates.StateBase;

                        _alignRFWithAlert.SetMultilineLabels(SoftpanelResources.RF);
                        _alignRFWithAlert.Click = OnAlignRF;
                        _alignRFWithAlert.MsgBoxCaption = baseManager.GetMessage("SystemApp.Alignments_RF_Title");
                        _alignRFWithAlert.MsgBoxMessage = sb.ToString();
                        _alignRFWithAlert.MsgBoxButtons = MessageBoxButtons.OKCancel;
                        Add(_alignRFWithAlert);
                        _alignRF = _alignRFWithAlert;
                    }
                    else
                    {
                        // This Receiver key replaces both the RF and the All But RF keys. It
                        // leaves _alignRF and _alignAllButRF unset on this path.
                        _alignReceiverWithAlert = SoftKeyInfoFactory.CreateInstance(_alignReceiverWithAlert);
                        _alignReceiverWithAlert.HelpContext = 2015;
                        _alignReceiverWithAlert.Name = "_alignReceiver";
                        _alignReceiverWithAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                        _alignReceiverWithAlert.KeyState = SoftKeyStates.StateBase;

                        _alignReceiverWithAlert.SetMultilineLabels(SoftpanelResources.Receiver);
                        _alignReceiverWithAlert.Click = OnAlignReceiver;
                        _alignReceiverWithAlert.MsgBoxCaption = baseManager.GetMessage("SystemApp.Alignments_Receiver_Title");
                        _alignReceiverWithAlert.MsgBoxMessage = sb.ToString();
                        _alignReceiverWithAlert.MsgBoxButtons = MessageBoxButtons.OKCancel;
                        Add(_alignReceiverWithAlert);
                        _alignReceiver = _alignReceiverWithAlert;
                    }

                    // The Source key goes to fixed position 4. UserEnabled is false while Enabled
                    // and Visible are true.
                    _alignSourceNowWithAlert = SoftKeyInfoFactory.CreateInstance(_alignSourceNowWithAlert);
                    _alignSourceNowWithAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                    _alignSourceNowWithAlert.SetMultilineLabels(SoftpanelResources.Source);
                    _alignSourceNowWithAlert.Position = 4;
                    _alignSourceNowWithAlert.Enabled = true;
                    _alignSourceNowWithAlert.KeyState = SoftKeyStates.StateBase;
                    _alignSourceNowWithAlert.Name = "_alignSourceNow";
                    _alignSourceNowWithAlert.UserEnabled = false;
                    _alignSourceNowWithAlert.Visible = true;
                    _alignSourceNowWithAlert.Click = OnAlignSource;
                    _alignSourceNowWithAlert.HelpContext = 3652;
                    _alignSourceNowWithAlert.MsgBoxCaption = baseManager.GetMessage("SystemApp.Alignments_Source_Title");
                    _alignSourceNowWithAlert.MsgBoxMessage = sb.ToString();
                    _alignSourceNowWithAlert.MsgBoxButtons = MessageBoxButtons.OKCancel;
                    Add(_alignSourceNowWithAlert);
                    _alignSourceNow = _alignSourceNowWithAlert;


                    // Align IF is driven by a license status as well as a platform requirement
                    if ((LicenseUtil.InstrumentSupportsInternalSource) && (platformDb.SafeGet("WBDIF Shifted IF BW Range", new double[0][]).Length > 0))
                    {
                        _alignIFWithAlert = SoftKeyInfoFactory.CreateInstance(_alignIFWithAlert);
                        _alignIFWithAlert.HelpContext = 50040;
                        _alignIFWithAlert.Name = "_alignIF";

                        _alignIFWithAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                        _alignIFWithAlert.KeyState = SoftKeyStates.StateBase;

                        _alignIFWithAlert.SetMultilineLabels(SoftpanelResources.IFTitle);
                        _alignIFWithAlert.Position = 5;
                        _alignIFWithAlert.Click = OnAlignIF;
                        _alignIFWithAlert.MsgBoxCaption = baseManager.GetMessage("SystemApp.Alignments_IF_Title");
                        _alignIFWithAlert.MsgBoxMessage = sb.ToString();
                        _alignIFWithAlert.MsgBoxButtons = MessageBoxButtons.OKCancel;
                        Add(_alignIFWithAlert);
                        _alignIF = _alignIFWithAlert;
                    }

                }
                else
                {

                    // This is the no-alert Source key. It is set up like the alert version except
                    // that it has no message box, so pressing it calls OnAlignSource directly.
                    _alignSourceNowWithoutAlert = SoftKeyInfoFactory.CreateInstance(_alignSourceNowWithoutAlert);
                    _alignSourceNowWithoutAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                    _alignSourceNowWithoutAlert.SetMultilineLabels(SoftpanelResources.Source);
                    _alignSourceNowWithoutAlert.Position = 4;
                    _alignSourceNowWithoutAlert.Enabled = true;
                    _alignSourceNowWithoutAlert.KeyState = SoftKeyStates.StateBase;
                    _alignSourceNowWithoutAlert.Name = "_alignSourceNow";
                    _alignSourceNowWithoutAlert.UserEnabled = false;
                    _alignSourceNowWithoutAlert.Visible = true;
                    _alignSourceNowWithoutAlert.Click = OnAlignSource;
                    _alignSourceNowWithoutAlert.HelpContext = 3652;
                    Add(_alignSourceNowWithoutAlert);
                    _alignSourceNow = _alignSourceNowWithoutAlert;


                    // Align IF is driven by a license status as well as a platform requirement
                    if ((LicenseUtil.InstrumentSupportsInternalSource) && (platformDb.SafeGet("WBDIF Shifted IF BW Range", new double[0][]).Length > 0))
                    {
                        _alignIFWithoutAlert = SoftKeyInfoFactory.CreateInstance(_alignIFWithoutAlert);
                        _alignIFWithoutAlert.HelpContext = 50040;
                        _alignIFWithoutAlert.Name = "_alignIF";
                        _alignIFWithoutAlert.ButtonStyle = ImmediateActionStyle.NoButton;
                        _alignIFWithoutAlert.KeyState = SoftKeyStates.StateBase;

                        _alignIFWithoutAlert.SetMultilineLabels(SoftpanelResources.IFTitle);
                        _alignIFWithoutAlert.Position = 5;
                        _alignIFWithoutAlert.Click = OnAlignIF;
                        Add(_alignIFWithoutAlert);
                        _alignIF = _alignIFWithoutAlert;

                    }
                }

                // This branch key opens AlignSourceNowTypePanelInfo. It is created hidden, and its
                // indirect text starts as Full until UpdateSourceAlignType replaces it with the
                // bracketed current type.
                _alignSourceNowType = SoftKeyInfoFactory.CreateInstance(_alignSourceNowType);
                _alignSourceNowType.ButtonStyle = BranchStyle.Branch;
                _alignSourceNowType.SetMultilineLabels(SoftpanelResources.SourceIQAlignType);
                _alignSourceNowType.Position = 5;
                _alignSourceNowType.Enabled = true;
                _alignSourceNowType.KeyState = SoftKeyStates.StateBase;
                _alignSourceNowType.Name = "_alignSourceNowType";
                _alignSourceNowType.UserEnabled = false;
                _alignSourceNowType.Visible = false;
                _alignSourceNowType.ButtonData = false;
                _alignSourceNowType.IndirectText = SoftpanelResources.Full;
                _alignSourceNowType.BranchContext = new SoftPanelActivationInfo(typeof (AlignSourceNowTypePanelInfo));
                _alignSourceNowType.HelpContext = 3656;
                Add(_alignSourceNowType);


                // The "as" cast leaves this field null if the service holds no enum parameter
                // under this name. In that case ConnectEvents skips its subscription.
                _nowAlignSourceType = systemDataService["Align Source Type"] as IEnumParameter;

                // This runs each time the panel becomes active, so the type label is re-read from
                // the parameter even if changes happened while the panel was away.
                ActiveContext = OnSourceActiveContext;
            }

            // The license result is stored in a field, so ConnectEvents and DisconnectEvents use
            // the same decision that was made here.
            _emLicensed = IoUtils.ExtMixerIsLicensed;
            if (_emLicensed)
            {
                _alignExternalMixer = SoftKeyInfoFactory.CreateInstance(_alignExternalMixer);
                _alignExternalMixer.HelpContext = 3672;
                _alignExternalMixer.Name = "_alignExternalMixer";
                _alignExternalMixer.ButtonStyle = ImmediateActionStyle.NoButton;
                _alignExternalMixer.KeyState = SoftKeyStates.StateBase;

                _alignExternalMixer.SetMultilineLabels(SoftpanelResources.ExternalMixer);
                _alignExternalMixer.Position = 3;
                _alignExternalMixer.Click = OnAlignExternalMixer;
                // When the key is disabled (the mixer is not ready), a press goes to
                // OnDisabledExternalMixerClick and posts an error message instead of doing
                // nothing.
                _alignExternalMixer.DisabledClick = OnDisabledExternalMixerClick;
                _alignExternalMixer.UserEnabled = true;
                Add(_alignExternalMixer);

                // The handler is stored once in a field, so the same delegate instance is used for
                // subscribing and unsubscribing.
                _onExternalMixerReady = OnExternalMixerReady;
                UpdateExtMixVisibility();
            }
        }

        /// <summary>
        /// The ready flag can change off the UI thread, so the refresh is posted to the soft
        /// panel's control rather than run here.
        /// </summary>
        private void OnExternalMixerReady(object sender, EventArgs e)
        {
            MethodInvoker action = () => 
            this.UpdateExtMixVisibility();

            ControlsHelper.SafeBeginInvoke(SoftPanel as Control, action);
        }


        /// <summary>
        /// A press on the disabled external mixer key posts a settings-conflict error to the
        /// message service, telling the user the mixer is not ready.
        /// </summary>
        private void OnDisabledExternalMixerClick(object sender, EventArgs e)
        {
            IMessageService msgService = InstrumentServiceProvider.GetService<IMessageService>();
            msgService.PostErrorMsg(ScpiStatusNumber.SETTINGS_CONFLICT,
                ApplicationResourceHelper.GetMessage(CommonResources.REFERENCE_FREQ_EM_NOT_READY));
        }

        /// <summary>
        /// The value is read on the thread that raised the event and captured as amode. The
        /// UI-thread update then shows the value from the moment of the change, not whatever the
        /// parameter holds later.
        /// </summary>
        private void OnSourceTypeValueChanged(object sender, EventArgs e)
        {
            var amode = (AlignSourceNowType)_nowAlignSourceType.Value;

            ControlsHelper.SafeBeginInvoke(ParentControl, new MethodInvoker(() => UpdateSourceAlignType(amode)));
        }
        private delegate void SourceAlignTypeDelegate(AlignSourceNowType amode);

        /// <summary>
        /// This maps the align type to the branch key's bracketed text; for example, Full gives
        /// "[Full]" and any unmapped value gives an empty string. It then writes that text to the
        /// key's button.
        /// </summary>
        private void UpdateSourceAlignType(AlignSourceNowType amode)
        {
            string sourceAlignType;
            switch (amode)
            {
                case AlignSourceNowType.DC:
                    sourceAlignType = "[DC]";
                    break;
                case AlignSourceNowType.User:
                    sourceAlignType = "[User]";
                    break;
                case AlignSourceNowType.Full:
                    sourceAlignType = "[Full]";
                    break;
                default:
                    sourceAlignType = "";
                    break;
            }
            // SoftKey is reached through dynamic, so it is bound at run time. If the result is not
            // a BranchButton, the "as" cast gives null and the label is left unchanged.
            var branchButton = ((dynamic)_alignSourceNowType).SoftKey as BranchButton;
            if (branchButton != null)
                branchButton.IndirectText = sourceAlignType;
        }

        /// <summary>
        /// This is the ActiveContext handler, set only on internal-source platforms, where
        /// _nowAlignSourceType was also looked up.
        /// </summary>
        private void OnSourceActiveContext(object sender, EventArgs e)
        {
            UpdateSourceAlignType((AlignSourceNowType)_nowAlignSourceType.Value);
        }


        /// <summary>
        /// This enables or disables the external mixer key to match the External Mixer Ready flag,
        /// and it re-reads the dictionary on every call. If the flag or the key is absent, the key
        /// keeps its current state.
        /// </summary>
        private void UpdateExtMixVisibility()
        {
            var extMixReady = _dataDictionary["External Mixer Ready"] as IBooleanParameter;
            if (extMixReady != null && _alignExternalMixer != null)
            {
                _alignExternalMixer.Enabled = extMixReady.Value;
            }
        }

        #region Start Alignment

        /// <summary>
        /// Each request gets a new executor built from the service, the pressed key and an optional
        /// action to run afterwards. The executor is then started with the chosen alignment method
        /// and a null second argument.
        /// </summary>
        private void StartAlignment(AlignmentAction alignmentMethod, SoftKeyBase button, Action followonAction = null)
        {
            var executor = new SoftPanelAlignmentExecutor(_alignmentService, button, followonAction);
            executor.Start(alignmentMethod, null);
        }
        #endregion
        #region Private Members

        /// <summary>
        /// The alignment service is fetched once in the constructor and shared by all alignments
        /// started from this panel.
        /// </summary>
        private IAlignmentService _alignmentService;
        private IInternalSourceCtrl _internalSourceControl;
        /// <summary>
        /// Fields with the WithoutAlert and WithAlert suffixes hold the variant built for each
        /// mode. The unsuffixed fields point to whichever one exists, and stay null when no variant
        /// was created.
        /// </summary>
        private IImmediateActionSoftKeyInfo _alignAllNowWithoutAlert = null;
        private IImmediateActionSoftKeyInfo _alignAll;
        private IImmediateActionSoftKeyInfo _alignAllButRFNowWithoutAlert = null;
        private IImmediateActionSoftKeyInfo _alignAllButRF;
        private IImmediateActionSoftKeyInfo _alignRFWithoutAlert = null;
        private IImmediateActionSoftKeyInfo _alignRF;
        private IImmediateActionSoftKeyInfo _alignExternalMixer;
        private IAlertImmediateActionSoftKeyInfo _alignAllWithAlert = null;
        private IAlertImmediateActionSoftKeyInfo _alignAllButRFWithAlert = null;
        private IAlertImmediateActionSoftKeyInfo _alignRFWithAlert = null;
        private IAlertImmediateActionSoftKeyInfo _alignReceiverWithAlert = null;
        private IAlertImmediateActionSoftKeyInfo _alignSourceNowWithAlert = null;
        private IAlertImmediateActionSoftKeyInfo _alignIFWithAlert = null;
        private IImmediateActionSoftKeyInfo _alignSourceNowWithoutAlert = null;
        private IImmediateActionSoftKeyInfo _alignSourceNow;
        private IImmediateActionSoftKeyInfo _alignReceiver;
        private IImmediateActionSoftKeyInfo _alignIFWithoutAlert = null;
        private IImmediateActionSoftKeyInfo _alignIF;
        /// <summary>
        /// The source type branch key is built only when the platform has an internal source.
        /// </summary>
        private IBranchSoftKeyInfo _alignSourceNowType;
        /// <summary>
        /// These flags are set once in Initialize and guard the source and external mixer logic in
        /// the event methods.
        /// </summary>
        private bool _hasInternalSource;
        private bool _emLicensed;
        private StringBuilder _msgBoxCharacterizePreselText = new StringBuilder();
        private const string _msgboxCharacterizePreselTitle = "Characterize Preselector";


        /// <summary>
        /// This is the system "Align Source Type" parameter. Its changes drive the branch key's
        /// label.
        /// </summary>
        private IEnumParameter _nowAlignSourceType;
        private IBooleanParameter _extMixerReady;
        private EventHandler _onExternalMixerReady;


        #endregion

        /// <summary>
        /// This runs the external mixer alignment through the same handler a key press uses,
        /// passing a null sender and null event arguments.
        /// </summary>
        private void AlignExternalMixerNow()
        {
            OnAlignExternalMixer(null, null);
        }
    }
}

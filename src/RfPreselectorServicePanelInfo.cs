/*
 * Builds the RF preselector service soft panel with three branch keys: band lock, characterize and
 * calibrator. The band lock and calibrator keys start disabled, and the constructor enables them
 * only if the EMIPreselectorState parameter is true at that moment. While events are connected,
 * the band lock and calibrator keys show the current settings as indirect text. That text is
 * refreshed when the band lock, calibrator type or DDS frequency parameter changes. Those three
 * parameters are fetched from the data dictionary each time events are connected or disconnected,
 * not in the constructor.
 */
using System;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Utils;
using System.Windows.Forms;
using System.Resources;
using Keysight.SA.Data.Utilities;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.InstInterfaces;

/// <summary>
///  Defines ui and functionality for RF Preselector panel
/// </summary>
namespace Agilent.SA.IACUI
{
    internal class RfPreselectorServicePanelInfo : SoftPanelInfo
    {
        #region private data
        private IBranchSoftKeyInfo _RfPreselBandLockInfo;
        private IBranchSoftKeyInfo _CharacterizeInfo;
        private IBranchSoftKeyInfo _CalibratorInfo;
        
        // Data parameters
        private IEnumParameter _RFPreselBandLock;
        private IFrequencyParameter _DDSFreqValue;
        private IEnumParameter _CalibratorType;
        private IBooleanParameter _RFPreselectorState;

        //For license
        private ILogicalLicenseHandler  _licenseHandler;
        #endregion

        #region public methods
        public RfPreselectorServicePanelInfo(IDataDictionary data) : base(data)
        {
            // Initialize must run before CheckRFPreselectorKey because it creates the soft key
            // infos that the check enables or disables.
            Initialize();
            _licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
            CheckRFPreselectorKey();
        }
        #endregion

        #region private methods
        private void Initialize()
        {
            this.Title      = "RF Preselector";
            this.Name       = typeof(RfPreselectorServicePanelInfo).Name;
            this.HelpContext = -1;
            
            _RfPreselBandLockInfo = SoftKeyInfoFactory.CreateInstance(_RfPreselBandLockInfo);
            _CharacterizeInfo = SoftKeyInfoFactory.CreateInstance(_CharacterizeInfo);
            _CalibratorInfo = SoftKeyInfoFactory.CreateInstance(_CalibratorInfo);

            _RfPreselBandLockInfo.ButtonStyle = BranchStyle.EnabledWhenSelected | BranchStyle.AdvanceDisplay;
            // Disabled by default. CheckRFPreselectorKey runs after Initialize and turns this key
            // on when the preselector state parameter is true.
            _RfPreselBandLockInfo.Enabled = false;
            _RfPreselBandLockInfo.HelpContext = (int)HelpContextIDs.rfPreselBandLockInfo;
            _RfPreselBandLockInfo.KeyState = SoftKeyStates.Enabled;
            _RfPreselBandLockInfo.LabelText1 = "Band Lock";
            _RfPreselBandLockInfo.Name = "_RfPreselBandLockInfo";
            _RfPreselBandLockInfo.SelectedKeyState = false;
            _RfPreselBandLockInfo.UserEnabled = false;
            _RfPreselBandLockInfo.Position = 0;
            _RfPreselBandLockInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselBandLockPanelInfo));

            // Unlike the other two keys, this one is enabled without checking the preselector
            // state.
            _CharacterizeInfo.ButtonStyle = BranchStyle.Highlight;
            _CharacterizeInfo.Enabled = true;
            _CharacterizeInfo.HelpContext = (int)HelpContextIDs.rfPreselCharacterizeInfo;
            _CharacterizeInfo.KeyState = SoftKeyStates.Enabled;
            _CharacterizeInfo.LabelText1 = "Characterize";
            _CharacterizeInfo.LabelText2 = "RF Preselector";
            _CharacterizeInfo.Name = "_CharacterizeInfo";
            _CharacterizeInfo.SelectedKeyState = false;
            _CharacterizeInfo.UserEnabled = false;
            _CharacterizeInfo.Position = 1;
            _CharacterizeInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselCharacterizePanelInfo));

            _CalibratorInfo.ButtonStyle = BranchStyle.EnabledWhenSelected | BranchStyle.AdvanceDisplay;
            _CalibratorInfo.Enabled = false;
            _CalibratorInfo.HelpContext = (int)HelpContextIDs.rfPreselCalibratorInfo;
            _CalibratorInfo.KeyState = SoftKeyStates.Enabled;
            _CalibratorInfo.LabelText1 = "Calibrator";
            // This placeholder text stays until ConnectEvents refreshes it from the calibrator
            // type.
            _CalibratorInfo.IndirectText = "[Off]"; 
            _CalibratorInfo.Name = "_CalibratorInfo";
            _CalibratorInfo.SelectedKeyState = false;
            _CalibratorInfo.UserEnabled = false;
            _CalibratorInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselCalibratorPanelInfo));
            _CalibratorInfo.Position = 2;

            Add(_RfPreselBandLockInfo);
            Add(_CharacterizeInfo);
            Add(_CalibratorInfo);
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            // The parameters are looked up here rather than in the constructor, so subscribing
            // uses whatever entries the dictionary holds when the panel connects.
            _RFPreselBandLock = _dataDictionary["RF Presel Band Lock"] as IEnumParameter;
            _CalibratorType = _dataDictionary["Rf Presel Calibrator"] as IEnumParameter;
            _DDSFreqValue = _dataDictionary["RF Presel DDS Frequency"] as IFrequencyParameter;

            _RFPreselBandLock.ValueChanged += OnRFPreselBandLock_ValueChanged;
            _CalibratorType.ValueChanged += CalibratorType_ValueChanged;
            // DDS frequency changes reuse the calibrator handler because the DDS calibrator label
            // includes the frequency.
            _DDSFreqValue.ValueChanged += CalibratorType_ValueChanged;

            // Both handlers run once at connect, so the labels show current values instead of the
            // placeholder set in Initialize.
            OnRFPreselBandLock_ValueChanged(this, EventArgs.Empty);
            CalibratorType_ValueChanged(this, EventArgs.Empty);
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            // Fetching the same dictionary entries again lets the removals target the objects
            // subscribed in ConnectEvents, as long as those entries have not been replaced in
            // between.
            _RFPreselBandLock = _dataDictionary["RF Presel Band Lock"] as IEnumParameter;
            _CalibratorType = _dataDictionary["Rf Presel Calibrator"] as IEnumParameter;
            _DDSFreqValue = _dataDictionary["RF Presel DDS Frequency"] as IFrequencyParameter;

            _RFPreselBandLock.ValueChanged -= OnRFPreselBandLock_ValueChanged;
            _CalibratorType.ValueChanged -= CalibratorType_ValueChanged;
            _DDSFreqValue.ValueChanged -= CalibratorType_ValueChanged;
        }

        private void CalibratorType_ValueChanged(object sender, EventArgs e)
        {
            ControlsHelper.SafeBeginInvoke(this.ParentControl, (MethodInvoker)delegate
            {  
                // InternalNoise and Off have fixed labels. Any other calibrator value falls
                // through to the DDS label, which wraps the formatted DDS frequency as "[DDS, " +
                // FormattedValue + "]".
                if ((RfPreselCalibratorType)_CalibratorType.Value == RfPreselCalibratorType.InternalNoise)
                {
                    _CalibratorInfo.IndirectText = "[Noise Source]";
                }
                else if ((RfPreselCalibratorType)_CalibratorType.Value == RfPreselCalibratorType.Off)
                {
                    _CalibratorInfo.IndirectText = "[Off]";
                }
                else
                {
                    _CalibratorInfo.IndirectText = "[DDS, " + _DDSFreqValue.FormattedValue + "]";
                }
            });
        }

        private void CheckRFPreselectorKey()
        {
            // This class reads the preselector state only here, at construction, and does not
            // re-read it when the value changes later.
            _RFPreselectorState = _dataDictionary["EMIPreselectorState"] as IBooleanParameter;

            if (_RFPreselectorState.Value == true)
            {
                _RfPreselBandLockInfo.Enabled = true;
                _CalibratorInfo.Enabled = true;
            }
            else
            {
                _RfPreselBandLockInfo.Enabled = false;
                _CalibratorInfo.Enabled = false;
            }
        }

        private void OnRFPreselBandLock_ValueChanged(object sender, EventArgs e)
        {
            // The label is rebuilt inside the delegate passed to ControlsHelper.SafeBeginInvoke,
            // so it uses the band lock value at the time the delegate runs.
            ControlsHelper.SafeBeginInvoke(this.ParentControl, (MethodInvoker)delegate
            {
                // This stays empty for any value not matched below, so such a value clears the
                // key's indirect text.
                string indirectText = "";
                switch ((RFPreselBandLock)_RFPreselBandLock.Value)
                {
                    case RFPreselBandLock.ConductedB1:
                    case RFPreselBandLock.ConductedB2:
                    case RFPreselBandLock.ConductedB3:
                    case RFPreselBandLock.ConductedB4:
                    case RFPreselBandLock.ConductedB5:
                    case RFPreselBandLock.ConductedB6:
                    case RFPreselBandLock.ConductedB7:
                    case RFPreselBandLock.ConductedB8:
                    case RFPreselBandLock.ConductedB9:
                    case RFPreselBandLock.ConductedB10:
                    case RFPreselBandLock.ConductedB11:
                    case RFPreselBandLock.ConductedB12:
                    case RFPreselBandLock.ConductedB13:
                        // The band number comes from the string form of the value, split on runs
                        // of non-digits. A string that starts with letters gives an empty first
                        // piece, so index 1 is the first digit run: "ConductedB12" splits into ""
                        // and "12", and the label becomes "[Conducted, B12]".
                        indirectText = "[Conducted, B" + System.Text.RegularExpressions.Regex.Split(_RFPreselBandLock.Value.ToString(), @"\D+")[1] + "]";
                        break;
                    case RFPreselBandLock.RadiatedB1:
                    case RFPreselBandLock.RadiatedB2:
                    case RFPreselBandLock.RadiatedB3:
                    case RFPreselBandLock.RadiatedB4:
                    case RFPreselBandLock.RadiatedB5:
                    case RFPreselBandLock.RadiatedB6:
                    case RFPreselBandLock.RadiatedB7:
                        indirectText = "[Radiated, B" + ((int)(RFPreselBandLock)_RFPreselBandLock.Value - (int)RFPreselBandLock.RadiatedB1) + "]";
                        break;
                    case RFPreselBandLock.ThroughB1:
                    case RFPreselBandLock.ThroughB2:
                    case RFPreselBandLock.ThroughB3:
                    case RFPreselBandLock.ThroughB4:
                        // This uses the same digit extraction as the conducted case, so the
                        // Through label reuses the number found in the string form of the value.
                        indirectText = "[Through, B" + System.Text.RegularExpressions.Regex.Split(_RFPreselBandLock.Value.ToString(), @"\D+")[1] + "]";
                        break;
                    case RFPreselBandLock.Off:
                        // Off is shown without brackets, unlike the other band lock labels.
                        indirectText = "Off";
                        break;
                    default:
                        break;
                }

                // The text is assigned once after the switch, so each case only has to choose the
                // string.
                _RfPreselBandLockInfo.IndirectText = indirectText;
            });
        }
        #endregion
    }
}

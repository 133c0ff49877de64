/*
 * Describes a soft-key panel titled "Advanced" that holds two explorer-style branch keys, one
 * opening the Key Recorder panel and one opening the Fault Detective panel. The constructor passes
 * the data dictionary to the base class and then builds both key descriptions, adding them Key
 * Recorder first. The Fault Detective key is shown only when the platform database reports that
 * feature as supported.
 */
using Agilent.SA.Application;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using Agilent.SA.AppCommon;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Summary description for AdvDiagPanelInfo.
    /// </summary>
    internal class AdvDiagPanelInfo : SoftPanelInfo
    {
        private IBranchSoftKeyInfo _keyRec;
        private IBranchSoftKeyInfo _faultDetective;
        #region Constructors

        public AdvDiagPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }

        #endregion Constructors

        private void Initialize()
        {
            Title = "Advanced";
            Name = typeof(AdvDiagPanelInfo).Name;

            // The field is still null here, so only its declared type matters to the call, and the
            // returned instance replaces it.
            _keyRec = SoftKeyInfoFactory.CreateInstance(_keyRec);
            _faultDetective = SoftKeyInfoFactory.CreateInstance(_faultDetective);

            _keyRec.ButtonStyle = BranchStyle.Explorer;
            _keyRec.Enabled = true;
            _keyRec.HelpContext = -1;
            _keyRec.KeyState = SoftKeyStates.Normal;
            _keyRec.Name = "_keyRec";
            _keyRec.UserEnabled = false;
            _keyRec.Visible = true;
            _keyRec.LabelText1 = "Key Recorder";
            _keyRec.BranchContext = new SoftPanelActivationInfo(typeof(KeyRecorderPanelInfo));

            _faultDetective.ButtonStyle = BranchStyle.Explorer;
            _faultDetective.Enabled = true;
            _faultDetective.HelpContext = -1;
            _faultDetective.KeyState = SoftKeyStates.Normal;
            _faultDetective.Name = "_faultDetective";
            _faultDetective.UserEnabled = false;
            // The unboxing cast throws if this entry's value is null or not a boolean, which stops
            // the panel from being built.
            _faultDetective.Visible = (bool)(IoUtils.SystemPlatformDatabase["FaultDetectiveSupported"]);
            _faultDetective.LabelText1 = "Fault Detective";
            _faultDetective.BranchContext = new SoftPanelActivationInfo(typeof(FaultDetPanelInfo));
            Add(_keyRec);
            Add(_faultDetective);
        }
    }
}

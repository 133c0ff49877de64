using System;
using System.Resources;
using System.Text.RegularExpressions;

using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;

using Keysight.SA.Data;

namespace Agilent.SA.IACUI {
    /// <summary>
    /// Information class passed to Framework for S/W Panel creation, providing information about appearance and behavior
    /// of the Panel, such as Panel name, Title, SoftKeyInfo and ParameterCollection.  
    /// </summary>
    public class RadiatedTuningFreqPanelInfo : SoftPanelInfo {
        /// <summary>
        /// Created for Panel creation as per caller request. Passes the Panel information for the Panel creation. Establishes 
        /// all the relationships with Softkeys. Establishes frequency parameter values for Softkeys.
        /// </summary>
        /// <param name="data">Dataset</param>
        public RadiatedTuningFreqPanelInfo(IDataDictionary data)
            : base(data) {
            // Both parameters are looked up by name; if the service or either name is missing the
            // field stays null.
            ISystemDataService systemService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemService != null) {
                _TunedFrequency = systemService["RF Presel TunedFrequency"] as IFrequencyParameter;
                _RadiatedBandLock = systemService["RadiatedBand"] as IEnumParameter;
            }

            // Initialize reads _RadiatedBandLock.Value, so the lookup above must succeed first or
            // construction throws.
            Initialize();
        }

        /// <summary>
        /// Called from the constructor, this configures the panel and its softkeys.
        /// </summary>
        void Initialize() {
            Title = "Radiated";

            Name = typeof(RadiatedTuningFreqPanelInfo).Name;
            HelpContext = 3688;

            //using the factory to create instance of _TuningFrequencyInfo and _RadiatedBandSelectionInfo
            _TuningFrequencyInfo = SoftKeyInfoFactory.CreateInstance(_TuningFrequencyInfo);
            _RadiatedBandSelectionInfo = SoftKeyInfoFactory.CreateInstance(_RadiatedBandSelectionInfo);

            //Configuring Softkey
            _TuningFrequencyInfo.HelpContext = 3689;
            _TuningFrequencyInfo.Name = "_TuningFrequencyInfo";
            _TuningFrequencyInfo.ButtonStyle = ActiveFunctionStyle.Default;
            _TuningFrequencyInfo.KeyState = SoftKeyStates.Normal;
            _TuningFrequencyInfo.LabelText1 = "Tuned Frequency";
            _TuningFrequencyInfo.Position = 0;            
            // The softkey edits the shared tuned frequency parameter directly, so changes reach
            // the Band Lock panel through its ValueChanged handler.
            _TuningFrequencyInfo.SelectedDataParameter = _TunedFrequency;
            Add(_TuningFrequencyInfo);

            //Configuring Radiated band Softkey
            _RadiatedBandSelectionInfo.ButtonStyle = BranchStyle.CheckBoxWithIndirectText;
            _RadiatedBandSelectionInfo.Enabled = true;
            _RadiatedBandSelectionInfo.HelpContext = -1;
            _RadiatedBandSelectionInfo.KeyState = SoftKeyStates.Normal;
            _RadiatedBandSelectionInfo.LabelText1 = "Radiated Band";
            _RadiatedBandSelectionInfo.Name = "_RadiatedBandSelectionInfo";
            _RadiatedBandSelectionInfo.SelectedKeyState = false;
            _RadiatedBandSelectionInfo.UserEnabled = false;
            _RadiatedBandSelectionInfo.Position = 1;
            // The text is set each time the panel becomes current, so it shows the band picked in
            // the band selection on the return; Band n is the radiated band n+1, e.g. "Band 2".
            ActiveContext += (s, e) => _RadiatedBandSelectionInfo.IndirectText = "Band " + ((int)(RFPreselBandLock)_RadiatedBandLock.Value - (int)RFPreselBandLock.BAND_P18);
            _RadiatedBandSelectionInfo.BranchContext = new SoftPanelActivationInfo(typeof(RadiatedBandSelectionPanelInfo));
            Add(_RadiatedBandSelectionInfo);


        }

        private IActiveFunctionSoftKeyInfo _TuningFrequencyInfo;
        private IBranchSoftKeyInfo _RadiatedBandSelectionInfo;
        private IFrequencyParameter _TunedFrequency;
        private IEnumParameter _RadiatedBandLock;
    }
}

/*
 * Describes the RF Flatness softpanel: up to three rotary off/on keys, each bound to an on/off
 * parameter fetched by name from the system data service. The constructor looks up the alignment
 * service and the three parameters before calling Initialize. That order is needed because
 * Initialize hands those parameter objects to the keys through AddElement and
 * SelectedEnumParameter. The third key, for PAA corrections, is created and added only when the
 * PrecisionAmplitudeAccuracy feature is licensed.
 */
#region Using directives

using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;

#endregion

namespace Agilent.SA.IACUI
{
    #region RfFlatnessPanelInfo

    /// <summary>
    /// The panel descriptor class for the RF Flatness panel
    /// </summary>
    internal sealed class RfFlatnessPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Alignment service, looked up once in the constructor.
        /// </summary>
        IAlignmentService _alignmentService;
        IRotarySoftKeyInfo _flatnessVideoShiftBtn;
		IRotarySoftKeyInfo _tempGainTiltBtn;
        IRotarySoftKeyInfo _paaCorrectionsBtn;

        /// <summary>
        /// Stays null when the system data service is unavailable. The as cast also yields null if
        /// the named entry is not an IOnOffParameter.
        /// </summary>
        private IOnOffParameter _videoShift;
		private IOnOffParameter _tempGainTilt;
        private IOnOffParameter _paaCorrections;

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public RfFlatnessPanelInfo(IDataDictionary data)
            : base(data)
        {
            // The parameters must be fetched before Initialize; otherwise the keys would be bound
            // to null fields.
            _alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
            ISystemDataService systemDataService =
                InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemDataService != null)
            {
                _videoShift = systemDataService["RFFlatnessVideoShift"] as IOnOffParameter;
                _tempGainTilt = systemDataService["RFFlatnessTemperatureGainAndTilt"] as IOnOffParameter;
                _paaCorrections = systemDataService["PAACorrections"] as IOnOffParameter;
            }

            Initialize();
        }

        /// <summary>
        /// Initialize all the members of this descriptor
        /// </summary>
        private void Initialize()
        {
            Title = "RF Flatness";
            Name = typeof(RfFlatnessPanelInfo).Name;
            HelpContext = 2405;

			#region Flatness+Video Shift
            _flatnessVideoShiftBtn = SoftKeyInfoFactory.CreateInstance(_flatnessVideoShiftBtn);
			_flatnessVideoShiftBtn.Name = "_flatnessVideoShiftBtn";
			_flatnessVideoShiftBtn.ButtonStyle = RotaryStyle.OffOn;
			_flatnessVideoShiftBtn.LabelText1 = "Flatness";
			_flatnessVideoShiftBtn.LabelText2 = "Video Shift";
			_flatnessVideoShiftBtn.HelpContext = 2406;
			// AddElement and SelectedEnumParameter both bind the key to _videoShift, which is why
			// the parameter must already be set by the constructor.
			_flatnessVideoShiftBtn.AddElement(_videoShift);
			_flatnessVideoShiftBtn.SelectedEnumParameter = _videoShift;
		    _flatnessVideoShiftBtn.HelpContext = 2406;
			Add(_flatnessVideoShiftBtn);
		    #endregion

            #region Temperature+Gain+Tilt
            _tempGainTiltBtn = SoftKeyInfoFactory.CreateInstance(_tempGainTiltBtn);
            // The Name here is "_tempGainTilt", not the field name "_tempGainTiltBtn"; any code
            // looking keys up by name must use this string.
            _tempGainTiltBtn.Name = "_tempGainTilt";
            _tempGainTiltBtn.ButtonStyle = RotaryStyle.OffOn;
            _tempGainTiltBtn.LabelText1 = "Temperature";
            _tempGainTiltBtn.LabelText2 = "Gain & Tilt";
            _tempGainTiltBtn.HelpContext = 2407;
            _tempGainTiltBtn.AddElement(_tempGainTilt);
            _tempGainTiltBtn.SelectedEnumParameter = _tempGainTilt;
			_tempGainTiltBtn.HelpContext = 2407;
            Add(_tempGainTiltBtn);
            #endregion

			#region PAA Corrections
            // Without the license, _paaCorrectionsBtn stays null and only two keys are added. The
            // _paaCorrections parameter is still fetched in the constructor.
            if (Agilent.SA.Utils.LicenseUtil.IsFeatureLicensed("PrecisionAmplitudeAccuracy"))
            {
                _paaCorrectionsBtn = SoftKeyInfoFactory.CreateInstance(_paaCorrectionsBtn);
                _paaCorrectionsBtn.Name = "_paaCorrections";
                _paaCorrectionsBtn.ButtonStyle = RotaryStyle.OffOn;
                _paaCorrectionsBtn.LabelText1 = "PAA";
                _paaCorrectionsBtn.LabelText2 = "Correction";
                _paaCorrectionsBtn.HelpContext = 50038;
                _paaCorrectionsBtn.AddElement(_paaCorrections);
                _paaCorrectionsBtn.SelectedEnumParameter = _paaCorrections;
                _paaCorrectionsBtn.HelpContext = 50038;
                Add(_paaCorrectionsBtn);
            }
		    #endregion
        }

        #endregion //Constructors
    }
    #endregion RfFlatnessPanelInfo
}

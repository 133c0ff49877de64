/*
 * Builds the Calibrator soft panel from three selection keys: DDS frequency, noise source and off.
 * Their ButtonData values are the calibrator types, and they are grouped into one one-of-N list
 * bound to the calibrator-type enum parameter. The constructor fetches both parameters from the
 * data dictionary, then Initialize creates, configures and adds the keys. The DDS key also carries
 * the DDS frequency parameter as its selected data and shows that parameter's formatted value. The
 * noise-source and off keys share one click handler, which clears the panel's active function and
 * then calls Previous().
 */
using System;
using Agilent.SA.Application;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.IACUI
{
    // Single item Info of cal source type that supports a Radio Button
    internal class RfPreselCalibratorPanelInfo : SoftPanelInfo
    {
        // global soft key declaration
        IActiveOneOfNSelectionSoftKeyInfo _DDSFrequencyInfo = null;
        /// <summary>
        /// Only the DDS key is an active one-of-N key; the other two are plain one-of-N selection
        /// keys.
        /// </summary>
        IOneOfNSelectionSoftKeyInfo _NoiseSourceInfo = null;
        IOneOfNSelectionSoftKeyInfo _OffInfo = null;

        // data bound to the One of N List
        IFrequencyParameter _DDSFreqValue;
        IEnumParameter _CalibratorType;

        public RfPreselCalibratorPanelInfo(IDataDictionary data)
            : base(data)
        {
            // Both lookups must come before Initialize, which reads _DDSFreqValue.FormattedValue
            // and binds _CalibratorType. Each 'as' cast leaves its field null if the entry is not
            // of that interface type.
            _DDSFreqValue = data["RF Presel DDS Frequency"] as IFrequencyParameter;
            _CalibratorType = data["Rf Presel Calibrator"] as IEnumParameter;
            Initialize();
        }

        void Initialize()
        {
            this.Title = "Calibrator";

            this.Name = typeof(RfPreselCalibratorPanelInfo).Name;
            this.HelpContext = 3691;
            // Each call is passed the field while it is still null and the result replaces it, so
            // the keys exist only after these three lines.
            _DDSFrequencyInfo = SoftKeyInfoFactory.CreateInstance(_DDSFrequencyInfo);
            _NoiseSourceInfo = SoftKeyInfoFactory.CreateInstance(_NoiseSourceInfo);
            _OffInfo = SoftKeyInfoFactory.CreateInstance(_OffInfo);

            _DDSFrequencyInfo.HelpContext = 3692;
            _DDSFrequencyInfo.Name = "_DDSFrequencyInfo";
            _DDSFrequencyInfo.ButtonStyle = AppCommon.ActiveOneOfNSelectionStyle.ActiveKeyModify;
            _DDSFrequencyInfo.KeyState = AppCommon.SoftKeyStates.Normal;
            _DDSFrequencyInfo.LabelText1 = "DDS Freq";
            _DDSFrequencyInfo.SupplementalText = "(DC - 60 MHz)";
            // DataText is copied once here, at construction; nothing in this class refreshes it
            // afterwards.
            _DDSFrequencyInfo.DataText = _DDSFreqValue.FormattedValue;
            _DDSFrequencyInfo.SelectedDataParameter = _DDSFreqValue;
            _DDSFrequencyInfo.ButtonData = Types.RfPreselCalibratorType.DDS;
            this.Add(_DDSFrequencyInfo);

            _NoiseSourceInfo.HelpContext = -1;
            _NoiseSourceInfo.Name = "_NoiseSourceInfo";
            _NoiseSourceInfo.ButtonStyle = AppCommon.ImmediateActionStyle.KeyNoFunction;
            _NoiseSourceInfo.KeyState = AppCommon.SoftKeyStates.Normal;
            _NoiseSourceInfo.LabelText1 = "Noise Source";
            _NoiseSourceInfo.SupplementalText = "(10MHz - 4GHz)";
            _NoiseSourceInfo.ButtonData = Types.RfPreselCalibratorType.NS;
            // The DDS key gets no Click handler in this class, so only the noise-source and off
            // keys reach OnClickEvent.
            _NoiseSourceInfo.Click += new EventHandler(OnClickEvent);
            this.Add(_NoiseSourceInfo);

            _OffInfo.HelpContext = -1;
            _OffInfo.Name = "_OffInfo";
            _OffInfo.ButtonStyle = AppCommon.ImmediateActionStyle.Normal;
            _OffInfo.KeyState = AppCommon.SoftKeyStates.Normal;
            _OffInfo.LabelText1 = "Off";
            _OffInfo.ButtonData = Types.RfPreselCalibratorType.Off;
            _OffInfo.Click += new EventHandler(OnClickEvent);
            this.Add(_OffInfo);

            // create a new instance of the One of N InfoList
            OneOfNInfoList rfPreselCalibratorRadioInfoList = new OneOfNInfoList(_DDSFrequencyInfo, _NoiseSourceInfo, _OffInfo);

            // this is how we define the state of the button - here it is small Radio button
            rfPreselCalibratorRadioInfoList.BindParameter = _CalibratorType;
            // The list order DDS, noise source, off matches the three ButtonData values set above.
            OneOfNInfoListCollection.Add(rfPreselCalibratorRadioInfoList);
        }

        /// <summary>
        /// The sender is not inspected, so both keys behave the same: the active function is
        /// cleared first, then Previous() runs.
        /// </summary>
        private void OnClickEvent(object sender, EventArgs e)
        {
            this.SoftPanel.CurrentActiveFunction = null;
            Previous();
        }
    }
}

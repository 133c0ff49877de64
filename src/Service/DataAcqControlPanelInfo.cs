/*
 * Describes the "Data Acq Ctrl" service panel, which has a single one-press rotary key that
 * switches the Direct ADC boolean parameter between On and Off. The constructor looks up that
 * parameter in the data dictionary before Initialize runs, because Initialize binds it to the key
 * as its selected boolean parameter.
 */
using Agilent.SA.Instrument.Common;
using Agilent.SA.Application;
using Agilent.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.AppCommon;
using Agilent.SA.SystemInternal;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Summary description for DataAcqControlPanel.
    /// </summary>
    internal sealed class DataAcqControlPanelInfo : SoftPanelInfo
    {
        private IRotarySoftKeyInfo _DirectAdcButton;
        private IBooleanParameter _DirectAdcState;
        #region Constructors

        public DataAcqControlPanelInfo(IDataDictionary data)
            : base(data)
        {
						_DirectAdcState = data.SafeGet<IBooleanParameter>("DirectADC");
            Initialize();
        }

        #endregion Constructors

        #region SoftkeyInfo definitions
       
        private void Initialize()
        {
            Title = "Data Acq Ctrl";
            Name = typeof(DataAcqControlPanelInfo).Name;

            _DirectAdcButton = SoftKeyInfoFactory.CreateInstance(_DirectAdcButton);
            _DirectAdcButton.LabelText1 = "Direct ADC";
            _DirectAdcButton.Position = SoftKeyPosition.First;
            _DirectAdcButton.SelectedBooleanParameter = _DirectAdcState;
            _DirectAdcButton.ButtonStyle = RotaryStyle.OnePress;
            // The localized On label is added first and the Off label second, so the first element
            // of the rotary key is On.
            _DirectAdcButton.AddElement(ApplicationResourceHelper.GetMessage(ApplicationResourceHelper.SoftpanelKeys.On), ApplicationResourceHelper.GetMessage(ApplicationResourceHelper.SoftpanelKeys.Off));
            _DirectAdcButton.HelpContext = -1;
            Add(_DirectAdcButton);
        }
        #endregion
    }
}

/*
 * Builds the "LO Control" soft panel with two numeric keys, each bound to an integer parameter
 * fetched by name from the data dictionary. The constructor fetches both parameters before
 * Initialize runs, because Initialize binds each key to its parameter through
 * SelectedDataParameter.
 */
using System.Windows.Forms;

using Keysight.SA.Data;
using Xsa.InstConfiguration;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Second LO DAC / Ext LO turnoff control
    /// </summary>
    internal sealed class LOControlPanelInfo : SoftPanelInfo
    {
        IActiveFunctionSoftKeyInfo _SecondLOGainDacBtn;
        IActiveFunctionSoftKeyInfo _ExtLOTurnOffBtn;

        //Supply parameters
        IIntParameter _2ndLoDac;
        IIntParameter _ExtLoTurnoff;

        /// <summary>
        /// Constructor
        /// </summary>
        public LOControlPanelInfo(IDataDictionary data)
            : base(data)
        {
            // Both lookups must come before Initialize, which reads these fields when it binds the
            // keys.
            _2ndLoDac = data.SafeGet<IIntParameter>("SecondLODac");
            _ExtLoTurnoff = data.SafeGet<IIntParameter>("ExtLoTurnoff");
            // Each parameter is set disabled and then enabled, so both end up enabled.
            _2ndLoDac.Enabled = false;
            _2ndLoDac.Enabled = true;
            _ExtLoTurnoff.Enabled = false;
            _ExtLoTurnoff.Enabled = true;
            Initialize();
        }

        private void Initialize()
        {
            Title = "LO Control";
            Name = typeof(LOControlPanelInfo).Name;

            // The field is still null here, so it only supplies its declared type to the factory,
            // and the key that comes back replaces it.
            _SecondLOGainDacBtn = SoftKeyInfoFactory.CreateInstance(_SecondLOGainDacBtn);
            _SecondLOGainDacBtn.Name = "_SecondLOGainDacKey";
            _SecondLOGainDacBtn.ButtonStyle = ActiveFunctionStyle.Numeric;
            _SecondLOGainDacBtn.LabelText1 = "Second LO";
            _SecondLOGainDacBtn.LabelText2 = "Gain DAC";
            _SecondLOGainDacBtn.SelectedDataParameter = _2ndLoDac;
            Add(_SecondLOGainDacBtn);

            _ExtLOTurnOffBtn = SoftKeyInfoFactory.CreateInstance(_ExtLOTurnOffBtn);
            _ExtLOTurnOffBtn.Name = "_ExtLOTurnOffKey";
            _ExtLOTurnOffBtn.ButtonStyle = ActiveFunctionStyle.NumericQuickListOption;
            _ExtLOTurnOffBtn.LabelText1 = "Ext LO Turnoff";
            _ExtLOTurnOffBtn.SupplementalText = "(2 for unlock)";
            _ExtLOTurnOffBtn.SelectedDataParameter = _ExtLoTurnoff;
            Add(_ExtLOTurnOffBtn);

            // The panel opens with the Second LO Gain DAC key as the active function rather than
            // the Ext LO Turnoff key.
            ActiveFunction = _SecondLOGainDacBtn;
        }
    }
}

/*
 * Builds the Corrections soft-key panel from one branch key, which opens the RF flatness panel,
 * and four rotary on/off keys tied to system correction parameters. The constructor first looks
 * those parameters up in the system data service. It then calls Initialize, which hands them to
 * the rotary keys through AddElement and SelectedEnumParameter. Last, it shows and enables the two
 * I/Q keys according to the baseband I/Q licence flag. If the service is absent, the parameter
 * fields stay null.
 */
using System;

using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using Keysight.SA.Data;


namespace Agilent.SA.IACUI
{
    #region CorrectionsPanelInfo

    internal sealed class CorrectionsPanelInfo : SoftPanelInfo
    {
        public CorrectionsPanelInfo(IDataDictionary data)
            : base(data)
        {
            // Each lookup uses an `as` cast, so an entry that is missing or is not an
            // IOnOffParameter leaves its field null.
            ISystemDataService sysData = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (sysData != null)
            {
                _ifFlatness = sysData["IFFlatnessCorrections"] as IOnOffParameter;
                _snapshot = sysData["SnapshotAlignments"] as IOnOffParameter;
                _iqFreqResp = sysData["BBIQ Cal FreqCorrections"] as IOnOffParameter;
                _iqGain = sysData["BBIQ Cal GainCorrections"] as IOnOffParameter;
            }

            // Must come after the parameter lookups because Initialize reads those fields. It must
            // also come before the licence step, because the I/Q key fields are still null until
            // Initialize creates them.
            Initialize();
            
            // Enabled and Visible both follow the licence flag, so without the licence the two I/Q
            // keys are neither shown nor pressable.
            bool enable = IoUtils.BbiqIsLicensed;
            _iqFreqRespBtn.Enabled = enable;
            _iqFreqRespBtn.Visible = enable;
            _iqGainBtn.Enabled = enable;
            _iqGainBtn.Visible = enable;
        }


        #region Set the commands and event handlers

        private void Initialize()
        {
            Title = "Corrections";
            Name = typeof(CorrectionsPanelInfo).Name;
            HelpContext = 2404;

            _rfFlatnessBtn = SoftKeyInfoFactory.CreateInstance(_rfFlatnessBtn);
            _rfFlatnessBtn.Name = "_rfFlatnessBtn";
            _rfFlatnessBtn.LabelText1 = "RF Flatness";
            _rfFlatnessBtn.HelpContext = 2405;
            // Assigned with `=`, so this replaces any earlier Click handler instead of adding to
            // it.
            _rfFlatnessBtn.Click = new EventHandler(OnRfFlatness);
            Add(_rfFlatnessBtn);

            _ifFlatnessBtn = SoftKeyInfoFactory.CreateInstance(_ifFlatnessBtn);
            _ifFlatnessBtn.Name = "_ifFlatnessBtn";
            // Each rotary key gets the parameter's selectable labels from AddElement.
            // SelectedEnumParameter then ties the highlighted label to that same parameter.
            _ifFlatnessBtn.ButtonStyle = RotaryStyle.LabelsSelectable;
            _ifFlatnessBtn.LabelText1 = "IF Flatness";
            _ifFlatnessBtn.AddElement(_ifFlatness);
            _ifFlatnessBtn.SelectedEnumParameter = _ifFlatness;
            _ifFlatnessBtn.HelpContext = 2408;
            Add(_ifFlatnessBtn);

            _snapshotAlignmentsBtn = SoftKeyInfoFactory.CreateInstance(_snapshotAlignmentsBtn);
            _snapshotAlignmentsBtn.Name = "_snapshotAlignmentsBtn";
            _snapshotAlignmentsBtn.ButtonStyle = RotaryStyle.LabelsSelectable;
            _snapshotAlignmentsBtn.LabelText1 = "Snapshot";
            _snapshotAlignmentsBtn.AddElement(_snapshot);
            _snapshotAlignmentsBtn.SelectedEnumParameter = _snapshot;
            Add(_snapshotAlignmentsBtn);
            _snapshotAlignmentsBtn.HelpContext = 2409;



            _iqFreqRespBtn = SoftKeyInfoFactory.CreateInstance(_iqFreqRespBtn);
            _iqFreqRespBtn.Name = "_iqFreqRespBtn";
            _iqFreqRespBtn.ButtonStyle = RotaryStyle.LabelsSelectable;
            _iqFreqRespBtn.LabelText1 = "I/Q Freq Resp";
            _iqFreqRespBtn.AddElement(_iqFreqResp);
            _iqFreqRespBtn.SelectedEnumParameter = _iqFreqResp;
            _iqFreqRespBtn.HelpContext = 2410;
            Add(_iqFreqRespBtn);

            _iqGainBtn = SoftKeyInfoFactory.CreateInstance(_iqGainBtn);
            _iqGainBtn.Name = "_iqGainBtn";
            _iqGainBtn.ButtonStyle = RotaryStyle.LabelsSelectable;
            _iqGainBtn.LabelText1 = "I/Q Gain";
            _iqGainBtn.AddElement(_iqGain);
            _iqGainBtn.SelectedEnumParameter = _iqGain;
            Add(_iqGainBtn);
            _iqGainBtn.HelpContext = 2411;
        }

        #endregion


        #region Event handlers

        /// <summary>
        /// Asks the hosting container to switch its context to the RF flatness panel. If this panel
        /// is not hosted in a SoftPanelContainer, the press does nothing.
        /// </summary>
        private void OnRfFlatness(object sender, EventArgs e)
        {
            SoftPanelContainer spc = ParentControl as SoftPanelContainer;
            if (spc != null)
            {
                spc.SetContext(new SoftPanelActivationInfo(typeof(RfFlatnessPanelInfo)));
            }
        }

        #endregion


        #region Fields

        /// <summary>
        /// Key descriptors, all created and configured in Initialize.
        /// </summary>
        private IBranchSoftKeyInfo _rfFlatnessBtn;
        private IRotarySoftKeyInfo _ifFlatnessBtn;
        private IRotarySoftKeyInfo _snapshotAlignmentsBtn;
        private IRotarySoftKeyInfo _iqFreqRespBtn;
        private IRotarySoftKeyInfo _iqGainBtn;

        // data
        private IOnOffParameter _ifFlatness;
        /// <summary>
        /// Null when the system data service or the named entry is unavailable.
        /// </summary>
        private IOnOffParameter _snapshot;
        private IOnOffParameter _iqFreqResp;
        private IOnOffParameter _iqGain;

        
        #endregion
    }

    #endregion
}

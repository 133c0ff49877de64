/*
 * Lets the user edit the timebase DAC value and commit it to non-volatile storage through the
 * alignment service. Two integer parameters from system data are shared: a temp value, which the
 * DAC key edits, and a calibrated value. While the panel is connected, any change to the
 * calibrated value is copied into the temp value. When the panel disconnects, a remaining
 * difference between the two prompts the user to save or discard it. Save asks for confirmation
 * first, then stores the edited value and writes it back into the calibrated parameter.
 */
using System;
using Agilent.SA.Utils;
using Agilent.SA.Application;
using Agilent.SA.Devices;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.SourceApp;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.IACUI.Service
{
    internal sealed class TimebasePanelInfo : SoftPanelInfo
    {
        private IActiveFunctionSoftKeyInfo _timebaseDacKey;
        private IImmediateActionSoftKeyInfo _saveKey;
        private IIntParameter _tempDacValue;
        private IIntParameter _calDacValue;

        public TimebasePanelInfo(IDataDictionary data) : base(data)
        {
            Agilent.SA.InstInterfaces.ISystemDataService sysData = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.ISystemDataService>();
            // Both parameters are looked up by name and cast with as, so either field ends up null
            // if its entry is missing or is not an integer parameter.
            _calDacValue = sysData["Timebase Calibrated Value"] as IIntParameter;
            _tempDacValue = sysData["Timebase Calibrated Temp Value"] as IIntParameter;

            Initialize();
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            if (_calDacValue != null)
            {
                _calDacValue.AfterValueChanged += OnCalParamValueChanged;
            }
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            if (_calDacValue != null)
            {
                _calDacValue.AfterValueChanged -= OnCalParamValueChanged;
            }

            // This runs after the handler has been removed, so values written to the calibrated
            // parameter during the prompt no longer reach OnCalParamValueChanged through this
            // panel's subscription.
            ProcessTimeBaseChange();
        }

        private void Initialize()
        {
            this.Title = "Timebase DAC";
            this.Name = typeof(TimebasePanelInfo).Name;
            _timebaseDacKey = SoftKeyInfoFactory.CreateInstance(_timebaseDacKey);
            _timebaseDacKey.Name = "_timebaseDacKey";
            _timebaseDacKey.ButtonStyle = ActiveFunctionStyle.EntryAscii;
            _timebaseDacKey.LabelText1 = "Timebase DAC";
            // Binding the key to the temp parameter means user edits change only the temp value
            // until a save copies it onward.
            _timebaseDacKey.SelectedDataParameter = _tempDacValue;
            this.Add(_timebaseDacKey);

            _saveKey = SoftKeyInfoFactory.CreateInstance(_saveKey);
            _saveKey.Name = "_saveKey";
            _saveKey.LabelText1 = "Save";
            _saveKey.ButtonStyle = ImmediateActionStyle.Blank;
            _saveKey.Click += OnSaveClick;
            this.Add(_saveKey);

            this.ActiveFunction = _timebaseDacKey;
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // If there is no parent control, no dialog is shown and nothing is saved.
            if (ParentControl != null)
            {
                var result = MessageBox.Show(ParentControl, "This will save the Timebase DAC value to non-volatile memory" + Environment.NewLine + "and become the value used each time the instrument is started." + Environment.NewLine + "Are you sure you want to do this?" + Environment.NewLine + Environment.NewLine + "Press Enter to process or ESC to Cancel", "Save Timebase DAC", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    SaveDacValue();
                }
            }
        }

        private void SaveDacValue()
        {
            Agilent.SA.InstInterfaces.IAlignmentService alignservice = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.IAlignmentService>();
            // This reads through the key's bound parameter, which is _tempDacValue, so the number
            // stored is the user's edited value.
            int value = (int)_timebaseDacKey.SelectedDataParameter.Value;
            alignservice.StoreTimebaseDacCalibratedValue(value);
            // Updating the calibrated parameter after the store raises AfterValueChanged while the
            // panel is connected. That copies the same value back into the temp parameter, so the
            // two agree and no unsaved-change prompt follows.
            this._calDacValue.Value = value;
        }
        private void OnCalParamValueChanged(object sender, EventArgs e)
        {
            Agilent.SA.InstInterfaces.ISystemDataService sysData = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.ISystemDataService>();
            // The service and entry are fetched fresh rather than taken from the cached field, and
            // a missing service or entry leaves the temp value unchanged.
            if (sysData == null)
            {
                return;
            }
            var calDac = sysData["Timebase Calibrated Value"] as IIntParameter;
            if (calDac != null)
            {
                _tempDacValue.Value = calDac.Value;
            }
        }

        private void ProcessTimeBaseChange()
        {
            Agilent.SA.InstInterfaces.ISystemDataService sysData = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<Agilent.SA.InstInterfaces.ISystemDataService>();
            if (sysData == null)
            {
                return;
            }
            var calDac = sysData["Timebase Calibrated Value"] as IIntParameter;
            if (calDac == null)
            {
                return;
            }

            // Example: the calibrated value is 2048 and the temp value has been edited to 2050. OK
            // copies 2050 into the calibrated entry and stores it. Cancel resets the temp value to
            // 2048, which discards the edit.
            if (_tempDacValue.Value != calDac.Value)
            {
                var result = MessageBox.Show("The Timebase DAC value has been changed, but not Saved." + Environment.NewLine + "Do you want to save the changes?" + Environment.NewLine + Environment.NewLine + "Press ENTER to save, or ESC to Cancel", "Timebase DAC Changes", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result == DialogResult.OK)
                {
                    calDac.Value = _tempDacValue.Value;
                    SaveDacValue();
                    return;
                }

                _tempDacValue.Value = calDac.Value;
            }
        }
    }
}

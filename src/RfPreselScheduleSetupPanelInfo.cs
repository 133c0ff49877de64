/*
 * Builds the Schedule Setup soft panel: three branch keys that show the current RF preselector
 * alignment task, the scheduled date/time and the recurrence, and each key opens its own
 * sub-panel. The constructor reads five parameters from the data dictionary by key. Initialize
 * then creates and places the keys and fills their labels from those parameters. ConnectEvents
 * subscribes to task, date and time changes and then calls every label-refresh handler once, so
 * the labels match current values when the panel is shown; DisconnectEvents removes the same three
 * subscriptions. Each refresh posts its label update through the parent control.
 */
using System;
using Agilent.SA.Types;
using Keysight.SA.Data;

using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using System.Resources;
using System.Windows.Forms;

using Agilent.SA.AppCommon;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Soft panel whose keys only show values and branch; the values are edited in
    /// RfPreselScheduleTasksPanelInfo, RfPreselDateTimePanelInfo and RfPreselRecurrencePanelInfo.
    /// </summary>
    internal class RfPreselScheduleSetupPanelInfo : SoftPanelInfo
    {
        private IBranchSoftKeyInfo _taskSelectionInfo;
        private IBranchSoftKeyInfo _dateTimeSetupInfo;
        private IBranchSoftKeyInfo _recurrenceInfo;

        private ILogicalLicenseHandler _licenseHandler;
        #region Constructor

        private IEnumParameter _task;
        private DateFormatParameter _dateParam;
        private ITimeOfDayParameter _timeParam;
        private IEnumParameter _recurrParam;
        private IIntParameter _numOfWeekParam;

        public RfPreselScheduleSetupPanelInfo(IDataDictionary data)
            : base(data)
        {            
            // The dictionary must hold each of these keys with the matching parameter type,
            // because as yields null otherwise and Initialize reads four of them straight away.
            _task = data["RF Presel Align Task"] as IEnumParameter;
            _dateParam = data["RF Presel Align Date"] as DateFormatParameter;
            _timeParam = data["RF Presel Align Time"] as ITimeOfDayParameter;
            _recurrParam = data["RF Presel Alignment Recurrence"] as IEnumParameter;
            _numOfWeekParam = data["RF Presel Number Of Week"] as IIntParameter;            
            // Initialize runs after the parameter fields are set because it builds the key labels
            // from their values.
            Initialize();

            _licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
        }

        private void Initialize()
        {
            Title = @"Schedule Setup";
            Name = typeof(RfPreselScheduleSetupPanelInfo).Name;
            HelpContext = 3677;

            _taskSelectionInfo = SoftKeyInfoFactory.CreateInstance(_taskSelectionInfo);
            _dateTimeSetupInfo = SoftKeyInfoFactory.CreateInstance(_dateTimeSetupInfo);
            _recurrenceInfo = SoftKeyInfoFactory.CreateInstance(_recurrenceInfo);

            _taskSelectionInfo.ButtonStyle = AppCommon.BranchStyle.FixedDataLabelNoIndication;
            _taskSelectionInfo.Enabled = true;
            _taskSelectionInfo.HelpContext = 3678;
            _taskSelectionInfo.KeyState = AppCommon.SoftKeyStates.Unlocked;
            _taskSelectionInfo.LabelText1 = @"Task";
            _taskSelectionInfo.Name = @"_taskSelectionInfo";
            _taskSelectionInfo.SelectedKeyState = false;
            _taskSelectionInfo.UserEnabled = false;
            _taskSelectionInfo.Position = 0;
            // The label reads "[Align " plus the task's formatted value plus "]";
            // OnTaskSelectValueChanged rebuilds the same text whenever the task changes.
            _taskSelectionInfo.IndirectText = "[Align " + _task.FormattedValue + "]";
            // Pressing the key opens RfPreselScheduleTasksPanelInfo, whose one-of-N keys are bound
            // to the same "RF Presel Align Task" parameter.
            _taskSelectionInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselScheduleTasksPanelInfo));
            Add(_taskSelectionInfo);
            
            _dateTimeSetupInfo.HelpContext = 3679;
            _dateTimeSetupInfo.KeyState = AppCommon.SoftKeyStates.Unlocked;
            _dateTimeSetupInfo.ButtonStyle = AppCommon.BranchStyle.FixedLabelDoubleValue;
            _dateTimeSetupInfo.LabelText1 = @"Date/Time";
            _dateTimeSetupInfo.Name = @"_dateTimeSetupInfo";
            _dateTimeSetupInfo.SelectedKeyState = false;
            // Date and time are split across two supplemental text lines, with the bracket opened
            // on the first and closed on the second, giving "[date," above "time]".
            _dateTimeSetupInfo.SupplementalText = "[" + _dateParam.FormattedString + ",";
            _dateTimeSetupInfo.SupplementalText2 = _timeParam.FormattedString + "]";
            _dateTimeSetupInfo.UserEnabled = false;
            _dateTimeSetupInfo.Position = 1;
            _dateTimeSetupInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselDateTimePanelInfo));
            Add(_dateTimeSetupInfo);

            _recurrenceInfo.HelpContext = 3682;
            _recurrenceInfo.ButtonStyle = AppCommon.BranchStyle.FixedDataLabelNoIndication;
            _recurrenceInfo.KeyState = AppCommon.SoftKeyStates.Unlocked;
            _recurrenceInfo.LabelText1 = @"Recurrence";
            _recurrenceInfo.Name = @"_recurrenceInfo";
            _recurrenceInfo.SelectedKeyState = false;
            // Uses the raw enum Value here; OnRecurrenceParamValueChanged, called from
            // ConnectEvents, replaces it with Daily, Every N Week(s) or Off text.
            _recurrenceInfo.IndirectText = "[" + _recurrParam.Value + "]";
            _recurrenceInfo.UserEnabled = false;
            _recurrenceInfo.Position = 2;
            _recurrenceInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselRecurrencePanelInfo));
            Add(_recurrenceInfo);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Subscribes first and then calls the three refresh handlers directly with
        /// EventArgs.Empty, so the labels reflect values that changed while the panel was
        /// disconnected. Recurrence and week count have no subscription, so their label is
        /// refreshed only here.
        /// </summary>
        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            _task.AfterValueChanged += OnTaskSelectValueChanged;
            _dateParam.AfterValueChanged += OnDateTimeParamValueChanged;
            _timeParam.AfterValueChanged += OnDateTimeParamValueChanged;

            OnTaskSelectValueChanged(this, EventArgs.Empty);
            OnDateTimeParamValueChanged(this, EventArgs.Empty);
            OnRecurrenceParamValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Removes exactly the three handlers that ConnectEvents added, calling base first as
        /// ConnectEvents does.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            _task.AfterValueChanged -= OnTaskSelectValueChanged;
            _dateParam.AfterValueChanged -= OnDateTimeParamValueChanged;
            _timeParam.AfterValueChanged -= OnDateTimeParamValueChanged;
        }

        private void OnTaskSelectValueChanged(object sender, EventArgs arg)
        {
            // SafeBeginInvoke posts the update to ParentControl's thread. The delegate reads _task
            // when it runs, not when the event was raised.
            ControlsHelper.SafeBeginInvoke(ParentControl, delegate
            {
                _taskSelectionInfo.IndirectText = "[Align " + _task.FormattedValue + "]";
            });
        }

        private void OnDateTimeParamValueChanged(object sender, EventArgs arg)
        {
            ControlsHelper.SafeBeginInvoke(ParentControl, delegate
            {
                string dateString = string.Empty;
                string timeString = string.Empty;
                // A date Value of 0 shows a fixed literal date string instead of FormattedString;
                // any nonzero value uses the formatted text.
                if (_dateParam.Value == 0)
                {
                    dateString = "20100101";
                }
                else
                {
                    dateString = _dateParam.FormattedString;
                }

                // Likewise, a time Value of 0 shows an all-zero time string.
                if (_timeParam.Value == 0)
                {
                    timeString = "00:00:00";
                }
                else
                {
                    timeString = _timeParam.FormattedString;
                }

                // Same two-line bracket layout that Initialize sets up.
                _dateTimeSetupInfo.SupplementalText = "["+dateString+",";
                _dateTimeSetupInfo.SupplementalText2 = timeString + "]";
            });
        }

        private void OnRecurrenceParamValueChanged(object sender, EventArgs arg)
        {
            ControlsHelper.SafeBeginInvoke(ParentControl, delegate
            {
                // Daily shows "[Daily]" and NWeekly shows the week count, so a week count of 3
                // gives "[Every 3 Week(s)]". Any other recurrence value shows "[Off]".
                if((RfPreselAlignRecurrence)_recurrParam.Value == RfPreselAlignRecurrence.Daily)
                {
                    _recurrenceInfo.IndirectText = "[Daily]";
                }
                else if ((RfPreselAlignRecurrence)_recurrParam.Value == RfPreselAlignRecurrence.NWeekly)
                {
                    _recurrenceInfo.IndirectText = "[Every " + _numOfWeekParam.Value + " Week(s)]";
                }
                else
                {
                    _recurrenceInfo.IndirectText = "[Off]";
                }
            });
        }
        #endregion
    }
}

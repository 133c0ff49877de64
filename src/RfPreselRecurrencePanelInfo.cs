/*
 * Builds the Recurrence soft panel. Its three one-of-N keys (daily, every N weeks, off) are bound
 * as a group to the recurrence enum parameter, and each key carries its own enum value as
 * ButtonData. The constructor looks up three parameters from the data dictionary before it builds
 * the keys, and the keys need those lookups to be done first. The weeks key branches to the weeks
 * schedule panel and shows the week count and the chosen day as its indirect text. While the
 * panel's events are connected, a change to either of those two parameters rewrites that text.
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
using Agilent.SA.InstInterfaces;

/// <summary>
/// Defines ui and functionality for RF Preselector Alignment Recurrence panel
/// </summary>
namespace Agilent.SA.IACUI
{
    internal class RfPreselRecurrencePanelInfo : SoftPanelInfo
    {
        #region private data
        private IOneOfNSelectionSoftKeyInfo _DailyInfo;
        private IOneOfNSelectionBranchSoftKeyInfo _WeeksInfo;
        private IOneOfNSelectionSoftKeyInfo _RecurrOffInfo;
        
        // Data Parameters
        private IEnumParameter _recurrence;
        private IIntParameter _numOfWeekParam;
        private IEnumParameter _daySelectionParam;
        #endregion

        #region public methods
        public RfPreselRecurrencePanelInfo(IDataDictionary data)
            : base(data)
        {
            // These lookups run before Initialize because Initialize reads the week count and day
            // parameters to build the weeks key's first indirect text.
            _recurrence = data["RF Presel Alignment Recurrence"] as IEnumParameter;
            _numOfWeekParam = data["RF Presel Number Of Week"] as IIntParameter;
            _daySelectionParam = data["RF Presel Day Selection"] as IEnumParameter;
            Initialize();
        }
        #endregion

        #region private methods
        private void Initialize()
        {
            this.Title = "Recurrence";
            this.Name = typeof(RfPreselRecurrencePanelInfo).Name;
            this.HelpContext = (int)HelpContextIDs.rfPreselRecurrencePanelInfo;
            
            _DailyInfo = SoftKeyInfoFactory.CreateInstance(_DailyInfo);
            _WeeksInfo = SoftKeyInfoFactory.CreateInstance(_WeeksInfo);
            _RecurrOffInfo = SoftKeyInfoFactory.CreateInstance(_RecurrOffInfo);

            _DailyInfo.ButtonStyle = ImmediateActionStyle.Normal;
            _DailyInfo.Enabled = true;
            _DailyInfo.HelpContext = -1;
            _DailyInfo.LabelText1 = "Daily"; 
            _DailyInfo.Name = "_DailyInfo";
            _DailyInfo.Position = 0;
            _DailyInfo.ButtonData = RfPreselAlignRecurrence.Daily;
            _DailyInfo.Visible = true;
            _DailyInfo.UserEnabled = false;
            Add(_DailyInfo);

            _WeeksInfo.ButtonStyle = BranchStyle.EnabledWhenSelected | BranchStyle.AdvanceDisplay;
            _WeeksInfo.Enabled = true;
            _WeeksInfo.HelpContext = (int)HelpContextIDs.rfPreselWeeksInfo;
            _WeeksInfo.LabelText1 = "Every N Weeks"; 
            _WeeksInfo.Name = "_WeeksInfo";
            _WeeksInfo.ButtonData = RfPreselAlignRecurrence.OneOrMoreWeeks;
            _WeeksInfo.Position = 1;
            _WeeksInfo.Visible = true;
            _WeeksInfo.UserEnabled = false;
            // For a week count of 3 the text is "[N=3," followed by the day parameter's formatted
            // value and "]". OnWeeksInfoParamValueChanged builds the same string again later.
            _WeeksInfo.IndirectText = "[N=" + _numOfWeekParam.Value.ToString() +","+ _daySelectionParam.FormattedValue + "]";
            _WeeksInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselScheduleWeeksPanelInfo));
            Add(_WeeksInfo);

            _RecurrOffInfo.ButtonStyle = ImmediateActionStyle.Normal;
            _RecurrOffInfo.Enabled = true;
            _RecurrOffInfo.HelpContext = -1;
            _RecurrOffInfo.LabelText1 = "Off"; 
            _RecurrOffInfo.Name = "_RecurrOffInfo";
            _RecurrOffInfo.ButtonData = RfPreselAlignRecurrence.Off;
            _RecurrOffInfo.Position = 2;
            _RecurrOffInfo.Visible = true;
            _RecurrOffInfo.UserEnabled = false;
            Add(_RecurrOffInfo);

            // The list ties the three keys together as one exclusive choice. Binding it to the
            // recurrence parameter links each key's ButtonData value to that parameter.
            OneOfNInfoList list = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _DailyInfo, _WeeksInfo, _RecurrOffInfo});
            list.BindParameter = _recurrence;
            OneOfNInfoListCollection.Add(list);
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            _numOfWeekParam.AfterValueChanged += OnWeeksInfoParamValueChanged;
            _daySelectionParam.AfterValueChanged += OnWeeksInfoParamValueChanged;
            // Calling the handler once right after subscribing brings the text up to date with
            // values that may have changed while the panel was disconnected.
            OnWeeksInfoParamValueChanged(this, EventArgs.Empty);
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            _numOfWeekParam.AfterValueChanged -= OnWeeksInfoParamValueChanged;
            _daySelectionParam.AfterValueChanged -= OnWeeksInfoParamValueChanged;
        }

        private void OnWeeksInfoParamValueChanged(object sender, EventArgs arg)
        {
            // The update is handed to ControlsHelper.SafeBeginInvoke with the parent control
            // rather than set inline in the event handler. The string is rebuilt from both
            // parameters, whichever one raised the event, and it uses their values at the time the
            // delegate runs.
            ControlsHelper.SafeBeginInvoke(ParentControl, (MethodInvoker)delegate
            {
                _WeeksInfo.IndirectText = "[N=" + _numOfWeekParam.Value.ToString() + "," + _daySelectionParam.FormattedValue + "]";
            });
        }
		#endregion
    }
}

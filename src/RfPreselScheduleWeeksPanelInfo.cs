/*
 * Builds the Weeks sub-panel for the RF preselector schedule. It has an active-function key that
 * edits the number-of-weeks integer parameter and a one-of-N menu key that picks a weekday through
 * the day-selection parameter. The constructor reads both parameters by key and builds the keys.
 * It then sets ActiveContext to OnNumOfWeekInfoClick, which makes the weeks key the soft panel's
 * current active function whenever a soft panel is attached.
 */
using System;
using Agilent.SA.Types;
using Keysight.SA.Data;

using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using System.Resources;

using Agilent.SA.AppCommon;

namespace Agilent.SA.IACUI
{
    internal class RfPreselScheduleWeeksPanelInfo : SoftPanelInfo
    {
        private IActiveFunctionSoftKeyInfo _NOfWeeksInfo;

        private IOneOfNMenuSoftKeyInfo _DaySelectionsInfo;
        #region Constructor

        private IEnumParameter m_daySelectionParam;
        private IIntParameter m_numOfWeekParam;

        public RfPreselScheduleWeeksPanelInfo(IDataDictionary data) : base(data)
        {
            // Both lookups use as, so each key must exist with this parameter type; otherwise the
            // soft keys below are bound to null.
            m_daySelectionParam = data["RF Presel Day Selection"] as IEnumParameter;
            m_numOfWeekParam = data["RF Presel Number Of Week"] as IIntParameter;
            Initialize();
            // Set after Initialize because the handler reads _NOfWeeksInfo, which Initialize
            // creates.
            ActiveContext = OnNumOfWeekInfoClick;
        }
        private void Initialize()
        {
            Title = @"Weeks";
            Name = typeof(RfPreselScheduleWeeksPanelInfo).Name;
            HelpContext = -1;

            _NOfWeeksInfo = SoftKeyInfoFactory.CreateInstance(_NOfWeeksInfo);
            _NOfWeeksInfo.HelpContext = 3684;
            _NOfWeeksInfo.Name = @"_NOfWeeksInfo";
            _NOfWeeksInfo.LabelText1 = @"N of Weeks";
            _NOfWeeksInfo.ButtonStyle = AppCommon.ActiveFunctionStyle.Normal;
            // Binding this parameter lets the key edit the same week count that the Schedule Setup
            // panel shows as "[Every N Week(s)]".
            _NOfWeeksInfo.SelectedDataParameter = m_numOfWeekParam;
            _NOfWeeksInfo.Enabled = true;
            _NOfWeeksInfo.KeyState = AppCommon.SoftKeyStates.Unlocked;
            _NOfWeeksInfo.Position = 0;

            Add(_NOfWeeksInfo);

            _DaySelectionsInfo = SoftKeyInfoFactory.CreateInstance(_DaySelectionsInfo);
            _DaySelectionsInfo.ButtonStyle = OneOfNBranchStyle.Normal;
            _DaySelectionsInfo.Enabled = true;
            _DaySelectionsInfo.HelpContext = 3685;
            _DaySelectionsInfo.KeyState = AppCommon.SoftKeyStates.Unlocked;
            _DaySelectionsInfo.LabelText1 = @"Day";
            _DaySelectionsInfo.Name = @"_DaySelectionsInfo";
            _DaySelectionsInfo.SelectedKeyState = false;
            _DaySelectionsInfo.UserEnabled = false;
            _DaySelectionsInfo.Position = 1;


            // The menu is bound to the day parameter; each Add below pairs one enum value with its
            // day label and passes the same third argument, 1000, for all seven days.
            _DaySelectionsInfo.Param = m_daySelectionParam;
            _DaySelectionsInfo.MenuTitle = @"Day";
            _DaySelectionsInfo.Add(RfPreselDaySelection.AlignSunday,
                @"Sunday",
                1000);
            _DaySelectionsInfo.Add(RfPreselDaySelection.AlignMonday,
                @"Monday",
                1000);
            _DaySelectionsInfo.Add(RfPreselDaySelection.AlignTuesday,
                @"Tuesday",
                1000);
            _DaySelectionsInfo.Add(RfPreselDaySelection.AlignWednesday,
                @"Wednesday",
                1000);
            _DaySelectionsInfo.Add(RfPreselDaySelection.AlignThursday,
                @"Thursday",
                1000);
            _DaySelectionsInfo.Add(RfPreselDaySelection.AlignFriday,
                @"Friday",
                1000);
            _DaySelectionsInfo.Add(RfPreselDaySelection.AlignSaturday,
                @"Saturday",
                1000);

            Add(_DaySelectionsInfo);
        }
        #endregion

        #region Member Functions
        /// <summary>
        /// Skips the assignment when no SoftPanel is attached; if the key's SoftKey is not an
        /// ActiveFunctionButton, the as cast hands null to CurrentActiveFunction.
        /// </summary>
        private void OnNumOfWeekInfoClick(object sender, EventArgs e)
        {
            if (SoftPanel != null)
            {
                SoftPanel.CurrentActiveFunction = _NOfWeeksInfo.SoftKey as ActiveFunctionButton;
            }
        }

        #endregion
    }
}

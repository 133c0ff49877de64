/*
 * Shows the RF preselector alignment date and time as two read-only soft keys bound to
 * data-dictionary parameters. When the panel's context becomes current, the date key is made the
 * active function. The keys must be built before binding, because binding assigns their
 * parameters. Whenever either bound parameter changes, the last-scheduled-align-executed date and
 * time parameters are overwritten with fixed values.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using System;
using System.Text;

namespace Agilent.SA.IACUI
{
    class RfPreselDateTimePanelInfo : SoftPanelInfo
    {
        #region Members
        IActiveFunctionSoftKeyInfo _timeInfo;
        IActiveFunctionSoftKeyInfo _dateInfo;
        StringBuilder _warnText = new StringBuilder();
        DateFormatParameter _dateParam;
        ITimeOfDayParameter _timeParam;
        DateFormatParameter _lastScheduledAlignExecDate;
        ITimeOfDayParameter _lastScheduledAlignExecTime;
        IDataDictionary _data;
        #endregion

        #region Constructor

        public RfPreselDateTimePanelInfo(IDataDictionary data) : base(data)
        {
            _data = data;
            // Initialize must come first, because BindParameters sets SelectedDataParameter on the
            // keys that Initialize creates.
            Initialize();
            BindParameters();
            ActiveContext += OnActiveContext;
        }

        void OnActiveContext(object sender, EventArgs e)
        {
            ActiveContextEventArgs contextArgs = e as ActiveContextEventArgs;
            // Only a non-previous context change selects the date key. Any other event args leave
            // the active function as it is.
            if (contextArgs != null && !contextArgs.IsPrevious)
            {
                ActiveFunction = _dateInfo;
            }
        }

        private void BindParameters()
        {
            _lastScheduledAlignExecDate = _data["RF Presel Last Scheduled Align Executed Date"] as DateFormatParameter;
            _lastScheduledAlignExecTime = _data["RF Presel Last Scheduled Align Executed Time"] as ITimeOfDayParameter;
            _dateParam = _data["RF Presel Align Date"] as DateFormatParameter;
            _timeParam = _data["RF Presel Align Time"] as ITimeOfDayParameter;

            if (_dateParam != null)
            {
                _dateInfo.SelectedDataParameter = _dateParam;
                if (_dateParam.FormattedString == null)
                {
                    // A missing date string defaults to 20100101, the same value the change
                    // handler below writes as the last executed date.
                    _dateParam.FormattedString = "20100101";
                }
            }
            if (_timeParam != null)
            {
                _timeInfo.SelectedDataParameter = _timeParam;
            }

            _dateParam.AfterValueChanged += OnDateTimeParam_AfterValueChanged;
            _timeParam.AfterValueChanged += OnDateTimeParam_AfterValueChanged;
        }

        private void Initialize()
        {
            //Localizable strings used by this file
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(RfPreselectorAlignPanelInfo));
            // The title string comes from the RfPreselectorAlignPanelInfo resources, not from this
            // type's own.
            Title = rm.GetString("PanelTitle");
            Name = typeof(RfPreselDateTimePanelInfo).Name;
            HelpContext = 3679;
            //Date IActiveFunctionSoftKeyInfo

            _dateInfo = SoftKeyInfoFactory.CreateInstance(_dateInfo);
            _dateInfo.HelpContext = 3680;
            _dateInfo.Name = "m_dateInfo";
            _dateInfo.LabelText1 = "Date";
            _dateInfo.ButtonStyle = ActiveFunctionStyle.TitleActiveDataReadOnly;
            _dateInfo.DataText = "DataText";
            // Left null until BindParameters finds the matching parameter; if the parameter is
            // missing, the key stays unbound.
            _dateInfo.SelectedDataParameter = null;
            _dateInfo.Enabled = true;
            _dateInfo.KeyState = SoftKeyStates.Visible;
            _dateInfo.Position = 0;
            Add(_dateInfo);

            //Time
            _timeInfo = SoftKeyInfoFactory.CreateInstance(_timeInfo);
            _timeInfo.HelpContext = 3681;
            _timeInfo.Name = "m_timeInfo";
            _timeInfo.ButtonStyle = ActiveFunctionStyle.TitleActiveDataReadOnly;
            _timeInfo.LabelText1 = "Time";
            _timeInfo.DataText = "DataText";
            _timeInfo.SelectedDataParameter = null;
            _timeInfo.Position = 1;
            Add(_timeInfo);
        }

        private void OnDateTimeParam_AfterValueChanged(object sender, EventArgs e)
        {
            // The handler ignores which parameter changed and its new value. The date is always
            // 2010-01-01, packed as year, month and day: 2010*10000 + 1*100 + 1 = 20100101. The
            // time is reset to 0.0.
            DateTime date = new DateTime(2010, 1, 1);
            int alignDateInt = (date.Year * 10000) + (date.Month * 100) + date.Day;

            _lastScheduledAlignExecDate.Value = alignDateInt;
            _lastScheduledAlignExecTime.Value = 0.0;
        }
        #endregion
    }
}

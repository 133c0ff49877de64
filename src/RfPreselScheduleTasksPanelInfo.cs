/*
 * Builds the Task sub-panel: three immediate-action keys, one for each RF preselector alignment
 * task. The keys are grouped into a one-of-N list bound to the "RF Presel Align Task" parameter.
 * Each key carries its alignment enum value as ButtonData, so the group can map a selected key to
 * a value of that parameter. Every key shares one click handler that returns to the previous
 * panel, so choosing a task goes straight back to Schedule Setup.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Types;

namespace Agilent.SA.IACUI
{
    public class RfPreselScheduleTasksPanelInfo : SoftPanelInfo
    {
        private IOneOfNSelectionSoftKeyInfo _task1Info;
        private IOneOfNSelectionSoftKeyInfo _task2Info;
        private IOneOfNSelectionSoftKeyInfo _task3Info;

        public RfPreselScheduleTasksPanelInfo(IDataDictionary data) : base(data)
        {
            #region IActivateContext implementation

            Title = @"Task";
            Name = typeof(RfPreselScheduleTasksPanelInfo).Name;
            HelpContext = 3678;            
            #endregion

            #region Create the SoftKeys
            _task1Info = SoftKeyInfoFactory.CreateInstance(_task1Info);
            _task2Info = SoftKeyInfoFactory.CreateInstance(_task2Info);
            _task3Info = SoftKeyInfoFactory.CreateInstance(_task3Info);
            #endregion

            #region Task 1
            _task1Info.ButtonStyle = AppCommon.ImmediateActionStyle.FixedLabelDoubleValue;
            _task1Info.Enabled = true;
            _task1Info.HelpContext = -1;
            _task1Info.Name = @"_task1Info";
            _task1Info.Visible = true;
            _task1Info.UserEnabled = false;
            _task1Info.LabelText1 = @"Task 1";
            // The frequency range is split over two supplemental lines to fit the double-value
            // style, e.g. "Align 20 Hz to 30" above "MHz".
            _task1Info.SupplementalText = @"Align 20 Hz to 30";
            _task1Info.SupplementalText2 = @"MHz";
            // ButtonData is the value this key stands for in the bound task parameter; the three
            // keys use three distinct enum values.
            _task1Info.ButtonData = RfPreselAlignTask.AlignAt20Hz;
            _task1Info.Click += OnClickEvent;
            Add(_task1Info);
            #endregion

            #region Task 2
            _task2Info.ButtonStyle = AppCommon.ImmediateActionStyle.FixedLabelDoubleValue;
            _task2Info.Enabled = true;
            _task2Info.HelpContext = -1;
            _task2Info.Name = @"_task2Info";
            _task2Info.Visible = true;
            _task2Info.UserEnabled = false;
            _task2Info.LabelText1 = @"Task 2";
            _task2Info.SupplementalText = @"Align 30 MHz to";
            _task2Info.SupplementalText2 = @"3.6 GHz";
            _task2Info.ButtonData = RfPreselAlignTask.AlignAt30MHz;
            _task2Info.Click += OnClickEvent;
            Add(_task2Info);
            #endregion

            #region Task 3
            _task3Info.ButtonStyle = AppCommon.ImmediateActionStyle.FixedLabelDoubleValue;
            _task3Info.Enabled = true;
            _task3Info.HelpContext = -1;
            _task3Info.Name = @"_task3Info";
            _task3Info.Visible = true;
            _task3Info.UserEnabled = false;
            _task3Info.LabelText1 = @"Task 3";
            _task3Info.SupplementalText = @"Align 20 Hz to";
            _task3Info.SupplementalText2 = @"3.6 GHz";
            _task3Info.ButtonData = RfPreselAlignTask.AlignAt3600MHz;
            _task3Info.Click += OnClickEvent;
            Add(_task3Info);
            #endregion            
            
            #region Setup one of N list
            // The group holds the three keys in display order, and BindParameter ties them to the
            // task parameter that the Schedule Setup panel also reads for its Task label.
            OneOfNInfoList group = new OneOfNInfoList(new IOneOfNSelectionInfo[]{_task1Info, _task2Info, _task3Info});
            // If the key is missing or the entry is not an IParameter, as yields null and the
            // group has no parameter bound.
            group.BindParameter = data["RF Presel Align Task"] as IParameter;
            OneOfNInfoListCollection.Add(group);            
            #endregion
        }

        /// <summary>
        /// All three keys share this handler: once any task is picked, Previous() returns to the
        /// panel that branched here.
        /// </summary>
        private void OnClickEvent(object sender, EventArgs e)
        {
            Previous();
        }
    }
}

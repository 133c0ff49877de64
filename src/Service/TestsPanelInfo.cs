/*
 * Builds the "Tests" soft panel from five immediate-action keys placed at Positions 0 to 4. Each
 * key's click handler asks the shared ProcessProvider instance to open one test process. The panel
 * holds no state beyond the key references, and all test work happens in the process that
 * ProcessProvider shows.
 */
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.DataDictionary;
using Agilent.SA.FrameworkPresentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using System;

namespace Agilent.SA.IACUI.Service
{
    /*
     * This panel is used to hold all of the IACUI tests available.
     * 
     * */
    internal class TestsPanelInfo : SoftPanelInfo
    {
        public TestsPanelInfo(IDataDictionary dict)
            : base(dict)
        {
            InitializeComponent();
        }

        private IImmediateActionSoftKeyInfo _aifKey;
        private IImmediateActionSoftKeyInfo _frontEndVKey;
        private IImmediateActionSoftKeyInfo _frontEndAlignKey;
        private IImmediateActionSoftKeyInfo _frontEndSignalKey;

        private IImmediateActionSoftKeyInfo _ytf;

        /// <summary>
        /// Every key follows the same recipe: create through the factory, set name, style, position
        /// and labels, wire Click, then Add. The front-end and AIF keys use the two-line style,
        /// which needs LabelText2, while the YTF key uses the one-line Blank style and sets only
        /// LabelText1.
        /// </summary>
        private void InitializeComponent()
        {
            _aifKey = SoftKeyInfoFactory.CreateInstance(_aifKey);
            _aifKey.Name = "_aifKey";
            _aifKey.ButtonStyle = ImmediateActionStyle.BlankTwoLine;
            _aifKey.Position = 0;
            _aifKey.LabelText1 = "AIF";
            _aifKey.LabelText2 = "Functionality...";
            _aifKey.HelpContext = -1;
            _aifKey.Click += OnAifFunctionClick;
            this.Add(_aifKey);

            _frontEndVKey = SoftKeyInfoFactory.CreateInstance(_frontEndVKey);
            _frontEndVKey.Name = "_frontEndVKey";
            _frontEndVKey.ButtonStyle = ImmediateActionStyle.BlankTwoLine;
            _frontEndVKey.Position = 1;
            _frontEndVKey.LabelText1 = "Front End";
            _frontEndVKey.LabelText2 = "Voltage...";
            _frontEndVKey.HelpContext = -1;
            _frontEndVKey.Click += OnVoltageClick;
            this.Add(_frontEndVKey);

            _frontEndAlignKey = SoftKeyInfoFactory.CreateInstance(_frontEndAlignKey);
            _frontEndAlignKey.Name = "_frontEndAlignKey";
            _frontEndAlignKey.ButtonStyle = ImmediateActionStyle.BlankTwoLine;
            _frontEndAlignKey.Position = 2;
            _frontEndAlignKey.LabelText1 = "Front End";
            _frontEndAlignKey.LabelText2 = "Alignment...";
            _frontEndAlignKey.HelpContext = -1;
            _frontEndAlignKey.Click += OnAlignmentClick;
            this.Add(_frontEndAlignKey);
           
            _frontEndSignalKey = SoftKeyInfoFactory.CreateInstance(_frontEndSignalKey);
            _frontEndSignalKey.Name = "_frontEndSignalKey";
            _frontEndSignalKey.ButtonStyle = ImmediateActionStyle.BlankTwoLine;
            _frontEndSignalKey.Position = 3;
            _frontEndSignalKey.LabelText1 = "Front End";
            _frontEndSignalKey.LabelText2 = "Signal...";
            _frontEndSignalKey.HelpContext = -1;
            _frontEndSignalKey.Click += OnSignalClick;
            this.Add(_frontEndSignalKey);

            _ytf = SoftKeyInfoFactory.CreateInstance(_ytf);
            _ytf.Name = "_ytf";
            _ytf.ButtonStyle = ImmediateActionStyle.Blank;
            _ytf.Position = 4;
            _ytf.LabelText1 = "YTF...";
            _ytf.HelpContext = -1;
            _ytf.Click += OnYtfClick;
            this.Add(_ytf);

            Name = "TestsPanel";
            this.Title = "Tests";
        }

        private void OnAifFunctionClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowAifTestProcess();
        }

        private void OnVoltageClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowFevTestProcess();
        }

        private void OnAlignmentClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowFeaTestProcess();
        }

        private void OnSignalClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowFesTestProcess();
        }

        private void OnYtfClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowYTFTestProcess();
        }
    }
}

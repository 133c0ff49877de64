/*
 * Builds the "Tools" soft panel from three single-line immediate-action keys. Each click asks the
 * shared ProcessProvider instance to open one tool process. The key references are the only state
 * the panel holds.
 */
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.DataDictionary;
using Agilent.SA.FrameworkPresentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;
using System;
using System.Windows.Forms;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// This panel will hold all of the IACUI 'tools'. Each tool opens its own process.
    /// </summary>
    internal class ToolsPanelInfo : SoftPanelInfo
    {
        public ToolsPanelInfo(IDataDictionary dict)
            : base(dict)
        {
            InitializedComponent();
        }

        private IImmediateActionSoftKeyInfo _flatnessDataKey;
        private IImmediateActionSoftKeyInfo _ytfKey;
        private IImmediateActionSoftKeyInfo _aifPrefilter;

        /// <summary>
        /// All three keys use the same factory recipe: create, name, style, position, label, wire
        /// Click, then Add. HelpContext is set to -1 on each of them.
        /// </summary>
        private void InitializedComponent()
        {
            // The keys are created in the order flatness, YTF, AIF prefilter but are given
            // Positions 1, 2 and 0. The AIF prefilter key therefore holds Position 0 even though
            // it is added last.
            _flatnessDataKey = SoftKeyInfoFactory.CreateInstance(_flatnessDataKey);
            _flatnessDataKey.Name = "_flatnessDataKey";
            _flatnessDataKey.ButtonStyle = ImmediateActionStyle.Blank;
            _flatnessDataKey.Position = 1;
            _flatnessDataKey.LabelText1 = "Flatness Data...";
            _flatnessDataKey.HelpContext = -1;
            _flatnessDataKey.Click += OnFlatnessDataClick;
            this.Add(_flatnessDataKey);

            _ytfKey = SoftKeyInfoFactory.CreateInstance(_ytfKey);
            _ytfKey.Name = "_ytfKey";
            _ytfKey.ButtonStyle = ImmediateActionStyle.Blank;
            _ytfKey.Position = 2;
            _ytfKey.LabelText1 = "YTF...";
            _ytfKey.HelpContext = -1;
            _ytfKey.Click += OnYTFClick;
            this.Add(_ytfKey);

            _aifPrefilter = SoftKeyInfoFactory.CreateInstance(_aifPrefilter);
            _aifPrefilter.Name = "_aifPrefilter";
            _aifPrefilter.ButtonStyle = ImmediateActionStyle.Blank;
            _aifPrefilter.Position = 0;
            _aifPrefilter.LabelText1 = "AIF Prefilter...";
            _aifPrefilter.HelpContext = -1;
            _aifPrefilter.Click += OnAifPrefilterClick;
            this.Add(_aifPrefilter);

            this.Title = "Tools";
            this.Name = "ToolsPanel";
        }

        /// <summary>
        /// The handlers make no checks of their own, so whether a process opens is left entirely to
        /// ProcessProvider.
        /// </summary>
        private void OnFlatnessDataClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowFlatnessDataToolProcess();
        }

        private void OnYTFClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowYtfToolProcess();
        }

        private void OnAifPrefilterClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.ShowAifPrefilterProcess();
        }
    }
}

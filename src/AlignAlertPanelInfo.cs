/*
 * Builds the alignment alert soft panel. It offers four mutually exclusive keys, each tagged
 * through ButtonData with the AlignAlertMode value it stands for. The keys are grouped in a
 * OneOfNInfoList that is bound to the "Alert Mode" parameter of the system data service, which
 * ties the selection to that setting. The 24-hour, 7-day and None keys each show the same
 * OK/Cancel warning, assembled in the constructor before Initialize runs. The time-and-temperature
 * key has no message box.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Application.Controls;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Instrument.Shared;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using System.Text;
using System.Windows.Forms;

namespace Agilent.SA.IACUI
{
    internal class AlignAlertPanelInfo : SoftPanelInfo
    {
        #region Private Fields

        private IAlignmentService _alignmentService;

        private IOneOfNSelectionSoftKeyInfo _timeTempButton;
        private IAlertOneOfNSelectionSoftKeyInfo _dayButton;
        private IAlertOneOfNSelectionSoftKeyInfo _weekButton;
        private IAlertOneOfNSelectionSoftKeyInfo _noneButton;

        private const string _msgboxTitle = "Modification of Alignment Alert configuration";
        /// <summary>
        /// Filled in the constructor and copied by ToString into three keys in Initialize, so it
        /// must be complete before Initialize is called.
        /// </summary>
        private StringBuilder _warnText = new StringBuilder();
        #endregion

        public AlignAlertPanelInfo(IDataDictionary data)
            : base(data)
        {
            _alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();

            _warnText.Append("This will suppress alerts from notifying when Alignment\n");
            _warnText.Append("is required to maintain warranted operation. You are\n");
            _warnText.Append("responsible for performing an Align Now, All.\n\n");
            _warnText.Append("Are you sure you want to do this?\n\n");
            _warnText.Append("Press Enter to proceed, or ESC to Cancel\n");

            // Runs after the warning text is built, because Initialize copies that text into the
            // keys.
            this.Initialize();
        }

        /// <summary>
        /// Initializes the instance
        /// </summary>
        private void Initialize()
        {
            this.Title = SoftpanelResources.AlertTitle;
            this.Name = "AlignAlertPanelInfo";
            this.HelpContext = 2006;

            // Time-and-temperature key: no MsgBox properties are set, so choosing it asks for no
            // confirmation.
            _timeTempButton = SoftKeyInfoFactory.CreateInstance(_timeTempButton);
            _timeTempButton.ButtonStyle = ImmediateActionStyle.ShowStatusDialog;
            _timeTempButton.HelpContext = 2007;
            _timeTempButton.Enabled = true;
            _timeTempButton.KeyState = SoftKeyStates.On;
            _timeTempButton.Name = "_timeTempButton";
            _timeTempButton.UserEnabled = false;
            _timeTempButton.Visible = true;
            _timeTempButton.SetMultilineLabels(SoftpanelResources.TimeAndTemp);
            _timeTempButton.ButtonData = AlignAlertMode.Tracking;
            this.Add(_timeTempButton);

            // The three remaining keys are set up the same way. They differ only in help id, label
            // and AlignAlertMode value, and each gets the shared warning caption and text.
            _dayButton = SoftKeyInfoFactory.CreateInstance(_dayButton);
            _dayButton.ButtonStyle = ImmediateActionStyle.ShowDialog;
            _dayButton.Enabled = true;
            _dayButton.HelpContext = 2008;
            _dayButton.KeyState = SoftKeyStates.On;
            _dayButton.Name = "_dayButton";
            _dayButton.UserEnabled = false;
            _dayButton.Visible = true;
            _dayButton.SetMultilineLabels(SoftpanelResources.TwentyfourHours);
            _dayButton.ButtonData = AlignAlertMode.Day;
            _dayButton.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _dayButton.MsgBoxCaption = _msgboxTitle;
            _dayButton.MsgBoxMessage = _warnText.ToString();
            this.Add(_dayButton);

            _weekButton = SoftKeyInfoFactory.CreateInstance(_weekButton);
            _weekButton.ButtonStyle = ImmediateActionStyle.ShowDialog;
            _weekButton.Enabled = true;
            _weekButton.HelpContext = 2009;
            _weekButton.KeyState = SoftKeyStates.On;
            _weekButton.Name = "_weekButton";
            _weekButton.UserEnabled = false;
            _weekButton.Visible = true;
            _weekButton.SetMultilineLabels(SoftpanelResources.SevenDays);
            _weekButton.ButtonData = AlignAlertMode.Week;
            _weekButton.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _weekButton.MsgBoxCaption = _msgboxTitle;
            _weekButton.MsgBoxMessage = _warnText.ToString();
            this.Add(_weekButton);

            _noneButton = SoftKeyInfoFactory.CreateInstance(_noneButton);
            _noneButton.ButtonStyle = ImmediateActionStyle.ShowDialog;
            _noneButton.Enabled = true;
            _noneButton.HelpContext = 2010;
            _noneButton.KeyState = SoftKeyStates.On;
            _noneButton.Name = "_noneButton";
            _noneButton.UserEnabled = false;
            _noneButton.Visible = true;
            _noneButton.SetMultilineLabels(SoftpanelResources.None);
            _noneButton.ButtonData = AlignAlertMode.None;
            _noneButton.MsgBoxButtons = MessageBoxButtons.OKCancel;
            _noneButton.MsgBoxCaption = _msgboxTitle;
            _noneButton.MsgBoxMessage = _warnText.ToString();
            this.Add(_noneButton);

            // The group makes the four keys one-of-N; its order differs from the order the keys
            // were added to the panel.
            OneOfNInfoList alignModelOneOfNInfoList = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _timeTempButton, _weekButton, _dayButton, _noneButton });
            var sysData = InstrumentServiceProvider.GetService<ISystemDataService>();
            // The `as` cast yields null if the "Alert Mode" entry is not an IEnumParameter.
            IEnumParameter alertItem = sysData["Alert Mode"] as IEnumParameter;
            // Binding connects the group's selection to the system Alert Mode parameter.
            alignModelOneOfNInfoList.BindParameter = alertItem;
            this.OneOfNInfoListCollection.Add(alignModelOneOfNInfoList);
        }
    }
}

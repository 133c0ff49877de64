/*
 * Builds the auto-alignment soft panel and keeps its keys tied to system data parameters. Four
 * one-of-N keys form a group bound to the "Auto Align Type" parameter, a rotary On/Off key is
 * bound to "Auto Align Mode", and a branch key opens AlignAlertPanelInfo. The branch key's
 * bracketed text follows the "Alert Mode" parameter. ConnectEvents subscribes to that parameter
 * and fills in the text at once. Later changes are captured and handed to the control's thread,
 * and each reactivation of the panel refreshes the text through ActiveContext.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using System;
using Agilent.SA.Application.ResourceCatalog;
using WinForms = System.Windows.Forms;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Summary description for AutoAlignPanelInfo.
    /// </summary>
    internal class AutoAlignPanelInfo : SoftPanelInfo
    {
        private IAlignmentService _alignmentService;
        private IOneOfNSelectionSoftKeyInfo _autoAlignNormal;
        private IOneOfNSelectionSoftKeyInfo _autoAlignLight;
        private IOneOfNSelectionSoftKeyInfo _autoAlignPartial;
        private IOneOfNSelectionSoftKeyInfo _autoAlignOff;
        private IRotarySoftKeyInfo _autoAlignAllButRF;
        private IBranchSoftKeyInfo _autoAlignAlert;
        /// <summary>
        /// Looked up by name in Initialize; the "as" cast leaves it null if the entry is missing or
        /// is not an IEnumParameter, which is why ConnectEvents and DisconnectEvents test it before
        /// touching its event.
        /// </summary>
        private IEnumParameter _alertMode;

        public AutoAlignPanelInfo(IDataDictionary data)
            : base(data)
        {
            this.Initialize();
            _alignmentService = InstrumentServiceProvider.GetService<IAlignmentService>();
        }
        #region ISAInfos members

        private void Initialize()
        {
            this.Title = SoftpanelResources.AutoAlignTitle;
            this.Name = "AutoAlignPanelInfo";
            this.HelpContext = (int)SoftpanelHelpId.SPnet_AutoAlign;

            // The field is still null when passed in; the factory's return value, not the
            // argument, becomes the key that is configured and added below.
            _autoAlignNormal = SoftKeyInfoFactory.CreateInstance(_autoAlignNormal);
            _autoAlignNormal.HelpContext = 2002;
            _autoAlignNormal.ButtonStyle = ImmediateActionStyle.Multiline;
            _autoAlignNormal.Enabled = true;
            _autoAlignNormal.KeyState = SoftKeyStates.Armed;
            _autoAlignNormal.Name = "_autoAlignNormal";
            _autoAlignNormal.UserEnabled = false;
            _autoAlignNormal.Visible = true;
            _autoAlignNormal.SetMultilineLabels(SoftpanelResources.Normal);
            _autoAlignNormal.SetMultilineSupplemental(SoftpanelResources.defaultWithParen);
            // Each key's ButtonData carries the AutoAlignType value it stands for inside the
            // one-of-N group built below, so selecting a key maps to one value of the bound
            // parameter.
            _autoAlignNormal.ButtonData = AutoAlignType.Normal;
            this.Add(_autoAlignNormal);

            _autoAlignLight = SoftKeyInfoFactory.CreateInstance(_autoAlignLight);
            _autoAlignLight.HelpContext = 50041;
            _autoAlignLight.ButtonStyle = ImmediateActionStyle.Multiline;
            _autoAlignLight.Enabled = true;
            _autoAlignLight.KeyState = SoftKeyStates.Armed;
            _autoAlignLight.Name = "_autoAlignLight";
            _autoAlignLight.UserEnabled = false;
            _autoAlignLight.Visible = true;
            _autoAlignLight.SetMultilineLabels(SoftpanelResources.Light);
            // The Light key stands for AutoAlignType.QuickFreq and, unlike Normal and Partial, has
            // no supplemental line.
            _autoAlignLight.ButtonData = AutoAlignType.QuickFreq;
            this.Add(_autoAlignLight);

            _autoAlignPartial = SoftKeyInfoFactory.CreateInstance(_autoAlignPartial);
            _autoAlignPartial.HelpContext = 2003;
            _autoAlignPartial.ButtonStyle = ImmediateActionStyle.Multiline;
            _autoAlignPartial.Enabled = true;
            _autoAlignPartial.KeyState = SoftKeyStates.Armed;
            _autoAlignPartial.Name = "_autoAlignPartial";
            _autoAlignPartial.UserEnabled = false;
            _autoAlignPartial.Visible = true;
            _autoAlignPartial.SetMultilineLabels(SoftpanelResources.Partial);           
            _autoAlignPartial.SetMultilineSupplemental(SoftpanelResources.RBWAndIQWithParen);
            _autoAlignPartial.ButtonData = AutoAlignType.Partial;
            this.Add(_autoAlignPartial);

            _autoAlignOff = SoftKeyInfoFactory.CreateInstance(_autoAlignOff);
            _autoAlignOff.HelpContext = 2004;
            // Off is the only key in the group with the Normal style, though its label is still
            // set through SetMultilineLabels.
            _autoAlignOff.ButtonStyle = ImmediateActionStyle.Normal;
            _autoAlignOff.Enabled = true;
            _autoAlignOff.KeyState = SoftKeyStates.Armed;
            _autoAlignOff.Name = "_autoAlignOff";
            _autoAlignOff.UserEnabled = false;
            _autoAlignOff.Visible = true;
            _autoAlignOff.SetMultilineLabels(SoftpanelResources.Off);
            _autoAlignOff.ButtonData = AutoAlignType.Off;
            this.Add(_autoAlignOff);

            // The group lists the keys as Normal, Partial, Light, Off, which is not the order in
            // which they were added to the panel.
            OneOfNInfoList autoAlignTypeList = new OneOfNInfoList(_autoAlignNormal,
                _autoAlignPartial,
                _autoAlignLight,
                _autoAlignOff);

            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            // If the system data has no enum parameter under this name, the cast yields null and
            // the group is bound to null.
            IEnumParameter autoAlignTypeParam = systemDataService["Auto Align Type"] as IEnumParameter;
            autoAlignTypeList.BindParameter = autoAlignTypeParam;

            // Registering the list in OneOfNInfoListCollection is what makes the four keys act as
            // one group instead of four independent keys.
            this.OneOfNInfoListCollection.Add(autoAlignTypeList);

            _autoAlignAllButRF = SoftKeyInfoFactory.CreateInstance(_autoAlignAllButRF);
            _autoAlignAllButRF.HelpContext = 2005;
            _autoAlignAllButRF.ButtonStyle = RotaryStyle.Simple;
            _autoAlignAllButRF.Enabled = true;
            _autoAlignAllButRF.KeyState = SoftKeyStates.Armed;
            _autoAlignAllButRF.Name = "_autoAlignAllButRF";
            _autoAlignAllButRF.UserEnabled = false;
            _autoAlignAllButRF.Visible = true;
            _autoAlignAllButRF.SetMultilineLabels(SoftpanelResources.AllButRF);
            // Each AddElement pairs a display label with the AutoAlignMode value that the rotary
            // writes to the bound parameter.
            _autoAlignAllButRF.AddElement(SoftpanelResources.On, AutoAlignMode.On);
            _autoAlignAllButRF.AddElement(SoftpanelResources.Off, AutoAlignMode.Off);
            this.Add(_autoAlignAllButRF);

            _autoAlignAllButRF.SelectedEnumParameter = systemDataService["Auto Align Mode"] as IEnumParameter;

            _autoAlignAlert = SoftKeyInfoFactory.CreateInstance(_autoAlignAlert);
            _autoAlignAlert.HelpContext = 2006;
            _autoAlignAlert.ButtonStyle = BranchStyle.MultilineIndirect;
            _autoAlignAlert.Enabled = true;
            _autoAlignAlert.KeyState = SoftKeyStates.Armed;
            _autoAlignAlert.Name = "_autoAlignAlert";
            _autoAlignAlert.UserEnabled = false;
            _autoAlignAlert.Visible = true;
            _autoAlignAlert.SetMultilineLabels(SoftpanelResources.Alert);
            // This text is only the starting value; UpdateAlertMode overwrites the button's
            // indirect text once ConnectEvents runs.
            _autoAlignAlert.IndirectText = SoftpanelResources.TimeTempWithBrackets;
            // Pressing the Alert key opens an AlignAlertPanelInfo panel instead of acting
            // directly.
            _autoAlignAlert.BranchContext = new SoftPanelActivationInfo(typeof(AlignAlertPanelInfo));
            this.Add(_autoAlignAlert);

            _alertMode = systemDataService["Alert Mode"] as IEnumParameter;
            // Assigned last, after every key exists, so a reactivated panel can refresh the alert
            // text through OnActiveContext.
            ActiveContext = OnActiveContext;
        }
        #endregion ISAInfos members

        #region Events
        /// <summary>
        /// Subscribes first, then pushes the current Alert Mode value at once, so the key shows the
        /// right text without waiting for the next change.
        /// </summary>
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            if (_alertMode != null)
            {
                _alertMode.AfterValueChanged += OnAlertModeValueChanged;
                UpdateAlertMode((AlignAlertMode)_alertMode.Value);
            }
        }

        /// <summary>
        /// Removes the same handler that ConnectEvents added, under the same null test, so a
        /// disconnected panel receives no further Alert Mode changes.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            if (_alertMode != null)
            {
                _alertMode.AfterValueChanged -= OnAlertModeValueChanged;
            }
        }

        /// <summary>
        /// Reads the value where the event is raised and captures it in amode, so the update shows
        /// the value as it was at that moment; the key update itself goes through
        /// ControlsHelper.SafeBeginInvoke on the parent control.
        /// </summary>
        private void OnAlertModeValueChanged(object sender, EventArgs e)
        {
            var amode = (AlignAlertMode)_alertMode.Value;
            ControlsHelper.SafeBeginInvoke(this.ParentControl, () =>
                                                                   {
                                                                       UpdateAlertMode(amode);
                                                                   });
        }

        /// <summary>
        /// Maps the mode to a resource string, e.g. AlignAlertMode.SevenDays gives
        /// SevenDaysWithBrackets, and writes it to the live button.
        /// </summary>
        private void UpdateAlertMode(AlignAlertMode amode)
        {
            // An AlignAlertMode value not listed below leaves alertText empty, which clears the bracketed
            // text on the key.
            string alertText = "";
            switch (amode)
            {
                case AlignAlertMode.TimeTemp:
                    alertText = SoftpanelResources.TimeTempWithBrackets;
                    break;
                case AlignAlertMode.TwentyFour:
                    alertText = SoftpanelResources.TwentyFourHoursWithBrackets;
                    break;
                case AlignAlertMode.SevenDays:
                    alertText = SoftpanelResources.SevenDaysWithBrackets;
                    break;
                case AlignAlertMode.None:
                    alertText = SoftpanelResources.NoneWithBrackets;
                    break;
            }
            // The text is written to the BranchButton behind the key, not to the key info; if
            // SoftKey is not a BranchButton the cast gives null and nothing changes.
            BranchButton btn = _autoAlignAlert.SoftKey as BranchButton;
            if (btn != null)
                btn.IndirectText = alertText;
        }

        /// <summary>
        /// Runs through ActiveContext each time the panel becomes active, reapplying the current
        /// Alert Mode text.
        /// </summary>
        void OnActiveContext(object sender, EventArgs e)
        {
            UpdateAlertMode((AlignAlertMode)_alertMode.Value);
        }
        #endregion Events
    }
}

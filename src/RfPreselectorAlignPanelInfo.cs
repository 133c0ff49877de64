/*
 * Builds the RF preselector alignment soft panel with four keys: a branch to the align-now panel,
 * an alert on/off toggle, a branch to the scheduler setup panel and a scheduler on/off toggle. The
 * two toggles are rotary keys bound to boolean parameters that the constructor looks up, so those
 * lookups must come before Initialize. While events are connected, turning the scheduler on or the
 * alert off shows an OK/Cancel warning, and Cancel writes the previous state back to the
 * parameter. The panel title and some labels come from a ResourceManager for this type. The
 * warning texts are built once in Initialize.
 */
using System;
using System.Linq;
using System.Text;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Utils;
using System.Windows.Forms;
using System.Resources;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.InstInterfaces;

/// <summary>
///  Defines ui and functionality for RF Preselector alignment now key panel
/// </summary>
namespace Agilent.SA.IACUI
{
    internal class RfPreselectorAlignPanelInfo : SoftPanelInfo
    {
        #region private data
        private IBranchSoftKeyInfo      _RfPreselAlignNowInfo;
        private IRotarySoftKeyInfo      _AlertOnOffInfo;
        private IBranchSoftKeyInfo      _ScheduleSetupInfo;
        private IRotarySoftKeyInfo      _SchedulerOnOffInfo;
        
        // Data parameters
        private IBooleanParameter       _schedulerOnOff;
        private IBooleanParameter       _alertOnOff;

        /// <summary>
        /// Warning shown when the alert is switched off. Initialize fills it once and
        /// OnAlertOnOffValueChanged reads it.
        /// </summary>
        private StringBuilder           _warnText           = new StringBuilder();
        /// <summary>
        /// Confirmation shown when the scheduler is switched on. Initialize fills it once and
        /// OnSchedulerOnOffValueChanged reads it.
        /// </summary>
        private StringBuilder           _msgBoxRFPreselSchedulerText        = new StringBuilder();
        private ILogicalLicenseHandler  _licenseHandler;
        #endregion

        #region public methods
        public RfPreselectorAlignPanelInfo(IDataDictionary data) : base(data)
        {
            // Both parameters must be fetched before Initialize, which binds them to the alert and
            // scheduler rotary keys.
            _schedulerOnOff         = data["Rf Presel Scheduler State"] as IBooleanParameter;
            _alertOnOff             = data["Rf Presel Alert State"] as IBooleanParameter;
            Initialize();

            _licenseHandler = LicenseHandlerHelper.GetLicenseHandler();
        }
        #endregion

        #region private methods
        private void Initialize()
        {
            // The strings read below are looked up in the resources tied to this type. If a key is
            // missing, GetString returns null for that title or label.
            ResourceManager resource = new ResourceManager(typeof(RfPreselectorAlignPanelInfo));

            this.Title      = resource.GetString("PanelTitle");
            this.Name       = typeof(RfPreselectorAlignPanelInfo).Name;
            this.HelpContext = (int)HelpContextIDs.rfPreselectorAlignPanelInfo;

            // The texts are appended only here. Initialize is called only from the constructor, so
            // the text is never duplicated.
            _msgBoxRFPreselSchedulerText.Append("Scheduler ON will trigger the RF Preselector Alignment\n");
            _msgBoxRFPreselSchedulerText.Append("task automatically on the specific date and time\n");
            _msgBoxRFPreselSchedulerText.Append("set in the Scheduler Setup page.\n\n");
            _msgBoxRFPreselSchedulerText.Append("Are you sure you want to do this?\n\n");
            _msgBoxRFPreselSchedulerText.Append("Press Enter to proceed, or ESC to Cancel\n");

            _warnText.Append("This will suppress alerts from notifying when Alignment\n");
            _warnText.Append("is required to maintain warranted operation. You are\n");
            _warnText.Append("responsible for performing an Align Now, All.\n\n");
            _warnText.Append("Are you sure you want to do this?\n\n");
            _warnText.Append("Press Enter to proceed, or ESC to Cancel\n");

            _RfPreselAlignNowInfo = SoftKeyInfoFactory.CreateInstance(_RfPreselAlignNowInfo);
            _AlertOnOffInfo = SoftKeyInfoFactory.CreateInstance(_AlertOnOffInfo);
            _ScheduleSetupInfo = SoftKeyInfoFactory.CreateInstance(_ScheduleSetupInfo);
            _SchedulerOnOffInfo = SoftKeyInfoFactory.CreateInstance(_SchedulerOnOffInfo);

            _RfPreselAlignNowInfo.ButtonStyle = BranchStyle.Normal;
            _RfPreselAlignNowInfo.Enabled = true;
            _RfPreselAlignNowInfo.HelpContext = (int)HelpContextIDs.rfPreselRfPreselAlignNowInfo;
            _RfPreselAlignNowInfo.KeyState = SoftKeyStates.Enabled;
            _RfPreselAlignNowInfo.LabelText1 = resource.GetString("AlignNowLabel");
            _RfPreselAlignNowInfo.Name = "_RfPreselAlignNowInfo";
            _RfPreselAlignNowInfo.SelectedKeyState = false;
            _RfPreselAlignNowInfo.UserEnabled = false;
            _RfPreselAlignNowInfo.Position = 0;
            _RfPreselAlignNowInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselAlignNowPanelInfo));

            _AlertOnOffInfo.ButtonStyle = RotaryStyle.Normal;
            _AlertOnOffInfo.Enabled = true;
            _AlertOnOffInfo.HelpContext = (int)HelpContextIDs.rfPreselAlertOnOffInfo;
            _AlertOnOffInfo.KeyState = SoftKeyStates.Enabled;
            _AlertOnOffInfo.LabelText1 = "Alert";
            _AlertOnOffInfo.Name = "_AlertOnOff";
            _AlertOnOffInfo.SelectedKeyState = false;
            _AlertOnOffInfo.UserEnabled = false;
            
            // These elements pair the rotary's On and Off positions with the true and false values
            // of the bound alert parameter.
            _AlertOnOffInfo.AddElement("On", true);
            _AlertOnOffInfo.AddElement("Off", false);
            _AlertOnOffInfo.SelectedBooleanParameter = _alertOnOff;
            _AlertOnOffInfo.Position = 1;

            _ScheduleSetupInfo.ButtonStyle = BranchStyle.Normal;
            _ScheduleSetupInfo.Enabled = true;
            _ScheduleSetupInfo.HelpContext = (int)HelpContextIDs.rfPreselScheduleSetupInfo;
            _ScheduleSetupInfo.KeyState = SoftKeyStates.Enabled;
            _ScheduleSetupInfo.LabelText1 = resource.GetString("ScheduledLabel1");
            _ScheduleSetupInfo.Name = "_ScheduleSetupInfo";
            _ScheduleSetupInfo.SelectedKeyState = false;
            _ScheduleSetupInfo.UserEnabled = false;
            _ScheduleSetupInfo.Position = 2;
            _ScheduleSetupInfo.BranchContext = new SoftPanelActivationInfo(typeof(RfPreselScheduleSetupPanelInfo));

            _SchedulerOnOffInfo.ButtonStyle = RotaryStyle.Normal;
            _SchedulerOnOffInfo.Enabled = true;
            _SchedulerOnOffInfo.HelpContext = (int)HelpContextIDs.rfPreselSchedulerOnOffInfo;
            _SchedulerOnOffInfo.KeyState = SoftKeyStates.Enabled;
            _SchedulerOnOffInfo.LabelText1 = "Scheduler";
            _SchedulerOnOffInfo.Name = "_SchedulerOnOff";
            _SchedulerOnOffInfo.SelectedKeyState = false;
            _SchedulerOnOffInfo.UserEnabled = false;
            _SchedulerOnOffInfo.Position = 3;

            _SchedulerOnOffInfo.AddElement("On", true);
            _SchedulerOnOffInfo.AddElement("Off", false);
            _SchedulerOnOffInfo.SelectedBooleanParameter = _schedulerOnOff;

            Add(_RfPreselAlignNowInfo);
            Add(_AlertOnOffInfo);
            Add(_ScheduleSetupInfo);
            Add(_SchedulerOnOffInfo);
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            // Each subscription is paired with a removal in DisconnectEvents, so the
            // dialog-showing handlers do not run while the panel is disconnected.
            _schedulerOnOff.AfterValueChanged += OnSchedulerOnOffValueChanged;
            _alertOnOff.AfterValueChanged += OnAlertOnOffValueChanged;
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            _schedulerOnOff.AfterValueChanged -= OnSchedulerOnOffValueChanged;
            _alertOnOff.AfterValueChanged -= OnAlertOnOffValueChanged;
        }

        private void OnSchedulerOnOffValueChanged(object sender, EventArgs arg)
        {
            // The check and the dialog run inside the delegate passed to
            // ControlsHelper.SafeBeginInvoke, so the value is read when that delegate runs, not
            // when the event fired.
            ControlsHelper.SafeBeginInvoke(this.ParentControl, (MethodInvoker)delegate
            {
                // Only turning the scheduler on prompts, and turning it off never does. On Cancel
                // the parameter is set back to false. If that raises AfterValueChanged again, the
                // value is then false and the test fails, so no second dialog appears.
                if (_schedulerOnOff.Value == true)
                {
                    DialogResult dialogResult = MessageBox.Show(_msgBoxRFPreselSchedulerText.ToString(), "RF Preselector Alignment scheduler settings", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if (dialogResult == DialogResult.Cancel)
                    {
                        _schedulerOnOff.Value = false;
                    }
                }
            });
        }

        private void OnAlertOnOffValueChanged(object sender, EventArgs arg)
        {
            ControlsHelper.SafeBeginInvoke(this.ParentControl, (MethodInvoker)delegate
            {
                // This mirrors the scheduler logic with the sense reversed: only switching alerts
                // off prompts, and Cancel restores true. If the event fires again, true fails this
                // test and no further dialog is shown.
                if (_alertOnOff.Value == false)
                {
                    DialogResult dialogResult = MessageBox.Show(_warnText.ToString(), "RF Preselector Alignment alert settings", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if (dialogResult == DialogResult.Cancel)
                    {
                        _alertOnOff.Value = true;
                    }
                }
            });
        }
		#endregion
	}
}

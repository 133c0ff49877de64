/*
 * Builds the advanced alignment soft panel, whose keys each forward their click to one shared
 * AlignmentHelper. The helper is constructed with this panel, which implements ICharacterizeClock
 * and IMpaAlign, so the panel's explicit members are where the clock dialog and the multiport
 * adapter popup get shown. The constructor must run Initialize before the two message-box setup
 * methods, because those dereference keys and the helper that Initialize creates. Key visibility
 * is decided once at construction from preselector availability, helper queries and license
 * checks. Only the multiport adapter preamp key can change visibility afterwards, through
 * SetMpaPreampFeature.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.IACUI;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.Application.Controls;
using Agilent.SA.Application;
using Xsa.Presentation;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// A Class that inherits SoftPanelInfo to provide basic properties for adding a Softpanel
    /// </summary>
    public class AlignAdvancedPanelInfo : Agilent.SA.Application.SoftPanelInfo, ICharacterizeClock, IMpaAlign
    {
        #region Instance Data
        /// <summary>
        /// Shared by every click handler and by the message-box and visibility setup, so it is
        /// created first in Initialize.
        /// </summary>
        private AlignmentHelper _alignmentHelper;
        /// <summary>
        /// Alert key, so it can show the OK/Cancel confirmation that InitializeMsgBox_CharPresel
        /// configures.
        /// </summary>
        IAlertImmediateActionSoftKeyInfo _charPresel;
        IImmediateActionSoftKeyInfo _charMPAdapterPreamp;
        protected IImmediateActionSoftKeyInfo _charClock;
        protected IAlertImmediateActionSoftKeyInfo _charNoiseFloor;
        //Button to Turn on/or off the TDS measurement
        IImmediateActionSoftKeyInfo _tdsBtn;

        #endregion

        /// <summary>
        /// Order matters: Initialize creates _alignmentHelper, _charPresel and _charNoiseFloor,
        /// which the two InitializeMsgBox calls then dereference.
        /// </summary>
        public AlignAdvancedPanelInfo(IDataDictionary data) : base(data)
        {
            Initialize();
            this.InitializeMsgBox_CharPresel();
            this.InitializeMsgBox_CharNFloor();
            this.HelpContext = (int)SoftpanelHelpId.SPnet_Advanced_Alignment;
        }

        /// <summary>
        /// Caption and message come from the helper; OKCancel makes the key ask for confirmation
        /// before acting.
        /// </summary>
        private void InitializeMsgBox_CharPresel()
        {
            this._charPresel.MsgBoxCaption = _alignmentHelper.CharPreselTitle();
            this._charPresel.MsgBoxMessage = _alignmentHelper.CharPreselMessage();
            this._charPresel.MsgBoxButtons = System.Windows.Forms.MessageBoxButtons.OKCancel;
        }


        private void InitializeMsgBox_CharNFloor()
        {
            // Without the NF2 license the key is hidden (see Initialize), so its message box is
            // left unconfigured.
            if (!LicenseUtil.isNf2Licensed())
            {
                return;
            }

            this._charNoiseFloor.MsgBoxCaption = _alignmentHelper.CharNFloorTitle();
            this._charNoiseFloor.MsgBoxMessage = _alignmentHelper.CharNFloorMessage();
            this._charNoiseFloor.MsgBoxButtons = System.Windows.Forms.MessageBoxButtons.OKCancel;
            this._charNoiseFloor.MsgBoxIcon = System.Windows.Forms.MessageBoxIcon.Asterisk;
        }

        private void Initialize()
        {
            // Must come before the keys, because their Visible values at the preamp and clock keys
            // are read from this helper.
            _alignmentHelper = new AlignmentHelper(this, this);

            this.Title = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.AdvancedTitle;
            this.Name = typeof(AlignAdvancedPanelInfo).Name;

            // The field is still null here; the factory returns a new key instance that replaces
            // it.
            _charPresel = SoftKeyInfoFactory.CreateInstance(_charPresel);
            _charPresel.ButtonStyle = ImmediateActionStyle.ShowStatusDialog;
            _charPresel.HelpContext = 2016;
            _charPresel.Click = new EventHandler(OnCharacterizePreselector);
            _charPresel.Name = "_charPresel";
            _charPresel.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.CharacterizePreselector);
            _charPresel.Visible = IoUtils.PreselectorAvailable();
            this.Add(_charPresel);

            _charMPAdapterPreamp = SoftKeyInfoFactory.CreateInstance(_charMPAdapterPreamp);
            _charMPAdapterPreamp.ButtonStyle = ImmediateActionStyle.ShowStatusAction;
            _charMPAdapterPreamp.Click = new EventHandler(OnCharacterizeMultiportAdapterPreamp);
            _charMPAdapterPreamp.Name = "_charMPAdapterPreamp";
            _charMPAdapterPreamp.LabelText1 = @"Characterize";
            _charMPAdapterPreamp.LabelText2 = @"Multiport";
            _charMPAdapterPreamp.LabelText3 = @"Adapter Preamp";
            // Decided by the helper now; SetMpaPreampFeature can change it later.
            _charMPAdapterPreamp.Visible = _alignmentHelper.ShowCharacterizeMPAdapterPreampAlignment();
            this.Add(_charMPAdapterPreamp);

            // AddImmediateActionKey both creates and adds the key, so unlike the factory-made keys
            // no separate Add call follows.
            this._charClock = this.AddImmediateActionKey(ImmediateActionStyle.ShowDialog, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.CharacterizeClock);
            this._charClock.Click = new EventHandler(OnCharacterizeClock);
            this._charClock.Visible = this._alignmentHelper.ShowCharacterizeClock();
            this._charClock.HelpContext = 50022;

            this._charNoiseFloor = this.AddAlertImmediateActionKey(ImmediateActionStyle.ShowDialog, Agilent.SA.Application.ResourceCatalog.SoftpanelResources.CharacterizeNoiseFloor);
            this._charNoiseFloor.Click = new EventHandler(OnNoiseFloorClick);
            this._charNoiseFloor.HelpContext = 50036;
            // Hidden without the NF2 license, matching the early return in
            // InitializeMsgBox_CharNFloor.
            this._charNoiseFloor.Visible = LicenseUtil.isNf2Licensed();


            //Add TDS Button to toggle the TDS Measurement. Only display if the License is present
            if (LicenseUtil.IsFeatureLicensed("TDSLicense"))
            {
                // Only created under the TDS license; otherwise _tdsBtn stays null and no TDS key
                // exists.
                _tdsBtn = SoftKeyInfoFactory.CreateInstance(_tdsBtn);
                _tdsBtn.ButtonStyle = ImmediateActionStyle.ShowDialog;
                _tdsBtn.Enabled = true;
                _tdsBtn.HelpContext = 50035;
                _tdsBtn.Name = "_tdsBtn";
                _tdsBtn.UserEnabled = false;
                _tdsBtn.Visible = true;
                _tdsBtn.LabelText1 = "TDS";
                _tdsBtn.ButtonData = false; //start with unchecked
                _tdsBtn.Click += OnTDSClick;
                _tdsBtn.Position = 4; //bottom key
                this.Add(_tdsBtn);
            }
        }

        void OnNoiseFloorClick(Object sender, EventArgs e)
        {
            _alignmentHelper.CharacterizeNoiseFloor();
        }

        //Handle the TDS button click for doing the TDS adjustment.
        void OnTDSClick(Object sender, EventArgs e)
        {
            _alignmentHelper.OnTDS();
        }

        void OnCharacterizeClock(Object sender, EventArgs e)
        {
            _alignmentHelper.CharacterizeClock();
        }

        #region ICharacterizeClock Members
        /// <summary>
        /// Called back through the ICharacterizeClock interface; ShowDialog blocks until the form
        /// closes, so Dispose runs only afterwards.
        /// </summary>
        void ICharacterizeClock.ShowDialog()
        {
            System.Windows.Forms.Form charClock = new AlignCharacterizeClock();
            charClock.ShowDialog();
            charClock.Dispose();
        }
        #endregion

        private void OnCharacterizePreselector(Object sender, EventArgs e)
        {
            _alignmentHelper.CharacterizePreselector();
        }

        private void OnCharacterizeMultiportAdapterPreamp(Object sender, EventArgs e)
        {
            _alignmentHelper.CharacterizeMPAdapterPreamp();
        }

        #region IMpaAlign Members
        /// <summary>
        /// Returns true only when the instrument has a front panel, the popup service is found and
        /// the user closes the popup with OK; a missing service raises a debug assertion and
        /// returns false.
        /// </summary>
        bool IMpaAlign.ShowDialog()
        {
            ISystemApplication systemApp = InstrumentServiceProvider.GetService<ISystemApplication>();
            if (!systemApp.IsFacelessInstrument)
            {
                var mpaPopup = InstrumentServiceProvider.GetService<IMPAdapterAlignPopup>();
                if (mpaPopup == null)
                {
                    AssertUtil.DebugAssert(GetType().Name, false, "Cannot get IMPAdapterAlignPopup!");
                    return false;
                }
                DialogResult res = mpaPopup.ShowPopup();
                return (res == DialogResult.OK);
            }
            return false;
        }

        /// <summary>
        /// Lets the preamp key's visibility change after construction.
        /// </summary>
        public void SetMpaPreampFeature(bool visibleState)
        {
            _charMPAdapterPreamp.Visible = visibleState;
        }
        #endregion
    }
}

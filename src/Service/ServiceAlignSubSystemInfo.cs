/*
 * Builds the "Align Subsystem" soft panel, in which five action keys each start one alignment step
 * through a shared AlignmentHelper, and an IF key switches the panel container to the IF panel.
 * Initialize creates and configures all six keys and wires their click handlers, and the
 * constructor creates the helper afterwards. That order works because the helper is first used
 * inside a click handler, which can only fire once the panel is built. Each alignment handler
 * simply forwards to one helper method, so the alignment work itself happens in AlignmentHelper.
 */
using System;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.MessageCatalog;
using Agilent.SA.License;                  
using Agilent.SA.WebInterface;
using Agilent.SA.Utils;
using Agilent.SA.Types;
using Xsa.InstConfiguration;
using Xsa.Presentation;
using Keysight.Ccl.UI.Cti;
using System.Windows;

using Keysight.SA.Data;
using Agilent.SA.Application.ResourceCatalog;

namespace Agilent.SA.IACUI.Service
{
    internal class ServiceAlignSubSystemInfo : SoftPanelInfo
    {
        // Values set in constructor
        private AlignmentHelper _alignmentHelper;

        // Softkeys project specific
        private IImmediateActionSoftKeyInfo _adcBtn;
        private IImmediateActionSoftKeyInfo _loBtn;
        private IBranchSoftKeyInfo _ifBranchBtn;
        private IImmediateActionSoftKeyInfo _rfBtn;
        private IImmediateActionSoftKeyInfo _currentSysGainBtn;
        private IImmediateActionSoftKeyInfo _loPnAdjustBtn;

        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceAlignSubSystemInfo(IDataDictionary data) :
            base(data)
        {
            Initialize();
            // Created with both arguments null; every alignment click handler below calls into
            // this instance.
            _alignmentHelper = new AlignmentHelper(null, null);
        }

        private void Initialize()
        {
            Title = "Align Subsystem";
            Name = typeof(ServiceAlignSubSystemInfo).Name;
            HelpContext = 2024;

            // Each field is still null here, so the factory receives only the field's declared
            // type, and the result replaces the field.
            _adcBtn = SoftKeyInfoFactory.CreateInstance(_adcBtn);
            _loBtn = SoftKeyInfoFactory.CreateInstance(_loBtn);
            _ifBranchBtn = SoftKeyInfoFactory.CreateInstance(_ifBranchBtn);
            _rfBtn = SoftKeyInfoFactory.CreateInstance(_rfBtn);
            _currentSysGainBtn = SoftKeyInfoFactory.CreateInstance(_currentSysGainBtn);
            _loPnAdjustBtn = SoftKeyInfoFactory.CreateInstance(_loPnAdjustBtn);

            //_adcBtn
            _adcBtn.ButtonStyle = ImmediateActionStyle.Normal;
            _adcBtn.Enabled = true;
            // This -1 is part of the shared defaults and is replaced by the key's own help context
            // below.
            _adcBtn.HelpContext = -1;
            _adcBtn.KeyState = SoftKeyStates.Inactive;
            _adcBtn.Name = "_adcBtn";
            _adcBtn.UserEnabled = false;
            _adcBtn.Visible = true;
            // OneOfN
            _adcBtn.LabelText1 = "ADC";
            _adcBtn.ButtonData = false;
            // ImmediateAction
            _adcBtn.Click += new EventHandler(OnAdcClick);
            _adcBtn.HelpContext = 2027;

            //_loBtn
            _loBtn.ButtonStyle = ImmediateActionStyle.Normal;
            _loBtn.Enabled = true;
            _loBtn.HelpContext = -1;
            _loBtn.KeyState = SoftKeyStates.Inactive;
            _loBtn.Name = "_loBtn";
            _loBtn.UserEnabled = false;
            _loBtn.Visible = true;
            // OneOfN
            _loBtn.LabelText1 = "LO";
            _loBtn.ButtonData = false;
            // ImmediateAction
            _loBtn.Click += new EventHandler(OnLoClick);
            _loBtn.HelpContext = 2027;

            //_ifBranchBtn
            _ifBranchBtn.ButtonStyle = BranchStyle.Normal;
            // Unlike the other keys, only the style, label, click handler and help context are
            // set, so all other properties keep the values the factory gave them.
            _ifBranchBtn.LabelText1 = "IF";
            // No BranchContext is set, so this click handler is the only thing that moves to the
            // IF panel.
            _ifBranchBtn.Click = new EventHandler(OnIfClick);
            _ifBranchBtn.HelpContext = 2029;

            //_rfBtn
            _rfBtn.ButtonStyle = ImmediateActionStyle.Normal;
            _rfBtn.Enabled = true;
            _rfBtn.HelpContext = -1;
            _rfBtn.KeyState = SoftKeyStates.Inactive;
            _rfBtn.Name = "_rfBtn";
            _rfBtn.UserEnabled = false;
            _rfBtn.Visible = true;
            // OneOfN
            _rfBtn.LabelText1 = "RF";
            _rfBtn.ButtonData = false;
            // ImmediateAction
            _rfBtn.Click += new EventHandler(OnRfClick);
            _rfBtn.HelpContext = 2032;

            //_currentSysGainBtn
            _currentSysGainBtn.ButtonStyle = ImmediateActionStyle.Execute;
            _currentSysGainBtn.Enabled = true;
            _currentSysGainBtn.HelpContext = -1;
            _currentSysGainBtn.KeyState = SoftKeyStates.Inactive;
            _currentSysGainBtn.Name = "_currentSysGainBtn";
            _currentSysGainBtn.UserEnabled = false;
            _currentSysGainBtn.Visible = true;
            // OneOfN
            _currentSysGainBtn.LabelText1 = "Current";
            _currentSysGainBtn.LabelText2 = "System Gain";
            _currentSysGainBtn.ButtonData = false;
            // ImmediateAction
            _currentSysGainBtn.Click += new EventHandler(OnCurrentSysGainClick);
            _currentSysGainBtn.HelpContext = 2031;

            //_loPnAdjustBtn
            _loPnAdjustBtn.ButtonStyle = ImmediateActionStyle.Advisory;
            _loPnAdjustBtn.Enabled = true;
            // No help context is assigned after this line, so this key keeps -1.
            _loPnAdjustBtn.HelpContext = -1;
            _loPnAdjustBtn.KeyState = SoftKeyStates.Inactive;
            _loPnAdjustBtn.Name = "_loPnAdjustBtn";
            _loPnAdjustBtn.UserEnabled = false;
            _loPnAdjustBtn.Visible = true;
            // OneOfN
            _loPnAdjustBtn.LabelText1 = "LO";
            _loPnAdjustBtn.LabelText2 = "Phase Noise";
            _loPnAdjustBtn.LabelText3 = "Adjustment";
            _loPnAdjustBtn.ButtonData = false;
            // ImmediateAction
            _loPnAdjustBtn.Click += new EventHandler(OnLoPnAdjustBtn_Click);

            Add(_adcBtn);
            Add(_loBtn);
            Add(_ifBranchBtn);
            Add(_rfBtn);
            Add(_currentSysGainBtn);
            Add(_loPnAdjustBtn);

        }

        private void OnCurrentSysGainClick(object sender, EventArgs e)
        {
            // Call execute function in alignment helper class--same as for SA UI
            _alignmentHelper.OnCurrentSysGain();
        }

        private void OnLoPnAdjustBtn_Click(object sender, EventArgs e)
        {
            // Call execute function in alignment helper class--same as for SA UI
            _alignmentHelper.OnLoPnAdjust();
        }

        private void OnRfClick(object sender, EventArgs e)
        {
            _alignmentHelper.OnRf();
        }

        private void OnLoClick(object sender, EventArgs e)
        {
            _alignmentHelper.OnLo();
        }

        private void OnAdcClick(object sender, EventArgs e)
        {
            _alignmentHelper.OnAdc();
        }

        private void OnIfClick(object sender, EventArgs e)
        {
            // Navigation needs the parent to be a SoftPanelContainer; under any other parent the
            // click does nothing.
            SoftPanelContainer ctl = ParentControl as SoftPanelContainer;
            if (ctl != null)
            {
                ctl.SetContext(new SoftPanelActivationInfo(typeof(IfPanelInfo)));
            }
        }
    }
}

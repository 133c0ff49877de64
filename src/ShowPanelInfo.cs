/*
 * Builds the System panel's soft keys for errors, system, hardware, LXI and software-support
 * information. Each click handler writes a matching SystemSelections value into the system's
 * "Select System" enum parameter, which the constructor fetches before any key exists. All keys
 * but LXI also carry a BranchContext naming the panel to open, while the LXI handler switches the
 * parent container's context itself and raises a Show event. Key visibility depends on LXI
 * compliance, product family and software-support availability; availability is re-read on every
 * connect.
 */
using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Common;
using Agilent.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MessageCatalog;
using Agilent.SA.Types;
using Agilent.Sa.SystemApplication;
using Agilent.Sa.System;
using Agilent.SA.Application.ResourceCatalog;
using System.Windows.Forms;
using Agilent.SA.Utils;
using Keysight.Ccl.Api.Lxi;

namespace Agilent.SA.IACUI
{
    internal sealed class ShowPanelInfo : SoftPanelInfo
    {
        private IBranchSoftKeyInfo _errors;
        private IBranchSoftKeyInfo _system;
        private IBranchSoftKeyInfo _hardware;
        private IBranchSoftKeyInfo _lxi;
        private Keysight.SA.Data.IEnumParameter _selectSystem;
        private IBranchSoftKeyInfo _softwareSupport;
    

        public ShowPanelInfo(IDataDictionary data) : base(data)
        {
            // _selectSystem is assigned before Initialize wires the click handlers, so every
            // handler has a parameter to write to.
            ISystemDataService sys = InstrumentServiceProvider.GetService<ISystemDataService>();
            _selectSystem = sys["Select System"] as Keysight.SA.Data.IEnumParameter;
            Initialize();
        }

        private void Initialize()
        {
            Title = SoftpanelResources.SystemTitle;
            Name = typeof(ShowPanelInfo).Name;
            HelpContext = 2403;

            _errors = SoftKeyInfoFactory.CreateInstance(_errors);
            _system = SoftKeyInfoFactory.CreateInstance(_system);
            _hardware = SoftKeyInfoFactory.CreateInstance(_hardware);
            _lxi = SoftKeyInfoFactory.CreateInstance(_lxi);
            _softwareSupport = SoftKeyInfoFactory.CreateInstance(_softwareSupport);

            // HelpContext is set to -1 here and overwritten at the end of this block, so 3487 is
            // the value the key keeps. The system and hardware keys follow the same pattern,
            // ending with 2676 and 2677.
            _errors.ButtonStyle = AppCommon.BranchStyle.Regular;
            _errors.Enabled = true;
            _errors.HelpContext = -1;
            _errors.KeyState = AppCommon.SoftKeyStates.Enabled;
            _errors.Name = "_errors";
            _errors.UserEnabled = false;
            _errors.Visible = true;
            _errors.SetMultilineLabels(SoftpanelResources.Errors);
            _errors.ButtonData = false;
            _errors.Click = OnErrors;
            _errors.BranchContext = new SoftPanelActivationInfo(typeof(ErrorsPanelInfo));
            _errors.HelpContext = 3487;

            _system.ButtonStyle = AppCommon.BranchStyle.Regular;
            _system.Enabled = true;
            _system.HelpContext = -1;
            _system.KeyState = AppCommon.SoftKeyStates.Enabled;
            _system.Name = "_system";
            _system.UserEnabled = false;
            _system.Visible = true;
            _system.SetMultilineLabels(SoftpanelResources.System);
            _system.ButtonData = false;
            _system.Click = OnSystem;
            _system.BranchContext = new SoftPanelActivationInfo(typeof(PagePanelInfo));
            _system.HelpContext = 2676;
            
            _hardware.ButtonStyle = AppCommon.BranchStyle.Regular;
            _hardware.Enabled = true;
            _hardware.HelpContext = -1;
            _hardware.KeyState = AppCommon.SoftKeyStates.Enabled;
            _hardware.Name = "_hardware";
            _hardware.UserEnabled = false;
            _hardware.Visible = true;
            _hardware.SetMultilineLabels(SoftpanelResources.Hardware);
            _hardware.ButtonData = false;
            _hardware.Click = OnHardware;
            _hardware.BranchContext = new SoftPanelActivationInfo(typeof(HardwarePanelInfo));
            _hardware.HelpContext = 2677;
            
            // Unlike the other branch keys, LXI gets no BranchContext because OnLxi sets the
            // parent's context itself. Its label is a literal rather than a resource string, and
            // the Visible value set here is replaced further down by the compliance check.
            _lxi.ButtonStyle = AppCommon.BranchStyle.Regular;
            _lxi.Enabled = true;
            _lxi.HelpContext = -1;
            _lxi.KeyState = AppCommon.SoftKeyStates.Enabled;
            _lxi.Name = "_lxi";
            _lxi.UserEnabled = false;
            _lxi.Visible = true;
            _lxi.LabelText1 = "LXI";
            _lxi.ButtonData = false;
            _lxi.Click = OnLxi;
            _lxi.HelpContext = 3499;

            
            _softwareSupport.ButtonStyle = AppCommon.BranchStyle.RegularTwoLine;
            _softwareSupport.Enabled = true;
            _softwareSupport.KeyState = AppCommon.SoftKeyStates.Enabled;
            _softwareSupport.Name = "_softwareSupport";
            _softwareSupport.UserEnabled = false;
            // Read at construction and again in ConnectEvents, so a change in availability after
            // construction shows up the next time the panel connects.
            _softwareSupport.Visible = ShowContent.SwSupportInfoIsAvailable;
            _softwareSupport.SetMultilineLabels(SoftpanelResources.SoftwareSupportInformationSKL);
            _softwareSupport.ButtonData = false;
            _softwareSupport.Click = OnSoftwareSupport;
            _softwareSupport.BranchContext = new SoftPanelActivationInfo(typeof(SwSupportPanelInfo));
            _softwareSupport.HelpContext = -1;

            Add(_errors);
            Add(_system);
            Add(_hardware);
            Add(_lxi);
            Add(_softwareSupport);

            // Defaults to hidden: when the ISystemApplication lookup returns null, the LXI key
            // stays invisible.
            bool lxicompliant = false;
            ISystemApplication appInterface = InstrumentServiceProvider.GetService<ISystemApplication>();
            if (appInterface != null)
            {
                lxicompliant = appInterface.LxiCompliant;
            }
            _lxi.Visible = lxicompliant;

            // LXI-LX has no Hardware soft key
            if (Utils.LicenseUtil.InstrumentProductFamily == Keysight.SA.InstConfInterfaces.ProductFamilyEnum.LX && _hardware != null)
                _hardware.Visible = false;
        }

		protected override void ConnectEvents()
		{
			base.ConnectEvents();
			// Runs after the base connection, so the software-support key reflects current
			// availability each time the panel connects.
			_softwareSupport.Visible = ShowContent.SwSupportInfoIsAvailable;
		}
        private void OnErrors(object sender, EventArgs e)
        {
            _selectSystem.Value = Agilent.SA.Types.SystemSelections.Errors;
        }

        private void OnSystem(object sender, EventArgs e)
        {
            _selectSystem.Value = Agilent.SA.Types.SystemSelections.System;
        }

        private void OnLxi(object sender, EventArgs e)
        {
            // Writes the selection only when it is not already LXI. It then asks the parent to
            // activate LxiPanelInfo, but only if the panel is hosted in a SoftPanelContainer, and
            // raises the Lxi show event in either case.
            if ((SystemSelections)_selectSystem.Value != SystemSelections.LXI)
            {
                _selectSystem.Value = SystemSelections.LXI;
            }
            SoftPanelContainer panelContainer = ParentControl as SoftPanelContainer;
            if (panelContainer != null)
            {
                panelContainer.SetContext(new SoftPanelActivationInfo(typeof(LxiPanelInfo)));
            }
            ShowEvents.RaiseLxi();
        }

        private void OnHardware(object sender, EventArgs e)
        {
            _selectSystem.Value = SystemSelections.Hardware;
        }

        private void OnSoftwareSupport(object sender, EventArgs e)
        {
            _selectSystem.Value = SystemSelections.SoftwareSupport;        
        }
    }
}

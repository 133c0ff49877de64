using System;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;

using Xsa.InstConfiguration;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Top Align service panel, which branches to the subsystem and diagnostics panels.
    /// </summary>
    internal class ServiceAlignPanelInfo : SoftPanelInfo
    {
        // Common to both panels
        IBranchSoftKeyInfo _subsystemBranch;
        IBranchSoftKeyInfo _diagnosticsBranch;
 
        public ServiceAlignPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }

        // Initialize the align panel
        private void Initialize()
        {
            this.Title = "Align";
            Name = typeof(ServiceAlignPanelInfo).Name;
            
            // Initialize some softkeys to the "factory" default before messing with them!
            // Used as it is good practice for changing controls to known defaults
            HelpContext = 2024;
            _subsystemBranch = SoftKeyInfoFactory.CreateInstance(_subsystemBranch);
            _diagnosticsBranch = SoftKeyInfoFactory.CreateInstance(_diagnosticsBranch);

            // _subsystemBranch
            _subsystemBranch.ButtonStyle = BranchStyle.Normal;
            _subsystemBranch.Enabled = true;
            _subsystemBranch.HelpContext = -1;
            _subsystemBranch.KeyState = SoftKeyStates.Inactive;
            _subsystemBranch.Name = "_subsystemBranch";
            _subsystemBranch.UserEnabled = false;
            _subsystemBranch.Visible = true;
            //  OneOfN
            _subsystemBranch.LabelText1 = "Subsystem";
            _subsystemBranch.ButtonData = false;
            //  Branch
            _subsystemBranch.BranchContext = new SoftPanelActivationInfo(typeof(ServiceAlignSubSystemInfo));
            // Do not display subsystem key for E6630A, E6640A, M9420A and M9421A. Use GetService to get application model ID (instead of Get helper function).
            ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();
            if (sysApp != null)
            {
                // Models are matched by prefix, so variants whose model string starts with these
                // names are also covered.
                if ( sysApp.Model.StartsWith("E6630A") ||  sysApp.Model.StartsWith("E6640A") ||  sysApp.Model.StartsWith("M9420A") ||  sysApp.Model.StartsWith("M9421A") )
                {
                    _subsystemBranch.Visible = false;
                }
            }

            // _diagnosticsBranch
            _diagnosticsBranch.ButtonStyle = BranchStyle.Normal;
            _diagnosticsBranch.Enabled = true;
            _diagnosticsBranch.HelpContext = -1;
            _diagnosticsBranch.KeyState = SoftKeyStates.Inactive;
            _diagnosticsBranch.Name = "_diagnosticsBranch";
            _diagnosticsBranch.UserEnabled = false;
            _diagnosticsBranch.Visible = true;
            //  OneOfN
            _diagnosticsBranch.LabelText1 = "Diagnostics";
            _diagnosticsBranch.ButtonData = false;
            //  Branch
            _diagnosticsBranch.BranchContext = new SoftPanelActivationInfo(typeof(ServiceAlignDiagnosticsInfo));

            
            // Diagnostics is added before Subsystem, so the subsystem key always takes the last
            // position.
            Add(_diagnosticsBranch);
            Add(_subsystemBranch);  // Should be last key
        }
    }
}

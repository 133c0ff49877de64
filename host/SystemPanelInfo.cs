using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;

namespace SystemPanelsHost
{
    /// <summary>
    /// The System hardkey's root menu: one branch key per System panel of the project.
    /// </summary>
    internal sealed class SystemPanelInfo : SoftPanelInfo
    {
        public SystemPanelInfo(IDataDictionary data)
            : base(data)
        {
            Title = "System";
            Name = typeof(SystemPanelInfo).Name;
            AddBranch("Show", typeof(ShowPanelInfo));
            AddBranch("Power On", typeof(PowerOnPanelInfo));
            AddBranch("Restore\nDefaults", typeof(RestoreDefaultsPanelInfo));
            AddBranch("Language", typeof(LanguagePanelInfo));
            AddBranch("Security", typeof(SecurityPanelInfo));
        }

        private void AddBranch(string label, Type panel, params object[] args)
        {
            IBranchSoftKeyInfo key = SoftKeyInfoFactory.CreateInstance<IBranchSoftKeyInfo>(null);
            key.Name = "_" + panel.Name;
            key.SetMultilineLabels(label);
            key.BranchContext = new SoftPanelActivationInfo(panel, args);
            Add(key);
        }
    }
}

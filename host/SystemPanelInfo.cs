/*
 * Builds the root soft menu that the System hardkey opens. Each entry is a branch key that, when
 * pressed, activates one panel type. The I/O Config branch also passes the main window's
 * measurement view, wrapped as an application view, to its panel.
 */
using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.IACUI;
using Agilent.SA.IACUI.Service;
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
            AddBranch("Alignments", typeof(AlignmentPanelInfo));
            AddBranch("I/O Config", typeof(ConfigIOPanelInfo), AppView());
            AddBranch("Restore\nDefaults", typeof(RestoreDefaultsPanelInfo));
            AddBranch("Language", typeof(LanguagePanelInfo));
            AddBranch("Security", typeof(SecurityPanelInfo));
            AddBranch("Service", typeof(ServicePanelInfo));
            AddBranch("Diagnostics", typeof(DiagnosticsPanelInfo));
            AddBranch("Select Analyzer", typeof(RemoteConfigPanelInfo));
        }

        /// <summary>The application view over the main window's measurement view.</summary>
        private static ApplicationView AppView()
        {
            // Looks up the main window registered as the container form at the time this menu is
            // built.
            IACMainForm form = InstrumentServiceProvider.GetService<IContainerForm>() as IACMainForm;
            return new ApplicationView(form.CurrentAppView as MeasurementViewContainer);
        }

        private void AddBranch(string label, Type panel, params object[] args)
        {
            IBranchSoftKeyInfo key = SoftKeyInfoFactory.CreateInstance<IBranchSoftKeyInfo>(null);
            // Each key is named after its panel type, for example "_ShowPanelInfo".
            key.Name = "_" + panel.Name;
            key.SetMultilineLabels(label);
            // The panel's activation gets the extra arguments; only I/O Config passes any, the
            // others pass an empty array.
            key.BranchContext = new SoftPanelActivationInfo(panel, args);
            Add(key);
        }
    }
}

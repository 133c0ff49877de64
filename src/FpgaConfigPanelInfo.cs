using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The soft keys of the FPGA configuration view, shown while "Select System" is Fpga: the
    /// Selected FPGA menu writes "PonFpgaCurrentRequest", as the view's combo does. Closing the
    /// panel leaves the view.
    /// </summary>
    internal class FpgaConfigPanelInfo : SoftPanelInfo
    {
        #region Private data
        private IOneOfNMenuSoftKeyInfo _selectedFpga;
        #endregion

        public FpgaConfigPanelInfo(IDataDictionary data)
            : base(data)
        {
            Title = SoftpanelResources.FpgaConfigurationLabel.Replace('\n', ' ');
            Name = typeof(FpgaConfigPanelInfo).Name;
            HelpContext = 50049;

            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            IEnumParameter request = systemDataService.DataDictionary.SafeGet<IEnumParameter>("PonFpgaCurrentRequest");

            _selectedFpga = SoftKeyInfoFactory.CreateInstance(_selectedFpga);
            _selectedFpga.Name = "_selectedFpga";
            _selectedFpga.ButtonStyle = OneOfNBranchStyle.BranchMultilineOneLineReadback;
            _selectedFpga.SetMultilineLabels(SoftpanelResources.FpgaSelected);
            _selectedFpga.Param = request;
            // The menu offers the images the request may name now, in enum order.
            foreach (EnumMemberInfo member in request.Members.GetEnumMemberInfo())
            {
                if (member.Enabled)
                {
                    _selectedFpga.Add(member.EnumValue, EnumUtils.GetPanelViewLongLabel((FpgaLoadingChoices)member.EnumValue), HelpContext);
                }
            }
            Add(_selectedFpga);
        }

        protected override void Dispose(bool disposing)
        {
            // The view belongs to this panel, so it goes when the panel is closed.
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            IEnumParameter selectSys = (IEnumParameter)systemDataService["Select System"];
            selectSys.Value = SystemSelections.Standard;
            base.Dispose(disposing);
        }
    }
}

/*
 * Shows an "Align Statistics" panel with no keys. Its only effect is on the "Select System"
 * parameter: connecting events sets that parameter to AlignStats, and disconnecting resets it to
 * None.
 */
using Agilent.SA.Application;
using Agilent.SA.Data;
using Keysight.SA.Data;
using Agilent.SA.AppCommon;
using Agilent.SA.WinForms;
using Agilent.SA.WinForms.MultiThread;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.SA.InstInterfaces;
using Agilent.SA.CommonPlots;
using Agilent.SA.BaseInst.ResourceCatalog;
using System.Windows.Forms;

namespace Agilent.SA.IACUI
{
    class AlignStatisticsPanelInfo : SoftPanelInfo
    {
        public AlignStatisticsPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }

        void Initialize()
        {
            Name = this.GetType().Name;
            Title = "Align Statistics";
        }

        protected override void ConnectEvents()
        {
            // The base class connects its own events first, and then the system selection is set.
            base.ConnectEvents();
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            // When the data service is not available, the selection is left as it is.
            if (systemDataService != null)
            {
                IEnumParameter selSystem = systemDataService["Select System"] as IEnumParameter;
                selSystem.Value = (SystemSelections.AlignStats);
            }
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemDataService != null)
            {
                IEnumParameter selSystem = systemDataService["Select System"] as IEnumParameter;
                // This sets None rather than the value that was in place before connecting, so any
                // earlier selection is not restored.
                selSystem.Value = SystemSelections.None;
            }
        }

    }
}

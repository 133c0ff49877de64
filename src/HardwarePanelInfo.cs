/*
 * Defines a panel titled "Hardware" with no keys of its own. It sets the "Select System" enum
 * parameter to Internal when its events connect and back to External when they disconnect, so the
 * selection follows whether this panel is connected.
 */
using System.Windows.Forms;

using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.MessageCatalog;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Hardware panel info
    /// </summary>
    class HardwarePanelInfo : SoftPanelInfo
    {
        #region Constructors
        public HardwarePanelInfo(IDataDictionary data) : base(data)
        {
            Initialize();
        }
        #endregion

        private void Initialize() 
        {
            Name = (typeof(HardwarePanelInfo).Name);
            Title = "Hardware";
            HelpContext = 2677;
        }

        #region IFrontPanelInfo Overrides
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            var sys = InstrumentServiceProvider.GetService<ISystemDataService>();

            // Without the system data service no switch is made.
            if (sys != null)
            {
                (sys["Select System"] as IEnumParameter).Value = SystemSelections.Internal;
            }
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            var sys = InstrumentServiceProvider.GetService<ISystemDataService>();

            // Disconnect always writes External, whatever the value was before ConnectEvents set
            // Internal.
            if (sys != null)
            {
                (sys["Select System"] as IEnumParameter).Value = SystemSelections.External;
            }
        }
        #endregion
    }
}

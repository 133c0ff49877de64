using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// The AUX I/O control panel of the Service menu (shown with the LISN licence): the panel with
    /// its title; it has no keys of its own.
    /// </summary>
    internal sealed class AuxIoControlPanelInfo : SoftPanelInfo
    {
        #region Constructors

        public AuxIoControlPanelInfo(IDataDictionary data)
            : base(data)
        {
            Title = "AUX I/O Control";
            Name = typeof(AuxIoControlPanelInfo).Name;
        }

        #endregion Constructors
    }
}

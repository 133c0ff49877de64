// Stand-in for the instrument's licence handler (Agilent.SA.LicenseHandlerInterfaces). It refuses every option
// and feature: no licence is installed and none can be made. The model number is an instrument setting.
using StandIn;

namespace Agilent.SA.LicenseHandlerInterfaces
{
    public interface ILogicalLicenseInfo
    {
        bool State { get; }
        string DisplayFeature { get; }
    }

    public interface ILicenseHandler
    {
        string GetModelNumber();
        string GetHardwareOptionList(bool includeAll);
    }

    public interface ILogicalLicenseHandler : ILicenseHandler
    {
        ILogicalLicenseInfo GetLicenseInfo(string feature);
    }

    public static class LicenseHandlerHelper
    {
        private static readonly RefusingLicenseHandler _handler = new RefusingLicenseHandler();

        public static ILogicalLicenseHandler GetLicenseHandler()
        {
            return _handler;
        }

        private class RefusingLicenseHandler : ILogicalLicenseHandler
        {
            public string GetModelNumber()
            {
                return StandInInstrument.Current.Model;
            }

            /// <summary>No option is installed.</summary>
            public string GetHardwareOptionList(bool includeAll)
            {
                return string.Empty;
            }

            public ILogicalLicenseInfo GetLicenseInfo(string feature)
            {
                return new RefusedLicense(feature);
            }
        }

        private class RefusedLicense : ILogicalLicenseInfo
        {
            public RefusedLicense(string feature)
            {
                DisplayFeature = feature ?? string.Empty;
            }

            public bool State
            {
                get { return false; }
            }

            public string DisplayFeature { get; private set; }
        }
    }
}

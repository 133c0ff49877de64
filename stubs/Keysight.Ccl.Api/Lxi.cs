// Stand-in for the instrument's LXI/LAN library (Keysight.Ccl.Api.Lxi). The LAN configuration and the LXI
// identify indicator belong to the instrument; here they are kept as state the UI can read back.
using System;
using StandIn;

namespace Keysight.Ccl.Api.Lxi
{
    public static class LxiLanUtilities
    {
        /// <summary>How many times the LAN configuration was reset to its defaults.</summary>
        public static int ResetCount { get; private set; }

        public static void LanConfigurationInitialize()
        {
            ResetCount++;
            StandInInstrument.Current.Lan.Reset();
            StandInInstrument.Current.LxiEventLog.Record("Status", "LANConfigReset", "Rise", "Instrument");
        }
    }

    /// <summary>The instrument's LAN settings (host name, DHCP, the LXI web password, ...).</summary>
    public interface ILanSettings
    {
        /// <summary>Sets the LXI web password back to its default.</summary>
        void ResetWebPassword();
    }

    public static class LanStatusManager
    {
        /// <summary>Whether the LXI identify indicator is on.</summary>
        public static bool Identifying { get; private set; }

        public static void BroadcastStartIdentify()
        {
            Identifying = true;
            StandInInstrument.Current.LxiEventLog.Record("Status", "LXIIdentify", "Rise", "Instrument");
        }

        public static void BroadcastStopIdentify()
        {
            Identifying = false;
            StandInInstrument.Current.LxiEventLog.Record("Status", "LXIIdentify", "Fall", "Instrument");
        }
    }
}

// Stand-in for the instrument's LXI/LAN library (Keysight.Ccl.Api.Lxi). The LAN configuration and the LXI
// identify indicator belong to the instrument; here they are kept as state the UI can read back.
using System;

namespace Keysight.Ccl.Api.Lxi
{
    public static class LxiLanUtilities
    {
        /// <summary>How many times the LAN configuration was reset to its defaults.</summary>
        public static int ResetCount { get; private set; }

        public static void LanConfigurationInitialize()
        {
            ResetCount++;
        }
    }

    public static class LanStatusManager
    {
        /// <summary>Whether the LXI identify indicator is on.</summary>
        public static bool Identifying { get; private set; }

        public static void BroadcastStartIdentify()
        {
            Identifying = true;
        }

        public static void BroadcastStopIdentify()
        {
            Identifying = false;
        }
    }
}

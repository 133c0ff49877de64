// Stand-in for the instrument's SCPI server and its LAN session info: the Telnet and socket ports and the HiSLIP
// device number, from the settings' "Scpi.TelnetPort", "Scpi.SocketPort" and "Scpi.HiSlipDevice" lines.
using System.Globalization;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public sealed class ScpiServer : IScpiServer, IScpiSession, IScpiInfo
    {
        private readonly Settings _settings;

        public ScpiServer(Settings settings)
        {
            _settings = settings;
        }

        public IScpiInfo SessionInfo
        {
            get { return this; }
        }

        public int TelnetPort { get { return Number("Scpi.TelnetPort", 5023); } }
        public int SocketPort { get { return Number("Scpi.SocketPort", 5025); } }
        public int HiSlipDeviceNumber { get { return Number("Scpi.HiSlipDevice", 0); } }

        private int Number(string name, int fallback)
        {
            return int.Parse(_settings.Get(name, fallback.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }
    }
}

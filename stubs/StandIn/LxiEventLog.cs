// The stand-in instrument's LXI event log: records the LXI events the instrument raises while the log is enabled,
// keeping at most "Size" records; a circular log then drops the oldest, a linear one stops recording.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace StandIn
{
    public class LxiEventLog : ILxiEventLog
    {
        private readonly StandInInstrument _instrument;
        private readonly List<string> _records = new List<string>();

        public LxiEventLog(StandInInstrument instrument)
        {
            _instrument = instrument;
        }

        /// <summary>Records an event: type (e.g. Status), name, edge and source.</summary>
        public void Record(string type, string name, string edge, string source)
        {
            if ((OnOffValue)_instrument.Parameter(LxiNames.eventLogStateKey).Value != OnOffValue.On)
            {
                return;
            }
            int size = (int)_instrument.Parameter(LxiNames.eventLogSizeKey).Value;
            bool circular = (bool)_instrument.Parameter(LxiNames.eventLogCircularKey).Value;
            DateTime now = DateTime.UtcNow;
            string record = string.Join(",", new[]
            {
                now.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture), now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture),
                type, name, edge, source, "LXI", LocalAddress(), string.Empty
            });
            lock (_records)
            {
                if (_records.Count >= size)
                {
                    if (!circular)
                    {
                        return;
                    }
                    _records.RemoveRange(0, _records.Count - size + 1);
                }
                _records.Add(record);
            }
        }

        public string[] GetRecords()
        {
            lock (_records)
            {
                return _records.ToArray();
            }
        }

        public void Clear()
        {
            lock (_records)
            {
                _records.Clear();
            }
        }

        private static string LocalAddress()
        {
            try
            {
                foreach (IPAddress a in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
                    {
                        return a.ToString();
                    }
                }
            }
            catch (SocketException)
            {
            }
            return IPAddress.Loopback.ToString();
        }
    }
}

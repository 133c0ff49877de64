// Stand-in for the instrument's remote-connection manager: the list of remote analyzers the user keeps, with a
// highlighted entry. Verify tries a TCP connection to the analyzer's SCPI socket port (this instrument's port).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Agilent.SA.InstInterfaces;

namespace StandIn
{
    public sealed class RemoteConnectionManager : IRemoteConnectionInfoManager
    {
        private readonly List<RemoteConnectionInfo> _list = new List<RemoteConnectionInfo>();
        private readonly IScpiInfo _scpi;

        public RemoteConnectionManager(IScpiInfo scpi)
        {
            _scpi = scpi;
            HighlightedIndex = -1;
        }

        public event EventHandler RemoteConnectionsChanged;

        public RemoteConnectionInfo[] RemoteConnections
        {
            get { lock (_list) return _list.ToArray(); }
        }

        public int HighlightedIndex { get; set; }

        public void InsertRemoteIp(string ip, bool select)
        {
            lock (_list)
            {
                _list.Add(new RemoteConnectionInfo { IpAddress = ip, Selected = select });
                HighlightedIndex = _list.Count - 1;
            }
            Changed();
        }

        public void SelectUnselectRemote()
        {
            RemoteConnectionInfo e = Find(string.Empty, -1);
            if (e != null)
            {
                e.Selected = !e.Selected;
                Changed();
            }
        }

        /// <summary>Deletes the entry with the address (empty: the highlighted one); the next entry is highlighted.</summary>
        public void DeleteRemote(string ip)
        {
            lock (_list)
            {
                int i = _list.IndexOf(Find(ip, -1));
                if (i < 0)
                {
                    return;
                }
                _list.RemoveAt(i);
                HighlightedIndex = Math.Min(i, _list.Count - 1);
            }
            Changed();
        }

        public void DeleteAllRemote()
        {
            lock (_list)
            {
                _list.Clear();
                HighlightedIndex = -1;
            }
            Changed();
        }

        /// <summary>Tries the entry (by index, else by address, else the highlighted one) and marks it reachable or not.</summary>
        public void VerifyRemote(string ip, int index)
        {
            RemoteConnectionInfo e = Find(ip, index);
            if (e != null)
            {
                e.Reachable = CanConnect(e.IpAddress, _scpi.SocketPort);
                Changed();
            }
        }

        private static bool CanConnect(string host, int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    return client.ConnectAsync(host, port).Wait(1000) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private RemoteConnectionInfo Find(string ip, int index)
        {
            lock (_list)
            {
                if (index < 0 && string.IsNullOrEmpty(ip))
                {
                    index = HighlightedIndex;
                }
                if (index >= 0)
                {
                    return index < _list.Count ? _list[index] : null;
                }
                return _list.Find(e => e.IpAddress == ip);
            }
        }

        private void Changed()
        {
            RemoteConnectionsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

// Stand-in for the instrument's LAN settings (kept by its LXI/LAN library): named values with the defaults the
// settings' "Lan.<name>" lines give; a LAN reset sets them all back, Reset Web Password only the password.
using System.Collections.Generic;
using Keysight.Ccl.Api.Lxi;

namespace StandIn
{
    public sealed class LanSettings : ILanSettings
    {
        public const string WebPassword = "WebPassword";

        private readonly Dictionary<string, string> _defaults = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public LanSettings(Settings settings)
        {
            foreach (KeyValuePair<string, string> e in settings.WithPrefix("Lan."))
            {
                _defaults[e.Key] = e.Value;
            }
            Reset();
        }

        public string this[string name]
        {
            get
            {
                lock (_values)
                {
                    string v;
                    return _values.TryGetValue(name, out v) ? v : null;
                }
            }
            set
            {
                lock (_values)
                {
                    _values[name] = value;
                }
            }
        }

        public void ResetWebPassword()
        {
            string v;
            _defaults.TryGetValue(WebPassword, out v);
            this[WebPassword] = v;
        }

        /// <summary>Sets every LAN setting back to its default.</summary>
        public void Reset()
        {
            lock (_values)
            {
                _values.Clear();
                foreach (KeyValuePair<string, string> e in _defaults)
                {
                    _values[e.Key] = e.Value;
                }
            }
        }
    }
}

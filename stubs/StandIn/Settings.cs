// The stand-in instrument's settings: identity, platform flags and hardware, read from a plain text file
// ("name = value" lines; a name may repeat, e.g. one "Assembly" line per hardware assembly).
using System;
using System.Collections.Generic;
using System.IO;

namespace StandIn
{
    public class Settings
    {
        private readonly List<KeyValuePair<string, string>> _entries = new List<KeyValuePair<string, string>>();

        /// <summary>The file the STANDIN_SETTINGS variable names, else instrument.settings beside the program.</summary>
        public static string DefaultPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("STANDIN_SETTINGS");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instrument.settings");
                }
                return path;
            }
        }

        public static Settings Load(string path)
        {
            Settings s = new Settings();
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.Length == 0 || line.StartsWith("#") || eq < 0)
                {
                    continue;
                }
                s.Set(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim(), false);
            }
            return s;
        }

        /// <summary>Sets a value; replace drops the earlier values of that name.</summary>
        public void Set(string name, string value, bool replace = true)
        {
            if (replace)
            {
                _entries.RemoveAll(e => e.Key == name);
            }
            _entries.Add(new KeyValuePair<string, string>(name, value));
        }

        public string this[string name]
        {
            get
            {
                string value = null;
                foreach (KeyValuePair<string, string> e in _entries)
                {
                    if (e.Key == name)
                    {
                        value = e.Value;
                    }
                }
                return value;
            }
        }

        public string Get(string name, string fallback)
        {
            return this[name] ?? fallback;
        }

        public bool Flag(string name)
        {
            bool b;
            return bool.TryParse(this[name], out b) && b;
        }

        public IEnumerable<string> All(string name)
        {
            foreach (KeyValuePair<string, string> e in _entries)
            {
                if (e.Key == name)
                {
                    yield return e.Value;
                }
            }
        }

        /// <summary>The entries whose names start with the prefix, the prefix removed.</summary>
        public IEnumerable<KeyValuePair<string, string>> WithPrefix(string prefix)
        {
            foreach (KeyValuePair<string, string> e in _entries)
            {
                if (e.Key.StartsWith(prefix, StringComparison.Ordinal))
                {
                    yield return new KeyValuePair<string, string>(e.Key.Substring(prefix.Length), e.Value);
                }
            }
        }
    }
}

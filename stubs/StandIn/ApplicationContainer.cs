// Stand-in for the instrument's application container and catalog (IApplicationContainer, IApplicationInfo): the
// applications (modes) the instrument has, from the settings' "Application" lines, which of them are loaded, and
// the current one. A built-in application runs only with its licence, which the licence handler refuses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.Types;

namespace StandIn
{
    /// <summary>
    /// One application of the catalog, from a line "name | title | SCPI name | SCPI long name | builtin or external |
    /// id | memory growth (MBytes) | names of the applications it needs | external program | instrument control".
    /// </summary>
    public class ApplicationInfo : IApplicationInfo, IHostedApplication
    {
        public ApplicationInfo(string line)
        {
            string[] f = (line + "|||||||||").Split('|');
            Name = f[0].Trim();
            Title = f[1].Trim();
            ScpiName = f[2].Trim();
            ScpiLongName = f[3].Trim();
            BuiltIn = f[4].Trim() == "builtin";
            int id;
            int.TryParse(f[5].Trim(), out id);
            ApplicationID = id;
            long mb;
            long.TryParse(f[6].Trim(), out mb);
            EstimatedMemoryGrowth = mb * 1024 * 1024;
            DependentApps = new StringCollection();
            DependentApps.AddRange(f[7].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            // An external program is installed beside the instrument software.
            ExternalModule = f[8].Trim().Length > 0 ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f[8].Trim()) : null;
            InstrumentControl = f[9].Trim() == "true";
            Enabled = !BuiltIn || LicenseHandlerHelper.GetLicenseHandler().GetLicenseInfo(Name).State;
            DisabledInfo = new DisabledInfo { ScpiNumber = (int)ScpiStatusNumber.HARDWARE_MISSING, Message = "Option not installed: " + Title };
        }

        public string Name { get; private set; }
        public string Title { get; private set; }
        public bool BuiltIn { get; private set; }
        public bool Enabled { get; private set; }
        public int HelpContext { get { return ApplicationID; } }
        public string ExternalModule { get; private set; }
        public bool InstrumentControl { get; private set; }
        public string ScpiName { get; private set; }
        public string ScpiLongName { get; private set; }
        public DisabledInfo DisabledInfo { get; private set; }
        public int ApplicationID { get; private set; }
        public long EstimatedMemoryGrowth { get; private set; }
        public StringCollection DependentApps { get; private set; }

        /// <summary>The name :INST:SEL takes: the long SCPI name, else the short one.</summary>
        public string SelectName
        {
            get { return string.IsNullOrWhiteSpace(ScpiLongName) ? ScpiName : ScpiLongName; }
        }

        public bool HasScpiName(string name)
        {
            return string.Equals(name, ScpiName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, ScpiLongName, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class ApplicationContainer : IApplicationContainer
    {
        private readonly StandInInstrument _instrument;
        private readonly List<IApplicationContainerEvents> _sinks = new List<IApplicationContainerEvents>();
        private readonly List<string> _loaded = new List<string>();

        /// <summary>Starts in the power-on application, else the first one.</summary>
        public ApplicationContainer(StandInInstrument instrument)
        {
            _instrument = instrument;
            SortedCatalog = new SortedList<int, IApplicationInfo>();
            foreach (string line in instrument.Settings.All("Application"))
            {
                SortedCatalog.Add(SortedCatalog.Count, new ApplicationInfo(line));
            }
            string powerOn = Convert.ToString(instrument.Parameter("PowerOn Mode").Value, CultureInfo.InvariantCulture);
            foreach (IApplicationInfo app in SortedCatalog.Values)
            {
                if (CurrentApplicationInfo == null && app.HasScpiName(powerOn))
                {
                    CurrentApplicationInfo = app;
                }
            }
            if (CurrentApplicationInfo == null && SortedCatalog.Count > 0)
            {
                CurrentApplicationInfo = SortedCatalog.Values[0];
            }
            if (CurrentApplicationInfo != null)
            {
                _loaded.Add(CurrentApplicationInfo.Name);
            }
            CurrentApplication = new ModeApplication(instrument.Data);
        }

        public SortedList<int, IApplicationInfo> SortedCatalog { get; private set; }

        public IApplicationInfo CurrentApplicationInfo { get; private set; }

        /// <summary>The running application: one for the instrument, whichever mode is current.</summary>
        public object CurrentApplication { get; private set; }

        /// <summary>The applications loaded now, by name.</summary>
        public IList<string> Loaded
        {
            get { lock (_loaded) { return _loaded.ToArray(); } }
        }

        public ApplicationInfo Find(string name)
        {
            foreach (IApplicationInfo app in SortedCatalog.Values)
            {
                if (app.Name == name)
                {
                    return (ApplicationInfo)app;
                }
            }
            return null;
        }

        public IHostedApplication GetApplication(string name)
        {
            return Find(name);
        }

        /// <summary>Preloaded: named in the preload list, which the instrument loads at start.</summary>
        public bool IsPreloaded(string name)
        {
            ApplicationInfo app = Find(name);
            return app != null && _instrument.PreloadConfig.PreloadApps.Contains(app.SelectName);
        }

        /// <summary>The preloaded and loaded applications and this one fit in the virtual memory limit.</summary>
        public bool HasEnoughMemoryToLoadApp(string name)
        {
            ApplicationPreloadConfig config = _instrument.PreloadConfig;
            List<string> apps = new List<string>(config.PreloadApps);
            foreach (string loaded in Loaded)
            {
                apps.Add(Find(loaded).SelectName);
            }
            apps.Add(Find(name).SelectName);
            return config.GetTotalVirtualMemoryEstimate(apps) <= config.GetVirtualMemoryUpperLimit();
        }

        /// <summary>Loads the application if needed and makes it the current one, telling the advised sinks.</summary>
        public void LoadApplication(string name)
        {
            ApplicationInfo app = Find(name);
            ContainerEventArgs e = new ContainerEventArgs(name);
            foreach (IApplicationContainerEvents sink in Sinks())
            {
                sink.PreApplicationSwitched(this, e);
            }
            lock (_loaded)
            {
                if (!_loaded.Contains(name))
                {
                    _loaded.Add(name);
                }
            }
            CurrentApplicationInfo = app;
            foreach (IApplicationContainerEvents sink in Sinks())
            {
                sink.PostApplicationSwitched(this, e);
            }
        }

        public void Advise(IApplicationContainerEvents sink, ContainerEventType type)
        {
            lock (_sinks)
            {
                _sinks.Add(sink);
            }
        }

        public void UnAdvise(IApplicationContainerEvents sink, ContainerEventType type)
        {
            lock (_sinks)
            {
                _sinks.Remove(sink);
            }
        }

        private IApplicationContainerEvents[] Sinks()
        {
            lock (_sinks)
            {
                return _sinks.ToArray();
            }
        }
    }
}

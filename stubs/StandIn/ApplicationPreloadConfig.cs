// Stand-in for the instrument's application preload configuration (IApplicationPreloadConfig): the licensed
// built-in applications in their Mode-menu order, the ones loaded at start, and the virtual memory they take. The
// lists live in the stand-in registry ("Registry.HKEY_LOCAL_MACHINE.OrderedApps" / ".PreloadApps", comma
// separated); the memory figures (MBytes) are the settings VirtualMemoryLimit, VirtualMemoryLimitForSpeed and
// VirtualMemoryBase (the instrument software without applications).
using System;
using System.Collections.Generic;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LicenseHandlerInterfaces;
using Keysight.SA.Data;

namespace StandIn
{
    public class ApplicationPreloadConfig : IApplicationPreloadConfig
    {
        public const string OrderedKey = "Registry.HKEY_LOCAL_MACHINE.OrderedApps";
        public const string PreloadKey = "Registry.HKEY_LOCAL_MACHINE.PreloadApps";

        private readonly StandInInstrument _instrument;
        private readonly IParameter _powerOnMode;
        private bool _overflow;

        public ApplicationPreloadConfig(StandInInstrument instrument, ApplicationContainer container)
        {
            _instrument = instrument;
            InstalledAndLicensedInternalApps = new Dictionary<string, IApplicationInfo>();
            foreach (IApplicationInfo app in container.SortedCatalog.Values)
            {
                if (app.BuiltIn && LicenseHandlerHelper.GetLicenseHandler().GetLicenseInfo(app.Name).State)
                {
                    InstalledAndLicensedInternalApps[((ApplicationInfo)app).SelectName] = app;
                }
            }
            OrderedLicensedApps = Licensed(OrderedKey);
            foreach (string name in InstalledAndLicensedInternalApps.Keys)
            {
                if (!OrderedLicensedApps.Contains(name))
                {
                    OrderedLicensedApps.Add(name);
                }
            }
            PreloadApps = Licensed(PreloadKey);
            _powerOnMode = instrument.Parameter("PowerOn Mode");
            _powerOnMode.AfterValueChanged += (s, e) => PowerOnModeChanged?.Invoke(this, EventArgs.Empty);
        }

        public Dictionary<string, IApplicationInfo> InstalledAndLicensedInternalApps { get; private set; }
        public List<string> OrderedLicensedApps { get; private set; }
        public List<string> PreloadApps { get; private set; }

        public string PowerOnMode
        {
            get { return _powerOnMode.FormattedValue; }
        }

        public event EventHandler PowerOnModeChanged;
        public event EventHandler AppSelectionOverflowValueChanged;

        public bool SelectionOverflow
        {
            get { return _overflow; }
            set
            {
                if (_overflow != value)
                {
                    _overflow = value;
                    AppSelectionOverflowValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public long GetVirtualMemoryUpperLimit()
        {
            return Megabytes("VirtualMemoryLimit");
        }

        public long GetVirtualMemoryUpperLimitForSpeed()
        {
            return Megabytes("VirtualMemoryLimitForSpeed");
        }

        /// <summary>The instrument software plus each of the applications (by SCPI name) once.</summary>
        public long GetTotalVirtualMemoryEstimate(List<string> apps)
        {
            long total = Megabytes("VirtualMemoryBase");
            foreach (IApplicationInfo app in _instrument.Applications.SortedCatalog.Values)
            {
                if (apps.Contains(((ApplicationInfo)app).SelectName))
                {
                    total += app.EstimatedMemoryGrowth;
                }
            }
            return total;
        }

        public void WriteToRegistry()
        {
            _instrument.Settings.Set(OrderedKey, string.Join(",", OrderedLicensedApps));
            _instrument.Settings.Set(PreloadKey, string.Join(",", PreloadApps));
        }

        private long Megabytes(string name)
        {
            return long.Parse(_instrument.Settings.Get(name, "0")) * 1024 * 1024;
        }

        /// <summary>The licensed applications a registry list names, in its order.</summary>
        private List<string> Licensed(string key)
        {
            List<string> apps = new List<string>();
            foreach (string name in _instrument.Settings.Get(key, string.Empty).Split(','))
            {
                if (InstalledAndLicensedInternalApps.ContainsKey(name.Trim()))
                {
                    apps.Add(name.Trim());
                }
            }
            return apps;
        }
    }
}

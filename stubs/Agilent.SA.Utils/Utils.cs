// Stand-in for the instrument framework's utilities (Agilent.SA.Utils). Licences come from the licence handler,
// which refuses every option; capabilities and policies come from the stand-in instrument's settings.
using System;
using System.Collections;
using System.Diagnostics;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.Types;
using Keysight.SA.InstConfInterfaces;
using StandIn;

namespace Agilent.SA.Utils
{
    public static class LicenseUtil
    {
        public static ProductFamilyEnum InstrumentProductFamily
        {
            get { return StandInInstrument.Current.ProductFamily; }
        }

        public static bool IsFeatureLicensed(string feature)
        {
            return LicenseHandlerHelper.GetLicenseHandler().GetLicenseInfo(feature).State;
        }

        public static bool IsAnyFeatureLicensed(string[] features)
        {
            return Array.Exists(features, IsFeatureLicensed);
        }

        public static bool isNf2Licensed()
        {
            return IsFeatureLicensed("NoiseFloorExtension");
        }

        public static bool InstrumentSupportsInternalSource
        {
            get { return StandInInstrument.Current.Flag("InternalSource"); }
        }

        public static bool IsDiskAccessAllowed
        {
            get { return StandInInstrument.Current.Flag("DiskAccessAllowed"); }
        }

        public static bool IsLaunchingProgramsAllowed
        {
            get { return StandInInstrument.Current.Flag("LaunchingProgramsAllowed"); }
        }
    }

    public static class IoUtils
    {
        /// <summary>The platform database: the capability flags of the instrument's hardware.</summary>
        public static Hashtable SystemPlatformDatabase
        {
            get { return StandInInstrument.Current.PlatformDatabase; }
        }

        public static bool PreselectorAvailable()
        {
            return SystemPlatformDatabase.SafeGet("PreselectorAvailable", false);
        }

        public static bool ExtMixerIsLicensed
        {
            get { return LicenseUtil.IsFeatureLicensed("ExternalMixing"); }
        }

        public static bool BbiqIsLicensed
        {
            get { return LicenseUtil.IsFeatureLicensed("BBIQ"); }
        }
    }

    public static class HashtableExtensions
    {
        /// <summary>The entry as T, or the default when it is missing or of another type.</summary>
        public static T SafeGet<T>(this Hashtable table, object key, T defaultValue)
        {
            object o = table == null ? null : table[key];
            return o is T ? (T)o : defaultValue;
        }

        public static T SafeGet<T>(this Hashtable table, object key, T defaultValue, bool assertIfMissing)
        {
            return SafeGet(table, key, defaultValue);
        }
    }

    public static class AssertUtil
    {
        public static void DebugAssert(string where, bool condition)
        {
            DebugAssert(where, condition, string.Empty);
        }

        public static void DebugAssert(string where, bool condition, string message)
        {
            if (!condition)
            {
                Trace.WriteLine("Assertion failed: " + where + " " + message);
            }
        }

        public static void DebugAssert(string where, bool condition, string message, string detail)
        {
            DebugAssert(where, condition, message + " " + detail);
        }

        public static void DebugAssert(string where, bool condition, string message, string detail, object value)
        {
            DebugAssert(where, condition, message + " " + detail + " " + value);
        }
    }

    /// <summary>Labels of enum values: the value's name, words split at capitals.</summary>
    public static class EnumUtils
    {
        public static string GetGuiShortName(Enum value, string fallback)
        {
            return value == null ? fallback : value.ToString();
        }

        public static string GetSoftkeyLabel(Enum value, string fallback)
        {
            return value == null ? fallback : value.ToString();
        }

        public static string GetPanelViewLongLabel(Enum value)
        {
            return Words(value.ToString());
        }

        public static string GetPanelViewHint(Enum value)
        {
            return Words(value.ToString());
        }

        private static string Words(string name)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && char.IsUpper(name[i]) && !char.IsUpper(name[i - 1]))
                {
                    sb.Append(' ');
                }
                sb.Append(name[i]);
            }
            return sb.ToString();
        }
    }

    public static class FpgaUtil
    {
        public static FpgaLoadingChoices CurrentlyLoaded
        {
            get { return StandInInstrument.Current.Fpga.CurrentlyLoaded; }
        }
    }

    public static class SystemUtils
    {
        /// <summary>The SCPI long name (else the short one) of the catalog's application of that name.</summary>
        public static string GetScpiLongNameByAppName(string appName)
        {
            ApplicationInfo app = StandInInstrument.Current.Applications.Find(appName);
            return app != null ? app.SelectName : string.Empty;
        }
    }

    public class DiagTraceSwitch : TraceSwitch
    {
        public DiagTraceSwitch(string name, string description) : base(name, description) { }
    }

    public static class CodeTimer
    {
        /// <summary>Times a section of code and traces the marks when the switch is verbose.</summary>
        public class CodeSectionTimer
        {
            private readonly string _name;
            private readonly TraceSwitch _switch;
            private readonly Stopwatch _watch = new Stopwatch();

            public CodeSectionTimer(string name, TraceSwitch traceSwitch)
            {
                _name = name;
                _switch = traceSwitch;
            }

            public void Start()
            {
                _watch.Restart();
            }

            public void Mark(string what)
            {
                Trace.WriteLineIf(_switch != null && _switch.TraceVerbose, _name + " " + what + " " + _watch.ElapsedMilliseconds + " ms");
            }

            public void Stop()
            {
                Mark("stop");
                _watch.Stop();
            }
        }
    }
}

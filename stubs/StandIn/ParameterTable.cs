// The stand-in instrument's parameters: every parameter the project's files read, with its type and default.
using System;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace StandIn
{
    internal static class ParameterTable
    {
        private static IParameter E<T>(string name, T value)
        {
            return new EnumParameter<T>(name, value);
        }

        private static IParameter B(string name, bool value)
        {
            return new BooleanParameter(name, value);
        }

        private static IParameter I(string name, int value)
        {
            return new IntParameter(name, value);
        }

        private static IParameter F(string name, double hz)
        {
            return new FrequencyParameter(name, hz);
        }

        private static IParameter S(string name, string value)
        {
            return new StringParameter(name, value);
        }

        private static IParameter O(string name, OnOffValue value)
        {
            return new OnOffParameter(name, value);
        }

        public static IParameter[] Create()
        {
            return new IParameter[]
            {
                // Information screens
                E("Select System", SystemSelections.Spectrum),
                E("Select System SelfTest Results", SystemSelfTestRetsSelections.None),
                B("Error Verbosity", false),

                // Alignments
                E("Auto Align Type", AutoAlignType.Normal),
                E("Auto Align Mode", AutoAlignMode.RF),
                E("Alert Mode", AlignAlertMode.TimeTemp),
                E("Timebase DAC", AlignTimebaseMode.Calibrated),
                I("Timebase User Selected Value", 8192),
                I("Timebase Calibrated Value", 8192),
                I("Timebase Calibrated Temp Value", 8192),
                E("Align Source Type", AlignSourceNowType.DC),
                E("Align Source User", AlignSourceUserType.FrequencyRange),
                F("Align Source Start Frequency", 10e6),
                F("Align Source Stop Frequency", 6e9),
                B("External Mixer Ready", false),
                B("Visible Align Mode", false),
                B("Align Log Mode", false),

                // RF preselector
                E("RF Presel Band Lock", RFPreselBandLock.Off),
                E("FilterBand", FilterBand.TunedUnlock),
                E("ConductedBand", RFPreselBandLock.ConductedB1),
                E("RadiatedBand", RFPreselBandLock.RadiatedB1),
                E("ThroughBand", RFPreselBandLock.ThroughB1),
                E("Rf Presel Calibrator", RfPreselCalibratorType.Off),
                E("Rf Presel Tuning Band", FiltersTunedBand.AllFilters),
                E("RF Presel Alignment Recurrence", RfPreselAlignRecurrence.Off),
                E("RF Presel Day Selection", RfPreselDaySelection.AlignSunday),
                E("RF Presel Align Task", RfPreselAlignTask.AlignAt20Hz),
                I("RF Presel Number Of Week", 1),
                F("RF Presel TunedFrequency", 30e6),
                F("RF Presel DDS Frequency", 10e6),
                new DateFormatParameter("RF Presel Align Date", 20100101),
                new TimeOfDayParameter("RF Presel Align Time", 0),
                new DateFormatParameter("RF Presel Last Scheduled Align Executed Date", 20100101),
                new TimeOfDayParameter("RF Presel Last Scheduled Align Executed Time", 0),
                B("Rf Presel Scheduler State", false),
                B("Rf Presel Alert State", true),
                B("EMIPreselectorState", true),

                // Service: nulling, corrections, lock functions, data acquisition
                O("ImNulling", OnOffValue.Off),
                O("LoNulling", OnOffValue.Off),
                O("RFFlatnessVideoShift", OnOffValue.On),
                O("RFFlatnessTemperatureGainAndTilt", OnOffValue.On),
                O("PAACorrections", OnOffValue.On),
                O("IFFlatnessCorrections", OnOffValue.On),
                O("SnapshotAlignments", OnOffValue.On),
                O("BBIQ Cal FreqCorrections", OnOffValue.On),
                O("BBIQ Cal GainCorrections", OnOffValue.On),
                I("Bandlock", -1),
                I("LoBandlock", -1),
                I("TgBandLock", -1),
                E("LowNoisePathLock", LowNoisePathLockEnum.Normal),
                I("SecondLODac", 0),
                I("ExtLoTurnoff", 0),
                B("DirectADC", false),

                // Diagnostics
                B("Multiport Adapter Ready", false),
                B("KeyRecorderState", false),

                // I/O configuration
                new IntParameter("GPIB Address", 18) { Min = 0, Max = 30 },
                B("GPIB Controller Enabled", false),
                B("ScpiTelnet", true),
                B("ScpiSocket", true),
                B("SiclServer", true),
                B("HiSLIPServer", true),
                B("AutoDeviceClearOnDisconnect", false),
                E("SystemIdnType", IdnResponseType.Factory),
                S("SystemDataKeys.CustomIdn", string.Empty),
                S("RemoteIPAddress", string.Empty),
                I(LxiNames.lxiDomainKey, 0),
                new StringArrayParameter(LxiNames.outputLanEventKey, new[] { "LAN0", "LAN1", "LAN2", "LAN3", "LAN4", "LAN5", "LAN6", "LAN7", "LXIError" }),
                new KeyedBooleanParameter(LxiNames.outputLanEnabledKey, false),
                new KeyedStringParameter(LxiNames.outputLanSourceKey, "OperationComplete"),
                new KeyedEnumParameter<LxiLanSlope>(LxiNames.outputLanSlopeKey, LxiLanSlope.Positive),
                new KeyedEnumParameter<LxiDrive>(LxiNames.outputLanDrive, LxiDrive.Off),
                B(LxiNames.eventLogCircularKey, true),
                I(LxiNames.eventLogSizeKey, 1000),
                O(LxiNames.eventLogStateKey, OnOffValue.On),

                // Power on, security, language, printing
                E("PowerOn Type", PowerOnType.PresetMode),
                new ApplicationNameParameter("PowerOn Mode", "SA"),
                E("PowerOnFpgaPreference", FpgaLoadingChoices.NoPreference),
                E("PonFpgaCurrentRequest", FpgaLoadingChoices.FastSweepEnabled),
                E("PowerOnFpgaLastRequested", FpgaLoadingChoices.FastSweepEnabled),
                B("USB Write Protect", false),
                S("Locale", "en-US"),
                new UiThemeParameter("Themes", Themes.ThreeDColor),
                new UiThemeParameter("PrintTheme", Themes.FlatColor),
            };
        }
    }

    /// <summary>The SCPI name of an application: the instrument's enum of its applications, read as that name.</summary>
    internal class ApplicationNameParameter : StringParameter, IEnumParameter
    {
        public ApplicationNameParameter(string key, string value) : base(key, value) { }

        public Type EnumType
        {
            get { return typeof(string); }
        }

        /// <summary>The applications are the catalog's, not members of a .NET enum.</summary>
        public EnumMembers Members
        {
            get { return null; }
        }

        public EnumMemberInfo GetEnumMemberInfo(object value)
        {
            return null;
        }
    }
}

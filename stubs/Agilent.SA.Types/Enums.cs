// Stand-in for the instrument framework's value types (Agilent.SA.Types). Where the project's files name one
// value two ways, both names share one value; a Description attribute gives a value its display name.
using System.Collections.Generic;
using System.ComponentModel;
using Keysight.SA.Data;

namespace Agilent.SA.Types
{
    /// <summary>Which information screen the System views show.</summary>
    public enum SystemSelections
    {
        Spectrum = 0, Off, None, Main, Standard, System, Errors, SystemError, Hardware, Internal, External, Page, LXI,
        SoftwareSupport, Firmware, Software, Diagnostics, HDWR_STATUS, DiagAlignStats, AlignStats, Applications, Fpga,
        RemoteConfig
    }

    /// <summary>The self-test result shown; the panels name each value two or three ways.</summary>
    public enum SystemSelfTestRetsSelections
    {
        None = 0, Off = 0, Disabled = 0, System = 1, Source = 1, Rfio = 2, RfioConv = 2, RFFECSelfTestRets = 3, FecConv = 3
    }

    public enum AutoAlignType
    {
        Normal = 0, Light = 1, QuickFreq = 1, Partial = 2, Off = 3, Freq = 4
    }

    public enum AutoAlignMode
    {
        RF = 0, Off = 0, NRF = 1, On = 1
    }

    public enum AlignAlertMode
    {
        Tracking = 0, TimeTemp = 0, Day = 1, TwentyFour = 1, Week = 2, SevenDays = 2, None = 3
    }

    public enum AlignTimebaseMode
    {
        Calibrated = 0, Cal = 0, User = 1
    }

    public enum AlignSourceNowType
    {
        DC = 0, User, Full
    }

    public enum AlignSourceUserType
    {
        FrequencyRange = 0, FrequencySequence
    }

    public enum FilterBand
    {
        TunedUnlock = 0, ConductedBand, RadiatedBand, ThroughBand
    }

    /// <summary>
    /// The RF preselector band lock. Band n (0-based, as the selection keys name it) is band n+1 of its group. The
    /// labels cut the band number from the name ToString gives: the names are declared in value order, and where the
    /// runtime's binary search over the values meets the second of a pair, the pair is written the other way round,
    /// so that ToString gives Band0..Band12 and LabelBand0..LabelBand3 (the radiated labels count from BAND_P18).
    /// </summary>
    public enum RFPreselBandLock
    {
        Off = 0,
        ConductedB1, Band0 = ConductedB1, Band1, ConductedB2 = Band1, Band2, ConductedB3 = Band2, ConductedB4, Band3 = ConductedB4,
        Band4, ConductedB5 = Band4, Band5, ConductedB6 = Band5, ConductedB7, Band6 = ConductedB7, Band7, ConductedB8 = Band7,
        Band8, ConductedB9 = Band8, ConductedB10, Band9 = ConductedB10, ConductedB11, Band10 = ConductedB11,
        ConductedB12, Band11 = ConductedB12, Band12, ConductedB13 = Band12,
        RadiatedB1, BAND_P18 = RadiatedB1, RadiatedB2, BAND_P8 = RadiatedB2, RadiatedB3, BAND_P6 = RadiatedB3,
        RadiatedB4, BAND_P2C11 = RadiatedB4, RadiatedB5, BAND_P1C17 = RadiatedB5, RadiatedB6, BAND_P1C5 = RadiatedB6,
        RadiatedB7, BAND_P1C2 = RadiatedB7,
        LabelBand0, ThroughB1 = LabelBand0, LabelBand1, ThroughB2 = LabelBand1, ThroughB3, LabelBand2 = ThroughB3,
        ThroughB4, LabelBand3 = ThroughB4,
        Unlocked
    }

    public enum RfPreselCalibratorType
    {
        Off = 0, DDS, NS, InternalNoise = NS
    }

    public enum FiltersTunedBand
    {
        [Description("All Bands")] AllFilters = 0, [Description("Band 0")] Filter0, [Description("Band 1")] Filter1,
        [Description("Band 2")] Filter2, [Description("Band 3")] Filter3, [Description("Band 4")] Filter4, [Description("Band 5")] Filter5
    }

    public enum RfPreselAlignRecurrence
    {
        Off = 0, Daily, NWeekly, OneOrMoreWeeks = NWeekly
    }

    public enum RfPreselAlignTask
    {
        [Description("20 Hz to 30 MHz")] AlignAt20Hz = 0, [Description("30 MHz to 3.6 GHz")] AlignAt30MHz,
        [Description("20 Hz to 3.6 GHz")] AlignAt3600MHz
    }

    public enum RfPreselDaySelection
    {
        [Description("Sunday")] AlignSunday = 0, [Description("Monday")] AlignMonday, [Description("Tuesday")] AlignTuesday,
        [Description("Wednesday")] AlignWednesday, [Description("Thursday")] AlignThursday, [Description("Friday")] AlignFriday,
        [Description("Saturday")] AlignSaturday
    }

    /// <summary>SCPI error numbers that the UI posts.</summary>
    public enum ScpiStatusNumber
    {
        SETTINGS_CONFLICT = -221,
        HARDWARE_MISSING = -241
    }

    public enum LowNoisePathLockEnum
    {
        Normal = 0, [Description("On")] LockOn, [Description("Off")] LockOff
    }

    public enum FpgaLoadingChoices
    {
        None = 0, FastSweepEnabled, TimeDomainScanEnabled, Prompt, NoPreference, IDontKnow
    }

    public static class FpgaLoadingChoicesExtensions
    {
        public static string GetGuiAbbreviation(this FpgaLoadingChoices choice)
        {
            switch (choice)
            {
                case FpgaLoadingChoices.FastSweepEnabled: return "Fast Sweep";
                case FpgaLoadingChoices.TimeDomainScanEnabled: return "TDS";
                case FpgaLoadingChoices.Prompt: return "Prompt";
                default: return choice.ToString();
            }
        }
    }

    public enum IdnResponseType
    {
        Factory = 0, Keysight, User
    }

    public enum PowerOnType
    {
        PresetMode = 0, UserPreset, LastState
    }

    public enum LxiLanSlope
    {
        Negative = 0, Positive
    }

    public enum LxiDrive
    {
        Off = 0, On, WaitOnReady
    }

    /// <summary>Screen themes, in the order the print page setup lists them.</summary>
    public enum Themes
    {
        ThreeDColor = 0, FlatColor, ThreeDMono, FlatMono
    }

    public interface IUiThemeParameter : IParameter
    {
        new Themes Value { get; set; }
    }

    public class UiThemeParameter : EnumParameter<Themes>, IUiThemeParameter
    {
        public UiThemeParameter(string key, Themes defaultValue) : base(key, defaultValue) { }
    }

    /// <summary>Names of the LXI parameters and LAN event labels.</summary>
    public static class LxiNames
    {
        public const string lxiDomainKey = "LXI Domain";
        public const string eventLogCircularKey = "LXI Event Log Circular";
        public const string eventLogStateKey = "LXI Event Log Enabled";
        public const string eventLogSizeKey = "LXI Event Log Size";
        public const string outputLanEventKey = "LXI Output LAN Events";
        public const string outputLanEnabledKey = "LXI Output LAN Enabled";
        public const string outputLanSourceKey = "LXI Output LAN Source";
        public const string outputLanSlopeKey = "LXI Output LAN Slope";
        public const string outputLanDrive = "LXI Output LAN Drive";
        public const string slopeNegative = "Neg";
        public const string slopePositive = "Pos";
        public const string driveOff = "Off";
        public const string driveOn = "On";
        public const string driveWOR = "WOR";

        /// <summary>The LAN events the instrument raises itself (their source is fixed).</summary>
        public static readonly IEnumerable<string> instrumentEvents = new[] { "LXIError" };
    }
}

// Stand-in for the instrument framework's soft-key label catalog (Agilent.SA.Application.ResourceCatalog):
// plain English labels; a two-line key label holds a line break, and {0} marks a value or line-break slot.
namespace Agilent.SA.Application.ResourceCatalog
{
    public static class SoftpanelResources
    {
        public static string Advanced { get { return "Advanced"; } }
        public static string AdvancedTitle { get { return "Advanced"; } }
        public static string Alert { get { return "Alert"; } }
        public static string AlertTitle { get { return "Alert"; } }
        public static string Align { get { return "Align"; } }
        public static string Alignments { get { return "Alignments"; } }
        public static string AlignNow { get { return "Align Now"; } }
        public static string AlignNowTitle { get { return "Align Now"; } }
        public static string All { get { return "All"; } }
        public static string AllButRF { get { return "All but RF"; } }
        public static string AllButRFPresel { get { return "All but\nRF Presel"; } }
        public static string AllButRFSupp { get { return "(no RF Presel)"; } }
        public static string AllModes { get { return "All Modes"; } }
        public static string AllSupp { get { return "(incl. RF Presel)"; } }
        public static string AutoAlign { get { return "Auto Align"; } }
        public static string AutoAlignTitle { get { return "Auto Align"; } }
        public static string BackupOrRestoreAlignData { get { return "Backup or Restore\nAlign Data..."; } }
        public static string BW { get { return "BW"; } }
        public static string Calibrated { get { return "Calibrated"; } }
        public static string CharacterizeClock { get { return "Characterize\nReference Clock"; } }
        public static string CharacterizeNoiseFloor { get { return "Characterize\nNoise Floor"; } }
        public static string CharacterizePreselector { get { return "Characterize\nPreselector"; } }
        public static string ClearErrorQueue { get { return "Clear Error\nQueue"; } }
        public static string ConfigIOTitle { get { return "I/O Config"; } }
        public static string ConfigureApplications { get { return "Configure\nApplications"; } }
        public static string CurrentIfFlatness { get { return "Current IF\nFlatness"; } }
        public static string defaultWithParen { get { return "(default)"; } }
        public static string DescriptionColumnHeader { get { return "Description"; } }
        public static string DeviceClearOnDisconnect { get { return "Device Clear\non Disconnect"; } }
        public static string Disabled { get { return "Disabled"; } }
        public static string DisabledNormal { get { return "Disabled\n(Normal)"; } }
        public static string DisablesAnalyzerGPIB { get { return "(disables analyzer GPIB)"; } }
        public static string Enabled { get { return "Enabled"; } }
        public static string Errors { get { return "Errors"; } }
        public static string ExternalMixer { get { return "External\nMixer"; } }
        public static string FECSelfTest { get { return "FEC"; } }
        public static string FECSelfTestRetsPageTitle { get { return "FEC Self Test Results"; } }
        public static string FpgaConfigurationLabel { get { return "FPGA\nConfiguration"; } }
        public static string FpgaCurrentlyLoaded { get { return "Currently Loaded"; } }
        public static string FpgaLimitedSummary { get { return "The FPGA has insufficient space to fit all the licensed capabilities. Choose the capability to load."; } }
        public static string FpgaLoad { get { return "Load FPGA"; } }
        public static string FpgaLoadExplanation { get { return "Loading the FPGA restarts the instrument application."; } }
        public static string FpgaLoadPreference { get { return "FPGA Load Preference"; } }
        public static string FpgaSelected { get { return "Selected FPGA"; } }
        public static string FpgaUnlicensedLoaded { get { return "The loaded FPGA ({0}) is not licensed. {1} can be loaded instead."; } }
        public static string FpgaUpdateUtilityLaunched { get { return "Starting FPGA update utility ..."; } }
        public static string Full { get { return "Full"; } }
        public static string GPIB { get { return "GPIB"; } }
        public static string GPIBAddress { get { return "GPIB\nAddress"; } }
        public static string GPIBController { get { return "GPIB\nController"; } }
        public static string GpibCtlTitle { get { return "GPIB Controller"; } }
        public static string GPIBTitle { get { return "GPIB"; } }
        public static string Hardware { get { return "Hardware"; } }
        public static string HiSlipServerDeviceFormat { get { return "HiSLIP Server\nhislip{0}"; } }
        public static string History { get { return "History"; } }
        public static string IdnResponseTitle { get { return "System IDN Response"; } }
        public static string IF { get { return "IF"; } }
        public static string IFTitle { get { return "IF"; } }
        public static string InputOutputSettings { get { return "Input/Output\nSettings"; } }
        public static string Intermod { get { return "Intermod"; } }
        public static string LastState { get { return "Last State"; } }
        public static string Light { get { return "Light"; } }
        public static string LoFeedthru { get { return "LO Feedthru"; } }
        public static string LXI { get { return "LXI"; } }
        public static string LxiLanResetWarning { get { return "Are you sure you want to reset the LAN parameters?"; } }
        public static string LxiLanResetWarnTitle { get { return "LAN Reset"; } }
        public static string Marker { get { return "Marker"; } }
        public static string Measurement { get { return "Measurement"; } }
        public static string Misc { get { return "Misc"; } }
        public static string Mode { get { return "Mode"; } }
        public static string ModeAndInputOutputDefaults { get { return "Mode and Input/\nOutput Defaults"; } }
        public static string NextPage { get { return "Next\nPage"; } }
        public static string None { get { return "None"; } }
        public static string NoneWithBrackets { get { return "[None]"; } }
        public static string Normal { get { return "Normal"; } }
        public static string NullingTitle { get { return "Nulling"; } }
        public static string Off { get { return "Off"; } }
        public static string OK { get { return "OK"; } }
        public static string On { get { return "On"; } }
        public static string PageTitle { get { return "Page"; } }
        public static string Partial { get { return "Partial"; } }
        public static string PowerOn { get { return "Power On"; } }
        public static string PowerOnApplication { get { return "Power On\nApplication"; } }
        public static string PowerOnTitle { get { return "Power On"; } }
        public static string PreviousPage { get { return "Previous\nPage"; } }
        public static string RBWAndIQWithParen { get { return "(RBW and IQ)"; } }
        public static string ReadOnly { get { return "Read-Only"; } }
        public static string ReadWrite { get { return "Read-Write"; } }
        public static string Receiver { get { return "Receiver"; } }
        public static string Refresh { get { return "Refresh"; } }
        public static string ResetWebPassword { get { return "Reset Web\nPassword"; } }
        public static string RestoreAlignDefaults { get { return "Restore Align\nDefaults"; } }
        public static string RestoreDefaultstitle { get { return "Restore Defaults"; } }
        public static string RestorePowerOnDefaults { get { return "Restore Power\nOn Defaults"; } }
        public static string RF { get { return "RF"; } }
        public static string RFIOSelfTest { get { return "RFIO"; } }
        public static string RFIOSelfTestRetsPageTitle { get { return "RFIO Self Test Results"; } }
        public static string RFOnly { get { return "RF Only"; } }
        public static string RFPresel { get { return "RF Presel"; } }
        public static string RFPreselector { get { return "RF\nPreselector"; } }
        public static string RFPreselSupp { get { return "(RF Presel only)"; } }
        public static string ScpiLan { get { return "SCPI LAN"; } }
        public static string ScpiLanTitle { get { return "SCPI LAN"; } }
        public static string ScpiSocketPortFormat { get { return "SCPI Socket\nPort {0}"; } }
        public static string ScpiTelnetPortFormat { get { return "SCPI Telnet\nPort {0}"; } }
        public static string SecurityTitle { get { return "Security"; } }
        public static string ServiceTitle { get { return "Service"; } }
        public static string SevenDays { get { return "7 days"; } }
        public static string SevenDaysWithBrackets { get { return "[7 days]"; } }
        public static string ShowAlignmentStatistics { get { return "Show Align\nStatistics"; } }
        public static string ShowErrorsTitle { get { return "Errors"; } }
        public static string SiclServerDeviceFormat { get { return "SICL Server\ninst{0}"; } }
        public static string Single { get { return "Single"; } }
        public static string SoftwareLicense { get { return "Software License"; } }
        public static string SoftwareSupportInformation { get { return "Software Support Information"; } }
        public static string SoftwareSupportInformationSKL { get { return "Software Support\nInformation"; } }
        public static string SortBy { get { return "Sort By"; } }
        public static string Source { get { return "Source"; } }
        public static string SourceIQAlignType { get { return "Source IQ\nAlign Type"; } }
        public static string SourceSelfTest { get { return "Source"; } }
        public static string SourceSelfTestRetsPageTitle { get { return "Source Self Test Results"; } }
        public static string Status { get { return "Status"; } }
        public static string Supplemental { get { return ""; } }
        public static string SwSupExpColumnHeader { get { return "Expiration Date"; } }
        public static string SwSupportStatusTitle { get { return "Support Status"; } }
        public static string SwSupportTitle { get { return "Software Support"; } }
        public static string System { get { return "System"; } }
        public static string SystemIdnResponse { get { return "System IDN\nResponse"; } }
        public static string SystemTitle { get { return "Show"; } }
        public static string TimeAndTemp { get { return "Time and\nTemperature"; } }
        public static string TimebaseDAC { get { return "Timebase\nDAC"; } }
        public static string TimebaseDacTitle { get { return "Timebase DAC"; } }
        public static string TimeTempWithBrackets { get { return "[Time & Temp]"; } }
        public static string Trigger { get { return "Trigger"; } }
        public static string TwentyfourHours { get { return "24 hours"; } }
        public static string TwentyFourHoursWithBrackets { get { return "[24 hours]"; } }
        public static string USB { get { return "USB"; } }
        public static string User { get { return "User"; } }
        public static string UserPreset { get { return "User Preset"; } }
        public static string VerboseScpi { get { return "Verbose\nSCPI"; } }
        public static string VfpAmptdYScale { get { return "AMPTD{0}Y Scale"; } }
        public static string VfpAnalyzerSetup { get { return "ANALYZER SETUP"; } }
        public static string VfpAttach { get { return "Attached"; } }
        public static string VfpAutoCouple { get { return "Auto{0}Couple"; } }
        public static string VfpBackSpace { get { return "Bk Sp"; } }
        public static string VfpCancel { get { return "Cancel{0}(Esc)"; } }
        public static string VfpContinue { get { return "Cont"; } }
        public static string VfpDelete { get { return "Delete"; } }
        public static string VfpEnter { get { return "Enter"; } }
        public static string VfpFile { get { return "File"; } }
        public static string VfpFloating { get { return "Floating"; } }
        public static string VfpFreqChannel { get { return "FREQ{0}Channel"; } }
        public static string VfpFullScreen { get { return "Full{0}Screen"; } }
        public static string VfpHelp { get { return "Help"; } }
        public static string VfpHideSoftkeys { get { return "Hide Softkeys"; } }
        public static string VfpInputOutput { get { return "Input/{0}Output"; } }
        public static string VfpMarkerFunction { get { return "Marker{0}Function"; } }
        public static string VfpMeas { get { return "Meas"; } }
        public static string VfpMeasSetup { get { return "Meas{0}Setup"; } }
        public static string VfpModePreset { get { return "Mode{0}Preset"; } }
        public static string VfpModeSetup { get { return "Mode{0}Setup"; } }
        public static string VfpMute { get { return "Mute"; } }
        public static string VfpNextWindow { get { return "Next{0}Window"; } }
        public static string VfpPeakSearch { get { return "Peak{0}Search"; } }
        public static string VfpPrint { get { return "Print"; } }
        public static string VfpQuickSave { get { return "Quick{0}Save"; } }
        public static string VfpRecall { get { return "Recall"; } }
        public static string VfpRestart { get { return "Restart"; } }
        public static string VfpReturn { get { return "Return"; } }
        public static string VfpSave { get { return "Save"; } }
        public static string VfpSelectSpace { get { return "Select/{0}Space"; } }
        public static string VfpSetting { get { return "Setting"; } }
        public static string VfpSoftKeys { get { return "SoftKey {0}"; } }
        public static string VfpSpanXScale { get { return "SPAN{0}X Scale"; } }
        public static string VfpSweepControl { get { return "Sweep/{0}Control"; } }
        public static string VfpTab { get { return "Tab"; } }
        public static string VfpTraceDetector { get { return "Trace/{0}Detector"; } }
        public static string VfpUserPreset { get { return "User{0}Preset"; } }
        public static string VfpUtility { get { return "UTILITY"; } }
        public static string VfpViewDisplay { get { return "View/{0}Display"; } }
        public static string VfpVolumeDown { get { return "Vol Dn"; } }
        public static string VfpVolumeUp { get { return "Vol Up"; } }
        public static string VfpZoom { get { return "Zoom"; } }
    }

    /// <summary>Display names of enum values.</summary>
    public static class EnumDisplayNames
    {
        public static string CommonNormal { get { return "Normal"; } }
        public static string LnpLockOn { get { return "On"; } }
        public static string LnpLockOff { get { return "Off"; } }
    }
}

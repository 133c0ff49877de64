// Stand-in for the instrument framework's service interfaces (Agilent.SA.InstInterfaces). The stand-in
// instrument (StandIn.Instrument) implements them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;

namespace Agilent.SA.InstInterfaces
{
    public interface ISystemApplication
    {
        string Model { get; }
        string SerialNumber { get; }
        string FirmwareLevel { get; }
        string ProcessConfigDisplayName { get; }
        bool UsesSerialNumber { get; }
        bool LxiCompliant { get; }
        bool IsFacelessInstrument { get; }
        ProductFamilyEnum ProductFamily { get; }
        string PowerOnMode { get; set; }
        IDataDictionary DataDictionary { get; }
        IEnumerable<CultureInfo> SupportedCultures { get; }
        Action UpdateVirtualFrontPanelUI { get; set; }
    }

    /// <summary>The instrument's alignments. Each runs to completion, then raises AlignmentActivityCompleted.</summary>
    public interface IAlignmentService
    {
        event EventHandler AlignmentActivityCompleted;
        object StateLock { get; }
        /// <summary>The alignment running now, or null.</summary>
        string Running { get; }
        void StoreTimebaseDacCalibratedValue(int value);
        void AlignAll();
        void AlignAllButRF();
        void AlignRF();
        void AlignIF();
        void AlignReceiver();
        void AlignSource();
        void AlignExternalMixer();
        void AlignAllButRFPresel();
        void AlignRFPresel();
        void AlignRFPreselConducted();
        void AlignRFPreselRadiated();
        void AlignRFPreselFullBand();
        void AlignADC();
        void AlignLO();
        void AlignCurrentSystemGain();
        void AlignLOPhaseNoise();
        void AlignCurrentIFFlatness();
        void AlignTDS();
        void CharacterizePreselector();
        void CharacterizeMPAdapterPreamp();
        void CharacterizeReferenceClock();
        void CharacterizeNoiseFloor();
    }

    /// <summary>Which group of settings a preset returns to their defaults.</summary>
    public enum PresetType
    {
        All = 0, AllReset, AllModes, Alignment, HardwareOnly, InputOutput, Misc, PowerOn, SettingsOnly
    }

    public interface IStateManager
    {
        void Preset(PresetType presetType);
    }

    /// <summary>An error of the error queue, or a condition of the status line.</summary>
    public class MessageOrStatusItem
    {
        public MessageOrStatusItem(string message) : this(0, message, DateTime.Now)
        {
        }

        public MessageOrStatusItem(int number, string message, DateTime time)
        {
            Number = number;
            Message = message;
            Time = time;
        }

        public int Number { get; set; }
        public string Message { get; set; }
        public DateTime Time { get; set; }
    }

    /// <summary>The instrument's messages: the error queue, advisories and the status line conditions.</summary>
    public interface IMessageService
    {
        void PostErrorMsg(ScpiStatusNumber number, string message);
        void PostErrorMsg(int number, string message);
        void PostErrorMsgGuiOnly(ScpiStatusNumber number, string message);
        void PostAdvisoryMsg(string message);
        void GetStatusLineItems(out object[] items);
        int GetStatusLineItemCount();
        /// <summary>The errors posted since the queue was last cleared, oldest first.</summary>
        MessageOrStatusItem[] GetErrorHistory();
        void ClearErrorQueue();
    }

    /// <summary>The instrument's LXI event log: one comma-separated record per event.</summary>
    public interface ILxiEventLog
    {
        string[] GetRecords();
        void Clear();
    }

    public interface IPrintService
    {
        event EventHandler BeginPrint;
        event EventHandler EndPrint;
        void PrintScreen();
        void PrintWindow();
        void PageSetup();
        void PrintWithDialog();
        void PrintDocument(System.Drawing.Printing.PrintDocument document);
    }

    public interface ISAResourceManager
    {
        string GetMessage(string key);
    }

    public interface ISAResourceManagerFactory
    {
        ISAResourceManager GetResourceManager(string name);
    }

    /// <summary>The main window (the host program registers it).</summary>
    public interface IContainerForm
    {
    }

    public interface IHostLifeCycle
    {
        bool XSARestart { get; set; }
        bool IsConfirmationMessageNeeded { get; set; }
        void Exit();
    }

    public interface IWctSTestService
    {
        void DoAllSelfTest();
        void DoRFIOSelfTest();
        void DoFECSelfTest();
        void DoMPAdapterCablesTest();
        ListValue GetSourceSelfTestResult();
        ListValue GetRFIOSelfTestResult();
        ListValue GetFECSelfTestResult();
    }

    public interface IInternalSourceCtrl
    {
        void RunSourceSelfTest();
    }

    /// <summary>The multiport adapter alignment popup.</summary>
    public interface IMPAdapterAlignPopup
    {
        System.Windows.Forms.DialogResult ShowPopup();
    }

    public interface IFrontPanelService
    {
        void InitializeActivityTime(DateTime time);
        bool Connected { get; }
        string KeyboardLayout { get; }
        bool Open();
        bool Close();
        void ReportActivity();
        DateTime GetLastActivity();
        bool SetRpgSamplePeriod(byte period);
        bool SetBacklightBrightness(byte brightness);
        bool SetBacklightEnable(bool enable);
        bool SetAlwaysReportAltInput(bool enable);
        bool SetLedsOn(byte leds);
    }

    /// <summary>The main window's keyboard input: code = (HOTKEYF modifiers &lt;&lt; 16) | virtual key.</summary>
    public interface IFrontPanelInputXA
    {
        void KeyInput(int code);
    }

    public interface IRemoteConnectionInfoManager
    {
        void SelectUnselectRemote();
        void DeleteRemote(string ip);
        void DeleteAllRemote();
        void VerifyRemote(string ip, int index);
        void InsertRemoteIp(string ip, bool select);
        RemoteConnectionInfo[] RemoteConnections { get; }
        /// <summary>The entry highlighted in the list, which the calls with no address act on (-1: none).</summary>
        int HighlightedIndex { get; set; }
        event EventHandler RemoteConnectionsChanged;
    }

    /// <summary>A remote analyzer in the list: its address, whether it is selected, and what Verify found (null: not tried).</summary>
    public class RemoteConnectionInfo
    {
        public string IpAddress { get; set; }
        public bool Selected { get; set; }
        public bool? Reachable { get; set; }
    }

    public interface IScpiServer
    {
    }

    public interface IScpiInfo
    {
        int TelnetPort { get; }
        int SocketPort { get; }
        int HiSlipDeviceNumber { get; }
    }

    public interface IScpiSession
    {
        IScpiInfo SessionInfo { get; }
    }

    public delegate void FpgaDataChangedDelegate();

    public interface IFpgaData
    {
        event FpgaDataChangedDelegate FpgaCapabilitiesAvailableChanged;
        FpgaLoadingChoices CurrentlyLoaded { get; }
        bool FpgaLicenseConflictExists { get; }
        bool FpgaFastSweepIsLicensed { get; }
        bool FpgaFastSweepIsLoaded { get; }
        bool FpgaFastSweepIsLicensedAndFpgaIsNotLoaded { get; }
        bool TimeDomainScanIsLicensed { get; }
        bool TimeDomainScanFpgaIsLoaded { get; }
        bool TimeDomainScanIsLicensedAndFpgaIsNotLoaded { get; }
        bool IsAnyFpgaLicensedButNotLoaded { get; }
        void LoadFpga();
    }

    public enum NotificationCategory
    {
        Mode
    }

    public interface IModeMeasSwitchNotifier
    {
        void AddListener(NotificationCategory category, Action listener);
        void RemoveListener(NotificationCategory category, Action listener);
        IDataDictionary ActiveMeasData { get; }
    }

    /// <summary>A list of characters: the text of a self-test result file.</summary>
    public class ListValue : List<char>
    {
        public ListValue() { }

        public ListValue(string text) : base(text ?? string.Empty) { }
    }

    #region Applications (modes)

    public enum ContainerEventType
    {
        All = 0, CurrentAppSwitched
    }

    public class ContainerEventArgs : EventArgs
    {
        public ContainerEventArgs(string applicationName)
        {
            ApplicationName = applicationName;
        }

        public string ApplicationName { get; private set; }
    }

    public interface IApplicationContainerEvents
    {
        void OnApplicationLoaded(object sender, ContainerEventArgs e);
        void OnApplicationRemoved(object sender, ContainerEventArgs e);
        void PreApplicationSwitched(object sender, ContainerEventArgs e);
        void PostApplicationSwitched(object sender, ContainerEventArgs e);
    }

    public interface IDataContainer
    {
        IDataDictionary DataDictionary { get; }
    }

    public interface IMeasurement : IDataContainer
    {
        void Pause();
        void Resume();
    }

    public interface IApplication
    {
        IMeasurement CurrentMeasurement { get; }
        event EventHandler MeasurementSwappedEvent;
    }

    public interface IHostedApplication
    {
        string Name { get; }
        int HelpContext { get; }
    }

    public class DisabledInfo
    {
        public int ScpiNumber { get; set; }
        public string Message { get; set; }
    }

    public interface IApplicationInfo
    {
        string Name { get; }
        string Title { get; }
        bool BuiltIn { get; }
        bool Enabled { get; }
        int HelpContext { get; }
        string ExternalModule { get; }
        bool InstrumentControl { get; }
        string ScpiName { get; }
        string ScpiLongName { get; }
        bool HasScpiName(string name);
        DisabledInfo DisabledInfo { get; }
        int ApplicationID { get; }
        long EstimatedMemoryGrowth { get; }
        StringCollection DependentApps { get; }
    }

    public interface IApplicationContainer
    {
        SortedList<int, IApplicationInfo> SortedCatalog { get; }
        IApplicationInfo CurrentApplicationInfo { get; }
        object CurrentApplication { get; }
        IHostedApplication GetApplication(string name);
        bool IsPreloaded(string name);
        bool HasEnoughMemoryToLoadApp(string name);
        void LoadApplication(string name);
        void Advise(IApplicationContainerEvents sink, ContainerEventType type);
        void UnAdvise(IApplicationContainerEvents sink, ContainerEventType type);
    }

    public static class PreloadConfigConsts
    {
        public const float MEMORY_THRESHOLD_WARNING_RATE = 0.9f;
    }

    public interface IApplicationPreloadConfig
    {
        Dictionary<string, IApplicationInfo> InstalledAndLicensedInternalApps { get; }
        List<string> OrderedLicensedApps { get; }
        List<string> PreloadApps { get; }
        string PowerOnMode { get; }
        event EventHandler PowerOnModeChanged;
        event EventHandler AppSelectionOverflowValueChanged;
        bool SelectionOverflow { get; set; }
        long GetVirtualMemoryUpperLimit();
        long GetVirtualMemoryUpperLimitForSpeed();
        long GetTotalVirtualMemoryEstimate(List<string> apps);
        void WriteToRegistry();
    }

    public interface IApplicationView
    {
        object ActiveMeasurementView { get; }
    }

    public interface IApplicationViewHelpContext
    {
        int RestartHelpContext { get; }
        int SingleHelpContext { get; }
        int ContinuousHelpContext { get; }
        int QuickSaveHelpContext { get; }
        int ModePresetHelpContext { get; }
    }

    public interface IMeasurementViewHelpContext
    {
        int AutoCoupleHelpContext { get; }
    }

    #endregion
}

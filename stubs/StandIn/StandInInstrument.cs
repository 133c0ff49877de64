// The stand-in instrument: one parameter store, the platform database and the instrument's services,
// registered with InstrumentServiceProvider as the instrument's host program does.
// Its store also holds the RF preselector filter characterization ("Filter Characterize").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Instrument.Shared.Utils;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;

namespace StandIn
{
    public sealed class StandInInstrument
    {
        private static StandInInstrument _current;
        private readonly DateTime _started = DateTime.Now;
        private readonly SortedDictionary<string, int> _alignmentCounts = new SortedDictionary<string, int>();

        private StandInInstrument(Settings settings)
        {
            Settings = settings;
            Data = new DataDictionary();
            foreach (IParameter p in ParameterTable.Create())
            {
                Data.Add(p.Key, p);
            }
            Parameter("Multiport Adapter Ready").Value = settings.Flag("MultiportAdapterReady");
            PlatformDatabase = new Hashtable();
            foreach (KeyValuePair<string, string> e in settings.WithPrefix("Platform."))
            {
                bool b;
                PlatformDatabase[e.Key] = bool.TryParse(e.Value, out b) ? (object)b : e.Value;
            }
            // Rows of "low high" bandwidths (Hz), separated by ';'.
            PlatformDatabase["WBDIF Shifted IF BW Range"] = Array.ConvertAll(settings.Get("Platform.WBDIF Shifted IF BW Range", string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries),
                row => Array.ConvertAll(row.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), v => double.Parse(v, CultureInfo.InvariantCulture)));
            Data.Add("PlatformDatabase", PlatformDatabase);
            Data.Add("Filter Characterize", new HppCclUtil.Delegate(CharacterizeFilter));
            Fpga = new FpgaData(this);
        }

        /// <summary>The running instrument; started with the default settings when nothing started one.</summary>
        public static StandInInstrument Current
        {
            get { return _current ?? Start(); }
        }

        /// <summary>Starts the instrument from a settings file (default: Settings.DefaultPath) and registers its services.</summary>
        public static StandInInstrument Start(string settingsPath = null)
        {
            return Start(Settings.Load(settingsPath ?? Settings.DefaultPath));
        }

        public static StandInInstrument Start(Settings settings)
        {
            InstrumentServiceProvider.Clear();
            _current = new StandInInstrument(settings);
            _current.RegisterServices();
            return _current;
        }

        public Settings Settings { get; private set; }

        /// <summary>The one store of the instrument's parameters and data.</summary>
        public DataDictionary Data { get; private set; }

        public Hashtable PlatformDatabase { get; private set; }

        public FpgaData Fpga { get; private set; }

        public MessageService Messages { get; private set; }

        public AlignmentService Alignments { get; private set; }

        public LxiEventLog LxiEventLog { get; private set; }

        public LanSettings Lan { get; private set; }
        public ApplicationContainer Applications { get; private set; }

        public ApplicationPreloadConfig PreloadConfig { get; private set; }

        public HostLifeCycle LifeCycle { get; private set; }

        public string Model
        {
            get { return Settings.Get("Model", string.Empty); }
        }

        public ProductFamilyEnum ProductFamily
        {
            get { return (ProductFamilyEnum)Enum.Parse(typeof(ProductFamilyEnum), Settings.Get("ProductFamily", "X_Series")); }
        }

        public bool Flag(string name)
        {
            return Settings.Flag(name);
        }

        public IParameter Parameter(string name)
        {
            return Data[name] as IParameter;
        }

        /// <summary>Counts an alignment that ran, for the alignment statistics.</summary>
        public void CountAlignment(string name)
        {
            lock (_alignmentCounts)
            {
                int n;
                _alignmentCounts.TryGetValue(name, out n);
                _alignmentCounts[name] = n + 1;
            }
        }

        /// <summary>Characterizes the RF preselector filter band that "Rf Presel Tuning Band" selects.</summary>
        private void CharacterizeFilter()
        {
            Alignments.Run("Characterize RF Presel " + Parameter("Rf Presel Tuning Band").FormattedValue);
        }

        /// <summary>Rows of (alignment, times run).</summary>
        public IEnumerable<KeyValuePair<string, string>> AlignmentStatistics()
        {
            lock (_alignmentCounts)
            {
                List<KeyValuePair<string, string>> rows = new List<KeyValuePair<string, string>>();
                foreach (KeyValuePair<string, int> c in _alignmentCounts)
                {
                    rows.Add(new KeyValuePair<string, string>(c.Key, c.Value.ToString(CultureInfo.InvariantCulture)));
                }
                return rows;
            }
        }

        /// <summary>Rows of (statistic, value): the settings' "Statistic" lines, then the time since start.</summary>
        public IEnumerable<KeyValuePair<string, string>> HardwareStatistics()
        {
            foreach (string line in Settings.All("Statistic"))
            {
                string[] parts = line.Split('|');
                yield return new KeyValuePair<string, string>(parts[0].Trim(), parts.Length > 1 ? parts[1].Trim() : string.Empty);
            }
            TimeSpan up = DateTime.Now - _started;
            yield return new KeyValuePair<string, string>("Up Time", ((int)up.TotalHours).ToString(CultureInfo.InvariantCulture) + " h " + up.Minutes + " min");
        }

        public void Register<T>(object service)
        {
            InstrumentServiceProvider.AddService(typeof(T), service);
        }

        private void RegisterServices()
        {
            SystemApplication app = new SystemApplication(this);
            Messages = new MessageService();
            LxiEventLog = new LxiEventLog(this);
            Register<IMessageService>(Messages);
            Register<ILxiEventLog>(LxiEventLog);
            foreach (string condition in Settings.All("Condition"))
            {
                Messages.SetCondition(condition, true);
            }
            Alignments = new AlignmentService(this);
            Register<IAlignmentService>(Alignments);
            Register<IMPAdapterAlignPopup>(new MPAdapterAlignPopup());
            Register<IStateManager>(new StateManager(this));
            Register<ISAResourceManagerFactory>(new ResourceManagerFactory());
            LxiEventLog.Record("Status", "LANStatus", "Rise", "Instrument");
            Register<ISystemDataService>(new SystemDataService(this));
            Register<ISystemApplication>(app);
            Register<IxSAConfiguration>(app);
            SelfTestService selfTests = new SelfTestService(this);
            Register<IWctSTestService>(selfTests);
            Register<IInternalSourceCtrl>(selfTests);
            Lan = new LanSettings(Settings);
            Register<Keysight.Ccl.Api.Lxi.ILanSettings>(Lan);
            ScpiServer scpi = new ScpiServer(Settings);
            Register<IScpiServer>(scpi);
            Register<IRemoteConnectionInfoManager>(new RemoteConnectionManager(scpi));
            Register<IStateManager>(new StateManager(this));
            Register<ISAResourceManagerFactory>(new ResourceManagerFactory());
            Applications = new ApplicationContainer(this);
            PreloadConfig = new ApplicationPreloadConfig(this, Applications);
            LifeCycle = new HostLifeCycle();
            Register<IApplicationContainer>(Applications);
            Register<IModeMeasSwitchNotifier>(Applications);
            Register<IApplicationPreloadConfig>(PreloadConfig);
            Register<IHostLifeCycle>(LifeCycle);
            if (Settings["FpgaImages"] != null)
            {
                Register<IFpgaData>(Fpga);
            }
        }

        private class SystemDataService : ISystemDataService
        {
            private readonly StandInInstrument _instrument;

            public SystemDataService(StandInInstrument instrument)
            {
                _instrument = instrument;
            }

            public IDataObject this[string key]
            {
                get { return _instrument.Data[key] as IDataObject; }
            }

            public IDataDictionary DataDictionary
            {
                get { return _instrument.Data; }
            }
        }

        private class SystemApplication : ISystemApplication, IxSAConfiguration
        {
            private readonly StandInInstrument _instrument;

            public SystemApplication(StandInInstrument instrument)
            {
                _instrument = instrument;
            }

            private Settings S
            {
                get { return _instrument.Settings; }
            }

            public string Model { get { return _instrument.Model; } }
            public string SerialNumber { get { return S.Get("SerialNumber", string.Empty); } }
            public string FirmwareLevel { get { return S.Get("FirmwareLevel", string.Empty); } }
            public string ProcessConfigDisplayName { get { return S.Get("ProcessConfigDisplayName", string.Empty); } }
            public bool UsesSerialNumber { get { return S.Flag("UsesSerialNumber"); } }
            public bool LxiCompliant { get { return S.Flag("LxiCompliant"); } }
            public bool IsFacelessInstrument { get { return S.Flag("FacelessInstrument"); } }
            public ProductFamilyEnum ProductFamily { get { return _instrument.ProductFamily; } }
            public IDataDictionary DataDictionary { get { return _instrument.Data; } }
            public Action UpdateVirtualFrontPanelUI { get; set; }
            public bool AllowMultiInstance { get { return S.Flag("AllowMultiInstance"); } }
            public bool IsStandaloneApp { get { return S.Flag("StandaloneApp"); } }
            public ProductFamilyEnum CurrentFamilyConfigName { get { return _instrument.ProductFamily; } }

            public string PowerOnMode
            {
                get { return Convert.ToString(((IParameter)_instrument.Data["PowerOn Mode"]).Value, CultureInfo.InvariantCulture); }
                set { ((IParameter)_instrument.Data["PowerOn Mode"]).Value = value; }
            }

            public IEnumerable<CultureInfo> SupportedCultures
            {
                get
                {
                    foreach (string name in S.Get("SupportedCultures", "en-US").Split(','))
                    {
                        yield return new CultureInfo(name.Trim());
                    }
                }
            }
        }
    }

    /// <summary>
    /// The FPGA images the instrument has (the setting FpgaImages, the first one loaded): a request may name only
    /// these; a new "PowerOnFpgaLastRequested" starts the FPGA update, which is recorded.
    /// </summary>
    public class FpgaData : IFpgaData
    {
        private readonly StandInInstrument _instrument;

        public FpgaData(StandInInstrument instrument)
        {
            _instrument = instrument;
            List<FpgaLoadingChoices> images = new List<FpgaLoadingChoices>();
            foreach (string name in instrument.Settings.Get("FpgaImages", string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                images.Add((FpgaLoadingChoices)Enum.Parse(typeof(FpgaLoadingChoices), name.Trim()));
            }
            CurrentlyLoaded = images.Count > 0 ? images[0] : FpgaLoadingChoices.None;
            foreach (EnumMemberInfo member in ((IEnumParameter)instrument.Parameter("PonFpgaCurrentRequest")).Members.GetEnumMemberInfo())
            {
                member.Enabled = images.Contains((FpgaLoadingChoices)member.EnumValue);
            }
            IParameter requested = instrument.Parameter("PowerOnFpgaLastRequested");
            requested.AfterValueChanged += (s, e) => UpdatesStarted.Add((FpgaLoadingChoices)requested.Value);
        }

        /// <summary>The images the FPGA update was started for.</summary>
        public List<FpgaLoadingChoices> UpdatesStarted { get; } = new List<FpgaLoadingChoices>();

        public event FpgaDataChangedDelegate FpgaCapabilitiesAvailableChanged;

        public FpgaLoadingChoices CurrentlyLoaded { get; set; }

        public bool FpgaFastSweepIsLicensed { get { return false; } }
        public bool TimeDomainScanIsLicensed { get { return false; } }
        public bool FpgaFastSweepIsLoaded { get { return CurrentlyLoaded == FpgaLoadingChoices.FastSweepEnabled; } }
        public bool TimeDomainScanFpgaIsLoaded { get { return CurrentlyLoaded == FpgaLoadingChoices.TimeDomainScanEnabled; } }
        public bool FpgaFastSweepIsLicensedAndFpgaIsNotLoaded { get { return FpgaFastSweepIsLicensed && !FpgaFastSweepIsLoaded; } }
        public bool TimeDomainScanIsLicensedAndFpgaIsNotLoaded { get { return TimeDomainScanIsLicensed && !TimeDomainScanFpgaIsLoaded; } }
        public bool FpgaLicenseConflictExists { get { return FpgaFastSweepIsLicensed && TimeDomainScanIsLicensed; } }
        public bool IsAnyFpgaLicensedButNotLoaded { get { return FpgaFastSweepIsLicensedAndFpgaIsNotLoaded || TimeDomainScanIsLicensedAndFpgaIsNotLoaded; } }

        public void LoadFpga()
        {
            IParameter request = _instrument.Parameter("PonFpgaCurrentRequest");
            CurrentlyLoaded = (FpgaLoadingChoices)request.Value;
            UpdatesStarted.Add(CurrentlyLoaded);
            FpgaCapabilitiesAvailableChanged?.Invoke();
        }
    }
}

using System;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.Controls;
using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using StandIn;

namespace SystemPanelsHost
{
    /// <summary>
    /// Wires the main window to the stand-in instrument as the instrument's host program does:
    /// the soft panel container gets the instrument's data, the front-panel keys reach the menus,
    /// and the information views follow "Select System".
    /// </summary>
    internal sealed class Startup
    {
        private Startup(StandInInstrument instrument)
        {
            Instrument = instrument;
            MainForm = new IACMainForm();
            MainForm.CurrentAppView = new MeasurementView();
            Container.DataDictionary = instrument.Data;
            SysPanelsProvider.Instance.PanelContainer = Container;
            instrument.Register<IContainerForm>(MainForm);
            Keys = new FrontPanelKeys(this);
            instrument.Register<Agilent.SA.Web.IFrontPanel>(Keys);
            Views = new SystemViews(MainForm);
            Printer = new Agilent.SA.Printing.PrintService(MainForm);
            instrument.Register<IPrintService>(Printer);
            KeyRecorder = new KeyRecorderService();
            instrument.Register<IKeyRecorderService>(KeyRecorder);
            ((IBooleanParameter)instrument.Parameter("KeyRecorderState")).AfterValueChanged += OnKeyRecorderStateChanged;
            MainForm.Disposed += (s, e) => { if (KeyRecorder.Enabled) KeyRecorder.StopRecorder(); };
            instrument.Register<Agilent.SA.Web.IHelpDiagnostics>(new HelpDiagnostics());
            FrontPanels = new FrontPanels(this);
            LxiEventLogEvents.ClearEventLog += OnClearLxiEventLog;
            MainForm.Disposed += (s, e) => LxiEventLogEvents.ClearEventLog -= OnClearLxiEventLog;
        }

        /// <summary>The event log panel's Clear empties the instrument's LXI event log.</summary>
        private void OnClearLxiEventLog(object sender, EventArgs e)
        {
            Instrument.LxiEventLog.Clear();
        }

        /// <summary>"KeyRecorderState" starts and stops the key recorder.</summary>
        private void OnKeyRecorderStateChanged(object sender, EventArgs e)
        {
            if (((IBooleanParameter)sender).Value)
            {
                KeyRecorder.StartRecorder();
            }
            else
            {
                KeyRecorder.StopRecorder();
            }
        }

        /// <summary>Starts the instrument from a settings file (null: the default one) and builds the main window.</summary>
        public static Startup Start(string settingsPath)
        {
            // The outside programs the menus start by name are found in the tools folder: notepad,
            // and in tools/editor the same editor as "Notepad" (names here differ in case).
            string tools = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tools");
            string path = Environment.GetEnvironmentVariable("PATH") ?? string.Empty;
            if (!path.Contains(tools))
            {
                Environment.SetEnvironmentVariable("PATH", tools + System.IO.Path.PathSeparator + System.IO.Path.Combine(tools, "editor") + System.IO.Path.PathSeparator + path);
            }
            return new Startup(StandInInstrument.Start(settingsPath));
        }

        public StandInInstrument Instrument { get; private set; }
        public IACMainForm MainForm { get; private set; }
        public FrontPanelKeys Keys { get; private set; }
        public SystemViews Views { get; private set; }
        public IPrintService Printer { get; private set; }
        public KeyRecorderService KeyRecorder { get; private set; }
        public FrontPanels FrontPanels { get; private set; }

        public SoftPanelContainer Container
        {
            get { return MainForm.ActivePanelContainer; }
        }
    }

    /// <summary>
    /// The application's measurement view: the stand-in shows the mode's name, in the colours of the "Themes" theme;
    /// it is its own application view and answers the help ids of the hardkeys the application handles.
    /// </summary>
    internal sealed class MeasurementView : MeasurementViewContainer, IApplicationView, IApplicationViewHelpContext, IMeasurementViewHelpContext
    {
        private readonly IParameter _theme = StandInInstrument.Current.Parameter("Themes");

        public MeasurementView()
        {
            Label label = new Label();
            label.Text = "Spectrum Analyzer - Swept SA";
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(10, 10);
            Controls.Add(label);
            ShowTheme();
            _theme.AfterValueChanged += OnThemeChanged;
            Disposed += (s, e) => _theme.AfterValueChanged -= OnThemeChanged;
        }

        public object ActiveMeasurementView { get { return this; } }
        public int RestartHelpContext { get { return 1001; } }
        public int SingleHelpContext { get { return 1002; } }
        public int ContinuousHelpContext { get { return 1003; } }
        public int QuickSaveHelpContext { get { return 1004; } }
        public int ModePresetHelpContext { get { return 1005; } }
        public int AutoCoupleHelpContext { get { return 1006; } }

        private void OnThemeChanged(object sender, EventArgs e)
        {
            this.SafeBeginInvoke(ShowTheme);
        }

        /// <summary>Colour themes: yellow on black; monochrome themes: black on white.</summary>
        private void ShowTheme()
        {
            bool mono = (Agilent.SA.Types.Themes)_theme.Value >= Agilent.SA.Types.Themes.ThreeDMono;
            BackColor = mono ? System.Drawing.Color.White : System.Drawing.Color.Black;
            Controls[0].ForeColor = mono ? System.Drawing.Color.Black : System.Drawing.Color.Yellow;
        }
    }
}

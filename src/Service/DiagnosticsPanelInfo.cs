/*
 * Builds the diagnostics soft-key menu and routes its keys to hardware statistics, external test
 * programs, sub-panels and a multiport adapter cable test. The constructor creates every key in
 * Initialize, then adjusts visibility from account checks. For product families with the BPCX
 * attribute it also starts a file watcher that shows or hides the quick test key as that
 * executable appears or disappears. The multiport adapter key follows a boolean system parameter:
 * ConnectEvents subscribes to it and applies its current value at once, and DisconnectEvents
 * unsubscribes. Handlers that run off the UI thread post key changes back through the parent
 * control, and Dispose releases the watcher under the same family test used to create it.
 */
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Agilent.SA.IACUI.Service
{
    /// <summary>
    /// Gives access to the Advanced Soft Panel.
    /// </summary>
    internal sealed class DiagnosticsPanelInfo : SoftPanelInfo
    {
        #region Private Member Variables

        /// <summary>
        /// Fixed location of the quick test executable; the constructor, Initialize and the watcher
        /// callback all test for a file at this exact path, and the watcher derives its folder from
        /// it.
        /// </summary>
        private const string QUICK_TEST_FILEPATH = @"C:\Program Files\Agilent\EXTQuickTest\EXTQuickTest.exe";
        /// <summary>
        /// Created only when the product family has the BPCX attribute and the executable exists at
        /// construction; otherwise it stays null and disposeQuickTestWatcher skips it.
        /// </summary>
        private System.IO.FileSystemWatcher _quickTestWatcher ;
        /// <summary>
        /// Fetched on each cable test press and read again by the thread-pool thread that runs the
        /// test.
        /// </summary>
        private IWctSTestService _wctSetTestService;
        /// <summary>
        /// Looked up at the end of the constructor; ConnectEvents subscribes to it and the
        /// visibility callback reads its Value.
        /// </summary>
        private IBooleanParameter _mpAdapterReady;
        private IImmediateActionSoftKeyInfo _fpTestKey;
        private IBranchSoftKeyInfo _advDiagKey;
        private IImmediateActionSoftKeyInfo _showHwStatsKey;
        private IBranchSoftKeyInfo _selfTestKey;
        private IImmediateActionSoftKeyInfo _mpaCableTestKey;
        private IImmediateActionSoftKeyInfo _quickTestKey;
        private IBranchSoftKeyInfo _keyTester;
        #endregion

        #region Public Constructor
        /// <summary>
        /// Constructor for DiagnosticsPanelInfo, sets up the initial categories and soft keys and the Ultility
        /// panels associated with them.
        /// </summary>
        /// <param name="data"> DataDictionary is passed in </param>
        public DiagnosticsPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();

            // Same BPCX family test that Initialize and onQuickTestChanged use for the quick test
            // key and Dispose uses for cleanup.
            if (Keysight.SA.InstConfInterfaces.ProductNames.ProductFamilyHasAttribute((Keysight.SA.InstConfInterfaces.ProductFamilies)LicenseUtil.InstrumentProductFamily, Keysight.SA.InstConfInterfaces.XFamilyMarket.BPCX))
            {
                InitialiseQuickTestWatcher();
            }
            // Hides the Advanced key unless one of the two account checks passes, overriding the
            // license-based value Initialize set; OnAdvancedClick still demands a login
            // afterwards.
            if (!Account.IsAgilent && !Account.Authorize)
                _advDiagKey.Visible = false;

            // Overrides the license-based value set in Initialize, so the front panel test key
            // ends up hidden in every case.
            _fpTestKey.Visible = false;

            ISystemDataService systemService =
                InstrumentServiceProvider.GetService<ISystemDataService>();
            // The as cast yields null if the entry is missing or is not a boolean parameter.
            _mpAdapterReady = systemService["Multiport Adapter Ready"] as IBooleanParameter;
        }
        /// <summary>
        /// Watches the folder of the quick test executable so its key can track the file being
        /// added, removed or renamed; nothing is watched if the file is absent at construction.
        /// </summary>
        void InitialiseQuickTestWatcher()
        {
            var filePath = QUICK_TEST_FILEPATH;

            if (System.IO.File.Exists(filePath))
            {
                if (_quickTestWatcher == null)
                {
                    _quickTestWatcher = new System.IO.FileSystemWatcher();
                }

                // Cuts at the last backslash to keep only the folder, so a path of the form
                // folder\file.exe gives folder.
                _quickTestWatcher.Path = filePath.Substring(0, filePath.LastIndexOf('\\'));
                _quickTestWatcher.NotifyFilter = System.IO.NotifyFilters.FileName
                    | System.IO.NotifyFilters.LastWrite
                    | System.IO.NotifyFilters.CreationTime;

                // Limits events to the executable itself, so other files in the same folder do not
                // trigger a visibility check.
                _quickTestWatcher.Filter = "EXTQuickTest.exe";
                
                _quickTestWatcher.Created += onQuickTestChanged;
                _quickTestWatcher.Deleted += onQuickTestChanged;
                _quickTestWatcher.Renamed += onQuickTestChanged;

                // Watching starts here, after the handlers are attached; no events are raised
                // before this.
                _quickTestWatcher.EnableRaisingEvents = true;
            }
        }
        /// <summary>
        /// Runs on a file system watcher thread, so the key update is posted to the UI thread. The
        /// test repeats the one in Initialize so the key follows the file appearing or
        /// disappearing.
        /// </summary>
        void onQuickTestChanged(object sender, EventArgs e)
        {
            ControlsHelper.SafeBeginInvoke(ParentControl, new MethodInvoker(delegate()
            {
                if (Keysight.SA.InstConfInterfaces.ProductNames.ProductFamilyHasAttribute((Keysight.SA.InstConfInterfaces.ProductFamilies)LicenseUtil.InstrumentProductFamily, Keysight.SA.InstConfInterfaces.XFamilyMarket.BPCX) && System.IO.File.Exists(QUICK_TEST_FILEPATH))
                {
                    // Even with the file present, the key shows only if launching programs is
                    // permitted, as in Initialize.
                    _quickTestKey.Visible = LicenseUtil.IsLaunchingProgramsAllowed;
                }
                else
                {
                    _quickTestKey.Visible = false;
                }
            }));
        }
        /// <summary>
        /// Reverses InitialiseQuickTestWatcher: events are stopped first, then handlers detached
        /// and the watcher released; does nothing when no watcher was created.
        /// </summary>
        void disposeQuickTestWatcher()
        {
            if (_quickTestWatcher != null)
            {
                _quickTestWatcher.EnableRaisingEvents = false;
                _quickTestWatcher.Created -= onQuickTestChanged;
                _quickTestWatcher.Deleted -= onQuickTestChanged;
                _quickTestWatcher.Renamed -= onQuickTestChanged;
                _quickTestWatcher.Dispose();
            }
        }
        #endregion

        #region Private Methods
        private void Initialize()
        {
            Title = "Diagnostics";
            Name = typeof(AdvancedPanelInfo).Name;
            HelpContext = 2445;

            // Each key comes from the factory given its still-unset field, is then configured and
            // registered with Add.
            _showHwStatsKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_showHwStatsKey);
            _showHwStatsKey.Name = "_showHwStatsKey";
            _showHwStatsKey.ButtonStyle = ImmediateActionStyle.ImmediateActionTwoLine;
            _showHwStatsKey.LabelText1 = "Show Hdwr";
            _showHwStatsKey.LabelText2 = "Statistics";
            _showHwStatsKey.HelpContext = 2446;
            // Pressing it sets the selected system to hardware status.
            _showHwStatsKey.Click = OnShowHdwrStatsClick;
            Add(_showHwStatsKey);

            _fpTestKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_fpTestKey);
            _fpTestKey.Name = "_fpTestKey";
            _fpTestKey.ButtonStyle = ImmediateActionStyle.ImmediateActionTwoLine;
            _fpTestKey.LabelText1 = "Front Panel";
            _fpTestKey.LabelText2 = "Test...";
            _fpTestKey.Click = OnFPTestClick;
            // Disk access and program launching must both be allowed, though the constructor later
            // sets this to false regardless.
            _fpTestKey.Visible = (LicenseUtil.IsDiskAccessAllowed && LicenseUtil.IsLaunchingProgramsAllowed);
            Add(_fpTestKey);

            _advDiagKey = SoftKeyInfoFactory.CreateInstance<IBranchSoftKeyInfo>(_advDiagKey);
            _advDiagKey.Name = "_advDiagKey";
            _advDiagKey.ButtonStyle = BranchStyle.BranchButton;
            _advDiagKey.LabelText1 = "Advanced";
            _advDiagKey.Click = OnAdvancedClick;
            _advDiagKey.HelpContext = 3498;
            // Needs both permissions; the constructor may hide it further after the account
            // checks.
            _advDiagKey.Visible = LicenseUtil.IsLaunchingProgramsAllowed && LicenseUtil.IsDiskAccessAllowed;
            Add(_advDiagKey);

            _selfTestKey = SoftKeyInfoFactory.CreateInstance<IBranchSoftKeyInfo>(_selfTestKey);
            _selfTestKey.Name = "_selfTestKey";
            _selfTestKey.ButtonStyle = BranchStyle.BranchButton;
            _selfTestKey.LabelText1 = "Self Test";
            _selfTestKey.Click = OnSelfTest;
            // Shown when any of the three platform database flags is set; SafeGet supplies false
            // for each missing flag.
            _selfTestKey.Visible = IoUtils.SystemPlatformDatabase.SafeGet("SelfTestAllAvailable", false) ||
                IoUtils.SystemPlatformDatabase.SafeGet("RFIOSelfTestAvailable", false) ||
                IoUtils.SystemPlatformDatabase.SafeGet("FecTestAvailable", false);
            _selfTestKey.HelpContext = 50000;
            Add(_selfTestKey);

            _mpaCableTestKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_mpaCableTestKey);
            _mpaCableTestKey.Name = "_mpaCableTestKey";
            _mpaCableTestKey.ButtonStyle = ImmediateActionStyle.ImmediateActionThreeLine;
            _mpaCableTestKey.LabelText1 = "Multiport";
            _mpaCableTestKey.LabelText2 = "Adapter";
            _mpaCableTestKey.LabelText3 = "Cables Test";
            _mpaCableTestKey.Click = OnMPAdapterCablesTest;
            _mpaCableTestKey.UserEnabled = true;
            // Starts hidden; OnMPAdapterReadyValueChanged decides visibility once ConnectEvents
            // runs.
            _mpaCableTestKey.Visible = false;
            _mpaCableTestKey.HelpContext = 50018;
            Add(_mpaCableTestKey);


            // With the local flag false, the FP State Logger key is created only when the registry
            // enables state logging; otherwise _keyTester stays null.
            bool devOptionsAreVisible = false;
            if (devOptionsAreVisible || FpStateLogEnabled)
            {
                _keyTester = SoftKeyInfoFactory.CreateInstance<IBranchSoftKeyInfo>(_keyTester);
                _keyTester.ButtonStyle = BranchStyle.BranchButtonOneLine;
                _keyTester.Enabled = true;
                _keyTester.HelpContext = -1;
                _keyTester.KeyState = SoftKeyStates.AllUp;
                _keyTester.Name = "_keyTester";
                _keyTester.UserEnabled = false;
                _keyTester.Visible = LicenseUtil.IsLaunchingProgramsAllowed && LicenseUtil.IsDiskAccessAllowed;
                _keyTester.LabelText1 = "FP State";
                _keyTester.LabelText2 = "Logger";
                // Pressing this branch key opens the key log test panel.
                _keyTester.BranchContext = new SoftPanelActivationInfo(typeof(KeyLogTestPanelInfo));
                Add(_keyTester);
            }

            _quickTestKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_quickTestKey);
            _quickTestKey.Name = "_quickTestKey";
            _quickTestKey.ButtonStyle = ImmediateActionStyle.ImmediateActionOneLine;
            _quickTestKey.LabelText1 = "Quick Test...";
            _quickTestKey.Click = OnQuickTest;
            _quickTestKey.UserEnabled = true;
            // Same test as onQuickTestChanged: BPCX family and the executable present, then
            // governed by the program-launch permission.
            if (Keysight.SA.InstConfInterfaces.ProductNames.ProductFamilyHasAttribute((Keysight.SA.InstConfInterfaces.ProductFamilies)LicenseUtil.InstrumentProductFamily, Keysight.SA.InstConfInterfaces.XFamilyMarket.BPCX) && System.IO.File.Exists(QUICK_TEST_FILEPATH))
            {
                _quickTestKey.Visible = LicenseUtil.IsLaunchingProgramsAllowed;
                
            }
            else
            {
                _quickTestKey.Visible = false;
            }
            _quickTestKey.HelpContext = 50019;
            Add(_quickTestKey);
        }



        // Check For State Logging:

        static private bool FpStateLogEnabled
        {
            get
            {
                // Starts at 0, which is also passed to the lookup as its fallback, so a missing
                // value reads as disabled.
                int fpStateLogEnabled = 0;
                Xsa.InstConfiguration.RegHelper.TryGetKeyValue(Xsa.InstConfiguration.RegistryKeys.HKEY_LOCAL_MACHINE, "FrontPanelStateLogger", out fpStateLogEnabled, fpStateLogEnabled);
                // Only an exact value of 1 enables logging; 0, 2 or any other number leaves it
                // off.
                if (fpStateLogEnabled != 1) { return false; }
                return true;
            }
        }

        // Here are the various event handlers.  Most are very simple.

        static private void OnShowHdwrStatsClick(object sender, EventArgs e)
        {

            ISystemDataService systemService =
                InstrumentServiceProvider.GetService<ISystemDataService>();
            // Null when the entry is absent or is not an enum parameter, in which case the press
            // does nothing.
            IEnumParameter systemSelect = systemService["Select System"] as IEnumParameter;

            if (systemSelect != null)
            {
                systemSelect.Value = Agilent.SA.Types.SystemSelections.HDWR_STATUS;
            }

        }

        static private void OnFPTestClick(object sender, EventArgs e)
        {
            // Run the utility

            ProcessProvider.Instance.ShowFPTestProcess();

        }

        void OnAdvancedClick(object sender, EventArgs e)
        {
            // Ignores presses while the key is hidden, for example after the constructor's account
            // check hid it.
            if (!_advDiagKey.Visible)
            {
                return;
            }

            // A login is requested on every press before the advanced panel opens; without
            // authorization the panel stays as it is.
            if (Account.AuthorizeWithLogin)
            {
                if (ParentControl != null)
                {
                    SoftPanelContainer parentContainer = ParentControl as SoftPanelContainer;
                    // Switches the container to the advanced diagnostics panel; nothing happens if
                    // the parent is not a SoftPanelContainer.
                    if (parentContainer != null) { parentContainer.SetContext(new SoftPanelActivationInfo(typeof(AdvDiagPanelInfo))); };
                }
            }

        }

        /// <summary>
        /// Runs on whatever thread raises ValueChanged, and also directly from ConnectEvents to
        /// apply the current state.
        /// </summary>
        void OnMPAdapterReadyValueChanged(object sender, EventArgs e)
        {
            // Read before posting to the UI thread; the key shows only when the adapter is ready
            // and the platform database reports the cable test as available.
            bool mpaCableTestAvailable = (bool)IoUtils.SystemPlatformDatabase["MPAdapterCablesTestAvailable"];
            ControlsHelper.SafeBeginInvoke(ParentControl, new MethodInvoker(delegate()
            {
                if (_mpAdapterReady.Value)
                {
                    _mpaCableTestKey.Visible = mpaCableTestAvailable;
                }
                else
                {
                    _mpaCableTestKey.Visible = false;
                }
            }));
        }

        void OnMPAdapterCablesTest(object sender, EventArgs e)
        {
            // Looked up on each press; when no such service is registered the press returns
            // without testing.
            _wctSetTestService =
                InstrumentServiceProvider.GetService<IWctSTestService>();

            if (_wctSetTestService == null)
            {
                return;
            }

            // Null is passed only to fit the WaitCallback signature used for the thread-pool hop.
            InvokeMPAdapterCablesTest(null);
        }

        private void InvokeMPAdapterCablesTest(object arg)
        {
            // Called on the UI thread, the method re-queues itself on a thread-pool thread and
            // returns; on that thread InvokeRequired is true, so the second call falls through and
            // runs the test there.
            if (!ParentControl.InvokeRequired)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(
                    InvokeMPAdapterCablesTest));
                return;
            }

            if (_wctSetTestService != null)
            {
                // Uses the service stored by OnMPAdapterCablesTest, executing on the thread-pool
                // thread.
                _wctSetTestService.DoMPAdapterCablesTest();
            }
        }

        void OnSelfTest(object sender, EventArgs e)
        {
            // Ignores presses while the key is hidden, that is when none of the three self-test
            // flags is set.
            if (!_selfTestKey.Visible)
            {
                return;
            }

            if (ParentControl != null)
            {
                SoftPanelContainer parentContainer = ParentControl as SoftPanelContainer;
                // Opens the self test diagnostics panel when the parent is a SoftPanelContainer.
                if (parentContainer != null) { parentContainer.SetContext(new SoftPanelActivationInfo(typeof(WctSTestDiagPanelInfo))); };
            }
        }
        /// <summary>
        /// The key reaching this handler is visible only when the executable exists and launching
        /// programs is allowed.
        /// </summary>
        void OnQuickTest(object sender, EventArgs e)
        {
            // Run the utility

            ProcessProvider.Instance.ShowQuickTestProcess();

        }
        #endregion

        #region ISoftPanel Members

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            // Subscribes, then applies the current value right away so the cable test key matches
            // the adapter state when the panel connects instead of waiting for the next change.
            _mpAdapterReady.ValueChanged +=
                new EventHandler(OnMPAdapterReadyValueChanged);
            OnMPAdapterReadyValueChanged(this, EventArgs.Empty);
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            // A fresh delegate still removes the earlier subscription, since delegates compare
            // equal by target and method.
            _mpAdapterReady.ValueChanged -=
                new EventHandler(OnMPAdapterReadyValueChanged);
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            // The watcher is released only on explicit disposal and only for BPCX families, before
            // the base class cleans up.
            if (disposing && Keysight.SA.InstConfInterfaces.ProductNames.ProductFamilyHasAttribute((Keysight.SA.InstConfInterfaces.ProductFamilies)LicenseUtil.InstrumentProductFamily, Keysight.SA.InstConfInterfaces.XFamilyMarket.BPCX))
            {
                disposeQuickTestWatcher();
            }
            base.Dispose(disposing);
        }
    }
}

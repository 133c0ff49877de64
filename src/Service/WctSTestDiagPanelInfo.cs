/*
 * Builds the "Self Test" soft panel from four keys that launch self tests and a branch key that
 * switches the container to the results panel. The constructor caches the internal source control
 * and self-test services. It also reads three availability flags from the platform database, and
 * these set the visibility of the Source, RFIO and FEC keys. Each launch handler calls an Invoke
 * method. When that method runs on the UI thread, it re-queues itself on the thread pool and
 * returns, so the test itself runs on a pool thread.
 */
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.DataDictionary;
using Agilent.SA.FrameworkPresentation;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using System;
using System.Collections;

namespace Agilent.SA.IACUI.Service
{
    internal class WctSTestDiagPanelInfo : SoftPanelInfo
    {
        public WctSTestDiagPanelInfo(IDataDictionary data) : base(data)
        {
            m_intSrcCtrl = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IInternalSourceCtrl>();
            // The invoke methods check these fields for null, so a missing service results in a
            // click that does nothing.
            AssertUtil.DebugAssert("m_intSrcCtrl is null", m_intSrcCtrl != null);

            m_wctSTest = Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<IWctSTestService>();
            AssertUtil.DebugAssert("m_wctSTest is null", m_wctSTest != null);

            var systemData =  Agilent.SA.InstInterfaces.InstrumentServiceProvider.GetService<ISystemDataService>();
            // Each flag is unboxed with a direct bool cast, so an absent key (the Hashtable
            // indexer returns null) or a non-bool value throws here and stops construction.
            var platformTable = systemData.DataDictionary.SafeGet<Hashtable>("PlatformDatabase");
            m_RFIOSelfTestAvailable = (bool)platformTable["RFIOSelfTestAvailable"];
            m_SourceSelfTestAvailable = (bool)platformTable["SelfTestAllAvailable"];
            m_FecSelfTestAvailable = (bool)platformTable["FecTestAvailable"];

            Initialize();

        }

        void Initialize()
        {
            this.Title = "Self Test";
            this.Name = typeof(AdvDiagPanelInfo).Name;

            _runSelfTestAll = SoftKeyInfoFactory.CreateInstance(_runSelfTestAll);
            _runSelfTestAll.Name = "_runSelfTestAll";
            _runSelfTestAll.ButtonStyle = ImmediateActionStyle.Blank;
            _runSelfTestAll.LabelText1 = "All";
            _runSelfTestAll.Click += OnAllSelfTestClick;
            _runSelfTestAll.HelpContext = 50011;
            this.Add(_runSelfTestAll);

            _runSourceSelfTest = SoftKeyInfoFactory.CreateInstance(_runSourceSelfTest);
            _runSourceSelfTest.Name = "_runSourceSelfTest";
            _runSourceSelfTest.ButtonStyle = ImmediateActionStyle.BlankTwoLine;
            _runSourceSelfTest.LabelText1 = "Source";
            _runSourceSelfTest.LabelText2 = "Self Test";
            _runSourceSelfTest.Click += OnIscSelfTestClick;
            // Visibility is set once, here, from the flags read in the constructor, and the panel
            // does not change it afterwards.
            _runSourceSelfTest.Visible = m_SourceSelfTestAvailable;
            _runSourceSelfTest.HelpContext = 50001;
            this.Add(_runSourceSelfTest);

            _runRFIOSelfTest = SoftKeyInfoFactory.CreateInstance(_runRFIOSelfTest);
            _runRFIOSelfTest.Name = "_runRFIOSelfTest";
            _runRFIOSelfTest.ButtonStyle = ImmediateActionStyle.BlankTwoLine;
            _runRFIOSelfTest.LabelText1 = "RFIO";
            _runRFIOSelfTest.LabelText2 = "Self Test";
            _runRFIOSelfTest.Click += OnRFIOSelfTestClick;
            _runRFIOSelfTest.Visible = m_RFIOSelfTestAvailable;
            _runRFIOSelfTest.HelpContext = 50012;
            this.Add(_runRFIOSelfTest);

            _runFECSelfTest = SoftKeyInfoFactory.CreateInstance(_runFECSelfTest);
            _runFECSelfTest.Name = "_runFECSelfTest";
            _runFECSelfTest.ButtonStyle = ImmediateActionStyle.BlankTwoLine;
            _runFECSelfTest.LabelText1 = "FEC";
            _runFECSelfTest.LabelText2 = "Self Test";
            _runFECSelfTest.Click += OnFECSelfTestClick;
            _runFECSelfTest.Visible = m_FecSelfTestAvailable;
            _runFECSelfTest.HelpContext = 50013;
            this.Add(_runFECSelfTest);

            _showResultsKey = SoftKeyInfoFactory.CreateInstance(_showResultsKey);
            _showResultsKey.Name = "_showResultsKey";
            _showResultsKey.ButtonStyle = BranchStyle.Blank;
            _showResultsKey.LabelText1 = "Show Results";
            _showResultsKey.Click += OnShowResultsClick;
            _showResultsKey.Visible = true;
            _showResultsKey.HelpContext = 50014;
            this.Add(_showResultsKey);
        }

        private void OnAllSelfTestClick(object sender, EventArgs e)
        {              
            InvokeAllSelftTest(null);
        }

        /// <summary>
        /// The click calls this with a null argument on the UI thread, where InvokeRequired is
        /// false, so it queues itself to the thread pool and returns at once. On the pool thread
        /// InvokeRequired is true, and the test runs there. The arg parameter exists only to match
        /// WaitCallback. ParentControl is read without a null check, so it must be set before any
        /// test key is clicked.
        /// </summary>
        private void InvokeAllSelftTest(object arg)
        {
            if (!ParentControl.InvokeRequired)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(InvokeAllSelftTest);
                return;
            }

            if (m_wctSTest != null)
            {
                m_wctSTest.DoAllSelfTest();
            }
        }
    
        private void OnIscSelfTestClick(object sender, EventArgs e)
        {
            InvokeSourceSelftTest(null);
        }

        /// <summary>
        /// This uses the same thread hand-off as InvokeAllSelftTest, but the work goes to the
        /// internal source control service.
        /// </summary>
        private void InvokeSourceSelftTest(object arg)
        {
            if (!this.ParentControl.InvokeRequired)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(InvokeSourceSelftTest);
                return;
            }

            if (m_intSrcCtrl != null)
            {
                m_intSrcCtrl.RunSourceSelfTest();
            }
        }

        private void OnRFIOSelfTestClick(object sender, EventArgs e)
        {
            InvokeRFIOSelftTest(null);
        }

        /// <summary>
        /// This uses the same thread hand-off and runs the RFIO test through the cached self-test
        /// service.
        /// </summary>
        private void InvokeRFIOSelftTest(object arg)
        {
            if (!this.ParentControl.InvokeRequired)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(InvokeRFIOSelftTest);
                return;
            }

            if (m_wctSTest != null)
            {
                m_wctSTest.DoRFIOSelfTest();
            }
        }

        private void OnFECSelfTestClick(object sender, EventArgs e)
        {  
            // The self-test service is looked up again on every FEC click and replaces the cached
            // field. Later All and RFIO runs then also use this newer instance.
            m_wctSTest = InstrumentServiceProvider.GetService<IWctSTestService>();
            AssertUtil.DebugAssert("m_wctSTest is null", m_wctSTest != null);

            InvokeFECSelftTest(null);
        }

        /// <summary>
        /// This uses the same thread hand-off, with the FEC test run through the freshly fetched
        /// service.
        /// </summary>
        private void InvokeFECSelftTest(object arg)
        {
            if (!this.ParentControl.InvokeRequired)
            {
                System.Threading.ThreadPool.QueueUserWorkItem(InvokeFECSelftTest);
                return;
            }

            if (m_wctSTest != null)
            {
                m_wctSTest.DoFECSelfTest();
            }
        }
        /// <summary>
        /// The context switches only when the parent is a SoftPanelContainer. Otherwise the click
        /// does nothing. The activation info names the results panel by its type.
        /// </summary>
        private void OnShowResultsClick(object sender, EventArgs e)
        {
            if (this.ParentControl != null)
            {
                SoftPanelContainer container = this.ParentControl as SoftPanelContainer;
                if (container != null)
                {
                    container.SetContext(new SoftPanelActivationInfo(typeof(WctSTestShowRetsPanelInfo)));
                }
            }
        }

        private IImmediateActionSoftKeyInfo _runSelfTestAll;
        private IImmediateActionSoftKeyInfo _runSourceSelfTest;
        private IImmediateActionSoftKeyInfo _runRFIOSelfTest;
        private IImmediateActionSoftKeyInfo _runFECSelfTest;
        private IBranchSoftKeyInfo _showResultsKey;

        private IInternalSourceCtrl m_intSrcCtrl;

        private IWctSTestService m_wctSTest;

        /// <summary>
        /// These flags are read from the platform database during construction and are used only to
        /// set key visibility.
        /// </summary>
        private bool m_RFIOSelfTestAvailable;
        private bool m_SourceSelfTestAvailable;
        private bool m_FecSelfTestAvailable;
    }
}

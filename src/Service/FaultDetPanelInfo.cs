/*
 * Presents a five-key soft panel that launches an external diagnostic program, in a normal and a
 * development build, and opens its three text reports in Notepad. The constructor builds the keys
 * in Initialize, then reads the install folder once from the registry value FaultDetective. Each
 * click handler appends a fixed file name to that folder and hands it to the shared process
 * provider.
 */
using System;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.IACUI.Service
{
	/// <summary>
	/// Soft panel that starts Fault Detective and opens its report files.
	/// </summary>
	internal class FaultDetPanelInfo : SoftPanelInfo
	{
        private IImmediateActionSoftKeyInfo _faultDetKey;
        private IImmediateActionSoftKeyInfo _faultDetDevKey;
        private IImmediateActionSoftKeyInfo _diagReportKey;
        private IImmediateActionSoftKeyInfo _testSummaryKey;
        private IImmediateActionSoftKeyInfo _testResultKey;
        /// <summary>
        /// Install folder used as a prefix for every launched file; it must end with a backslash
        /// because names are appended without a separator.
        /// </summary>
        private String _faultDetectivePath;
        /// <summary>
        /// Passed unchanged as the command-line argument to both program launches.
        /// </summary>
        private const String _argument = "<FAULT_DETECTIVE_ARGUMENT>";

        /// <summary>
        /// Constructor for FaultDetPanelInfo, adds the faultDetecive key to the soft panel.
        /// </summary>
        /// <param name="data">// DataDictionary is passed in</param>
        public FaultDetPanelInfo(IDataDictionary data)
            :base(data)
        {
            Initialize();
            // Read after Initialize, so the keys exist whatever the lookup returns.
            _faultDetectivePath = ProcessProvider.GetRegValue("FaultDetective");
            // An empty value only shows a warning; the panel is still built and its handlers then
            // use the bare file names with no folder.
            if (_faultDetectivePath.Length == 0)
            {
                MessageBox.Show("Missing registry entry for Fault Detective. Please make sure that the registry entry is created before invoking the applicaitons.");
            }
        }

        private void Initialize()
        {
            Name = typeof(FaultDetPanelInfo).Name;
            Title = "Fault Detective";

            // All five keys are created first and configured below; none belongs to the panel
            // until the Add calls at the end.
            _faultDetKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_faultDetKey);
            _faultDetDevKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_faultDetDevKey);
            _diagReportKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_diagReportKey);
            _testSummaryKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_testSummaryKey);
            _testResultKey = SoftKeyInfoFactory.CreateInstance<IImmediateActionSoftKeyInfo>(_testResultKey);

            // _faultDetKey
            //
            this._faultDetKey.ButtonStyle = ImmediateActionStyle.ImmediateActionOneLine;
            this._faultDetKey.Enabled = true;
            this._faultDetKey.HelpContext = -1;
            this._faultDetKey.KeyState = SoftKeyStates.AllUp;
            this._faultDetKey.Name = "_faultDetKey";
            // Each key here is enabled and visible but has UserEnabled false, a one- or two-line
            // label and help context -1.
            this._faultDetKey.UserEnabled = false;
            this._faultDetKey.Visible = true;
            this._faultDetKey.LabelText1 = "Fault Detective...";
            this._faultDetKey.ButtonData = false;
            // Starts the main program from the install folder.
            this._faultDetKey.Click = OnFaultDetClick;
            // _faultDetDevKey
            //
            this._faultDetDevKey.ButtonStyle = ImmediateActionStyle.ImmediateActionTwoLine;
            this._faultDetDevKey.Enabled = true;
            this._faultDetDevKey.HelpContext = -1;
            this._faultDetDevKey.KeyState = SoftKeyStates.AllUp;
            this._faultDetDevKey.Name = "_faultDetDevKey";
            this._faultDetDevKey.UserEnabled = false;
            this._faultDetDevKey.Visible = true;
            this._faultDetDevKey.LabelText1 = "Fault Detective";
            this._faultDetDevKey.LabelText2 = "DEV...";
            this._faultDetDevKey.ButtonData = false;
            // Starts the development executable with the same argument.
            this._faultDetDevKey.Click = OnFaultDetDevClick;

            // _diagReportKey
            //
            this._diagReportKey.ButtonStyle = ImmediateActionStyle.ImmediateActionTwoLine;
            this._diagReportKey.Enabled = true;
            this._diagReportKey.HelpContext = -1;
            this._diagReportKey.KeyState = SoftKeyStates.AllUp;
            this._diagReportKey.Name = "_diagReportKey";
            this._diagReportKey.UserEnabled = false;
            this._diagReportKey.Visible = true;
            this._diagReportKey.LabelText1 = "Diagnostic";
            this._diagReportKey.LabelText2 = "Report...";
            this._diagReportKey.ButtonData = false;
            // Opens the diagnostic report text file.
            this._diagReportKey.Click = OnDiagReportClick;
            // _testSummaryKey
            //
            this._testSummaryKey.ButtonStyle = ImmediateActionStyle.ImmediateActionOneLine;
            this._testSummaryKey.Enabled = true;
            this._testSummaryKey.HelpContext = -1;
            this._testSummaryKey.KeyState = SoftKeyStates.AllUp;
            this._testSummaryKey.Name = "_testSummaryKey";
            this._testSummaryKey.UserEnabled = false;
            this._testSummaryKey.Visible = true;
            this._testSummaryKey.LabelText1 = "Test Summary...";
            this._testSummaryKey.ButtonData = false;
            // Opens the test summary text file.
            this._testSummaryKey.Click = OnTestSummaryClick;
            // _testResultsKey
            //
            this._testResultKey.ButtonStyle = ImmediateActionStyle.ImmediateActionOneLine;
            this._testResultKey.Enabled = true;
            this._testResultKey.HelpContext = -1;
            this._testResultKey.KeyState = SoftKeyStates.AllUp;
            this._testResultKey.Name = "_testSummaryKey";
            this._testResultKey.UserEnabled = false;
            this._testResultKey.Visible = true;
            this._testResultKey.LabelText1 = "Test Result...";
            this._testResultKey.ButtonData = false;
            // Opens the test data text file.
            this._testResultKey.Click = OnTestResultClick;

            // Registers the keys in this order after all have been configured.
            Add(_faultDetKey);
            Add(_faultDetDevKey);
            Add(_diagReportKey);
            Add(_testSummaryKey);
            Add(_testResultKey);
        }


        private void OnFaultDetClick(object sender, EventArgs e)
        {
            // Plain concatenation: a folder value ending in a backslash plus SystemApp.exe gives
            // the executable inside that folder.
            ProcessProvider.Instance.StartGeneric(_faultDetectivePath + @"SystemApp.exe", _argument);
        }
        private void OnFaultDetDevClick(object sender, EventArgs e)
        {
            ProcessProvider.Instance.StartGeneric(_faultDetectivePath + @"SystemAppDev.exe", _argument);
        }

        private void OnDiagReportClick(object sender, EventArgs e)
        {
            // Notepad is started with the report path as its argument; the files live in the Dut
            // subfolder of the install folder.
            ProcessProvider.Instance.StartGeneric("Notepad", _faultDetectivePath + @"Dut\report.txt");
        }

        private void OnTestSummaryClick(object sender, EventArgs e)
        {
            // Same pattern, opening the summary file from the Dut subfolder.
            ProcessProvider.Instance.StartGeneric("Notepad", _faultDetectivePath + @"Dut\testsummary.txt");
        }

        private void OnTestResultClick(object sender, EventArgs e)
        {
            // Same pattern, opening the test data file from the Dut subfolder.
            ProcessProvider.Instance.StartGeneric("Notepad", _faultDetectivePath + @"Dut\testdata.txt");
        }
	}
}

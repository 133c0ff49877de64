using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Agilent.SA.SystemInternal;
using Xsa.InstConfiguration;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Starts the programs the System and Service menus launch, each as its own process: the
    /// service utilities from the install folder that the registry names.
    /// </summary>
    public class ProcessProvider
    {
        #region Fields

        private static readonly ProcessProvider _instance = new ProcessProvider();

        /// <summary>
        /// Registry value naming the install folder of the service utilities (sliders, tests,
        /// tools and the front panel test).
        /// </summary>
        private const string SERVICE_TOOLS = "ServiceTools";

        /// <summary>
        /// Registry value naming the install folder of the quick test.
        /// </summary>
        private const string QUICK_TEST = "EXTQuickTest";

        #endregion

        #region Public properties

        /// <summary>
        /// The one provider.
        /// </summary>
        public static ProcessProvider Instance
        {
            get { return _instance; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The value of the name under HKEY_LOCAL_MACHINE, "" when missing. Install folders end
        /// with a path separator; a relative folder is taken from the program's folder.
        /// </summary>
        public static string GetRegValue(string name)
        {
            string value;
            RegHelper.TryGetKeyValue(RegistryKeys.HKEY_LOCAL_MACHINE, name, out value, string.Empty);
            if (value.Length == 0 || Path.IsPathRooted(value))
            {
                return value;
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
        }

        /// <summary>
        /// Starts a program with its arguments and returns without waiting for it. A program that
        /// cannot be started is logged and null is returned.
        /// </summary>
        public Process StartGeneric(string path, string arguments)
        {
            try
            {
                // Off Windows the arguments are split as a shell does, where a backslash escapes:
                // the backslashes of Windows paths are kept by doubling them.
                if (Path.DirectorySeparatorChar != '\\')
                {
                    arguments = arguments.Replace("\\", "\\\\");
                }
                ProcessStartInfo startInfo = new ProcessStartInfo(path, arguments);
                startInfo.UseShellExecute = false;
                return Process.Start(startInfo);
            }
            catch (Win32Exception e)
            {
                MessageLogger.Instance.PublishException("ProcessProvider.StartGeneric " + path, e);
                return null;
            }
        }

        public void ShowFPTestProcess() { StartTool(SERVICE_TOOLS, "FrontPanelTest.exe"); }
        public void ShowQuickTestProcess() { StartTool(QUICK_TEST, "EXTQuickTest.exe"); }

        // Sliders
        public void ShowReference() { StartTool(SERVICE_TOOLS, "ReferenceSlider.exe"); }
        public void ShowLOSignal() { StartTool(SERVICE_TOOLS, "LOSignalSlider.exe"); }
        public void ShowLOProcess() { StartTool(SERVICE_TOOLS, "LOSlider.exe"); }
        public void ShowAIFProcess() { StartTool(SERVICE_TOOLS, "AIFSlider.exe"); }
        public void ShowDIFProcess() { StartTool(SERVICE_TOOLS, "DIFSlider.exe"); }
        public void ShowFECProcess() { StartTool(SERVICE_TOOLS, "FECSlider.exe"); }
        public void ShowYTFProcess() { StartTool(SERVICE_TOOLS, "YTFSlider.exe"); }

        // Tests
        public void ShowAifTestProcess() { StartTool(SERVICE_TOOLS, "AIFTest.exe"); }
        public void ShowFevTestProcess() { StartTool(SERVICE_TOOLS, "FrontEndVoltageTest.exe"); }
        public void ShowFeaTestProcess() { StartTool(SERVICE_TOOLS, "FrontEndAlignmentTest.exe"); }
        public void ShowFesTestProcess() { StartTool(SERVICE_TOOLS, "FrontEndSignalTest.exe"); }
        public void ShowYTFTestProcess() { StartTool(SERVICE_TOOLS, "YTFTest.exe"); }

        // Tools
        public void ShowAifPrefilterProcess() { StartTool(SERVICE_TOOLS, "AIFPrefilterTool.exe"); }
        public void ShowFlatnessDataToolProcess() { StartTool(SERVICE_TOOLS, "FlatnessDataTool.exe"); }
        public void ShowYtfToolProcess() { StartTool(SERVICE_TOOLS, "YTFTool.exe"); }

        #endregion

        #region Private methods

        /// <summary>
        /// Starts a program from the install folder that the registry value names.
        /// </summary>
        private void StartTool(string folderValue, string program)
        {
            StartGeneric(GetRegValue(folderValue) + program, string.Empty);
        }

        #endregion
    }
}

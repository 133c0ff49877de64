using System;
using System.Diagnostics;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Starts the programs the System and Service menus launch, each as its own process.
    /// </summary>
    public class ProcessProvider
    {
        #region Fields

        private static readonly ProcessProvider _instance = new ProcessProvider();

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
        /// Starts a program with its arguments and returns without waiting for it.
        /// </summary>
        public Process StartGeneric(string path, string arguments)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo(path, arguments);
            startInfo.UseShellExecute = false;
            return Process.Start(startInfo);
        }

        #endregion
    }
}

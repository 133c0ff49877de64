using System;
using System.Windows.Forms;

namespace SystemPanelsHost
{
    /// <summary>
    /// The start: the host program's part. It starts the stand-in instrument, registers the
    /// project's services, and runs the main window.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Startup startup = Startup.Start(args.Length > 0 ? args[0] : null);
            Application.Run(startup.MainForm);
        }
    }
}

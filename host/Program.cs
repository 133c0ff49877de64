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
            // The instrument's host program runs in its install folder, where the menus find the programs they start.
            string settings = System.IO.Path.GetFullPath(args.Length > 0 ? args[0] : StandIn.Settings.DefaultPath);
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Startup startup = Startup.Start(settings);
            Application.Run(startup.MainForm);
        }
    }
}

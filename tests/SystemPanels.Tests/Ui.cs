using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Web;
using SystemPanelsHost;

namespace SystemPanels.Tests
{
    /// <summary>
    /// Drives the start as a user does: starts it (optionally with changed settings), presses
    /// front-panel keys and the soft keys on screen by their label, and lets the window work.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private Ui(Startup startup)
        {
            Startup = startup;
            Startup.MainForm.Show();
            Pump();
        }

        public Startup Startup { get; private set; }

        /// <summary>Starts with the default settings, each "Name = value" of changes replacing its line.</summary>
        public static Ui Start(params string[] changes)
        {
            string path = null;
            if (changes.Length > 0)
            {
                string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "instrument.settings"));
                foreach (string change in changes)
                {
                    string name = change.Split('=')[0].Trim();
                    text = string.Join("\n", text.Split('\n').Where(l => l.Split('=')[0].Trim() != name)) + "\n" + change + "\n";
                }
                path = Path.GetTempFileName();
                File.WriteAllText(path, text);
            }
            return new Ui(Startup.Start(path));
        }

        public SoftPanel Panel
        {
            get { return Startup.Container.CurrentContext; }
        }

        public void Key(KeyType key)
        {
            Startup.Keys.KeyEntry(key);
            Pump();
        }

        /// <summary>Presses the visible soft key whose label starts with the text.</summary>
        public void Press(string label)
        {
            SoftKey key = Panel.VisibleKeys.FirstOrDefault(k => k.DisplayText.Replace("\n", " ").StartsWith(label, StringComparison.Ordinal));
            if (key == null)
            {
                throw new InvalidOperationException("No key '" + label + "' on " + Panel.Title + ": " + string.Join(" | ", Panel.VisibleKeys.Select(k => k.DisplayText)));
            }
            key.Press();
            Pump();
        }

        /// <summary>Lets the window handle its queued work for a while.</summary>
        public void Pump(int ms = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (DateTime.Now < end);
        }

        public void Dispose()
        {
            Startup.MainForm.Close();
            Startup.MainForm.Dispose();
        }
    }
}

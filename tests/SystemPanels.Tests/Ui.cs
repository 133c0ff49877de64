using System;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>Presses the soft key whose label starts with the text, paging with More to find it.</summary>
        public void Press(string label)
        {
            SoftKey key = KeyOf(label);
            for (int page = 1; key == null && page < Panel.PageCount; page++)
            {
                Press("More");
                key = KeyOf(label);
            }
            if (key == null)
            {
                throw new InvalidOperationException("No key '" + label + "' on " + Panel.Title + ": " + string.Join(" | ", Panel.VisibleKeys.Select(k => k.DisplayText)));
            }
            key.Press();
            Pump();
        }

        /// <summary>The cells of each row of the view's list.</summary>
        public static string[][] Rows(Control view)
        {
            ListView list = Find<ListView>(view);
            return list.Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        /// <summary>The first control of type T in the control's tree.</summary>
        public static T Find<T>(Control root) where T : Control
        {
            T found = root as T;
            foreach (Control c in root.Controls)
            {
                found = found ?? Find<T>(c);
            }
            return found;
        }

        /// <summary>The information view shown now.</summary>
        public Control View
        {
            get { return Startup.Views.Current; }
        }

        /// <summary>The message the bar under the view shows: the error or advisory posted last.</summary>
        public string Message
        {
            get { return Startup.MainForm.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Last().Text; }
        }

        /// <summary>The visible soft key whose label starts with the text.</summary>
        public SoftKey KeyOf(string label)
        {
            return Panel.VisibleKeys.FirstOrDefault(k => k.DisplayText.Replace("\n", " ").StartsWith(label, StringComparison.Ordinal));
        }

        /// <summary>Presses a key of the main window's keyboard, as the front panel's key map sends it.</summary>
        public void KeyDown(Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Startup.MainForm, new object[] { new KeyEventArgs(keys) });
            Pump(20);
        }

        /// <summary>Types a value into the active function and enters it.</summary>
        public void Enter(string value)
        {
            Startup.Container.EnterValue(value);
            Pump();
        }

        /// <summary>Answers the next modal window (message box or dialog) once it shows; closes it if that answer does not.</summary>
        public static void OnModal(Action<Form> answer)
        {
            Form answered = null;
            int ticks = 0;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (answered == null && modal != null)
                {
                    answered = modal;
                    answer(modal);
                }
                else if (answered != null && (modal != answered || ++ticks > 20))
                {
                    timer.Dispose();
                    answered.Close();
                }
            };
            timer.Start();
        }

        /// <summary>Lets the window work until the condition holds (at most about 5 s); returns the condition.</summary>
        public bool Until(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Pump(50);
            }
            return condition();
        }

        /// <summary>The log the stand-in programs write their starts to.</summary>
        public static readonly string ProgramLog = Path.Combine(Path.GetTempPath(), "standin-programs.log");

        public static long ProgramLogLength()
        {
            return File.Exists(ProgramLog) ? new FileInfo(ProgramLog).Length : 0;
        }

        /// <summary>The lines the stand-in programs recorded since the mark.</summary>
        public static string ProgramLogSince(long mark)
        {
            using (FileStream s = new FileStream(ProgramLog, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                s.Seek(mark, SeekOrigin.Begin);
                return new StreamReader(s).ReadToEnd();
            }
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

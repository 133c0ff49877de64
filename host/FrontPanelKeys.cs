using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application.Controls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.IACUI;
using Agilent.SA.Web;

namespace SystemPanelsHost
{
    /// <summary>
    /// The front panel's keys: the hardkeys arrive as the keyboard shortcuts the front panel's key
    /// map sends (System = Ctrl+Shift+Y, ...), the soft keys as F1..F7 or as presses of the keys on
    /// screen. Remote key entries (IFrontPanel) take the same paths.
    /// </summary>
    internal sealed class FrontPanelKeys : IFrontPanel
    {
        private readonly Startup _startup;
        private readonly Dictionary<Keys, KeyType> _shortcuts = new Dictionary<Keys, KeyType>
        {
            { Keys.Control | Keys.Shift | Keys.Y, KeyType.System },
            { Keys.Control | Keys.Shift | Keys.M, KeyType.Mode },
        };

        public FrontPanelKeys(Startup startup)
        {
            _startup = startup;
            startup.MainForm.KeyDown += OnKeyDown;
        }

        private SoftPanelContainer Container
        {
            get { return _startup.Container; }
        }

        /// <summary>A key pressed on the front panel.</summary>
        public void KeyEntry(KeyType key)
        {
            if (key >= KeyType.SoftKey1 && key <= KeyType.SoftKey7)
            {
                SoftPanel panel = Container.CurrentContext;
                if (panel != null)
                {
                    SoftKey softKey = panel[(SoftKeyPosition)(key - KeyType.SoftKey1)];
                    if (softKey != null && Recorder != null)
                    {
                        Recorder.RecordSoftkey(Keys.F1 + (key - KeyType.SoftKey1), (softKey.LabelText1 + " " + softKey.LabelText2).Trim());
                    }
                    panel.PerformClick((SoftKeyPosition)(key - KeyType.SoftKey1));
                }
                return;
            }
            switch (key)
            {
                case KeyType.System:
                    Container.SetRoot(typeof(SystemPanelInfo));
                    break;
                case KeyType.Mode:
                    Container.SetRoot(typeof(ModePanelInfo));
                    break;
                case KeyType.ReturnMenu:
                    Container.Previous();
                    break;
            }
        }

        /// <summary>The key recorder the keys pressed are fed to, or null.</summary>
        private static IKeyRecorderService Recorder
        {
            get { return InstrumentServiceProvider.GetService<IKeyRecorderService>(); }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (Recorder != null && (e.KeyCode < Keys.F1 || e.KeyCode > Keys.F7))
            {
                if (e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Down)
                {
                    Recorder.RecordArrowKey(e.KeyData);
                }
                else
                {
                    Recorder.RecordHardkey(e.KeyData);
                }
            }
            KeyType key;
            if (_shortcuts.TryGetValue(e.KeyData, out key))
            {
                KeyEntry(key);
                e.Handled = true;
            }
            else if (e.KeyData >= Keys.F1 && e.KeyData <= Keys.F7)
            {
                KeyEntry(KeyType.SoftKey1 + (e.KeyData - Keys.F1));
                e.Handled = true;
            }
        }
    }
}

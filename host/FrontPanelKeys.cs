using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    /// screen. Remote key entries (IFrontPanel) and the missing-keys strip (IFrontPanelInputXA) reach the
    /// main window as those keystrokes, as typed keys do. Every key pressed goes to the key recorder.
    /// </summary>
    internal sealed class FrontPanelKeys : IFrontPanel, IFrontPanelInputXA
    {
        private const Keys CS = Keys.Control | Keys.Shift;
        private const Keys CA = Keys.Control | Keys.Alt;
        private readonly Startup _startup;
        private readonly Dictionary<Keys, KeyType> _shortcuts = new Dictionary<Keys, KeyType>
        {
            // the touch front panel's key map (TouchFPUtil)
            { CS | Keys.F, KeyType.Frequency }, { CA | Keys.K, KeyType.Marker }, { CA | Keys.P, KeyType.PeakSearch },
            { Keys.Control | Keys.M, KeyType.ModePreset }, { CS | Keys.A, KeyType.Amplitude }, { CA | Keys.B, KeyType.Bw },
            { CA | Keys.T, KeyType.TraceDetector }, { Keys.Control | Keys.R, KeyType.Recall },
            { Keys.Control | Keys.U, KeyType.UserPreset }, { CS | Keys.W, KeyType.ControlSweep },
            { CS | Keys.T, KeyType.Trigger }, { CS | Keys.O, KeyType.InputOutput }, { Keys.Control | Keys.S, KeyType.Save },
            { CS | Keys.M, KeyType.Mode }, { CA | Keys.E, KeyType.MeasSetup }, { CS | Keys.V, KeyType.ViewDisplay },
            { Keys.Control | Keys.Q, KeyType.QuickSave }, { CA | Keys.R, KeyType.Restart }, { CS | Keys.Y, KeyType.System },
            // the keys of the missing-keys strip
            { CS | Keys.E, KeyType.ModeSetup }, { CA | Keys.M, KeyType.Meas }, { CA | Keys.N, KeyType.MarkerTo },
            { CA | Keys.F, KeyType.MarkerFunction }, { CA | Keys.S, KeyType.Single }, { CA | Keys.C, KeyType.Continuous },
            { CS | Keys.S, KeyType.Span }, { CS | Keys.C, KeyType.AutoCouple }, { CA | Keys.U, KeyType.Source },
            { CS | Keys.L, KeyType.File }, { Keys.Control | Keys.P, KeyType.Print }, { CS | Keys.B, KeyType.FullWindow },
            { CS | Keys.R, KeyType.ReturnMenu },
        };

        /// <summary>The keys the front panel sends as the keyboard's own keys.</summary>
        private readonly Dictionary<KeyType, Keys> _keystrokes = new Dictionary<KeyType, Keys>
        {
            { KeyType.Enter, Keys.Enter }, { KeyType.Cancel, Keys.Escape }, { KeyType.Backspace, Keys.Back },
            { KeyType.Delete, Keys.Delete }, { KeyType.Help, Keys.Help }, { KeyType.Decimal, Keys.Decimal },
            { KeyType.Minus, Keys.OemMinus }, { KeyType.Left, Keys.Left }, { KeyType.Right, Keys.Right },
            { KeyType.Up, Keys.Up }, { KeyType.Down, Keys.Down }, { KeyType.Tab, Keys.Tab },
            { KeyType.TabBack, Keys.Shift | Keys.Tab }, { KeyType.VolumeUp, Keys.VolumeUp },
            { KeyType.VolumeDown, Keys.VolumeDown }, { KeyType.Mute, Keys.VolumeMute },
        };
        private static readonly MethodInfo _onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic);

        public FrontPanelKeys(Startup startup)
        {
            _startup = startup;
            startup.MainForm.KeyDown += OnKeyDown;
        }

        private SoftPanelContainer Container
        {
            get { return _startup.Container; }
        }

        /// <summary>A key pressed on the front panel: it reaches the main window as the keystroke the key map sends for it.</summary>
        public void KeyEntry(KeyType key)
        {
            Keys keys;
            if (key >= KeyType.SoftKey1 && key <= KeyType.SoftKey7)
            {
                keys = Keys.F1 + (key - KeyType.SoftKey1);
            }
            else if (key >= KeyType.Number0 && key <= KeyType.Number9)
            {
                keys = Keys.D0 + (key - KeyType.Number0);
            }
            else if (!_keystrokes.TryGetValue(key, out keys))
            {
                keys = _shortcuts.FirstOrDefault(s => s.Value == key).Key;
            }
            SendKeystroke(keys);
        }

        /// <summary>A keystroke that reaches the main window's KeyDown, as a key typed there does.</summary>
        private void SendKeystroke(Keys keys)
        {
            _onKeyDown.Invoke(_startup.MainForm, new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>A soft key: the key at that position on screen is recorded with its label and pressed.</summary>
        private void PressSoftKey(Keys keys)
        {
            SoftPanel panel = Container.CurrentContext;
            if (panel != null)
            {
                SoftKey softKey = panel[(SoftKeyPosition)(keys - Keys.F1)];
                if (softKey != null && Recorder != null)
                {
                    Recorder.RecordSoftkey(keys, (softKey.LabelText1 + " " + softKey.LabelText2).Trim());
                }
                panel.PerformClick((SoftKeyPosition)(keys - Keys.F1));
            }
        }

        /// <summary>A hardkey's action.</summary>
        private void Press(KeyType key)
        {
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
                case KeyType.Print:
                    _startup.Views.Print();
                    break;
            }
        }

        /// <summary>The key recorder the keys pressed are fed to, or null.</summary>
        private static IKeyRecorderService Recorder
        {
            get { return InstrumentServiceProvider.GetService<IKeyRecorderService>(); }
        }

        /// <summary>A key of the missing-keys strip: code = (HOTKEYF modifiers &lt;&lt; 16) | virtual key.</summary>
        public void KeyInput(int code)
        {
            int hotkey = code >> 16;
            Keys keys = (Keys)(code & 0xFFFF);
            keys |= ((hotkey & 1) != 0 ? Keys.Shift : 0) | ((hotkey & 2) != 0 ? Keys.Control : 0) | ((hotkey & 4) != 0 ? Keys.Alt : 0);
            SendKeystroke(keys);
        }

        /// <summary>A key typed or sent by a front panel: every key is recorded; a soft key or a front-panel shortcut acts.</summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            KeyType key;
            if (e.KeyData >= Keys.F1 && e.KeyData <= Keys.F7)
            {
                PressSoftKey(e.KeyData);
                e.Handled = true;
            }
            else if (_shortcuts.TryGetValue(e.KeyData, out key))
            {
                if (Recorder != null)
                {
                    Recorder.RecordHardkey(e.KeyData);
                }
                Press(key);
                e.Handled = true;
            }
            else if (Recorder != null && e.KeyCode >= Keys.Left && e.KeyCode <= Keys.Down)
            {
                Recorder.RecordArrowKey(e.KeyData);
            }
            else if (Recorder != null)
            {
                Recorder.RecordHardkey(e.KeyData);
            }
        }
    }
}

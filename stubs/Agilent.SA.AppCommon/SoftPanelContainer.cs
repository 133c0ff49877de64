// Stand-in for the instrument framework's soft-panel container (Agilent.SA.AppCommon): shows the current soft
// panel, keeps the history for Previous(), and holds the active function with its entry line.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;

namespace Agilent.SA.AppCommon
{
    /// <summary>The parameter that numeric entry edits now.</summary>
    public class ActiveFunction
    {
        private IParameter _selected;

        public IParameter SelectedObject
        {
            get { return _selected; }
            set
            {
                _selected = value;
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public bool ParameterVisible { get; set; }

        public string Label { get; set; }

        public event EventHandler Changed;
    }

    public class SoftPanelContainer : UserControl
    {
        private readonly Stack<object> _history = new Stack<object>();
        private readonly Panel _panelHost;
        private readonly Label _entryLabel;
        private readonly TextBox _entry;
        private object _current;

        public SoftPanelContainer()
        {
            Size = new Size(160, 760);
            _panelHost = new Panel();
            _panelHost.Dock = DockStyle.Fill;
            _entryLabel = new Label();
            _entryLabel.Dock = DockStyle.Bottom;
            _entryLabel.Height = 34;
            _entry = new TextBox();
            _entry.Dock = DockStyle.Bottom;
            _entry.KeyDown += OnEntryKeyDown;
            Controls.Add(_panelHost);
            Controls.Add(_entryLabel);
            Controls.Add(_entry);
            ActiveFunction = new ActiveFunction();
            ActiveFunction.Changed += (s, e) => ShowActiveFunction();
            ShowActiveFunction();
        }

        /// <summary>The dictionary handed to the panels this container creates.</summary>
        public IDataDictionary DataDictionary { get; set; }

        public ActiveFunction ActiveFunction { get; private set; }

        public SoftPanel CurrentContext
        {
            get
            {
                SoftPanelInfo info = _current as SoftPanelInfo;
                return info != null ? info.SoftPanel : _current as SoftPanel;
            }
        }

        public SoftPanelInfo CurrentContextInfo
        {
            get { return _current as SoftPanelInfo; }
        }

        public int HistoryCount
        {
            get { return _history.Count; }
        }

        public event EventHandler ContextChanged;

        public void SetContext(SoftPanelActivationInfo activationInfo)
        {
            SetContext((object)activationInfo);
        }

        public void SetContext(Type panelType)
        {
            SetContext((object)new SoftPanelActivationInfo(panelType));
        }

        public void SetContext(SoftPanel panel)
        {
            SetContext((object)panel);
        }

        /// <summary>Opens a panel: a SoftPanelActivationInfo, a panel type, a SoftPanelInfo or a SoftPanel (one in the history: back to it).</summary>
        public void SetContext(object context)
        {
            if (context == null)
            {
                return;
            }
            if (context == SoftPanelInfo.ReturnToPrevious)
            {
                Previous();
                return;
            }
            object next = Create(context);
            if (next == _current)
            {
                return;
            }
            if (_history.Contains(next))
            {
                // A panel opened again from deeper in its menu: go back to it.
                while (_current != next)
                {
                    Previous();
                }
                return;
            }
            if (_current != null)
            {
                Hide(_current);
                _history.Push(_current);
            }
            Show(next, false);
        }

        /// <summary>Opens a panel as the start of a new menu, closing every panel of the old one.</summary>
        public void SetRoot(object context)
        {
            if (_current != null)
            {
                Hide(_current);
                Close(_current);
            }
            while (_history.Count > 0)
            {
                Close(_history.Pop());
            }
            _current = null;
            Show(Create(context), false);
        }

        public void Previous()
        {
            if (_history.Count == 0)
            {
                return;
            }
            object old = _current;
            Hide(old);
            Close(old);
            Show(_history.Pop(), true);
        }

        /// <summary>Makes a parameter the active function; numeric entry then edits it.</summary>
        public void Activate(string label, IParameter parameter)
        {
            ActiveFunction.Label = label;
            ActiveFunction.SelectedObject = parameter;
            if (parameter != null)
            {
                _entry.Text = string.Empty;
            }
        }

        /// <summary>Enters a typed value into the active function, as Enter on the front panel does.</summary>
        public bool EnterValue(string text)
        {
            IParameter p = ActiveFunction.SelectedObject;
            bool ok = p != null && p.Enabled && p.SetFromText(text);
            ShowActiveFunction();
            return ok;
        }

        public TextBox EntryBox
        {
            get { return _entry; }
        }

        private object Create(object context)
        {
            SoftPanelActivationInfo activation = context as SoftPanelActivationInfo;
            if (context is Type)
            {
                activation = new SoftPanelActivationInfo((Type)context);
            }
            if (activation != null)
            {
                return activation.CreatePanel(DataDictionary);
            }
            return context;
        }

        private void Show(object context, bool isPrevious)
        {
            _current = context;
            SoftPanelInfo info = context as SoftPanelInfo;
            SoftPanel panel = info != null ? info.Open(this) : (SoftPanel)context;
            _panelHost.Controls.Clear();
            panel.Location = new Point(0, 0);
            panel.Height = Math.Max(panel.Height, SoftKey.KeyTop + SoftPanel.SlotCount * SoftKey.KeyPitch);
            _panelHost.Controls.Add(panel);
            if (info != null)
            {
                info.Activate(isPrevious);
            }
            panel.RaiseActiveContext(new ActiveContextEventArgs(isPrevious));
            ContextChanged?.Invoke(this, EventArgs.Empty);
        }

        private void Hide(object context)
        {
            if (ActiveFunction.SelectedObject != null)
            {
                Activate(null, null);
            }
            SoftPanelInfo info = context as SoftPanelInfo;
            if (info != null)
            {
                info.Close();
            }
            else
            {
                ((SoftPanel)context).RaiseInActivePreviousContext();
            }
            _panelHost.Controls.Clear();
        }

        private static void Close(object context)
        {
            IDisposable d = context as IDisposable;
            if (d != null && context is SoftPanelInfo)
            {
                d.Dispose();
            }
        }

        private void ShowActiveFunction()
        {
            IParameter p = ActiveFunction.SelectedObject;
            _entry.Visible = p != null;
            _entryLabel.Text = p == null ? string.Empty : (ActiveFunction.Label ?? p.Key) + "\n" + p.FormattedValue;
        }

        private void OnEntryKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                EnterValue(_entry.Text);
                _entry.Text = string.Empty;
                e.SuppressKeyPress = true;
            }
        }
    }
}

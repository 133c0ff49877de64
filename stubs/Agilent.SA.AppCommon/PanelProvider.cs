// Stand-in for the instrument framework's panel registry and readback updater (Agilent.SA.AppCommon).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Keysight.SA.Data;

namespace Agilent.SA.AppCommon
{
    /// <summary>Soft panels registered by name, opened in the container the host sets.</summary>
    public class PanelProvider
    {
        private readonly Dictionary<string, SoftPanel> _panels = new Dictionary<string, SoftPanel>();

        public SoftPanelContainer PanelContainer { get; set; }

        public bool ContainsKey(string key)
        {
            return _panels.ContainsKey(key);
        }

        public void Add(string key, SoftPanel panel)
        {
            _panels[key] = panel;
        }

        public void ActivePanel(string key)
        {
            SoftPanel panel;
            if (PanelContainer != null && _panels.TryGetValue(key, out panel))
            {
                PanelContainer.SetContext(panel);
            }
        }
    }

    /// <summary>Keeps a key's SupplementalText2 equal to a text made from a parameter, after each change.</summary>
    public class StringUpdater
    {
        private readonly Control _button;
        private readonly IParameter _parameter;
        private readonly Func<IParameter, string> _format;

        public StringUpdater(Control button, IParameter parameter, Func<IParameter, string> format, bool updateNow)
        {
            _button = button;
            _parameter = parameter;
            _format = format;
            if (_parameter != null)
            {
                _parameter.AfterValueChanged += OnChanged;
            }
            if (updateNow)
            {
                OnChanged(this, EventArgs.Empty);
            }
        }

        private void OnChanged(object sender, EventArgs e)
        {
            SoftKey key = _button as SoftKey;
            if (key != null)
            {
                key.SupplementalText2 = _format(_parameter);
            }
        }
    }
}

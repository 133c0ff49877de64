using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace SystemPanelsHost
{
    /// <summary>
    /// Shows in the main window the information view that "Select System" names, and routes the
    /// page requests to it. Selections without a view show the application's view again.
    /// </summary>
    internal sealed class SystemViews
    {
        private readonly IACMainForm _mainForm;
        private readonly IEnumParameter<SystemSelections> _selectSystem;
        private readonly Dictionary<SystemSelections, Func<Control>> _views = new Dictionary<SystemSelections, Func<Control>>
        {
            { SystemSelections.System, () => new ShowSystemControl() },
        };

        public SystemViews(IACMainForm mainForm)
        {
            _mainForm = mainForm;
            ISystemDataService data = InstrumentServiceProvider.GetService<ISystemDataService>();
            _selectSystem = data.DataDictionary.SafeGet<IEnumParameter<SystemSelections>>("Select System");
            _selectSystem.AfterValueChanged += OnSelectionChanged;
            PageEvents.PageUp += (s, e) => Page(v => v.PageUp());
            PageEvents.PageDown += (s, e) => Page(v => v.PageDown());
        }

        /// <summary>The information view shown now, or null.</summary>
        public Control Current
        {
            get { return _mainForm.SystemView; }
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (_mainForm.IsHandleCreated && _mainForm.InvokeRequired)
            {
                _mainForm.SafeBeginInvoke(Show);
            }
            else
            {
                Show();
            }
        }

        private void Show()
        {
            Func<Control> create;
            _mainForm.SystemView = _views.TryGetValue(_selectSystem.Value, out create) ? create() : null;
        }

        private void Page(Action<ISystemView> page)
        {
            ISystemView view = _mainForm.SystemView as ISystemView;
            if (view != null)
            {
                page(view);
            }
        }
    }
}

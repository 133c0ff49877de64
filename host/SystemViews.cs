using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.IACUI;
using Agilent.SA.IACUI.SystemControls;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace SystemPanelsHost
{
    /// <summary>
    /// Shows in the main window the information view that "Select System" names, and routes the
    /// page requests to it. A key's selection and the selection its panel writes on connect name
    /// the same view. Selections without a view show the application's view again.
    /// </summary>
    internal sealed class SystemViews
    {
        private readonly IACMainForm _mainForm;
        private readonly IEnumParameter<SystemSelections> _selectSystem;
        private readonly Dictionary<SystemSelections, Type> _views = new Dictionary<SystemSelections, Type>
        {
            { SystemSelections.System, typeof(ShowSystemControl) },
            { SystemSelections.Page, typeof(ShowSystemControl) },
            { SystemSelections.Errors, typeof(ShowErrorsControl) },
            { SystemSelections.SystemError, typeof(ShowErrorsControl) },
            { SystemSelections.Hardware, typeof(ShowHardwareControl) },
            { SystemSelections.Internal, typeof(ShowHardwareControl) },
            { SystemSelections.LXI, typeof(ShowLxi) },
            { SystemSelections.Software, typeof(ShowSoftwareForm) },
            { SystemSelections.SoftwareSupport, typeof(ShowSoftwareSupportControl) },
            { SystemSelections.Firmware, typeof(ShowSoftwareSupportControl) },
            { SystemSelections.Diagnostics, typeof(ShowSoftwareForm) },
            { SystemSelections.DiagAlignStats, typeof(ShowAlignStatsControl) },
            { SystemSelections.AlignStats, typeof(ShowAlignStatsControl) },
            { SystemSelections.HDWR_STATUS, typeof(ShowHwStatsControl) },
            { SystemSelections.RemoteConfig, typeof(RemoteConfigControl) },
            { SystemSelections.Applications, typeof(ConfigModesControl) },
            { SystemSelections.Fpga, typeof(FpgaConfigurationControl) },
        };

        /// <summary>The test whose results view each "Select System SelfTest Results" value shows.</summary>
        private readonly Dictionary<SystemSelfTestRetsSelections, string> _selfTests = new Dictionary<SystemSelfTestRetsSelections, string>
        {
            { SystemSelfTestRetsSelections.Source, SoftpanelResources.SourceSelfTestRetsPageTitle },
            { SystemSelfTestRetsSelections.RfioConv, SoftpanelResources.RFIOSelfTestRetsPageTitle },
            { SystemSelfTestRetsSelections.FecConv, SoftpanelResources.FECSelfTestRetsPageTitle },
        };
        private readonly IEnumParameter<SystemSelfTestRetsSelections> _selectSelfTest;

        public SystemViews(IACMainForm mainForm)
        {
            _mainForm = mainForm;
            ISystemDataService data = InstrumentServiceProvider.GetService<ISystemDataService>();
            _selectSystem = data.DataDictionary.SafeGet<IEnumParameter<SystemSelections>>("Select System");
            _selectSystem.AfterValueChanged += OnSelectionChanged;
            InstrumentServiceProvider.GetService<IAlignmentService>().AlignmentActivityCompleted += OnAlignmentCompleted;
            _selectSelfTest = data.DataDictionary.SafeGet<IEnumParameter<SystemSelfTestRetsSelections>>("Select System SelfTest Results");
            _selectSelfTest.AfterValueChanged += OnSelfTestChanged;
            ShowEvents.ShowLxiView += OnShowLxi;
            ShowEvents.ShowLxiEventLogView += OnShowLxiEventLog;
            _mainForm.ActivePanelContainer.ContextChanged += OnMenuChanged;
            PageEvents.PageUp += OnPageUp;
            PageEvents.PageDown += OnPageDown;
            _mainForm.Disposed += OnMainFormDisposed;
        }

        private void OnMainFormDisposed(object sender, EventArgs e)
        {
            ShowEvents.ShowLxiView -= OnShowLxi;
            ShowEvents.ShowLxiEventLogView -= OnShowLxiEventLog;
            PageEvents.PageUp -= OnPageUp;
            PageEvents.PageDown -= OnPageDown;
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            OnUiThread(() => Show(ViewFor(_selectSystem.Value)));
        }

        /// <summary>The alignment statistics view shows the alignments run so far.</summary>
        private void OnAlignmentCompleted(object sender, EventArgs e)
        {
            OnUiThread(ShowAlignStats);
        }

        private void ShowAlignStats()
        {
            ShowAlignStatsControl stats = Current as ShowAlignStatsControl;
            if (stats != null)
            {
                stats.ShowAlignStatsList();
            }
        }

        /// <summary>A test's results show its results view; none shows what "Select System" names again.</summary>
        private void OnSelfTestChanged(object sender, EventArgs e)
        {
            OnUiThread(() =>
            {
                string test;
                if (_selfTests.TryGetValue(_selectSelfTest.Value, out test))
                {
                    _mainForm.SystemView = new ShowWctSTestRetsControl(test);
                }
                else
                {
                    Show(ViewFor(_selectSystem.Value));
                }
            });
        }

        private void OnShowLxi(object sender, EventArgs e)
        {
            OnUiThread(() => Show(typeof(ShowLxi)));
        }

        private void OnShowLxiEventLog(object sender, EventArgs e)
        {
            OnUiThread(() => Show(typeof(ShowLxiEventLogControl)));
        }

        /// <summary>
        /// The LXI pages leave with their menus, as the other pages do: back on the LXI menu the LXI page shows
        /// again; on any other menu "Select System" goes back to Spectrum.
        /// </summary>
        private void OnMenuChanged(object sender, EventArgs e)
        {
            SoftPanelInfo menu = _mainForm.ActivePanelContainer.CurrentContextInfo;
            if (menu is LxiPanelInfo)
            {
                if (Current is ShowLxiEventLogControl)
                {
                    Show(typeof(ShowLxi));
                }
            }
            else if (!(menu is LxiEventLogPanelInfo) && (Current is ShowLxi || Current is ShowLxiEventLogControl))
            {
                if (_selectSystem.Value == SystemSelections.LXI)
                {
                    // its change shows the view that Spectrum names
                    _selectSystem.Value = SystemSelections.Spectrum;
                }
                else
                {
                    Show(ViewFor(_selectSystem.Value));
                }
            }
        }

        private void OnPageUp(object sender, EventArgs e)
        {
            OnUiThread(() => Page(v => v.PageUp()));
        }

        private void OnPageDown(object sender, EventArgs e)
        {
            OnUiThread(() => Page(v => v.PageDown()));
        }

        /// <summary>The information view shown now, or null.</summary>
        public Control Current
        {
            get { return _mainForm.SystemView; }
        }

        private Type ViewFor(SystemSelections selection)
        {
            Type view;
            return _views.TryGetValue(selection, out view) ? view : null;
        }

        private void OnUiThread(MethodInvoker action)
        {
            if (_mainForm.IsHandleCreated && _mainForm.InvokeRequired)
            {
                _mainForm.SafeBeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>Shows a view of the type (made with its constructor that needs no arguments), keeping the one shown when it is of that type already.</summary>
        private void Show(Type view)
        {
            if (view == null)
            {
                _mainForm.SystemView = null;
            }
            else if (Current == null || Current.GetType() != view)
            {
                ConstructorInfo ctor = view.GetConstructors().First(c => c.GetParameters().All(p => p.IsOptional));
                _mainForm.SystemView = (Control)ctor.Invoke(ctor.GetParameters().Select(p => p.DefaultValue).ToArray());
                ShowAlignStats();
            }
        }

        /// <summary>The Print key: the view shown prints its page if it can, else the screen is printed.</summary>
        public void Print()
        {
            MethodInfo print = Current == null ? null : Current.GetType().GetMethod("Print", Type.EmptyTypes);
            if (print != null)
            {
                print.Invoke(Current, null);
            }
            else
            {
                InstrumentServiceProvider.GetService<IPrintService>().PrintScreen();
            }
        }

        private void Page(Action<ISystemView> page)
        {
            ISystemView view = Current as ISystemView;
            if (view != null)
            {
                page(view);
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// The instrument's main window: the soft panel container on the right and, on the left, the
    /// current view: an information view while one is shown, else the application's view.
    /// </summary>
    public class IACMainForm : Form, IContainerForm
    {
        #region Fields

        private SoftPanelContainer _panelContainer;
        private Panel _viewArea;
        private Control _appView;
        private Control _systemView;
        private bool _remote;

        #endregion

        #region Constructor

        public IACMainForm()
        {
            InitializeComponent();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// The container that shows the current soft panel.
        /// </summary>
        public SoftPanelContainer ActivePanelContainer
        {
            get { return _panelContainer; }
        }

        /// <summary>
        /// The current application's view, shown while no information view is.
        /// </summary>
        public Control CurrentAppView
        {
            get { return _appView; }
            set
            {
                _appView = value;
                ShowCurrentView();
            }
        }

        /// <summary>
        /// The information view shown over the application's view; null shows the application's
        /// view again. A view that is replaced is disposed.
        /// </summary>
        public Control SystemView
        {
            get { return _systemView; }
            set
            {
                if (_systemView == value)
                {
                    return;
                }
                Control old = _systemView;
                _systemView = value;
                ShowCurrentView();
                if (old != null)
                {
                    old.Dispose();
                }
            }
        }

        /// <summary>
        /// True while the instrument is under remote control; the title shows it.
        /// </summary>
        public bool Remote
        {
            get { return _remote; }
            set
            {
                _remote = value;
                this.SafeBeginInvoke(() => Text = ControlsHelper.AddConfigNameToTitle("Signal Analyzer") + (_remote ? " (Remote)" : string.Empty));
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Turns the help mode on: keys then show their help topic instead of acting.
        /// </summary>
        public void ShowHelp()
        {
            AppHelpProvider.State = true;
        }

        /// <summary>
        /// Turns the help mode off.
        /// </summary>
        public void CloseHelp()
        {
            AppHelpProvider.State = false;
        }

        /// <summary>
        /// Returns the instrument from remote to local control.
        /// </summary>
        public void Local()
        {
            Remote = false;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Offers the insufficient-resources dialog for an application that does not fit in
        /// memory, with its soft keys, and acts on the choice: restart the instrument software,
        /// clear the preloads and restart, or open Configure Applications. Cancel does nothing.
        /// </summary>
        public InsufficientResourcesDialog.ActionType ShowInsufficientResourcesDialogAndRestartXSA(string scpiLongName)
        {
            InsufficientResourcesDialog.ActionType action;
            using (InsufficientResourcesDialog dialog = new InsufficientResourcesDialog(scpiLongName, _panelContainer))
            {
                dialog.ShowDialog(this);
                action = dialog.SelectedAction;
            }

            switch (action)
            {
                case InsufficientResourcesDialog.ActionType.ClearPreloadsAndRestart:
                    IApplicationPreloadConfig preloadConfig = InstrumentServiceProvider.GetService<IApplicationPreloadConfig>();
                    preloadConfig.PreloadApps.Clear();
                    preloadConfig.WriteToRegistry();
                    Restart();
                    break;
                case InsufficientResourcesDialog.ActionType.ShutDownAndRestart:
                    Restart();
                    break;
                case InsufficientResourcesDialog.ActionType.ConfigureApplications:
                    ISystemDataService systemDataService = InstrumentServiceProvider.GetService<ISystemDataService>();
                    ((IEnumParameter)systemDataService["Select System"]).Value = SystemSelections.Applications;
                    ShowEvents.RaiseConfigModesView();
                    _panelContainer.SetContext(typeof(ConfigApplicationsPanelInfo));
                    break;
            }
            return action;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Asks the host to exit and start the instrument software again, without asking first.
        /// </summary>
        private void Restart()
        {
            IHostLifeCycle hostLifeCycle = InstrumentServiceProvider.GetService<IHostLifeCycle>();
            hostLifeCycle.XSARestart = true;
            hostLifeCycle.IsConfirmationMessageNeeded = false;
            hostLifeCycle.Exit();
        }

        private void ShowCurrentView()
        {
            Control view = _systemView ?? _appView;
            _viewArea.Controls.Clear();
            if (view != null)
            {
                view.Dock = DockStyle.Fill;
                _viewArea.Controls.Add(view);
            }
        }

        private void InitializeComponent()
        {
            _panelContainer = new SoftPanelContainer();
            _viewArea = new Panel();
            SuspendLayout();
            _panelContainer.Dock = DockStyle.Right;
            _panelContainer.Name = "_panelContainer";
            _panelContainer.Width = 160;
            _viewArea.Dock = DockStyle.Fill;
            _viewArea.Name = "_viewArea";
            _viewArea.BackColor = Color.White;
            ClientSize = new Size(1024, 768);
            Controls.Add(_viewArea);
            Controls.Add(_panelContainer);
            KeyPreview = true;
            Name = "IACMainForm";
            Text = ControlsHelper.AddConfigNameToTitle("Signal Analyzer");
            ResumeLayout(false);
        }

        #endregion
    }
}

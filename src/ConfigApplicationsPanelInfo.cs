/*
 * Provides the soft keys for configuring which applications are preloaded: select or deselect all,
 * move up or down, toggle one entry, save and exit, and exit without saving. Most keys only raise
 * a ShowEvents notification, and this class keeps no selection state of its own. The save key is
 * enabled only while the preload configuration reports no selection overflow. Saving applies the
 * changes and asks whether to restart. If the user declines, the panel goes back and resets the
 * system selection to Standard.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;

namespace Agilent.SA.IACUI
{
    using WinForms = System.Windows.Forms;
    /// <summary>
    /// Summary description for ConfigApplicationsPanelInfo.
    /// </summary>
    internal class ConfigApplicationsPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Fetched in ConnectEvents, not the constructor, so DisconnectEvents relies on
        /// ConnectEvents having run first.
        /// </summary>
        private IApplicationPreloadConfig _iAppPreloadConfig;
        private IImmediateActionSoftKeyInfo _selectAll;
        private IImmediateActionSoftKeyInfo _deselectAll;
        private IImmediateActionSoftKeyInfo _moveUp;
        private IImmediateActionSoftKeyInfo _moveDown;
        private IImmediateActionSoftKeyInfo _toggle;
        private IImmediateActionSoftKeyInfo _saveChangesAndExit;
        private IImmediateActionSoftKeyInfo _exitWithoutSaving;

        public ConfigApplicationsPanelInfo(IDataDictionary data) : base(data)
        {
            Initialize();
        }

        #region ISAInfos members

        private void Initialize()
        {
            this.Title = "Config Apps";
            this.Name = typeof (ConfigApplicationsPanelInfo).Name;
            this.HelpContext = 3616;

            _selectAll = SoftKeyInfoFactory.CreateInstance(_selectAll);
            _selectAll.Name = "_selectAll";
            _selectAll.ButtonStyle = ImmediateActionStyle.Normal;
            _selectAll.LabelText1 = "Select All";
            _selectAll.HelpContext = 3617;
            _selectAll.Click = OnSelectAll;
            this.Add(_selectAll);

            _deselectAll = SoftKeyInfoFactory.CreateInstance(_deselectAll);
            _deselectAll.Name = "_deselectAll";
            _deselectAll.ButtonStyle = ImmediateActionStyle.Normal;
            _deselectAll.LabelText1 = "Deselect All";
            _deselectAll.Click = OnDeslectAll;
            _deselectAll.HelpContext = 3618;
            this.Add(_deselectAll);

            _moveUp = SoftKeyInfoFactory.CreateInstance(_moveUp);
            _moveUp.Name = "_moveUp";
            _moveUp.ButtonStyle = ImmediateActionStyle.Normal;
            _moveUp.LabelText1 = "Move Up";
            _moveUp.Click = OnMoveUp;
            _moveUp.HelpContext = 3619;
            this.Add(_moveUp);

            _moveDown = SoftKeyInfoFactory.CreateInstance(_moveDown);
            _moveDown.Name = "_moveDown";
            _moveDown.ButtonStyle = ImmediateActionStyle.Normal;
            _moveDown.LabelText1 = "Move Down";
            _moveDown.Click = OnMoveDown;
            _moveDown.HelpContext = 3620;
            this.Add(_moveDown);

            _toggle = SoftKeyInfoFactory.CreateInstance(_toggle);
            _toggle.Name = "_toggle";
            _toggle.ButtonStyle = ImmediateActionStyle.Slash;
            _toggle.LabelText1 = "Select/";
            _toggle.LabelText2 = "Deselect";
            _toggle.Click = OnSelectDeslect;
            _toggle.HelpContext = 3621;
            this.Add(_toggle);

            _saveChangesAndExit = SoftKeyInfoFactory.CreateInstance(_saveChangesAndExit);
            _saveChangesAndExit.Name = "_saveChangesAndExit";
            _saveChangesAndExit.ButtonStyle = ImmediateActionStyle.Slash;
            _saveChangesAndExit.LabelText1 = "Save Changes";
            _saveChangesAndExit.LabelText2 = "and Exit";
            _saveChangesAndExit.Click = OnSaveChangesAndExit;
            _saveChangesAndExit.HelpContext = 3622;
            this.Add(_saveChangesAndExit);

            _exitWithoutSaving = SoftKeyInfoFactory.CreateInstance(_exitWithoutSaving);
            _exitWithoutSaving.Name = "_exitWithoutSaving";
            _exitWithoutSaving.ButtonStyle = ImmediateActionStyle.Slash;
            _exitWithoutSaving.LabelText1 = "Exit Without";
            _exitWithoutSaving.LabelText2 = "Saving";
            _exitWithoutSaving.Click = OnExitWithoutSaving;
            _exitWithoutSaving.HelpContext = 3623;
            this.Add(_exitWithoutSaving);
        }

        #endregion ISAInfos members

        #region Overrides

        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            _iAppPreloadConfig = InstrumentServiceProvider.GetService<IApplicationPreloadConfig>();
            // Debug check that the service lookup returned an instance before its event is used
            // below.
            AssertUtil.DebugAssert("ConfigModesControl.OnCreateControl()",
                                   _iAppPreloadConfig != null, "_iAppPreloadConfig is null",
                                   "cannot get IApplicationPreloadConfig", null);

            _iAppPreloadConfig.AppSelectionOverflowValueChanged += OnAppSelectionOverflowValueChanged;
            // Calls the handler once directly, so the save key state is correct before any
            // overflow change is raised.
            OnAppSelectionOverflowValueChanged(this, EventArgs.Empty);
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            _iAppPreloadConfig.AppSelectionOverflowValueChanged -= OnAppSelectionOverflowValueChanged;
        }

        private void OnAppSelectionOverflowValueChanged(object sender, EventArgs e)
        {
            // Example: when SelectionOverflow is true the save key is disabled, and it is enabled
            // again when the flag returns to false.
            _saveChangesAndExit.Enabled = !_iAppPreloadConfig.SelectionOverflow;
        }

        #endregion

        #region Event Handers

        /// <summary>
        /// Like the other key handlers here, this one only raises a ShowEvents notification.
        /// </summary>
        private void OnSelectAll(object sender, EventArgs e)
        {
            ShowEvents.RaiseSelectAll();
        }

        private void OnDeslectAll(object sender, EventArgs e)
        {
            ShowEvents.RaiseDeselectAll();
        }

        private void OnMoveUp(object sender, EventArgs e)
        {
            ShowEvents.RaiseMoveUp();
        }

        private void OnMoveDown(object sender, EventArgs e)
        {
            ShowEvents.RaiseMoveDown();
        }

        private void OnSelectDeslect(object sender, EventArgs e)
        {
            ShowEvents.RaiseSelectDeselect();
        }

        private void OnSaveChangesAndExit(object sender, EventArgs e)
        {
            // Applies the changes before asking about the restart; the message format takes
            // Environment.NewLine as its first argument, and both strings come from the
            // "BaseInstrument" resource manager.
            ShowEvents.RaiseApplyChanges();
            var rmf = InstrumentServiceProvider.GetService<ISAResourceManagerFactory>();
            var rm = rmf.GetResourceManager("BaseInstrument");
            var restart = WinForms.MessageBox.Show(string.Format(rm.GetMessage("SystemApp.ConfigAppSavedRestart_Msg"),
                                                                 Environment.NewLine),
                                                   rm.GetMessage("SystemApp.ConfigAppSavedRestart_Title"),
                                                   WinForms.MessageBoxButtons.OKCancel,
                                                   WinForms.MessageBoxIcon.Exclamation);
            // Only OK raises the restart event; any other result goes down the exit-without-saving
            // path.
            if (restart == WinForms.DialogResult.OK)
                ShowEvents.RaiseRestartXSA();
            else // restore the changes when users hit Cancel
                OnExitWithoutSaving(this, EventArgs.Empty);
        }

        private void OnExitWithoutSaving(object sender, EventArgs e)
        {
            // Steps back with Previous(), then sets "Select System" to SystemSelections.Standard;
            // the save path's cancel branch runs this too.
            Previous();
            var sysDataSvc = InstrumentServiceProvider.GetService<ISystemDataService>();
            var systSelection = sysDataSvc["Select System"] as IEnumParameter;
            systSelection.Value = SystemSelections.Standard;            
        }

        #endregion
    }
}

/*
 * Builds a soft-key panel titled "Restart" with four immediate-action keys: shut down and restart,
 * clear preloads and restart, configure applications, and cancel. The constructor creates and adds
 * the keys, then stores one click delegate per key. ConnectEvents and DisconnectEvents attach and
 * detach those stored delegates. Each click handler calls Previous and then, if a dialog has been
 * attached through ConnectDialogWindow, calls that dialog's matching method. ProcessSoftKeys lets
 * a caller fire a key by its position instead of by a real click.
 */
using System;

using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;


namespace Agilent.SA.IACUI.SystemPanels
{
    class InsufficientResourcesPanelInfo : SoftPanelInfo
    {
        private IImmediateActionSoftKeyInfo _shutDownAndRestart;
        private IImmediateActionSoftKeyInfo _clearPreloadsAndRestart;
        private IImmediateActionSoftKeyInfo _configApp;
        private IImmediateActionSoftKeyInfo _cancel;

        /// <summary>
        /// Creates the panel and its soft key handlers.
        /// </summary>
        /// <param name="data">The data dictionary passed to the base panel.</param>
        public InsufficientResourcesPanelInfo(IDataDictionary data)
            : base(data)
        {
            // The keys are built here, before the delegate fields below are assigned; their Click
            // events are wired only later, in ConnectEvents.
            this.InitializePanel();

            // Each delegate is kept in a field so that DisconnectEvents removes the same instance
            // that ConnectEvents added.
            this.OnShutDownAndRestart_ClickDel = new EventHandler(this.OnShutDownAndRestart_Click);
            this.OnClearPreloadsAndRestart_ClickDel = new EventHandler(this.OnClearPreloadsAndRestart_Click);
            this.OnConfigApp_ClickDel = new EventHandler(this.OnConfigApp_Click);
            this.OnCancel_ClickDel = new EventHandler(this.OnCancel_Click);
        }

        private void InitializePanel()
        {
            this.Title = "Restart";
            this.Name = typeof(InsufficientResourcesPanelInfo).Name;

            //create immediate action soft keys
            this._shutDownAndRestart = SoftKeyInfoFactory.CreateInstance(this._shutDownAndRestart);
            // As with the first key, each field is passed to the factory before it has been
            // assigned, and the returned key replaces it.
            this._clearPreloadsAndRestart = SoftKeyInfoFactory.CreateInstance(this._clearPreloadsAndRestart);
            this._configApp = SoftKeyInfoFactory.CreateInstance(this._configApp);
            this._cancel = SoftKeyInfoFactory.CreateInstance(this._cancel);

            // The first three keys use the alternate-label-color style; the cancel key uses the
            // plain Action style.
            this._shutDownAndRestart.ButtonStyle = ImmediateActionStyle.ActionWithAlternateLabelColor;
            this._shutDownAndRestart.Enabled = true;
            this._shutDownAndRestart.HelpContext = -1;
            this._shutDownAndRestart.KeyState = 0;
            this._shutDownAndRestart.LabelText1 = "Shut Down";
            this._shutDownAndRestart.LabelText2 = "and Restart";
            this._shutDownAndRestart.Name = "_shutDownAndRestart";
            this._shutDownAndRestart.UserEnabled = false;
            this._shutDownAndRestart.ButtonData = false;

            //set up 2nd immediate action soft key
            this._clearPreloadsAndRestart.ButtonStyle = ImmediateActionStyle.ActionWithAlternateLabelColor;
            this._clearPreloadsAndRestart.Enabled = true;
            this._clearPreloadsAndRestart.HelpContext = -1;
            this._clearPreloadsAndRestart.KeyState = 0;
            this._clearPreloadsAndRestart.LabelText1 = "Clear Preloads";
            this._clearPreloadsAndRestart.LabelText2 = "and Restart";
            this._clearPreloadsAndRestart.Name = "_clearPreloadsAndRestart";
            this._clearPreloadsAndRestart.UserEnabled = false;
            this._clearPreloadsAndRestart.ButtonData = false;

            //set up immediate action soft key
            this._configApp.ButtonStyle = ImmediateActionStyle.ActionWithAlternateLabelColor;
            this._configApp.Enabled = true;
            this._configApp.HelpContext = -1;
            this._configApp.KeyState = 0;
            this._configApp.LabelText1 = "Configure";
            this._configApp.LabelText2 = "Applications";
            this._configApp.Name = "_configApp";
            this._configApp.UserEnabled = false;
            this._configApp.ButtonData = false;

            //set up immediate action soft key
            this._cancel.ButtonStyle = ImmediateActionStyle.Action;
            this._cancel.Enabled = true;
            this._cancel.HelpContext = -1;
            this._cancel.KeyState = 0;
            this._cancel.LabelText1 = "Cancel";
            this._cancel.Name = "_cancel";
            this._cancel.UserEnabled = false;
            this._cancel.ButtonData = false;

            //add immediate action soft keys
            this.Add(this._shutDownAndRestart);
            // These keys are added in this order, and ProcessSoftKeys scans InfoList in list
            // order.
            this.Add(this._clearPreloadsAndRestart);
            this.Add(this._configApp);
            this.Add(this._cancel);
        }

        /// <summary>
        /// The base class hooks its own events first; then each key's Click event gets its handler.
        /// </summary>
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            this._shutDownAndRestart.Click += this.OnShutDownAndRestart_ClickDel;
            this._clearPreloadsAndRestart.Click += this.OnClearPreloadsAndRestart_ClickDel;
            this._configApp.Click += this.OnConfigApp_ClickDel;
            this._cancel.Click += this.OnCancel_ClickDel;
        }

        /// <summary>
        /// Mirrors ConnectEvents and removes the same delegate instances from the same four keys.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            this._shutDownAndRestart.Click -= this.OnShutDownAndRestart_ClickDel;
            this._clearPreloadsAndRestart.Click -= this.OnClearPreloadsAndRestart_ClickDel;
            this._configApp.Click -= this.OnConfigApp_ClickDel;
            this._cancel.Click -= this.OnCancel_ClickDel;
        }

        /// <summary>
        /// Only one dialog is held at a time; a later call replaces the earlier reference.
        /// </summary>
        public void ConnectDialogWindow(InsufficientResourcesDialog dialogWindow)
        {
            this._dialogWindow = dialogWindow;
        }

        /// <summary>
        /// After this call, every click handler still calls Previous but skips the dialog call.
        /// </summary>
        public void DisconnectDialogWindow()
        {
            this._dialogWindow = null;
        }

        /// <summary>
        /// Entries that are not ImmediateActionSoftKeyInfo, or that have no Click handler, are
        /// skipped. For example, if two keys reported the same Position, only the first one in
        /// InfoList would fire because of the break. If no key matches, nothing happens.
        /// </summary>
        public void ProcessSoftKeys(SoftKeyPosition position)
        {
            foreach (Object softKey in this.InfoList)
            {
                ImmediateActionSoftKeyInfo immediateActionSoftKey = softKey as ImmediateActionSoftKeyInfo;
                if (immediateActionSoftKey != null
                    && immediateActionSoftKey.Position == (int)position
                    && immediateActionSoftKey.Click != null)
                {
                    // The panel, not the key, is passed as the sender.
                    immediateActionSoftKey.Click(this, EventArgs.Empty);
                    break;
                }
            }
        }

        /// <summary>
        /// Set by ConnectDialogWindow and cleared by DisconnectDialogWindow; it may be null when a
        /// key is clicked.
        /// </summary>
        private InsufficientResourcesDialog _dialogWindow;

        /// <summary>
        /// Handle Shut Down and Restart softkey click
        /// </summary>
        private EventHandler OnShutDownAndRestart_ClickDel;
        /// <summary>
        /// Previous runs before the dialog call, so the panel navigates back even when no dialog is
        /// connected.
        /// </summary>
        private void OnShutDownAndRestart_Click(Object sender, EventArgs args)
        {
            this.Previous();
            if (this._dialogWindow != null)
            {
                this._dialogWindow.ShutDownAndRestart();
            }
        }

        /// <summary>
        /// Handle Clear Preloads and Restart softkey click
        /// </summary>
        private EventHandler OnClearPreloadsAndRestart_ClickDel;
        private void OnClearPreloadsAndRestart_Click(Object sender, EventArgs args)
        {
            this.Previous();
            if (this._dialogWindow != null)
            {
                this._dialogWindow.ClearPreloadsAndRestart();
            }
        }

        private EventHandler OnConfigApp_ClickDel;
        /// <summary>
        /// Same pattern as the other handlers: navigate back, then forward to the dialog's
        /// ConfigApp if one is attached.
        /// </summary>
        private void OnConfigApp_Click(Object sender, EventArgs args)
        {
            this.Previous();
            if (this._dialogWindow != null)
            {
                this._dialogWindow.ConfigApp();
            }
        }

        private EventHandler OnCancel_ClickDel;
        /// <summary>
        /// Cancel also goes through the dialog, so the dialog decides what cancelling means beyond
        /// leaving this panel.
        /// </summary>
        private void OnCancel_Click(Object sender, EventArgs args)
        {
            this.Previous();
            if (this._dialogWindow != null)
            {
                this._dialogWindow.Cancel();
            }
        }
    }
}

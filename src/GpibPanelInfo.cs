/*
 * Builds the GPIB settings soft panel with two keys: one that edits the instrument's GPIB address,
 * and one that opens the GPIB controller panel. ConnectEvents gets the system data service. It
 * binds the address key to the "GPIB Address" integer parameter and makes that key the active
 * function. It also subscribes to the "GPIB Controller Enabled" boolean so the controller key's
 * supplemental text reads Enabled or Disabled. DisconnectEvents removes that subscription, and the
 * handler queues the text change onto the soft panel's thread.
 */
using System;
using System.Windows.Forms;

using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Utils;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Types;

namespace Agilent.SA.IACUI
{
    class GpibPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Becomes the panel's active function only once it is bound to the address parameter in
        /// ConnectEvents.
        /// </summary>
        IActiveFunctionSoftKeyInfo _addressButton;
        IBranchSoftKeyInfo _gpibControl;
        /// <summary>
        /// Kept as a field so DisconnectEvents unsubscribes from the same instance the handler
        /// reads; it stays null when the service or parameter is absent.
        /// </summary>
        IBooleanParameter _controller;

        #region Constructors
        public GpibPanelInfo(IDataDictionary data) : base(data)
        {
            HelpContext = 3625;
            Initialize();
        }

        private void Initialize()
        {
            Title = SoftpanelResources.GPIBTitle;

            Name = nameof(GpibPanelInfo);

            _addressButton = SoftKeyInfoFactory.CreateInstance(_addressButton);
            _gpibControl = SoftKeyInfoFactory.CreateInstance(_gpibControl);

            _addressButton.ButtonStyle = ActiveFunctionStyle.GPIBAddress;
            _addressButton.Enabled = true;
            _addressButton.HelpContext = 2101;
            _addressButton.KeyState = SoftKeyStates.Normal;
            _addressButton.Name = "_gpibAddress";
            _addressButton.UserEnabled = false;
            _addressButton.Visible = true;
            _addressButton.SetMultilineLabels(SoftpanelResources.GPIBAddress);
            _addressButton.ButtonData = false;

            _gpibControl.ButtonStyle = BranchStyle.GPIBController;
            _gpibControl.Enabled = true;
            _gpibControl.HelpContext = 3626;
            _gpibControl.KeyState = SoftKeyStates.Normal;
            _gpibControl.Name = "_gpibControl";
            _gpibControl.UserEnabled = false;
            _gpibControl.Visible = true;
            _gpibControl.SetMultilineLabels(SoftpanelResources.GPIBController);
            _gpibControl.ButtonData = false;
            // Pressing this branch key activates a GpibCtlInfo panel.
            _gpibControl.BranchContext = new SoftPanelActivationInfo(typeof(GpibCtlInfo));

            Add(_addressButton);
            Add(_gpibControl);
        }

        #endregion

        #region IFrontPanelInfo Overrides
        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            var sysData = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (sysData != null)
            {
                _controller = sysData["GPIB Controller Enabled"] as IBooleanParameter;// needed by method OnGpibControllerValueChanged
                if (_controller != null)
                    _controller.AfterValueChanged += OnGpibControllerValueChanged;

                // A missing or non-integer "GPIB Address" leaves the key unbound and no active
                // function set by this panel.
                IIntParameter gpibAddrParam = sysData["GPIB Address"] as IIntParameter;
                if (gpibAddrParam != null)
                {
                    _addressButton.SelectedDataParameter = gpibAddrParam;
                    ActiveFunction = _addressButton;
                }
            }

            OnGpibControllerValueChanged(this, EventArgs.Empty);  // to set the controller branch button supplemental text
        }
        /// <summary>
        /// Unsubscribing mirrors ConnectEvents; without it the parameter would keep calling this
        /// handler after the panel is disconnected.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            if (_controller != null)
                _controller.AfterValueChanged -= OnGpibControllerValueChanged;
        }
        #endregion

        #region Event Handlers
        private void OnGpibControllerValueChanged(object sender, EventArgs e)
        {
            if (SoftPanel == null) return;    // cannot set the supplemental text if there is no button
            MethodInvoker uiInvoke = () =>
                {
                    // When _controller is null (no service or parameter), the supplemental text is
                    // left as it was.
                    if (_controller != null)
                        if (_controller.Value == false)
                            _gpibControl.SetMultilineSupplemental(SoftpanelResources.Disabled);
                        else
                            _gpibControl.SetMultilineSupplemental(SoftpanelResources.Enabled);
                };

            // SafeBeginInvoke queues the lambda on SoftPanel's thread, so the caller, including
            // the AfterValueChanged raiser, does not wait for the label update.
            ControlsHelper.SafeBeginInvoke(SoftPanel, uiInvoke);

        }

        #endregion
    }
}

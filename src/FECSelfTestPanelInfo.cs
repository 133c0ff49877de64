/*
 * Builds the self-test results panel, which has previous-page and next-page keys that raise
 * PageEvents page-up and page-down. While the panel is connected, it sets the system "Select
 * System SelfTest Results" selection to the RF FEC results. On disconnect it sets that selection
 * back to Off. Both keys are created first, then configured, and added to the panel only at the
 * end of Initialize.
 */
using System;

using Agilent.SA.IACUI;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Types;
using Keysight.SA.Data;


namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Self Test Results panel.
    /// </summary>
    internal class FECSelfTestPanelInfo : SoftPanelInfo
    {
        public FECSelfTestPanelInfo(IDataDictionary data) : base(data)
        {
            Initialize();
        }
        private void Initialize()
        {
            Title = ResourceCatalog.SoftpanelResources.FECSelfTestRetsPageTitle;
            Name = "FECSelfTestResultsPanelInfo";
            HelpContext = -1;


            // Create Buttons
            _pageUp = SoftKeyInfoFactory.CreateInstance(_pageUp);
            _pageDown = SoftKeyInfoFactory.CreateInstance(_pageDown);

            // Set Page Up button
            _pageUp.ButtonStyle = ImmediateActionStyle.NormalMultiline;
            _pageUp.Enabled = true;
            _pageUp.KeyState = SoftKeyStates.Normal;
            _pageUp.Name = "_pageUp";
            _pageUp.UserEnabled = false;
            _pageUp.Visible = true;
            _pageUp.SetMultilineLabels(ResourceCatalog.SoftpanelResources.PreviousPage);
            _pageUp.ButtonData = false;
            // Click is assigned with `=`, so this handler replaces any earlier one rather than
            // adding to it.
            _pageUp.Click = new EventHandler(OnPageUpClick);
            _pageUp.HelpContext = -1;

            // Set Page Down button
            _pageDown.ButtonStyle = ImmediateActionStyle.NormalMultiline;
            _pageDown.Enabled = true;
            _pageDown.KeyState = SoftKeyStates.Normal;
            _pageDown.Name = "_pageDown";
            _pageDown.UserEnabled = false;
            _pageDown.Visible = true;
            _pageDown.SetMultilineLabels(ResourceCatalog.SoftpanelResources.NextPage);
            _pageDown.ButtonData = false;
            _pageDown.Click = new EventHandler(OnPageDownClick);
            _pageDown.HelpContext = -1;

            // Add to panel
            this.Add(_pageUp);
            this.Add(_pageDown);
        }
      
        private void OnPageUpClick(object sender, EventArgs e)
        {
            PageEvents.RaisePageUp();
        }

        private void OnPageDownClick(object sender, EventArgs e)
        {
            PageEvents.RaisePageDown();
        }

        /// <summary>
        /// Base wiring runs first, then the results selection is switched. If the system data
        /// service is unavailable, the selection is left unchanged.
        /// </summary>
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            ISystemDataService SysService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (SysService != null)
            {
                (SysService["Select System SelfTest Results"] as IEnumParameter).Value =
                    SystemSelfTestRetsSelections.RFFECSelfTestRets;
            }
        }

        /// <summary>
        /// Undoes ConnectEvents by setting the same selection to Off, again only when the service
        /// is available.
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            ISystemDataService SysService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (SysService != null)
            {
                (SysService["Select System SelfTest Results"] as IEnumParameter).Value =
                    SystemSelfTestRetsSelections.Off;
            }
        }

        /// <summary>
        /// Protected, so derived panels can reach the paging keys.
        /// </summary>
        protected IImmediateActionSoftKeyInfo _pageUp;
        protected IImmediateActionSoftKeyInfo _pageDown;
    }
}

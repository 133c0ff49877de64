/*
 * Describes a softpanel with Previous Page and Next Page immediate-action keys. Their clicks are
 * forwarded to PageEvents as page-up and page-down raises. While the panel's events are connected,
 * it sets the system parameter "Select System SelfTest Results" to Rfio. On disconnect it sets
 * that parameter back to Disabled, so the self-test results selection follows whether this panel
 * is connected.
 */
using System;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.AppCommon;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;


namespace Agilent.SA.IACUI
{
    internal class RFIOSelfTestPanelInfo: SoftPanelInfo
    {
        /// <summary>
        /// rf io SelfTest Panel Info
        /// </summary>
        public RFIOSelfTestPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();
        }

        private void Initialize()
        {
            Title = Agilent.SA.Application.ResourceCatalog.SoftpanelResources.RFIOSelfTestRetsPageTitle;
            Name = "RFIOSelfTestResultsPanelInfo";
            HelpContext = -1;

            // Both fields are null before these two calls, so every property set below depends on
            // these assignments coming first.
            _pageUp = SoftKeyInfoFactory.CreateInstance(_pageUp);
            _pageDown = SoftKeyInfoFactory.CreateInstance(_pageDown);
            _pageUp.ButtonStyle = ImmediateActionStyle.Normal;
            _pageUp.Enabled = true;
            _pageUp.KeyState = SoftKeyStates.NoState;
            _pageUp.Name = "_pageUp";
            _pageUp.UserEnabled = false;
            _pageUp.Visible = true;
            _pageUp.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.PreviousPage);
            _pageUp.ButtonData = false;
            // The handler does no paging itself; it only raises the shared page-up event for
            // whoever listens on PageEvents.
            _pageUp.Click += new EventHandler(OnPageUpClick);
            _pageUp.HelpContext = -1;
            
            _pageDown.ButtonStyle = ImmediateActionStyle.Normal;
            _pageDown.Enabled = true;
            _pageDown.KeyState = SoftKeyStates.NoState;
            _pageDown.Name = "_pageDown";
            _pageDown.UserEnabled = false;
            _pageDown.Visible = true;
            _pageDown.SetMultilineLabels(Agilent.SA.Application.ResourceCatalog.SoftpanelResources.NextPage);
            _pageDown.ButtonData = false;
            // Mirrors the page-up key exactly except for name, label and the page-down handler.
            _pageDown.Click += new EventHandler(OnPageDownClick);
            _pageDown.HelpContext = -1;

            Add(_pageUp);
            Add(_pageDown);
        }
        private void OnPageUpClick(object sender, EventArgs e)
        {
            PageEvents.RaisePageUp();
        }

        private void OnPageDownClick(object sender, EventArgs e)
        {
            PageEvents.RaisePageDown();
        }

        protected override void ConnectEvents()
        {
            // The base connection runs first. If the system data service is not available, the
            // results selection is left as it was.
            base.ConnectEvents();
            ISystemDataService systemData = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemData != null)
            {
                (systemData["Select System SelfTest Results"] as IEnumParameter).Value = SystemSelfTestRetsSelections.Rfio;
            }
        }

        protected override void DisconnectEvents()
        {
            // Setting Disabled here undoes the Rfio selection made in ConnectEvents, so the
            // selection is only active while this panel is connected.
            base.DisconnectEvents();
            ISystemDataService systemData = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemData != null)
            {
                (systemData["Select System SelfTest Results"] as IEnumParameter).Value = SystemSelfTestRetsSelections.Disabled; 
            }
        }


        protected IImmediateActionSoftKeyInfo _pageUp;
        protected IImmediateActionSoftKeyInfo _pageDown;
    }
}

/*
 * Builds a two-key panel for paging through source self-test results and ties the system's "Select
 * System SelfTest Results" selection to the panel's connection. The page keys only raise the
 * PageEvents page-up and page-down signals. ConnectEvents sets the selection to System and
 * DisconnectEvents resets it to None, so it reads System between a connect and the following
 * disconnect.
 */
using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MessageCatalog;
using Agilent.SA.Types;
using Agilent.SA.Application.ResourceCatalog;


namespace Agilent.SA.IACUI
{
    internal class SourceSelfTestPanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// Protected so derived panels can reach the two page keys; both stay null until Initialize
        /// runs from the constructor.
        /// </summary>
        protected IImmediateActionSoftKeyInfo _pageUp = null;
        protected IImmediateActionSoftKeyInfo _pageDown = null;

        public SourceSelfTestPanelInfo(IDataDictionary data) : base(data)
        {
            Initialize();
        }

        private void Initialize()
        {
            Title = SoftpanelResources.SourceSelfTestRetsPageTitle;
            // A fixed string that differs from the class name, unlike ShowPanelInfo, which takes
            // its name from its type.
            Name = "SourceSelfTestResultsPanelInfo";
            HelpContext = -1;

            // create the children softkeys
            _pageUp = SoftKeyInfoFactory.CreateInstance(_pageUp);
            _pageDown = SoftKeyInfoFactory.CreateInstance(_pageDown);

            _pageUp.ButtonStyle = ImmediateActionStyle.Regular;
            _pageUp.Enabled = true;
            _pageUp.KeyState = SoftKeyStates.Enabled;
            _pageUp.Name = "_pageUp";
            _pageUp.UserEnabled = false;
            _pageUp.Visible = true;
            _pageUp.SetMultilineLabels(SoftpanelResources.PreviousPage);
            _pageUp.ButtonData = false;
            _pageUp.Click = OnPageUpClick;
            _pageUp.HelpContext = -1;

            _pageDown.ButtonStyle = ImmediateActionStyle.Regular;
            _pageDown.Enabled = true;
            _pageDown.KeyState = SoftKeyStates.Enabled;
            _pageDown.Name = "_pageDown";
            _pageDown.UserEnabled = false;
            _pageDown.Visible = true;
            _pageDown.SetMultilineLabels(SoftpanelResources.NextPage);
            _pageDown.ButtonData = false;
            _pageDown.Click = OnPageDownClick;
            _pageDown.HelpContext = -1;

            // Add softkeys to this panel info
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
            base.ConnectEvents();

            ISystemDataService sys = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (sys != null)
            {
                // select system (1)
                (sys["Select System SelfTest Results"] as Keysight.SA.Data.IEnumParameter).Value = SystemSelfTestRetsSelections.System;
            }
        }

        protected override void DisconnectEvents()
        {
            // The base class disconnects first, then the selection returns to None, so it no
            // longer reports System once this panel is disconnected.
            base.DisconnectEvents();

            ISystemDataService sys = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (sys != null)
            {
                // select none (0)
                (sys["Select System SelfTest Results"] as Keysight.SA.Data.IEnumParameter).Value = SystemSelfTestRetsSelections.None;
            }
        }
    }
}

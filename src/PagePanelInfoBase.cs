/*
 * Builds a soft panel with previous-page and next-page keys, and ties the panel's connection
 * lifetime to the system selection. The abstract base creates and adds the two keys during
 * construction. Virtual hooks let subclasses change the title and help context and add more keys.
 * When events connect, the "Select System" parameter is switched to the subclass's selection. When
 * they disconnect, it goes back to Spectrum, but only if it still holds that selection. The two
 * concrete subclasses differ only in the selection they supply, Page or Software.
 */
using System;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Scpi;
using Agilent.SA.Serialize;
using Keysight.SA.Data;
using Agilent.SA.Types;
using Agilent.SA.Utils.Events;
using Agilent.SA.Utils;
using Agilent.SA.Instrument;
using Agilent.SA.Utils.Scpi;
using Agilent.SA.Application.ResourceCatalog;


namespace Agilent.SA.IACUI
{
    internal abstract class PagePanelInfoBase : SoftPanelInfo  
    {
        protected IImmediateActionSoftKeyInfo _pageUp;
        protected IImmediateActionSoftKeyInfo _pageDown;

        /// <summary>
        /// Value written to "Select System" when events connect, and compared against it when they
        /// disconnect.
        /// </summary>
        protected abstract Agilent.SA.Types.SystemSelections SelectionForPage { get;}

        public PagePanelInfoBase(IDataDictionary data)
            : base(data)
        {
            // Initialize runs from the base constructor, so overrides of GetPageTitle,
            // GetPanelHelpContext and AddAdditionalButtons run before any subclass constructor
            // body and must not rely on fields that body sets.
            Initialize();
        }

        #region Initialize
        private void Initialize()
        {
            Title = GetPageTitle();
            Name = this.GetType().Name;
            HelpContext = GetPanelHelpContext();

            _pageUp = SoftKeyInfoFactory.CreateInstance(_pageUp);
            _pageDown = SoftKeyInfoFactory.CreateInstance(_pageDown);
            _pageUp.ButtonStyle = ImmediateActionStyle.Normal;
            _pageUp.Enabled = true;
            // The assignment further down replaces this -1, so the key ends with help context
            // 2676.
            _pageUp.HelpContext = -1;
            _pageUp.KeyState = SoftKeyStates.Normal;
            _pageUp.Name = "_pageUp";
            _pageUp.UserEnabled = false;
            _pageUp.Visible = true;
            _pageUp.SetMultilineLabels(SoftpanelResources.PreviousPage);
            _pageUp.ButtonData = false;
            // The click only raises a page-up event; which view scrolls depends on who subscribes
            // to PageEvents.
            _pageUp.Click = new EventHandler(OnPageUpClick);
            _pageUp.HelpContext = 2676;

            _pageDown.ButtonStyle = ImmediateActionStyle.Normal;
            _pageDown.Enabled = true;
            _pageDown.HelpContext = -1;
            _pageDown.KeyState = SoftKeyStates.Normal;
            _pageDown.Name = "_pageDown";
            _pageDown.UserEnabled = false;
            _pageDown.Visible = true;
            _pageDown.SetMultilineLabels(SoftpanelResources.NextPage);
            _pageDown.ButtonData = false;
            _pageDown.Click = new EventHandler(OnPageDownClick);
            _pageDown.HelpContext = 2676;

            Add(_pageUp);
            Add(_pageDown);

            // Called after both page keys are added, so any extra keys from a subclass come after
            // them.
            AddAdditionalButtons();
        }

        protected virtual int GetPanelHelpContext()
        {
            return 2676;
        }

        protected virtual void AddAdditionalButtons()
        {

        }

        protected virtual string GetPageTitle()
        {
            return SoftpanelResources.PageTitle;
        }

        #endregion

        #region Events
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

            ISystemDataService systemService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemService != null)
            {
                IEnumParameter<SystemSelections> selectSystem = systemService.DataDictionary.SafeGet<IEnumParameter<SystemSelections>>("Select System");
                // Writing only on a difference leaves the parameter untouched when the selection
                // already matches.
                if (selectSystem.Value != SelectionForPage)
                {
                    selectSystem.Value = SelectionForPage;
                }
            }
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            ISystemDataService systemService = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (systemService != null)
            {
                IEnumParameter<SystemSelections> selectSystem = systemService.DataDictionary.SafeGet<IEnumParameter<SystemSelections>>("Select System");
                // Spectrum is restored only while the selection is still this page's; if something
                // else changed it in the meantime, for example to Applications, that choice is
                // kept.
                if (selectSystem.Value == SelectionForPage)
                {
                    selectSystem.Value = SystemSelections.Spectrum;
                }
            }
        }
        #endregion
    }

    internal class PagePanelInfo : PagePanelInfoBase
    {
        public PagePanelInfo(IDataDictionary data)
            : base(data)
        {
        }

        protected override SystemSelections SelectionForPage
        {
            get { return SystemSelections.Page; }
        }
    }

    internal class SoftwarePanelInfo : PagePanelInfoBase
    {
        public SoftwarePanelInfo(IDataDictionary data)
            : base(data)
        {
        }

        protected override SystemSelections SelectionForPage
        {
            get { return SystemSelections.Software; }
        }
    }
}

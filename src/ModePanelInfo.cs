/*
 * Builds the soft-key panel that lists the instrument's modes (applications), with one one-of-N
 * selection key per catalog entry. The keys are labelled and enabled from license data, and the
 * running application is highlighted. The constructor fetches the license handler, reads the
 * sorted catalog and then builds the keys, so the catalog must be loaded before AddKeys runs.
 * Pressing a key shows help in help mode, posts an error for a disabled app, loads a built-in or
 * instrument-control app on a background task, or starts an external module as its own process,
 * and then steps the container back out of the panel. PresetModePanelInfo reuses the same keys but
 * highlights and stores the power-on mode instead of loading anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.InstInterfaces;
using Agilent.SA.LicenseHandlerInterfaces;
using Agilent.SA.LogicalLicenseInterfaces;
using Agilent.SA.WindowsAPI;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Each key keeps its IApplicationInfo in ButtonData, and every handler and lookup below reads
    /// the application back from there.
    /// </summary>
    internal class ModePanelInfo : SoftPanelInfo
    {
        /// <summary>
        /// SortedList enumerates in ascending key order, so keys are added in catalog sort order.
        /// It is left null if the container returns null, and AddKeys then adds no keys.
        /// </summary>
        protected SortedList<int, IApplicationInfo> _orderedCatalog;
        /// <summary>
        /// When this is null, built-in keys keep their default Enabled value and get a single empty
        /// label.
        /// </summary>
        protected ILicenseHandler _licenseHandler;

        public ModePanelInfo(IDataDictionary data)
            : base(data)
        {
            _licenseHandler = LicenseHandlerHelper.GetLicenseHandler();

            // Must run before AddKeys, which iterates _orderedCatalog.
            CreateOrderedCat();
            AddKeys();
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            foreach (var child in InfoList)
            {
                SoftKeyInfo k = child as SoftKeyInfo;

                // Enabled is read when events are connected, so only keys disabled at that moment
                // get the DisabledClick handler.
                if((k != null) && (k.Enabled == false))
                {
                    k.DisabledClick += OnDisabledClick;
                }
            }
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();


            foreach (var child in InfoList)
            {
                SoftKeyInfo k = child as SoftKeyInfo;

                // Uses the same filter as ConnectEvents so that the same keys are unsubscribed;
                // this holds only while the keys' Enabled values are unchanged between the two
                // calls.
                if((k != null) && (k.Enabled == false))
                {
                    k.DisabledClick -= OnDisabledClick;
                }
            }
        }

        private void CreateOrderedCat()
        {
            IApplicationContainer appContainer = InstrumentServiceProvider.GetService<IApplicationContainer>();

            Trace.Assert(appContainer != null, "application container interface is null");
            // The catalog's int key is the display order used by AddKeys.
            _orderedCatalog = appContainer.SortedCatalog;
        }

        private void ModifyTitle(ref string[] title)
        {
            for (int i = 0; i < title.Length; ++i)
            {
                // Windows Forms treats a single '&' as a mnemonic marker and hides it, so each
                // '&' is doubled to show literally; e.g. "A&B" becomes "A&&B".
                int idx = title[i].IndexOf("&");

                if (idx >= 0)
                {
                    // Replace doubles every '&', not only the first; e.g. "A&B&C" becomes
                    // "A&&B&&C".
                    title[i] = title[i].Replace("&", "&&");
                }
            }
        }

        /// <summary>
        /// Picks the button style from the number of label lines; e.g. a license feature "X;Y"
        /// gives two lines and Style2. Any other count leaves style and labels as they were, but
        /// ButtonData and HelpContext are still set.
        /// </summary>
        private void SetButtonStyleAndText(IOneOfNSelectionSoftKeyInfo key, string[] title, IApplicationInfo ai)
        {
            if (title.Length == 1)
            {
                key.ButtonStyle = ImmediateActionStyle.Style1;
                key.LabelText1 = title[0];
            }
            else if (title.Length == 2)
            {
                key.ButtonStyle = ImmediateActionStyle.Style2;
                key.LabelText1 = title[0];
                key.LabelText2 = title[1];
            }
            else if (title.Length == 3)
            {
                key.ButtonStyle = ImmediateActionStyle.Style3;
                key.LabelText1 = title[0];
                key.LabelText2 = title[1];
                key.LabelText3 = title[2];
            }

            // ButtonData is what OnModeSelected, OnDisabledClick, GetModeAtPosition,
            // GetHelpContext and ResetHighlight read back.
            key.ButtonData = ai;
            key.HelpContext = ai.HelpContext;
        }

        private void SetKeySelectionState(IOneOfNSelectionSoftKeyInfo key, string appName, string activeAppName)
        {
            // Plain string comparison, so only the key whose name matches the current application
            // name exactly (case included) is shown as selected.
            if (appName != activeAppName)
            {
                key.SelectedKeyState = false;
                key.KeyState = SoftKeyStates.UnSelected;
            }
            else
            {
                key.SelectedKeyState = true;
                key.KeyState = SoftKeyStates.SelectedActive;
            }
        }

        protected void AddKeys()
        {
            Title = "Modes";
            HelpContext = 2670;

            // A single delegate instance is shared by every key created below.
            EventHandler modeSelected = OnModeSelected;

            string currentAppName = "";
            IApplicationContainer service = InstrumentServiceProvider.GetService<IApplicationContainer>();

            if (service.CurrentApplicationInfo != null)
            {
                currentAppName = service.CurrentApplicationInfo.Name;
            }

            // Check the app's license and if the app is enabled
            if (_orderedCatalog != null)
            {
                foreach (var pair in _orderedCatalog)
                {
                    IApplicationInfo ai = pair.Value;
                    string appName = ai.Name;

                    // Caution: Do not use [FactoryInterface.CreateInstance<IOneOfNSelectionInfo>()]
                    IOneOfNSelectionSoftKeyInfo key = null;
                    key = SoftKeyInfoFactory.CreateInstance(key);

                    string[] title = null;

                    // For built-in apps the label comes from the license's DisplayFeature split on
                    // ';' into lines; e.g. "Spectrum;Analyzer" gives two lines. No license info
                    // means the key is disabled and keeps an empty label.
                    if (ai.BuiltIn)
                    {
                        // Disable the key is application is not licensed
                        string license = "";
                        if (_licenseHandler != null)
                        {
                            // The cast assumes the handler also implements ILogicalLicenseHandler;
                            // otherwise it throws InvalidCastException.
                            ILogicalLicenseInfo licenseInfo = ((ILogicalLicenseHandler)_licenseHandler).GetLicenseInfo(appName);
                            if (licenseInfo != null)
                            {
                                ((ISoftKeyInfo)key).Enabled = licenseInfo.State == true && ai.Enabled == true;
                                license = licenseInfo.DisplayFeature;
                            }
                            else
                            {
                                ((ISoftKeyInfo)key).Enabled = false;
                            }
                        }
                        title = license.Split(';');
                        ModifyTitle(ref title);
                    }
                    else
                    {
                        // Non-built-in apps show their Title as a single label line.
                        title = new string[] { ai.Title };
                        ModifyTitle(ref title);
                    }

                    SetButtonStyleAndText(key, title, ai);
                    SetKeySelectionState(key, appName, currentAppName);

                    // Assignment replaces any Click handler already on the key.
                    key.Click = modeSelected;

                    Add(key);
                }
            }
        }

        public virtual void OnModeSelected(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if sender is not a OneOfNSelectionButton.
            OneOfNSelectionButton button = (OneOfNSelectionButton)sender;
            
            // In help mode only the help for the pressed key is shown; no mode is loaded or
            // launched and the panel stays open.
            if(AppHelpProvider.State)
            {
                ShowHelp(button.Position);
                return;
            }

            IApplicationInfo appInfo = button.ButtonData as IApplicationInfo;

            string appName = appInfo.Name;

            if (AppHelpProvider.State)
            {
                IApplicationContainer appContainer = InstrumentServiceProvider.GetService<IApplicationContainer>();

                if (appContainer != null)
                {
                    IHostedApplication appInstance = appContainer.GetApplication(appName);
                    AppHelpProvider.Show(appInstance.Name, appInstance.HelpContext);
                }
            }

            // A disabled app posts an error with its SCPI number and returns before the panel is
            // closed.
            if (!appInfo.Enabled)
            {
                // error message 
                IMessageService msgService = InstrumentServiceProvider.GetService<IMessageService>();

                if (msgService != null)
                {
                    msgService.PostErrorMsg(appInfo.DisabledInfo.ScpiNumber, appInfo.DisabledInfo.Message);
                }

                return;
            }

            // Only load applications with a loadable application type
            if (appInfo.BuiltIn)
            {
                var appContainer = InstrumentServiceProvider.GetService<IApplicationContainer>();
                // Memory is checked only for apps that are not preloaded. On shortage the restart
                // dialog is shown and the method returns, leaving the panel open.
                if ((appContainer != null) && (appContainer.IsPreloaded(appName) == false) && (appContainer.HasEnoughMemoryToLoadApp(appName) == false))
                {
                    var containerForm = InstrumentServiceProvider.GetService<IContainerForm>() as IACMainForm;
                    if (containerForm != null)
                    {
                        containerForm.ShowInsufficientResourcesDialogAndRestartXSA(appName);
                    }
                    return;
                }
                
                // Use an additional task to allow the UI to close (in case of Save On Preset)
                Task.Factory.StartNew(() => LoadSelectedApplication(appName));
            }
            else if (appInfo.ExternalModule != null)
            {
                // An external module without instrument control is started as its own process with
                // empty arguments, while one with instrument control is loaded through the
                // container like a built-in app. An app that is neither built-in nor external
                // launches nothing, but the panel still closes below.
                if (appInfo.InstrumentControl == false)
                {
                    // launch the app in a seperate process

                    ProcessProvider.Instance.StartGeneric(appInfo.ExternalModule, "");
                }
                else
                {
                    // Use an additional task to allow the UI to close (in case of Save On Preset)
                    Task.Factory.StartNew(() => LoadSelectedApplication(appName));
                }
            }

            // drill-down into the More popup or softkey context and close the mode panel
            var parent = ParentControl as SoftPanelContainer;
            
            // Reached on every path that did not return early, so a successful selection always
            // steps the container back to its previous context.
            if (parent != null)
            {
                parent.Previous();
            }
        }

        /// <summary>
        /// Runs only for keys that were disabled when events were connected.
        /// </summary>
        private void OnDisabledClick(object sender, EventArgs e)
        {
            OneOfNSelectionButton key = (OneOfNSelectionButton)sender;

            if (AppHelpProvider.State)
            {
                //we don't need to do anything since OnModeSelected will handle it, so just return.
                return;
            }

            IApplicationInfo appInfo = key.ButtonData as IApplicationInfo;

            if (appInfo == null)
            {
                return;
            }
            // Only the app's own disabled state posts a message. A key disabled by its license
            // while the app is enabled produces no message.
            if (appInfo.Enabled)
            {
                return;
            }

            // error message
            IMessageService msgService = InstrumentServiceProvider.GetService<IMessageService>();

            if (msgService != null)
            {
                msgService.PostAdvisoryMsg(appInfo.DisabledInfo.Message);
            }

            return;
        }

        /// <summary>
        /// Runs on the task started in OnModeSelected, not on the UI thread.
        /// </summary>
        private void LoadSelectedApplication(string appName)
        {
            if (appName != null)
            {
                IApplicationContainer appContainer = InstrumentServiceProvider.GetService<IApplicationContainer>();

                // The loading message is shown only when the app still has to be loaded.
                if ((appContainer != null) && (appContainer.IsPreloaded(appName) == false))
                {
                    // only show message if app needs loading
                    SAWindowsMessages.LoadingApplicationMessage();
                }

                appContainer.LoadApplication(appName);
            }
        }

        /// <summary>
        /// Maps positions 1 through 7 to the keys on the container's current context page. Any
        /// other number, a missing parent, or a key without an IApplicationInfo returns
        /// string.Empty.
        /// </summary>
        public string GetModeAtPosition(int position)
        {
            SoftKey key = null;
            string appName = string.Empty;

            SoftPanelContainer parent = ParentControl as SoftPanelContainer;

            if (parent == null)
            {
                return appName;
            }

            SoftPanel softPanel = parent.CurrentContext;

            switch (position)
            {
                case 1:
                    key = softPanel[SoftKeyPosition.One] as SoftKey;
                    break;
                case 2:
                    key = softPanel[SoftKeyPosition.Two] as SoftKey;
                    break;
                case 3:
                    key = softPanel[SoftKeyPosition.Three] as SoftKey;
                    break;
                case 4:
                    key = softPanel[SoftKeyPosition.Four] as SoftKey;
                    break;
                case 5:
                    key = softPanel[SoftKeyPosition.Five] as SoftKey;
                    break;
                case 6:
                    key = softPanel[SoftKeyPosition.Six] as SoftKey;
                    break;
                case 7:
                    key = softPanel[SoftKeyPosition.Seven] as SoftKey;
                    break;
                default:
                    break;
            }

            if (key != null)
            {
                IApplicationInfo appInfo = key.ButtonData as IApplicationInfo;

                if (appInfo != null)
                {
                    appName = appInfo.Name;
                }
            }

            return appName;
        }

        public void ShowHelp(SoftKeyPosition position)
        {
            SoftPanelContainer parent = ParentControl as SoftPanelContainer;

            if (parent == null)
            {
                return;
            }

            SoftPanel softPanel = parent.CurrentContext;

            if (softPanel != null)
            {
                // A key whose first label equals the localized "More" text pages forward instead
                // of showing help.
                MoreButton key = softPanel[position] as MoreButton;

                if ((key != null) && (key.LabelText1 == ApplicationResourceHelper.GetMessage(ApplicationResourceHelper.SoftpanelKeys.More)))
                {
                    NextPage();
                    return;
                }

                // Every other key shows the help context of the app at that position.
                AppHelpProvider.Show(GetHelpContext(position));
            }
        }

        public int GetHelpContext(SoftKeyPosition keyPosition)
        {
            // Starts from the same value AddKeys gives the panel, which is returned when there is
            // no parent or the key carries no IApplicationInfo.
            int helpContext = 2670;

            SoftPanelContainer parent = ParentControl as SoftPanelContainer;

            if (parent == null)
            {
                return helpContext;
            }

            SoftPanel softPanel = parent.CurrentContext;

            var key = softPanel[keyPosition];

            IApplicationInfo appInfo = key.ButtonData as IApplicationInfo;

            if (appInfo != null)
            {
                helpContext = appInfo.HelpContext;
            }

            return helpContext;
        }
    }

    /// <summary>
    /// Same keys as ModePanelInfo, but selecting a key only records the power-on mode.
    /// </summary>
    internal class PresetModePanelInfo : ModePanelInfo
    {
        public PresetModePanelInfo(IDataDictionary data)
            : base(data)
        {
            // Set after the base constructor, so it overrides the value AddKeys assigned.
            HelpContext = 2320;

            // Replaces the running-app highlight from AddKeys. If the system application service
            // is missing, that highlight stays.
            ResetHighlight();
        }

        protected void ResetHighlight()
        {
            ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();

            if (sysApp == null)
            {
                return;
            }

            string mode = sysApp.PowerOnMode;

            foreach (var child in InfoList)
            {
                IOneOfNSelectionSoftKeyInfo key = child as IOneOfNSelectionSoftKeyInfo;

                if (key != null)
                {
                    IApplicationInfo ai = key.ButtonData as IApplicationInfo;

                    // Exactly the keys whose app has the stored power-on SCPI name are selected,
                    // and all other keys are cleared.
                    if ((ai != null) && ai.HasScpiName(mode))
                    {
                        key.SelectedKeyState = true;
                        key.KeyState = SoftKeyStates.SelectedActive;
                    }
                    else
                    {
                        key.SelectedKeyState = false;
                        key.KeyState = SoftKeyStates.UnSelected;
                    }
                }
            }
        }

        /// <summary>
        /// Neither help mode nor the app's Enabled flag is checked here, and the key highlights are
        /// not refreshed after the mode is stored.
        /// </summary>
        public override void OnModeSelected(object sender, EventArgs e)
        {
            OneOfNSelectionButton keySelection = (OneOfNSelectionButton)sender;

            IApplicationInfo appInfo = keySelection.ButtonData as IApplicationInfo;

            ISystemApplication sysApp = InstrumentServiceProvider.GetService<ISystemApplication>();

            if ((appInfo != null) && (sysApp != null))
            {
                // Prefers the long SCPI name; a null, empty or whitespace-only long name falls
                // back to ScpiName.
                if (string.IsNullOrWhiteSpace(appInfo.ScpiLongName) == false)
                {
                    sysApp.PowerOnMode = appInfo.ScpiLongName;
                }
                else
                {
                    sysApp.PowerOnMode = appInfo.ScpiName;
                }
            }

            // drill-down into the More popup or softkey context and close the mode panel
            var parent = ParentControl as SoftPanelContainer;

            if (parent != null)
            {
                parent.Previous();
            }
        }
    }
}

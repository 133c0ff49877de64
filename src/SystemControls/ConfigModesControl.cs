/*
 * Lets the user pick which licensed applications to preload at startup, set their order, and see
 * the estimated virtual memory this needs against a limit. OnLoad reads the licensed-app
 * dictionary, the ordered list and the preload list from an IApplicationPreloadConfig.
 * PopulateListView turns these into checkbox rows, and UpdateVMUsage sums the checked rows into
 * the labels and bar chart. Buttons, ShowEvents broadcasts and key presses change checks or order,
 * then refresh the memory display and raise ConfigChanged. OnApplyChanges copies row order and
 * check state back into the lists and calls WriteToRegistry, while the ItemCheck handler keeps the
 * power-on row checked.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Agilent.SA.Forms;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI.SystemControls
{
    /// <summary>
    /// Implements IMessageFilter so PreFilterMessage can watch key-down messages and turn Up/Down
    /// into check changes through ProcessKeys.
    /// </summary>
    public class ConfigModesControl : UserControl, IMessageFilter, ISystemView
    {
        /// <summary>
        /// Name given to sub-item 0 (the title), so SetListViewItemToPowerOnMode can find it by
        /// name with SubItems[APP_TITLE].
        /// </summary>
        private const string APP_TITLE = "TITLE";
        /// <summary>
        /// Name given to sub-item 1, which holds the SCPI name; every lookup of a row's identity
        /// goes through SubItems[SCPI_NAME].
        /// </summary>
        private const string SCPI_NAME = "SCPI_NAME";
        /// <summary>
        /// Stored in the Tag of the row currently marked as power-on mode; every other row gets an
        /// empty-string Tag.
        /// </summary>
        private const string POWER_ON_MODE = "PowerOnMode";

        /// <summary>
        /// Source of app data, memory limits and the power-on mode; comes from the constructor
        /// argument or the service provider.
        /// </summary>
        private IApplicationPreloadConfig _iAppPreloadConfig = null;
        /// <summary>
        /// Keyed by SCPI name; PopulateListView and SelectDependentApps index it directly, so a
        /// name missing here throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, IApplicationInfo> _licensedInternalApps;
        /// <summary>
        /// SCPI names in display order; OnApplyChanges and UpdateAppPreloadConfig clear and refill
        /// it from the list view rows.
        /// </summary>
        private List<string> _orderedAllAppsList;
        /// <summary>
        /// SCPI names of the apps to preload; a row starts checked when its name is in this list.
        /// </summary>
        private List<string> _preloadAppsList;

        private bool _integratedWithXSA = false;

        /// <summary>
        /// Stays null when no ISAResourceManagerFactory service exists; the instruction labels then
        /// keep their designer text.
        /// </summary>
        private ISAResourceManager _irm;

        // Set by PopulateListView and Itemchecked/ItemCheck to prevent deselecting 
        // current power on mode item.
        bool _isPopulatingListView = false;

        /// <summary>
        /// Raised after any change to check states or row order, and after a power-on mode change.
        /// </summary>
        public event EventHandler ConfigChanged;

        /// <summary>
        /// When no config is passed in, the control asks InstrumentServiceProvider for one; the
        /// assert reports when neither source gives a config.
        /// </summary>
        public ConfigModesControl(IApplicationPreloadConfig appPreloadConfig = null)
        {
            InitializeComponent();

            // get the resource manager
            ISAResourceManagerFactory serviceProvider = InstrumentServiceProvider.GetService<ISAResourceManagerFactory>();
            if(serviceProvider != null)
            {
                _irm = serviceProvider.GetResourceManager("BaseInstrument");

                // initialize the instruction text
                _instruction1_lbl.Text = _irm.GetMessage("SystemApp.ConfigApp_Msg1");
                // Until IntegrateWithXSA is set, messages 3 and 5 use the Embedded variants.
                _instruction2_lbl.Text = _irm.GetMessage("SystemApp.ConfigApp_Msg2");
                _instruction3_lbl.Text = _irm.GetMessage("SystemApp.ConfigApp_Msg3_Embedded");
                _instruction4_lbl.Text = _irm.GetMessage("SystemApp.ConfigApp_Msg4");
                _instruction5_lbl.Text = _irm.GetMessage("SystemApp.ConfigApp_Msg5_Embedded");
            }

            // An injected config takes priority over the service-provider lookup.
            if (appPreloadConfig == null)
            {
                _iAppPreloadConfig = InstrumentServiceProvider.GetService<IApplicationPreloadConfig>();
            }
            else
            {
                _iAppPreloadConfig = appPreloadConfig;
            }

            AssertUtil.DebugAssert("ConfigModesControl.OnLoad()", 
                 _iAppPreloadConfig != null, "_iAppPreloadConfig is null",
                "cannot get IApplicationPreloadConfig");
        }

        public bool IntegrateWithXSA
        {
            get
            {
                return _integratedWithXSA;
            }

            set
            {
                if (_irm != null)
                {
                    // Messages 3 and 5 switch between their Embedded and StandAlone texts; this
                    // only happens when a resource manager exists.
                    _instruction3_lbl.Text = _irm.GetMessage(value ? "SystemApp.ConfigApp_Msg3_Embedded" : "SystemApp.ConfigApp_Msg3_StandAlone");
                    _instruction5_lbl.Text = _irm.GetMessage(value ? "SystemApp.ConfigApp_Msg5_Embedded" : "SystemApp.ConfigApp_Msg5_StandAlone");                       
                }
                
                // The Select All, Deselect All, Move Up and Move Down buttons are shown only when
                // not integrated.
                _integratedWithXSA = value;
                // The designer starts all four buttons hidden, so they appear only after this
                // property is set to false.
                _selectAll_btn.Visible = _deselectAll_btn.Visible = _moveUp_btn.Visible = _moveDown_btn.Visible = (value ? false : true);
            }
        }

        /// <summary>
        /// Hooks the shared ShowEvents broadcasts and the config's PowerOnModeChanged.
        /// OnParentChanged calls this each time a parent is set, and each call adds one more copy
        /// of every handler.
        /// </summary>
        public void Subsribe()
        {
            ShowEvents.SelectAll += new EventHandler(OnSelectAll);
            ShowEvents.DeselectAll += new EventHandler(OnDeselectAll);
            ShowEvents.SelectDeslect += new EventHandler(OnSelectDeslect);
            ShowEvents.MoveUp += new EventHandler(OnMoveUp);
            ShowEvents.MoveDown += new EventHandler(OnMoveDown);
            ShowEvents.ApplyChanges += new EventHandler(OnApplyChanges);
           ShowEvents.RestartXSA += new EventHandler(OnRestartXSA);

            _iAppPreloadConfig.PowerOnModeChanged += new EventHandler(OnPowerOnModeChanged);

            ShowEvents.ShowConfigModesView += new EventHandler(OnShowConfigModesView);
        }

        /// <summary>
        /// Removing a new delegate works because delegates compare equal by target and method.
        /// Removing a handler that is not attached has no effect, so calling this from both
        /// OnParentChanged and Dispose does no harm.
        /// </summary>
        public void Unsubscribe()
        {
            ShowEvents.SelectAll -= new EventHandler(OnSelectAll);
            ShowEvents.DeselectAll -= new EventHandler(OnDeselectAll);
            ShowEvents.SelectDeslect -= new EventHandler(OnSelectDeslect);
            ShowEvents.MoveUp -= new EventHandler(OnMoveUp);
            ShowEvents.MoveDown -= new EventHandler(OnMoveDown);
            ShowEvents.ApplyChanges -= new EventHandler(OnApplyChanges);
            ShowEvents.RestartXSA -= new EventHandler(OnRestartXSA);

            if (_iAppPreloadConfig != null)
            {
                _iAppPreloadConfig.PowerOnModeChanged -= new EventHandler(OnPowerOnModeChanged);
            }

            ShowEvents.ShowConfigModesView -= new EventHandler(OnShowConfigModesView);
        }

        /// <summary>
        /// In design mode the instrument services are not there, so the data fetch and list build
        /// are skipped.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!DesignMode)
            {
                // All three collections must be loaded before PopulateListView, which indexes the
                // dictionary for each ordered name.
                _licensedInternalApps = _iAppPreloadConfig.InstalledAndLicensedInternalApps;

                _orderedAllAppsList = _iAppPreloadConfig.OrderedLicensedApps;

                _preloadAppsList = _iAppPreloadConfig.PreloadApps;

                PopulateListView();
                // Runs after the list is built because it reads the memory estimate from the rows
                // that are now checked.
                UpdateVMUsage();
            }
        }

        private void OnSelectAll(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void OnDeselectAll(object sender, EventArgs e)
        {
            DeselectAll();
        }

        private void OnSelectDeslect(object sender, EventArgs e)
        {
            SelectDeselect();
        }

        private void OnMoveUp(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void OnMoveDown(object sender, EventArgs e)
        {
            MoveDown();
        }

        /// <summary>
        /// Rebuilds both lists from the rows as they now stand, then persists them. Example: rows
        /// A(checked), B, C(checked) give ordered [A,B,C] and preload [A,C]. The lists are null
        /// until OnLoad has run.
        /// </summary>
        private void OnApplyChanges(object sender, EventArgs e)
        {
            _orderedAllAppsList.Clear();
            _preloadAppsList.Clear();
            for (int i = 0; i < _appListViewEx.Items.Count; ++i)
            {
                string scpiName = _appListViewEx.Items[i].SubItems[SCPI_NAME].Text;
                bool check = _appListViewEx.Items[i].Checked;

                _orderedAllAppsList.Add(scpiName);
                if (check)
                {
                    _preloadAppsList.Add(scpiName);
                }
            }
            
            _iAppPreloadConfig.WriteToRegistry();
        }

        private void OnRestartXSA(object sender, EventArgs e)
        {
            RestartXSA();
        }

        /// <summary>
        /// Ties the ShowEvents subscription to having a parent: it is attached when the control is
        /// placed and detached when it is removed.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent == null)
            {
                Unsubscribe();
            }
            else
            {
                Subsribe();
            } 
        }

        /// <summary>
        /// Refreshes only when OnLoad has already fetched all data; before that the lists are null
        /// and PopulateListView would throw.
        /// </summary>
        private void OnShowConfigModesView(object sender, EventArgs e)
        {
            if (_iAppPreloadConfig != null 
                && _licensedInternalApps != null && _orderedAllAppsList !=null && _preloadAppsList != null)
            {
                PopulateListView();
                UpdateVMUsage();
            }
        }

        /// <summary>
        /// The flag stops the check handlers from reacting to each Checked change made here. The
        /// memory display and ConfigChanged are then updated once at the end.
        /// </summary>
        private void OnPowerOnModeChanged(object sender, EventArgs e)
        {
            _isPopulatingListView = true;
            _appListViewEx.BeginUpdate();

            // First pass clears the marker from the old power-on row, found by its Tag.
            // SetListViewItemToPowerOnMode(false) leaves that row's check state as it was.
            foreach (ListViewItem lvi in _appListViewEx.Items)
            {
                if (lvi.Tag.ToString() == POWER_ON_MODE)
                {
                    SetListViewItemToPowerOnMode(lvi, false);
                    break;
                }
            }

            // Second pass marks the row whose SCPI name matches the config's new PowerOnMode and
            // checks it.
            foreach (ListViewItem lvi in _appListViewEx.Items)
            {
                if (lvi.SubItems[SCPI_NAME].Text == _iAppPreloadConfig.PowerOnMode)
                {
                    SetListViewItemToPowerOnMode(lvi, true);
                    break;
                }
            }

            UpdateVMUsage();
            RaiseConfigChangedEvent();

            _appListViewEx.EndUpdate();
            _isPopulatingListView = false;
        }

        /// <summary>
        /// Same guard as OnShowConfigModesView; the rebuild and memory refresh are batched inside
        /// one BeginUpdate/EndUpdate pair.
        /// </summary>
        private void OnInstrumentTypeChanged(object sender, EventArgs e)
        {
            if (_iAppPreloadConfig != null
                && _licensedInternalApps != null && _orderedAllAppsList != null && _preloadAppsList != null)
            {
                _appListViewEx.BeginUpdate();
                PopulateListView();
                UpdateVMUsage();
                _appListViewEx.EndUpdate();
            }
        }

        /// <summary>
        /// Clears and rebuilds every row in the order of _orderedAllAppsList. The flag is set for
        /// the whole rebuild so the check handlers do nothing while Checked is assigned.
        /// </summary>
        private void PopulateListView()
        {
            _isPopulatingListView = true;

            _appListViewEx.BeginUpdate();
            _appListViewEx.Items.Clear();

            // For each scpi name in _orderedAllAppsList
            // find corresponding IApplicationInfo in licensedInternal
            // create a ListViewItem
            // add the ListViewItem to the control.
            for (int i = 0; i < _orderedAllAppsList.Count; ++i)
            {
                string scpiName = _orderedAllAppsList[i];
                IApplicationInfo appinfo = _licensedInternalApps[scpiName];
                // Semicolons in the title become spaces, and the ends are trimmed.
                string title = appinfo.Title.Replace(';', ' ').Trim();
                int id = appinfo.ApplicationID;
                long estimatedMemoryGrowth = appinfo.EstimatedMemoryGrowth;

                // Sub-items end up as [0] title, [1] SCPI name, [2] application ID, [3] estimated
                // growth in MBytes, matching the four designer columns.
                ListViewItem lvi = new ListViewItem(title);
                lvi.SubItems[0].Name = APP_TITLE;
                lvi.UseItemStyleForSubItems = true;

                ListViewItem.ListViewSubItem scpiNameSubItem = new ListViewItem.ListViewSubItem();
                scpiNameSubItem.Name = SCPI_NAME;
                scpiNameSubItem.Text = scpiName;
                lvi.SubItems.Add(scpiNameSubItem);

                ListViewItem.ListViewSubItem idSubItem = new ListViewItem.ListViewSubItem();
                idSubItem.Text = id.ToString();
                lvi.SubItems.Add(idSubItem);

                // in MBytes
                lvi.SubItems.Add(String.Format("{0}", estimatedMemoryGrowth / (1024 * 1024)));

                // set checked state
                lvi.Checked = _preloadAppsList.Contains(scpiName);

                // set power on mode state. bold and gray out.
                SetListViewItemToPowerOnMode(lvi, (scpiName == _iAppPreloadConfig.PowerOnMode ? true : false));

                _appListViewEx.Items.Add(lvi);
            }

            // Selects the first row so that MoveUp/MoveDown and the arrow keys have a starting
            // point.
            if (_appListViewEx.Items.Count > 0)
            {
                _appListViewEx.Items[0].Selected = true;
                _appListViewEx.Focus();
            }

            _appListViewEx.EndUpdate();
            _isPopulatingListView = false;
        }

        /// <summary>
        /// Sums the memory estimate of the checked rows and shows it against the limit. It also
        /// sets SelectionOverflow on the config and picks the bar colour and banner.
        /// </summary>
        private void UpdateVMUsage()
        {
            long uLimit = _iAppPreloadConfig.GetVirtualMemoryUpperLimit();
            long uLimit_s = _iAppPreloadConfig.GetVirtualMemoryUpperLimitForSpeed();
            // The speed limit as a fraction of the full limit, clamped to 0..1. It is the lowest
            // warning level checked below.
            float thresholdLow = (float)(uLimit_s) / (float)(uLimit);
            thresholdLow = Math.Max(0, Math.Min(thresholdLow, 1));

            List<string> checkedApps = new List<string>();
            foreach (ListViewItem lvi in _appListViewEx.CheckedItems)
            {
                string scpiName = lvi.SubItems[SCPI_NAME].Text;
                checkedApps.Add(scpiName);
            }

            long uSelect = _iAppPreloadConfig.GetTotalVirtualMemoryEstimate(checkedApps);
            // Available memory is floored at 0, so an over-limit selection shows "0 MBytes" rather
            // than a negative number.
            long uAvail = Math.Max(uLimit - uSelect, 0);


            // Bytes are rounded to whole MBytes, with halves going away from zero. For example,
            // 2831155200 bytes becomes 2700.
            long uLimitS = (long)Math.Round((uLimit) / 1048576.0f, MidpointRounding.AwayFromZero);
            long uUsageS = (long)Math.Round(uSelect / 1048576.0f, MidpointRounding.AwayFromZero);
            long avlMem = (long)Math.Round(uAvail / 1048576.0f, MidpointRounding.AwayFromZero);

            _vmUpperLimit_lbl.Text = String.Format("{0} MBytes", uLimitS);
            _vmUsage_lbl.Text = String.Format("{0} MBytes", uUsageS);
            _vmAvailable_lbl.Text = string.Format("{0} MBytes", avlMem);

            _vmBarChart.UpperLimitValue = uLimitS;
            // Scale is 110% of the limit, truncated down to a multiple of 6 to suit the chart's 6
            // steps. A limit of 2700 gives 2970, and 2048 gives 2252.8, then 375 × 6 = 2250.
            _vmBarChart.MaxScale = (float)(Math.Truncate(uLimitS * 1.1 / 6) * 6);
            _vmBarChart.CurrentValue = uUsageS;


            // The ratio uses raw bytes, not the rounded MByte values. The branches go from the
            // highest level down, so the first match wins.
            float thresholdHigh = (float)(uSelect) / (float)(uLimit);
            if (thresholdHigh > 1)
            {
                // Only this case sets SelectionOverflow true; every other branch resets it to
                // false.
                _iAppPreloadConfig.SelectionOverflow = true;
                _vmBarChart.BarColor = Color.Red;
                _vmBarChart.Banner = "Out Of Memory";
                return;
            }
            else if (thresholdHigh > PreloadConfigConsts.MEMORY_THRESHOLD_WARNING_RATE)
            {
                _iAppPreloadConfig.SelectionOverflow = false;
                _vmBarChart.BarColor = Color.FromArgb(0xFF, 0xFF, 0x00);
                _vmBarChart.Banner = "Risk of Out of Memory";
                return;
            }
            else if (thresholdHigh > thresholdLow)
            {
                _iAppPreloadConfig.SelectionOverflow = false;
                _vmBarChart.BarColor = Color.FromArgb(0xFF, 0xFF, 0x00);
                _vmBarChart.Banner = "Risk of Measurement Slowdown";
                return;
            }
            else
            {
                _iAppPreloadConfig.SelectionOverflow = false;
                _vmBarChart.BarColor = Color.FromArgb(0x66, 0xFF, 0x66);
                _vmBarChart.Banner = string.Empty;
            }

            return;
        }

        /// <summary>
        /// Checks every row except the power-on row, which is already kept checked. Each Checked
        /// assignment can pass through the ItemChecked handler, which also pulls in dependent apps.
        /// </summary>
        private void SelectAll()
        {
            _appListViewEx.BeginUpdate();

            foreach (ListViewItem lvi in _appListViewEx.Items)
            {
                if (lvi.SubItems[SCPI_NAME].Text != _iAppPreloadConfig.PowerOnMode)
                {
                    lvi.Checked = true;
                }
            }

            _appListViewEx.Focus();
            _appListViewEx.EndUpdate();
            UpdateVMUsage();
            RaiseConfigChangedEvent();
        }

        /// <summary>
        /// Unchecks every row except the power-on row. Afterwards only that row remains checked.
        /// </summary>
        private void DeselectAll()
        {
            _appListViewEx.BeginUpdate();

            foreach (ListViewItem lvi in _appListViewEx.Items)
            {
                if (lvi.SubItems[SCPI_NAME].Text != _iAppPreloadConfig.PowerOnMode)
                {
                    lvi.Checked = false;
                }
            }

            _appListViewEx.Focus();
            _appListViewEx.EndUpdate();
            UpdateVMUsage();
            RaiseConfigChangedEvent();
        }

        /// <summary>
        /// Toggles the checkbox of each highlighted non-power-on row. If the toggle leaves a mix,
        /// every one of them is checked instead. Example: A checked and B unchecked toggle to A
        /// unchecked and B checked, which is a mix, so both end checked. Two unchecked rows become
        /// checked, and two checked rows become unchecked.
        /// </summary>
        private void SelectDeselect()
        {
            bool enable = true;

            _appListViewEx.BeginUpdate();

            bool itemSelected = false;
            bool itemUnselected = false;
            foreach (ListViewItem lvi in _appListViewEx.SelectedItems)
            {
                if (lvi.SubItems[SCPI_NAME].Text != _iAppPreloadConfig.PowerOnMode)
                {
                    lvi.Checked = !lvi.Checked;
                    if (lvi.Checked)
                    {
                        // enable is always true, so these ORs just record that at least one row
                        // went each way.
                        itemSelected |= enable;
                    }
                    else
                    {
                        itemUnselected |= enable;
                    }
                }
            }

            // If there are both selected and deselected items, select all.
            if (itemSelected && itemUnselected)
            {
                foreach (ListViewItem lvi in _appListViewEx.SelectedItems)
                {
                    if (lvi.SubItems[SCPI_NAME].Text != _iAppPreloadConfig.PowerOnMode)
                    {
                        lvi.Checked = true;
                    }
                }

            }

            _appListViewEx.Focus();
            _appListViewEx.EndUpdate();
            UpdateVMUsage();
            RaiseConfigChangedEvent();
        }

        /// <summary>
        /// Moves each highlighted row up by one place and keeps any gaps between them. Example:
        /// rows 2 and 4 move to 1 and 3. If the first highlighted row is already at the top,
        /// nothing moves at all.
        /// </summary>
        public void MoveUp()
        {
            // Get collection of selected items.
            ListView.SelectedIndexCollection selItems =
               _appListViewEx.SelectedIndices;

            // Do nothing if there is no selection.
            if (selItems.Count == 0)
            {
                _appListViewEx.Focus();
                return;
            }

            // Do nothing if the selected items are already at the top
            // of the ListView.
            if (selItems[0] <= 0)
            {
                EnsureSelectedItemsAreVisible();
                _appListViewEx.Focus();
                return;
            }

            _appListViewEx.BeginUpdate();

            // The selected items may not be contiguous, so loop over each
            // and move it up one position in the ListView.
            // You can move items to a specified index, but then the
            // other items may not be contiguous.
            for (int i = 0; i < selItems.Count; ++i)
            {
                int idx = selItems[i];
                ListViewItem lvi = _appListViewEx.Items[idx];

                _appListViewEx.Items.RemoveAt(idx);
                _appListViewEx.Items.Insert(idx - 1, lvi);
            }

            EnsureSelectedItemsAreVisible();
            _appListViewEx.Focus();
            _appListViewEx.EndUpdate();
            RaiseConfigChangedEvent();
        }

        /// <summary>
        /// Mirror of MoveUp. If the last highlighted row is already at the bottom, no row moves.
        /// </summary>
        public void MoveDown()
        {
            // Get collection of selected items.
            ListView.SelectedIndexCollection selItems =
               _appListViewEx.SelectedIndices;

            // Do nothing if there is no selection.
            if (selItems.Count == 0)
            {
                _appListViewEx.Focus();
                return;
            }
            // Do nothing if the selected items are already at the bottom
            // of the ListView.
            if (selItems[selItems.Count - 1] >= _appListViewEx.Items.Count - 1)
            {
                EnsureSelectedItemsAreVisible();
                _appListViewEx.Focus();
                return;
            }

            _appListViewEx.BeginUpdate();

            // The selected items may not be contiguous, so loop over each
            // and move it down one position in the ListView.
            // You can move items to a specified index, but then the
            // other items may not be contiguous.
            for (int i = selItems.Count - 1; i >= 0; --i)
            {
                int idx = selItems[i];
                ListViewItem lvi = _appListViewEx.Items[idx];

                _appListViewEx.Items.RemoveAt(idx);
                _appListViewEx.Items.Insert(idx + 1, lvi);
            }

            EnsureSelectedItemsAreVisible();
            _appListViewEx.Focus();
            _appListViewEx.EndUpdate();
            RaiseConfigChangedEvent();
        }

        private void EnsureSelectedItemsAreVisible()
        {
            // Ensure that all selected items are 
            // displayed on the ListView.  In the case 
            // of multiple selected items, ensure that
            // the first and last items are visible.
            ListView.SelectedIndexCollection items =
                _appListViewEx.SelectedIndices;
            if (items.Count == 0)
            {
                return;
            }
            // The first row is made visible last, so when the highlighted span is taller than the
            // view, the top of the span is the one shown.
            _appListViewEx.SelectedItems[items.Count - 1].EnsureVisible();
            _appListViewEx.SelectedItems[0].EnsureVisible();
        }

        /// <summary>
        /// Sends a Win32 WM_VSCROLL with SB_PAGEDOWN to the list view, which scrolls it down one
        /// page as if the scroll bar track were clicked.
        /// </summary>
        public void PageDown()
        {
            // page down
            const int WM_VSCROLL = 0x0115;
            const int SB_PAGEDOWN = 3;
            Agilent.SA.WindowsAPI.WinUser32.SendMessageA(_appListViewEx.Handle,
                               WM_VSCROLL,
                               new IntPtr(SB_PAGEDOWN),
                               IntPtr.Zero);
        }

        /// <summary>
        /// Same as PageDown but with SB_PAGEUP.
        /// </summary>
        public void PageUp()
        {
            // page up
            const int WM_VSCROLL = 0x0115;
            const int SB_PAGEUP = 2;
            Agilent.SA.WindowsAPI.WinUser32.SendMessageA(_appListViewEx.Handle,
                               WM_VSCROLL,
                               new IntPtr(SB_PAGEUP),
                               IntPtr.Zero);
        }

        /// <summary>
        /// Restarts XSA
        /// </summary>
        private void RestartXSA()
        {
            // Nothing happens when the host life-cycle service is not there. Otherwise the restart
            // flag is set and the confirmation prompt is turned off before Exit.
            IHostLifeCycle hostLifeCycle = InstrumentServiceProvider.GetService<IHostLifeCycle>();
            if (hostLifeCycle != null)
            {
                hostLifeCycle.XSARestart = true;

                // Wait for OS's finalize to be done. no confirmation message is needed when restarting XSA.
                hostLifeCycle.IsConfirmationMessageNeeded = false;
                hostLifeCycle.Exit();
            }
        }

        /// <summary>
        /// Keeps the power-on row checked: any attempt to uncheck it is turned back into Checked
        /// before the state changes.
        /// </summary>
        private void _appListViewEx_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // PopulateListView and OnPowerOnModeChanged set Checked directly. Skipping here lets
            // them clear and reset the power-on item without the revert below.
            if (_isPopulatingListView)
            {
                return;
            }

            // if e.NewValue is unchecked and if poweon mode item,
            // cancel the event.
            if (_appListViewEx.Items[e.Index].SubItems[SCPI_NAME].Text == _iAppPreloadConfig.PowerOnMode &&
                e.NewValue != CheckState.Checked)
            {
                e.NewValue = CheckState.Checked;
            }
        }

        /// <summary>
        /// Checking a row also checks the apps it depends on. Each of those checks comes back
        /// through this handler, so chains of dependencies are followed.
        /// </summary>
        private void _appListViewEx_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (_isPopulatingListView)
            {
                return;
            }

            if (e.Item.Checked)
            {
                SelectDependentApps(e.Item.SubItems[SCPI_NAME].Text);
            }

            UpdateVMUsage();
            RaiseConfigChangedEvent();
        }

        /// <summary>
        /// Marks or unmarks a row as the power-on mode by setting its Tag and colours and adding or
        /// removing a trailing '*'. The '*' matches the "* Power On Application" legend. Marking
        /// also forces the row checked.
        /// </summary>
        private void SetListViewItemToPowerOnMode(ListViewItem lvi, bool powerOnMode)
        {
            if (powerOnMode) // powerOnMode
            {
                lvi.Tag = POWER_ON_MODE;

                lvi.Checked = true;

                // The '*' is added only if it is not already the last character. For example,
                // "Spectrum Analyzer" becomes "Spectrum Analyzer*", and marking that row again
                // does not add a second star.
                int index = lvi.SubItems[APP_TITLE].Text.LastIndexOf('*');
                if (index != lvi.SubItems[APP_TITLE].Text.Length - 1)
                {
                    lvi.SubItems[APP_TITLE].Text += '*';
                }

                lvi.ForeColor = SystemColors.ControlDarkDark;
                lvi.BackColor = SystemColors.ControlLight;
            }
            else
            {
                lvi.Tag = string.Empty;

                // Only a '*' in the last position is removed. A '*' elsewhere in the title is left
                // alone.
                int index = lvi.SubItems[APP_TITLE].Text.LastIndexOf('*');
                if (index == lvi.SubItems[APP_TITLE].Text.Length - 1)
                {
                    lvi.SubItems[APP_TITLE].Text = lvi.SubItems[APP_TITLE].Text.Remove(index);
                }

                lvi.ForeColor = SystemColors.WindowText;
                lvi.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// DependentApps holds application names, so each one is converted to its SCPI long name
        /// before being matched against the rows' SCPI_NAME sub-item.
        /// </summary>
        private void SelectDependentApps(string scpiName)
        {
            // if the selected item is dependent on other apps, select them all as well.
            StringCollection dependentApps = _licensedInternalApps[scpiName].DependentApps;
            if (dependentApps == null || dependentApps.Count == 0)
            {
                return;
            }
            List<string> dependentAppsInScpi = new List<string>();
            foreach (string appName in dependentApps)
            {
                dependentAppsInScpi.Add(Utils.SystemUtils.GetScpiLongNameByAppName(appName));
            }

            foreach (ListViewItem lvi in _appListViewEx.Items)
            {
                if (dependentAppsInScpi.Contains(lvi.SubItems[SCPI_NAME].Text))
                {
                    lvi.Checked = true;
                }
            }
        }

        #region IMessageFilter Members

        /// <summary>
        /// Reacts to WM_KEYDOWN and WM_SYSKEYDOWN. It always returns false, so the key message is
        /// still delivered normally after ProcessKeys runs.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public bool PreFilterMessage(ref Message m)
        {
            bool reply = false;

            switch (m.Msg)
            {
                case 0x0100:	// WM_KEYDOWN
                case 0x0104:	// WM_SYSKEYDOWN
                    // The WParam is masked to the bare key code, then the current modifier state
                    // is ORed in. As a result, Up or Down held with Shift, Ctrl or Alt matches
                    // neither case in ProcessKeys.
                    Keys key = (Keys)(int)m.WParam & Keys.KeyCode;
                    key |= ModifierKeys;
                    ProcessKeys(key);
                    break;
            }
            return reply;
        }

        /// <summary>
        /// Up and Down move the single check mark rather than the highlight. All non-power-on rows
        /// are unchecked, then the row next to the highlighted range is checked. Example: with row
        /// 3 highlighted, Up leaves only row 2 and the power-on row checked.
        /// </summary>
        private void ProcessKeys(Keys key)
        {
            _appListViewEx.Focus();
            switch (key)
            {
                case Keys.Up:
                    // if there is a selection, only focus
                    if (_appListViewEx.SelectedIndices.Count > 0)
                    {
                        int index1 = _appListViewEx.SelectedIndices[0];

                        // if the index is the top itemm already exit here.
                        if (index1 <= 0)
                        {
                            break;
                        }

                        index1--;

                        DeselectAll();
                        _appListViewEx.Items[index1].Checked = true;
                        UpdateVMUsage();

                        RaiseConfigChangedEvent();
                    }
                    break;

                case Keys.Down:

                    // if there is a selection, only focus
                    if (_appListViewEx.SelectedIndices.Count > 0)
                    {
                        // Down uses the last highlighted index, so with rows 2 and 5 highlighted
                        // it checks row 6.
                        int index2 = _appListViewEx.SelectedIndices[_appListViewEx.SelectedIndices.Count - 1];

                        // if the index is the bottom item already exit here.
                        if (index2 >= _appListViewEx.Items.Count - 1)
                        {
                            break;
                        }
                        index2++;

                        DeselectAll();
                        _appListViewEx.Items[index2].Checked = true;

                        UpdateVMUsage();

                        RaiseConfigChangedEvent();
                    }
                    break;
            }
        }
        
        #endregion

        private void RaiseConfigChangedEvent()
        {
            if (ConfigChanged != null)
            {
                ConfigChanged(this, EventArgs.Empty);
            }
        }

        public IApplicationPreloadConfig AppPreloadConfig
        {
            get { return _iAppPreloadConfig; }
        }

        /// <summary>
        /// Same rebuild of the ordered and preload lists as OnApplyChanges, without calling
        /// WriteToRegistry.
        /// </summary>
        public void UpdateAppPreloadConfig()
        {
            _orderedAllAppsList.Clear();
            _preloadAppsList.Clear();
            for (int i = 0; i < _appListViewEx.Items.Count; ++i)
            {
                string scpiName = _appListViewEx.Items[i].SubItems[SCPI_NAME].Text;
                bool check = _appListViewEx.Items[i].Checked;

                _orderedAllAppsList.Add(scpiName);
                if (check)
                {
                    _preloadAppsList.Add(scpiName);
                }
            }
        }

        #region "Component Designer generated code"

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Detaches from ShowEvents and the config even when the control is disposed while
                // still parented.
                Unsubscribe();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
        
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.Label _instruction1_lbl;
        private Label _item1Lbl;
        private Label _item2Lbl;
        private Label _item3Lbl;
        private Label _item4Lbl;
        private Label _item5Lbl;
        private System.Windows.Forms.Label _instruction2_lbl;
        private System.Windows.Forms.Label _instruction3_lbl;
        private System.Windows.Forms.Label _instruction4_lbl;
        private GroupBox appsGroup;
        private System.Windows.Forms.Button _moveDown_btn;
        private System.Windows.Forms.Button _deselectAll_btn;
        private System.Windows.Forms.Button _moveUp_btn;
        private System.Windows.Forms.Button _selectAll_btn;
        /// <summary>
        /// Checkbox list in Details view whose ItemCheck and ItemChecked events are wired to the
        /// handlers above.
        /// </summary>
        private ListViewEx _appListViewEx;
        private ColumnHeader ModeName;
        private ColumnHeader VmSize;
        private ListViewInUserControlTest.SimpleBarChart _vmBarChart;
        private Label label5;
        private Label _vmUsage_lbl;
        private Label _vmUpperLimit_lbl;
        private Label label6;
        private ColumnHeader ScpiName;
        private ColumnHeader ScpiId;
        private Label label1;
        private Label _vmAvailable_lbl;
        private Label label2;
        private System.Windows.Forms.Label _instruction5_lbl;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this._instruction1_lbl = new System.Windows.Forms.Label();
            this._instruction2_lbl = new System.Windows.Forms.Label();
            this._instruction3_lbl = new System.Windows.Forms.Label();
            this._instruction4_lbl = new System.Windows.Forms.Label();
            this.appsGroup = new System.Windows.Forms.GroupBox();
            this._vmAvailable_lbl = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._vmUpperLimit_lbl = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._vmUsage_lbl = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._appListViewEx = new Agilent.SA.Forms.ListViewEx();
            this.ModeName = new System.Windows.Forms.ColumnHeader();
            this.ScpiName = new System.Windows.Forms.ColumnHeader();
            this.ScpiId = new System.Windows.Forms.ColumnHeader();
            this.VmSize = new System.Windows.Forms.ColumnHeader();
            this._moveDown_btn = new System.Windows.Forms.Button();
            this._deselectAll_btn = new System.Windows.Forms.Button();
            this._moveUp_btn = new System.Windows.Forms.Button();
            this._selectAll_btn = new System.Windows.Forms.Button();
            this._instruction5_lbl = new System.Windows.Forms.Label();
            this._item1Lbl = new System.Windows.Forms.Label();
            this._item2Lbl = new System.Windows.Forms.Label();
            this._item3Lbl = new System.Windows.Forms.Label();
            this._item4Lbl = new System.Windows.Forms.Label();
            this._item5Lbl = new System.Windows.Forms.Label();
            this._vmBarChart = new ListViewInUserControlTest.SimpleBarChart();
            this.appsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // _instruction1_lbl
            // 
            this._instruction1_lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._instruction1_lbl.Location = new System.Drawing.Point(32, 4);
            this._instruction1_lbl.Name = "_instruction1_lbl";
            this._instruction1_lbl.Size = new System.Drawing.Size(833, 34);
            this._instruction1_lbl.TabIndex = 15;
            this._instruction1_lbl.Text = "instruction 1";
            // 
            // _instruction2_lbl
            // 
            this._instruction2_lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._instruction2_lbl.Location = new System.Drawing.Point(32, 38);
            this._instruction2_lbl.Name = "_instruction2_lbl";
            this._instruction2_lbl.Size = new System.Drawing.Size(833, 51);
            this._instruction2_lbl.TabIndex = 16;
            this._instruction2_lbl.Text = "instruction 2";
            // 
            // _instruction3_lbl
            // 
            this._instruction3_lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._instruction3_lbl.Location = new System.Drawing.Point(32, 86);
            this._instruction3_lbl.Name = "_instruction3_lbl";
            this._instruction3_lbl.Size = new System.Drawing.Size(833, 34);
            this._instruction3_lbl.TabIndex = 19;
            this._instruction3_lbl.Text = "instruction 3";
            // 
            // _instruction4_lbl
            // 
            this._instruction4_lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._instruction4_lbl.Location = new System.Drawing.Point(32, 120);
            this._instruction4_lbl.Name = "_instruction4_lbl";
            this._instruction4_lbl.Size = new System.Drawing.Size(833, 34);
            this._instruction4_lbl.TabIndex = 17;
            this._instruction4_lbl.Text = "instruction 4";
            // 
            // appsGroup
            // 
            this.appsGroup.Controls.Add(this._vmAvailable_lbl);
            this.appsGroup.Controls.Add(this.label2);
            this.appsGroup.Controls.Add(this.label1);
            this.appsGroup.Controls.Add(this._vmUpperLimit_lbl);
            this.appsGroup.Controls.Add(this.label6);
            this.appsGroup.Controls.Add(this._vmUsage_lbl);
            this.appsGroup.Controls.Add(this.label5);
            this.appsGroup.Controls.Add(this._appListViewEx);
            this.appsGroup.Controls.Add(this._moveDown_btn);
            this.appsGroup.Controls.Add(this._deselectAll_btn);
            this.appsGroup.Controls.Add(this._moveUp_btn);
            this.appsGroup.Controls.Add(this._selectAll_btn);
            this.appsGroup.Controls.Add(this._vmBarChart);
            this.appsGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.appsGroup.Location = new System.Drawing.Point(18, 178);
            this.appsGroup.Name = "appsGroup";
            this.appsGroup.Size = new System.Drawing.Size(833, 392);
            this.appsGroup.TabIndex = 18;
            this.appsGroup.TabStop = false;
            this.appsGroup.Text = "Select Applications to preload at analyzer startup";
            this.appsGroup.UseCompatibleTextRendering = true;
            // 
            // _vmAvailable_lbl
            // 
            this._vmAvailable_lbl.AutoSize = true;
            this._vmAvailable_lbl.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vmAvailable_lbl.Location = new System.Drawing.Point(401, 292);
            this._vmAvailable_lbl.Name = "_vmAvailable_lbl";
            this._vmAvailable_lbl.Size = new System.Drawing.Size(94, 18);
            this._vmAvailable_lbl.TabIndex = 13;
            this._vmAvailable_lbl.Text = "2700 MBytes";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(336, 292);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 18);
            this.label2.TabIndex = 12;
            this.label2.Text = "Available:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.label1.Location = new System.Drawing.Point(666, 292);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(156, 18);
            this.label1.TabIndex = 11;
            this.label1.Text = "* Power On Application";
            // 
            // _vmUpperLimit_lbl
            // 
            this._vmUpperLimit_lbl.AutoSize = true;
            this._vmUpperLimit_lbl.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vmUpperLimit_lbl.Location = new System.Drawing.Point(560, 292);
            this._vmUpperLimit_lbl.Name = "_vmUpperLimit_lbl";
            this._vmUpperLimit_lbl.Size = new System.Drawing.Size(94, 18);
            this._vmUpperLimit_lbl.TabIndex = 10;
            this._vmUpperLimit_lbl.Text = "2700 MBytes";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(521, 292);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 18);
            this.label6.TabIndex = 9;
            this.label6.Text = "Limit:";
            // 
            // _vmUsage_lbl
            // 
            this._vmUsage_lbl.AutoSize = true;
            this._vmUsage_lbl.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vmUsage_lbl.Location = new System.Drawing.Point(226, 292);
            this._vmUsage_lbl.Name = "_vmUsage_lbl";
            this._vmUsage_lbl.Size = new System.Drawing.Size(82, 18);
            this._vmUsage_lbl.TabIndex = 8;
            this._vmUsage_lbl.Text = "1024 Bytes";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(11, 292);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(218, 18);
            this.label5.TabIndex = 7;
            this.label5.Text = "Estimated Virtual Memory Used:";
            // 
            // _appListViewEx
            // 
            this._appListViewEx.CheckBoxes = true;
            this._appListViewEx.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ModeName,
            this.ScpiName,
            this.ScpiId,
            this.VmSize});
            this._appListViewEx.FitToPage = false;
            this._appListViewEx.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._appListViewEx.FullRowSelect = true;
            this._appListViewEx.GridLines = true;
            this._appListViewEx.Header = "";
            this._appListViewEx.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._appListViewEx.Location = new System.Drawing.Point(14, 20);
            this._appListViewEx.Name = "_appListViewEx";
            this._appListViewEx.Size = new System.Drawing.Size(652, 269);
            this._appListViewEx.TabIndex = 1;
            this._appListViewEx.Title = "";
            this._appListViewEx.UseCompatibleStateImageBehavior = false;
            this._appListViewEx.View = System.Windows.Forms.View.Details;
            this._appListViewEx.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this._appListViewEx_ItemCheck);
            this._appListViewEx.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this._appListViewEx_ItemChecked);
            // 
            // ModeName
            // 
            this.ModeName.Text = "Mode";
            this.ModeName.Width = 322;
            // 
            // ScpiName
            // 
            this.ScpiName.Text = ":INST:SEL";
            this.ScpiName.Width = 146;
            // 
            // ScpiId
            // 
            this.ScpiId.Text = ":INST:NSEL";
            this.ScpiId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ScpiId.Width = 93;
            // 
            // VmSize
            // 
            this.VmSize.Text = "MBytes";
            this.VmSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.VmSize.Width = 70;
            // 
            // _moveDown_btn
            // 
            this._moveDown_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._moveDown_btn.Location = new System.Drawing.Point(723, 198);
            this._moveDown_btn.Name = "_moveDown_btn";
            this._moveDown_btn.Size = new System.Drawing.Size(96, 36);
            this._moveDown_btn.TabIndex = 5;
            this._moveDown_btn.Text = "Move Down";
            this._moveDown_btn.UseVisualStyleBackColor = true;
            this._moveDown_btn.Visible = false;
            this._moveDown_btn.Click += new System.EventHandler(this.OnMoveDown);
            // 
            // _deselectAll_btn
            // 
            this._deselectAll_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._deselectAll_btn.Location = new System.Drawing.Point(723, 70);
            this._deselectAll_btn.Name = "_deselectAll_btn";
            this._deselectAll_btn.Size = new System.Drawing.Size(96, 36);
            this._deselectAll_btn.TabIndex = 3;
            this._deselectAll_btn.Text = "Deselect All";
            this._deselectAll_btn.UseVisualStyleBackColor = true;
            this._deselectAll_btn.Visible = false;
            this._deselectAll_btn.Click += new System.EventHandler(this.OnDeselectAll);
            // 
            // _moveUp_btn
            // 
            this._moveUp_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._moveUp_btn.Location = new System.Drawing.Point(723, 148);
            this._moveUp_btn.Name = "_moveUp_btn";
            this._moveUp_btn.Size = new System.Drawing.Size(96, 36);
            this._moveUp_btn.TabIndex = 4;
            this._moveUp_btn.Text = "Move Up";
            this._moveUp_btn.UseVisualStyleBackColor = true;
            this._moveUp_btn.Visible = false;
            this._moveUp_btn.Click += new System.EventHandler(this.OnMoveUp);
            // 
            // _selectAll_btn
            // 
            this._selectAll_btn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._selectAll_btn.Location = new System.Drawing.Point(723, 20);
            this._selectAll_btn.Name = "_selectAll_btn";
            this._selectAll_btn.Size = new System.Drawing.Size(96, 36);
            this._selectAll_btn.TabIndex = 2;
            this._selectAll_btn.Text = "Select All";
            this._selectAll_btn.UseVisualStyleBackColor = true;
            this._selectAll_btn.Visible = false;
            this._selectAll_btn.Click += new System.EventHandler(this.OnSelectAll);
            // 
            // _instruction5_lbl
            // 
            this._instruction5_lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._instruction5_lbl.Location = new System.Drawing.Point(32, 154);
            this._instruction5_lbl.Name = "_instruction5_lbl";
            this._instruction5_lbl.Size = new System.Drawing.Size(833, 20);
            this._instruction5_lbl.TabIndex = 20;
            this._instruction5_lbl.Text = "instruction 5";
            // 
            // _item1Lbl
            // 
            this._item1Lbl.AutoSize = true;
            this._item1Lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._item1Lbl.Location = new System.Drawing.Point(8, 4);
            this._item1Lbl.Name = "_item1Lbl";
            this._item1Lbl.Size = new System.Drawing.Size(19, 14);
            this._item1Lbl.TabIndex = 21;
            this._item1Lbl.Text = "1.";
            // 
            // _item2Lbl
            // 
            this._item2Lbl.AutoSize = true;
            this._item2Lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._item2Lbl.Location = new System.Drawing.Point(8, 38);
            this._item2Lbl.Name = "_item2Lbl";
            this._item2Lbl.Size = new System.Drawing.Size(19, 14);
            this._item2Lbl.TabIndex = 22;
            this._item2Lbl.Text = "2.";
            // 
            // _item3Lbl
            // 
            this._item3Lbl.AutoSize = true;
            this._item3Lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._item3Lbl.Location = new System.Drawing.Point(8, 86);
            this._item3Lbl.Name = "_item3Lbl";
            this._item3Lbl.Size = new System.Drawing.Size(19, 14);
            this._item3Lbl.TabIndex = 23;
            this._item3Lbl.Text = "3.";
            // 
            // _item4Lbl
            // 
            this._item4Lbl.AutoSize = true;
            this._item4Lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._item4Lbl.Location = new System.Drawing.Point(8, 122);
            this._item4Lbl.Name = "_item4Lbl";
            this._item4Lbl.Size = new System.Drawing.Size(19, 14);
            this._item4Lbl.TabIndex = 24;
            this._item4Lbl.Text = "4.";
            // 
            // _item5Lbl
            // 
            this._item5Lbl.AutoSize = true;
            this._item5Lbl.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._item5Lbl.Location = new System.Drawing.Point(8, 154);
            this._item5Lbl.Name = "_item5Lbl";
            this._item5Lbl.Size = new System.Drawing.Size(19, 14);
            this._item5Lbl.TabIndex = 25;
            this._item5Lbl.Text = "5.";
            // 
            // _vmBarChart
            // 
            this._vmBarChart.Banner = "";
            this._vmBarChart.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(255)))), ((int)(((byte)(102)))));
            this._vmBarChart.CurrentValue = 1024F;
            this._vmBarChart.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._vmBarChart.Location = new System.Drawing.Point(14, 318);
            this._vmBarChart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this._vmBarChart.MaxScale = 3072F;
            this._vmBarChart.MinScale = 0F;
            this._vmBarChart.Name = "_vmBarChart";
            this._vmBarChart.Size = new System.Drawing.Size(805, 69);
            this._vmBarChart.Steps = 6;
            this._vmBarChart.TabIndex = 6;
            this._vmBarChart.TabStop = false;
            this._vmBarChart.Unit = " (MBytes)";
            this._vmBarChart.UpperLimitValue = 80F;
            // 
            // ConfigModesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._item5Lbl);
            this.Controls.Add(this._item4Lbl);
            this.Controls.Add(this._item3Lbl);
            this.Controls.Add(this._item2Lbl);
            this.Controls.Add(this._item1Lbl);
            this.Controls.Add(this._instruction1_lbl);
            this.Controls.Add(this._instruction2_lbl);
            this.Controls.Add(this._instruction3_lbl);
            this.Controls.Add(this._instruction4_lbl);
            this.Controls.Add(this._instruction5_lbl);
            this.Controls.Add(this.appsGroup);
            this.Name = "ConfigModesControl";
            this.Size = new System.Drawing.Size(867, 570);
            this.appsGroup.ResumeLayout(false);
            this.appsGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion "Component Designer generated code"
    }
}

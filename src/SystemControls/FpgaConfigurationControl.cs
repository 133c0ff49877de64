/*
 * A WinForms panel that shows which FPGA image is loaded and lets the user pick a power-on
 * preference and an image to load now. Three enum parameters from the system data dictionary
 * (preference, current request, last requested) and the IFpgaData service feed it through change
 * events; each event is routed through SafeBeginInvoke to a Do* method that rewrites the controls.
 * User actions on the radio buttons, combo box and load button write back into those parameters or
 * call IFpgaData.LoadFpga. A nesting counter marks programmatic control updates so the change
 * handlers they set off do not write values back.
 */
namespace Agilent.SA.IACUI.SystemControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    using Agilent.SA.Application.ResourceCatalog;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Keysight.SA.Data;

    public class FpgaConfigurationControl : UserControl
    {
        #region Protected declarations
        /// <summary>
        /// Nesting depth of programmatic updates: Push adds one, Pop removes one, and any value
        /// above zero makes InternalChangeInProcess true.
        /// </summary>
        protected long _internalChangeInProcessCount;
        #endregion
        #region Private declarations
        /// <summary>
        /// One combo-box candidate per FpgaLoadingChoices value: Index is its row in the combo box,
        /// or -1 while it is not offered, and Enabled mirrors the member's enabled flag from the
        /// last refresh.
        /// </summary>
        private class SelectionChoiceEntry : IComparable<SelectionChoiceEntry>
        {
            public SelectionChoiceEntry(FpgaLoadingChoices value)
            {
                this.Value = value;
                this.Index = -1;
                this.Enabled = false;
            }

            public FpgaLoadingChoices Value
            {
                get;
                private set;
            }

            public int Index
            {
                get;
                set;
            }

            public bool Enabled
            {
                set;
                get;
            }

            public string DisplayName
            {
                get
                {
                    return EnumUtils.GetPanelViewLongLabel(Value);
                }
            }

            public override string ToString()
            {
                return String.Format("{0}: {1}, Index={2}", DisplayName, Enabled ? "Enabled" : "Disabled", Index);
            }

            /// <summary>
            /// Orders entries by their enum value, the same key order the SortedList below uses.
            /// </summary>
            public int CompareTo(SelectionChoiceEntry other)
            {
                return Value.CompareTo(other.Value);
            }
        }
        private bool _initializationComplete = false;
        /// <summary>
        /// Keyed and sorted by enum value, so combo rows always follow enum order. Entries are
        /// added but never removed; a value the parameter stops reporting stays here disabled with
        /// Index -1.
        /// </summary>
        private SortedList<FpgaLoadingChoices, SelectionChoiceEntry> _selectionValues = new SortedList<FpgaLoadingChoices, SelectionChoiceEntry>();
        /// <summary>
        /// Top of the preference group, where the load group is moved when the preference group is
        /// hidden.
        /// </summary>
        private int _preferenceGroupTop;
        /// <summary>
        /// Top of the load group while the preference group is showing.
        /// </summary>
        private int _loadingGroupTop;

        /// <summary>
        /// Power-on preference, shown by the three radio buttons.
        /// </summary>
        private IEnumParameter<FpgaLoadingChoices> _fpgaPreference;
        /// <summary>
        /// The image requested for this session, shown and set by the combo box.
        /// </summary>
        private IEnumParameter<FpgaLoadingChoices> _loadThisTime;
        /// <summary>
        /// The last load request; writing it starts a load, and its change event switches the panel
        /// to the loading message.
        /// </summary>
        private IEnumParameter<FpgaLoadingChoices> _loadFpga;
        private System.ComponentModel.IContainer components;
        private TextBox _fpgaConfigWarningTextBox;
        private GroupBox _fpgaPreferenceGroupBox;
        private GroupBox _fpgaLoadGroupBox;
        private RadioButton _promptRadioButton;
        private RadioButton _fs2RadioButton;
        private RadioButton _tdsRadioButton;
        private TextBox _promptDescriptionTextBox;
        private TextBox _fs2DescriptionTextBox;
        private TextBox _tdsDescriptionTextBox;
        private ComboBox _selectedFpgaComboBox;
        private Label _selectedFpgaLabel;
        private TextBox _loadFpgaWarning;
        private Button _loadFpgaButton;
        private Label _currentlyLoadedLabel;
        private Label _loadingFpgaMessageLabel;
        #endregion

        #region Construction

        public FpgaConfigurationControl()
        {
            // When the service is missing, none of the three parameters is fetched or hooked.
            ISystemDataService sds = InstrumentServiceProvider.GetService<ISystemDataService>();
            if (sds != null)
            {
                _fpgaPreference = sds.DataDictionary.SafeGet<IEnumParameter<FpgaLoadingChoices>>("PowerOnFpgaPreference");
                _fpgaPreference.AfterValueChanged += OnFpgaPreference_AfterValueChanged;

                _loadThisTime = sds.DataDictionary.SafeGet<IEnumParameter<FpgaLoadingChoices>>("PonFpgaCurrentRequest");
                _loadThisTime.AfterValueChanged += OnLoadThisTime_AfterValueChanged;

                _loadFpga = sds.DataDictionary.SafeGet<IEnumParameter<FpgaLoadingChoices>>("PowerOnFpgaLastRequested");
                _loadFpga.AfterValueChanged += OnLoadFpga_AfterValueChanged;
            }

            IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
            if (fpgaData != null)
            {
                fpgaData.FpgaCapabilitiesAvailableChanged += OnFpgaData_FpgaCapabilitiesAvailableChanged;
            }

            InitializeComponent();

            // Captured here, before DoSetupDisplayTextAndLayout may move the load group up, so
            // both designer positions are still intact.
            _preferenceGroupTop = _fpgaPreferenceGroupBox.Top;
            _loadingGroupTop = _fpgaLoadGroupBox.Top;

            _loadingFpgaMessageLabel.Visible = false;

            // The Do* forms run inline here instead of through SafeBeginInvoke, so the panel is
            // fully filled in before the constructor returns.
            DoSetupDisplayTextAndLayout();

            DoSetupSelectedFpgaComboBox();
            DoSetupPreferenceGroup();
            DoSetLoadButtonEnabled();

            // Set last: until now InternalChangeInProcess reports true and Push/Pop do nothing, so
            // CheckedChanged events raised while DoSetupPreferenceGroup ticks the radio buttons
            // are ignored.
            _initializationComplete = true;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The handlers hooked in the constructor are removed, so the long-lived parameters
            // and the FPGA service no longer hold this control.
            if (disposing && (_fpgaPreference != null))
            {
                _fpgaPreference.AfterValueChanged -= OnFpgaPreference_AfterValueChanged;
                _loadThisTime.AfterValueChanged -= OnLoadThisTime_AfterValueChanged;
                _loadFpga.AfterValueChanged -= OnLoadFpga_AfterValueChanged;
            }
            // The service is looked up again rather than kept in a field, and only on the
            // disposing path.
            IFpgaData fpgaData = disposing ? InstrumentServiceProvider.GetService<IFpgaData>() : null;
            if (fpgaData != null)
            {
                fpgaData.FpgaCapabilitiesAvailableChanged -= OnFpgaData_FpgaCapabilitiesAvailableChanged;
            }
            base.Dispose(disposing);
        }

        #region Event Handlers

        /// <summary>
        /// The group positions are recorded again at Load, since they may have shifted from the
        /// values captured after InitializeComponent. The load group's own position is taken only
        /// while it has not been moved up into the hidden preference group's slot.
        /// </summary>
        private void FpgaConfigurationControl_Load(object sender, EventArgs e)
        {
            _preferenceGroupTop = _fpgaPreferenceGroupBox.Top;
            if (_fpgaPreferenceGroupBox.Visible)
                _loadingGroupTop = _fpgaLoadGroupBox.Top;

        }
        /// <summary>
        /// Capability changes can alter the license-conflict layout, the allowed combo entries, the
        /// radio state and the button state, so all four are refreshed in the constructor's order.
        /// </summary>
        void OnFpgaData_FpgaCapabilitiesAvailableChanged()
        {
            SetupDisplayTextAndLayout();

            SetupSelectedFpgaComboBox();
            SetupPreferenceGroup();
            SetLoadButtonEnabled();
        }

        /// <summary>
        /// Any change to the last requested value, including the one the load button writes,
        /// switches the panel into its loading state.
        /// </summary>
        void OnLoadFpga_AfterValueChanged(object sender, EventArgs e)
        {
            SetLoadingNow();
        }

        /// <summary>
        /// A new current request changes both whether loading makes sense and which combo row
        /// should be selected.
        /// </summary>
        void OnLoadThisTime_AfterValueChanged(object sender, EventArgs e)
        {
            SetLoadButtonEnabled();
            SetupSelectedFpgaComboBox();
        }

        void OnFpgaPreference_AfterValueChanged(object sender, EventArgs e)
        {
            SetupPreferenceGroup();
        }

        #endregion

        #region Control Updates

        private void SetLoadButtonEnabled()
        {
            this.SafeBeginInvoke(DoSetLoadButtonEnabled);
        }

        private void DoSetLoadButtonEnabled()
        {
            FpgaLoadingChoices loadThisTimeValue = _loadThisTime.Value;

            // The button is enabled unless the current request equals FpgaUtil.CurrentlyLoaded.
            _loadFpgaButton.Enabled = !(loadThisTimeValue == FpgaUtil.CurrentlyLoaded);

        }

        private void SetupSelectedFpgaComboBox()
        {
            this.SafeBeginInvoke(DoSetupSelectedFpgaComboBox);
        }

        /// <summary>
        /// Runs in three passes: clear every Enabled flag and re-enable only the members the
        /// parameter now reports as enabled; renumber enabled entries 0, 1, 2 in enum order and
        /// give disabled ones -1; and rebuild the items only when an index moved. For example, with
        /// members A&lt;B&lt;C and only A and C enabled, the rows are [A, C] with C at 1; enabling
        /// B moves B to 1 and C to 2, which forces a rebuild, and a request of C then selects row
        /// 2.
        /// </summary>
        private void DoSetupSelectedFpgaComboBox()
        {
            // Clearing items and setting SelectedIndex raise SelectedIndexChanged; the counter
            // makes that handler return without writing the parameter.
            this.PushInternalSetupInProcess();

            try
            {
                // Disable everything
                foreach (var entry in _selectionValues.Values)
                {
                    entry.Enabled = false;
                }

                // For each enumMemberInfo, if we know about the value, enable it, else add it and enable it
                EnumMemberInfo[] metaData = _loadThisTime.Members.GetEnumMemberInfo();

                foreach (EnumMemberInfo info in metaData)
                {
                    FpgaLoadingChoices value = (FpgaLoadingChoices)info.EnumValue;

                    SelectionChoiceEntry knownChoice = null;
                    if (!_selectionValues.ContainsKey(value))
                    {
                        knownChoice = new SelectionChoiceEntry(value);
                        _selectionValues.Add(value, knownChoice);
                    }
                    else
                    {
                        knownChoice = _selectionValues[value];
                    }

                    knownChoice.Enabled = info.Enabled;
                }
                
                // We want to reindex and rebuild the list only if there's a change
                bool reindexAndRebuild = false;
                int newIndex = 0;
                foreach (SelectionChoiceEntry entry in _selectionValues.Values)
                {
                    if (entry.Enabled)
                    {
                        if (entry.Index != newIndex)
                        {
                            reindexAndRebuild = true;
                            entry.Index = newIndex;
                        }
                        newIndex += 1;
                    }
                    else
                    {
                        if (entry.Index != -1)
                        {
                            reindexAndRebuild = true;
                            entry.Index = -1;
                        }
                    }
                }

                if (reindexAndRebuild)
                {
                    _selectedFpgaComboBox.Items.Clear();

                    foreach (SelectionChoiceEntry entry in _selectionValues.Values)
                    {
                        if (entry.Enabled)
                        {
                            _selectedFpgaComboBox.Items.Add(entry.DisplayName);
                        }
                    }
                }

                int selectedIndex = -1;
                FpgaLoadingChoices loadThisTimeValue = _loadThisTime.Value;
                // A request with no entry, or a disabled one (Index -1), leaves the combo box with
                // no selection.
                if (_selectionValues.ContainsKey(loadThisTimeValue))
                {
                    selectedIndex = _selectionValues[loadThisTimeValue].Index;
                }

                // Assigned only when it differs, to avoid a redundant SelectedIndexChanged.
                if (_selectedFpgaComboBox.SelectedIndex != selectedIndex)
                {
                    _selectedFpgaComboBox.SelectedIndex = selectedIndex;
                }
            }
            finally
            {
                this.PopInternalSetupInProcess();
            }
        }

        private void SetupPreferenceGroup()
        {
            this.SafeBeginInvoke(DoSetupPreferenceGroup);
        }

        private void DoSetupPreferenceGroup()
        {
            this.PushInternalSetupInProcess();

            try
            {
                FpgaLoadingChoices fpgaPreferenceValue = _fpgaPreference.Value;

                // Exactly one button is checked for each known value; the other two are cleared
                // explicitly so the group always matches the parameter.
                switch (fpgaPreferenceValue)
                {
                    case FpgaLoadingChoices.FastSweepEnabled:
                        _fs2RadioButton.Checked = true;
                        _tdsRadioButton.Checked = false;
                        _promptRadioButton.Checked = false;
                        break;

                    case FpgaLoadingChoices.Prompt:
                    // In some cases (namely a "Reset All Preferences" which in turn does a reset our ISF state), the preference
                    // may be NoPreference.  In this case select prompt.
                    case FpgaLoadingChoices.NoPreference:
                        _promptRadioButton.Checked = true;
                        _fs2RadioButton.Checked = false;
                        _tdsRadioButton.Checked = false;
                        break;

                    case FpgaLoadingChoices.TimeDomainScanEnabled:
                        _fs2RadioButton.Checked = false;
                        _tdsRadioButton.Checked = true;
                        _promptRadioButton.Checked = false;
                        break;

                    default:
                        // An unrecognised value fires a debug assertion and leaves all three
                        // buttons unchecked.
                        AssertUtil.DebugAssert(this.GetType().Name + ".", false, String.Format("Unknown FpgaLoadingChoices value {0}. Please update code!", fpgaPreferenceValue), "");
                        _fs2RadioButton.Checked = false;
                        _tdsRadioButton.Checked = false;
                        _promptRadioButton.Checked = false;
                        break;
                }
            }
            finally
            {
                this.PopInternalSetupInProcess();
            }
        }

        private void SetLoadingNow()
        {
            this.SafeBeginInvoke(DoSetLoadingNow);
        }

        /// <summary>
        /// Nothing in this control hides the message or shows the button again afterwards; only a
        /// new instance starts with the button showing.
        /// </summary>
        private void DoSetLoadingNow()
        {
            _loadingFpgaMessageLabel.Visible = true;
            _loadFpgaButton.Visible = false;
        }

        private void SetupDisplayTextAndLayout()
        {
            this.SafeBeginInvoke(DoSetupDisplayTextAndLayout);
        }

        private void DoSetupDisplayTextAndLayout()
        {
            // Layout depends on whether ISF is in a prompt mode (i.e. did the resolver find 1 or more possibilities).

            FpgaLoadingChoices currentLoaded = FpgaLoadingChoices.IDontKnow;
            bool isLicenseConflicted = false;

            // Without the service the label reads as IDontKnow and the panel takes the no-conflict
            // layout.
            IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
            if (fpgaData != null)
            {
                currentLoaded = fpgaData.CurrentlyLoaded;
                isLicenseConflicted = fpgaData.FpgaLicenseConflictExists;
            }

            _currentlyLoadedLabel.Text = SoftpanelResources.FpgaCurrentlyLoaded + ": " + EnumUtils.GetPanelViewLongLabel(currentLoaded);

            // We only use the 'Prefence' setting in ISF if there's a license conflict.
            // Else we load what's licensed and necessary.
            if (isLicenseConflicted)
            {
                _fpgaConfigWarningTextBox.Text = SoftpanelResources.FpgaLimitedSummary;
            }
            else
            {
                _fpgaConfigWarningTextBox.Text = GetFpgaUnlicensedLoaded();
            }

            _fpgaPreferenceGroupBox.Text = SoftpanelResources.FpgaLoadPreference;
            _fpgaLoadGroupBox.Text = SoftpanelResources.FpgaLoad;

            _fs2DescriptionTextBox.Text = EnumUtils.GetPanelViewHint(FpgaLoadingChoices.FastSweepEnabled);
            _fs2RadioButton.Text = EnumUtils.GetPanelViewLongLabel(FpgaLoadingChoices.FastSweepEnabled);

            _loadFpgaButton.Text = SoftpanelResources.FpgaLoad;
            _loadFpgaWarning.Text = SoftpanelResources.FpgaLoadExplanation;
            _loadingFpgaMessageLabel.Text = SoftpanelResources.FpgaUpdateUtilityLaunched;

            _promptDescriptionTextBox.Text = EnumUtils.GetPanelViewHint(FpgaLoadingChoices.Prompt);
            _promptRadioButton.Text = EnumUtils.GetPanelViewLongLabel(FpgaLoadingChoices.Prompt);

            _selectedFpgaLabel.Text = SoftpanelResources.FpgaSelected;

            _tdsDescriptionTextBox.Text = EnumUtils.GetPanelViewHint(FpgaLoadingChoices.TimeDomainScanEnabled);
            _tdsRadioButton.Text = EnumUtils.GetPanelViewLongLabel(FpgaLoadingChoices.TimeDomainScanEnabled);

            // With a conflict both groups keep their designer places; without one the preference
            // group is hidden and the load group takes its slot, e.g. Top moves from 315 to 73
            // with the designer positions.
            if (isLicenseConflicted)
            {
                _fpgaLoadGroupBox.Top = _loadingGroupTop;
                _fpgaPreferenceGroupBox.Visible = true;

            }
            else
            {
                _fpgaPreferenceGroupBox.Visible = false;
                _fpgaLoadGroupBox.Top = _preferenceGroupTop;
            }

        }

        #endregion
        #region Control Callbacks

        /// <summary>
        /// Each radio handler acts only on the button becoming checked, so the companion event from
        /// the button being unchecked writes nothing.
        /// </summary>
        void OnTdsRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_tdsRadioButton.Checked)
            {
                SetPreference(FpgaLoadingChoices.TimeDomainScanEnabled);
            }
        }

        void OnFs2RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_fs2RadioButton.Checked)
            {
                SetPreference(FpgaLoadingChoices.FastSweepEnabled);
            }
        }

        void OnPromptRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (_promptRadioButton.Checked)
            {
                SetPreference(FpgaLoadingChoices.Prompt);
            }
        }

        /// <summary>
        /// Ignored during programmatic updates. A user action that leaves no selection does not
        /// clear the request; instead the combo box is re-synced from the parameter.
        /// </summary>
        void OnSelectedFpgaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (InternalChangeInProcess)
                return;

            int selectedIndex = _selectedFpgaComboBox.SelectedIndex;
            if (selectedIndex < 0)
            {
                SetupSelectedFpgaComboBox();
                return;
            }

            // Held while writing the parameter so any control updates it sets off inline are not
            // fed back here.
            this.PushInternalSetupInProcess();
            try
            {
                // First find the choice based on the displayed index
                SelectionChoiceEntry selectedChoice = null;
                // Rows map back to entries through Index, since the combo box holds only display
                // strings.
                foreach (SelectionChoiceEntry currentChoice in _selectionValues.Values)
                {
                    if (currentChoice.Index == selectedIndex)
                    {
                        selectedChoice = currentChoice;
                        break;
                    }
                }
                // No entry owns the row when the items and indexes are out of step; the request is
                // then left unchanged.
                if (selectedChoice == null)
                    return;

                FpgaLoadingChoices currentValue = _loadThisTime.Value;
                if (currentValue != selectedChoice.Value)
                {
                    // Writing the request raises OnLoadThisTime_AfterValueChanged, which refreshes
                    // the button and combo box.
                    _loadThisTime.Value = selectedChoice.Value;
                }
            }
            finally
            {
                this.PopInternalSetupInProcess();
            }
        }

        /// <summary>
        /// Two paths start a load. If the current request differs from the last one, writing the
        /// last-request parameter does it. If they match, the service is asked to load directly,
        /// but only when the loaded image is known and differs from that request; otherwise nothing
        /// happens.
        /// </summary>
        void OnLoadFpgaButton_Click(object sender, EventArgs e)
        {
            if (InternalChangeInProcess)
                return;

            this.PushInternalSetupInProcess();
            try
            {
                ISystemDataService sds = InstrumentServiceProvider.GetService<ISystemDataService>();
                if (sds != null)
                {
                    FpgaLoadingChoices loadFpgaValue = _loadFpga.Value;
                    FpgaLoadingChoices loadThisTimeValue = _loadThisTime.Value;

                    // We don't want to call the 'do the work' part of set if value wasn't different
                    if (loadFpgaValue != loadThisTimeValue)
                    {
                        // SetLoadingNow runs here and again from the _loadFpga change event; both
                        // only show the message and hide the button.
                        SetLoadingNow();
                        _loadFpga.Value = _loadThisTime.Value;
                    }
                    else
                    {
                        FpgaLoadingChoices CurrentlyLoadedFpga = FpgaLoadingChoices.IDontKnow;
                        IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
                        if (fpgaData != null)
                        {
                            CurrentlyLoadedFpga = fpgaData.CurrentlyLoaded;
                        }

                        // A known loaded image implies the service was found, so fpgaData is not
                        // null at the LoadFpga call.
                        if (CurrentlyLoadedFpga != FpgaLoadingChoices.IDontKnow && loadFpgaValue != CurrentlyLoadedFpga)
                        {
                            // Either the fpga request is different from currently loaded.
                            SetLoadingNow();
                            fpgaData.LoadFpga();
                        }
                    }
                }
            }
            finally
            {
                this.PopInternalSetupInProcess();
            }
        }
        #endregion

        #region Do work

        /// <summary>
        /// Shared by the three radio handlers; skipped during programmatic updates so ticking a
        /// button from the parameter never writes it back.
        /// </summary>
        private void SetPreference(FpgaLoadingChoices value)
        {
            if (InternalChangeInProcess)
                return;

            FpgaLoadingChoices currentValue = _fpgaPreference.Value;

            // We don't want to call the 'do the work' part of set if values are the same.
            if (currentValue != value)
            {
                _fpgaPreference.Value = value;
            }
        }

        #endregion

        #region Lock GUI

        /// <summary>
        /// Reports true until construction completes, so handlers fired by the designer setup and
        /// the first Do* calls do nothing.
        /// </summary>
        private bool InternalChangeInProcess
        {
            get
            {
                if(!_initializationComplete)
                    return true;

                return (Interlocked.Read(ref _internalChangeInProcessCount) > 0);
            }
        }

        /// <summary>
        /// Before construction completes, both Push and Pop do nothing, so the counter starts from
        /// zero once the control is built.
        /// </summary>
        private void PushInternalSetupInProcess()
        {
            if (!_initializationComplete)
                return;

            Interlocked.Increment(ref _internalChangeInProcessCount);
        }

        private void PopInternalSetupInProcess()
        {
            if (!_initializationComplete)
                return;

            // Interlocked keeps the count consistent if updates overlap across threads.
            long count = Interlocked.Decrement(ref _internalChangeInProcessCount);

            // An unmatched Pop would go below zero; clamping back to 0 keeps a later Push from
            // leaving the count at zero and the guard off.
            if (count < 0)
            {
                Interlocked.Exchange(ref _internalChangeInProcessCount, 0);
            }
        }
        #endregion

        #region License conflict support

        /// <summary>
        /// True only when the FastSweepEnabled image is loaded without a license and the time
        /// domain scan is licensed but not loaded; false without the service.
        /// </summary>
        private bool Fs2UnlicensedButLoadedAndTdsLicensedButNotLoaded
        {
            get
            {
                IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
                if (fpgaData == null)
                {
                    return false;
                }

                bool fs2UnlicensedButLoaded = (!fpgaData.FpgaFastSweepIsLicensed && fpgaData.FpgaFastSweepIsLoaded);
                if (fs2UnlicensedButLoaded && fpgaData.TimeDomainScanIsLicensedAndFpgaIsNotLoaded)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Mirror of the property above with the two capabilities swapped.
        /// </summary>
        private bool TdsUnlicensedButLoadedAndFs2LicensedButNotLoaded
        {
            get
            {
                IFpgaData fpgaData = InstrumentServiceProvider.GetService<IFpgaData>();
                if (fpgaData == null)
                {
                    return false;
                }

                bool tdsUnlicensedButLoaded = (!fpgaData.TimeDomainScanIsLicensed && fpgaData.TimeDomainScanFpgaIsLoaded);
                if (tdsUnlicensedButLoaded && fpgaData.FpgaFastSweepIsLicensedAndFpgaIsNotLoaded)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Supplies both labels for the FpgaUnlicensedLoaded format string: the unlicensed loaded
        /// choice first, the licensed alternative second. The TimeDomainScanEnabled case is checked
        /// first; if neither case holds, the defaults still give the
        /// TimeDomainScanEnabled/FastSweepEnabled pair.
        /// </summary>
        private string GetFpgaUnlicensedLoaded()
        {
            FpgaLoadingChoices unlicensedButLoadedChoice = FpgaLoadingChoices.TimeDomainScanEnabled;
            FpgaLoadingChoices alternativeChoice = FpgaLoadingChoices.FastSweepEnabled;

            if (TdsUnlicensedButLoadedAndFs2LicensedButNotLoaded)
            {
                unlicensedButLoadedChoice = FpgaLoadingChoices.TimeDomainScanEnabled;
                alternativeChoice = FpgaLoadingChoices.FastSweepEnabled;
            }
            else if(Fs2UnlicensedButLoadedAndTdsLicensedButNotLoaded)
            {
                unlicensedButLoadedChoice = FpgaLoadingChoices.FastSweepEnabled;
                alternativeChoice = FpgaLoadingChoices.TimeDomainScanEnabled;
            }

            return String.Format(SoftpanelResources.FpgaUnlicensedLoaded, EnumUtils.GetPanelViewLongLabel(unlicensedButLoadedChoice), EnumUtils.GetPanelViewLongLabel(alternativeChoice));
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._fpgaConfigWarningTextBox = new System.Windows.Forms.TextBox();
            this._fpgaPreferenceGroupBox = new System.Windows.Forms.GroupBox();
            this._promptRadioButton = new System.Windows.Forms.RadioButton();
            this._fs2RadioButton = new System.Windows.Forms.RadioButton();
            this._tdsRadioButton = new System.Windows.Forms.RadioButton();
            this._promptDescriptionTextBox = new System.Windows.Forms.TextBox();
            this._fs2DescriptionTextBox = new System.Windows.Forms.TextBox();
            this._tdsDescriptionTextBox = new System.Windows.Forms.TextBox();
            this._fpgaLoadGroupBox = new System.Windows.Forms.GroupBox();
            this._loadFpgaButton = new System.Windows.Forms.Button();
            this._currentlyLoadedLabel = new System.Windows.Forms.Label();
            this._selectedFpgaComboBox = new System.Windows.Forms.ComboBox();
            this._selectedFpgaLabel = new System.Windows.Forms.Label();
            this._loadFpgaWarning = new System.Windows.Forms.TextBox();
            this._loadingFpgaMessageLabel = new System.Windows.Forms.Label();
            this._fpgaPreferenceGroupBox.SuspendLayout();
            this._fpgaLoadGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // _fpgaConfigWarningTextBox
            // 
            this._fpgaConfigWarningTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._fpgaConfigWarningTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._fpgaConfigWarningTextBox.Location = new System.Drawing.Point(13, 22);
            this._fpgaConfigWarningTextBox.Margin = new System.Windows.Forms.Padding(4);
            this._fpgaConfigWarningTextBox.Multiline = true;
            this._fpgaConfigWarningTextBox.Name = "_fpgaConfigWarningTextBox";
            this._fpgaConfigWarningTextBox.ReadOnly = true;
            this._fpgaConfigWarningTextBox.Size = new System.Drawing.Size(840, 39);
            this._fpgaConfigWarningTextBox.TabIndex = 0;
            this._fpgaConfigWarningTextBox.Text = "The FPGA has insufficient space to fit all the licensed capabilities. Choose the " +
    "functionality to be loaded into the FPGA.";
            // 
            // _fpgaPreferenceGroupBox
            // 
            this._fpgaPreferenceGroupBox.Controls.Add(this._promptRadioButton);
            this._fpgaPreferenceGroupBox.Controls.Add(this._fs2RadioButton);
            this._fpgaPreferenceGroupBox.Controls.Add(this._tdsRadioButton);
            this._fpgaPreferenceGroupBox.Controls.Add(this._promptDescriptionTextBox);
            this._fpgaPreferenceGroupBox.Controls.Add(this._fs2DescriptionTextBox);
            this._fpgaPreferenceGroupBox.Controls.Add(this._tdsDescriptionTextBox);
            this._fpgaPreferenceGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._fpgaPreferenceGroupBox.Location = new System.Drawing.Point(13, 73);
            this._fpgaPreferenceGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this._fpgaPreferenceGroupBox.Name = "_fpgaPreferenceGroupBox";
            this._fpgaPreferenceGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this._fpgaPreferenceGroupBox.Size = new System.Drawing.Size(840, 223);
            this._fpgaPreferenceGroupBox.TabIndex = 1;
            this._fpgaPreferenceGroupBox.TabStop = false;
            this._fpgaPreferenceGroupBox.Text = "FPGA Load Preference";
            // 
            // _promptRadioButton
            // 
            this._promptRadioButton.AutoSize = true;
            this._promptRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._promptRadioButton.Location = new System.Drawing.Point(10, 153);
            this._promptRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this._promptRadioButton.Name = "_promptRadioButton";
            this._promptRadioButton.Size = new System.Drawing.Size(142, 22);
            this._promptRadioButton.TabIndex = 8;
            this._promptRadioButton.TabStop = true;
            this._promptRadioButton.Text = "Prompt at Startup";
            this._promptRadioButton.UseVisualStyleBackColor = true;
            this._promptRadioButton.CheckedChanged += new System.EventHandler(this.OnPromptRadioButton_CheckedChanged);
            // 
            // _fs2RadioButton
            // 
            this._fs2RadioButton.AutoSize = true;
            this._fs2RadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._fs2RadioButton.Location = new System.Drawing.Point(8, 90);
            this._fs2RadioButton.Margin = new System.Windows.Forms.Padding(4);
            this._fs2RadioButton.Name = "_fs2RadioButton";
            this._fs2RadioButton.Size = new System.Drawing.Size(187, 22);
            this._fs2RadioButton.TabIndex = 7;
            this._fs2RadioButton.TabStop = true;
            this._fs2RadioButton.Text = "Enhanced Sweep Speed";
            this._fs2RadioButton.UseVisualStyleBackColor = true;
            this._fs2RadioButton.CheckedChanged += new System.EventHandler(this.OnFs2RadioButton_CheckedChanged);
            // 
            // _tdsRadioButton
            // 
            this._tdsRadioButton.AutoSize = true;
            this._tdsRadioButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tdsRadioButton.Location = new System.Drawing.Point(10, 26);
            this._tdsRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this._tdsRadioButton.Name = "_tdsRadioButton";
            this._tdsRadioButton.Size = new System.Drawing.Size(153, 22);
            this._tdsRadioButton.TabIndex = 6;
            this._tdsRadioButton.TabStop = true;
            this._tdsRadioButton.Text = "Time Domain Scan";
            this._tdsRadioButton.UseVisualStyleBackColor = true;
            this._tdsRadioButton.CheckedChanged += new System.EventHandler(this.OnTdsRadioButton_CheckedChanged);
            // 
            // _promptDescriptionTextBox
            // 
            this._promptDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._promptDescriptionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._promptDescriptionTextBox.Location = new System.Drawing.Point(236, 155);
            this._promptDescriptionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this._promptDescriptionTextBox.Multiline = true;
            this._promptDescriptionTextBox.Name = "_promptDescriptionTextBox";
            this._promptDescriptionTextBox.ReadOnly = true;
            this._promptDescriptionTextBox.Size = new System.Drawing.Size(596, 59);
            this._promptDescriptionTextBox.TabIndex = 5;
            this._promptDescriptionTextBox.Text = "Prompt for FPGA load configuration at instrument startup.";
            // 
            // _fs2DescriptionTextBox
            // 
            this._fs2DescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._fs2DescriptionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._fs2DescriptionTextBox.Location = new System.Drawing.Point(236, 92);
            this._fs2DescriptionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this._fs2DescriptionTextBox.Multiline = true;
            this._fs2DescriptionTextBox.Name = "_fs2DescriptionTextBox";
            this._fs2DescriptionTextBox.ReadOnly = true;
            this._fs2DescriptionTextBox.Size = new System.Drawing.Size(596, 59);
            this._fs2DescriptionTextBox.TabIndex = 4;
            this._fs2DescriptionTextBox.Text = "Used by swept measurements, implements the fast sweep capability in FPGA. If not " +
    "loaded in FPGA, the fast sweep capability will be implemented in software.";
            // 
            // _tdsDescriptionTextBox
            // 
            this._tdsDescriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._tdsDescriptionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tdsDescriptionTextBox.Location = new System.Drawing.Point(236, 29);
            this._tdsDescriptionTextBox.Margin = new System.Windows.Forms.Padding(4);
            this._tdsDescriptionTextBox.Multiline = true;
            this._tdsDescriptionTextBox.Name = "_tdsDescriptionTextBox";
            this._tdsDescriptionTextBox.ReadOnly = true;
            this._tdsDescriptionTextBox.Size = new System.Drawing.Size(596, 59);
            this._tdsDescriptionTextBox.TabIndex = 3;
            this._tdsDescriptionTextBox.Text = "Used by the EMC Application. If not loaded, the Time Domain Scan will not be ava" +
    "ilable.";
            // 
            // _fpgaLoadGroupBox
            // 
            this._fpgaLoadGroupBox.Controls.Add(this._loadFpgaButton);
            this._fpgaLoadGroupBox.Controls.Add(this._currentlyLoadedLabel);
            this._fpgaLoadGroupBox.Controls.Add(this._selectedFpgaComboBox);
            this._fpgaLoadGroupBox.Controls.Add(this._selectedFpgaLabel);
            this._fpgaLoadGroupBox.Controls.Add(this._loadFpgaWarning);
            this._fpgaLoadGroupBox.Controls.Add(this._loadingFpgaMessageLabel);
            this._fpgaLoadGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._fpgaLoadGroupBox.Location = new System.Drawing.Point(13, 315);
            this._fpgaLoadGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this._fpgaLoadGroupBox.Name = "_fpgaLoadGroupBox";
            this._fpgaLoadGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this._fpgaLoadGroupBox.Size = new System.Drawing.Size(840, 217);
            this._fpgaLoadGroupBox.TabIndex = 2;
            this._fpgaLoadGroupBox.TabStop = false;
            this._fpgaLoadGroupBox.Text = "Load FPGA";
            // 
            // _loadFpgaButton
            // 
            this._loadFpgaButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._loadFpgaButton.Location = new System.Drawing.Point(253, 168);
            this._loadFpgaButton.Margin = new System.Windows.Forms.Padding(4);
            this._loadFpgaButton.Name = "_loadFpgaButton";
            this._loadFpgaButton.Size = new System.Drawing.Size(112, 32);
            this._loadFpgaButton.TabIndex = 10;
            this._loadFpgaButton.Text = "Load FPGA";
            this._loadFpgaButton.UseVisualStyleBackColor = true;
            this._loadFpgaButton.Click += new System.EventHandler(this.OnLoadFpgaButton_Click);
            // 
            // _currentlyLoadedLabel
            // 
            this._currentlyLoadedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._currentlyLoadedLabel.AutoSize = true;
            this._currentlyLoadedLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._currentlyLoadedLabel.Location = new System.Drawing.Point(543, 134);
            this._currentlyLoadedLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._currentlyLoadedLabel.Name = "_currentlyLoadedLabel";
            this._currentlyLoadedLabel.Size = new System.Drawing.Size(289, 18);
            this._currentlyLoadedLabel.TabIndex = 9;
            this._currentlyLoadedLabel.Text = "Currently Loaded: Enhanced Sweep Speed";
            // 
            // _selectedFpgaComboBox
            // 
            this._selectedFpgaComboBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._selectedFpgaComboBox.FormattingEnabled = true;
            this._selectedFpgaComboBox.Location = new System.Drawing.Point(239, 131);
            this._selectedFpgaComboBox.Margin = new System.Windows.Forms.Padding(4);
            this._selectedFpgaComboBox.Name = "_selectedFpgaComboBox";
            this._selectedFpgaComboBox.Size = new System.Drawing.Size(266, 26);
            this._selectedFpgaComboBox.TabIndex = 8;
            this._selectedFpgaComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedFpgaComboBox_SelectedIndexChanged);
            // 
            // _selectedFpgaLabel
            // 
            this._selectedFpgaLabel.AutoSize = true;
            this._selectedFpgaLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._selectedFpgaLabel.Location = new System.Drawing.Point(110, 135);
            this._selectedFpgaLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._selectedFpgaLabel.Name = "_selectedFpgaLabel";
            this._selectedFpgaLabel.Size = new System.Drawing.Size(109, 18);
            this._selectedFpgaLabel.TabIndex = 7;
            this._selectedFpgaLabel.Text = "Selected FPGA";
            // 
            // _loadFpgaWarning
            // 
            this._loadFpgaWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._loadFpgaWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._loadFpgaWarning.Location = new System.Drawing.Point(10, 26);
            this._loadFpgaWarning.Margin = new System.Windows.Forms.Padding(4);
            this._loadFpgaWarning.Multiline = true;
            this._loadFpgaWarning.Name = "_loadFpgaWarning";
            this._loadFpgaWarning.ReadOnly = true;
            this._loadFpgaWarning.Size = new System.Drawing.Size(822, 85);
            this._loadFpgaWarning.TabIndex = 6;
            this._loadFpgaWarning.Text = "Load new FPGA image for the selected choice. NOTE: The FPGA image needs to change" +
    " in order to activate the newly selected capability.";
            // 
            // _loadingFpgaMessageLabel
            // 
            this._loadingFpgaMessageLabel.AutoSize = true;
            this._loadingFpgaMessageLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._loadingFpgaMessageLabel.Location = new System.Drawing.Point(199, 175);
            this._loadingFpgaMessageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._loadingFpgaMessageLabel.Name = "_loadingFpgaMessageLabel";
            this._loadingFpgaMessageLabel.Size = new System.Drawing.Size(202, 18);
            this._loadingFpgaMessageLabel.TabIndex = 11;
            this._loadingFpgaMessageLabel.Text = "Starting FPGA update utility ...";
            // 
            // FpgaConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._fpgaLoadGroupBox);
            this.Controls.Add(this._fpgaPreferenceGroupBox);
            this.Controls.Add(this._fpgaConfigWarningTextBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FpgaConfigurationControl";
            this.Size = new System.Drawing.Size(867, 570);
            this.Load += new System.EventHandler(this.FpgaConfigurationControl_Load);
            this._fpgaPreferenceGroupBox.ResumeLayout(false);
            this._fpgaPreferenceGroupBox.PerformLayout();
            this._fpgaLoadGroupBox.ResumeLayout(false);
            this._fpgaLoadGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

using System;
using System.Windows.Forms;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.Data;
using Keysight.SA.Data;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.WinForms;
using Agilent.SA.WinForms.MultiThread;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.Utils;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Lets the user choose between the calibrated timebase DAC value and a user-entered value. The
    /// calibrated value is shown as supplemental text on its key.
    /// </summary>
    class AlignTimebasePanelInfo : SoftPanelInfo
    {
        private IActiveFunctionSoftKeyInfo _userButton;                     //User button
        private IImmediateActionSoftKeyInfo _calibratedButton;              //Calibrated button
        private IEnumParameter _timebaseMode;                               //Data parameter for Timebase DAC Mode
        private IIntParameter _userVal;                                     //Data parameter for User input
        private IIntParameter _calibratedVal;                               //Data parameter for Calibrate alignment value

        /// <summary>
        /// Class constructor
        /// </summary>
        public AlignTimebasePanelInfo(IDataDictionary data)
            : base(data)
        {
            // The parameters are fetched before Initialize because it binds the user key and the
            // one-of-N list to them.
            ISystemDataService dataService = InstrumentServiceProvider.GetService<ISystemDataService>();
            _timebaseMode = dataService["Timebase DAC"] as IEnumParameter;
            _userVal = dataService["Timebase User Selected Value"] as IIntParameter;
            _calibratedVal = dataService["Timebase Calibrated Value"] as IIntParameter;

            Initialize();
            ActiveContext = OnActiveContext;
            InactiveContext = OnInactiveContext;

        }

        /// <summary>
        /// Connects events
        /// </summary>
        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            // Handlers are attached only while the panel is connected and are removed in
            // DisconnectEvents, so each pair must stay balanced.
            _timebaseMode.AfterValueChanged += OnTimebaseModeValueChanged;
            _calibratedVal.AfterValueChanged += OnCalibratedValueChanged;
        }

        /// <summary>
        /// Disconnects events
        /// </summary>
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            _timebaseMode.AfterValueChanged -= OnTimebaseModeValueChanged;
            _calibratedVal.AfterValueChanged -= OnCalibratedValueChanged;
        }

        /// <summary>
        /// Instantiates and initializes soft keys.
        /// </summary>
        private void Initialize()
        {
            Title = SoftpanelResources.TimebaseDacTitle;
            Name = this.GetType().Name;
            HelpContext = (int)HelpFiles.SourceAlignmentTimebaseDAC;

            //
            // Calibrated Value Button
            //
            _calibratedButton = SoftKeyInfoFactory.CreateInstance(_calibratedButton);
            _calibratedButton.HelpContext = (int)HelpFiles.SourceAlignmentTimebaseDACCalbrated;
            _calibratedButton.Name = "_calibratedButton";
            _calibratedButton.ButtonStyle = ImmediateActionStyle.MultilineSupplementaltext;
            _calibratedButton.KeyState = SoftKeyStates.New;
            _calibratedButton.SetMultilineLabels(SoftpanelResources.Calibrated);
            // Clicking sets the mode directly and clears the active function, so number entry is
            // turned off in calibrated mode.
            _calibratedButton.Click = OnCalibratedButtonClick;
            _calibratedButton.ButtonData = AlignTimebaseMode.Calibrated;

            Add(_calibratedButton);

            //
            // User Input Button
            //
            _userButton = SoftKeyInfoFactory.CreateInstance(_userButton);
            _userButton.HelpContext = (int)HelpFiles.SourceAlignmentTimebaseDACUser;
            _userButton.Name = "_userButton";
            _userButton.ButtonStyle = ActiveFunctionStyle.Normal;
            _userButton.KeyState = SoftKeyStates.New;
            _userButton.SetMultilineLabels(SoftpanelResources.User);
            _userButton.Click = OnUserButtonClick;
            // The user key edits "Timebase User Selected Value" through the numeric entry once it
            // becomes the active function.
            _userButton.SelectedDataParameter = _userVal;
            _userButton.ButtonData = AlignTimebaseMode.User;

            Add(_userButton);

            //
            // Register as part of the OneOfN
            //
            OneOfNInfoList oneOfNInfoList = new OneOfNInfoList(new IOneOfNSelectionInfo[] { _calibratedButton, _userButton });
            // Key selection follows "Timebase DAC", so a mode change from any source moves the
            // highlight.
            oneOfNInfoList.BindParameter = _timebaseMode;
            this.OneOfNInfoListCollection.Add(oneOfNInfoList);
        }

        #region Event Handlers

        /// <summary>
        /// Handles the user button click events to make User input mode as active..
        /// </summary>
        private void OnUserButtonClick(object sender, EventArgs e)
        {
            // The mode is set before the key is made active. The mode change also raises the
            // value-changed handler, which sets the active function again on the UI thread.
            _timebaseMode.Value = AlignTimebaseMode.User;
            SoftPanel.CurrentActiveFunction = _userButton.SoftKey as ActiveFunctionButton;
        }

        /// <summary>
        /// Handles the calibrated button click events to make Calibrated as active.
        /// </summary>
        private void OnCalibratedButtonClick(object sender, EventArgs e)
        {
            _timebaseMode.Value = AlignTimebaseMode.Calibrated;
            SoftPanel.CurrentActiveFunction = null;
        }

        /// <summary>
        /// Handles the timebase mode value change events
        /// </summary>
        private void OnTimebaseModeValueChanged(object sender, EventArgs e)
        {
            // The mode is captured now so the deferred UI update uses the value seen when the
            // event fired.
            AlignTimebaseMode mode = (AlignTimebaseMode)_timebaseMode.Value;
            ControlsHelper.SafeBeginInvoke(ParentControl, (delegate
            {
                UpdateTimebaseMode(mode);
            }));
        }

        /// <summary>
        /// Makes Active function as the User input based on timebase calibration mode.
        /// </summary>
        private void UpdateTimebaseMode(AlignTimebaseMode currentCalMode)
        {
            // SoftPanel can be null when the event arrives before the panel is shown or after it
            // is hidden. Modes other than the two listed leave the active function as it is.
            if (SoftPanel != null)
            {
                switch (currentCalMode)
                {
                    case AlignTimebaseMode.Calibrated:
                        {
                            SoftPanel.CurrentActiveFunction = null;
                            break;
                        }
                    case AlignTimebaseMode.User:
                        {
                            SoftPanel.CurrentActiveFunction = _userButton.SoftKey as ActiveFunctionButton;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Handles the active context change event.
        /// </summary>
        private void OnActiveContext(object sender, EventArgs e)
        {
            // The user key is made active first and then corrected by UpdateTimebaseMode below. In
            // calibrated mode the net result is no active function.
            SoftPanel.CurrentActiveFunction = _userButton.SoftKey as ActiveFunctionButton;
            ImmediateActionButton calAction = _calibratedButton.SoftKey as ImmediateActionButton;
            if (calAction != null)
            {
                // Refreshed on each activation, because changes to the calibrated value are only
                // tracked while the events are connected.
                calAction.SupplementalText = _calibratedVal.Value.ToString();
            }
            UpdateTimebaseMode((AlignTimebaseMode)_timebaseMode.Value);
        }

        /// <summary>
        /// In-active context change event handler.
        /// </summary>
        private void OnInactiveContext(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles calibrated timebase value change event.
        /// </summary>
        private void OnCalibratedValueChanged(object sender, EventArgs e)
        {
            // Like the mode handler, the value is read here and the key text is written on the
            // UI thread.
            string calibrated = _calibratedVal.Value.ToString();
            ControlsHelper.SafeBeginInvoke(ParentControl, (delegate
            {
                ImmediateActionButton calAction = _calibratedButton.SoftKey as ImmediateActionButton;
                if (calAction != null)
                {
                    calAction.SupplementalText = calibrated;
                }
            }));
        }
        #endregion
    }
}

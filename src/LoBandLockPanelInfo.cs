using System;
using Keysight.SA.Data;
using Agilent.SA.AppCommon;
using Agilent.SA.Application;
using Agilent.SA.Application.ResourceCatalog;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Agilent.Cdf.Api.Hardware.FrontPanel;
using Agilent.SA.IACUI.Service;
using Xsa.Presentation;

namespace Agilent.SA.IACUI
{
    /// <summary>
    /// Lets the user lock the LO to band 0 to 4, or -1 for off, through the current measurement's
    /// "LoBandlock" parameter, and keeps the keys in step with application and measurement
    /// switches.
    /// </summary>
    sealed class LoBandLockPanelInfo : SoftPanelInfo, IApplicationContainerEvents
    {
        private IOneOfNSelectionSoftKeyInfo _off;
        private IOneOfNSelectionSoftKeyInfo _band0;
        private IOneOfNSelectionSoftKeyInfo _band1;
        private IOneOfNSelectionSoftKeyInfo _band2;
        private IOneOfNSelectionSoftKeyInfo _band3;
        private IOneOfNSelectionSoftKeyInfo _band4;
        private IApplicationContainer _iac;
        private IIntParameter _previousParam;
        private IIntParameter _previousParam2;
        private IApplication _previousApp;
        private OneOfNInfoList _selections;
        /// <summary>
        /// Tracks whether the current measurement supports bandlock; when false every key is
        /// disabled.
        /// </summary>
        private bool _enableFlag = true;
        #region Constructors

        public LoBandLockPanelInfo(IDataDictionary data)
            : base(data)
        {
            _iac = InstrumentServiceProvider.GetService<IApplicationContainer>();
            Initialize();
        }

        #endregion

        #region Methods
        private void Initialize()
        {
            Title = "LO Bandlock";
            Name = (typeof(LoBandLockPanelInfo).Name);

            _off = SoftKeyInfoFactory.CreateInstance(_off);
            _off.Name = "_off";
            _off.ButtonStyle = ImmediateActionStyle.ServiceBandlockSelection;
            _off.LabelText1 = "Off";
            _off.Click = new EventHandler(OnOffClick);
            // ButtonData holds the band number written to "LoBandlock"; UpdateButtonState reads it
            // back to pick the active key.
            _off.ButtonData = -1;
            Add(_off);

            _band0 = SoftKeyInfoFactory.CreateInstance(_band0);
            _band0.Name = "_band0";
            _band0.ButtonStyle = ImmediateActionStyle.ServiceBandlockSelection;
            _band0.LabelText1 = "Band 0";
            _band0.ButtonData = 0;
            _band0.Click = new EventHandler(OnBand0Click);
            Add(_band0);

            _band1 = SoftKeyInfoFactory.CreateInstance(_band1);
            _band1.Name = "_band1";
            _band1.ButtonStyle = ImmediateActionStyle.ServiceBandlockSelection;
            _band1.LabelText1 = "Band 1";
            _band1.ButtonData = 1;
            _band1.Click = new EventHandler(OnBand1Click);
            Add(_band1);

            _band2 = SoftKeyInfoFactory.CreateInstance(_band2);
            _band2.Name = "_band2";
            _band2.ButtonStyle = ImmediateActionStyle.ServiceBandlockSelection;
            _band2.LabelText1 = "Band 2";
            _band2.ButtonData = 2;
            _band2.Click = new EventHandler(OnBand2Click);
            Add(_band2);

            _band3 = SoftKeyInfoFactory.CreateInstance(_band3);
            _band3.Name = "_band3";
            _band3.ButtonStyle = ImmediateActionStyle.ServiceBandlockSelection;
            _band3.LabelText1 = "Band 3";
            _band3.ButtonData = 3;
            _band3.Click = new EventHandler(OnBand3Click);
            Add(_band3);

            _band4 = SoftKeyInfoFactory.CreateInstance(_band4);
            _band4.Name = "_band4";
            _band4.ButtonStyle = ImmediateActionStyle.ServiceBandlockSelection;
            _band4.LabelText1 = "Band 4";
            _band4.ButtonData = 4;
            _band4.Click = new EventHandler(OnBand4Click);
            Add(_band4);

            _selections = new OneOfNInfoList(new IOneOfNSelectionInfo[] { 
                                              _off,_band0,_band1,_band2,_band3,_band4
                                              });

            this.OneOfNInfoListCollection.Add(_selections);

            // Button states are refreshed whenever the panel becomes the active context, since
            // they may have gone stale while it was hidden.
            ActiveContext = OnActiveContext;
        }

        private void OnActiveContext(object sender, EventArgs e)
        {
            UpdateButtonState();
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();
            if (_iac != null)
            {
                // Subscriptions are made before Advise so the first switch event finds saved
                // references to unhook.
                this.SubscribeToCurrentApplication();
                this.SubscribeToCurrentDataObject();
                _iac.Advise(this, ContainerEventType.All);
            }
        }
        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();
            // Unhooking uses the saved references, not the current application, since the
            // application or measurement may have changed since subscribing.
            this.UnsubscribeFromPreviousDataObject();
            this.UnsubscribeFromPreviousApplication();
            if (_iac != null)
            {
                _iac.UnAdvise(this, ContainerEventType.All);
            }
        }

        //this function to update button state
        void UpdateButtonState()
        {
            // -1 matches the Off key, so when no band value can be read Off appears active.
            int bandVal = -1;
            if (_iac != null)
            {
                var app = _iac.CurrentApplication as IApplication;
                if (app != null)
                {
                    IIntParameter bandLockParam = (app.CurrentMeasurement as IDataContainer).DataDictionary["Bandlock"] as IIntParameter;
                    // A missing "Bandlock" parameter or a value of -1 means the measurement has no
                    // bandlock support, so all keys are disabled.
                    if (bandLockParam == null || bandLockParam.Value == -1)
                    {
                        _enableFlag = false;
                    }
                    else
                    {
                        IIntParameter _param = (app.CurrentMeasurement as IDataContainer).DataDictionary["LoBandlock"] as IIntParameter;
                        if (_param != null)
                        {
                            bandVal = _param.Value;
                            if (!_enableFlag) _enableFlag = true;
                        }
                        else
                            _enableFlag = false;
                    }
                }
            }

            // Only the key objects need updating when a soft panel is present; without one there
            // are no buttons to change.
            if (SoftPanel != null)
            {
                for (int i = 0; i < _selections.Count; i++)
                {
                    IOneOfNSelectionSoftKeyInfo button = _selections[i] as IOneOfNSelectionSoftKeyInfo;
                    OneOfNSelectionButton btn = button.SoftKey as OneOfNSelectionButton;
                    if (!_enableFlag)
                    {
                        btn.Enabled = false;
                        continue;
                    }
                    btn.Enabled = true;
                    // Every key's ButtonData is an int in the range -1 to 4, so this cast holds
                    // for all entries of _selections.
                    int bandButtonVal = (int)btn.ButtonData;
                    
                    // Exactly one key becomes Active, the one whose band equals the parameter; if
                    // none match, all stay Normal.
                    if (bandButtonVal != bandVal)
                        btn.KeyState = SoftKeyStates.Normal;
                    else
                        btn.KeyState = SoftKeyStates.Active;
                }
            }
        }

        //this function to set LoBandlockparameter value.
        void SetParam(int val)
        {
            if (_iac != null)
            {
                var app = _iac.CurrentApplication as IApplication;

                if (app != null)
                {
                    IIntParameter _param = (app.CurrentMeasurement as IDataContainer).DataDictionary["LoBandlock"] as IIntParameter;
                    if (_param != null)
                    {
                        // Writing only on change avoids raising value-changed events and a
                        // redundant refresh for a repeat selection.
                        if (_param.Value != val)
                        {
                            _param.Value = val;
                            //reset menu status
                            UpdateButtonState();
                        }
                    }
                }
            }
        }

        //when the off key was clicked
        void OnOffClick(object sender, EventArgs e)
        {
            SetParam(-1);
            // Every selection, including Off, returns to the service panel right after setting the
            // value.
            SetPanel(typeof(ServicePanelInfo));
        }

        //when the band0 key was clicked
        void OnBand0Click(object sender, EventArgs e)
        {
            SetParam(0);
            SetPanel(typeof(ServicePanelInfo));
        }

        //when the band1 key was clicked
        void OnBand1Click(object sender, EventArgs e)
        {
            SetParam(1);
            SetPanel(typeof(ServicePanelInfo));
        }

        //when the band2 key was clicked
        void OnBand2Click(object sender, EventArgs e)
        {
            SetParam(2);
            SetPanel(typeof(ServicePanelInfo));
        }

        //when the band3 key was clicked
        void OnBand3Click(object sender, EventArgs e)
        {
            SetParam(3);
            SetPanel(typeof(ServicePanelInfo));
        }

        //when the band4 key was clicked
        void OnBand4Click(object sender, EventArgs e)
        {
            SetParam(4);
            SetPanel(typeof(ServicePanelInfo));

        }
        //go back to the service menu
        void SetPanel(Type infoType)
        {
            // Without a SoftPanelContainer parent the panel stays where it is.
            SoftPanelContainer _container = ParentControl as SoftPanelContainer;
            if (_container != null)
            {
                _container.SetContext(new SoftPanelActivationInfo(infoType));
            }
        }

        #region IApplicationContainer Event Handlers

        //this function subscribes to the new application event to the current application if any
        private void SubscribeToCurrentApplication()
        {
            IApplication app = _iac.CurrentApplication as IApplication;
            if (app != null)
            {
                app.MeasurementSwappedEvent += OnMeasurementSwapped;
                // Remembered so the unsubscribe detaches from this application even after another
                // has become current.
                _previousApp = app;
            }
        }

        //this function subscribes to the new data dictionary to the data models in the current application and measurement, if any
        private void SubscribeToCurrentDataObject()
        {
            var app = _iac.CurrentApplication as IApplication;
            if (app != null)
            {
                // Both parameters are watched because the enable state depends on "Bandlock" and
                // the active key on "LoBandlock".
                var param = (app.CurrentMeasurement as IDataContainer).DataDictionary["Bandlock"] as IIntParameter;
                if (param != null)
                {
                    param.AfterValueChanged += OnValueChanged;
                    _previousParam = param;
                }

                IIntParameter param2 = (app.CurrentMeasurement as IDataContainer).DataDictionary["LoBandlock"] as IIntParameter;
                if (param2 != null)
                {
                    param2.AfterValueChanged += OnValueChanged;
                    _previousParam2 = param2;
                }
            }
        }

        //this function unsubscribes from the measurement swapped event of the previous application, if any
        private void UnsubscribeFromPreviousApplication()
        {
            if (_previousApp != null)
            {
                _previousApp.MeasurementSwappedEvent -= OnMeasurementSwapped;
                _previousApp = null;
            }
        }

        //this function unsubscribes to the previous data dictionary to the data models in the current application and measurement, if any and available
        private void UnsubscribeFromPreviousDataObject()
        {
            if (_previousParam != null)
            {
                _previousParam.AfterValueChanged -= OnValueChanged;
                _previousParam = null;
            }
            if (_previousParam2 != null)
            {
                _previousParam2.AfterValueChanged -= OnValueChanged;
                _previousParam2 = null;
            }
        }

        /// <summary>
        /// Required by interface
        /// </summary>
        /// <param name="sender">Sender of the container event</param>
        /// <param name="args">Contains information about the event</param>
        public void OnApplicationLoaded(object sender, ContainerEventArgs args)
        {

        }

        /// <summary>
        /// Required by interface
        /// </summary> 
        /// <param name="sender">Sender of the container event</param>
        /// <param name="args">Contains information about the event</param>
        public void OnApplicationRemoved(object sender, ContainerEventArgs args)
        {

        }

        /// <summary>
        /// Required by interface
        /// </summary>
        /// <param name="sender">Sender of the container event</param>
        /// <param name="args">Contains information about the event</param>
        public void PreApplicationSwitched(object sender, ContainerEventArgs args)
        {
        }

        /// <summary>
        /// Method to receive events from the Instrument Application Container
        /// </summary>
        /// <param name="sender">Sender of the container event</param>
        /// <param name="args">Contains information about the event</param>
        public void PostApplicationSwitched(object sender, ContainerEventArgs args)
        {
            if (_iac != null)
            {
                //update event subscription
                this.UnsubscribeFromPreviousDataObject();
                // The old data objects are released before the application, then new subscriptions
                // are made in the reverse order, so no handler stays attached to a replaced
                // measurement.
                this.UnsubscribeFromPreviousApplication();
                this.SubscribeToCurrentApplication();
                this.SubscribeToCurrentDataObject();

                //update button states
                this.UpdateButtonState();

            }
        }

        /// <summary>
        /// Method to receive value changed events for the bandlock parameters inside the current measurement 
        /// </summary>
        /// <param name="sender">Sender of the parameter event</param>
        /// <param name="e">Contains information about the event</param>
        public void OnValueChanged(object sender, EventArgs e)
        {
            UpdateButtonState();
        }
        /// <summary>
        /// Event handler for MeasurementSwapped event of the application
        /// </summary>
        /// <param name="sender">Sender of the application event</param>
        /// <param name="e">Contains information about the event</param>
        public void OnMeasurementSwapped(object sender, EventArgs e)
        {
            if (_iac != null)
            {
                // A measurement swap keeps the application, so only the parameter subscriptions
                // are renewed.
                this.UnsubscribeFromPreviousDataObject();
                this.SubscribeToCurrentDataObject();

                this.UpdateButtonState();
            }
        }

        #endregion
        #endregion
    }
}

/*
 * Builds the "Lock Funcs" service panel: branch keys into the band lock and LO band lock panels, a
 * Low Noise Path one-of-N key, and a TG band lock entry key. The band lock readbacks follow the
 * Bandlock and LoBandlock integer parameters of whichever measurement is current. To keep them
 * current, the panel watches the application container for app switches and the current
 * application for measurement swaps, and rebinds to the new parameters on each. The _previous*
 * fields hold what is currently subscribed so it can be detached later, even after the container's
 * current measurement has changed. ConnectEvents and DisconnectEvents attach and detach all of
 * these subscriptions.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Agilent.SA.IACUI;
using Agilent.SA.Application;
using Agilent.SA.AppCommon;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Serialize;
using Agilent.SA.Types;
using Keysight.SA.Data;
using Agilent.SA.LicenseHandlerInterfaces;

using Agilent.SA.FrameworkApplication;

namespace Agilent.SA.IACUI.Service
{
    internal sealed class LockFunctionsPanelInfo : SoftPanelInfo, IApplicationContainerEvents
    {
        IBranchSoftKeyInfo _bandLock;
        IBranchSoftKeyInfo _loBandLock;
        IOneOfNBranchSoftKeyInfo _lowNoisePathLock;
        IActiveFunctionSoftKeyInfo _tgBand;
        IApplicationContainer _iac;

        /// <summary>
        /// Bandlock parameter whose AfterValueChanged handler is attached; _previousParam2 plays
        /// the same role for LoBandlock.
        /// </summary>
        private IIntParameter _previousParam;
        private IIntParameter _previousParam2;
        /// <summary>
        /// TgBandLock parameter bound to _tgBand. It is recorded so the binding can be cleared, not
        /// to detach an event.
        /// </summary>
        private IIntParameter _previousParam3;
        private IApplication _previousApp;
        private IEnumParameter _lowNoisePathLockParam;

        /// <summary>
        /// A band lock value of -1 means unlocked. Readbacks then show the default "Off" text, and
        /// the LO key is disabled.
        /// </summary>
        const Int32 _BandLockUnlocked = -1;
        String _defaultBandLockText;
        String _defaultLoBandLockText;

        public LockFunctionsPanelInfo(IDataDictionary data)
            : base(data)
        {
            Initialize();

            // Captures the "Off" text set in Initialize, so Initialize must run first. It is used
            // as the readback whenever a lock is -1.
            _defaultBandLockText = _bandLock.SupplementalText;
            _defaultLoBandLockText = _loBandLock.SupplementalText;

            // If no container service exists, ConnectEvents attaches nothing and every readback
            // update is skipped.
            _iac = InstrumentServiceProvider.GetService<IApplicationContainer>();
        }

        protected override void ConnectEvents()
        {
            base.ConnectEvents();

            if (null != _iac)
            {
                // The application is subscribed before its measurement's parameters. The container
                // subscription comes last so later switches can rebind.
                SubscribeToCurrentApplication();
                SubscribeToCurrentDataObject();
                _iac.Advise(this, ContainerEventType.CurrentAppSwitched);
            }
        }

        protected override void DisconnectEvents()
        {
            base.DisconnectEvents();

            // Detaching does not depend on _iac because the _previous* fields record exactly what
            // was attached.
            UnsubscribeFromPreviousDataObject();
            UnsubscribeFromPreviousApplication();

            if (null != _iac)
            {
                _iac.UnAdvise(this, ContainerEventType.CurrentAppSwitched);
            }
        }

        /// <summary>
        /// Initializes the panel structure
        /// </summary>
        private void Initialize()
        {
            this.Title = "Lock Funcs";
            this.Name = typeof(LockFunctionsPanelInfo).Name;
            

            _bandLock = SoftKeyInfoFactory.CreateInstance(_bandLock);
            _bandLock.Name = "_bandlock";
            _bandLock.ButtonStyle = BranchStyle.Default;
            _bandLock.LabelText1 = "Band Lock";
            _bandLock.SupplementalText = "Off";
            this.Add(_bandLock);

            _loBandLock = SoftKeyInfoFactory.CreateInstance(_loBandLock);
            _loBandLock.Name = "_amptdRef";
            _loBandLock.ButtonStyle = BranchStyle.Default2;
            _loBandLock.LabelText1 = "LO";
            _loBandLock.LabelText2 = "Band Lock";
            _loBandLock.SupplementalText = "Off";
            this.Add(_loBandLock);

            // The low noise parameter comes from this panel's own data dictionary and not from the
            // current measurement, so it is not rebound on app or measurement changes. Its Enabled
            // state sets both the key's enabled and visible state once, here.
            _lowNoisePathLockParam = _dataDictionary.SafeGet<IEnumParameter>("LowNoisePathLock");
            _lowNoisePathLock = SoftKeyInfoFactory.CreateInstance(_lowNoisePathLock);
            _lowNoisePathLock.ButtonStyle = OneOfNBranchStyle.BranchOneOf2;
            _lowNoisePathLock.Enabled = _lowNoisePathLockParam.Enabled;
            _lowNoisePathLock.KeyState = SoftKeyStates.Normal;
            _lowNoisePathLock.Name = "_lowNoisePathLock";
            _lowNoisePathLock.LabelText1 = "Low Noise";
            _lowNoisePathLock.LabelText2 = "Path";
            _lowNoisePathLock.UserEnabled = true;
            _lowNoisePathLock.Visible = _lowNoisePathLockParam.Enabled;
            _lowNoisePathLock.BranchContext = new SoftPanelActivationInfo(typeof(LowNoisePathPanelInfo));
            _lowNoisePathLock.SelectedEnumParameter = _lowNoisePathLockParam;
			_lowNoisePathLock.HelpContext = 0;
            this.Add(_lowNoisePathLock);

            _tgBand = SoftKeyInfoFactory.CreateInstance(_tgBand);
            _tgBand.Name = "_tgBand";
            _tgBand.LabelText1 = "TG Band Lock";
            _tgBand.SupplementalText = "(-1 for no lock)";
            _tgBand.ButtonStyle = ActiveFunctionStyle.Default3;

            ILicenseHandler licenseole = LicenseHandlerHelper.GetLicenseHandler();
            string modelNumber = licenseole.GetModelNumber();

            // The TG band lock key is shown only on model N9000A. ToUpper makes the comparison
            // case-insensitive.
            if (modelNumber.ToUpper() != "N9000A")
            {
                _tgBand.Visible = false;
            }
            else
            {
                _tgBand.Visible = true;
            }

            this.Add(_tgBand);

            _bandLock.Click += OnBandLock;
            _loBandLock.Click += OnLoBandLock;

            // Refreshes all readbacks each time the panel becomes the active context, because
            // values may have changed while it was hidden.
            this.ActiveContext += OnActiveContext;

        }
		

        private void OnActiveContext(object sender, EventArgs e)
        {
            OnValueChanged(this, e);
        }

        private void OnBandLock(object sender, EventArgs e)
        {
            // Navigation needs a SoftPanelContainer parent. Without one, the click does nothing.
            SoftPanelContainer container = this.ParentControl as SoftPanelContainer;
            if (null != container)
            {
                container.SetContext(new SoftPanelActivationInfo(typeof(BandLockPanelInfo)));
            }
        }

        private void OnLoBandLock(object sender, EventArgs e)
        {
            SoftPanelContainer container = this.ParentControl as SoftPanelContainer;
            if (null != container)
            {
                container.SetContext(new SoftPanelActivationInfo(typeof(LoBandLockPanelInfo)));
            }
        }

        private void SubscribeToCurrentApplication()
        {
            IApplication currentApp = _iac.CurrentApplication as IApplication;
            if (null != currentApp)
            {
                currentApp.MeasurementSwappedEvent += OnMeasurementSwapped;
                // Stored so UnsubscribeFromPreviousApplication detaches from this exact
                // application after the container has moved on.
                _previousApp = currentApp;
            }
        }

        private void SubscribeToCurrentDataObject()
        {
            IApplication currentApp = _iac.CurrentApplication as IApplication;
            if (null != currentApp)
            {
                // Parameters are looked up by name in the current measurement's dictionary. A
                // missing or non-integer entry is skipped without subscribing.
                IIntParameter bandLockParam = currentApp.CurrentMeasurement.DataDictionary["Bandlock"] as IIntParameter;
                if (bandLockParam != null)
                {
                    bandLockParam.AfterValueChanged += OnValueChanged;
                    _previousParam = bandLockParam;
                }

                IIntParameter loBandLockParam = currentApp.CurrentMeasurement.DataDictionary["LoBandlock"] as IIntParameter;
                if (loBandLockParam != null)
                {
                    loBandLockParam.AfterValueChanged += OnValueChanged;
                    _previousParam2 = loBandLockParam;
                }

                IIntParameter tgBandLockParam = currentApp.CurrentMeasurement.DataDictionary["TgBandLock"] as IIntParameter;
                if (null != tgBandLockParam)
                {
                    // TG band lock is bound to the key for direct entry rather than watched. A
                    // measurement without it leaves the key disabled.
                    _tgBand.Enabled = tgBandLockParam.Enabled;
                    _previousParam3 = tgBandLockParam;
                    _tgBand.SelectedDataParameter = tgBandLockParam;
                }
                else
                {
                    _tgBand.Enabled = false;
                }
            }
        }

        private void UnsubscribeFromPreviousApplication()
        {
            if (null != _previousApp)
            {
                _previousApp.MeasurementSwappedEvent -= OnMeasurementSwapped;
                _previousApp = null;
            }
        }

        private void UnsubscribeFromPreviousDataObject()
        {
            // unsubscribe from old parameter if there is one
            if (null != _previousParam)
            {
                _previousParam.AfterValueChanged -= OnValueChanged;
                _previousParam = null;
            }

            if (null != _previousParam2)
            {
                _previousParam2.AfterValueChanged -= OnValueChanged;
                _previousParam2 = null;
            }

            if (null != _previousParam3)
            {
                // Only the binding is cleared, because no value-changed handler was attached to
                // the TG parameter.
                _previousParam3 = null;
                _tgBand.SelectedDataParameter = null;
            }
        }

         // IApplicationContainerEvents interface
        public void OnApplicationLoaded(object sender, ContainerEventArgs args)
        {
        }

        // IApplicationContainerEvents interface
        public void OnApplicationRemoved(object sender, ContainerEventArgs args)
        {
        }

        // IApplicationContainerEvents interface
        public void PreApplicationSwitched(object sender, ContainerEventArgs args)
        {
        }

        // IApplicationContainerEvents interface
        public void PostApplicationSwitched(object sender, ContainerEventArgs args)
        {
            if (null != _iac)
            {
                // Switching apps or measurements, so unsubscribe from previous data object
                // and then subscribe to the new one
                // Also, unsubscribe from application and then subscribe to the new one
                UnsubscribeFromPreviousDataObject();
                // Detach before attach. Otherwise the _previous* fields would be overwritten while
                // the old handlers stayed attached, and would fire for stale measurements.
                UnsubscribeFromPreviousApplication();
                SubscribeToCurrentApplication();
                SubscribeToCurrentDataObject();

                // Readbacks are written only once the panel has a visible SoftPanel. The low noise
                // readback is not touched because its parameter does not change with the
                // application.
                if (null != SoftPanel)
                {
                    UpdateBandLockReadback();
                    UpdateLoBandLockReadback();
                }
            }
            
        }

        // AfterValueChanged event handler for a parameter
        public void OnValueChanged(object sender, EventArgs e)
        {
            if (null != SoftPanel)
            {
                UpdateBandLockReadback();
                UpdateLoBandLockReadback();
                UpdateLowNoisePathLockReadback();
            }
        }

        // MeasurementSwapped event handler for an application
        public void OnMeasurementSwapped(object sender, EventArgs e)
        {
            // On a measurement swap within the same application, only the parameter subscriptions
            // are rebound. The application subscription stays in place.
            if (null != _iac)
            {
                // Switching apps or measurements, so unsubscribe from previous data object
                // and then subscribe to the new one
                UnsubscribeFromPreviousDataObject();
                SubscribeToCurrentDataObject();

                if(null != SoftPanel)
                {
                    UpdateBandLockReadback();
                    UpdateLoBandLockReadback();
                }
            }
        }

        /// <summary>
        /// Enables the key only when the current measurement has a Bandlock integer parameter. The
        /// readback shows "Band N" for any value other than -1, so a value of 3 gives "Band 3", and
        /// -1 or a missing parameter gives the default text.
        /// </summary>
        private void UpdateBandLockReadback()
        {
            Boolean showTheBandNumber = false;
            Int32 lockBand = _BandLockUnlocked;

            if (null != _iac)
            {
                IApplication currentApp = _iac.CurrentApplication as IApplication;
                if (null != currentApp)
                {
                    IIntParameter lockParam = currentApp.CurrentMeasurement.DataDictionary["Bandlock"] as IIntParameter;
                    if (lockParam != null)
                    {
                        lockBand = lockParam.Value;
                        showTheBandNumber = true;
                    }
                }
            }

            _bandLock.Enabled = showTheBandNumber;

            String newText = _defaultBandLockText;
            if (lockBand != _BandLockUnlocked)
            {
                newText = string.Format("Band {0}", lockBand);
            }
                          
            _bandLock.SupplementalText = newText;


        }

        /// <summary>
        /// Combines two lookups: the absolute Bandlock value decides whether the LO key can be
        /// used, and the LoBandlock value sets its readback. For example, Bandlock 2 and LoBandlock
        /// -1 gives "Off" with the key enabled, while Bandlock -1 disables the key whatever
        /// LoBandlock holds. Nothing is updated when _iac is null.
        /// </summary>
        private void UpdateLoBandLockReadback()
        {
            Int32 absLoBand = _BandLockUnlocked;
            Int32 lockBand = _BandLockUnlocked;
            IIntParameter loBandParam = null;

            if (null != _iac)
            {
                IApplication currentApp = _iac.CurrentApplication as IApplication;
                if (null != currentApp)
                {
                    IIntParameter lockParam = currentApp.CurrentMeasurement.DataDictionary["Bandlock"] as IIntParameter;
                    if (lockParam != null)
                    {
                        absLoBand = lockParam.Value;
                    }
                }
            }


            lockBand = _BandLockUnlocked;
            loBandParam = null;
            if (null != _iac)
            {
                IApplication currentApp = _iac.CurrentApplication as IApplication;
                if (null != currentApp)
                {
                    loBandParam = currentApp.CurrentMeasurement.DataDictionary["LoBandlock"] as IIntParameter;
                    if (loBandParam != null)
                    {
                        lockBand = loBandParam.Value;
                    }
                }

                String newText = _defaultLoBandLockText;
                if (lockBand != _BandLockUnlocked)
                {
                    newText = string.Format("Band {0}", lockBand);
                }

                _loBandLock.SupplementalText = newText;
                // Visibility is reset to true on each update, so a key hidden earlier by a
                // disabled LoBandlock reappears once the parameter is enabled again.
                _loBandLock.Visible = true;


                //If you are using a relative Lo Band Lock
                if (null != loBandParam && !loBandParam.Enabled)
                {
                    _loBandLock.Enabled = false;
                    _loBandLock.Visible = false;
                }

                    //If there is no absolute Band Lock - disable the key
                else if (absLoBand == _BandLockUnlocked)
                {
                    // A missing Bandlock parameter also leaves absLoBand at -1, so that case
                    // disables the key too.
                    _loBandLock.Enabled = false;
                }
                else
                {
                    _loBandLock.Enabled = true;
                }

            }

        }

        private void UpdateLowNoisePathLockReadback()
        {
            // When the parameter is disabled, the readback is left as it was.
            if (null != _lowNoisePathLockParam && _lowNoisePathLockParam.Enabled)
            {
                // Any value other than Normal or LockOn is shown as Off.
                switch ((Int32)_lowNoisePathLockParam.Value)
                {
                    case (Int32)LowNoisePathLockEnum.Normal:
                        // The readback is the parameter's display name for the matched member, so
                        // a value of LockOn shows whatever name LockOn is registered under.
                        _lowNoisePathLock.Readback1 = _lowNoisePathLockParam.GetEnumMemberInfo(LowNoisePathLockEnum.Normal).DisplayName;
                        break;
                    case (Int32)LowNoisePathLockEnum.LockOn:
                        _lowNoisePathLock.Readback1 = _lowNoisePathLockParam.GetEnumMemberInfo(LowNoisePathLockEnum.LockOn).DisplayName;
                        break;
                    case (Int32)LowNoisePathLockEnum.LockOff:
                    default:
                        _lowNoisePathLock.Readback1 = _lowNoisePathLockParam.GetEnumMemberInfo(LowNoisePathLockEnum.LockOff).DisplayName;
                        break;
                }
            }
        }
    } // end class LockFunctionsPanelInfo
} // end namespace

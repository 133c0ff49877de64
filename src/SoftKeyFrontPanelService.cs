namespace Agilent.SA.IACUI
{
    using System;
    using Agilent.Cdf.Api.Hardware.FrontPanel;
    using Agilent.SA.InstInterfaces;

    /// <summary>
    /// Wraps FrontPanelObject; every hardware call returns false while no object is held, instead
    /// of throwing.
    /// </summary>
    class SoftKeyFrontPanelService : IFrontPanelService
    {
        private FrontPanelObject _fpo;
        private DateTime _timeLastUsed;

        /// <summary>
        /// Constructor.
        /// Attempts to "connect" to the front panel via the FrontPanelObject.
        /// </summary>
        public SoftKeyFrontPanelService()
        {
            // A constructor failure is swallowed, leaving _fpo null, so Connected reports false
            // and Open can retry later.
            try
            {
                _fpo = new FrontPanelObject();
                // Set only on success; after a failed construction the activity time stays
                // DateTime.MinValue until initialized or reported.
                _timeLastUsed = DateTime.Now;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initializes last activity time.
        /// </summary>
        /// <param name="time">desired time</param>
        public void InitializeActivityTime(DateTime time)
        {
            _timeLastUsed = time;
        }

        /// <summary>
        /// Expose Front Panel Connected.
        /// </summary>
        public bool Connected
        {
            get
            {
                // Are we connected?
                return _fpo != null;
            }
        }

        /// <summary>
        /// Keyboard layout component - empty for this, but parallels interface.
        /// </summary>
        public string KeyboardLayout
        {
            get { return ""; }
        }

        /// <summary>
        /// Attempt to open the front panel.
        /// </summary>
        /// <returns>Success of operation.</returns>
        public bool Open()
        {
            bool result = false;
            // Open succeeds only when no object is held; calling it while already connected
            // returns false, not true.
            if (_fpo == null)
            {
                try
                {
                    _fpo = new FrontPanelObject();
                    result = true;
                }
                catch { }
            }
            return result;
        }

        /// <summary>
        /// Attempt to Close the front panel.
        /// </summary>
        /// <returns>Success of operation.</returns>
        public bool Close()
        {
            bool result = false;
            if (_fpo != null)
            {
                // The object is released only after Close reports success; on failure it is kept
                // so Close can be retried.
                result = _fpo.Close();
                if (result)
                {
                    _fpo.Dispose();
                    _fpo = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Tell the object that we have seen activity.
        /// </summary>
        public void ReportActivity()
        {
            _timeLastUsed = DateTime.Now;
        }

        public DateTime GetLastActivity()
        {
            return _timeLastUsed;
        }

        /// <summary>
        /// Set the sample period on the RPG via the FrontPanelObject.
        /// </summary>
        /// <param name="period_ms"></param>
        /// <returns>Success of operation.</returns>
        public bool SetRpgSamplePeriod(byte period_ms)
        {
            if (_fpo == null)
                return false;

            return _fpo.SetRpgSampleClockPeriod(period_ms);
        }

        public bool SetBacklightBrightness(byte intensity_percent)
        {
            if (_fpo == null)
                return false;

            return _fpo.DisplayIntensity(intensity_percent);
        }

        public bool SetBacklightEnable(bool enable)
        {
            if (_fpo == null)
                return false;

            return _fpo.BacklightOn(enable);
        }

        public bool SetAlwaysReportAltInput(bool enable)
        {
            if (_fpo == null)
                return false;

            return _fpo.SetSendRawFrontPanelInput(enable);
        }

        public bool SetLedsOn(byte leds)
        {
            // Not supported by this implementation; just won't do anything.
            return false;
        }
 
        /// <summary>
        /// Only the disposing path closes the panel; the finalizer path touches nothing. The panel
        /// object is released even when its close fails, since no later call can retry it.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Try to close things and release.
                if (!Close() && _fpo != null)
                {
                    _fpo.Dispose();
                    _fpo = null;
                }
            }
        }

    }  // SoftKeyFrontPanelService
}  // Namespace

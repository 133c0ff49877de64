using System;
using Agilent.SA.InstInterfaces;
using Keysight.XFramework.Presentation;

namespace Xsa.Presentation.Host.FrontPanel
{
    /// <summary>
    /// Interface to the FPGA on the SASSI board using the SASSI service
    /// </summary>
    internal class SassiFrontPanelService : IFrontPanelService
    {
        /// <summary>
        /// May be null. Every panel call then returns false or an empty value instead of throwing.
        /// </summary>
        IFrontPanel _fp;
        DateTime _timeLastUsed;
        #region Public methods


        /// <summary>
        /// The idle timer starts at construction time until InitializeActivityTime or
        /// ReportActivity moves it.
        /// </summary>
        public SassiFrontPanelService(IFrontPanel fp)
        {
            _fp = fp;
            _timeLastUsed = DateTime.Now;
        }

        public void InitializeActivityTime(DateTime time)
        {
            _timeLastUsed = time;
        }
        /// <summary>
        /// Have I been Opened? 
        /// In this implementation, it checks the state of the USB connection
        /// </summary>
        public bool Connected
        {
            get
            {
                if (_fp == null)
                {
                    return false;
                }
                return _fp.Connected;
            }
        }


        public string KeyboardLayout
        {
            get
            {
                if (_fp == null)
                {
                    // An empty string means either no panel or a layout other than 2U, 3U, 4U or
                    // 6U.
                    return "";
                }
                switch (_fp.KeyboardLayout)
                {
                    case Keysight.XFramework.Presentation.KeyboardLayout.U2:
                        return "2U";
                    case Keysight.XFramework.Presentation.KeyboardLayout.U3:
                        return "3U";
                    case Keysight.XFramework.Presentation.KeyboardLayout.U4:
                        return "4U";
                    case Keysight.XFramework.Presentation.KeyboardLayout.U6:
                        return "6U";
                    default:
                        return "";
                }
            }
        }


        /// <summary>
        /// Open the FpService. In this implementation, 
        /// it talks to the SASSI and gets a connection instance
        /// </summary>
        public bool Open()
        {
            if (_fp == null)
            {
                return false;
            }

            return _fp.Open();
        }

        /// <summary>
        /// Close the service and release any interfaces
        /// </summary>
        public bool Close()
        {
            if (_fp == null)
            {
                return false;
            }

            return _fp.Close();
        }

        /// <summary>
        /// Resets the idle timer for this service 
        /// </summary>
        public void ReportActivity()
        {
            _timeLastUsed = DateTime.Now;
        }
        /// <summary>
        /// Callers work out idle time from this. Only ReportActivity and InitializeActivityTime
        /// update it, and panel calls do not.
        /// </summary>
        public DateTime GetLastActivity()
        {
            return _timeLastUsed;
        }

        // Functions that use the fp Connection to actually talk to the FP
        
        /// <summary>
        /// Set the row/col sampling rate for the knob and keys. In ms
        /// </summary>
        public bool SetRpgSamplePeriod(byte period_ms)
        {
            if (_fp == null)
            {
                return false;
            }
            return _fp.SetRpgSamplePeriod(period_ms);
        }
        /// <summary>
        /// Set the FP display brightness
        /// </summary>
        public bool SetBacklightBrightness(byte intensity_percent)
        {
            if (_fp == null)
            {
                return false;
            }
            return _fp.SetBacklightBrightness(intensity_percent);
        }
        /// <summary>
        /// Enable/Disable the FP display
        /// </summary>
        public bool SetBacklightEnable(bool enable)
        {
            if (_fp == null)
            {
                return false;
            }

            return _fp.SetBacklightEnable(enable);
        }
        /// <summary>
        /// Have the FP return (custom) row/col out the USB 
        /// even if there are no key or Rpg changes
        /// </summary>
        public bool SetAlwaysReportAltInput(bool enable)
        {
            if (_fp == null)
            {
                return false;
            }
            // The service name and the panel call differ: this enables row/col reporting on the
            // panel.
            return _fp.SetAlwaysReportRowColEnable(enable);
        }
        /// <summary>
        /// Set the state of the Display, Save, Input, and Meas LEDs
        /// </summary>
        /// <param name="leds">Bits 0-3, see Keysight.XFramework.Presentation.Leds</param>
        public bool SetLedsOn(byte leds)
        {
            if (_fp == null)
            {
                return false;
            }
            // Only bits 0-3 are meaningful. The byte is cast straight to Leds with no masking.
            return _fp.SetLedsOn((Keysight.XFramework.Presentation.Leds)leds);
        }

        #endregion
    }
}

// Stand-in for the driver of the older USB front panel (Agilent.Cdf.Api.Hardware.FrontPanel). The device is there
// when the instrument settings say "FrontPanel = legacy"; without it the constructor throws, as the driver does
// when it finds no panel. It keeps what is written to it.
using System;
using StandIn;

namespace Agilent.Cdf.Api.Hardware.FrontPanel
{
    public class FrontPanelObject : IDisposable
    {
        public FrontPanelObject()
        {
            if (StandInInstrument.Current.Settings.Get("FrontPanel", "none") != "legacy")
            {
                throw new InvalidOperationException("No front panel found on the USB");
            }
            Open = true;
        }

        public bool Open { get; private set; }
        public byte RpgSampleClockPeriod { get; private set; }
        public byte Intensity { get; private set; }
        public bool Backlight { get; private set; }
        public bool SendRawInput { get; private set; }

        public bool Close()
        {
            Open = false;
            return true;
        }

        public void Dispose()
        {
            Open = false;
        }

        public bool SetRpgSampleClockPeriod(byte period)
        {
            RpgSampleClockPeriod = period;
            return Open;
        }

        public bool DisplayIntensity(byte percent)
        {
            Intensity = percent;
            return Open;
        }

        public bool BacklightOn(bool on)
        {
            Backlight = on;
            return Open;
        }

        public bool SetSendRawFrontPanelInput(bool on)
        {
            SendRawInput = on;
            return Open;
        }
    }
}

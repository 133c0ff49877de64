using System;

namespace Keysight.XFramework.Presentation
{
    /// <summary>
    /// A hardware front panel: its USB connection, keyboard layout, backlight, knob, LEDs and key
    /// reports.
    /// </summary>
    public interface IFrontPanel
    {
        /// <summary>
        /// True while the panel is open.
        /// </summary>
        bool Connected { get; }

        KeyboardLayout KeyboardLayout { get; }

        /// <summary>
        /// Raised on a change of a key's state: the key and whether it is pressed.
        /// </summary>
        event Action<FPKey, bool> KeyPress;

        bool Initialize();
        bool Open();
        bool Close();
        bool SetRpgSamplePeriod(byte period_ms);
        bool SetBacklightBrightness(byte intensity_percent);
        bool SetBacklightEnable(bool enable);
        bool SetAlwaysReportRowColEnable(bool enable);
        bool SetLedsOn(Leds leds);
        bool SetVirtualKeyLabel(FPKey k, string label);
    }
}

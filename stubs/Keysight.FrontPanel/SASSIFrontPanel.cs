// Stand-in for the SASSI USB touch front panel's driver (Keysight.FrontPanel). The device is there when the
// instrument settings say "FrontPanel = touch"; it reports the firmware version and the 62-byte serial header of
// the settings, keeps what is written to it (backlight, knob period, key map, row/column reporting) and, when told
// a key changed (KeyChange), raises a row/column report while that reporting is on.
using System;
using System.Runtime.InteropServices;
using System.Text;
using StandIn;

namespace Keysight.FrontPanel
{
    /// <summary>One entry of the panel's key map: the key at Row/Col sends the HID usage key with the modifiers.</summary>
    public struct KeyMap
    {
        public byte Row;
        public byte Col;
        public byte key;
        public byte modifiers;
    }

    public class SASSIFrontPanel
    {
        public event Action<int, int, bool> RowColKeyChange;

        public bool Connected { get; private set; }
        public byte BacklightBrightness { get; private set; }
        public bool BacklightEnabled { get; private set; }
        public byte RpgSamplePeriod { get; private set; }
        public bool ReportsRowCol { get; private set; }

        /// <summary>The key map written last.</summary>
        public KeyMap[] KeyMap { get; private set; }

        private static Settings Settings
        {
            get { return StandInInstrument.Current.Settings; }
        }

        public bool Open()
        {
            Connected = Settings.Get("FrontPanel", "none") == "touch";
            return Connected;
        }

        public bool Close()
        {
            bool was = Connected;
            Connected = false;
            ReportsRowCol = false;
            return was;
        }

        /// <summary>Fills the caller's firmware information from the version bytes (major, minor).</summary>
        public bool GetFirmwareInformation<T>(ref T info)
        {
            string[] version = Settings.Get("FrontPanel.Firmware", "1.0").Split('.');
            return Connected && Fill(new[] { byte.Parse(version[0]), byte.Parse(version[1]) }, ref info);
        }

        /// <summary>
        /// Fills the caller's header from the serial header: big-endian hardware ID, part number (12),
        /// serial number (12), PIC material revision (5), OF revision, name (26), option flags, 2 spare bytes.
        /// The settings' "FrontPanel.Header" holds the fields in that order, separated by '|'.
        /// </summary>
        public bool ReadHeader<T>(ref T header)
        {
            string[] f = (Settings["FrontPanel.Header"] ?? "0||||0||0").Split('|');
            byte[] bytes = new byte[62];
            ushort id = Convert.ToUInt16(f[0].Trim(), 16);
            ushort flags = Convert.ToUInt16(f[6].Trim(), 16);
            bytes[0] = (byte)(id >> 8);
            bytes[1] = (byte)id;
            Ascii(f[1], bytes, 2, 12);
            Ascii(f[2], bytes, 14, 12);
            Ascii(f[3], bytes, 26, 5);
            bytes[31] = byte.Parse(f[4].Trim().Length > 0 ? f[4].Trim() : "0");
            Ascii(f[5], bytes, 32, 26);
            bytes[58] = (byte)flags;
            bytes[59] = (byte)(flags >> 8);
            return Connected && Fill(bytes, ref header);
        }

        public bool SetBacklightBrightness(byte percent)
        {
            BacklightBrightness = Connected ? percent : BacklightBrightness;
            return Connected;
        }

        public bool SetBacklightEnable(bool enable)
        {
            BacklightEnabled = Connected ? enable : BacklightEnabled;
            return Connected;
        }

        public bool SetRpgSamplePeriod(byte period)
        {
            RpgSamplePeriod = Connected ? period : RpgSamplePeriod;
            return Connected;
        }

        public bool SetAlwaysReportRowColEnable(bool enable)
        {
            ReportsRowCol = Connected && enable;
            return Connected;
        }

        /// <summary>Writes the first count entries of the map into the panel.</summary>
        public bool WriteKeyMap(KeyMap[] map, int count)
        {
            if (!Connected || map == null || count > map.Length)
            {
                return false;
            }
            KeyMap = new KeyMap[count];
            Array.Copy(map, KeyMap, count);
            return true;
        }

        /// <summary>The key at row/col was pressed or released on the panel.</summary>
        public void KeyChange(int row, int col, bool pressed)
        {
            if (Connected && ReportsRowCol && RowColKeyChange != null)
            {
                RowColKeyChange(row, col, pressed);
            }
        }

        private static void Ascii(string text, byte[] bytes, int at, int length)
        {
            byte[] b = Encoding.ASCII.GetBytes(text.Trim());
            Array.Copy(b, 0, bytes, at, Math.Min(b.Length, length));
        }

        /// <summary>Marshals the bytes into the caller's structure, as the USB transfer lands in it.</summary>
        private static bool Fill<T>(byte[] bytes, ref T target)
        {
            byte[] buffer = new byte[Math.Max(bytes.Length, Marshal.SizeOf(typeof(T)))];
            bytes.CopyTo(buffer, 0);
            GCHandle handle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
            try
            {
                target = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
            return true;
        }
    }
}

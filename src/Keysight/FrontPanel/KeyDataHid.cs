namespace Keysight.FrontPanel
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// PIN MAP structure. Each link may have up to 16 interrupts.. this defines the IO type, the port, and the pin number.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct PinMap
    {
        /// <summary>
        /// IO Type. See values in Module functions getInterruptMap and setInterruptMap
        /// </summary>
        [FieldOffset(0)]
        public byte IoType;
        /// <summary>
        /// Array index
        /// </summary>
        [FieldOffset(1)]
        public byte Index;
        /// <summary>
        /// Port Index
        /// </summary>
        [FieldOffset(2)]
        public byte Port;
        /// <summary>
        /// Pin Index
        /// </summary>
        [FieldOffset(3)]
        public byte Pin;


        public PinMap(byte ioType, byte index, byte port, byte pin)
        {
            this.IoType = ioType;
            this.Index = index;
            this.Port = port;
            this.Pin = pin;
        }
    }

    /// <summary>
    /// serial number header (62 bytes)
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, Size = 62)]
    [Serializable]
    public class Hdr
    {
        /// <summary>
        /// big-endian hardware ID number
        /// </summary>
        public ushort hardwareId;
        /// <summary>
        /// ascii part number of product including options
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string partNumber;
        /// <summary>
        /// ascii serial number. not null terminated
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
        public string serialNumber;
        /// <summary>
        /// ascii PIC MATL HW Revision
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string picMatlHwRev;
        /// <summary>
        /// ofRevision
        /// </summary>
        public byte ofRevision;
        /// <summary>
        /// name of product
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
        public string name;
        /// <summary>
        /// flags for optional hardware support
        /// </summary>
        public ushort optionFlags;
        /// <summary>
        /// extra bytes if needed
        /// </summary>
        public ushort extra;

        public Hdr()
        {
        }
    }
}

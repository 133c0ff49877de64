namespace Keysight.FrontPanel
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Firmware version of the front panel controller, as the panel reports it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FirmwareInformation
    {
        /// <summary>
        /// major version
        /// </summary>
        public byte VersionMajor;
        /// <summary>
        /// minor version
        /// </summary>
        public byte VersionMinor;
    }
}

// Stand-in for the instrument's system-content text catalog (Agilent.SA.BaseInst.ResourceCatalog).
namespace Agilent.SA.BaseInst.ResourceCatalog
{
    public static class SystemContent
    {
        public static string HWInfo_AssemblyName { get { return "Description"; } }
        public static string HWInfo_PartNumber { get { return "Part Number"; } }
        public static string HWInfo_SerialNumber { get { return "Serial Number"; } }
        public static string HWInfo_MatlRev { get { return "Matl Rev"; } }
        public static string HWInfo_Rev { get { return "Rev"; } }
        public static string HWInfo_OFRev { get { return "OF Rev"; } }
        public static string HWInfo_HwID { get { return "HW ID"; } }
        public static string HWInfo_Misc { get { return "Misc"; } }
        public static string HWInfo_CalDate { get { return "Cal Date"; } }
        public static string HWInfo_CalInterval { get { return "Cal Interval"; } }
        public static string HwInfo_Title { get { return "Instrument Hardware Information"; } }
        public static string HwStats_HwStatsInfo { get { return "Hardware Statistics"; } }
        public static string RetrievalWaitMsg { get { return "Retrieving information, please wait..."; } }
        public static string MacAddress { get { return "MAC Address"; } }
        public static string LxiPtpTaiTime { get { return "PTP Time (TAI)"; } }
        public static string LxiPtpUtcTime { get { return "PTP Time (UTC)"; } }
        public static string LxiLocalTime { get { return "Local Time"; } }
        public static string LxiRawTime { get { return "Raw Time"; } }
    }
}

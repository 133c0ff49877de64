// Stand-in for the instrument's system-information provider (Agilent.Sa.SystemApplication.ShowContent): the
// rows of the Show screens, built from the stand-in instrument (its settings, statistics and this machine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using Agilent.SA.BaseInst.ResourceCatalog;
using Agilent.SA.LicenseHandlerInterfaces;
using StandIn;

namespace Agilent.Sa.SystemApplication
{
    public class ShowContent
    {
        public class RowData : List<string>
        {
            public RowData(params string[] cells) : base(cells) { }

            public int ImageIndex { get; set; }

            public string Column1
            {
                get { return Count > 0 ? this[0] : string.Empty; }
            }

            public string Column2
            {
                get { return Count > 1 ? this[1] : string.Empty; }
            }
        }

        public class ContentData : List<RowData>
        {
            public bool HasImageIndex { get; set; }

            public void Add(params string[] cells)
            {
                Add(new RowData(cells));
            }
        }

        public class LicenseInfo
        {
            public string Description { get; set; }
            public string Version { get; set; }
        }

        public class StdSysInfo
        {
            public string FeatureContentDate
            {
                get { return Settings.Get("FeatureContentDate", string.Empty); }
            }

            public string HostId
            {
                get { return Settings.Get("HostId", string.Empty); }
            }
        }

        /// <summary>The support status of one licensed feature; the set's own order is by status.</summary>
        public class SwSupportInfo : IComparable<SwSupportInfo>
        {
            public string Feature { get; set; }
            public string Description { get; set; }
            public string VersionDateText { get; set; }
            public string ExpirationText { get; set; }
            public IComparable SupportStatus { get; set; }
            public DateTime VersionAsDate { get; set; }

            public int CompareTo(SwSupportInfo other)
            {
                int c = SupportStatus.CompareTo(other.SupportStatus);
                return c != 0 ? c : string.CompareOrdinal(Feature, other.Feature);
            }
        }

        private static Settings Settings
        {
            get { return StandInInstrument.Current.Settings; }
        }

        public static bool SwSupportInfoIsAvailable
        {
            get { return Settings.Flag("SwSupportInfoAvailable"); }
        }

        /// <summary>The instrument's identity rows; the first names the product.</summary>
        public ContentData CreateStandardHeader(bool forTitle)
        {
            ContentData d = new ContentData();
            d.Add("Product", "Keysight " + Settings.Get("Model", string.Empty) + " " + Settings.Get("Description", string.Empty));
            d.Add("Product Number", Settings.Get("Model", string.Empty));
            d.Add("Serial Number", Settings.Get("SerialNumber", string.Empty));
            d.Add("Firmware Revision", Settings.Get("FirmwareLevel", string.Empty));
            d.Add("Computer Name", Environment.MachineName);
            d.Add("Host ID", Settings.Get("HostId", string.Empty));
            return d;
        }

        public ContentData CreateAdditionalHeader()
        {
            ContentData d = new ContentData();
            d.Add("Operating System", Environment.OSVersion.ToString());
            d.Add("Processor Count", Environment.ProcessorCount.ToString());
            return d;
        }

        public ContentData CreateSwSupportHeader()
        {
            StdSysInfo info = new StdSysInfo();
            ContentData d = new ContentData();
            d.Add("Feature Content Date", info.FeatureContentDate);
            d.Add("Host ID", info.HostId);
            return d;
        }

        /// <summary>The LXI rows; the MAC address row holds this machine's MAC address.</summary>
        public ContentData CreateLxiHeader(Action<string> macAddressChanged)
        {
            ContentData d = new ContentData();
            d.Add("LXI Version", "1.5 LXI Device Specification 2016");
            d.Add("Host Name", Environment.MachineName);
            d.Add(SystemContent.MacAddress, MacAddress());
            d.Add("LXI Domain", Convert.ToString(StandInInstrument.Current.Parameter(Agilent.SA.Types.LxiNames.lxiDomainKey).Value));
            return d;
        }

        public static string MacAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
                {
                    continue;
                }
                byte[] bytes = nic.GetPhysicalAddress().GetAddressBytes();
                if (bytes.Length == 6 && bytes.Any(b => b != 0))
                {
                    return string.Join("-", bytes.Select(b => b.ToString("X2")).ToArray());
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// One row per hardware assembly of the instrument, in the list view's column order. Each
        /// assembly is queried as the hardware is, which takes a while.
        /// </summary>
        public ContentData GetHardwareInfo()
        {
            ContentData d = new ContentData();
            foreach (string assembly in Settings.All("Assembly"))
            {
                global::System.Threading.Thread.Sleep(50);
                d.Add(assembly.Split('|').Select(s => s.Trim()).ToArray());
            }
            return d;
        }

        public ContentData GetHardwareStats()
        {
            ContentData d = new ContentData();
            foreach (KeyValuePair<string, string> s in StandInInstrument.Current.HardwareStatistics())
            {
                d.Add(s.Key, s.Value);
            }
            return d;
        }

        public ContentData GetAlignmentStats()
        {
            ContentData d = new ContentData();
            foreach (KeyValuePair<string, string> s in StandInInstrument.Current.AlignmentStatistics())
            {
                d.Add(s.Key, s.Value);
            }
            return d;
        }

        /// <summary>One row per loaded assembly: name and version; then the loaded FPGA image.</summary>
        public ContentData GetSoftwareInfo()
        {
            ContentData d = new ContentData();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies().OrderBy(x => x.GetName().Name))
            {
                AssemblyName n = a.GetName();
                d.Add(n.Name, n.Version.ToString());
            }
            // The FPGA image loaded now, which comes with the firmware.
            if (Settings["FpgaImages"] != null)
            {
                d.Add("FPGA " + StandInInstrument.Current.Fpga.CurrentlyLoaded, Settings.Get("FirmwareLevel", string.Empty));
            }
            return d;
        }

        /// <summary>The licensed options (name:key -> LicenseInfo); none, as the licence handler refuses every option.</summary>
        public void GetLicenseInfo(out SortedList list, out SortedList hlist)
        {
            list = new SortedList();
            hlist = new SortedList();
            ILogicalLicenseHandler handler = LicenseHandlerHelper.GetLicenseHandler();
            foreach (string option in Settings.All("Option"))
            {
                ILogicalLicenseInfo info = handler.GetLicenseInfo(option);
                if (info.State)
                {
                    list.Add(option + ":" + list.Count, new LicenseInfo { Description = info.DisplayFeature, Version = string.Empty });
                }
            }
        }

        /// <summary>The software support of each licensed feature; none, as no feature is licensed.</summary>
        public SortedSet<SwSupportInfo> GetSwSupportInfo()
        {
            SortedSet<SwSupportInfo> set = new SortedSet<SwSupportInfo>();
            foreach (string option in Settings.All("Option"))
            {
                if (LicenseHandlerHelper.GetLicenseHandler().GetLicenseInfo(option).State)
                {
                    set.Add(new SwSupportInfo { Feature = option, Description = option, VersionDateText = string.Empty, ExpirationText = string.Empty, SupportStatus = 0, VersionAsDate = DateTime.MinValue });
                }
            }
            return set;
        }
    }
}

// MessageObject's description of this machine for the check report (097, 057): machine GUID, IP,
// CPU and disk IDs, MAC address, OS and bitness.
using System;
using System.Management;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Win32;

namespace MessageObject.DateBean
{
    public class DeviceInfo
    {
        private static DeviceInfo m_Instance;

        public string EpGuid = "";
        public string IP = "";
        public string CpuID = "";
        public string DiskID = "";
        public string MAC = "";
        public string OS = "";
        public string CpuBit = "";

        /// <summary>Read once, on the first call.</summary>
        public static DeviceInfo Instance()
        {
            if (m_Instance == null)
            {
                DeviceInfo d = new DeviceInfo();
                d.EpGuid = Try(() => Convert.ToString(Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Cryptography").GetValue("MachineGuid")));
                d.IP = Try(() =>
                {
                    foreach (IPAddress a in Dns.GetHostAddresses(Dns.GetHostName()))
                        if (a.AddressFamily == AddressFamily.InterNetwork) return a.ToString();
                    return "";
                });
                d.CpuID = Try(() => Wmi("select ProcessorId from Win32_Processor", "ProcessorId"));
                d.DiskID = Try(() => Wmi("select SerialNumber from Win32_DiskDrive", "SerialNumber"));
                d.MAC = Try(() =>
                {
                    foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                        if (n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0)
                            return n.GetPhysicalAddress().ToString();
                    return "";
                });
                d.OS = Environment.OSVersion.ToString();
                d.CpuBit = Environment.Is64BitOperatingSystem ? "64" : "32";
                m_Instance = d;
            }
            return m_Instance;
        }

        private static string Wmi(string query, string property)
        {
            using (ManagementObjectSearcher s = new ManagementObjectSearcher(query))
            {
                foreach (ManagementObject mo in s.Get())
                    if (mo[property] != null) return mo[property].ToString().Trim();
            }
            return "";
        }

        private static string Try(Func<string> read)
        {
            try
            {
                return read() ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}

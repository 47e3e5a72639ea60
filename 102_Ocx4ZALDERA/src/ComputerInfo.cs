/*
 * Reports details of the local machine to COM callers, each method running its own WMI query
 * through ManagementClass.GetInstances and returning a string. Methods that can see several
 * instances (adapters, processors, drives) append one value per line, so callers split the result
 * on line breaks. The methods reading Win32_ComputerSystem keep the value from the last instance
 * they see. Nothing is cached, so every call queries WMI again; ComputerName alone reads an
 * environment variable instead.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Management;//用来操作WMI
using WWBCommon;
using Microsoft.Win32;
namespace Ocx4ZALDERA
{
    /// <summary>
    /// COM identity that script hosts use to create this control; changing the Guid or ProgId
    /// breaks existing registrations.
    /// </summary>
    [Guid("17757AF0-E584-42D1-B22E-3780C6DF4988")]
    [ProgId("Ocx4ZALDERA.ComputerInfo")]
    public class ComputerInfo : ActiveXControl, IComputerInfo
    {
        /// <summary>
        /// Lists the MacAddress of every adapter configuration, one per line. Configurations with
        /// no MAC are skipped, so two adapters that report one give two lines, and an empty string
        /// means none was found.
        /// </summary>
        public string MacAddress()
        {
            ManagementClass mc;
            mc = new ManagementClass("Win32_NetworkAdapterConfiguration");

            ManagementObjectCollection moc = mc.GetInstances();
            StringBuilder sb = new StringBuilder();

            object oo;
            foreach (ManagementObject mo in moc)
            {
                oo = mo["MacAddress"];
                if (null != oo)
                    sb.AppendLine(oo.ToString());
            }

            moc = null;
            mc = null;

            return sb.ToString();
        }

        public string CpuID()
        {
            StringBuilder sb = new StringBuilder();
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Appends one ProcessorId line per processor instance, so a two-socket machine
                // returns two lines.
                PropertyData pd = mo.Properties["ProcessorId"];
                if (null != pd)
                    sb.AppendLine(pd.Value.ToString());
            }
            moc = null;
            mc = null;
            return sb.ToString();
        }
        public string IPAddress()
        {
            StringBuilder sb = new StringBuilder();
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");

            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Only the first adapter with IPEnabled true is used: all of its addresses are
                // appended, then the break ends the scan.
                if ((bool)mo["IPEnabled"])
                {
                    Array ar;
                    ar = (System.Array)mo.Properties["IpAddress"].Value;
                    foreach (object oo in ar)
                    {
                        sb.AppendLine(oo.ToString());
                    }
                    break;
                }
            }

            moc = null;
            mc = null;
            return sb.ToString();
        }
        public string DiskID()
        {
            StringBuilder sb = new StringBuilder();
            ManagementClass mc = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc)
            {
                // Appends each drive's Model text, one line per drive.
                PropertyData pd = mo.Properties["Model"];
                if (null != pd)
                    sb.AppendLine(pd.Value.ToString());
            }
            moc = null;
            mc = null;
            return sb.ToString();
        }

        public string UserName()
        {
            string ss = "";
            ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // Convert.ToString turns a null UserName into an empty string instead of throwing.
                ss = Convert.ToString(mo["UserName"]);
            }
            moc = null;
            mc = null;
            return ss;
        }
        public string SystemType()
        {
            string ss = "";
            ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                ss = mo["SystemType"].ToString();
            }
            moc = null;
            mc = null;
            return ss;
        }
        public string TotalPhysicalMemory()
        {
            string ss = "";
            ManagementClass mc = new ManagementClass("Win32_ComputerSystem");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                // WMI reports this as a byte count, returned here as a decimal string.
                ss = mo["TotalPhysicalMemory"].ToString();
            }
            moc = null;
            mc = null;
            return ss;
        }
        public string ComputerName()
        {
            // GetEnvironmentVariable returns null when the variable is not set.
            return System.Environment.GetEnvironmentVariable("ComputerName");
        }
    }
}

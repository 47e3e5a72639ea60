/*
 * Static and instance helpers that read facts about the local machine and its network: whether the
 * network can be reached, local and public IP addresses, hardware identifiers, OS version and CPU
 * width read through WMI, and the current time from a timestamp service. Most methods catch their
 * own exceptions and return an empty string, null, 0 or a fixed text, so callers have to check the
 * returned value rather than catch errors. NetWorkStatus falls back to BQPortStatus. BQPortStatus
 * and NowTime both make the same Service_GetCurrentTimeStamp call. NowTime shares state through
 * TBContext.Instance.IfInterfaceFail: once a slow call sets it, every later NowTime call skips the
 * service and returns local time.
 */
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.@global;
using Microsoft.Win32;
using System;
using System.Management;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace TorveRex.Bizlogic.Helper
{
    public class SystemHelper
    {
        #region 获取网络状态
        [DllImport("winInet.dll", EntryPoint = "InternetGetConnectedState")]
        public static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);
        /// <summary>
        /// Pings a fixed public host with a 3000 ms timeout and returns true on a successful reply.
        /// A non-success status or any exception, for example when name resolution fails, is logged
        /// and the answer then comes from BQPortStatus.
        /// </summary>
        public static bool NetWorkStatus()
        {
            try
            {
                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                System.Net.NetworkInformation.PingReply pingReply = ping.Send("www.baidu.com", 3000);
                if (pingReply.Status != System.Net.NetworkInformation.IPStatus.Success)
                {
                    Golobal.Log.Error("pingReply获取网络状态" + pingReply.Status);
                    return BQPortStatus();
                }
                return true;
            }
            catch (Exception e)
            {
                Golobal.Log.Error("获取网络状态失败");
                return BQPortStatus();
            }
           
        }
        /// <summary>
        /// Reports reachability of the timestamp service. It returns true only when GetTask's
        /// result is false and the service then holds a non-empty TimeStamp. Every other outcome,
        /// including an exception, gives false.
        /// </summary>
        public  static   bool  BQPortStatus()
        {

            try
            {
                string BQ_IP_EMPTY = "";

                var service = new Service_GetCurrentTimeStamp(new System.Collections.Generic.Dictionary<string, object>());
                var result1 = service.GetTask();
                if (result1.Result == false)
                {
                    BQ_IP_EMPTY = service.TimeStamp;
                }

                if (!string.IsNullOrEmpty(BQ_IP_EMPTY))
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }

            return false;
        }
        #endregion

        #region 获取Mac地址
        /// <summary>
        /// Returns the first non-empty MacAddress among Win32_NetworkAdapterConfiguration
        /// instances. The loop stops at the first match, so adapter order decides which address is
        /// returned. An exception is logged and leaves the result empty before the finally block
        /// runs.
        /// </summary>
        public static string WMIGetMACString()
        {
            string Macs = "";
            try
            {
                ManagementClass managementClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
                foreach (ManagementObject managementObject in managementClass.GetInstances())
                {
                    if (null != managementObject["MacAddress"] && managementObject["MacAddress"].ToString() != "")
                    {
                        Macs = managementObject["MacAddress"].ToString();
                        break;
                    }

                }
            }
            catch (Exception exp)
            {
                Golobal.Log.Error("wmi获取mac地址失败" + exp.Message + Environment.NewLine + exp.StackTrace);
            }
            finally
            {
                // This runs in finally, so it also runs after a WMI failure. Here the value comes
                // from DriverDesc under a registry key, so the result is then not a MAC address.
                // The keys are opened read-only, and a failure here is logged and leaves the
                // result empty.
                if (string.IsNullOrEmpty(Macs))
                {
                    try
                    {
                        RegistryKey clsidKey = Registry.ClassesRoot.OpenSubKey("CLSID");
                        RegistryKey Key = clsidKey == null ? null : clsidKey.OpenSubKey("{083863F1-70DE-11d0-BD40-00A0C911CE86}\\Instance\\{4D36E972-E325-11CE-BFC1-08002BE10318}");
                        if (Key != null)
                        {
                            object driverDesc = Key.GetValue("DriverDesc");
                            if (driverDesc != null)
                            {
                                Macs = driverDesc.ToString();
                            }
                        }
                    }
                    catch (Exception regExp)
                    {
                        Golobal.Log.Error("注册表获取mac地址失败" + regExp.Message + Environment.NewLine + regExp.StackTrace);
                    }
                }
            }
            return Macs;
        }
        #endregion

        #region 获取 本机IP

        /// <summary>
        /// 获取本机IP
        /// </summary>
        /// <returns></returns>
        public static string GetSelfIPAddress()
        {
            try
            {
                // Resolves this host's own name and returns the first IPv4 address in the list.
                // Any failure, or a host with only IPv6 addresses, yields an empty string.
                string hostName = Dns.GetHostName();//获取本机名
                IPHostEntry localhost = Dns.GetHostEntry(hostName);
                foreach (IPAddress localaddr in localhost.AddressList)
                {
                    if (localaddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        return localaddr.ToString();
                    }
                }
            }
            catch{}
            return "";
        }
        /// <summary>
        /// 获取本机IP地址归属地
        /// </summary>
        /// <returns></returns>
        public static string GetIPAreaName()
        {
            // Stays empty if the request throws, so the regex below finds nothing and the method
            // returns "".
            string CurrentIP = string.Empty;
            try
            {
                CurrentIP = new System.IO.StreamReader(WebRequest.Create(new Uri("http://ipservice.example/CenterWeb/Public/GETIP")).GetResponse().GetResponseStream(), Encoding.Default).ReadToEnd();
            }
            catch (Exception ex)
            {
            }
            string szTemp = CurrentIP;

            // The lookbehind and lookahead keep the tags out of the match, so the result is only
            // the text between the opening BODY tag and the closing body tag. Matching ignores
            // case, and the lazy quantifier stops at the first closing tag.
            Regex rxIP = new Regex("(?<=<BODY[^>]+?>)[\\s\\S]*?(?=</body>)", RegexOptions.IgnoreCase);
            MatchCollection mcIP = rxIP.Matches(szTemp);
            if (mcIP.Count != 0)
            {//匹配IP
                return mcIP[0].Groups[0].Value;
            }
            return "";
        }
        public static string GetIPAddress()
        {
          
            string CurrentIP = string.Empty;
            try
            {
                CurrentIP = new System.IO.StreamReader(WebRequest.Create(new Uri("http://ipservice.example/CenterWeb/Public/GETIP")).GetResponse().GetResponseStream(), Encoding.Default).ReadToEnd();
            }
            catch (Exception ex)
            {
            }
            string szTemp = CurrentIP;
            string sHtml = @"(([0,1]?\d{1,2}|2([0-4]\d|5[0-5]))\.){3}([0,1]?\d{1,2}|2([0-4]\d|5[0-5]))";
            return System.Text.RegularExpressions.Regex.Match(szTemp, sHtml, System.Text.RegularExpressions.RegexOptions.IgnoreCase).ToString();
        }
        #endregion

        #region 获得服务器时间
        /// <summary>
        /// Returns the time reported by the timestamp service, or local time when the interface is
        /// already marked failed, when the service gives no timestamp, or when parsing throws. It
        /// is an instance method, unlike the other members here.
        /// </summary>
        public DateTime NowTime()
        {
            DateTime nowTime = DateTime.Now;
            // Short-circuits once a previous call exceeded the timeout, so a slow service is not
            // called again.
            if (TBContext.Instance.IfInterfaceFail)
            {
                return nowTime;
            }
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();
            try
            {
                string BQ_IP_EMPTY ="";

                var service = new Service_GetCurrentTimeStamp(new System.Collections.Generic.Dictionary<string, object>());
                var result1 = service.GetTask();
                if (result1.Result == false)
                {
                    BQ_IP_EMPTY = service.TimeStamp;
                }
               
                if (!string.IsNullOrEmpty(BQ_IP_EMPTY))
                {
                    // Builds the Unix epoch shifted into the local time zone, then adds the
                    // service value to it.
                    DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                    // Appending "0000" multiplies the value by 10,000, which turns milliseconds
                    // into 100-ns ticks. For example, "1500" becomes 15,000,000 ticks, which is
                    // 1.5 s after the epoch. A non-numeric value throws and drops to local time.
                    long lTime = long.Parse(BQ_IP_EMPTY + "0000");
                    TimeSpan toNow = new TimeSpan(lTime);
                    nowTime = startTime.Add(toNow);
                }
            }
            catch
            {
                nowTime = System.DateTime.Now;
            }
            finally
            {
                sw.Stop();
                // Runs in finally, so even a call that threw is timed. When it took at least
                // TimeoutSecond × 1000 ms, the flag is set that makes every later NowTime call
                // return local time at once.
                if (sw.ElapsedMilliseconds >= BasicDB.Instance.TimeoutSecond * 1000)
                {
                    TBContext.Instance.IfInterfaceFail = true;
                    Golobal.Log.Error("获取系统时间超时，阻止后续接口调用");
                }
            }
            return nowTime;
        }

        #endregion
        #region 硬件获取

        /// <summary>
        /// 获取CPUID
        /// </summary>
        /// <returns></returns>
        public static string GetCpuID()
        {
            // Reads ProcessorId from the first Win32_Processor instance only. It gives null when
            // there are no instances and "" when an exception occurs, including a null property
            // value.
            try
            {
                //获取CPU序列号代码
                ManagementClass mc = new ManagementClass("Win32_Processor");
                ManagementObjectCollection moc = mc.GetInstances();
                string strCpuID = null;
                foreach (ManagementObject mo in moc)
                {
                    strCpuID = mo.Properties["ProcessorId"].Value.ToString();
                    break;
                }
                return strCpuID;
            }
            catch
            {
                return "";
            }
        }
       /// <summary>
       /// 获取硬件序列号
       /// </summary>
       /// <returns></returns>
        public static string GetHardDiskID()
        {
            try
            {
                // Takes the trimmed SerialNumber of the first Win32_DiskDrive instance. A drive
                // without a serial makes ToString throw, and the catch turns that into "".
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                string strHardDiskID = null;
                foreach (ManagementObject mo in searcher.Get())
                {
                    strHardDiskID = mo["SerialNumber"].ToString().Trim();
                    break;
                }
                return strHardDiskID;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// The break after the first Add means the list holds at most one serial, the same one that
        /// GetHardDiskID returns. On any exception the list is empty.
        /// </summary>
        public static System.Collections.Generic.List<string> GetHardDiskIDs()
        {
            try
            {
                ManagementObjectSearcher hardDisk = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                var ids = new System.Collections.Generic.List<string>();
                foreach (ManagementObject hard in hardDisk.Get())
                {
                    ids.Add(hard["SerialNumber"].ToString().Trim());
                    break;
                }
                return ids;
            }
            catch
            {
                return new System.Collections.Generic.List<string>();
            }
        }
        /// <summary>
        /// 获取硬盘型号
        /// </summary>
        /// <returns></returns>
        public static string GetDiskID()
        {
            try
            {
                string strDiskID = "";
                ManagementClass mc = new ManagementClass("Win32_DiskDrive");
                // There is no break, so the Model of the last drive enumerated is returned. With
                // no drives the result is "", and an exception returns a fixed message instead.
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    strDiskID = (string)mo.Properties["Model"].Value;
                }
                return strDiskID;
            }
            catch
            {
                return "获取不到";
            }
        }
        /// <summary>
        /// 获取操作系统版本
        /// </summary>
        /// <returns></returns>
        public static string GetOSVersion()
        {
            try
            {
                // Maps major/minor pairs to names: 5.0, 5.1, 6.0, 6.1 and 6.2 are recognised, and
                // every other pair, such as 10.0, gets the fallback label.
                System.Version vs = Environment.OSVersion.Version;
                string osVersion = "";
                if (vs.Major == 5 && vs.Minor == 1)
                {
                    osVersion = "Windows XP";
                }
                else if (vs.Major == 6 && vs.Minor == 0)
                {
                    osVersion = "Windows Vista/Server 2008";
                }
                else if (vs.Major == 6 && vs.Minor == 1)
                {
                    osVersion = "Windows 7";
                }
                else if (vs.Major == 5 && vs.Minor == 0)
                {
                    osVersion = "Windows 2000";
                }
                else if (vs.Major == 6 && vs.Minor == 2)
                {
                    osVersion = "Windows8/Server 2012";
                }
                else
                {
                    osVersion = "其他";
                }
                return osVersion;
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// 获取cpu是多少位
        /// </summary>
        /// <returns></returns>
        public static int GetCpuBit()
        {
            try
            {
                string cpuInfo = string.Empty;
                ConnectionOptions conn = new ConnectionOptions();
                ManagementScope mScope = new ManagementScope(@"\\localhost\root\cimv2", conn);
                ObjectQuery objectQuery = new ObjectQuery("select AddressWidth from Win32_Processor");
                ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(mScope, objectQuery);
                ManagementObjectCollection moReturn = moSearcher.Get();

                // AddressWidth is read from each processor in turn, so the last one wins.
                foreach (ManagementObject mo in moReturn)
                {
                    cpuInfo = mo["AddressWidth"].ToString();
                }
                // Only the exact text "32" gives 32. Any other value gives 64, including an empty
                // string when no processor was returned. 0 means the WMI query threw.
                if (cpuInfo.Equals("32"))
                { return 32; }
                else
                { return 64; }
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取电脑主板序列号
        /// </summary>
        /// <returns></returns>
        public static string GetMainBoardNumber()
        {
            string strHardDiskID = string.Empty;
            // Unlike the other hardware getters, this has no try/catch, so WMI errors and a null
            // SerialNumber propagate to the caller. The serial of the last Win32_BaseBoard
            // instance is the one kept.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            foreach (ManagementObject mo in searcher.Get())
            {
                strHardDiskID = mo["SerialNumber"].ToString();
            }
            // An empty serial, or one equal to this literal after lower-casing and trimming, is
            // replaced by the value from ComFunction.GetCLSIDInfo.
            if (strHardDiskID == "" || strHardDiskID.ToLower().Trim() == "0123456789")
            {
                strHardDiskID = ComFunction.GetCLSIDInfo();
            }

            return strHardDiskID;
        }
        #endregion
    }
}

/*
 * Bundles machine-level helpers. It checks network reachability by pinging fixed hosts and sets
 * the local clock through the Win32 SetLocalTime call. It reads the first non-empty MAC address
 * from WMI and the first IPv4 address from DNS, scrapes a fixed web page for the public IP and its
 * region, and tests whether an Access file opens under the Jet 4.0 provider. Autostart works on
 * the HKLM Run key: SetMeStart takes the running module's name and path, and SetAutoStart compares
 * the wanted state with ScanIfExist, calling Add2Menu only when they differ. Most methods swallow
 * failures and report false or an empty string instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.NetworkInformation;
using System.Management;
using System.IO;
using System.Text.RegularExpressions;
using System.Data.OleDb;
namespace Alvorio.QB.QingBiaoCommon
{
    /// <summary>
    /// 设置客户端时间与服务器时间一致
    /// 检测网络状态、获取本机信息
    /// </summary>
    public partial class SysManage
    {
        /// <summary>
        /// Field order and 16-bit widths mirror the Win32 SYSTEMTIME layout that SetLocalTime reads
        /// by reference, so reordering or widening a field would put values in the wrong slots.
        /// </summary>
        public struct SystemTime
        {
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }
        /// <summary>
        /// The connection flags come back through dwFlag, and dwReserved is passed through
        /// unchanged.
        /// </summary>
        [DllImport("winInet.dll ")]
        public static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);
        /// <summary>
        /// A nonzero return means success, and SetLastError lets Marshal.GetLastWin32Error report
        /// why a call failed.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)]
        private static extern int SetLocalTime(ref SystemTime time);

        /// <summary>
        /// 网络情况
        /// </summary>
        /// <returns></returns>
        public static bool NetWorkStatus()
        {
            try
            {
                Ping ping1 = new Ping();
                List<string> hosts = new List<string>();
                hosts.Add("114.114.114.114");
                hosts.Add("110.110.110.110");
                hosts.Add("www.baidu.com");

                // Hosts are tried in order and the first success returns at once. For example, if
                // the first fails and the second answers, the third is never pinged. An exception
                // on any host, such as an unresolvable name, jumps to the catch and yields false
                // even if later hosts would answer.
                foreach (string ip in hosts)
                {
                    PingReply res = ping1.Send(ip);
                    if (res.Status == IPStatus.Success) { return true; }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 设置系统时间
        /// </summary>
        /// <param name="dt"></param>
        public static void SetSysDate(DateTime dt)
        {
            // SetLocalTime treats these fields as local time, so dt must be a local DateTime; a
            // UTC value would set the clock off by the zone offset.
            SystemTime st = new SystemTime();
            st.wDay = (short)dt.Day;
            st.wMonth = (short)dt.Month;
            st.wYear = (short)dt.Year;
            st.wHour = (short)dt.Hour;
            st.wMinute = (short)dt.Minute;
            st.wSecond = (short)dt.Second;

            // Changing the clock needs the system-time privilege; without it the call fails and no
            // exception reaches the caller.
            SetLocalTime(ref st);
        }

        //通过WMI取Mac地址的类型
        public static string WMIGetMACString()
        {
            string temp = "";
            ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            // Every adapter configuration is enumerated, including ones with no MAC. The first
            // non-empty value in WMI's order wins, in WMI's colon-separated text form, and "" is
            // returned when none has one.
            foreach (ManagementObject mo in mc.GetInstances())
            {
                if (mo["MacAddress"] != null && mo["MacAddress"].ToString() != "")
                {
                    temp = mo["MacAddress"].ToString();
                    break;
                }
            }
            return temp;
        }


        /// <summary>
        /// 获取本机器的IP地址
        /// </summary>
        public string GetSelfIPAddress()
        {
            try
            {
                // Resolves the machine's own host name and returns the first IPv4 entry, skipping
                // IPv6 ones. A resolution error, or a list with no IPv4 address, yields "".
                IPHostEntry ips = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in ips.AddressList)
                {
                    if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        return ip.ToString();
                    }
                }
            }
            catch
            { }
            return "";
        }
    }

    /// <summary>
    /// 获取外网IP信息
    /// </summary>
    public partial class SysManage
    {
        /// <summary>
        /// 获取当前IP所在地区
        /// </summary>
        public static string GetIPAreaName()
        {
            string tempIp = string.Empty;
            // The page is fetched synchronously with no try block, so network errors reach the
            // caller. Encoding.Default decodes it with the system ANSI code page, and the Chinese
            // label below only matches if that code page decodes the page correctly.
            WebRequest wr = WebRequest.Create("http://www.ip138.com/ips138.asp");
            string all;
            using (WebResponse resp = wr.GetResponse())
            using (Stream s = resp.GetResponseStream())
            using (StreamReader sr = new StreamReader(s, Encoding.Default))
            {
                all = sr.ReadToEnd(); //读取网站的数据
            }

            // .+ stops at the end of the line, so the capture is the rest of the labelled line,
            // and only the first match is used.
            Regex reg = new Regex(@"本站数据：(?<query>.+)", RegexOptions.IgnoreCase);
            MatchCollection mc = reg.Matches(all);
            if (mc.Count > 0)
                return mc[0].Groups["query"].Value;
            else
                return "";
        }

        /// <summary>
        /// 获取当前IP地址
        /// </summary>
        /// <returns></returns>
        public static string GetIPAddress()
        {
            string tempIp = string.Empty;
            WebRequest wr = WebRequest.Create("http://www.ip138.com/ips138.asp");
            string all;
            using (WebResponse resp = wr.GetResponse())
            using (Stream s = resp.GetResponseStream())
            using (StreamReader sr = new StreamReader(s, Encoding.Default))
            {
                all = sr.ReadToEnd(); //读取网站的数据
            }

            string pattern = @"(\d+)\.(\d+)\.(\d+)\.(\d+)";
            return Regex.Match(all, pattern, RegexOptions.IgnoreCase).ToString();
        }
    }

    /// <summary>
    /// Regedit
    /// </summary>
    public partial class SysManage
    {
        /// <summary>
        /// 判断是否可以打开Access数据库
        /// </summary>
        /// <param name="TestAccess"></param>
        /// <returns></returns>
        public static bool IsRegedAccdb(string TestAccess, string passWord)
        {
            // The file is only tried when the Jet 4.0 key exists under HKLM; otherwise false comes
            // back without touching the file.
            if (Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Jet\4.0") != null)
            {
                System.Data.OleDb.OleDbConnection conn = null;
                try
                {
                    string providerc = @"Provider=microsoft.jet.oledb.4.0;data source=" + TestAccess + @";Jet OLEDB:Database Password=" + passWord + ";";
                    conn = new OleDbConnection();
                    conn.ConnectionString = providerc;
                    // Open succeeds only when the file exists and the password is accepted. Those
                    // failures surface as OleDbException or InvalidOperationException and give
                    // false, while other exception types propagate.
                    conn.Open();
                }
                catch (InvalidOperationException ex)
                {
                    return false;
                }
                catch (OleDbException ex)
                {
                    return false;
                }
                finally
                {
                    // Runs on every path, so a successful open is closed again before true is
                    // returned.
                    if (conn != null) conn.Close();
                }
                return true;
            }
            else { return false; }

        }

        /// <summary>
        /// 开启系统开机启动
        /// </summary>
        /// <param name="onOff"></param>
        /// <returns></returns>
        public static bool SetMeStart(bool onOff)
        {
            // ModuleName, such as "App.exe", becomes the Run value name, and FileName, the full
            // path, becomes its data.
            string c = System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName;//获得程序名称
            string d = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;//获得程序全路径
            return SetAutoStart(onOff, c, d);
        }

        /// <summary>
        /// 开启系统开机启动
        /// </summary>
        /// <param name="onOff"></param>
        /// <param name="appPath"></param>
        /// <returns></returns>
        public static bool SetAutoStart(bool onOff, string appName, string appPath)
        {
            // Want on while the entry is missing adds it, and want off while present deletes it.
            // Every other case returns true with no registry change; for example, calling
            // SetAutoStart(true, ...) twice makes the second call find the entry and write
            // nothing.
            bool hasAdd = true;
            if (!ScanIfExist(appName) && onOff)
            {
                hasAdd = Add2Menu(onOff, appName, appPath);
            }
            else if (ScanIfExist(appName) && !onOff)
            {
                hasAdd = Add2Menu(onOff, appName, appPath);
            }

            return hasAdd;
        }
        static bool ScanIfExist(string appName)
        {
            try
            {
                bool exist = false;
                RegistryKey localMachine = Registry.LocalMachine;

                // Opening HKLM Run for writing needs administrator rights. A denial throws, the
                // catch returns false, and SetAutoStart then treats the entry as absent.
                RegistryKey currentUser = localMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                if (currentUser == null)
                    currentUser = localMachine.CreateSubKey("Software").CreateSubKey("Microsoft").CreateSubKey("Windows").CreateSubKey("CurrentVersion").CreateSubKey("Run");
                foreach (string s in currentUser.GetValueNames())
                {
                    // Both sides are upper-cased, so "app.exe" and "APP.EXE" count as the same
                    // entry.
                    if (s.ToUpper() == appName.ToUpper())
                    {
                        exist = true;
                        return exist;
                    }
                }
                return exist;

            }
            catch { return false; }
        }

        static bool Add2Menu(bool onOff, string appName, string appPath)
        {
            try
            {
                RegistryKey localMachine = Registry.LocalMachine;

                RegistryKey currentUser = localMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
                if (currentUser == null)
                    localMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");

                if (onOff)
                {
                    // SetValue creates the value or overwrites an existing one with the current
                    // path.
                    currentUser.SetValue(appName, appPath);
                    currentUser.Close();
                }
                else
                {
                    // The match is case-insensitive, and DeleteValue uses the caller's spelling,
                    // which works because registry value names are case-insensitive.
                    foreach (string s in currentUser.GetValueNames())
                    {
                        if (s.ToUpper() == appName.ToUpper())
                        {
                            currentUser.DeleteValue(appName);
                            currentUser.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is captured but not passed on, so any failure reaches the caller
                // only as false.
                string x = ex.Message;
                return false;
            }
            return true;
        }
    }
}

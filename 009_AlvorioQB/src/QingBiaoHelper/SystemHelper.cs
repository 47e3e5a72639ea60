/*
 * Gathers machine and network facts: a ping-based reachability check, the first MAC address WMI
 * reports, the first local IPv4 address, and the public IP and area code parsed from text fetched
 * over HTTP. The managed methods catch their own errors and fall back to false or an empty string,
 * so callers must treat "" as unknown.
 */
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Alvorio.QB.QingBiaoHelper
{
    public class SystemHelper
    {
        /// <summary>
        /// 判断网络连接不代表可以连接
        /// </summary>
        [DllImport("winInet.dll", EntryPoint = "InternetGetConnectedState")]
        public static extern bool InternetGetConnectedState(ref int dwFlag, int dwReserved);

        /// <summary>
        /// 检测网络
        /// </summary>
        public static bool NetWorkStatus()
        {
            try
            {
                System.Net.NetworkInformation.Ping ping = new System.Net.NetworkInformation.Ping();
                List<string> hosts = new List<string>();
                hosts.Add("www.baidu.com");
                hosts.Add("www.qq.com");
                hosts.Add("www.taobao.com");
                foreach (var strHost in hosts)
                {
                    // Hosts are tried in order and the loop stops at the first successful reply;
                    // an exception from Ping.Send, such as an unresolvable host name, makes the
                    // method return false.
                    System.Net.NetworkInformation.PingReply reply = ping.Send(strHost);
                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                        return true;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static string WMIGetMACString()
        {
            string ma = "";
            try
            {
                ManagementClass mc;
                ManagementObjectCollection moc;
                mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Adapters whose MacAddress is null or empty are skipped, so the result is the
                    // first one in WMI order that has a value; "" if none, or if the query fails
                    // and the error is logged.
                    if (mo["MacAddress"] != null && mo["MacAddress"].ToString() != "")
                    {
                        ma = mo["MacAddress"].ToString();
                        break;
                    }
                }
            }
            catch (Exception er)
            {
                Log.Write2LogFiles("获取系统信息错误：" + er.Message + Environment.NewLine + er.StackTrace);
            }
            return ma;
        }

        /// <summary>
        /// 获取本机ip地址
        /// </summary>
        public static string GetSelfIPAddress()
        {
            try
            {
                IPHostEntry IpEntry = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress IpAddr in IpEntry.AddressList)
                //判断是否为IP  
                {
                    // Only IPv4 addresses are accepted; IPv6 entries are skipped, and a host with
                    // no IPv4 address, or a DNS failure, gives "".
                    if (IpAddr.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return IpAddr.ToString();
                    }
                }
            }
            catch
            {
            }
            return "";
        }

        /// <summary>
        /// 获取本机ip所在地区的代码
        /// 测试地址： http://pv.sohu.com/cityjson
        /// 返回JSON格式的数据。key：IP对应的地址简码
        /// </summary>
        public static string GetIPAreaName()
        {
            string ssss = "";
            try
            {
                string str = string.Empty;

                string url = "http://pv.sohu.com/cityjson";
                // The response is decoded with the system default code page; any network failure
                // leaves ssss empty, which the regex below turns into "".
                ssss = new StreamReader(WebRequest.Create(new Uri(url)).GetResponse().GetResponseStream(),
                    System.Text.Encoding.Default).ReadToEnd();
            }
            catch (Exception)
            {
            }
            // Matches the literal cid= followed by one or more quotes and captures text up to the
            // last quote on that line, never crossing a '>'; e.g. cid="110000"; captures 110000.
            string pt = "cid=(\"|\')+(?<id>((?!>).)+)+(\"|\')+";
            Regex r = new Regex(pt, RegexOptions.IgnoreCase);
            MatchCollection mcs = r.Matches(ssss);
            if (mcs.Count == 0)
            {
                return "";
            }
            else
            {
                return mcs[0].Groups["id"].Value;
            }
        }

        /// <summary>
        /// 获取本机ip地址
        /// </summary>
        public static string GetIPAddress()
        {
            string ssss = "";
            try
            {
                string str = string.Empty;

                string url = "http://pv.sohu.com/cityjson";
                ssss = new StreamReader(WebRequest.Create(new Uri(url)).GetResponse().GetResponseStream(),
                    System.Text.Encoding.Default).ReadToEnd();
            }
            catch (Exception)
            {
            }
            string pt = @"((?<![\d.])(?:25[0-5]|2[0-4]\d|[01]?\d\d?)(?:\.(?:25[0-5]|2[0-4]\d|[01]?\d\d?)){3}(?![\d.]))";
            return Regex.Match(ssss, pt, RegexOptions.IgnoreCase).ToString();
        }
    }
}

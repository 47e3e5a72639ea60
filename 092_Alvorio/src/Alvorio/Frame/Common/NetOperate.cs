/*
 * Reads the caller's IP address and MAC address from the current ASP.NET request, and the server's
 * own MAC address. When a session exists, both client values are cached in it under fixed keys, so
 * later calls in the same session return the stored value without looking at the request again.
 * The client MAC comes from an ARP request to the client's address through Iphlpapi. For one
 * particular ARP result it falls back to the server's adapter address. Every method returns an
 * empty string rather than null when nothing is available.
 */
namespace Alvorio.Frame.Common;

using System;
using System.Web;
using System.Management;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

// 网络操作类
public class NetOperate {
    /// <summary>
    /// SendARP fills pMacAddr with up to phyAddrLen bytes of the hardware address for the IPv4
    /// address inddest; callers here never examine its return code.
    /// </summary>
    [DllImport("Iphlpapi.dll", EntryPoint = "SendARP")]
    static extern int SendARP(int inddest, int indHost, ref long pMacAddr, ref int phyAddrLen);
    [DllImport("Ws2_32.dll", EntryPoint = "inet_addr")]
    static extern int inet_addr(string ip);

    #region 客户端Ip
    /// <summary>
    /// 客户端Ip
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetClientIp() {
        if (HttpContext.Current == null) return "";
        string ip = "";

        if (HttpContext.Current.Session != null) {
            try {
                // A cached value is returned even when it is an empty string, so a failed lookup
                // stays empty for the rest of the session. Otherwise X-Forwarded-For is tried
                // first, then REMOTE_ADDR, then UserHostAddress.
                if (HttpContext.Current.Session["current_user_ip"] != null) return HttpContext.Current.Session["current_user_ip"].ToString(); ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (string.IsNullOrEmpty(ip)) {
                    ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                }

                if (string.IsNullOrEmpty(ip)) {
                    ip = HttpContext.Current.Request.UserHostAddress;
                }
            }
            catch {
                ip = "";
            }


            // The value is stored even when empty, which is what lets the cache check above answer
            // every later call in the session.
            HttpContext.Current.Session["current_user_ip"] = ip;
        }
        else {
            // Without a session the same three-step lookup runs on every call and nothing is
            // cached.
            try {
                ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
                if (string.IsNullOrEmpty(ip)) {
                    ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
                }

                if (string.IsNullOrEmpty(ip)) {
                    ip = HttpContext.Current.Request.UserHostAddress;
                }
            }
            catch {
                ip = "";
            }
        }

        return ip;
    }
    #endregion 客户端Ip
    #region 客户端Mac地址
    /// <summary>
    /// 客户端Mac地址
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string getClientMacAddress() {
        if (HttpContext.Current == null) return "";
        if (HttpContext.Current.Session != null) {
            // When the setting is "0" the lookup is switched off: an empty string is cached for
            // the session and returned.
            if (ApplicationOperate.EnableGetMACAddress == "0") {
                if (HttpContext.Current.Session["current_user_macaddress"] == null) HttpContext.Current.Session["current_user_macaddress"] = "";
                return "";
            }

            if (HttpContext.Current.Session["current_user_macaddress"] != null) return HttpContext.Current.Session["current_user_macaddress"].ToString();
        }

        String ClientIP = HttpContext.Current.Request.UserHostAddress;
        string strClientIP = HttpContext.Current.Request.UserHostAddress.ToString().Trim();
        // inet_addr turns the dotted IPv4 text into the integer form SendARP takes; len = 6 is the
        // size in bytes of a MAC address.
        Int32 ldest = inet_addr(strClientIP);
        Int32 lhost = inet_addr("");
        long macinfo = new long();
        int len = 6;
        SendARP(ldest, 0, ref macinfo, ref len);

        // ToString("X") drops leading zeros, so the hex text can be shorter than 12 digits. If
        // SendARP leaves macinfo at 0, the text is "0", which pads to 00-00-00-00-00-00.
        String tmpMacAddress = macinfo.ToString("X");
        String tmpMacAddress1 = "";

        // 如果远程ip是127.0.0.1这样，就是和app服务器是同一台
        if (tmpMacAddress == "00000000000E") {
            tmpMacAddress1 = getServerMacAddress();
        }
        else {
            while (tmpMacAddress.Length < 12) {
                tmpMacAddress = tmpMacAddress.Insert(0, "0");
            }

            // Walks the six digit pairs at even offsets and prepends each one, so their order is
            // reversed and the low-order byte of macinfo comes first. Every pair except the last
            // is preceded by a dash. Example: AABBCCDDEEFF becomes FF-EE-DD-CC-BB-AA.
            for (int i = 0; i < 11; i++) {
                if (0 == i % 2) {
                    if (i == 10) {
                        tmpMacAddress1 = tmpMacAddress1.Insert(0, tmpMacAddress.Substring(i, 2));
                    }
                    else {
                        tmpMacAddress1 = "-" + tmpMacAddress1.Insert(0, tmpMacAddress.Substring(i, 2));
                    }
                }
            }
        }

        // The value is cached only when a session exists; without one the ARP request repeats on
        // every call.
        if (HttpContext.Current.Session != null)
            HttpContext.Current.Session["current_user_macaddress"] = tmpMacAddress1;
        return tmpMacAddress1;
    }
    #endregion 客户端Mac地址
    #region 服务器Mac地址
    /// <summary>
    /// 服务器Mac地址
    /// </summary>
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string getServerMacAddress() {
        String st = String.Empty;
        ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
        ManagementObjectCollection moc = mc.GetInstances();
        // Returns the MacAddress of the first IP-enabled adapter in the order WMI enumerates them,
        // or an empty string when no adapter is enabled.
        foreach (ManagementObject mo in moc) {
            if ((bool)mo["IPEnabled"] == true)
                return mo["MacAddress"].ToString() ?? "";
        }

        return "";
    }
    #endregion 服务器Mac地址
}

// Written from its callers: the server checks DoJob's check passes run by name ("检测服务器的状态和访问情况":
// CheckWebSite, CheckWebService, CheckAppSer, CheckAppSerCert, CheckServerClock, and the client's
// CheckClientPort), written from their names and DetectionContext's addresses: AddressList (the
// platform's sites, the list CheckAddWebSite trusts) and MP_ServerURL (the certificate server
// CheckCertificates calls). A check with no address configured fails.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using MessageObject;

namespace IPCCheckServer.CheckBizlogic
{
    /// <summary>Probes of the configured server addresses.</summary>
    static class ServerProbe
    {
        const int Timeout = 5000;

        /// <summary>The platform's sites (AddressList).</summary>
        public static List<string> Sites()
        {
            return new List<string>(DetectionContext.Instance.AddressList ?? new List<string>());
        }

        /// <summary>The certificate server (MP_ServerURL), or none.</summary>
        public static List<string> Server()
        {
            var list = new List<string>();
            if (!string.IsNullOrEmpty(DetectionContext.Instance.MP_ServerURL))
                list.Add(DetectionContext.Instance.MP_ServerURL);
            return list;
        }

        /// <summary>Opens url with a GET; the caller disposes the response. Throws when it does not answer.</summary>
        public static HttpWebResponse Get(string url)
        {
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.Timeout = Timeout;
            req.ReadWriteTimeout = Timeout;
            return (HttpWebResponse)req.GetResponse();
        }

        /// <summary>
        /// Runs probe on each address: passes when every address passes, else fails naming each
        /// failed address and why under "msg".
        /// </summary>
        public static ChkMsg Each(List<string> urls, Action<string> probe)
        {
            if (urls.Count == 0)
                return new ChkMsg { rtnResut = false, rtnMsg = "未配置服务地址" };
            var failed = new List<string>();
            foreach (var url in urls)
            {
                try
                {
                    probe(url);
                }
                catch (Exception ex)
                {
                    failed.Add(url + ": " + ex.Message);
                }
            }
            if (failed.Count == 0)
                return new ChkMsg { rtnResut = true, rtnMsg = "" };
            var msg = string.Join("\r\n", failed.ToArray());
            return new ChkMsg { rtnResut = false, rtnMsg = msg, rtnExtends = new Dictionary<string, string> { { "msg", msg } } };
        }

        /// <summary>Throws unless url answers a GET with a success status.</summary>
        public static void Answers(string url)
        {
            using (Get(url)) { }
        }

        /// <summary>Throws unless url's host accepts a connection on url's port.</summary>
        public static void PortOpen(string url)
        {
            var uri = new Uri(url);
            using (var client = new TcpClient())
            {
                if (!client.ConnectAsync(uri.Host, uri.Port).Wait(Timeout))
                    throw new TimeoutException(uri.Host + ":" + uri.Port);
            }
        }
    }

    /// <summary>站点检测: every site in AddressList answers.</summary>
    public class CheckWebSite : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            return ServerProbe.Each(ServerProbe.Sites(), ServerProbe.Answers);
        }
    }

    /// <summary>服务接口检测: the certificate server's service (MP_ServerURL) answers.</summary>
    public class CheckWebService : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            return ServerProbe.Each(ServerProbe.Server(), ServerProbe.Answers);
        }
    }

    /// <summary>应用服务器检测: the server MP_ServerURL names answers at its root.</summary>
    public class CheckAppSer : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            return ServerProbe.Each(ServerProbe.Server(), url => ServerProbe.Answers(new Uri(url).GetLeftPart(UriPartial.Authority) + "/"));
        }
    }

    /// <summary>
    /// 应用服务器证书检测: each https address (AddressList, MP_ServerURL) presents a certificate
    /// that validates; plain http addresses have none to check.
    /// </summary>
    public class CheckAppSerCert : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            var urls = ServerProbe.Sites();
            urls.AddRange(ServerProbe.Server());
            var https = urls.FindAll(u => u.StartsWith("https:", StringComparison.OrdinalIgnoreCase));
            if (urls.Count > 0 && https.Count == 0)
                return new ChkMsg { rtnResut = true, rtnMsg = "未使用https" };
            return ServerProbe.Each(https, url =>
            {
                var uri = new Uri(url);
                using (var client = new TcpClient())
                {
                    if (!client.ConnectAsync(uri.Host, uri.Port).Wait(5000))
                        throw new TimeoutException(uri.Host + ":" + uri.Port);
                    SslPolicyErrors errors = SslPolicyErrors.None;
                    using (var ssl = new SslStream(client.GetStream(), false, (s, c, ch, e) => { errors = e; return true; }))
                    {
                        ssl.AuthenticateAsClient(uri.Host);
                    }
                    if (errors != SslPolicyErrors.None)
                        throw new Exception("证书无效:" + errors);
                }
            });
        }
    }

    /// <summary>端口检测: the host of each address (AddressList, MP_ServerURL) accepts a connection on its port.</summary>
    public class CheckClientPort : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            var urls = ServerProbe.Sites();
            urls.AddRange(ServerProbe.Server());
            return ServerProbe.Each(urls, ServerProbe.PortOpen);
        }
    }

    /// <summary>
    /// 服务器时间检测: the certificate server's clock (the Date of its answer) and this machine's
    /// differ by less than 5 minutes, the bound CheckTimeEnvironment keeps with the NTP time.
    /// </summary>
    public class CheckServerClock : CheckBase
    {
        public override ChkMsg Check(object obj)
        {
            return ServerProbe.Each(ServerProbe.Server(), url =>
            {
                DateTime serverTime;
                using (var resp = ServerProbe.Get(url))
                {
                    if (!DateTime.TryParse(resp.Headers[HttpResponseHeader.Date], out serverTime))
                        throw new Exception("服务器未返回时间");
                }
                var minutes = Math.Abs((DateTime.Now - serverTime).TotalMinutes);
                if (minutes >= 5)
                    throw new Exception("本机时间与服务器时间相差" + Convert.ToInt32(minutes) + "分钟");
            });
        }
    }
}

using System;
using System.IO;
using System.Net;
using System.Text;

namespace ElectronicSeal
{
    /// <summary>
    /// Written from its callers (phElectronicSeal): posts a JSON request to the seal service and gives back the
    /// reply text. A failed call gives "" and leaves its code in connecterror (0 = no error) and its text in
    /// connectstr, as the callers read them.
    /// </summary>
    public class HttpRequest
    {
        public int connecterror = 0;
        public string connectstr = "";

        private string Post(string url, string data, string telephonecall, string contentType)
        {
            connecterror = 0;
            connectstr = "";
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.ContentType = contentType;
                req.Timeout = 30000;
                byte[] body = Encoding.UTF8.GetBytes(data ?? "");
                req.ContentLength = body.Length;
                using (Stream s = req.GetRequestStream())
                    s.Write(body, 0, body.Length);
                using (HttpWebResponse res = (HttpWebResponse)req.GetResponse())
                using (StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                    return sr.ReadToEnd();
            }
            catch (WebException ex)
            {
                HttpWebResponse res = ex.Response as HttpWebResponse;
                connecterror = res == null ? -1 : -(int)res.StatusCode;
                connectstr = "访问地址(" + url + ")失败：" + ex.Message + "，请检查网络环境是否正常，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                return "";
            }
            catch (Exception ex)
            {
                connecterror = -1;
                connectstr = ex.Message + "，若还有问题请联系客服人员（" + telephonecall + "）处理！";
                return "";
            }
        }

        /// 验章接口
        public string HttpPost(string url, string data, string telephonecall)
        {
            return Post(url, data, telephonecall, "application/json;charset=UTF-8");
        }

        /// 普通授权接口
        public string HttpPostCall(string url, string data, string telephonecall)
        {
            return Post(url, data, telephonecall, "application/json;charset=UTF-8");
        }

        /// 加密授权接口（经代理）
        public string NewHttpPost(string url, string data, string telephonecall)
        {
            return Post(url, data, telephonecall, "application/json;charset=UTF-8");
        }
    }
}

/*
 * Sends blocking HTTP requests through HttpWebRequest and returns the response body as a string.
 * Post writes the parameter string as a UTF-8 body and reads the reply as UTF-8. Get uses the
 * caller's encoding, or picks one from the response Content-Type when none is given. Neither
 * method catches exceptions, so network errors and the WebException that GetResponse throws on an
 * error status reach the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;

namespace Alvorio.ZTBIntelligentEvaluation.Common
{
    public class Http
    {
        public string Post(string url, string param, string ContentType = "application/x-www-form-urlencoded")
        {
            // ContentLength is set from this byte count rather than the character count, so
            // multibyte characters are measured correctly.
            byte[] bs = UTF8Encoding.UTF8.GetBytes(param);

            string responseData = String.Empty;

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            // KeepAlive off closes the connection after each call. Expect100Continue off sends the
            // body at once instead of waiting for a 100 Continue reply.
            req.KeepAlive = false;
            req.AllowAutoRedirect = true;
            req.ContentType = ContentType;
            req.ContentLength = bs.Length;
            req.ServicePoint.Expect100Continue = false;
            // The request stream is closed before GetResponse is called, which completes the
            // upload.
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(bs, 0, bs.Length);
            }
            using (WebResponse wr = req.GetResponse())
            {
                //在这里对接收到的页面内容进行处理   
                using (Stream strm = wr.GetResponseStream())
                {
                    using (StreamReader sr = new StreamReader(strm, UTF8Encoding.UTF8))
                    {
                        responseData = sr.ReadToEnd();
                    }
                }
            }
            return responseData;
        }

        public string Get(string url, Encoding encoding = null)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "GET";
            using (WebResponse wr = req.GetResponse())
            {
                //在这里对接收到的页面内容进行处理   
                using (Stream strm = wr.GetResponseStream())
                {
                    if (encoding == null)
                    {
                        // The Content-Type is lowercased before matching, so "charset=GB2312"
                        // selects GB2312. Anything else, including "utf-8" with a dash, falls back
                        // to UTF-8.
                        encoding = wr.ContentType.ToLower().Contains("utf8") ? Encoding.UTF8 : wr.ContentType.ToLower().Contains("gb2312") ? Encoding.GetEncoding("GB2312") : Encoding.UTF8;
                        using (StreamReader sr = new StreamReader(strm, encoding))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                    else
                    {
                        using (StreamReader sr = new StreamReader(strm, encoding))
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}

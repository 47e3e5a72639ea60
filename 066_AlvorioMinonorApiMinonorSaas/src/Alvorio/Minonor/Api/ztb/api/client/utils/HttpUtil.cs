/*
 * Sends POST requests with HttpWebRequest and returns the response body decoded as UTF-8 text.
 * doHttp sends the parameter text as a single url-encoded form field named requestStr.
 * doHttp_octet_stream builds a multipart body in memory that holds a file's bytes followed by the
 * same parameter text. Both methods read the Authorization and (Charset) keys from headerMap. For
 * https URLs both change process-wide ServicePointManager settings, which then apply to every
 * later connection in the process.
 */
using Alvorio.Minonor.Api.ztb.api.client.config;
using Alvorio.Minonor.Api.ztb.api.client.exception;
using Alvorio.Minonor.Api.ztb.api.client.token;
using Alvorio.Minonor.Api.ztb.api.client.util;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace Alvorio.Minonor.Api.ztb.api.client.utils
{
    /// <summary>
    /// Holds only static members; callers pass the full URL and the header values, and each call
    /// builds and sends its own request.
    /// </summary>
    public class HttpUtil
    {
        /// <summary>
        /// Post
        /// </summary>
        public const string POST_METHOD = "post";

        /// <summary>
        /// Get
        /// </summary>
        public const string GET_METHOD = "get";

        /// <summary>
        /// Patch
        /// </summary>
        public const string PATCH_METHOD = "patch";

        /// <summary>
        /// Delete
        /// </summary>
        public const string DELETE_METHOD = "delete";


        public const string CONNECT_TIME_OUT = "time connected out";

        public const string PROXY_HOST = "httpclient.proxy.host";

        public const string PROXY_PORT = "httpclient.proxy.port";

        /// <summary>
        /// 返回类型:InputStream
        /// </summary>
        public const int RTN_TYPE_1 = 1; // 返回InputStream;TYPE_INPUTSTREAM

        /// <summary>
        /// Shares the value 1 with RTN_TYPE_1, so either name matches the same return type code.
        /// </summary>
        public const int RTN_TYPE_INPUTSTREAM = 1;

        /// <summary>
        /// 返回类型：String
        /// </summary>
        public const int RTN_TYPE_2 = 2; // 返回String;TYPE_STRING

        public const int RTN_TYPE_STRING = 2;

        /// <summary>
        /// 返回类型：Map,从返回结果的Header中获取相应的参数
        /// </summary>
        public const int RTN_TYPE_3 = 3; // 返回map,从返回结果的Header中获取相应的参数;TYPE_MAP

        public const int RTN_TYPE_MAP = 3;

        public const int RTN_TYPE_MAP_INPUTSTREAM = 31;

        /// <summary>
        /// 返回类型:Map,从返回结果的Header中获取相应的参数，返回最多参数
        /// </summary>
        public const int RTN_TYPE_4 = 4; // 返回map,从返回结果的Header中获取相应的参数,最多参数;TYPE_MAPMORE

        public const int RTN_TYPE_MAPMORE = 4;

        public const string SPLIT_HTTP = "SPLIT_HTTP";

        public const string REQUIRED_FLAG = "REQUIRED_FLAG";

        /// <summary>
        /// 执行http请求
        /// </summary>
        /// <param name="url"> 请求URL</param>
        /// <param name="headerMap">设置header用</param>
        /// <param name="param">请求参数</param>
        /// <returns>返回结果</returns>
        public static string doHttp(String url, Dictionary<string, string> headerMap,
            String param)
        {
            string resultString = "";
            HttpWebRequest req = null;

            if (url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                req = WebRequest.Create(url) as HttpWebRequest;
                // Replaces the process-wide callback, so from now on every TLS handshake in the
                // process uses CheckValidationResult.
                ServicePointManager.ServerCertificateValidationCallback =
                    new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);

                req.ProtocolVersion = HttpVersion.Version11;
                // SecurityProtocol and the ServicePointManager settings below are static, so they
                // affect every connection the process opens afterwards, not only this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // With KeepAlive off, the connection is closed after each response instead of
                // being reused.
                req.KeepAlive = false;

                ServicePointManager.CheckCertificateRevocationList = true;
                ServicePointManager.DefaultConnectionLimit = 100;
                ServicePointManager.Expect100Continue = false;
            }
            else
            {
                req = (HttpWebRequest)WebRequest.Create(url);
            }

            // The method is always POST; the method-name constants above are not consulted.
            req.Method = "POST";

            req.AllowAutoRedirect = true;

            // The limit is 20000 ms (20 seconds); a slower response makes GetResponse throw a
            // WebException.
            req.Timeout = 20000;

            req.ContentType = "application/x-www-form-urlencoded";

            req.UserAgent = ".NET 6";

            req.Accept = "text/html, application/json";

            // Both headerMap lookups use the indexer, so a missing key throws KeyNotFoundException
            // before anything is sent.
            req.Headers.Add("Authorization", headerMap["Authorization"]);

            // The header value is the text "UTF-8 " followed by the caller's value;
            // getMinHeaderMap stores the SSO access token under this key.
            req.Headers.Add("(Charset)", "UTF-8 " + headerMap["(Charset)"]);

            // Example: param {"a":1} becomes requestStr=%7b%22a%22%3a1%7d, so the server receives
            // the whole JSON text as one form field.
            param = "requestStr=" + HttpUtility.UrlEncode(param);
            // After url-encoding the text holds only ASCII characters, so the byte count equals
            // the string length.
            byte[] postData = Encoding.Default.GetBytes(param);

            // ContentLength must be set before GetRequestStream is called, and it must match the
            // number of bytes written.
            req.ContentLength = postData.Length;

            using (Stream newReqStream = req.GetRequestStream())
            {
                newReqStream.Write(postData, 0, postData.Length);
                newReqStream.Close();
            }
            HttpWebResponse result;
            // GetResponse throws a WebException for non-success status codes, so callers get an
            // exception rather than an error body.
            result = (HttpWebResponse)req.GetResponse();
            Stream myResponseStream = result.GetResponseStream();
            // The body is always decoded as UTF-8, whatever charset the response declares.
            using (StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
            {
                resultString = myStreamReader.ReadToEnd();
            }

            return resultString;
        }

        /// <summary>
        /// filepath must name a readable file; the whole file and the parameter text are buffered
        /// in memory before sending.
        /// </summary>
        public static string doHttp_octet_stream(String url, Dictionary<string, string> headerMap, string filepath,
    String param)
        {
            string resultString = "";
            try {
                // Buffering the full body first lets ContentLength be known before the request
                // stream is opened.
                System.IO.MemoryStream reqstream = new System.IO.MemoryStream();

                HttpWebRequest req = null;
                if (url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                {
                    req = WebRequest.Create(url) as HttpWebRequest;

                    req.ProtocolVersion = HttpVersion.Version11;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    req.KeepAlive = false;

                    ServicePointManager.CheckCertificateRevocationList = true;
                    ServicePointManager.DefaultConnectionLimit = 100;
                    ServicePointManager.Expect100Continue = false;
                }
                else
                {
                    req = (HttpWebRequest)WebRequest.Create(url);
                }

                req.Method = "POST";

                req.AllowAutoRedirect = true;

                // The limit is 60000 ms, three times the limit in doHttp.
                req.Timeout = 60000;

                // The boundary is the current tick count in hex, so it differs from one call to
                // the next.
                string boundary = "---------------------------FormBoundary" + DateTime.Now.Ticks.ToString("x");

                // Each delimiter begins with CRLF. Before the first part that CRLF falls in the
                // multipart preamble, and before later parts it ends the previous part's content.
                byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "\r\n");
                byte[] endbytes = System.Text.Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                req.ContentType = "multipart/form-data;boundary=" + boundary;

                req.Headers.Add("Authorization", headerMap["Authorization"]);
                req.Headers.Add("(Charset)", "UTF-8 " + headerMap["(Charset)"]);
                
                // The first part, named requestStr with filename requestStr, carries the raw file
                // bytes and has no Content-Type line.
                string postData = "Content-Disposition:form-data;name=\"requestStr\";filename=\"requestStr\";\r\n\r\n";
                byte[] paraData = System.Text.Encoding.UTF8.GetBytes(postData);

                reqstream.Write(boundarybytes, 0, boundarybytes.Length);
                reqstream.Write(paraData, 0, paraData.Length);

                //循环读取文件内容并写入请求的流中
                byte[] filebuf = new byte[1024 * 1024 * 10];
                int filebufsize;
                using (System.IO.FileStream file = new System.IO.FileStream(filepath, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        // Reads up to 10 MB per pass until Read returns 0, appending each chunk to
                        // the in-memory body.
                        while ((filebufsize = file.Read(filebuf, 0, filebuf.Length)) != 0)
                        {
                            reqstream.Write(filebuf, 0, filebufsize);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This wrapped exception is caught again by the outer catch, so the final
                        // message holds the same prefix twice.
                        throw new Exception("文件加密传输执行出错,请求参数:" + param + ";源文件:" + filepath + ";错误信息:" + ex.ToString());
                    }
                    finally
                    {
                        if (file != null)
                        {
                            file.Close();
                        }
                    }
                }

                //将请求参数写入流
                string paramFormat = "\r\n--" + boundary + "\r\nContent-Disposition:form-data;name=\"{0}\";\r\n\r\n{1}";
                // Example: for boundary B this appends CRLF, --B, CRLF, then
                // Content-Disposition:form-data;name="requestStr";, a blank line and the JSON text
                // as a second part.
                byte[] paramBytes = System.Text.Encoding.UTF8.GetBytes(string.Format(paramFormat, "requestStr", param));
                reqstream.Write(paramBytes, 0, paramBytes.Length);

                reqstream.Write(endbytes, 0, endbytes.Length);

                // The length covers the whole buffered body, including both boundaries and the
                // closing delimiter.
                req.ContentLength = reqstream.Length;

                System.IO.Stream sw = req.GetRequestStream();
                // The writes above left the position at the end, so it is rewound before the bytes
                // are copied out.
                reqstream.Position = 0;
                byte[] tempBuffer = new byte[reqstream.Length];
                reqstream.Read(tempBuffer, 0, tempBuffer.Length);
                reqstream.Close();

                sw.Write(tempBuffer, 0, tempBuffer.Length);

                HttpWebResponse result;
                result = (HttpWebResponse)req.GetResponse();
                Stream myResponseStream = result.GetResponseStream();
                using (StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
                {
                    resultString = myStreamReader.ReadToEnd();
                }
                // The request stream is closed only after the response has been read.
                sw.Close();
                result.Close();

            }
            catch (Exception ex)
            {
                // Every failure, including WebException from the server, becomes a plain Exception
                // whose message holds the parameter text, the file path and the original exception
                // text; no InnerException is set.
                throw new Exception("文件加密传输执行出错,请求参数:" + param + ";源文件:" + filepath + ";错误信息:" + ex.ToString());
            }
            return resultString;
        }

        /// <summary>
        /// certificateValidationCallback对象
        /// </summary>
        /// <param name="o"></param>
        /// <param name="x509Certificate"></param>
        /// <param name="x509Chain"></param>
        /// <param name="sslPolicyErrors"></param>
        /// <returns></returns>
        private static bool CheckValidationResult(System.Object o,
            System.Security.Cryptography.X509Certificates.X509Certificate x509Certificate,
            System.Security.Cryptography.X509Certificates.X509Chain x509Chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            // A certificate is accepted only when there are no policy errors, so any name
            // mismatch, chain error or missing certificate fails the handshake.
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
}

/*
 * Sends HTTP POST requests with HttpWebRequest and returns the response body as a string. The
 * dictionary overloads of postBody put the token and method type into the caller's map, serialize
 * it with JsonUtil.objectToJson, and pass it to the string overload. That overload fixes up the
 * URL with UrlCheck, posts UTF-8 JSON over HTTP/1.0 and reads the reply through HttpRequest.
 * postBodyToken and HttpPost instead post the given string as a form body. Several paths set
 * ServicePointManager values, which apply to the whole process and so affect every later request,
 * not only the current one.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Text;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
    public class HttpClientUtil
    {
        /// <summary>
        /// 发送JSON到URL地址
        /// </summary>
        /// <param name="actionUrl"></param>
        /// <param name="token"></param>
        /// <param name="methodtype"></param>
        /// <param name="sendMap"></param>
        /// <returns></returns>
        public static string postBody(String actionUrl, String token, String methodtype, Dictionary<string, object> sendMap)
        {
            // Adds to the caller's own dictionary, so the map comes back holding methodtype and
            // access_token. Passing the same map to a second call makes Add throw
            // ArgumentException on the duplicate key.
            sendMap.Add("methodtype", methodtype);
            sendMap.Add("access_token", token);
            return postBody(actionUrl, JsonUtil.objectToJson(sendMap));
        }
        /// <summary>
        /// Works like the overload above but without methodtype; only access_token is added to the
        /// map before it is serialized.
        /// </summary>
        public static string postBody(String actionUrl, String token, Dictionary<string, object> sendMap)
        {
            sendMap.Add("access_token", token);
            return postBody(actionUrl, JsonUtil.objectToJson(sendMap));
        }
        /// <summary>
        /// Serializes the map as it is, with no token added, using the default date pattern from
        /// objectToJson.
        /// </summary>
        public static string postBody(String actionUrl, Dictionary<string, object> sendMap)
        {
            return postBody(actionUrl, JsonUtil.objectToJson(sendMap));
        }

        /// <summary>
        /// 返回字符串
        /// </summary>
        /// <param name="actionUrl"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string postBody(string actionUrl, string json)
        {
            // Runs first so that the request is created from a URL that has a scheme; UrlCheck
            // also widens the allowed TLS versions when the URL is https.
            UrlCheck(ref actionUrl);
            // ContentLength must be the byte count, not the string length. For example, a body
            // holding two Chinese characters is 2 chars but 6 UTF-8 bytes.
            Byte[] bytedata = Encoding.UTF8.GetBytes(json);
            HttpWebRequest request = WebRequest.Create(actionUrl) as HttpWebRequest;
            request.Method = "POST";
            // This path uses HTTP/1.0, while postBodyToken switches https calls to HTTP/1.1.
            request.ProtocolVersion = HttpVersion.Version10;
            request.ContentLength = bytedata.Length;
            request.ContentType = "application/json;charset=utf-8";
            // Timeout covers getting the stream and the response, and ReadWriteTimeout covers
            // reads and writes on the streams. Both are 60000 ms, which is 60 seconds.
            request.Timeout = 60000;
            request.ReadWriteTimeout = 60000;
            try
            {
                // The request stream has to be closed before GetResponse is called, and the using
                // block makes sure of that.
                using (Stream requestStream = request.GetRequestStream())
                {
                    requestStream.Write(bytedata, 0, bytedata.Length);
                }
                // A non-success status code makes GetResponse throw WebException, so the method
                // exits through the catch below instead of returning a body.
                return HttpRequest(request);
            }
            catch (WebException We)
            {
                throw We;
            }
        }

        /// <summary>
        /// 返回字符串
        /// </summary>
        /// <param name="actionUrl"></param>
        /// <param name="json"></param>
        /// <returns></returns>
        public static string postBodyToken(string actionUrl, string json)
        {
            // Stays empty only when the reply body itself is empty, because failures throw instead
            // of returning this value.
            string responseContent = "";

            HttpWebRequest heepwebrequest = WebRequest.Create(actionUrl) as HttpWebRequest;
            // This scheme check ignores case, so upper-case HTTPS URLs also take this branch;
            // plain http keeps the current process-wide settings.
            if (actionUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                heepwebrequest.ProtocolVersion = HttpVersion.Version11;
                // Sets TLS 1.2 alone for the whole process, replacing any wider set chosen earlier
                // by UrlCheck.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                // With KeepAlive false, the connection is closed after this request instead of
                // being kept in the pool.
                heepwebrequest.KeepAlive = false;
                ServicePointManager.CheckCertificateRevocationList = false;
                ServicePointManager.DefaultConnectionLimit = 100;
                ServicePointManager.Expect100Continue = true;
            }
            heepwebrequest.Method = "POST";
            // Redirects are followed automatically, so the body read below can come from the
            // redirect target.
            heepwebrequest.AllowAutoRedirect = true;
            heepwebrequest.Timeout = 60000;
            // The content type is form-encoded, while the body is the json argument written byte
            // for byte with no encoding applied.
            heepwebrequest.ContentType = "application/x-www-form-urlencoded";
            heepwebrequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 5.2; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
            heepwebrequest.Accept = "*/*";
            byte[] btBodys = Encoding.UTF8.GetBytes(json);
            heepwebrequest.ContentLength = btBodys.Length;
            using (Stream stream = heepwebrequest.GetRequestStream())
            {
                stream.Write(btBodys, 0, btBodys.Length);
                stream.Close();
            }

            // GetResponse throws WebException for error status codes, so only successful replies
            // reach the reading code.
            HttpWebResponse httpwebresponse = (HttpWebResponse)heepwebrequest.GetResponse();
            Stream getstream = httpwebresponse.GetResponseStream();
            // Decodes the reply as UTF-8 whatever charset the server declares.
            using (StreamReader streamreader = new StreamReader(getstream, Encoding.UTF8))
            {
                responseContent = streamreader.ReadToEnd();
            }
            getstream.Close();

            return responseContent;
        }

        /// <summary>
        /// Reads the response for postBody using StreamReader's default encoding, which is UTF-8
        /// with byte-order-mark detection.
        /// </summary>
        private static string HttpRequest(WebRequest request)
        {
            HttpWebResponse response = request.GetResponse() as HttpWebResponse;
            // The as cast gives null when the response is not an HttpWebResponse, and null is then
            // returned instead of a string.
            if (response == null)
                return null;
            string responseStr = string.Empty;
            using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
            {
                responseStr = streamReader.ReadToEnd();
            }
            return responseStr;
        }

        /// <summary>
        /// Takes the URL by ref so that the caller's variable receives the prefixed value.
        /// </summary>
        private static void UrlCheck(ref string url)
        {

            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                url = "http://" + url;

            if (url.StartsWith("https://"))
            {
                // Allows TLS 1.0, 1.1 and 1.2 for the whole process before the request is created.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }

        }



        /// <summary>
        /// HttpPost请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postString"></param>
        /// <returns></returns>
        public static string HttpPost(string url, string postString)
        {
            // Forces TLS 1.2 for the whole process on every call, whatever the scheme, and raises
            // the per-host connection limit to 100.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            ServicePointManager.DefaultConnectionLimit = 100;
            ServicePointManager.Expect100Continue = true;
            WebRequest webRequest = WebRequest.Create(url);
            webRequest.Method = "POST";
            byte[] byteData = Encoding.UTF8.GetBytes(postString);
            webRequest.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the UTF-8 byte count of postString, which is larger than its
            // character count when the text is non-ASCII.
            webRequest.ContentLength = byteData.Length;
            Stream myRequestStream = webRequest.GetRequestStream();
            myRequestStream.Write(byteData, 0, byteData.Length);
            myRequestStream.Close();
            // Error status codes make GetResponse throw WebException, which is passed on to the
            // caller.
            WebResponse webResponse = webRequest.GetResponse();
            // Once the body has been sent, the request stream variable is reused to hold the
            // response stream.
            myRequestStream = webResponse.GetResponseStream();
            // A StreamReader with no encoding argument decodes as UTF-8 and detects a byte-order
            // mark if one is present.
            StreamReader reader = new StreamReader(myRequestStream);
            String responseString = reader.ReadToEnd();
            reader.Close();
            myRequestStream.Close();
            webResponse.Close();
            return responseString;
        }
    }
}

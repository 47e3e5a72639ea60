/*
 * Synchronous HTTP client over HttpWebRequest that sends POST and GET calls, times them, logs each
 * exchange and returns the reply body as text or deserialized into a type. The Request overloads
 * turn a string, a dictionary or an object into a body or query string according to the
 * ReqParamType fixed at construction, then funnel into the string Request, which dispatches to
 * Post or Get. Both verbs normalize the URL with UrlCheck, add caller headers, read the reply
 * through HttpRequest and log through the shared LogHelper. Typed overloads deserialize the reply
 * with the SerializeType given at construction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Alvorio.WebRequestClient.Extensions;
using Newtonsoft.Json;


namespace Alvorio.WebRequestClient
{
    public class HttpClient
    {
        /// <summary>
        /// One LogHelper is shared by every HttpClient instance.
        /// </summary>
        private static readonly LogHelper _logHelper = new LogHelper();
        /// <summary>
        /// Computed once per process from the clock ticks in hex and shared by all instances, so
        /// the multipart body built by ToFormDataString and the Content-Type header set in Post
        /// carry the same boundary.
        /// </summary>
        private static readonly string _boundary = "----" + DateTime.Now.Ticks.ToString("x");

        /// <summary>
        /// Fixed for the instance's lifetime. _reqParamType picks the POST body encoding and
        /// Content-Type, and _serializeType picks how replies are deserialized and how Raw bodies
        /// are serialized.
        /// </summary>
        private readonly ReqParamType _reqParamType;
        private readonly SerializeType _serializeType;


        public HttpClient(ReqParamType reqParamType, SerializeType serializeType)
        {
            _reqParamType = reqParamType;
            _serializeType = serializeType;
        }

        /// <summary>
        /// Replies are read as JSON.
        /// </summary>
        public HttpClient(ReqParamType reqParamType) : this(reqParamType, SerializeType.Json)
        {
        }

        public string Request(ReqMethodType method, string url, string param, Dictionary<string, string> headers = null)
        {
            // An empty or null url is rejected before any request is built.
            if (string.IsNullOrEmpty(url)) throw new ArgumentNullException("未设置请求地址url");
            
            // ReqMethodType gives Post and POST the same value, so ToString may return either
            // name; upper-casing maps both to "POST", and the same holds for GET.
            switch (method.ToString().ToUpper())
            {
                case "POST":
                    return Post(url, param, headers);
                case "GET":
                    return Get(url, param, headers);
                default:
                    throw new EntryPointNotFoundException("method:" + method);
            }
        }

        /// <summary>
        /// Returns the reply body deserialized into T with _serializeType.
        /// </summary>
        public T Request<T>(ReqMethodType method, string url, string param, Dictionary<string, string> headers = null) where T : class
        {
            return Request(method, url, param, headers).DeserializeObject<T>(_serializeType);
        }

        public string Request(ReqMethodType method, string url, Dictionary<string, string> param, Dictionary<string, string> headers = null)
        {
            string paramJson;
            // Only POST uses _reqParamType; every other method sends the pairs as a URL-encoded
            // query string.
            if (method == ReqMethodType.Post)
            {
                switch (_reqParamType)
                {
                    case ReqParamType.Json:
                        paramJson = JsonConvert.SerializeObject(param);
                        break;
                    case ReqParamType.Form:
                        paramJson = param.ToKeyValueUrlEncodeString();
                        break;
                    case ReqParamType.FormData:
                        // The FormData body is built with the same _boundary that Post puts in the
                        // multipart Content-Type header.
                        paramJson = param.ToFormDataString(_boundary);
                        break;
                    case ReqParamType.Raw:
                        // Raw serializes the whole dictionary with _serializeType, the same
                        // setting replies are read with.
                        paramJson = param.SerializeObject(_serializeType);
                        break;
                    default:
                        throw new Exception("未知的数据提交方式");
                }
            }
            else
            {
                paramJson = param.ToKeyValueUrlEncodeString();
            }
            return Request(method, url, paramJson, headers);
        }

        public T Request<T>(ReqMethodType method, string url, Dictionary<string, string> param, Dictionary<string, string> headers = null) where T : class
        {
            return Request(method, url, param, headers).DeserializeObject<T>(_serializeType);
        }

        /// <summary>
        /// Object counterpart of the dictionary overload. The non-JSON encodings first flatten the
        /// object with ToDictionary, so only public properties of the declared type T are sent, and
        /// null properties go out as "null".
        /// </summary>
        public string Request<T>(ReqMethodType method, string url, T param, Dictionary<string, string> headers = null) where T : class
        {
            string paramJson;
            if (method == ReqMethodType.Post)
            {
                switch (_reqParamType)
                {
                    case ReqParamType.Json:
                        // JSON keeps the object's own shape, including nesting, unlike the
                        // flattened encodings below.
                        paramJson = JsonConvert.SerializeObject(param);
                        break;
                    case ReqParamType.Form:
                        paramJson = param.ToDictionary().ToKeyValueUrlEncodeString();
                        break;
                    case ReqParamType.FormData:
                        paramJson = param.ToDictionary().ToFormDataString(_boundary);
                        break;
                    case ReqParamType.Raw:
                        paramJson = param.SerializeObject(_serializeType);
                        break;
                    default:
                        throw new Exception("未知的数据提交方式");
                }
            }
            else
            {
                paramJson = param.ToDictionary().ToKeyValueUrlEncodeString();
            }
            return Request(method, url, paramJson, headers);
        }

        /// <summary>
        /// T is the reply type and TU the parameter type; the call to Request&lt;TU&gt; resolves to
        /// the object overload above.
        /// </summary>
        public T Request<T, TU>(ReqMethodType method, string url, TU param, Dictionary<string, string> headers = null)
            where T : class
            where TU : class
        {
            return Request<TU>(method, url, param, headers).DeserializeObject<T>(_serializeType);
        }


        #region post get

        /// <summary>
        /// POST方式提交资料
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string Post(string url, string param, Dictionary<string, string> headers = null)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start(); //  开始监视代码运行时间
            UrlCheck(ref url);

            // param must not be null here, since Encoding.GetBytes throws on null.
            byte[] data = Encoding.UTF8.GetBytes(param);

            var request = WebRequest.Create(url) as HttpWebRequest;
            Debug.Assert(request != null, "request == null");
            request.Method = "POST";
            request.ProtocolVersion = HttpVersion.Version10;
            // ContentLength counts UTF-8 bytes, not characters: a body of "名" is one character but
            // three bytes.
            request.ContentLength = data.Length;
            request.UserAgent = "Alvorio.WebRequestClient";
            // Together with HTTP/1.0, turning keep-alive off makes each call use its own
            // connection; the timeout of 30000 ms covers waiting for the response.
            request.KeepAlive = false;
            request.ProtocolVersion = HttpVersion.Version10;
            request.Timeout = 30000;           

            // Exactly one of these matches for each of the four defined ReqParamType values, and
            // the multipart header carries the shared _boundary.
            if (_reqParamType == ReqParamType.Json)
                request.ContentType = "application/json";
            if (_reqParamType == ReqParamType.Form)
                request.ContentType = "application/x-www-form-urlencoded";
            if (_reqParamType == ReqParamType.FormData)                
                request.ContentType = $"multipart/form-data; boundary={_boundary}";
            if (_reqParamType == ReqParamType.Raw)
                request.ContentType = "text/plain";

            if (headers != null && headers.Count > 0)
            {
                foreach (var keyValuePair in headers)
                {
                    // Headers.Add throws ArgumentException for headers that HttpWebRequest manages
                    // itself, such as Content-Type or User-Agent, so those cannot be passed in
                    // headers.
                    request.Headers.Add(keyValuePair.Key, keyValuePair.Value);
                }
            }

            try
            {
                // The body must be fully written and the stream closed before HttpRequest asks for
                // the response.
                using (var streamWriter = request.GetRequestStream())
                {
                    streamWriter.Write(data, 0, data.Length);                    
                }

                // HttpRequest returns the body of error replies as well and throws when no
                // response arrived at all, so the success log below also covers HTTP error
                // statuses.
                var strResult = HttpRequest(request);
                stopwatch.Stop(); //  停止监视
                // headers may be null here, because ToKeyValueString returns an empty string for
                // it.
                _logHelper.WriteLogWithSpendTime(url, param, strResult, stopwatch.Elapsed.TotalSeconds, headers.ToKeyValueString());
                return strResult;
            }
            catch (WebException ex)
            {
                stopwatch.Stop(); //  停止监视
                _logHelper.WriteLogWithSpendTime(url, param, stopwatch.Elapsed.TotalSeconds, ex, headers.ToKeyValueString());
                throw ex;
            }
        }

        /// <summary>
        /// GET方式提交资料
        /// </summary>
        /// <param name="url"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string Get(string url, string param, Dictionary<string, string> headers = null)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start(); //  开始监视代码运行时间
            UrlCheck(ref url);

            if (!string.IsNullOrEmpty(param))
            {
                if (!param.StartsWith("?"))
                    url = url + "?" + param;
                else url = url + param;
            }

            try
            {
                // Creating the request inside the try means a URL that WebRequest.Create rejects
                // is also logged before the exception propagates.
                var request = WebRequest.Create(url) as HttpWebRequest;
                Debug.Assert(request != null, "request == null");
                request.Method = "GET";
                request.ProtocolVersion = HttpVersion.Version10;
                request.UserAgent = "Alvorio.WebRequestClient";
                request.Timeout = 30000;

                if (headers != null && headers.Count > 0)
                {
                    foreach (var keyValuePair in headers)
                    {
                        request.Headers.Add(keyValuePair.Key, keyValuePair.Value);
                    }
                }

                var strResult = HttpRequest(request);
                stopwatch.Stop(); //  停止监视
                _logHelper.WriteLogWithSpendTime(url, param, strResult, stopwatch.Elapsed.TotalSeconds, headers.ToKeyValueString());
                return strResult;
            }
            catch (Exception ex)
            {
                stopwatch.Stop(); //  停止监视
                _logHelper.WriteLogWithSpendTime(url, param, stopwatch.Elapsed.TotalSeconds, ex, headers.ToKeyValueString());
                throw ex;
            }
        }

        #endregion

        #region utils

        /// <summary>
        /// 发起HTTP请求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private static string HttpRequest(WebRequest request)
        {
            HttpWebResponse response = null;
            try
            {
                // GetResponse throws WebException for HTTP error statuses as well as for transport
                // failures.
                response = request.GetResponse() as HttpWebResponse;
            }
            catch (WebException ex)
            {
                // An error status still carries a response, whose body is read below. With no
                // response at all, the exception propagates to Post or Get.
                response = ex.Response as HttpWebResponse;
                if (response == null) throw;
            }
            // Null occurs only when the response is not an HttpWebResponse; in that case
            // StrictJson is skipped.
            if (response == null)
            {
                return null;
            }
            var responseContent = string.Empty;
            // StreamReader decodes as UTF-8 by default, detecting a byte order mark, whatever
            // charset the response declares.
            using (var responseStream = new StreamReader(response.GetResponseStream()))
            {
                responseContent = responseStream.ReadToEnd();
            }
            // Every reply body passes through StrictJson, which returns bodies that are not JSON
            // unchanged.
            return responseContent.StrictJson();
        }

        /// <summary>
        /// 检查url
        /// </summary>
        /// <param name="url"></param>
        private static void UrlCheck(ref string url)
        {
            if (!url.StartsWith("http://") && !url.StartsWith("https://"))
                url = "http://" + url;
            if (url.StartsWith("https://"))
            {
                // ServicePointManager.SecurityProtocol is global, so after the first HTTPS call,
                // every later connection made by any code in the process offers only TLS 1.0
                // through 1.2.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 |
                                                       SecurityProtocolType.Tls12;
            }
        }

        #endregion
    }
}

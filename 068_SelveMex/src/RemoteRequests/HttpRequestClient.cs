/*
 * Builds and sends one HTTP request from URL, verb, content type and body values held in fields,
 * and returns the response body as text. The constructors fill every field through the setters,
 * defaulting to an empty URL, GET, JSON content type and empty body, and the setters can change
 * any of them before a send. Send and SendRequest read the fields only at call time, so one
 * instance can be re-aimed and reused.
 */
using System;
using System.Data;

namespace RemoteRequests
{
    internal class HttpRequestClient
    {
        private String requestUrl;

        private SelveMex.selvemex.utils.HttpVerb requestVerb;

        private String requestContentType;

        private String requestBody;

        /// <summary>
        /// Leaves the URL empty, so a usable URL must be set with SetUrl before sending.
        /// </summary>
        public HttpRequestClient()
        {
            SetUrl("");
            SetVerb(SelveMex.selvemex.utils.HttpVerb.GET);
            SetContentType("application/json");
            SetBody("");
        }

        public HttpRequestClient(string serverUrl)
        {
            SetUrl(serverUrl);
            SetVerb(SelveMex.selvemex.utils.HttpVerb.GET);
            SetContentType("application/json");
            SetBody("");
        }

        public HttpRequestClient(string serverUrl, SelveMex.selvemex.utils.HttpVerb currentMethod)
        {
            SetUrl(serverUrl);
            SetVerb(currentMethod);
            SetContentType("application/json");
            SetBody("");
        }

        public HttpRequestClient(string serverUrl, SelveMex.selvemex.utils.HttpVerb currentMethod, string postStr)
        {
            SetUrl(serverUrl);
            SetVerb(currentMethod);
            SetContentType("application/json");
            SetBody(postStr);
        }

        public String GetUrl()
        {
            return requestUrl;
        }

        public void SetUrl(String serverUrl)
        {
            requestUrl = serverUrl;
        }

        public SelveMex.selvemex.utils.HttpVerb GetVerb()
        {
            return requestVerb;
        }

        public void SetVerb(SelveMex.selvemex.utils.HttpVerb currentMethod)
        {
            requestVerb = currentMethod;
        }

        public string GetContentType()
        {
            return requestContentType;
        }

        public void SetContentType(string contentType)
        {
            requestContentType = contentType;
        }

        public string GetBody()
        {
            return requestBody;
        }

        public void SetBody(string postStr)
        {
            requestBody = postStr;
        }

        public string Send()
        {
            return SendRequest("");
        }

        public String SendRequest(string serverUrlSuffix)
        {
            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(GetUrl()+serverUrlSuffix);
            request.Method = GetVerb().ToString();
            // Zero is the length for requests that carry no body; it is replaced below only when
            // bytes are written.
            request.ContentLength = 0;
            request.ContentType = GetContentType();
            // Timeout is in milliseconds, so 60000 allows 60 seconds.
            request.Timeout = 60000;
            request.Headers.Set("AlvorioToken", "EZP-plus v2.0");

            // Only POST and PUT with a non-empty body write to the request stream; a GET with a
            // body set still sends nothing.
            if (!String.IsNullOrEmpty(GetBody()) && GetVerb() == SelveMex.selvemex.utils.HttpVerb.POST)
            {
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                byte[] bts = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(GetBody());
                // Length is counted in UTF-8 bytes, not characters: a body of "é" is one character
                // but two bytes, so ContentLength becomes 2.
                request.ContentLength = bts.Length;

                using (System.IO.Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bts, 0, bts.Length);
                }
            }
            if (!String.IsNullOrEmpty(GetBody()) && GetVerb() == SelveMex.selvemex.utils.HttpVerb.PUT)
            {
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                byte[] bts = System.Text.Encoding.GetEncoding("UTF-8").GetBytes(GetBody());
                request.ContentLength = bts.Length;

                using (System.IO.Stream reqStream = request.GetRequestStream())
                {
                    reqStream.Write(bts, 0, bts.Length);
                }
            }

            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
            {
                string responseValue = string.Empty;
                // GetResponse already throws WebException for error statuses, so this check turns
                // other non-200 codes, such as 201 or 204, into an ApplicationException.
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    string message = String.Format("Error't. Receive the HTTP status code : {0}.", response.StatusCode);
                    throw new ApplicationException(message);
                }
                // get response stream  
                using (System.IO.Stream receiveStream = response.GetResponseStream())
                {
                    // A null stream yields the empty string set above rather than an exception.
                    if (receiveStream != null)
                    {
                        System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                        System.IO.StreamReader readerOfStream = new System.IO.StreamReader(receiveStream, encoding);
                        responseValue = readerOfStream.ReadToEnd();
                        receiveStream.Dispose();
                        readerOfStream.Dispose();
                    }
                }
                return responseValue;
            }

        }
    }
}

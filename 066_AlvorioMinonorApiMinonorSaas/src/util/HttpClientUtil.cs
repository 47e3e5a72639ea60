/*
 * Sends JSON bodies by HTTP POST and returns the response body as a string. The dictionary
 * overloads add their extra fields, serialize the map with JsonUtil.objectToJson and hand it to
 * postBody(string, string), which normalizes the URL and reads the reply through readResponse.
 * postBodyToken is a separate path with its own headers and timeout. Both paths change
 * ServicePointManager settings, which are process-wide, so whichever ran last decides the TLS
 * versions used by every later request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Alvorio.Minonor.Api.ztb.api.client.util;
using Newtonsoft.Json;

namespace Alvorio.Minonor.Api.MinonorSaas.util
{
	public class HttpClientUtil
	{
		public static string postBody(string actionUrl, string token, string methodtype, Dictionary<string, object> sendMap)
		{
			// Adds to the caller's dictionary in place; Dictionary.Add throws ArgumentException if
			// "method" or "token" is already present, so the same map cannot be sent twice.
			sendMap.Add("method", methodtype);
			sendMap.Add("token", token);
			return postBody(actionUrl, JsonUtil.objectToJson(sendMap));
		}

		public static string postBody(string actionUrl, string token, Dictionary<string, object> sendMap)
		{
			sendMap.Add("token", token);
			return postBody(actionUrl, JsonUtil.objectToJson(sendMap));
		}

		public static string postBody(string actionUrl, Dictionary<string, object> sendMap)
		{
			return postBody(actionUrl, JsonUtil.objectToJson(sendMap));
		}

		public static string postBody(string actionUrl, string json)
		{
			normalizeUrl(ref actionUrl);
			byte[] bytes = Encoding.UTF8.GetBytes(json);
			HttpWebRequest httpWebRequest = WebRequest.Create(actionUrl) as HttpWebRequest;
			httpWebRequest.Method = "POST";
			// Sends as HTTP/1.0, with a 60-second limit both for getting a connection and for
			// reading or writing the streams.
			httpWebRequest.ProtocolVersion = HttpVersion.Version10;
			httpWebRequest.ContentLength = bytes.Length;
			httpWebRequest.ContentType = "application/json";
			httpWebRequest.Timeout = 60000;
			httpWebRequest.ReadWriteTimeout = 60000;
			try
			{
				using (Stream stream = httpWebRequest.GetRequestStream())
				{
					stream.Write(bytes, 0, bytes.Length);
				}
				return readResponse(httpWebRequest);
			}
			catch (WebException ex)
			{
				throw ex;
			}
		}

		public static string postBodyToken(string actionUrl, string json)
		{
			string result = "";
			HttpWebRequest httpWebRequest = WebRequest.Create(actionUrl) as HttpWebRequest;
			// The scheme check here ignores case, and the URL is not normalized as it is in
			// postBody, so it must already carry its scheme.
			if (actionUrl.StartsWith("https", StringComparison.OrdinalIgnoreCase))
			{
				httpWebRequest.ProtocolVersion = HttpVersion.Version11;
				// Replaces the process-wide protocol set with TLS 1.2 alone, overriding any wider
				// set left by normalizeUrl.
				ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
				httpWebRequest.KeepAlive = false;
				ServicePointManager.CheckCertificateRevocationList = false;
				ServicePointManager.DefaultConnectionLimit = 100;
				ServicePointManager.Expect100Continue = true;
			}
			httpWebRequest.Method = "POST";
			httpWebRequest.AllowAutoRedirect = true;
			httpWebRequest.Timeout = 20000;
			httpWebRequest.ContentType = "application/json;charset=UTF-8";
			httpWebRequest.UserAgent = "DoPost";
			httpWebRequest.Accept = "text/html, application/xhtml+xml, */*";
			byte[] bytes = Encoding.UTF8.GetBytes(json);
			httpWebRequest.ContentLength = bytes.Length;
			using (Stream stream = httpWebRequest.GetRequestStream())
			{
				stream.Write(bytes, 0, bytes.Length);
				stream.Close();
			}
			// A non-success status makes GetResponse throw WebException, which propagates to the
			// caller.
			HttpWebResponse obj = (HttpWebResponse)httpWebRequest.GetResponse();
			Stream responseStream = obj.GetResponseStream();
			using (StreamReader streamReader = new StreamReader(responseStream, Encoding.UTF8))
			{
				result = streamReader.ReadToEnd();
			}
			responseStream.Close();
			return result;
		}

		private static string readResponse(WebRequest request)
		{
			HttpWebResponse httpWebResponse = request.GetResponse() as HttpWebResponse;
			if (httpWebResponse == null)
			{
				return null;
			}
			string result = string.Empty;
			// StreamReader without an explicit encoding reads UTF-8 unless a byte-order mark says
			// otherwise.
			using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream()))
			{
				result = streamReader.ReadToEnd();
			}
			return result;
		}

		private static void normalizeUrl(ref string url)
		{
			if (!url.StartsWith("http://") && !url.StartsWith("https://"))
			{
				url = "http://" + url;
			}
			if (url.StartsWith("https://"))
			{
				ServicePointManager.SecurityProtocol = (SecurityProtocolType.Tls12 | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls);
			}
		}
	}
}

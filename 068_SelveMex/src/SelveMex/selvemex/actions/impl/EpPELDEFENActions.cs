/*
 * Calls a remote seal service over HTTP to fetch seal images and obtain signature data, and
 * verifies a signed QR payload locally through SelveMexApi. The constructor reads the endpoint
 * URL, system id and key from appSettings. Each remote call builds a parameter map and signs it:
 * keys are sorted ordinally, each key is concatenated with its value, SYSKEY is prefixed, and the
 * lowercase hex MD5 is taken. It then adds sign and sysPID, sends the map both as query string and
 * as JSON body, and throws unless returnCode is "0". Failures are logged with the query string
 * stripped and any pin masked.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelveMex.selvemex.api;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.utils;

namespace SelveMex.selvemex.actions.impl
{
    public class EpPELDEFENActions : BaseActions
    {
        /// <summary>
        /// All three are read once in the constructor and never changed. SYSKEY only enters the MD5
        /// input and is never put in the sent map.
        /// </summary>
        private readonly string PELDEFEN_URL;
        private readonly string SYSPID;
        private readonly string SYSKEY;

        public override void init(Dictionary<string, object> actionContext)
        {
        }

        public EpPELDEFENActions()
        {
            PELDEFEN_URL = ConfigurationManager.AppSettings["peldefen.url"];
            SYSPID = ConfigurationManager.AppSettings["SYSPID"];
            SYSKEY = ConfigurationManager.AppSettings["SYSKEY"];
        }

        /// <summary>
        /// 获取印章图片base64
        /// </summary>
        /// <returns></returns>
        public BaseResp getSealImg(BaseReq basereq)
        {
            // The request must be a JSON object of strings containing userdn; a missing key throws
            // KeyNotFoundException before any HTTP call.
            Dictionary<string, string> request = JsonConvert.DeserializeObject<Dictionary<string, string>>(basereq.request.ToString());
            Dictionary<string, object> allMap = new Dictionary<string, object>();
            allMap["userdn"] = request["userdn"];
            allMap["cacert"] = "ALL";
            allMap["certdn"] = "SCZWZWSM";
            allMap["certtime"] = GetCurrentTimeMillis();
            allMap["reqid"] = Guid.NewGuid().ToString();
            // The signature is computed before sign and sysPID are added, so those two fields are
            // left out of it, while the five fields above are covered.
            string sign = SYSKEY + getWXQSignature(allMap);
            allMap["sign"] = MD5Encode(sign);
            allMap["sysPID"] = SYSPID;
            // The same fields travel both in the query string and as the JSON body.
            string url = this.PELDEFEN_URL + "/rest/seal/getPic?"+ convertMapToQueryString(allMap);
            string response = Post(JsonConvert.SerializeObject(allMap), url);
            if (string.IsNullOrEmpty(response))
            {
                LogRequestError(url, allMap, null);
                throw new Exception("请求数科服务器失败!");
            }
            JObject jr = JObject.Parse(response);
            // returnCode is compared as text, so a numeric 0 and the string "0" both pass. Any
            // other value, or its absence, throws with errCode in the message.
            if (!"0".Equals(Convert.ToString(jr["returnCode"])))
            {
                LogRequestError(url, allMap, response);
                throw new Exception("请求数科数据失败,返回码:" + Convert.ToString(jr["errCode"]));
            }
            List<Dictionary<string, string>> result = new List<Dictionary<string, string>>();
            JObject pics = (JObject)jr["resultObj"];
            string pic = Convert.ToString(pics["certPic"]);
            // Up to two seals are returned, one for each non-empty certPic or certPic2. Both share
            // the single confirmSeqNo, and an empty list still counts as success.
            if (!string.IsNullOrEmpty(pic))
            {
                Dictionary<string, string> item1 = new Dictionary<string, string>();
                item1["certDN"] = Convert.ToString(pics["certDN"]);
                item1["certPic"] = pic;
                item1["confirmSeqNo"] = Convert.ToString(pics["confirmSeqNo"]);
                result.Add(item1);
            }
            string pic2 = Convert.ToString(pics["certPic2"]);
            if (!string.IsNullOrEmpty(pic2))
            {
                Dictionary<string, string> item2 = new Dictionary<string, string>();
                item2["certDN"] = Convert.ToString(pics["certDN2"]);
                item2["certPic"] = pic2;
                item2["confirmSeqNo"] = Convert.ToString(pics["confirmSeqNo"]);
                result.Add(item2);
            }
            return success(result);
        }

        /// <summary>
        /// 验证pin码
        /// </summary>
        /// <returns></returns>
        public BaseResp checkpin(BaseReq basereq)
        {
            // reqSign throws on every failure, so resultObj here comes from a successful response.
            // The added status field is the only difference from getSignData.
            JObject jr = (JObject)reqSign(basereq)["resultObj"];
            Dictionary<string, string> result = new Dictionary<string, string>();
            result["signData"] = Convert.ToString(jr["signData"]);
            result["confirmSeqNo"] = Convert.ToString(jr["confirmSeqNo"]);
            result["status"] = "完成";
            return success(JsonConvert.SerializeObject(result));
        }

        /// <summary>
        /// 获取签名数据
        /// </summary>
        /// <returns></returns>
        public BaseResp getSignData(BaseReq basereq)
        {
            JObject jr = (JObject)reqSign(basereq)["resultObj"];
            Dictionary<string, string> result = new Dictionary<string, string>();
            result["signData"] = Convert.ToString(jr["signData"]);
            result["confirmSeqNo"] = Convert.ToString(jr["confirmSeqNo"]);
            return success(JsonConvert.SerializeObject(result));
        }

        /// <summary>
        /// 验证方正签章微信转签信息
        /// </summary>
        /// <returns></returns>
        public BaseResp verifySign(BaseReq basereq)
        {
            QRInfo info = JsonConvert.DeserializeObject<QRInfo>(basereq.request.ToString());
            // Only the first signature object is checked; its org and signed values are verified
            // with the certificate's signaturecert.
            string org = info.signatureobjects[0].org;
            string signCert = info.certobject.signaturecert;
            string signed = info.signatureobjects[0].signed;
            return BaseResp.returnSuccess(SelveMexApi.verifySign(org, signCert, signed));
        }

        /// <summary>
        /// Shared by checkpin and getSignData. It builds and signs the sign request, posts it, and
        /// returns the parsed response only when returnCode is "0"; otherwise it throws with
        /// errCode as the message.
        /// </summary>
        private JObject reqSign(BaseReq basereq)
        {
            Dictionary<string, string> request = JsonConvert.DeserializeObject<Dictionary<string, string>>(basereq.request.ToString());
            Dictionary<string, object> allMap = new Dictionary<string, object>();
            allMap["userdn"] = request["userdn"];
            allMap["cacert"] = "ALL";
            allMap["hashalgo"] = request["hashalgo"];
            allMap["ver"] = "0";
            allMap["signtype"] = "signtype";
            string pin;
            // A pin is sent only when present and non-empty. With pinAlgo "1" it is passed as
            // given; any other value, or no pinAlgo, sends its MD5 hex. Because it is added before
            // signing, the pin is covered by the signature.
            if (request.TryGetValue("pin", out pin) && !string.IsNullOrEmpty(pin))
            {
                string pinAlgo;
                if (request.TryGetValue("pinAlgo", out pinAlgo) && "1".Equals(pinAlgo))
                {
                    allMap["pin"] = pin;
                }
                else
                {
                    allMap["pin"] = MD5Encode(pin);
                }               
            }
            allMap["certdn"] = "SCZWZWSM";
            allMap["certtime"] = GetCurrentTimeMillis();
            allMap["reqid"] = Guid.NewGuid().ToString();
            string sign = SYSKEY + getWXQSignature(allMap);
            allMap["sign"] = MD5Encode(sign);
            allMap["sysPID"] = SYSPID;
            string url = this.PELDEFEN_URL + "/rest/seal/sign?" + convertMapToQueryString(allMap);
            string response = Post(JsonConvert.SerializeObject(allMap), url);
            if (string.IsNullOrEmpty(response))
            {
                LogRequestError(url, allMap, null);
                throw new Exception("请求数科服务器失败!");
            }
            JObject jr = JObject.Parse(response);
            if (!"0".Equals(Convert.ToString(jr["returnCode"])))
            {
                LogRequestError(url, allMap, response);
                throw new Exception(Convert.ToString(jr["errCode"]));
            }
            return jr;
        }

        /// <summary>
        /// Sorting with StringComparer.Ordinal makes the order independent of culture; {userdn: u,
        /// cacert: ALL} gives "cacertALLuserdnu". Values use their default ToString, so certtime
        /// appears as plain digits.
        /// </summary>
        private static string getWXQSignature(Dictionary<string, object> allMap)
        {
            List<string> keys = new List<string>(allMap.Keys);
            keys.Sort(StringComparer.Ordinal);
            StringBuilder sb = new StringBuilder();
            foreach (string s in keys)
            {
                sb.Append(s).Append(allMap[s]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Keys and values are appended as they stand, with pairs joined by &amp; and nothing
        /// before the first pair.
        /// </summary>
        public string convertMapToQueryString(Dictionary<string, object> map)
        {
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> item in map)
            {
                if (builder.Length > 0)
                {
                    builder.Append("&");
                }
                builder.Append(item.Key).Append("=").Append(item.Value);
            }
            return builder.ToString();
        }

        private static long GetCurrentTimeMillis()
        {
            // Milliseconds since the Unix epoch in UTC, truncated toward zero by the cast.
            return (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes and returns 32 lowercase hex characters, two per hash byte.
        /// </summary>
        private static string MD5Encode(string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            byte[] hash;
            using (var md5 = MD5.Create())
            {
                hash = md5.ComputeHash(bytes);
            }
            var builder = new StringBuilder(hash.Length * 2);
            foreach (byte index in hash)
                builder.Append(index.ToString("x2"));
            return builder.ToString();
        }

        /// <summary>
        /// POSTs the JSON body through RESTHelper and returns the response text; callers treat a
        /// null or empty result as a server failure.
        /// </summary>
        private static string Post(string request, string url)
        {
            RESTHelper helper = new RESTHelper()
            {
                EndPoint = url,
                Method = HttpVerb.POST,
                PostData = request
            };
            return helper.MakeRequest();
        }

        private static void LogRequestError(string url, Dictionary<string, object> request, string response)
        {
            // Masking is done on a copy so the caller's map is not altered.
            Dictionary<string, object> loggedRequest = request != null ? new Dictionary<string, object>(request) : null;
            if (loggedRequest != null && loggedRequest.ContainsKey("pin"))
            {
                loggedRequest["pin"] = "******";
            }
            // The query string is dropped because it repeats every field, including pin and sign;
            // a url without '?' is logged whole.
            int queryStart = url == null ? -1 : url.IndexOf('?');
            SelveMexApi.WriteLog(SelveMexApi.LogLevel.Error, "RequestURL:" + (queryStart >= 0 ? url.Substring(0, queryStart) : url));
            SelveMexApi.WriteLog(SelveMexApi.LogLevel.Error, "RequestBody:" + JsonConvert.SerializeObject(loggedRequest));
            if (response != null)
            {
                SelveMexApi.WriteLog(SelveMexApi.LogLevel.Error, "ResponseBody:" + response);
            }
        }
    }
}

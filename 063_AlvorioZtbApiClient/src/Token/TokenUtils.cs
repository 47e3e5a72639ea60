/*
 * Produces the two credentials HttpUtil4Api attaches to requests: a locally encrypted token built
 * from a client id and secret, and an OAuth2 client-credentials access token fetched from an ePaaS
 * server. Map holds client id to secret pairs and is filled by HttpUtil4Api's static constructor.
 * CreateToken called without a secret therefore works only after that constructor has run.
 */
using Alvorio.Ztb.ApiClient.Enums;
using AlvorioServiceSecurity.Auth;
using AlvorioServiceSecurity.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Text;
using Alvorio.WebRequestClient;

namespace Alvorio.Ztb.ApiClient.Token
{
    public class TokenUtils
    {
        /// <summary>
        /// Shared by all calls and set up for JSON request parameters.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient(ReqParamType.JSON);

        /// <summary>
        /// appkey-appSecret映射集合
        /// </summary>
        public static readonly Dictionary<string, string> Map = new Dictionary<string, string>();

        /// <summary>
        /// Uses the given secret, or, when it is null or empty, looks it up in Map by appKey and
        /// throws for an unknown appKey. The key and the secret's UTF-8 bytes form a Mac, which
        /// TokenAuth encrypts with 2 * 60 = 120 as its second argument.
        /// </summary>
        public static string CreateToken(string appKey, string appSecret = "")
        {
            if (string.IsNullOrEmpty(appSecret))
            {
                if (Map.ContainsKey(appKey)) appSecret = Map[appKey];
                else throw new Exception("api-client.xml中未找到对应的client-secret配置，当前client-id为" + appKey + "，请检查配置文件是否正确！");
            }
            var mac = new Mac(appKey, Encoding.UTF8.GetBytes(appSecret));
            return TokenAuth.CreateTokenEncrypt(mac, 2 * 60);
        }

        /// <summary>
        /// 获取access_token
        /// </summary>
        /// <param name="clientID"></param>
        /// <param name="clientSecret"></param>
        /// <param name="serviceUrl"></param>
        /// <returns></returns>
        public static string getTokenByClientCredentisals(string clientID, string clientSecret, string serviceUrl)
        {
            // All three arguments must be non-empty, otherwise ArgumentNullException is thrown
            // before any request is made.
            if (!string.IsNullOrEmpty(clientID) && !string.IsNullOrEmpty(clientSecret) && !string.IsNullOrEmpty(serviceUrl))
            {
                //请求参数
                Dictionary<string, string> gettokenPar = new Dictionary<string, string>();
                gettokenPar.Add("grant_type", GrantType.client_credentials.ToString());
                gettokenPar.Add("client_secret", clientSecret);
                gettokenPar.Add("client_id", clientID);

                try
                {
                    // Trailing slashes are trimmed so that a base URL with or without one yields a
                    // single slash before the token path.
                    var result = httpClient.Request(ReqMethodType.POST, serviceUrl.TrimEnd('/') + ApiPaths.token, gettokenPar);
                    if (string.IsNullOrEmpty(result)) return "";
                    // The token is read from custom.access_token in the JSON response; a response
                    // without a custom object throws here and is wrapped below.
                    var token = Convert.ToString(JObject.Parse(result)["custom"]["access_token"]);
                    return token;
                }
                catch (Exception ex)
                {
                    // Any request or parse failure is rethrown with the cause as inner exception.
                    // An empty response instead returns an empty string, which CreateHeaderMap
                    // treats as a failure.
                    throw new Exception("ePaaStoken获取失败", ex);
                }
            }
            else
            {
                throw new ArgumentNullException("参数不能为空！");
            }
        }
    }
}

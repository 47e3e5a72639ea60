/*
 * Sends JSON HTTP requests to the services listed in api-client.xml and adds authentication
 * headers to each call. The static constructor reads the file once, indexes clients by lowercased
 * service name and registers each client id's secret in TokenUtils.Map, which CreateToken later
 * relies on. DoGet and DoPost both go through DoHttp, which picks a client, builds the URL from
 * service URL, sub-service prefix and path, and asks CreateHeaderMap for the headers.
 * Configuration load failures are only logged, so they surface later as an exception from DoHttp.
 */
using Alvorio.WebRequestClient;
using Alvorio.WebRequestClient.Utils;
using Alvorio.Ztb.ApiClient.Config;
using Alvorio.Ztb.ApiClient.Token;
using Alvorio.ZtbMis.Bizlogic.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Alvorio.Ztb.ApiClient.Utils
{
    public class HttpUtil4Api
    {
        private static readonly ApiClientProperties apiClientProperties;
        /// <summary>
        /// Maps a lowercased service name to its client, so DoHttp can look services up
        /// case-insensitively.
        /// </summary>
        private static readonly Dictionary<string, ApiClientProperties.Client> clientMap;
        /// <summary>
        /// Maps a lowercased service name to a map from lowercased sub-service name to URL prefix.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> subServicePrefixCache;
        private static readonly HttpClient httpClient = new HttpClient(ReqParamType.JSON);
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static HttpUtil4Api()
        {
            clientMap = new Dictionary<string, ApiClientProperties.Client>();
            subServicePrefixCache = new Dictionary<string, Dictionary<string, string>>();
            apiClientProperties = GetApiClientProperties();
            if (apiClientProperties == null)
            {
                LogHelper.Error("初始化配置失败", new Exception("HttpUtil4Api初始化失败，没有获取到配置信息，请检查api-client.xml的配置是否正确"));
            }
            else
            {
                apiClientProperties.Clients.ForEach(client =>
                {
                    // Only the first client with a given id registers its secret; later clients
                    // sharing that id use the first secret when CreateToken runs.
                    if (!string.IsNullOrEmpty(client.ClientId) && !TokenUtils.Map.ContainsKey(client.ClientId))
                    {
                        TokenUtils.Map.Add(client.ClientId, client.ClientSecret);
                    }
                    // Dictionary.Add throws on a repeated key, so service names must differ even
                    // when case is ignored.
                    clientMap.Add(client.ServiceName.ToLower(), client);
                    Dictionary<string, string> subServices = new Dictionary<string, string>();
                    // A client without a sub-services element has a null list and gets no
                    // sub-service prefixes.
                    client.SubServices?.ForEach(subService =>
                    {
                        subServices.Add(subService.Name.ToLower(), subService.UrlPrefix);
                    });
                    subServicePrefixCache.Add(client.ServiceName.ToLower(), subServices);
                });
            }
        }
        private HttpUtil4Api() { }
        /// <summary>
        /// 获取api-client.xml配置
        /// </summary>
        /// <returns></returns>
        private static ApiClientProperties GetApiClientProperties()
        {
            ApiClientProperties clientUtilProperties = null;
            try
            {
                // The file is expected in the application's base directory.
                var url = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "api-client.xml");
                if (!File.Exists(url))
                {
                    throw new Exception("站点根目录下api-client.xml配置文件不存在");
                }
                var clientUtilStr = File.ReadAllText(url);
                if (string.IsNullOrEmpty(clientUtilStr) || clientUtilStr.Length == 0)
                {
                    throw new Exception("api-client.xml配置文件为空");
                }
                clientUtilProperties = SerializeUtil.DeserializeFromXml<ApiClientProperties>(clientUtilStr);
            }
            catch (Exception e)
            {
                // Every load failure is logged and swallowed, and null is returned for the static
                // constructor to report.
                LogHelper.Error("加载api-client.xml失败", e);
            }
            return clientUtilProperties;
        }

        public static string DoGet(string apiUrl, string serviceName = "", string subServiceName = "", Dictionary<string, Object> @params = null)
        {
            return DoHttp(apiUrl, @params, ReqMethodType.GET, serviceName, subServiceName);
        }
        public static string DoPost(string apiUrl, Object @params, string serviceName = "", string subServiceName = "")
        {
            return DoHttp(apiUrl, @params, ReqMethodType.POST, serviceName, subServiceName);

        }
        /// <summary>
        /// An empty serviceName selects the first configured client; otherwise the lowercased name
        /// must exist in clientMap.
        /// </summary>
        public static string DoHttp(string apiUrl, Object @params, ReqMethodType reqMethod, string serviceName, string subServiceName)
        {
            // An empty map means the configuration did not load, so every call fails here.
            if (clientMap.Count == 0)
            {
                throw new Exception("api-client.xml配置获取失败，请检查配置文件是否正确！");
            }
            serviceName = serviceName.ToLower();
            subServiceName = subServiceName.ToLower();
            ApiClientProperties.Client client;
            if (string.IsNullOrEmpty(serviceName))
            {
                client = apiClientProperties.Clients[0];
            }
            else
            {
                if (!clientMap.ContainsKey(serviceName))
                {
                    throw new Exception("当前service-name：" + serviceName + "不存在，请检查调用HttpUtil4Api的代码和api-client.xml正确与否");
                }
                client = clientMap[serviceName];
            }
            //子服务
            var subServicePrefix = (client.SubServices?.Where(s => s.Name.ToLower() == subServiceName))?.FirstOrDefault()?.UrlPrefix ?? "";
            subServicePrefix = subServicePrefix == "" ? "/" : "/" + subServicePrefix.Trim('/') + "/";
            // Example: ServiceUrl "svc/", prefix "/v1/" and apiUrl "/list" give "svc" + "/v1/" +
            // "list" = "svc/v1/list"; with no prefix the result is "svc/list".
            var url = client.ServiceUrl.TrimEnd('/') + subServicePrefix + apiUrl.TrimStart('/');
            // Parameters are serialized to JSON for GET as well, and a null argument becomes the
            // text null.
            var paramsJsonStr = new Paraminfo<string>(JsonConvert.SerializeObject(@params));
            // Headers are rebuilt on each call, so every request creates a new ClientAuthToken
            // and, when an ePaaS URL is set, fetches a new access token.
            var headerMap = CreateHeaderMap(client);
            return httpClient.Request(reqMethod, url, paramsJsonStr, headerMap);
        }
        /// <summary>
        /// 创建请求头
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        private static Dictionary<string, string> CreateHeaderMap(ApiClientProperties.Client client)
        {
            Dictionary<string, string> headerMap = new Dictionary<string, string>();
            // These two checks run before the try, so their exceptions are thrown without being
            // logged.
            if (string.IsNullOrEmpty(client.ClientId))
            {
                throw new Exception("api-client.xml配置：client-id失败，检查配置文件是否正确！");
            }
            if (string.IsNullOrEmpty(client.ClientSecret))
            {
                throw new Exception("api-client.xml配置：client-secret失败，检查配置文件是否正确！");
            }
            try
            {
                // Only the id is passed, so CreateToken takes the secret from TokenUtils.Map,
                // where the static constructor registered it for the first client with this id.
                headerMap.Add("ClientAuthToken", TokenUtils.CreateToken(client.ClientId));

                // ePaaS authentication runs only when epaas-url is set, and in that case both
                // ePaaS credentials are required.
                if (!string.IsNullOrEmpty(client.EpaasUrl))
                {
                    if (string.IsNullOrEmpty(client.EpaasClientId))
                    {
                        throw new Exception("api-client.xml配置：epaas-client-id失败，检查配置文件是否正确！");
                    }
                    if (string.IsNullOrEmpty(client.EpaasClientSecret))
                    {
                        throw new Exception("api-client.xml配置：epaas-client-secret失败，检查配置文件是否正确！");
                    }
                    var epaasToken = TokenUtils.getTokenByClientCredentisals(client.EpaasClientId, client.EpaasClientSecret, client.EpaasUrl);
                    if (string.IsNullOrEmpty(epaasToken))
                    {
                        throw new Exception("ePaaS的token获取失败，有可能是epaas服务/业务服务关闭或epaas-url配置错误");
                    }
                    headerMap.Add("Authorization", "Bearer " + epaasToken);
                }
            }
            catch (Exception e)
            {
                // Every failure inside the try, including the ePaaS configuration checks, is
                // logged and rethrown with the same message, keeping the cause as inner exception.
                LogHelper.Error("生成ClientAuthToken出错", e);
                throw new Exception("生成ClientAuthToken出错", e);
            }
            return headerMap;
        }
    }
}

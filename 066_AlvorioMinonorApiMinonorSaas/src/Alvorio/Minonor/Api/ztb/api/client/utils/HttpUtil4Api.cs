/*
 * Picks a configured service client and calls its HTTP API through HttpUtil. The static
 * constructor loads client settings through getApiClientProperties, indexes them by service name
 * in clients and subServiceUrlMaps, and registers each client id and secret with TokenUtils.
 * doPost and doPostEncrypted choose a client, add default parameters, and build the URL from the
 * service URL, an optional sub-service prefix and the API path. They then serialize the parameters
 * to JSON and get headers from getMinHeaderMap, which creates the Authorization token and, when an
 * EPAAS URL is set, fetches an SSO token through ssotoken. The static maps are filled once and
 * only read after that.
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
using System.Dynamic;
using System.IO;
using System.Net;
using System.Web;
using System.Xml;

namespace Alvorio.Minonor.Api.ztb.api.client.utils
{
    public class HttpUtil4Api
    {
        /// <summary>
        /// Loaded on first use and cached; later calls to getApiClientProperties return this same
        /// instance.
        /// </summary>
        private static Alvorio.Minonor.Api.ztb.api.client.config.ApiClientProperties apiClientProperties;

        /// <summary>
        /// Keyed by service name; a duplicate name makes Add throw inside the static constructor.
        /// </summary>
        private static Dictionary<string, ApiClientProperties.Client> clients =
            new Dictionary<string, ApiClientProperties.Client>();

        /// <summary>
        /// Maps a service name to a second map from sub-service name to URL prefix.
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> subServiceUrlMaps =
            new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Keeps concurrent callers of getMinHeaderMap from writing signLogInfo.txt at the same
        /// time.
        /// </summary>
        private static readonly object signLogLock = new object();

        /// <summary>
        /// Runs once, before any member is first used; if it throws, every later access to the
        /// class throws TypeInitializationException.
        /// </summary>
        static HttpUtil4Api()
        {
            apiClientProperties = getApiClientProperties();
            if (null == apiClientProperties)
            {
                return;
            }

            List<ApiClientProperties.Client> clientList = apiClientProperties.getClients();

            foreach (ApiClientProperties.Client ApiClient in clientList)
            {
                TokenUtils.getMap().Add(ApiClient.getClientId(), ApiClient.getClientSecret());
                clients.Add(ApiClient.getServiceName(), ApiClient);

                // Every client gets a map, even one with no sub-services, so doPost finds an empty
                // map rather than none.
                Dictionary<string, string> subServiceUrlMap = new Dictionary<string, string>();
                subServiceUrlMaps.Add(ApiClient.getServiceName(), subServiceUrlMap);

                List<ApiClientProperties.Client.SubService> subServices = ApiClient.getSubServices();
                if (null != subServices)
                {
                    foreach (var subService in subServices)
                    {
                        subServiceUrlMap.Add(subService.getName(), subService.getUrlPrefix());
                    }
                }
            }
        }

        public static ApiClientProperties getApiClientProperties()
        {
            // The first call comes from the static constructor, so the XML file is read when the
            // class is first touched.
            if (apiClientProperties == null)
            {
                try
                {
                    apiClientProperties = new Alvorio.Minonor.Api.ztb.api.client.config.ApiClientProperties();
                    XmlDocument xmlDoc = new XmlDocument();
                    // With no resolver set, external resources referenced by the document are not
                    // fetched.
                    xmlDoc.XmlResolver = null;
                    // The path is relative to the application base directory, not to the current
                    // working directory.
                    string baseDir = Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "api-client-properties.xml");
                    xmlDoc.Load(baseDir);//加载Xml文档  
                    XmlNodeList clients = xmlDoc.SelectNodes("/apiClientProperties/client");
                    List<ApiClientProperties.Client> clientList = new List<ApiClientProperties.Client>();
                    foreach (XmlNode client in clients)
                    {
                        ApiClientProperties.Client tmpClient = new ApiClientProperties.Client();
                        // Every one of these child elements is required; a missing one yields null
                        // here, and the resulting exception is rethrown below as
                        // ApiClientException.
                        tmpClient.setServiceUrl(client["serviceUrl"].InnerText);
                        tmpClient.setServiceName(client["serviceName"].InnerText);
                        tmpClient.setClientId(client["clientId"].InnerText);
                        tmpClient.setClientSecret(client["clientSecret"].InnerText);
                        tmpClient.setEpaasClientId(client["epaasClientId"].InnerText);
                        tmpClient.setEpaasClientSecret(client["epaasClientSecret"].InnerText);
                        tmpClient.setEpaasClientIv(client["epaasClientIv"].InnerText);
                        tmpClient.setEpaasUrl(client["epaasUrl"].InnerText);
                        tmpClient.setPlatformcode(client["platformcode"].InnerText);
                        tmpClient.setSystemtype(client["systemtype"].InnerText);
                        clientList.Add(tmpClient);

                        List<ApiClientProperties.Client.SubService> subServices = new List<ApiClientProperties.Client.SubService>();
                        // subService elements are looked up relative to the client element, and
                        // their name and urlPrefix attributes are required.
                        XmlNodeList subServiceList = client.SelectNodes("subService");
                        foreach (XmlNode subServiceNode in subServiceList)
                        {
                            ApiClientProperties.Client.SubService subService = new ApiClientProperties.Client.SubService();
                            subService.setName(subServiceNode.Attributes["name"].Value);
                            subService.setUrlPrefix(subServiceNode.Attributes["urlPrefix"].Value);
                            subServices.Add(subService);
                        }
                        tmpClient.setSubServices(subServices);
                    }
                    apiClientProperties.setClients(clientList);
                }
                catch (Exception ex)
                {
                    // Any load failure, such as a missing file, element or attribute, surfaces as
                    // ApiClientException with the original exception text.
                    throw new ApiClientException("加载AppSecret配置文件异常:" + ex);
                }
            }
            return apiClientProperties;
        }

        /// <summary>
        /// Builds the header map that HttpUtil reads, checking the client credentials first.
        /// </summary>
        private static Dictionary<string, string> getMinHeaderMap(ApiClientProperties.Client client)
        {
            Dictionary<string, string> headerMap = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(client.getClientId()))
            {
                throw new ApiClientException("未读取配置文件");
            }

            if (string.IsNullOrEmpty(client.getClientSecret()))
            {
                throw new ApiClientException("读取Secret不可为空");
            }

            string signLogInfo = "";
            try
            {
                // The token is built from the client id and secret, with null for the third
                // argument.
                headerMap.Add("Authorization", Alvorio.Minonor.Api.MinonorSaas.util.TokenUtil.createToken(client.getClientId(), client.getClientSecret(),null));
                signLogInfo = signLogInfo + ";Token:" + "******";

                // The (Charset) entry is added only when the client has an EPAAS URL configured.
                if (!string.IsNullOrEmpty(client.getEpaasUrl()))
                {
                    signLogInfo = signLogInfo + ";getEpaasUrl:" + client.getEpaasUrl();
                    signLogInfo = signLogInfo + ";ClientId:" + client.getEpaasClientId();
                    signLogInfo = signLogInfo + ";Secret:" + "******";

                    if (string.IsNullOrEmpty(client.getEpaasClientId()))
                    {
                        throw new ApiClientException("getEpaasClientId不可为空");
                    }

                    if (string.IsNullOrEmpty(client.getEpaasClientSecret()))
                    {
                        throw new ApiClientException("getEpaasClientSecret不可为空");
                    }

                    String ssoAccessToken = ssotoken(client.getEpaasClientId(), client.getEpaasClientSecret(), client.getEpaasUrl());

                    signLogInfo = signLogInfo + ";ssotoken:" + (string.IsNullOrEmpty(ssoAccessToken) ? "" : "******");

                    if (string.IsNullOrEmpty(ssoAccessToken))
                    {
                        throw new ApiClientException("ssotoken是空");
                    }

                    headerMap.Add("(Charset)", ssoAccessToken);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the ApiClientExceptions thrown above, is rewrapped in a
                // plain Exception with the original kept as InnerException.
                throw new Exception("读取Secret失败", ex);
            }

            lock (signLogLock)
            {
                // Overwrites signLogInfo.txt in the current working directory on each call.
                // Example content:
                // ;Token:******;getEpaasUrl:<url>;ClientId:<id>;Secret:******;ssotoken:******
                File.WriteAllText("signLogInfo.txt", signLogInfo);
            }
            return headerMap;
        }

        /// <summary>
        /// 集团标准post调用Api接口
        /// </summary>
        /// <param name="apiUrl">接口方法名称</param>
        /// <param name="para">方法入参</param>
        /// <param name="serviceName">组建中心服务名称（配置文件中的serviceName项）</param>
        /// <param name="subServiceName">子服务名称（配置文件中的subService项）</param>
        /// <returns>方法执行结果</returns>
        public static string doPost(string apiUrl, Dictionary<string, object> para, string serviceName, string subServiceName)
        {
            //是否定义了服务
            if (clients.Count == 0)
            {
                // clients is empty when the configuration has no client elements.
                throw new ApiClientException("必须在配置文件中定义服务");
            }

            ApiClientProperties.Client client = null;
            if (StringUtil.isBlank(serviceName))
            {
                // A blank serviceName selects the first client in configuration order.
                foreach (ApiClientProperties.Client c in apiClientProperties.getClients())
                {
                    client = c;
                    break;//默认取第一个服务
                }
            }
            else
            {
                if (!clients.ContainsKey(serviceName))
                {
                    throw new ApiClientException("该服务未定义");
                }

                // After the ContainsKey check, TryGetValue always finds the client.
                clients.TryGetValue(serviceName, out client);
            }

            //默认添加公共入参集团标识
            if (!para.ContainsKey("platformcode"))
            {
                // Adds the value to the caller's own dictionary, so the caller sees platformcode
                // afterwards; an existing value is kept.
                para.Add("platformcode", client.getPlatformcode());
            }

            Dictionary<string, string> subServiceUrlMap = new Dictionary<string, string>();
            // TryGetValue sets the variable to null when the service has no entry, so the new
            // dictionary above is discarded.
            subServiceUrlMaps.TryGetValue(client.getServiceName(), out subServiceUrlMap);
            string subServiceUrl = "";
            if (subServiceUrlMap != null && subServiceName != null)
            {
                subServiceUrlMap.TryGetValue(subServiceName, out subServiceUrl);
            }

            // Example: a service URL ending in /base/, prefix /sub/ and apiUrl /x/y give
            // .../base/sub/x/y. An empty or unknown prefix gives .../base/x/y.
            subServiceUrl = string.IsNullOrEmpty(subServiceUrl) ? "/" : subServiceUrl.TrimEnd('/') + "/";

            //拼接接口Url
            string url = client.getServiceUrl().TrimEnd('/') + subServiceUrl + apiUrl.TrimStart('/');

            //对入参进行序列化Json
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            // DateTime values are written in this pattern, with no time zone, instead of the
            // converter's default ISO 8601 form.
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            string strParam = JsonConvert.SerializeObject(para, timeConverter);

            //获取请求header
            Dictionary<string, string> headerMap = getMinHeaderMap(client);

            // Headers are built on every call, so each request gets a fresh token and, with EPAAS
            // set, a new SSO token request.
            return HttpUtil.doHttp(url, headerMap, strParam);
        }


        /// <summary>
        /// 集团标准post调用Api接口
        /// </summary>
        /// <param name="apiUrl">接口方法名称</param>
        /// <param name="para">方法入参</param>
        /// <param name="filepath">上传文件路径</param>
        /// <param name="serviceName">组建中心服务名称（配置文件中的serviceName项）</param>
        /// <param name="subServiceName">子服务名称（配置文件中的subService项）</param>
        /// <returns>方法执行结果</returns>
        public static string doPostEncrypted(string apiUrl, Dictionary<string, object> para, string filepath, string serviceName, string subServiceName)
        {
            //是否定义了服务
            if (clients.Count == 0)
            {
                throw new ApiClientException("必须在配置文件中定义服务");
            }

            ApiClientProperties.Client client = null;
            if (StringUtil.isBlank(serviceName))
            {
                foreach (ApiClientProperties.Client c in apiClientProperties.getClients())
                {
                    client = c;
                    break;//默认取第一个服务
                }
            }
            else
            {
                if (!clients.ContainsKey(serviceName))
                {
                    throw new ApiClientException("该服务未定义");
                }

                clients.TryGetValue(serviceName, out client);
            }

            //默认添加公共入参集团标识
            if (!para.ContainsKey("platformcode"))
            {
                para.Add("platformcode", client.getPlatformcode());
            }

            //默认添加公共入参集系统标识
            if (!para.ContainsKey("systemtype"))
            {
                // Only this method adds systemtype; doPost adds platformcode alone.
                para.Add("systemtype", client.getSystemtype());
            }

            Dictionary<string, string> subServiceUrlMap = new Dictionary<string, string>();
            subServiceUrlMaps.TryGetValue(client.getServiceName(), out subServiceUrlMap);
            string subServiceUrl = "";
            if (subServiceUrlMap != null && subServiceName != null)
            {
                subServiceUrlMap.TryGetValue(subServiceName, out subServiceUrl);
            }

            subServiceUrl = string.IsNullOrEmpty(subServiceUrl) ? "/" : subServiceUrl.TrimEnd('/') + "/";

            //拼接接口Url
            string url = client.getServiceUrl().TrimEnd('/') + subServiceUrl + apiUrl.TrimStart('/');

            //对入参进行序列化Json
            IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
            timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            string strParam = JsonConvert.SerializeObject(para, timeConverter);

            //获取请求header
            Dictionary<string, string> headerMap = getMinHeaderMap(client);

            // Same URL and header steps as doPost, but the JSON text travels with the file in a
            // multipart body.
            return HttpUtil.doHttp_octet_stream(url, headerMap, filepath, strParam);
        }

        /// <summary>
        /// Requests a client-credentials token from the EPAAS URL and returns the access_token
        /// found inside the custom field of the JSON reply.
        /// </summary>
        public static string ssotoken(String client_id, String client_secret, string url)
        {
            string res;

            // Uri.EscapeDataString encodes & and =, so the id and secret cannot spill into other
            // form fields.
            string param = "client_id=" + Uri.EscapeDataString(client_id) + "&client_secret=" + Uri.EscapeDataString(client_secret) + "&grant_type=client_credentials";
            String getssotokenurl = url + "/api/iframeserver/oauth/token";
            
            try
            {
                res = Alvorio.Minonor.Api.MinonorSaas.util.HttpClientUtil.postBodyToken(getssotokenurl, param);
            }
            catch (Exception e)
            {
                // A failed first call is retried once; an exception from this second call
                // propagates as it is.
                res = Alvorio.Minonor.Api.MinonorSaas.util.HttpClientUtil.postBodyToken(getssotokenurl, param);
                // The access_token check runs only on this retry path; the first successful reply
                // is parsed without it.
                if (!res.Contains("access_token"))
                {
                    throw new Exception("获取sso token失败", e);
                }
            }
            
            
            JObject o = JObject.Parse(res);
            
            // custom is re-parsed from its string form, so it works whether the field is a nested
            // object or a string holding JSON.
            JObject obj = JObject.Parse(o["custom"].ToString());
            // A reply without custom or access_token throws here instead of returning null.
            String ssotoken = obj["access_token"].ToString();
            return ssotoken;
        }
    }
}

/*
 * Object model that XmlSerializer fills from api-client.xml. The root ztb-api-client element holds
 * a clients list. Each client element carries its service URL and name, the id and secret used for
 * ClientAuthToken, optional ePaaS credentials and URL, and a sub-services list whose entries give
 * name and url-prefix as attributes. HttpUtil4Api reads it once at type initialization and matches
 * service and sub-service names case-insensitively.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Alvorio.Ztb.ApiClient.Config
{
    /// <summary>
    /// The root name must match the file's top element, otherwise XmlSerializer refuses to
    /// deserialize it.
    /// </summary>
    [XmlRoot("ztb-api-client")]
    public class ApiClientProperties
    {
        /// <summary>
        /// 多客户端
        /// </summary>
        [XmlArray("clients"), XmlArrayItem("client")]
        public List<Client> Clients { get; set; }

        /// <summary>
        /// One target service; its ServiceName, lowercased, is the key callers pass to
        /// HttpUtil4Api.
        /// </summary>
        public class Client
        {
            /// <summary>
            /// 服务url
            /// </summary>
            [XmlElement("service-url")]
            public string ServiceUrl { get; set; }
            /// <summary>
            /// 服务名
            /// </summary>
            [XmlElement("service-name")]
            public string ServiceName { get; set; }
            /// <summary>
            /// 客户端ID
            /// </summary>
            [XmlElement("client-id")]
            public string ClientId { get; set; }
            /// <summary>
            /// 客户端密钥
            /// </summary>
            [XmlElement("client-secret")]
            public string ClientSecret { get; set; }
            /// <summary>
            /// ePaaS系统分配给业务应用系统用于单入口访问验证相关的凭据，作为客户端鉴权
            /// </summary>
            [XmlElement("epaas-client-id")]
            public string EpaasClientId { get; set; }
            /// <summary>
            /// ePaaS系统分配给业务应用系统用于单入口访问验证相关的凭据，作为客户端密钥
            /// </summary>
            [XmlElement("epaas-client-secret")]
            public string EpaasClientSecret { get; set; }
            /// <summary>
            /// ePaaS统一认证中心服务地址
            /// </summary>
            [XmlElement("epaas-url")]
            public string EpaasUrl { get; set; }

            /// <summary>
            /// 子服务
            /// </summary>
            [XmlArray("sub-services"), XmlArrayItem("sub-service")]
            public List<SubService> SubServices { get; set; }

            /// <summary>
            /// The prefix goes between the client's ServiceUrl and the API path, and HttpUtil4Api
            /// trims its surrounding slashes, so "v1" and "/v1/" produce the same URL.
            /// </summary>
            public class SubService
            {
                /// <summary>
                ///子服务名
                /// </summary>
                [XmlAttribute("name")]
                public string Name { get; set; }
                /// <summary>
                /// 地址前缀
                /// </summary>
                [XmlAttribute("url-prefix")]
                public string UrlPrefix { get; set; }

            }
        }
    }
}

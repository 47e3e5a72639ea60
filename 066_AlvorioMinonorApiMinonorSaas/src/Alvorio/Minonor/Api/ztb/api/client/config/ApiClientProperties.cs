/*
 * Holds client settings as plain mutable objects. An ApiClientProperties carries a dev flag and a
 * list of Client entries. Each Client carries a service address and name, two sets of identifier
 * and secret strings, platform and system codes, a string named epaasClientIv and a list of
 * SubService entries, each a name and URL prefix. Every member is a private field behind a get/set
 * pair that reads or writes it directly, with no validation, defaults or conversion, so readers
 * get back exactly what was set.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Alvorio.Minonor.Api.ztb.api.client.config
{
    /// <summary>
    /// Root of the settings tree. The class fills in nothing itself, so a new instance reports dev
    /// as false and returns null from getClients until setClients is called.
    /// </summary>
    public class ApiClientProperties
    {
        /// <summary>
        /// Stored by reference: setClients keeps the caller's list and getClients returns that same
        /// instance, so a change made through either side is seen by every other reader.
        /// </summary>
        private List<Client> clients;
        /// <summary>
        /// Defaults to false. Only setDev changes it, and nothing in this class acts on its value.
        /// </summary>
        private bool dev;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool isDev()
        {
            return dev;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setDev(bool dev)
        {
            this.dev = dev;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<Client> getClients()
        {
            return clients;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void setClients(List<Client> clients)
        {
            this.clients = clients;
        }

        /// <summary>
        /// One configured service. Entries are independent of each other and of the dev flag, and
        /// this class does not detect duplicate or conflicting entries in the clients list.
        /// </summary>
        public class Client
        {
            /// <summary>
            /// Every string field starts as null and stays null until its setter runs. Empty or
            /// blank strings are stored as given, so callers that need a value must check for it,
            /// for example with StringUtil.isBlank.
            /// </summary>
            private string serviceUrl;
            private string serviceName;
            private string clientId;
            private string clientSecret;
            private string epaasClientId;
            private string epaasClientSecret;
            private string epaasUrl;
            private string platformcode;
            private string systemtype;
            private string epaasClientIv;
            /// <summary>
            /// As with the clients list, no copy is made: the same instance is stored and returned,
            /// and it is null until setSubServices is called.
            /// </summary>
            private List<SubService> subServices;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public List<SubService> getSubServices()
            {
                return subServices;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setSubServices(List<SubService> subServices)
            {
                this.subServices = subServices;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getServiceUrl()
            {
                return serviceUrl;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setServiceUrl(string serviceUrl)
            {
                this.serviceUrl = serviceUrl;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getServiceName()
            {
                return serviceName;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setServiceName(string serviceName)
            {
                this.serviceName = serviceName;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getClientId()
            {
                return clientId;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setClientId(string clientId)
            {
                this.clientId = clientId;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getClientSecret()
            {
                return clientSecret;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setClientSecret(string clientSecret)
            {
                this.clientSecret = clientSecret;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getEpaasClientId()
            {
                return epaasClientId;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setEpaasClientId(string epaasClientId)
            {
                this.epaasClientId = epaasClientId;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getEpaasClientSecret()
            {
                return epaasClientSecret;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setEpaasClientSecret(string epaasClientSecret)
            {
                this.epaasClientSecret = epaasClientSecret;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getEpaasUrl()
            {
                return epaasUrl;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setEpaasUrl(string epaasUrl)
            {
                this.epaasUrl = epaasUrl;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getPlatformcode()
            {
                return platformcode;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setPlatformcode(string platformcode)
            {
                this.platformcode = platformcode;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getSystemtype()
            {
                return systemtype;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setSystemtype(string systemtype)
            {
                this.systemtype = systemtype;
            }

            /// <summary>
            /// Returned exactly as stored. No length or encoding check is made, so turning it into
            /// bytes is left to the caller.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public string getEpaasClientIv()
            {
                return epaasClientIv;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void setEpaasClientIv(string epaasClientIv)
            {
                this.epaasClientIv = epaasClientIv;
            }

            /// <summary>
            /// Pairs a sub-service name with a URL prefix. Neither value is normalised, so a prefix
            /// with or without a trailing slash comes back as it was set.
            /// </summary>
            public class SubService
            {
                private string name;
                private string urlPrefix;

                [MethodImpl(MethodImplOptions.NoInlining)]
                public string getName()
                {
                    return name;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public void setName(string name)
                {
                    this.name = name;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public string getUrlPrefix()
                {
                    return urlPrefix;
                }

                [MethodImpl(MethodImplOptions.NoInlining)]
                public void setUrlPrefix(string urlPrefix)
                {
                    this.urlPrefix = urlPrefix;
                }
            }
        }
    }
}

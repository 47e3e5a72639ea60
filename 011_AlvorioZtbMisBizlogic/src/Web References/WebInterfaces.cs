// The web-service proxies ("web references") the CMS push uses,
// written from their callers as SOAP 1.1 clients (System.Web.Services). Each service's address is
// set by the caller (Url); the SOAP namespace is the .NET default, http://tempuri.org/.
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Alvorio.ZtbMis.Bizlogic.WebInterface
{
    /// <summary>The .NET CMS's information service.</summary>
    [WebServiceBinding(Name = "ZTBInfoServiceSoap", Namespace = "http://tempuri.org/")]
    public class ZTBInfoService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("http://tempuri.org/GetToken")]
        public string GetToken()
        {
            return (string)Invoke("GetToken", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/InformationAdd")]
        public string InformationAdd(string token, string data)
        {
            return (string)Invoke("InformationAdd", new object[] { token, data })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/InformationDel")]
        public string InformationDel(string token, string data)
        {
            return (string)Invoke("InformationDel", new object[] { token, data })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/InformationEditTitleEX")]
        public string InformationEditTitleEX(string token, string data)
        {
            return (string)Invoke("InformationEditTitleEX", new object[] { token, data })[0];
        }
    }
}

namespace Alvorio.ZtbMis.Bizlogic.WebInterface_java
{
    /// <summary>The Java CMS's service for the tendering system.</summary>
    [WebServiceBinding(Name = "WebBuilderWebServiceForZTBServiceSoapBinding", Namespace = "http://tempuri.org/")]
    public class WebBuilderWebServiceForZTBService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("")]
        public string InformationAdd(string token, string data)
        {
            return (string)Invoke("InformationAdd", new object[] { token, data })[0];
        }

        [SoapDocumentMethod("")]
        public string InformationDel(string token, string data)
        {
            return (string)Invoke("InformationDel", new object[] { token, data })[0];
        }

        [SoapDocumentMethod("")]
        public string InformationEditTitleEX(string token, string data)
        {
            return (string)Invoke("InformationEditTitleEX", new object[] { token, data })[0];
        }
    }
}

namespace Alvorio.ZtbMis.Bizlogic.WebInterface_javaNew
{
    /// <summary>The newer Java CMS (version 5)'s service for the tendering system.</summary>
    [WebServiceBinding(Name = "WebBuilderWebServiceForZTBServiceSoapBinding", Namespace = "http://tempuri.org/")]
    public class WebBuilderWebServiceForZTBService : SoapHttpClientProtocol
    {
        [SoapDocumentMethod("")]
        public string InformationAdd(string token, string data)
        {
            return (string)Invoke("InformationAdd", new object[] { token, data })[0];
        }

        [SoapDocumentMethod("")]
        public string InformationDel(string token, string data)
        {
            return (string)Invoke("InformationDel", new object[] { token, data })[0];
        }

        [SoapDocumentMethod("")]
        public string InformationEditTitleEX(string token, string data)
        {
            return (string)Invoke("InformationEditTitleEX", new object[] { token, data })[0];
        }
    }
}

// The SOAP client of the member service's web reference
// (TorveRex.UI.IxroRio.whwebservice, a Visual Studio web reference whose generated proxy is absent).
// Written from its callers (ProjectFileInfo and BiaoShuManage: the purchase items of a bid section):
// a document/literal SOAP call to Url.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TorveRex.UI.IxroRio.whwebservice
{
    [WebServiceBinding(Name = "ToolWebServiceServiceSoapBinding", Namespace = ToolWebServiceService.ServiceNamespace)]
    public class ToolWebServiceService : SoapHttpClientProtocol
    {
        /// <summary>XML namespace of the service (chosen: the callers do not name it).</summary>
        public const string ServiceNamespace = "http://webservice.whwebservice/";

        /// <summary>The purchase items (XML) of the bid section, checked by the MD5 of "**section##".</summary>
        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetCaiGouItemByBiaoDuan(string validateCode, string biaoDuanGuid)
        {
            return (string)Invoke("GetCaiGouItemByBiaoDuan", new object[] { validateCode, biaoDuanGuid })[0];
        }
    }
}

// The SOAP client of the member-data web service (WebService) that 031's
// GetHuiYuanInfo fetches the company's credentials with (a Visual Studio web reference whose
// generated proxy is absent). Written from the caller: the one method it calls, a document/literal
// SOAP call to Url (BasicDB.WebServiceIP), as 023's client of the same service.
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TorveRex.UI.MiriRix.WebReference
{
    [WebServiceBinding(Name = "WebServiceSoapBinding", Namespace = WebService.ServiceNamespace)]
    public class WebService : SoapHttpClientProtocol
    {
        /// <summary>XML namespace of the service (chosen: the callers do not name it; 023's client uses the same).</summary>
        public const string ServiceNamespace = "http://tempuri.org/";

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetAllQyInfo(string validateCode, string softCode, string reserved, string certSN, string loginID, string userType)
        {
            return (string)Invoke("GetAllQyInfo", new object[] { validateCode, softCode, reserved, certSN, loginID, userType })[0];
        }
    }
}

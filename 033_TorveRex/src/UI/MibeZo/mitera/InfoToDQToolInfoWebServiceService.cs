// The SOAP client of the zone-information service (InfoToDQToolInfoWebService) that
// 033's GetZhuanQuInfo.UpdateDQInfoByAreaCode calls through a generated proxy (a web reference whose
// proxy is absent). Written from the caller: its two methods, document/literal SOAP calls. The address is
// the setting UpdateDQInfoUrl, where the other updaters of the same class reach this service (chosen:
// the caller sets no Url).
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using AlvorioWinLib.Common;

namespace TorveRex.UI.MibeZo.mitera
{
    [WebServiceBinding(Name = "InfoToDQToolInfoWebServiceSoapBinding", Namespace = ServiceNamespace)]
    public class InfoToDQToolInfoWebServiceService : SoapHttpClientProtocol
    {
        /// <summary>XML namespace of the service (chosen: the caller does not name it).</summary>
        public const string ServiceNamespace = "http://tempuri.org/";

        public InfoToDQToolInfoWebServiceService()
        {
            Url = AppSetting.ConfigGetValue("UpdateDQInfoUrl");
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetDqToolVersion(string date, string softCode)
        {
            return (string)Invoke("GetDqToolVersion", new object[] { date, softCode })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetDqTool(string date, string softCode)
        {
            return (string)Invoke("GetDqTool", new object[] { date, softCode })[0];
        }
    }
}

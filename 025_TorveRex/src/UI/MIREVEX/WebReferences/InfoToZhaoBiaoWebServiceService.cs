// The SOAP client of the section-items (InfoToZhaoBiaoWebService) web service (a Visual Studio web reference whose
// generated proxy is absent; Reference.cs beside it keeps only the event delegates). Written from the
// callers: the methods they call, each a document/literal SOAP call to Url, and the result types of the
// delegates' event arguments (string where no caller reads a result).
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TorveRex.UI.MIREVEX.HRZDcn.com.crc.galvaza
{
    [WebServiceBinding(Name = "InfoToZhaoBiaoWebServiceServiceSoapBinding", Namespace = InfoToZhaoBiaoWebServiceService.ServiceNamespace)]
    public partial class InfoToZhaoBiaoWebServiceService : SoapHttpClientProtocol
    {
        /// <summary>XML namespace of the service (chosen: the callers do not name it).</summary>
        public const string ServiceNamespace = "http://webservice.galvaza.crc.com.cn/";

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetZDBiaoDuanItemsList(string validateCode, string softCode, string reserved, string biaoDuanGuid)
        {
            return (string)Invoke("GetZDBiaoDuanItemsList", new object[] { validateCode, softCode, reserved, biaoDuanGuid })[0];
        }
    }
}

// The SOAP client of the member-data (ToolWebService) web service (a Visual Studio web reference whose
// generated proxy is absent; Reference.cs beside it keeps only the event delegates). Written from the
// callers: the methods they call, each a document/literal SOAP call to Url, and the result types of the
// delegates' event arguments (string where no caller reads a result).
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace TorveRex.UI.MIREVEX.cn.com.crc.galvaza
{
    [WebServiceBinding(Name = "ToolWebServiceServiceSoapBinding", Namespace = ToolWebServiceService.ServiceNamespace)]
    public partial class ToolWebServiceService : SoapHttpClientProtocol
    {
        /// <summary>XML namespace of the service (chosen: the callers do not name it).</summary>
        public const string ServiceNamespace = "http://webservice.galvaza.crc.com.cn/";

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetHyScanFileOnServer(string Ids)
        {
            return (string)Invoke("GetHyScanFileOnServer", new object[] { Ids })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public byte[] GetHyScanFileStepsByte(string fileId, long blockSize, long offset)
        {
            return (byte[])Invoke("GetHyScanFileStepsByte", new object[] { fileId, blockSize, offset })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void HyScanFileDownFinish(string fileId)
        {
            Invoke("HyScanFileDownFinish", new object[] { fileId });
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetAllQyInfoByBiaoShuDogNum(string validateCode, string softCode, string reserved, string dogNum, string userType)
        {
            return (string)Invoke("GetAllQyInfoByBiaoShuDogNum", new object[] { validateCode, softCode, reserved, dogNum, userType })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetAllQyInfo(string validateCode, string softCode, string reserved, string certSN, string loginID, string userType)
        {
            return (string)Invoke("GetAllQyInfo", new object[] { validateCode, softCode, reserved, certSN, loginID, userType })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetBiaoDuanByNo(string validateCode, string softCode, string reserved, string certSN, string loginID, string userType, string biaoDuanNo)
        {
            return (string)Invoke("GetBiaoDuanByNo", new object[] { validateCode, softCode, reserved, certSN, loginID, userType, biaoDuanNo })[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetSysDate()
        {
            return (string)Invoke("GetSysDate", new object[0])[0];
        }

        [SoapDocumentMethod("", RequestNamespace = ServiceNamespace, ResponseNamespace = ServiceNamespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement("return")]
        public string GetUserTypeList(string validateCode, string softCode, string reserved, string certSN, string loginID, string dogNum)
        {
            return (string)Invoke("GetUserTypeList", new object[] { validateCode, softCode, reserved, certSN, loginID, dogNum })[0];
        }
    }
}

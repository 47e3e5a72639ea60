// Written from its callers: the SOAP client of the platform's bid-file upload service (a web reference in
// the global namespace: 034 names it global::WebService), with the header that identifies the tool
// and the key (EncrySoapHeader). Written from its callers (022's TBFileUpOperLst: the upload log and
// the withdrawal of the last upload, per tender or per section); the service's XML namespace is
// chosen (the callers do not name it). No such service runs here: a call fails with the
// service's error, which the callers show.
using System.Web.Services;
using System.Web.Services.Protocols;

/// <summary>The header of every call: the key (DogNum), its certificate, the tool's name, the code that validates the call, the CA type and the signed statement.</summary>
[System.Xml.Serialization.XmlRoot(Namespace = WebService.Namespace)]
public class EncrySoapHeader : SoapHeader
{
    public string DogNum;
    public string PublicCert;
    public string SoftName;
    public string ValidateCode;
    public string CaType;
    public string SignInfo;
}

[WebServiceBinding(Name = "WebServiceSoap", Namespace = WebService.Namespace)]
public class WebService : SoapHttpClientProtocol
{
    /// <summary>The service's XML namespace (chosen).</summary>
    public const string Namespace = "http://tempuri.org/";

    public EncrySoapHeader EncrySoapHeaderValue;

    /// <summary>The uploads of the tender's bid by this key (the service's XML table).</summary>
    [SoapHeader("EncrySoapHeaderValue")]
    [SoapDocumentMethod(Namespace + "TBUploadLog", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string TBUploadLog(string UseZBFileGuid, string ProInfo, string DogNum, string Ext)
    {
        return (string)Invoke("TBUploadLog", new object[] { UseZBFileGuid, ProInfo, DogNum, Ext })[0];
    }

    /// <summary>TBUploadLog for one section (BiaoDuanNo) of the tender.</summary>
    [SoapHeader("EncrySoapHeaderValue")]
    [SoapDocumentMethod(Namespace + "TBUploadLog_MultiBD", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string TBUploadLog_MultiBD(string UseZBFileGuid, string BiaoDuanNo, string ProInfo, string DogNum, string Ext)
    {
        return (string)Invoke("TBUploadLog_MultiBD", new object[] { UseZBFileGuid, BiaoDuanNo, ProInfo, DogNum, Ext })[0];
    }

    /// <summary>Withdraws the last upload of the tender's bid, with the signed statement; the service's answer.</summary>
    [SoapHeader("EncrySoapHeaderValue")]
    [SoapDocumentMethod(Namespace + "CancelLastUpload2", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string CancelLastUpload2(string UseZBFileGuid, string ProInfo, string DogNum, string Ext, string SignInfo, string SignData, string PublicCert)
    {
        return (string)Invoke("CancelLastUpload2", new object[] { UseZBFileGuid, ProInfo, DogNum, Ext, SignInfo, SignData, PublicCert })[0];
    }

    /// <summary>CancelLastUpload2 for one section (BiaoDuanNo) of the tender.</summary>
    [SoapHeader("EncrySoapHeaderValue")]
    [SoapDocumentMethod(Namespace + "CancelLastUpload_MultiBD", RequestNamespace = Namespace, ResponseNamespace = Namespace, Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
    public string CancelLastUpload_MultiBD(string UseZBFileGuid, string BiaoDuanNo, string ProInfo, string DogNum, string Ext, string SignInfo, string SignData, string PublicCert)
    {
        return (string)Invoke("CancelLastUpload_MultiBD", new object[] { UseZBFileGuid, BiaoDuanNo, ProInfo, DogNum, Ext, SignInfo, SignData, PublicCert })[0];
    }
}

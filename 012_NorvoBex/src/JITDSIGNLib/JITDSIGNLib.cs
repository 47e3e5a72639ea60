// Missing rest of the COM interop source this part includes (the wrapper and event-provider
// source is here, the interfaces were not): interfaces with the members the wrapper calls.
namespace JITDSIGNLib
{
    /// <summary>Dispatch interface of the control, with the members its wrapper calls.</summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DJITDSign
    {
        int AddData(string bstrSrcData);
        int AddFile(string bstrSrcFile);
        string AttachSign(string lpstrDN, string pszSrcData);
        string AttachSignEx(string pszDN, string pszFileName, string pszFileNameOut);
        string CreateSignedEnvelop(string bstrSignCertDN, string bstrEncCertDN, string pVarSrcData);
        string CreateSignedEnvelopEx(string bstrSignCertDN, string bstrEncCertDN, string pbstrFileName, string bstrFileNameOut);
        int DecryptEnvelop(string pszEvpContent);
        int DecryptEnvelopEx(string bstrEvpFile);
        string DetachSign(string lpstrDN, string pszSrcData);
        string DetachSignEx(string pszDN, string pszFileName, string pszFileNameOut);
        string EncryptEnvelop(string pszDN, string pszSrcData);
        string EncryptEnvelopEx(string pszDN, string pszFileName, string pszFileNameOut);
        string GetBase64Decode(string bstrBase64Data);
        string GetBase64Encode(string bstrSrcData);
        string GetBase64HashEnCode(string bstrSrcData);
        string GetCertInfo(string pszCertType, int lInfoType, string pszOID);
        string GetCertList(string lpszType, string lpszDN, string lpszSN, string lpszEmail, string lpszIssuer, int lInfoType);
        string GetData();
        int GetErrorCode();
        string GetErrorMessage();
        string GetFile(string bstrFileSavePath);
        string GetVersion();
        int SetAlgorithm(string lpstrSignAlgo, string lpstrEncAlgo);
        int SetCSP(string pszProvider);
        int SetCert(string lpstrCertType, string lpstrDN, string lpstrSN, string lpstrEmail, string lpstrDNIssuer, string lpstrCertBase64);
        int SetCertChooseType(int lType);
        int SetPIN(string pszPIN);
        int VerifyAttachedSign(string bstrSignedData);
        int VerifyAttachedSignEx(string bstrFileNameAttached);
        int VerifyDetachedSign(string pszSignedData, string pszSrcData);
        int VerifyDetachedSignEx(string pszSignedData, string pszFileNameDetached, string pszFileName);
        int VerifySignedEnvelop(string bstrEnvelop);
        int VerifySignedEnvelopEx(string bstrEvpFile);
    }

    /// <summary>Event interface of the control; the wrapper handles no events.</summary>
    public interface _DJITDSignEvents { }

    public interface _DJITDSignEvents_Event { }
}

// Missing rest of the COM interop source this part includes (the wrapper and event-provider
// source is here, the interfaces were not): interfaces with the members the wrapper calls.
namespace HncaCtrlLib
{
    /// <summary>Dispatch interface of the control, with the members its wrapper calls.</summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DHncaCtrl
    {
        void AboutBox();
        string AttachSign(string strDN,string strSrcData);
        string AttachSignEx(string strDN,string strFileName,string strFileNameOut);
        string DecryptEnvelop(string strEnvelop);
        int DecryptEnvelopEx(string strFileNameIn,string strFileNameOut);
        string DetachSign(string strDN,string strSrcData);
        string DetachSignEx(string strDN,string strFileName,string strFileNameOut);
        string EncryptEnvelop(string strSrcData,string strCertBase64);
        string EncryptEnvelopEx(string strFileName,string strCertBase64,string strFileNameOut);
        string GenRandom(int size);
        string GetCertInfo(int nInfoType,string strOID);
        int GetErrorCode();
        string GetErrorMessage();
        string SM2DecryptEnvelop(string strEnvelop);
        int SM2DecryptEnvelopEx(string strFileNameIn,string strFileNameOut);
        string SM2EncryptEnvelop(string strSrcData,string strCertBase64);
        string SM2EncryptEnvelopEx(string strFileName,string strCertBase64,string strFileNameOut);
        string SM2Sign(string strDN,string strSrcData);
        string SM2SignEx(string strDN,string strFileName,string strFileNameOut);
        int SM2Verify(string strSignData,string strSrcData,string strCertBase64);
        int SM2VerifySignEx(string strSignedData,string strFileNameSigned,string strFileName,string strCertBase64);
        int SetAlgorithm(string strSignType,string strEncType);
        int SetCert(string strCertType,string strDN,string strSN,string strEmail,string strDNIssuer,string strCertBase64);
        int SetCertChooseType(int nType);
        int SetCertEx(string strCertType,string strDN,string strSN,string strEmail,string strDNIssuer,string strCertBase64,string strAlg);
        string Sign(string strSN,string strSrcData);
        string SignEx(string strSN,string strFileName,string strFileNameOut);
        int VerifyAttachedSign(string strSignedData);
        int VerifyAttachedSignEx(string strFileNameAttached);
        int VerifyDetachedSign(string strSignedData,string strSrcData);
        int VerifyDetachedSignEx(string strSignedData,string strFileNameDetached,string strFileName);
        int VerifySign(string strSignedData,string strSrcData,string strCertBase64);
        int VerifySignEx(string strSignedData,string strFileNameSigned,string strFileName,string strCertBase64);
    }

    /// <summary>Event interface of the control; the wrapper handles no events.</summary>
    public interface _DHncaCtrlEvents { }

    public interface _DHncaCtrlEvents_Event { }
}

// Missing rest of the COM interop source this part includes (the wrapper and event-provider
// source is here, the interfaces were not): interfaces with the members the wrapper calls.
namespace AXSECURITYLib
{
    /// <summary>Dispatch interface of the control, with the members its wrapper calls.</summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DAXSecurity
    {
        void AboutBox();
        bool AddCertEncode(string lpstrCertEncode);
        bool AddRecipientCert(short nFindType, string bstrKey);
        bool AddRecipientCerts();
        bool B64DecodeFToFile(string inPath, string outPath);
        string B64DecodeFToStr(string inPath);
        bool B64DecodeSToFile(string inStr, string outPath);
        string B64DecodeSToStr(string inStr);
        string B64EncodeFToStr(string inPath);
        bool B64EncodeFileToFile(string inPath, string outPath);
        bool B64EncodeSToFile(string str, string outPath);
        string B64EncodeSToStr(string inStr);
        bool CheckCRL(short validate_type, string path);
        short CheckKey();
        bool DecryptAndVerifyFile(string bstrInFilePath, string bstrOutFilePath, bool bEncoded, bool bIsCheckedCert);
        string DecryptAndVerifyString(string bstrSignature, bool bIsCheckedCert);
        bool DecryptFile(string bstrEncrypedFilePath, string bstrDecryptedFilePath, bool bEncoded);
        string DecryptString(string bstrEncrypedData);
        bool DeleteFileInKey(short id, short nType);
        bool DeleteFileInKey2(short id, short nType, string lppwd);
        bool DisConnect(short nType);
        bool EncryptFile(string bstrInFilePath, string bstrEncryptedFilePath, bool bEncoded);
        string EncryptString(string bstrMessage);
        string GB2312Encode(string str);
        string GetAllCSPName();
        string GetAllDN(short nKeyStore, string lpOID, short nKeyUsage);
        string GetCertBeginDate();
        string GetCertEncode();
        short GetCertEncodesCount();
        string GetCertEndDate();
        string GetCertInfo(short nInfoType, string bstrKeyID);
        int GetExistCSPCount();
        string GetExtensions(short nKeyStore, string lpOID, short nKeyUsage);
        short GetFileRight(short id, short nType);
        string GetKeyPIN(short nType, string lpParm1, string lpParm2);
        string GetLastError();
        string GetOneExtension(short nKeyStore, string lpOID, short nKeyUsage, short nType, string lpKeyStr);
        string GetRecipientCertInfo(short nIndex, short nInfoType, string bstrKeyID);
        string GetSignatureHash(string bstrSignature);
        string GetSignedString();
        string GetSignerCertInfo(short nInfoType, string bstrKeyID);
        bool GetUsbCount(short nType, string lpstr);
        bool IsMWKey();
        bool IsWatchSAFEKey();
        bool LoadCert(string bstrFileName, string bstrPassword);
        bool LoadCertSpecific(short nCertType, short nIsFile, string lpFileName, string lpB64Cert, string lpCertPWD);
        bool OpenCert(short nFindType, string pszCriteria, short nKeyUsage);
        bool OpenCertFromB64Str(string lpCertStr);
        bool OpenDlgPIN(short nType, string lpParm1, string lpParm2);
        string PubKeyEncryptString(string bstrMessage);
        string ReadFileFromKey(short id, short nType);
        string ReadFileFromKey2(short id, short nType, string lppwd);
        bool RemoveAllCertEncodes();
        bool SaveCert(short nSaveType, string lpFilePath);
        void SetFilePublic();
        void SetKeyPWD(short nType, string lpstr);
        bool SetSignaureAlgorithm(short nAlgorithmID);
        bool SetSignerCert(short nFindType, string bstrKey);
        bool SignAndEncryptFile(string pszInFileName, string pszOutFileName, bool bEncoded);
        string SignAndEncryptString(string bstrMessage);
        bool SignFile(string bstrInFileName, string bstrOutFileName, bool bDetached, bool bEncoded);
        string SignFileToString(string bstrInFileName, bool bDetached);
        string SignString(string bstrMessage, bool bDetached);
        bool VerifyFile(string bstrSignedFilePath, string bstrDataFilePath, bool bDetached, bool bEncoded, bool bIsCheckedCert);
        bool VerifyString(string bstrSignature, bool bDetached, bool bIsCheckedCert, string bstrMessage);
        bool WriteFileToKey(string lpstr, short id, short nType);
        bool WriteFileToKey2(string lpstr, short id, short nType, string pwd);
        bool WriteStringToFile(short nType, string lpParameter, string lpText);
        bool isFT3000();
        bool isHaiTai();
    }

    /// <summary>Event interface of the control; the wrapper handles no events.</summary>
    public interface _DAXSecurityEvents { }

    public interface _DAXSecurityEvents_Event { }
}

namespace AXSECURITYLib.JL
{
    /// <summary>Dispatch interface of the control, with the members its wrapper calls.</summary>
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DAXSecurity
    {
        void AboutBox();
        bool AddCertEncode(string lpstrCertEncode);
        bool AddRecipientCert(short nFindType, string bstrKey);
        bool AddRecipientCerts();
        bool B64DecodeFToFile(string inPath, string outPath);
        string B64DecodeFToStr(string inPath);
        bool B64DecodeSToFile(string inStr, string outPath);
        string B64DecodeSToStr(string inStr);
        string B64EncodeFToStr(string inPath);
        bool B64EncodeFileToFile(string inPath, string outPath);
        bool B64EncodeSToFile(string str, string outPath);
        string B64EncodeSToStr(string inStr);
        bool CheckCRL(short validate_type, string path);
        short CheckKey();
        bool DecryptAndVerifyFile(string bstrInFilePath, string bstrOutFilePath, bool bEncoded, bool bIsCheckedCert);
        string DecryptAndVerifyString(string bstrSignature, bool bIsCheckedCert);
        bool DecryptFile(string bstrEncrypedFilePath, string bstrDecryptedFilePath, bool bEncoded);
        string DecryptString(string bstrEncrypedData);
        bool DeleteFileInKey(short id, short nType);
        bool DeleteFileInKey2(short id, short nType, string lppwd);
        bool DisConnect(short nType);
        bool EncryptFile(string bstrInFilePath, string bstrEncryptedFilePath, bool bEncoded);
        string EncryptString(string bstrMessage);
        string GB2312Encode(string str);
        string GetAllCSPName();
        string GetAllDN(short nKeyStore, string lpOID, short nKeyUsage);
        string GetCertBeginDate();
        string GetCertEncode();
        short GetCertEncodesCount();
        string GetCertEndDate();
        string GetCertFormKey(string lpstrSerial, short nType);
        string GetCertInfo(short nInfoType, string bstrKeyID);
        int GetExistCSPCount();
        string GetExtensions(short nKeyStore, string lpOID, short nKeyUsage);
        short GetFileRight(short id, short nType);
        string GetKeyPIN(short nType, string lpParm1, string lpParm2);
        string GetLastError();
        string GetOneExtension(short nKeyStore, string lpOID, short nKeyUsage, short nType, string lpKeyStr);
        string GetRecipientCertInfo(short nIndex, short nInfoType, string bstrKeyID);
        string GetSerial(short nType);
        string GetSignatureHash(string bstrSignature);
        string GetSignedString();
        string GetSignerCertInfo(short nInfoType, string bstrKeyID);
        bool GetUsbCount(short nType, string lpstr);
        string HashData(string inStr);
        bool IsMWKey();
        bool IsWatchSAFEKey();
        bool LoadCert(string bstrFileName, string bstrPassword);
        bool LoadCertSpecific(short nCertType, short nIsFile, string lpFileName, string lpB64Cert, string lpCertPWD);
        bool LoginKey(short nType, string strPWD);
        bool OpenCert(short nFindType, string pszCriteria, short nKeyUsage);
        bool OpenCertFromB64Str(string lpCertStr);
        bool OpenDlgPIN(short nType, string lpParm1, string lpParm2);
        bool PubKeyEncryptFile(string bstrInFilePath, string bstrEncryptedFilePath, bool bEncoded);
        string PubKeyEncryptString(string bstrMessage);
        string ReadFileFromKey(short id, short nType);
        string ReadFileFromKey2(short id, short nType, string lppwd);
        bool RemoveAllCertEncodes();
        bool SaveCert(short nSaveType, string lpFilePath);
        void SetFilePublic();
        void SetKeyPWD(short nType, string lpstr);
        bool SetSignaureAlgorithm(short nAlgorithmID);
        bool SetSignerCert(short nFindType, string bstrKey);
        bool SignAndEncryptFile(string pszInFileName, string pszOutFileName, bool bEncoded);
        string SignAndEncryptString(string bstrMessage);
        bool SignFile(string bstrInFileName, string bstrOutFileName, bool bDetached, bool bEncoded);
        string SignFileToString(string bstrInFileName, bool bDetached);
        string SignString(string bstrMessage, bool bDetached);
        string SignStringWithPIN(string bstrMessage, bool bDetached, string bstrKeyPIN);
        bool VerifyFile(string bstrSignedFilePath, string bstrDataFilePath, bool bDetached, bool bEncoded, bool bIsCheckedCert);
        bool VerifyString(string bstrSignature, bool bDetached, bool bIsCheckedCert, string bstrMessage);
        bool WriteFileToKey(string lpstr, short id, short nType);
        bool WriteFileToKey2(string lpstr, short id, short nType, string pwd);
        bool WriteStringToFile(short nType, string lpParameter, string lpText);
        bool isFT3000();
        bool isHaiTai();
    }

    /// <summary>Event interface of the control; the wrapper handles no events.</summary>
    public interface _DAXSecurityEvents { }

    public interface _DAXSecurityEvents_Event { }
}

namespace AXSECURITYLib
{
    /// <summary>The part of the event provider the included piece lacks: Dispose.</summary>
    internal sealed partial class _DAXSecurityEvents_EventProvider
    {
        /// <summary>The release of the connection point is left to the finalizer, which does it.</summary>
        public void Dispose()
        {
        }
    }
}

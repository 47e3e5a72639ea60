// Stand-in for the COM type library's dispatch interface SOFSmartActiveXLib._DSOFSmartActiveX (the library is not in the sources):
// only the members the AxHost wrapper AxSOFSmartActiveX.cs calls, with the signatures the wrapper gives them.
using System.Runtime.InteropServices;

namespace SOFSmartActiveXLib
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DSOFSmartActiveX
    {
        int SOF_GetLastError();
        string SOF_ExportExChangeUserCert(string containerName);
        string SOF_SignMessage(short flag, string containerName, string inData);
        int SOF_VerifySignedMessage(string messageData, string inData);
        string SOF_GetInfoFromSignedMessage(string signedMessage, short type);
        string SOF_SignDataEx(string containerName, string inData);
        int SOF_IsDefaultPin(string containerName);
        string SOF_EncryptFileEx(string base64EncodeCert, string inFile, string outFile);
        int SOF_DecryptFileEx(string containerName, string base64EnvelopData, string inFile, string outFile);
        string SOF_EncryptFile_quarovo(string base64EncodeCert, string inFile, string outFile);
        string SOF_GetUkeySn(string containerName);
        string SOF_GetSealPic(string containerName, string eSealFileName);
        string SOF_GetCertInfoByOid(string base64EncodeCert, string oid);
        void AboutBox();
        string SOF_GetCertInfo(string base64EncodeCert, short infoType);
        bool Test();
        short SOF_WritePicFile(string fileName, string fileContent, string userPin);
        string SOF_ReadPicFile(string fileName, string userPin);
        string SOF_SignData(string containerName, string inData);
        int SOF_VerifySignedData(string base64EncodeCert, string inData, string signValue);
        bool SOF_Login(string containerName, string passWd);
        int SOF_GetPinRetryCount(string containerName);
        int SOF_ChangePassWd(string containerName, string oldPassWd, string newPassWd);
        string SOF_ExportUserCert(string containerName);
        string TestFun(string path);
        string SOF_GetUserList();
        int SOF_SetSignMethod(int signMethos);
        int SOF_GetSignMethod();
        string SOF_GenRandom(short randomLen);
        string SOF_SignFile(string containerName, string inFile);
        int SOF_VerifySignedFile(string base64EncodeCert, string inFile, string signValue);
        string SOF_EncryptData(string base64EncodeCert, string inData);
        int SOF_SetEncryptMethod(uint encryptMethod);
        int SOF_GetEncryptMethod();
        string SOF_DecryptData(string containerName, string inData);
        int SOF_EncryptFile(string base64EncodeCert, string inFile, string outFile);
        int SOF_DecryptFile(string containerName, string inFile, string outFile);
        [DispId(6)] short retryCount { get; set; }
        [DispId(15)] int signAlgId { get; set; }
        int lastErrorCode { get; set; }
        int encAlgId { get; set; }
    }
}

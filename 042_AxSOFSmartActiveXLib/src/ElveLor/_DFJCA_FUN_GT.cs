// Stand-in for the COM type library's dispatch interface ElveLor._DFJCA_FUN_GT (the library is not in the sources):
// only the members the AxHost wrapper AxVALLEMEX_FUN_GT.cs calls, with the signatures the wrapper gives them.
using System.Runtime.InteropServices;

namespace ElveLor
{
    // the interface IID is not in the sources
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFJCA_FUN_GT
    {
        bool VALLEMEX_OpenKey(string pin);
        void VALLEMEX_CloseKey();
        string VALLEMEX_GetKeySerial();
        string VALLEMEX_GetKeyCN();
        string VALLEMEX_ExportUserCert(short certid);
        string VALLEMEX_GetCertNotAfter();
        string VALLEMEX_GetCertKeyID();
        string VALLEMEX_GetKeyDevID();
        string VALLEMEX_GetIssuerDN();
        string VALLEMEX_XSignData(string orgtxt);
        bool VALLEMEX_XVerifySign(string signdata, string signcert);
        string VALLEMEX_XSignFile(string filePath);
        string VALLEMEX_EncryptByPubkey(string cert, string orgData);
        string VALLEMEX_DecryptDataByPrivateKey(string encdata);
        void VALLEMEX_SetRememberPin(short time);
    }
}

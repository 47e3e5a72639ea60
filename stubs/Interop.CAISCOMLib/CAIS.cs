// Stands in for CAISCOMLib.CAIS / CAISClass, the COM interop types of the CAIS SOF signing object
// (CLSID {A252C809-ACF9-4391-96D7-2C2195FDA660}, as the part's ZALNOTIA class creates it). Creating
// the class creates that COM object; members hand on to it late-bound. Where it is not registered
// (e.g. on Linux), creation throws COMException, as the interop class does.
using System;
using System.Reflection;

namespace CAISCOMLib
{
    public interface CAIS
    {
        string SOF_GenRandom(int length);
        string SOF_GetUserList();
        string SOF_ExportUserCert(string certId);
        string SOF_ExportExChangeUserCert(string certId);
        string SOF_GetCertInfo(string cert, int type);
        string SOF_SignData(string certId, string data);
        string SOF_SignFile(string certId, string file);
        bool SOF_VerifySignedFile(string cert, string file, string signature);
        int SOF_GetLastError();
        string SOF_EncryptData(string cert, string data);
        string SOF_DecryptData(string certId, string data);
        string SOF_SymEncryptData(string key, string data);
        string SOF_SymDecryptData(string key, string data);
        bool SOF_SymEncryptFile(string key, string inFile, string outFile);
        bool SOF_SymDecryptFile(string key, string inFile, string outFile);
    }

    public class CAISClass : CAIS
    {
        private readonly object cais;

        public CAISClass()
        {
            cais = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("A252C809-ACF9-4391-96D7-2C2195FDA660"), true));
        }

        private object Call(string name, params object[] args)
        {
            return cais.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, cais, args);
        }

        public string SOF_GenRandom(int length) { return Convert.ToString(Call("SOF_GenRandom", length)); }
        public string SOF_GetUserList() { return Convert.ToString(Call("SOF_GetUserList")); }
        public string SOF_ExportUserCert(string certId) { return Convert.ToString(Call("SOF_ExportUserCert", certId)); }
        public string SOF_ExportExChangeUserCert(string certId) { return Convert.ToString(Call("SOF_ExportExChangeUserCert", certId)); }
        public string SOF_GetCertInfo(string cert, int type) { return Convert.ToString(Call("SOF_GetCertInfo", cert, type)); }
        public string SOF_SignData(string certId, string data) { return Convert.ToString(Call("SOF_SignData", certId, data)); }
        public string SOF_SignFile(string certId, string file) { return Convert.ToString(Call("SOF_SignFile", certId, file)); }
        public bool SOF_VerifySignedFile(string cert, string file, string signature) { return Convert.ToBoolean(Call("SOF_VerifySignedFile", cert, file, signature)); }
        public int SOF_GetLastError() { return Convert.ToInt32(Call("SOF_GetLastError")); }
        public string SOF_EncryptData(string cert, string data) { return Convert.ToString(Call("SOF_EncryptData", cert, data)); }
        public string SOF_DecryptData(string certId, string data) { return Convert.ToString(Call("SOF_DecryptData", certId, data)); }
        public string SOF_SymEncryptData(string key, string data) { return Convert.ToString(Call("SOF_SymEncryptData", key, data)); }
        public string SOF_SymDecryptData(string key, string data) { return Convert.ToString(Call("SOF_SymDecryptData", key, data)); }
        public bool SOF_SymEncryptFile(string key, string inFile, string outFile) { return Convert.ToBoolean(Call("SOF_SymEncryptFile", key, inFile, outFile)); }
        public bool SOF_SymDecryptFile(string key, string inFile, string outFile) { return Convert.ToBoolean(Call("SOF_SymDecryptFile", key, inFile, outFile)); }
    }
}

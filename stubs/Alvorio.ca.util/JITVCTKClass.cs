// Stands in for Alvorio.ca.util.JITVCTKClass, the COM class of the JIT VCTK signing control
// (CLSID {707C7D52-85A8-4584-8954-573EFCE77488}, as the calling code's own <object> tag names it).
// Creating the class creates that COM object; members hand on to it late-bound. Where it is not
// registered (e.g. on Linux), creation throws COMException, as a COM interop class does.
using System;
using System.Reflection;

namespace Alvorio.ca.util
{
    public class JITVCTKClass
    {
        private readonly object ctl;

        public JITVCTKClass()
        {
            ctl = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("707C7D52-85A8-4584-8954-573EFCE77488"), true));
        }

        private object Call(string name, params object[] args)
        {
            return ctl.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, ctl, args);
        }

        public void SetCertChooseType(int type) { Call("SetCertChooseType", type); }
        public int SetCert(string type, string store, string sn, string issuer, string subject, string cert) { return Convert.ToInt32(Call("SetCert", type, store, sn, issuer, subject, cert)); }
        public int SetCertEx(string store, string type, string sn, string issuer, string subject, string issuerDN, string cert) { return Convert.ToInt32(Call("SetCertEx", store, type, sn, issuer, subject, issuerDN, cert)); }
        public string GetCertInfo(string type, int item, string oid) { return Convert.ToString(Call("GetCertInfo", type, item, oid)); }
        public string AttachSignStr(string dn, string data) { return Convert.ToString(Call("AttachSignStr", dn, data)); }
        public int VerifyAttachedSign(string signature) { return Convert.ToInt32(Call("VerifyAttachedSign", signature)); }
        public string EncryptEnvelopStr(string dn, string data) { return Convert.ToString(Call("EncryptEnvelopStr", dn, data)); }
        public int DecryptEnvelop(string data) { return Convert.ToInt32(Call("DecryptEnvelop", data)); }
        public string GetData() { return Convert.ToString(Call("GetData")); }
    }
}

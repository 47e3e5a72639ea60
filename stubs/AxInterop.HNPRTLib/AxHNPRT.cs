// Stands in for AxHNPRTLib.AxHNPRT, the Windows Forms wrapper of the SM2 key control (an ActiveX control,
// CLSID {9d005c93-5748-41db-97d9-0985374bde51}, as the calling code's own <object> tag names it). Each method hands the call on,
// late-bound, to the attached control; with no control attached (ActiveX is not there, e.g. on
// Linux) it throws InvalidActiveXStateException, as the generated wrapper does.
using System.Reflection;
using System.Windows.Forms;

namespace AxHNPRTLib
{
    [AxHost.Clsid("{9d005c93-5748-41db-97d9-0985374bde51}")]
    public class AxHNPRT : AxHost
    {
        public AxHNPRT() : base("9d005c93-5748-41db-97d9-0985374bde51") { }

        private object Call(string name, params object[] args)
        {
            object ocx = GetOcx();
            if (ocx == null)
                throw new InvalidActiveXStateException(name, ActiveXInvokeKind.MethodInvoke);
            return ocx.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, ocx, args);
        }

        public virtual object SM2SetCert(string type, string store, string sn, string issuer, string subject, string cert) { return Call("SM2SetCert", type, store, sn, issuer, subject, cert); }
        public virtual object SetSM2CertChooseType(int type) { return Call("SetSM2CertChooseType", type); }
        public virtual object SM2Config(string device) { return Call("SM2Config", device); }
        public virtual string GetSM2CertInfo(int item, string oid) { return System.Convert.ToString(Call("GetSM2CertInfo", item, oid)); }
        public virtual object VerifyPin(string pin) { return Call("VerifyPin", pin); }
        public virtual string SM2Sign(string dn, string data) { return System.Convert.ToString(Call("SM2Sign", dn, data)); }
        public virtual object SM2VerifySign(string signature, string data, string cert) { return Call("SM2VerifySign", signature, data, cert); }
        public virtual object SM2EncryptInit() { return Call("SM2EncryptInit"); }
        public virtual object SM2EncryptEnvelop(string data, string cert) { return Call("SM2EncryptEnvelop", data, cert); }
        public virtual object SM2EncryptFinal() { return Call("SM2EncryptFinal"); }
        public virtual object SM2DecryptInit() { return Call("SM2DecryptInit"); }
        public virtual object SM2DecryptEnvelop(string data) { return Call("SM2DecryptEnvelop", data); }
    }
}

// Stands in for AxSZCAPKIALib2.AxSZCAPKIA, the Windows Forms wrapper of the SZCA PKI key control (an ActiveX control,
// CLSID {31d9c2d1-3bec-4b25-87d6-16f6c3d75de6}, as the calling code's own <object> tag names it). Each method hands the call on,
// late-bound, to the attached control; with no control attached (ActiveX is not there, e.g. on
// Linux) it throws InvalidActiveXStateException, as the generated wrapper does.
using System.Reflection;
using System.Windows.Forms;

namespace AxSZCAPKIALib2
{
    [AxHost.Clsid("{31d9c2d1-3bec-4b25-87d6-16f6c3d75de6}")]
    public class AxSZCAPKIA : AxHost
    {
        public AxSZCAPKIA() : base("31d9c2d1-3bec-4b25-87d6-16f6c3d75de6") { }

        private object Call(string name, params object[] args)
        {
            object ocx = GetOcx();
            if (ocx == null)
                throw new InvalidActiveXStateException(name, ActiveXInvokeKind.MethodInvoke);
            return ocx.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, ocx, args);
        }

        public virtual object AxInit() { return Call("AxInit"); }
        public virtual object AxSetCertFilterStr(string filter) { return Call("AxSetCertFilterStr", filter); }
        public virtual object AxSetCertFilterStrP1(string filter) { return Call("AxSetCertFilterStrP1", filter); }
        public virtual object AxSetKeyStore() { return Call("AxSetKeyStore"); }
        public virtual object AxSetKeyStoreP1() { return Call("AxSetKeyStoreP1"); }
        public virtual object AxGetCertInfo(string item) { return Call("AxGetCertInfo", item); }
        public virtual object AxGetCertData() { return Call("AxGetCertData"); }
        public virtual object AxSetDetach(bool detach) { return Call("AxSetDetach", detach); }
        public virtual object AxSign(string data) { return Call("AxSign", data); }
        public virtual object AxVerifyDetach(string signature, string data) { return Call("AxVerifyDetach", signature, data); }
        public virtual bool AxSetCert(string cert) { return System.Convert.ToBoolean(Call("AxSetCert", cert)); }
        public virtual object AxEnvelopP1(string data) { return Call("AxEnvelopP1", data); }
        public virtual object AxDecodeP1(string data) { return Call("AxDecodeP1", data); }
    }
}

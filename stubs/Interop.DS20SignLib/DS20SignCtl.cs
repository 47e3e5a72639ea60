// Stands in for DS20SignLib.DS20SignCtlClass and DS20SignLib.Certificates, the COM interop types of
// the DS20 signing control (CLSID {717F80ED-822C-4490-8F4D-9E8981277B17}, as the calling code's own
// <object> tag names it). Creating the class creates that COM object; members hand on to it
// late-bound. Where the control is not registered (e.g. on Linux), creation throws COMException,
// as the interop class does.
using System;
using System.Reflection;

namespace DS20SignLib
{
    public class DS20SignCtlClass
    {
        private readonly object ctl;

        public DS20SignCtlClass()
        {
            ctl = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("717F80ED-822C-4490-8F4D-9E8981277B17"), true));
        }

        private object Call(string name, params object[] args)
        {
            return ctl.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, ctl, args);
        }

        public Certificates Certificates
        {
            get { return new Certificates(ctl.GetType().InvokeMember("Certificates", BindingFlags.GetProperty, null, ctl, null)); }
        }

        public object VerifyMsg(string signature, int flags, string data) { return Call("VerifyMsg", signature, flags, data); }
        public object ExCertEncrypt(string cert, string data) { return Call("ExCertEncrypt", cert, data); }
        public object EnvelopedDecryptMsg(string data, int length) { return Call("EnvelopedDecryptMsg", data, length); }
    }

    /// <summary>The control's certificate collection: Count and the certificate objects by index.</summary>
    public class Certificates
    {
        private readonly object items;

        internal Certificates(object items) { this.items = items; }

        public int Count
        {
            get { return Convert.ToInt32(items.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, items, null)); }
        }

        public object this[int index]
        {
            get { return items.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, items, new object[] { index }); }
        }
    }
}

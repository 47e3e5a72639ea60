// Stands in for AxJITSECURITYTOOLLib.AxJITSecurityTool, the Windows Forms wrapper of the JIT security tool (envelope) control (an ActiveX control,
// CLSID {f1fdd7d2-0192-4f66-a015-4fc6235e8b74}, as the calling code's own <object> tag names it). Each method hands the call on,
// late-bound, to the attached control; with no control attached (ActiveX is not there, e.g. on
// Linux) it throws InvalidActiveXStateException, as the generated wrapper does.
using System.Reflection;
using System.Windows.Forms;

namespace AxJITSECURITYTOOLLib
{
    [AxHost.Clsid("{f1fdd7d2-0192-4f66-a015-4fc6235e8b74}")]
    public class AxJITSecurityTool : AxHost
    {
        public AxJITSecurityTool() : base("f1fdd7d2-0192-4f66-a015-4fc6235e8b74") { }

        private object Call(string name, params object[] args)
        {
            object ocx = GetOcx();
            if (ocx == null)
                throw new InvalidActiveXStateException(name, ActiveXInvokeKind.MethodInvoke);
            return ocx.GetType().InvokeMember(name, BindingFlags.InvokeMethod, null, ocx, args);
        }

        public virtual void initcontrol() { Call("initcontrol"); }
        public virtual int encEnvelop(string cert, string data) { return System.Convert.ToInt32(Call("encEnvelop", cert, data)); }
        public virtual int decEnvelop(string device, string pin, string data) { return System.Convert.ToInt32(Call("decEnvelop", device, pin, data)); }
        public virtual string getconten() { return System.Convert.ToString(Call("getconten")); }
    }
}

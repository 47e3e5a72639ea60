// Stands in for AxIWEBOALib.AxDocEdit, the Windows Forms wrapper of the iWebOffice document
// ActiveX control. The control is not on this machine (no ActiveX here), so, as the generated
// wrapper does when its control was not created, each method throws InvalidActiveXStateException.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxIWEBOALib
{
    public class AxDocEdit : Control, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Checks the key's PIN through the control: 1 means correct.</summary>
        public virtual int CheckUserPin(int certType, string pin, string cspName)
        {
            throw new AxHost.InvalidActiveXStateException("CheckUserPin", AxHost.ActiveXInvokeKind.MethodInvoke);
        }
    }
}

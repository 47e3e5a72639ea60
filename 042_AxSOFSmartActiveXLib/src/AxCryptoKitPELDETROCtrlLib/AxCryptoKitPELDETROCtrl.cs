/*
 * Relays the control's CallJsFun and UseJsFun callbacks to the owning AxCryptoKitPELDETROCtrl,
 * with that control as the sender. CallJsFun's string travels in a small event object, and
 * UseJsFun sends an empty EventArgs.
 */
namespace AxCryptoKitPELDETROCtrlLib {
    
    
    public class _DCppActivexSecondEvents_CallJsFunEvent {
        
        /// <summary>
        /// Holds the string exactly as the callback delivered it.
        /// </summary>
        public string strFirst;
        
        public _DCppActivexSecondEvents_CallJsFunEvent(string strFirst) {
            this.strFirst = strFirst;
        }
    }
    
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxCryptoKitPELDETROCtrlEventMulticaster : CryptoKitPELDETROCtrlLib._DCppActivexSecondEvents {
        
        private AxCryptoKitPELDETROCtrl parent;
        
        public AxCryptoKitPELDETROCtrlEventMulticaster(AxCryptoKitPELDETROCtrl parent) {
            this.parent = parent;
        }
        
        public virtual void CallJsFun(string strFirst) {
            _DCppActivexSecondEvents_CallJsFunEvent e = new _DCppActivexSecondEvents_CallJsFunEvent(strFirst);
            // parent is assigned only in the constructor, so a null parent there would make this
            // call throw.
            this.parent.RaiseOnCallJsFun(this.parent, e);
        }
        
        public virtual void UseJsFun() {
            System.EventArgs e = new System.EventArgs();
            this.parent.RaiseOnUseJsFun(this.parent, e);
        }
    }
}

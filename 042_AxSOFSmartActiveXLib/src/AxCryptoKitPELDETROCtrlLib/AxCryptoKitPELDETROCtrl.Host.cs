// The AxHost wrapper AxCryptoKitPELDETROCtrl whose event multicaster and event-args class stand in
// AxCryptoKitPELDETROCtrl.cs: written from that file (the RaiseOn* methods it calls, the sink it is handed)
// in the form of the other wrappers of this library. The control's CLSID is not in the sources.
namespace AxCryptoKitPELDETROCtrlLib {

    public delegate void _DCppActivexSecondEvents_CallJsFunEventHandler(object sender, _DCppActivexSecondEvents_CallJsFunEvent e);

    // CLSID chosen: the sources do not give the control's class id; it only has to match the base constructor's string.
    [System.Windows.Forms.AxHost.ClsidAttribute("{6e1b7a3c-2f4d-4c1e-9b8a-5d0c3e7f1a24}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxCryptoKitPELDETROCtrl : System.Windows.Forms.AxHost {

        private object ocx;
        private AxCryptoKitPELDETROCtrlEventMulticaster eventMulticaster;
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        public AxCryptoKitPELDETROCtrl() :
                base("6e1b7a3c-2f4d-4c1e-9b8a-5d0c3e7f1a24") {
        }

        public event _DCppActivexSecondEvents_CallJsFunEventHandler OnCallJsFun;

        public event System.EventHandler OnUseJsFun;

        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxCryptoKitPELDETROCtrlEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(CryptoKitPELDETROCtrlLib._DCppActivexSecondEvents));
            }
            catch (System.Exception ) {
            }
        }

        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }

        protected override void AttachInterfaces() {
            try {
                this.ocx = this.GetOcx();
            }
            catch (System.Exception ) {
            }
        }

        internal void RaiseOnCallJsFun(object sender, _DCppActivexSecondEvents_CallJsFunEvent e) {
            if ((this.OnCallJsFun != null)) {
                this.OnCallJsFun(sender, e);
            }
        }

        internal void RaiseOnUseJsFun(object sender, System.EventArgs e) {
            if ((this.OnUseJsFun != null)) {
                this.OnUseJsFun(sender, e);
            }
        }
    }
}

/*
 * Wraps a COM control, created from the class id given to the AxHost base constructor, and exposes
 * its calls as typed .NET methods. AttachInterfaces casts GetOcx into the ocx field. Each method
 * then tests that field, throws InvalidActiveXStateException with its own name if it is null, and
 * otherwise returns the control's int or string untouched. CreateSink attaches an event sink via a
 * connection-point cookie, and DetachSink releases it. Every exception in those three overrides is
 * swallowed, so setup problems appear only as later state exceptions or silent event loss.
 */
namespace AxObroTro {
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{f32f809f-efd4-4ae2-962f-758f775d9fa3}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxEpH5Tool : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Stays null until AttachInterfaces completes the cast, and stays null for good if that
        /// cast throws, since the exception is discarded.
        /// </summary>
        private ObroTro._DEpH5Tool ocx;
        
        private AxEpH5ToolEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Only CreateSink sets it. DetachSink tolerates it being null because its catch absorbs
        /// the resulting exception.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Must carry the same class id as ClsidAttribute, because AxHost builds the control from
        /// this string.
        /// </summary>
        public AxEpH5Tool() : 
                base("f32f809f-efd4-4ae2-962f-758f775d9fa3") {
        }

        /// <summary>
        /// index and strlic are forwarded in that order, and the string result is returned without
        /// inspection.
        /// </summary>
        public virtual string ReadImgData(int index, string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadImgData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.ReadImgData(index, strlic);
            return ret;
        }

        /// <summary>
        /// The int result comes back raw from the control and is not mapped to an exception or enum
        /// here.
        /// </summary>
        public virtual int CheckPin(int catype, string strpwd) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CheckPin", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret;
            ret = this.ocx.CheckPin(catype, strpwd);
            return ret;
        }

        public virtual string GetSignCert() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSignCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetSignCert();
            return ret;
        }

        public virtual string SignData(string data) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SignData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.SignData(data);
            return ret;
        }

        /// <summary>
        /// data, cert and ds are passed in that order, and the control's int is returned unchanged.
        /// </summary>
        public virtual int VerifyData(string data, string cert, string ds) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int ret;
            ret = this.ocx.VerifyData(data, cert, ds);
            return ret;
        }

        /// <summary>
        /// catype is passed as given, with no range check on this side.
        /// </summary>
        public virtual string GetSealData(int catype) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSealData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetSealData(catype);
            return ret;
        }

        public virtual string DecSealData(string sealdata) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecSealData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.DecSealData(sealdata);
            return ret;
        }

        public virtual string DecLicense(string lic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecLicense", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.DecLicense(lic);
            return ret;
        }

        /// <summary>
        /// pDFType and licenseKey go straight through, and the returned string is not examined.
        /// </summary>
        public virtual string GetDevSealData(int pDFType, string licenseKey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDevSealData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetDevSealData(pDFType, licenseKey);
            return ret;
        }

        public virtual string GetSealXS(string strlic) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSealXS", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetSealXS(strlic);
            return ret;
        }

        public virtual string GetSealTG() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSealTG", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetSealTG();
            return ret;
        }

        public virtual string CertYouXiaoQi() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CertYouXiaoQi", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.CertYouXiaoQi();
            return ret;
        }

        public virtual string DecAsnSeal(string sealdata) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecAsnSeal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.DecAsnSeal(sealdata);
            return ret;
        }

        /// <summary>
        /// Unlike ReadImgData, the index parameter here is a string, matching the control's
        /// interface, and it is forwarded without conversion.
        /// </summary>
        public virtual string GetSealInfo(string index) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetSealInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetSealInfo(index);
            return ret;
        }

        /// <summary>
        /// Takes the same argument shapes as GetDevSealData and forwards them in the same order.
        /// </summary>
        public virtual string GetQZTime(int pDFType, string licenseKey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetQZTime", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.GetQZTime(pDFType, licenseKey);
            return ret;
        }

        /// <summary>
        /// Creates the multicaster around this wrapper and connects it to _DEpH5ToolEvents on
        /// this.ocx, so ocx must already be set by AttachInterfaces.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxEpH5ToolEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ObroTro._DEpH5ToolEvents));
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// The catch also absorbs the null reference raised when CreateSink never assigned cookie.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// A control that does not implement _DEpH5Tool makes this cast throw, and swallowing it
        /// leaves ocx null.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((ObroTro._DEpH5Tool)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
    
    /// <summary>
    /// With ClassInterfaceType.None, COM reaches this sink only through _DEpH5ToolEvents. It keeps
    /// the parent wrapper and defines no handler methods beyond its constructor.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxEpH5ToolEventMulticaster : ObroTro._DEpH5ToolEvents {
        
        private AxEpH5Tool parent;
        
        public AxEpH5ToolEventMulticaster(AxEpH5Tool parent) {
            this.parent = parent;
        }
    }
}

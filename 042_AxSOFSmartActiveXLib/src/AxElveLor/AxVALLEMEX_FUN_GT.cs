/*
 * Exposes a COM control, created from the class id passed to the AxHost base, through typed
 * methods that each forward one call to it. The ocx field is the shared state: AttachInterfaces
 * assigns it by casting GetOcx, and every method throws InvalidActiveXStateException carrying its
 * own name while ocx is still null. Results come back as the control produced them, whether bool,
 * string or nothing. CreateSink and DetachSink connect and disconnect an event sink through a
 * cookie. Failures in either, and in AttachInterfaces, are caught and dropped, so they surface
 * only as that exception on a later call or as missing events.
 */
namespace AxElveLor {
    
    [System.Windows.Forms.AxHost.ClsidAttribute("{01419d2b-9ed5-4fb7-803f-27cc07f35384}")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    public class AxVALLEMEX_FUN_GT : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Null until AttachInterfaces succeeds. A swallowed cast failure leaves it null for the
        /// life of the wrapper, so every method call then throws.
        /// </summary>
        private ElveLor._DFJCA_FUN_GT ocx;
        
        private AxVALLEMEX_FUN_GTEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Assigned only in CreateSink and read only by DetachSink.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// The class id string must match the ClsidAttribute above, since AxHost creates the
        /// control from this value.
        /// </summary>
        public AxVALLEMEX_FUN_GT() : 
                base("01419d2b-9ed5-4fb7-803f-27cc07f35384") {
        }
        
        /// <summary>
        /// pin is passed through as given, and the control's bool is returned unchanged; no retry
        /// or state is kept here.
        /// </summary>
        public virtual bool VALLEMEX_OpenKey(string pin) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_OpenKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret;
            ret = this.ocx.VALLEMEX_OpenKey(pin);
            return ret;
        }

        /// <summary>
        /// Has no result, so the only failure visible on this side is the null-control exception or
        /// whatever the COM call itself throws.
        /// </summary>
        public virtual void VALLEMEX_CloseKey() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_CloseKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.VALLEMEX_CloseKey();
        }

        public virtual string VALLEMEX_GetKeySerial() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_GetKeySerial", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_GetKeySerial();
            return ret;
        }

        public virtual string VALLEMEX_GetKeyCN() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_GetKeyCN", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_GetKeyCN();
            return ret;
        }

        /// <summary>
        /// certid is a short, matching the control's interface, so callers holding an int must
        /// narrow it before calling.
        /// </summary>
        public virtual string VALLEMEX_ExportUserCert(short certid) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_ExportUserCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_ExportUserCert(certid);
            return ret;
        }

        public virtual string VALLEMEX_GetCertNotAfter() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_GetCertNotAfter", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_GetCertNotAfter();
            return ret;
        }

        public virtual string VALLEMEX_GetCertKeyID() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_GetCertKeyID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_GetCertKeyID();
            return ret;
        }

        public virtual string VALLEMEX_GetKeyDevID() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_GetKeyDevID", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_GetKeyDevID();
            return ret;
        }

        public virtual string VALLEMEX_GetIssuerDN() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_GetIssuerDN", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_GetIssuerDN();
            return ret;
        }

        public virtual string VALLEMEX_XSignData(string orgtxt) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_XSignData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_XSignData(orgtxt);
            return ret;
        }

        /// <summary>
        /// signdata and signcert go to the control in that order, and its bool is returned as is.
        /// </summary>
        public virtual bool VALLEMEX_XVerifySign(string signdata, string signcert) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_XVerifySign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool ret;
            ret = this.ocx.VALLEMEX_XVerifySign(signdata, signcert);
            return ret;
        }

        /// <summary>
        /// filePath is forwarded as a plain string, with no check here that the path exists.
        /// </summary>
        public virtual string VALLEMEX_XSignFile(string filePath) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_XSignFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_XSignFile(filePath);
            return ret;
        }

        /// <summary>
        /// Argument order is cert first, then orgData, exactly as the control's method declares
        /// them.
        /// </summary>
        public virtual string VALLEMEX_EncryptByPubkey(string cert, string orgData) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_EncryptByPubkey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_EncryptByPubkey(cert, orgData);
            return ret;
        }

        public virtual string VALLEMEX_DecryptDataByPrivateKey(string encdata) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_DecryptDataByPrivateKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string ret;
            ret = this.ocx.VALLEMEX_DecryptDataByPrivateKey(encdata);
            return ret;
        }

        /// <summary>
        /// time is a short passed straight through, and nothing is returned or cached on this side.
        /// </summary>
        public virtual void VALLEMEX_SetRememberPin(short time) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VALLEMEX_SetRememberPin", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.VALLEMEX_SetRememberPin(time);
        }

        /// <summary>
        /// Makes the multicaster with this wrapper as parent and subscribes it to
        /// _DFJCA_FUN_GTEvents on this.ocx. It therefore depends on ocx having been set by
        /// AttachInterfaces.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxVALLEMEX_FUN_GTEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(ElveLor._DFJCA_FUN_GTEvents));
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// If cookie was never assigned, the null dereference here is caught along with any COM
        /// error.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }

        /// <summary>
        /// The cast to _DFJCA_FUN_GT throws if the created object lacks that interface, and the
        /// catch leaves ocx null.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((ElveLor._DFJCA_FUN_GT)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
    }
    
    /// <summary>
    /// COM sees this sink only through _DFJCA_FUN_GTEvents, because ClassInterfaceType.None stops a
    /// class interface being generated. It stores the parent and declares no handler methods.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxVALLEMEX_FUN_GTEventMulticaster : ElveLor._DFJCA_FUN_GTEvents {
        
        private AxVALLEMEX_FUN_GT parent;
        
        public AxVALLEMEX_FUN_GTEventMulticaster(AxVALLEMEX_FUN_GT parent) {
            this.parent = parent;
        }
    }
}

/*
 * Hosts a COM ActiveX control inside a Windows Forms AxHost, so a form can hold it and code can
 * call its methods as ordinary .NET methods. The constructor hands AxHost the class id. Once
 * AxHost has created the underlying object, it calls AttachInterfaces, which stores the typed
 * interface in ocx. It then calls CreateSink, which connects an event multicaster through a
 * connection point; DetachSink later disconnects it. Every public method checks ocx first and
 * throws InvalidActiveXStateException when it is null. Otherwise it forwards its arguments
 * unchanged and returns the control's result as is.
 */
namespace AxJITDSIGNLib.QUAVINO {
    /// <summary>
    /// The attributes make the control visible on the designer surface and give AxHost its class
    /// id. The constructor passes the same id string to the base class, so the two must be changed
    /// together.
    /// </summary>
    [global::System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [global::System.Windows.Forms.AxHost.ClsidAttribute("{06ca9432-d9bd-4867-8475-770b131e1759}")]
    public class AxJITDSign : global::System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Connection point cookie created in CreateSink and disconnected in DetachSink. It stays
        /// null if CreateSink threw before assigning it; the Disconnect call then throws inside
        /// DetachSink's try block, and that exception is ignored.
        /// </summary>
        private global::System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Sink object passed to the connection point in CreateSink; it keeps a reference back to
        /// this control.
        /// </summary>
        private AxJITDSignEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Typed interface to the live ActiveX object, set by AttachInterfaces. It is null before
        /// that call, or if the cast failed. This is the state every wrapper method checks before
        /// forwarding.
        /// </summary>
        private global::JITDSIGNLib._DJITDSign ocx;
        
        /// <summary>
        /// Only passes the class id, without braces, to AxHost. The ActiveX object is created later
        /// in AxHost's own lifecycle, so ocx is still null when this constructor returns.
        /// </summary>
        public AxJITDSign() : 
                base("06ca9432-d9bd-4867-8475-770b131e1759") {
        }

        /// <summary>
        /// Forwards to the control and returns its integer result. Like every wrapper here, it
        /// throws InvalidActiveXStateException naming the method and the invoke kind when no
        /// ActiveX object is attached.
        /// </summary>
        public virtual int AddData(string bstrSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("AddData", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddData(bstrSrcData);
        }

        /// <summary>
        /// Same guard-then-forward shape as AddData, with a path string in place of in-memory data.
        /// </summary>
        public virtual int AddFile(string bstrSrcFile) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("AddFile", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AddFile(bstrSrcFile);
        }
        
        /// <summary>
        /// AxHost calls this after creating the ActiveX object. The cast to _DJITDSign throws if
        /// the object lacks that interface, and the empty catch swallows the exception. ocx then
        /// stays null, so the failure surfaces later as InvalidActiveXStateException on the first
        /// method call rather than here.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                this.ocx = ((global::JITDSIGNLib._DJITDSign)(this.GetOcx()));
            }
            catch (global::System.Exception ) {
            }
        }

        /// <summary>
        /// Returns the control's string result unchanged. DetachSign, EncryptEnvelop and their Ex
        /// variants follow the same shape; the Ex variants take file-name arguments instead of
        /// data.
        /// </summary>
        public virtual string AttachSign(string lpstrDN, string pszSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("AttachSign", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AttachSign(lpstrDN, pszSrcData);
        }

        public virtual string AttachSignEx(string pszDN, string pszFileName, string pszFileNameOut) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("AttachSignEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.AttachSignEx(pszDN, pszFileName, pszFileNameOut);
        }

        /// <summary>
        /// Takes a signing DN, an encryption DN and the source data, forwarded in this order.
        /// Reordering the parameters here would silently swap the certificates passed to the
        /// control.
        /// </summary>
        public virtual string CreateSignedEnvelop(string bstrSignCertDN, string bstrEncCertDN, string pVarSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateSignedEnvelop", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateSignedEnvelop(bstrSignCertDN, bstrEncCertDN, pVarSrcData);
        }

        public virtual string CreateSignedEnvelopEx(string bstrSignCertDN, string bstrEncCertDN, string pbstrFileName, string bstrFileNameOut) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateSignedEnvelopEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CreateSignedEnvelopEx(bstrSignCertDN, bstrEncCertDN, pbstrFileName, bstrFileNameOut);
        }
        
        /// <summary>
        /// Builds the multicaster and advises it on the _DJITDSignEvents connection point of ocx.
        /// Any exception is swallowed, so the control still loads without an event connection, and
        /// cookie may stay null.
        /// </summary>
        protected override void CreateSink() {
            try {
                this.eventMulticaster = new AxJITDSignEventMulticaster(this);
                this.cookie = new global::System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(global::JITDSIGNLib._DJITDSignEvents));
            }
            catch (global::System.Exception ) {
            }
        }

        /// <summary>
        /// Returns an integer status. SDLYCAImp treats 0 as success and then calls GetData to read
        /// the decrypted result.
        /// </summary>
        public virtual int DecryptEnvelop(string pszEvpContent) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DecryptEnvelop", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DecryptEnvelop(pszEvpContent);
        }

        public virtual int DecryptEnvelopEx(string bstrEvpFile) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DecryptEnvelopEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DecryptEnvelopEx(bstrEvpFile);
        }

        /// <summary>
        /// SDLYCAImp calls this with an empty DN right after SetCert, and uses the returned string
        /// as the detached signature value.
        /// </summary>
        public virtual string DetachSign(string lpstrDN, string pszSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DetachSign", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetachSign(lpstrDN, pszSrcData);
        }

        public virtual string DetachSignEx(string pszDN, string pszFileName, string pszFileNameOut) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("DetachSignEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.DetachSignEx(pszDN, pszFileName, pszFileNameOut);
        }
        
        /// <summary>
        /// Undoes CreateSink when AxHost tears the control down. Errors are ignored so that
        /// disposal is not interrupted.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (global::System.Exception ) {
            }
        }

        public virtual string EncryptEnvelop(string pszDN, string pszSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptEnvelop", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.EncryptEnvelop(pszDN, pszSrcData);
        }

        public virtual string EncryptEnvelopEx(string pszDN, string pszFileName, string pszFileNameOut) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptEnvelopEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.EncryptEnvelopEx(pszDN, pszFileName, pszFileNameOut);
        }

        public virtual string GetBase64Decode(string bstrBase64Data) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBase64Decode", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetBase64Decode(bstrBase64Data);
        }

        public virtual string GetBase64Encode(string bstrSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBase64Encode", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetBase64Encode(bstrSrcData);
        }

        public virtual string GetBase64HashEnCode(string bstrSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBase64HashEnCode", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetBase64HashEnCode(bstrSrcData);
        }

        /// <summary>
        /// lInfoType selects which field the control returns. SDLYCAImp passes 0, 2, 6 and 8, each
        /// time with an empty OID string.
        /// </summary>
        public virtual string GetCertInfo(string pszCertType, int lInfoType, string pszOID) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCertInfo", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCertInfo(pszCertType, lInfoType, pszOID);
        }

        public virtual string GetCertList(string lpszType, string lpszDN, string lpszSN, string lpszEmail, string lpszIssuer, int lInfoType) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCertList", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetCertList(lpszType, lpszDN, lpszSN, lpszEmail, lpszIssuer, lInfoType);
        }

        /// <summary>
        /// Takes no arguments, so it can only return state the control kept from an earlier call;
        /// GetDecryptSK calls it after DecryptEnvelop.
        /// </summary>
        public virtual string GetData() {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetData", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetData();
        }

        public virtual int GetErrorCode() {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetErrorCode", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetErrorCode();
        }

        public virtual string GetErrorMessage() {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetErrorMessage", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetErrorMessage();
        }

        public virtual string GetFile(string bstrFileSavePath) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFile", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetFile(bstrFileSavePath);
        }

        public virtual string GetVersion() {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVersion", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVersion();
        }

        public virtual int SetAlgorithm(string lpstrSignAlgo, string lpstrEncAlgo) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAlgorithm", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetAlgorithm(lpstrSignAlgo, lpstrEncAlgo);
        }

        /// <summary>
        /// The first argument is a type code and the last a base64 string. SDLYCAImp passes "SC",
        /// "DC" or "EC" with four empty strings in between, and treats a return of 0 as success.
        /// </summary>
        public virtual int SetCert(string lpstrCertType, string lpstrDN, string lpstrSN, string lpstrEmail, string lpstrDNIssuer, string lpstrCertBase64) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCert", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetCert(lpstrCertType, lpstrDN, lpstrSN, lpstrEmail, lpstrDNIssuer, lpstrCertBase64);
        }

        /// <summary>
        /// CertInit calls this with 1 before its first SetCert.
        /// </summary>
        public virtual int SetCertChooseType(int lType) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCertChooseType", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetCertChooseType(lType);
        }

        public virtual int SetCSP(string pszProvider) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCSP", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetCSP(pszProvider);
        }

        public virtual int SetPIN(string pszPIN) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPIN", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetPIN(pszPIN);
        }

        public virtual int VerifyAttachedSign(string bstrSignedData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyAttachedSign", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.VerifyAttachedSign(bstrSignedData);
        }

        public virtual int VerifyAttachedSignEx(string bstrFileNameAttached) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyAttachedSignEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.VerifyAttachedSignEx(bstrFileNameAttached);
        }

        /// <summary>
        /// The signature comes first and the original data second. SDLYCAImp.DataVerify maps a 0
        /// result to "1" and every other value to "0".
        /// </summary>
        public virtual int VerifyDetachedSign(string pszSignedData, string pszSrcData) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyDetachedSign", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.VerifyDetachedSign(pszSignedData, pszSrcData);
        }

        public virtual int VerifyDetachedSignEx(string pszSignedData, string pszFileNameDetached, string pszFileName) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyDetachedSignEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.VerifyDetachedSignEx(pszSignedData, pszFileNameDetached, pszFileName);
        }

        public virtual int VerifySignedEnvelop(string bstrEnvelop) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySignedEnvelop", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.VerifySignedEnvelop(bstrEnvelop);
        }

        public virtual int VerifySignedEnvelopEx(string bstrEvpFile) {
            if ((this.ocx == null)) {
                throw new global::System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySignedEnvelopEx", global::System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.VerifySignedEnvelopEx(bstrEvpFile);
        }
    }
    
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so the connection point
    /// sees only the _DJITDSignEvents interface this class implements.
    /// </summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxJITDSignEventMulticaster : JITDSIGNLib._DJITDSignEvents {
        
        /// <summary>
        /// Owning control, set from the argument CreateSink passes to the constructor.
        /// </summary>
        private AxJITDSign parent;
        
        public AxJITDSignEventMulticaster(AxJITDSign parent) {
            this.parent = parent;
        }
    }
}

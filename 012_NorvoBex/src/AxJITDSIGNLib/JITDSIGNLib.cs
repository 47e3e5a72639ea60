/*
 * Hosts a registered ActiveX control inside Windows Forms and exposes its methods as ordinary .NET
 * calls. The AxHost base creates the control from the class id given to the constructor. It then
 * calls AttachInterfaces, which stores the control's _DJITDSign interface in ocx, and CreateSink,
 * which connects the event multicaster to the control. Every public method checks ocx first and
 * throws InvalidActiveXStateException while it is null; otherwise it forwards its arguments and
 * returns the control's result unchanged. DetachSink breaks the event connection through the
 * cookie that CreateSink saved.
 */
namespace AxJITDSIGNLib
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The same class id string is passed to the base constructor below, which is what AxHost uses
    /// to create the control, so keep the two in step when changing either. DesignTimeVisible lets
    /// the designer list this class.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{06ca9432-d9bd-4867-8475-770b131e1759}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxJITDSign : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Connection-point link to the control's event interface. It is set in CreateSink and
        /// released in DetachSink, and it stays null if CreateSink failed.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Object that receives the control's events; CreateSink creates it with this host as its
        /// parent.
        /// </summary>
        private AxJITDSignEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Typed view of the hosted control. It is null until AttachInterfaces succeeds, and every
        /// public wrapper tests it before forwarding a call.
        /// </summary>
        private JITDSIGNLib._DJITDSign ocx;
        
        /// <summary>
        /// Only hands the class id to AxHost, which creates the control later when the host needs
        /// it, so ocx is still null right after construction.
        /// </summary>
        public AxJITDSign() : 
                base("06ca9432-d9bd-4867-8475-770b131e1759")
        {
        }

        public virtual int AddData(string bstrSrcData)
        {
            // Guard shared by every wrapper. A call made before the control exists, or after the
            // cast in AttachInterfaces failed, throws InvalidActiveXStateException naming the
            // method and MethodInvoke, instead of a NullReferenceException from ocx.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The int comes straight from the control; this wrapper neither checks it nor maps it
            // to an exception.
            return ocx.AddData(bstrSrcData);
        }
        
        public virtual int AddFile(string bstrSrcFile)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AddFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The argument is forwarded as given; no existence or path check happens on this side.
            return ocx.AddFile(bstrSrcFile);
        }
        /// <summary>
        /// AxHost calls this once the control has been created. A failed cast is swallowed and
        /// leaves ocx null, so the fault surfaces later as InvalidActiveXStateException from
        /// whichever wrapper is called first.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the underlying control object, and the cast picks the _DJITDSign
                // interface from it.
                this.ocx = ((JITDSIGNLib._DJITDSign)(this.GetOcx()));
            }
            catch (System.Exception e)
            {
            }
        }

        public virtual string AttachSign(string lpstrDN, string pszSrcData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AttachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The string result is returned as is; null or empty inputs pass through for the
            // control to handle.
            return ocx.AttachSign(lpstrDN, pszSrcData);
        }
        
        public virtual string AttachSignEx(string pszDN, string pszFileName, string pszFileNameOut)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AttachSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // All three strings are forwarded in the order they are declared, so reordering
            // parameters here would silently swap them at the control.
            return ocx.AttachSignEx(pszDN, pszFileName, pszFileNameOut);
        }

        public virtual string CreateSignedEnvelop(string bstrSignCertDN, string bstrEncCertDN, string pVarSrcData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateSignedEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The first two strings map positionally to the control's first two parameters;
            // swapping them here would swap them there as well.
            return ocx.CreateSignedEnvelop(bstrSignCertDN, bstrEncCertDN, pVarSrcData);
        }

		public virtual string CreateSignedEnvelopEx(string bstrSignCertDN, string bstrEncCertDN, string pbstrFileName, string bstrFileNameOut)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateSignedEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Four strings are forwarded positionally, and the wrapper supplies no default for any
            // of them.
            return ocx.CreateSignedEnvelopEx(bstrSignCertDN, bstrEncCertDN, pbstrFileName, bstrFileNameOut);
        }
        
        /// <summary>
        /// AxHost calls this after AttachInterfaces, so ocx is already set if the cast worked. If
        /// ocx is null or the control lacks the event connection point, the exception is swallowed
        /// and no events are delivered.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxJITDSignEventMulticaster(this);
                // The cookie is kept in a field because DetachSink needs this exact object to
                // break the same connection.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(JITDSIGNLib._DJITDSignEvents));
            }
            catch (System.Exception e)
            {
            }
        }
        
        public virtual int DecryptEnvelop(string pszEvpContent)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Only the control's int comes back; this wrapper returns no string from the
            // decryption call.
            return ocx.DecryptEnvelop(pszEvpContent);
        }
        
        public virtual int DecryptEnvelopEx(string bstrEvpFile)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DecryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DecryptEnvelopEx(bstrEvpFile);
        }
        
        public virtual string DetachSign(string lpstrDN, string pszSrcData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetachSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DetachSign(lpstrDN, pszSrcData);
        }
        
        public virtual string DetachSignEx(string pszDN, string pszFileName, string pszFileNameOut)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DetachSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.DetachSignEx(pszDN, pszFileName, pszFileNameOut);
        }
        
        /// <summary>
        /// AxHost calls this when tearing down the sink. If CreateSink never set cookie, the call
        /// on null throws and the catch swallows it, so detaching never raises an error.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (System.Exception e)
            {
            }
        }

        public virtual string EncryptEnvelop(string pszDN, string pszSrcData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Like the other string-returning wrappers, this passes the control's result back
            // untouched, including null.
            return ocx.EncryptEnvelop(pszDN, pszSrcData);
        }
        
        public virtual string EncryptEnvelopEx(string pszDN, string pszFileName, string pszFileNameOut)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.EncryptEnvelopEx(pszDN, pszFileName, pszFileNameOut);
        }

        public virtual string GetBase64Decode(string bstrBase64Data)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBase64Decode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Decoding happens inside the control, and the wrapper adds no Base64 validation of
            // its own.
            return ocx.GetBase64Decode(bstrBase64Data);
        }
        
        public virtual string GetBase64Encode(string bstrSrcData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBase64Encode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetBase64Encode(bstrSrcData);
        }
        
        public virtual string GetBase64HashEnCode(string bstrSrcData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBase64HashEnCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetBase64HashEnCode(bstrSrcData);
        }
        
        public virtual string GetCertInfo(string pszCertType, int lInfoType, string pszOID)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCertInfo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // lInfoType and pszOID pass through untouched; their valid values are whatever the
            // control accepts.
            return ocx.GetCertInfo(pszCertType, lInfoType, pszOID);
        }

        public virtual string GetCertList(string lpszType, string lpszDN, string lpszSN, string lpszEmail, string lpszIssuer, int lInfoType)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCertList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Five string filters and the int selector are forwarded in declared order, with the
            // int last as in the control's signature.
            return ocx.GetCertList(lpszType, lpszDN, lpszSN, lpszEmail, lpszIssuer, lInfoType);
        }
        
        /// <summary>
        /// Takes no arguments, so the value it returns is state held inside the control from
        /// earlier calls, not anything kept by this wrapper.
        /// </summary>
        public virtual string GetData()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetData();
        }
        
        /// <summary>
        /// Like GetData, this reads state the control keeps; the wrapper stores no error
        /// information of its own.
        /// </summary>
        public virtual int GetErrorCode()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetErrorCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetErrorCode();
        }
        
        public virtual string GetErrorMessage()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetErrorMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetErrorMessage();
        }
        
        public virtual string GetFile(string bstrFileSavePath)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The save path is handed to the control as given, and the returned string is whatever
            // the control reports.
            return ocx.GetFile(bstrFileSavePath);
        }
        
        public virtual string GetVersion()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.GetVersion();
        }
        
        public virtual int SetAlgorithm(string lpstrSignAlgo, string lpstrEncAlgo)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetAlgorithm(lpstrSignAlgo, lpstrEncAlgo);
        }
        
        public virtual int SetCert(string lpstrCertType, string lpstrDN, string lpstrSN, string lpstrEmail, string lpstrDNIssuer, string lpstrCertBase64)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCert", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetCert(lpstrCertType, lpstrDN, lpstrSN, lpstrEmail, lpstrDNIssuer, lpstrCertBase64);
        }
        
        public virtual int SetCertChooseType(int lType)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCertChooseType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetCertChooseType(lType);
        }
        
        public virtual int SetCSP(string pszProvider)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetCSP", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetCSP(pszProvider);
        }

        /// <summary>
        /// The string goes straight to the control; this class keeps no copy of it in any field.
        /// </summary>
        public virtual int SetPIN(string pszPIN)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetPIN", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.SetPIN(pszPIN);
        }
        
        public virtual int VerifyAttachedSign(string bstrSignedData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyAttachedSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The Verify wrappers return the control's int without interpreting it, so callers
            // compare the value themselves.
            return ocx.VerifyAttachedSign(bstrSignedData);
        }
        
        public virtual int VerifyAttachedSignEx(string bstrFileNameAttached)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyAttachedSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.VerifyAttachedSignEx(bstrFileNameAttached);
        }
        
        public virtual int VerifyDetachedSign(string pszSignedData, string pszSrcData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyDetachedSign", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.VerifyDetachedSign(pszSignedData, pszSrcData);
        }
        
        public virtual int VerifyDetachedSignEx(string pszSignedData, string pszFileNameDetached, string pszFileName)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifyDetachedSignEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.VerifyDetachedSignEx(pszSignedData, pszFileNameDetached, pszFileName);
        }
        
        public virtual int VerifySignedEnvelop(string bstrEnvelop)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySignedEnvelop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.VerifySignedEnvelop(bstrEnvelop);
        }
        
        /// <summary>
        /// Last of the forwarding wrappers. A new control method would need the same null guard and
        /// InvalidActiveXStateException name to behave like the rest.
        /// </summary>
        public virtual int VerifySignedEnvelopEx(string bstrEvpFile)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerifySignedEnvelopEx", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return ocx.VerifySignedEnvelopEx(bstrEvpFile);
        }
    }

    #region

    /// <summary>
    /// ClassInterfaceType.None stops COM from getting a generated class interface, so the control
    /// sees this object only through _DJITDSignEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxJITDSignEventMulticaster : JITDSIGNLib._DJITDSignEvents
    {
        /// <summary>
        /// Host control that created this sink. It is set once in the constructor and is not read
        /// by any code in this class.
        /// </summary>
        private AxJITDSign parent;

        public AxJITDSignEventMulticaster(AxJITDSign parent)
        {
            this.parent = parent;
        }
    }

    #endregion
    

}

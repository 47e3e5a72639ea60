/*
 * Wraps a COM ActiveX control as a Windows Forms control, identified by the class ID given to
 * AxHost. AxHost calls AttachInterfaces to store the control's dispatch interface in ocx. It calls
 * CreateSink to connect an AxSOFSmartActiveXEventMulticaster to the control's event interface
 * through a ConnectionPointCookie, and DetachSink disconnects it. Every public property and method
 * follows one pattern. If ocx is null it throws InvalidActiveXStateException, naming the member
 * and the kind of access. Otherwise it forwards its arguments to the member of the same name on
 * ocx and returns any result unchanged.
 */
namespace AxSOFSmartActiveXLib
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.ComponentModel;

    /// <summary>
    /// ClsidAttribute repeats, in braces, the same class ID the constructor passes to the base, and
    /// DesignTimeVisible lets the control be shown in the designer.
    /// </summary>
    [DesignTimeVisible(true), AxHost.ClsidAttribute("{0f95258b-e0c3-46fb-a3b4-c145860c0bef}")]
    public class AxSOFSmartActiveX : AxHost
    {
        /// <summary>
        /// Dispatch interface of the running control. It is null until AttachInterfaces succeeds,
        /// and it stays null if the cast there fails, because that exception is swallowed; every
        /// member then throws InvalidActiveXStateException.
        /// </summary>
        private SOFSmartActiveXLib._DSOFSmartActiveX ocx;
        /// <summary>
        /// Event receiver built in CreateSink with this control as its parent; it is the sink
        /// object that the cookie connects to the control.
        /// </summary>
        private AxSOFSmartActiveXEventMulticaster eventMulticaster;
        /// <summary>
        /// Connection made in CreateSink and ended in DetachSink. It stays null if CreateSink
        /// failed.
        /// </summary>
        private ConnectionPointCookie cookie;

        /// <summary>
        /// The class ID string, here without braces, tells AxHost which COM class to create.
        /// </summary>
        public AxSOFSmartActiveX()
            : base("0f95258b-e0c3-46fb-a3b4-c145860c0bef")
        {
            // Registers AboutBox so that an about-box request handled by AxHost reaches the
            // control's own AboutBox; that request throws if ocx has not been attached yet.
            base.SetAboutBoxDelegate(new AboutBoxDelegate(this.AboutBox));
        }

        /// <summary>
        /// DispId 6 is the ID under which the control exposes this property. Hidden stops the
        /// Windows Forms designer from writing its value into generated code, so it is read and set
        /// only at run time while ocx exists.
        /// </summary>
        [DispId(6), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual short retryCount
        {
            get
            {
                // Access before AttachInterfaces has stored ocx gets InvalidActiveXStateException
                // tagged PropertyGet rather than a NullReferenceException.
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("retryCount", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.retryCount;
            }
            set
            {
                if (this.ocx == null)
                {
                    // The setter reports PropertySet, so the exception shows which direction of
                    // access failed.
                    throw new AxHost.InvalidActiveXStateException("retryCount", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value goes to the control unchanged; nothing here checks its range, so any
                // short from -32768 to 32767 reaches it.
                this.ocx.retryCount = value;
            }
        }

        /// <summary>
        /// Because the designer does not persist this property, a value wanted at startup has to be
        /// assigned in code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(15)]
        public virtual int signAlgId
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("signAlgId", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.signAlgId;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("signAlgId", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.signAlgId = value;
            }
        }

        /// <summary>
        /// 0x12 is dispatch ID 18; the property can be written as well as read, and a written value
        /// is forwarded without change.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x12)]
        public virtual int lastErrorCode
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("lastErrorCode", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.lastErrorCode;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("lastErrorCode", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.lastErrorCode = value;
            }
        }

        /// <summary>
        /// 0x17 is dispatch ID 23.
        /// </summary>
        [DispId(0x17), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int encAlgId
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("encAlgId", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.encAlgId;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("encAlgId", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.encAlgId = value;
            }
        }

        /// <summary>
        /// Returns the control's int result as is; the wrapper does not tie it to the lastErrorCode
        /// property.
        /// </summary>
        public virtual int SOF_GetLastError()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Any exception the control raises during the call is not caught here and reaches the
            // caller unchanged; the same holds for every forwarding member below.
            int num = this.ocx.SOF_GetLastError();
            return num;
        }

        public virtual string SOF_ExportExChangeUserCert(string containerName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ExportExChangeUserCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_ExportExChangeUserCert(containerName);
            return str;
        }

        /// <summary>
        /// flag is a short forwarded as is, and the returned string comes straight from the control
        /// with no null or empty check.
        /// </summary>
        public virtual string SOF_SignMessage(short flag, string containerName, string inData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_SignMessage(flag, containerName, inData);
            return str;
        }

        /// <summary>
        /// Returns the control's int status unchanged; the wrapper gives no meaning to particular
        /// values.
        /// </summary>
        public virtual int SOF_VerifySignedMessage(string messageData, string inData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_VerifySignedMessage(messageData, inData);
            return num;
        }

        /// <summary>
        /// The wrapper does not validate type; whatever short the caller gives is passed through.
        /// </summary>
        public virtual string SOF_GetInfoFromSignedMessage(string signedMessage, short type)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetInfoFromSignedMessage", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_GetInfoFromSignedMessage(signedMessage, type);
            return str;
        }

        public virtual string SOF_SignDataEx(string containerName, string inData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignDataEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_SignDataEx(containerName, inData);
            return str;
        }

        /// <summary>
        /// The answer comes back as the control's int, not a bool.
        /// </summary>
        public virtual int SOF_IsDefaultPin(string containerName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_IsDefaultPin", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_IsDefaultPin(containerName);
            return num;
        }

        /// <summary>
        /// Same three parameters as SOF_EncryptFile, which returns int; this one returns the
        /// control's string result.
        /// </summary>
        public virtual string SOF_EncryptFileEx(string base64EncodeCert, string inFile, string outFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptFileEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_EncryptFileEx(base64EncodeCert, inFile, outFile);
            return str;
        }

        /// <summary>
        /// Takes one string more than SOF_DecryptFile, base64EnvelopData, placed between
        /// containerName and inFile. Arguments are passed positionally, so their order must match
        /// the control's member.
        /// </summary>
        public virtual int SOF_DecryptFileEx(string containerName, string base64EnvelopData, string inFile, string outFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_DecryptFileEx", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_DecryptFileEx(containerName, base64EnvelopData, inFile, outFile);
            return num;
        }

        /// <summary>
        /// Same parameters and string return as SOF_EncryptFileEx, but it calls a different member
        /// on the control.
        /// </summary>
        public virtual string SOF_EncryptFile_quarovo(string base64EncodeCert, string inFile, string outFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptFile_quarovo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_EncryptFile_quarovo(base64EncodeCert, inFile, outFile);
            return str;
        }

        public virtual string SOF_GetUkeySn(string containerName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetUkeySn", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_GetUkeySn(containerName);
            return str;
        }

        public virtual string SOF_GetSealPic(string containerName, string eSealFileName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetSealPic", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_GetSealPic(containerName, eSealFileName);
            return str;
        }

        public virtual string SOF_GetCertInfoByOid(string base64EncodeCert, string oid)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetCertInfoByOid", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_GetCertInfoByOid(base64EncodeCert, oid);
            return str;
        }

        /// <summary>
        /// This is also the delegate registered in the constructor, so it is reached both by direct
        /// calls and through AxHost's about-box handling.
        /// </summary>
        public virtual void AboutBox()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }

        public virtual string SOF_GetCertInfo(string base64EncodeCert, short infoType)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetCertInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_GetCertInfo(base64EncodeCert, infoType);
            return str;
        }

        public virtual bool Test()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Test", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool flag = this.ocx.Test();
            return flag;
        }

        /// <summary>
        /// Returns a short from the control, unlike most members here, which return int or string.
        /// </summary>
        public virtual short SOF_WritePicFile(string fileName, string fileContent, string userPin)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_WritePicFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            short num = this.ocx.SOF_WritePicFile(fileName, fileContent, userPin);
            return num;
        }

        public virtual string SOF_ReadPicFile(string fileName, string userPin)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ReadPicFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_ReadPicFile(fileName, userPin);
            return str;
        }

        public virtual string SOF_SignData(string containerName, string inData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_SignData(containerName, inData);
            return str;
        }

        public virtual int SOF_VerifySignedData(string base64EncodeCert, string inData, string signValue)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_VerifySignedData(base64EncodeCert, inData, signValue);
            return num;
        }

        /// <summary>
        /// passWd is forwarded as a plain string and the wrapper keeps no copy of it; the control's
        /// bool result is returned directly.
        /// </summary>
        public virtual bool SOF_Login(string containerName, string passWd)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_Login", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            bool flag = this.ocx.SOF_Login(containerName, passWd);
            return flag;
        }

        public virtual int SOF_GetPinRetryCount(string containerName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetPinRetryCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_GetPinRetryCount(containerName);
            return num;
        }

        public virtual int SOF_ChangePassWd(string containerName, string oldPassWd, string newPassWd)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ChangePassWd", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_ChangePassWd(containerName, oldPassWd, newPassWd);
            return num;
        }

        public virtual string SOF_ExportUserCert(string containerName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_ExportUserCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_ExportUserCert(containerName);
            return str;
        }

        public virtual string TestFun(string path)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("TestFun", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.TestFun(path);
            return str;
        }

        public virtual string SOF_GetUserList()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetUserList", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_GetUserList();
            return str;
        }

        /// <summary>
        /// The parameter named signMethos is forwarded as an int, whereas SOF_SetEncryptMethod
        /// takes a uint.
        /// </summary>
        public virtual int SOF_SetSignMethod(int signMethos)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SetSignMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_SetSignMethod(signMethos);
            return num;
        }

        public virtual int SOF_GetSignMethod()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetSignMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_GetSignMethod();
            return num;
        }

        /// <summary>
        /// randomLen is a short, so lengths above 32767 cannot be requested, and a caller holding
        /// an int must cast it.
        /// </summary>
        public virtual string SOF_GenRandom(short randomLen)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GenRandom", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_GenRandom(randomLen);
            return str;
        }

        public virtual string SOF_SignFile(string containerName, string inFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SignFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_SignFile(containerName, inFile);
            return str;
        }

        public virtual int SOF_VerifySignedFile(string base64EncodeCert, string inFile, string signValue)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_VerifySignedFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_VerifySignedFile(base64EncodeCert, inFile, signValue);
            return num;
        }

        public virtual string SOF_EncryptData(string base64EncodeCert, string inData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_EncryptData(base64EncodeCert, inData);
            return str;
        }

        /// <summary>
        /// encryptMethod is a uint while SOF_GetEncryptMethod returns an int, so a value read back
        /// needs an explicit cast before it can be passed here.
        /// </summary>
        public virtual int SOF_SetEncryptMethod(uint encryptMethod)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_SetEncryptMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_SetEncryptMethod(encryptMethod);
            return num;
        }

        public virtual int SOF_GetEncryptMethod()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_GetEncryptMethod", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_GetEncryptMethod();
            return num;
        }

        public virtual string SOF_DecryptData(string containerName, string inData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_DecryptData", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            string str = this.ocx.SOF_DecryptData(containerName, inData);
            return str;
        }

        public virtual int SOF_EncryptFile(string base64EncodeCert, string inFile, string outFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_EncryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_EncryptFile(base64EncodeCert, inFile, outFile);
            return num;
        }

        public virtual int SOF_DecryptFile(string containerName, string inFile, string outFile)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SOF_DecryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            int num = this.ocx.SOF_DecryptFile(containerName, inFile, outFile);
            return num;
        }

        /// <summary>
        /// Uses ocx, so if AttachInterfaces left ocx null the cookie cannot be built. Any failure
        /// is swallowed, which leaves the control usable with no event connection and cookie
        /// possibly null.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                this.eventMulticaster = new AxSOFSmartActiveXEventMulticaster(this);
                // ConnectionPointCookie looks up the connection point for _DSOFSmartActiveXEvents
                // on ocx and advises the multicaster, which implements that interface, as the
                // sink.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(SOFSmartActiveXLib._DSOFSmartActiveXEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ends the event connection made in CreateSink. If CreateSink failed, cookie is null, the
        /// Disconnect call throws, and the catch lets teardown continue.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// AxHost calls this once the underlying control exists; GetOcx returns the COM object, and
        /// the cast yields the interface that every member uses.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // If the object lacks _DSOFSmartActiveX the cast throws and the catch leaves ocx
                // null, so later member calls fail with InvalidActiveXStateException instead.
                this.ocx = (SOFSmartActiveXLib._DSOFSmartActiveX)base.GetOcx();
            }
            catch (Exception)
            {
            }
        }
    }
}

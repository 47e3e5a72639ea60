/*
 * Hosts an ActiveX control, identified by a fixed CLSID, on a Windows Forms surface and exposes
 * its methods as ordinary .NET calls. AxHost creates the control and then calls AttachInterfaces,
 * which stores the control's interface in ocx. Each wrapper method checks ocx and throws
 * InvalidActiveXStateException when it is null. Otherwise the wrapper passes its arguments on
 * unchanged and returns the control's result. CreateSink connects an event multicaster to the
 * control's event interface and keeps the cookie, and DetachSink disconnects it again.
 */
namespace AxAXSECURITYLib.JL
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// ActiveX 控件事件接收类. <br/>
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxAXSecurityEventMulticaster : AXSECURITYLib.JL._DAXSecurityEvents
    {
        /// <summary>
        /// Reference to the hosting control.
        /// </summary>
        AxAXSecurity parent;
 
        /// <summary>
        /// 初始化 EventMulticaster 类的新实例.
        /// </summary>
        public AxAXSecurityEventMulticaster(AxAXSecurity parent)
        {
            // Stores the host control that CreateSink passes in as this, so the sink keeps a
            // reference back to the wrapper it serves.
            this.parent = parent;
        }
    }

    /// <summary>
    /// ActiveX 控件 AXSecurity 的 Wrapper 类
    /// </summary>
    [DesignTimeVisible(true),
    AxHost.ClsidAttribute("{f5a1e785-0d4a-4e07-a3e7-15b1d3af52e6}")
    ]
    public class AxAXSecurity : AxHost
    {
        /// <summary>
        /// Advise registration made in CreateSink and released in DetachSink; it stays null if
        /// CreateSink failed.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Held in a field so the sink object stays referenced from the host while it is connected.
        /// </summary>
        private AxAXSecurityEventMulticaster eventMulticaster;
        /// <summary>
        /// Set only by AttachInterfaces. It is null until the control has been created, or if the
        /// cast there failed, and it is the value every wrapper guard tests.
        /// </summary>
        private AXSECURITYLib.JL._DAXSecurity ocx = null;

        #region 构造函数
        /// <summary>
        /// 构造函数,传入 ActiveX 控件对象在注册后所注册的 CLSID 值.
        /// </summary>
        public AxAXSecurity() : base("f5a1e785-0d4a-4e07-a3e7-15b1d3af52e6")
        {
            // AxHost invokes this delegate when the host asks for the about box, so the request
            // goes through AboutBox below and its ocx guard.
            SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
        }
        #endregion

        #region ActiveX 方法封装
        /// <summary>
        /// 请参阅 JL.AXSECURITY.AboutBox
        /// </summary>
        public virtual void AboutBox() 
        {
            // ocx is null before AttachInterfaces has run or when its cast failed. Calling a
            // wrapper at that point throws InvalidActiveXStateException, which records the member
            // name and that it was a method call, instead of a NullReferenceException.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
            // Void call, so nothing comes back; an error raised inside the control surfaces as an
            // exception from this line.
            ocx.AboutBox();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.AddCertEncode
        /// </summary>
        public virtual bool AddCertEncode(string lpstrCertEncode)
        {
            // Returns the control's bool unchanged; the wrapper neither retries nor turns false
            // into an exception.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("AddCertEncode", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.AddCertEncode( lpstrCertEncode);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.AddRecipientCert
        /// </summary>
        public virtual bool AddRecipientCert(short nFindType, String bstrKey)
        {
            // nFindType and bstrKey are forwarded as given, with no range or null check in the
            // wrapper.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("AddRecipientCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.AddRecipientCert( nFindType,  bstrKey);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.AddRecipientCerts
        /// </summary>
        public virtual bool AddRecipientCerts()
        {
            // Takes nothing from the caller, so whatever it works on comes from state held inside
            // the control.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("AddRecipientCerts", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.AddRecipientCerts();
        }


        /// <summary>
        /// 在创建实际的 ActiveX 控件后由 AxHost 移交获取到的公开方法和属性的接口 
        /// </summary>
        override protected void AttachInterfaces() 
        {
            // AxHost calls this once the real control exists; it is the only place ocx is
            // assigned.
            try 
            {
                // If the cast to _DAXSecurity throws, the exception is swallowed and ocx stays
                // null, so every later wrapper call throws InvalidActiveXStateException.
                ocx = (AXSECURITYLib.JL._DAXSecurity)GetOcx();
            }
            catch (Exception )
            {
                // 出错,不进行处理
            }
        }    
        
        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64DecodeFToFile
        /// </summary>
        public virtual bool B64DecodeFToFile(string inPath, string outPath)
        {
            // Both paths go to the control untouched; the wrapper does not check that inPath
            // exists or that outPath is writable.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64DecodeFToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64DecodeFToFile( inPath, outPath);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64DecodeFToStr
        /// </summary>
        public virtual string B64DecodeFToStr(string inPath)
        {
            // Returns whatever string the control produces, without checking it for null or empty.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64DecodeFToStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64DecodeFToStr( inPath);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64DecodeSToFile
        /// </summary>
        public virtual bool B64DecodeSToFile(string inStr, string outPath)
        {
            // String in, file out: inStr is forwarded as is and the bool reports the control's
            // outcome.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64DecodeSToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64DecodeSToFile( inStr, outPath);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64DecodeSToStr
        /// </summary>
        public virtual string B64DecodeSToStr(string inStr)
        {
            // String-to-string variant; the result is returned exactly as the control gives it.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64DecodeSToStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64DecodeSToStr( inStr);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64EncodeFileToFile
        /// </summary>
        public virtual bool B64EncodeFileToFile(string inPath, string outPath)
        {
            // File-to-file variant; as with the other path-taking wrappers, the wrapper does no
            // path checks.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64EncodeFileToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64EncodeFileToFile( inPath, outPath);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64EncodeFToStr
        /// </summary>
        public virtual string B64EncodeFToStr(string inPath)
        {
            // Reads from a file path and returns a string, passed back unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64EncodeFToStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64EncodeFToStr( inPath);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64EncodeSToFile
        /// </summary>
        public virtual bool B64EncodeSToFile(string str, string outPath)
        {
            // The str and outPath arguments keep their order and are forwarded without checks.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64EncodeSToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64EncodeSToFile( str, outPath);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.B64EncodeSToStr
        /// </summary>
        public virtual string B64EncodeSToStr(string inStr)
        {
            // Same guard-then-forward shape as the other string wrappers; the result is not
            // cached.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("B64EncodeSToStr", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.B64EncodeSToStr( inStr);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.CheckCRL
        /// </summary>
        public virtual bool CheckCRL(short validate_type, String path)
        {
            // validate_type and path are forwarded without validation, so any range rules for
            // validate_type are enforced only by the control.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("CheckCRL", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.CheckCRL( validate_type,  path);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.CheckKey
        /// </summary>
        public virtual short CheckKey()
        {
            // Returns the control's short code directly; the wrapper gives the values no meaning
            // of its own.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("CheckKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.CheckKey();
        }

        /// <summary>
        /// 创建事件接收对象并与控件的事件连接点连接. 
        /// </summary>
        protected override void CreateSink() 
        {
            // Depends on ocx having been set by AttachInterfaces. If building the
            // ConnectionPointCookie throws, the error is ignored and cookie is left unset, so no
            // events are delivered.
            try 
            {
                // 创建事件接收对象
                eventMulticaster = new AxAXSecurityEventMulticaster(this);
                // 根据实际ActiveX使用的事件接口来创建连接点
                cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(AXSECURITYLib.JL._DAXSecurityEvents));
            }
            catch (Exception )
            {
                // 出错,不进行处理
            }
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.DecryptAndVerifyFile
        /// </summary>
        public virtual bool DecryptAndVerifyFile(string bstrInFilePath, string bstrOutFilePath, 
               bool bEncoded, bool bIsCheckedCert)
        {
            // Four arguments are forwarded in order; the two flags reach the control unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("DecryptAndVerifyFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.DecryptAndVerifyFile( bstrInFilePath,  bstrOutFilePath,  bEncoded,  bIsCheckedCert);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.DecryptAndVerifyString
        /// </summary>
        public virtual string DecryptAndVerifyString(string bstrSignature, bool bIsCheckedCert)
        {
            // Returns the control's string; the bool flag is passed straight through.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("DecryptAndVerifyString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.DecryptAndVerifyString( bstrSignature,  bIsCheckedCert);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.DecryptFile
        /// </summary>
        public virtual bool DecryptFile(string bstrEncrypedFilePath, string bstrDecryptedFilePath, 
               bool bEncoded)
        {
            // bEncoded is forwarded unchanged along with both paths.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("DecryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.DecryptFile( bstrEncrypedFilePath,  bstrDecryptedFilePath,  bEncoded);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.DecryptString
        /// </summary>
        public virtual string DecryptString(string bstrEncrypedData)
        {
            // The input string reaches the control as is and the output string is returned
            // unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("DecryptString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.DecryptString( bstrEncrypedData);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.DeleteFileInKey
        /// </summary>
        public virtual bool DeleteFileInKey(short id, short nType)
        {
            // id and nType go to the control without checks, and the bool result is passed back.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("DeleteFileInKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.DeleteFileInKey( id,  nType);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.DeleteFileInKey2
        /// </summary>
        public virtual bool DeleteFileInKey2(short id, short nType, string lppwd)
        {
            // Takes an extra lppwd argument compared with DeleteFileInKey, forwarded after id and
            // nType.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("DeleteFileInKey2", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.DeleteFileInKey2( id,  nType,  lppwd);
        }

        /// <summary>断连与组件对象 sink 的连接 </summary>
        protected override void DetachSink() 
        {
            // Runs when AxHost tears the sink down; errors are swallowed so teardown continues.
            try 
            {
                // If CreateSink never set cookie, this call throws and the catch ignores it, so
                // detaching without a connected sink is silent.
                cookie.Disconnect();
            }
            catch (Exception )
            {
                // 出错,不进行处理
            }
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.DisConnect
        /// </summary>
        public virtual bool DisConnect(short nType)
        {
            // nType goes to the control unchanged; the wrapper keeps no record of connection
            // state.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("DisConnect", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.DisConnect( nType);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.EncryptFile
        /// </summary>
        public virtual bool EncryptFile(string bstrInFilePath, string bstrEncryptedFilePath, bool bEncoded)
        {
            // Same path and flag forwarding as the other file wrappers; only the control's bool
            // comes back.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("EncryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.EncryptFile( bstrInFilePath,  bstrEncryptedFilePath,  bEncoded);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.EncryptString
        /// </summary>
        public virtual string EncryptString(string bstrMessage)
        {
            // Returns the control's string output unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("EncryptString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.EncryptString( bstrMessage);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GB2312Encode
        /// </summary>
        public virtual string GB2312Encode(string str)
        {
            // Takes a string and returns the control's string without any conversion in the
            // wrapper.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GB2312Encode", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GB2312Encode( str);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetAllCSPName
        /// </summary>
        public virtual string GetAllCSPName()
        {
            // Parameterless query; the string result is whatever the control returns.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetAllCSPName", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetAllCSPName();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetAllDN
        /// </summary>
        public virtual string GetAllDN(short nKeyStore, string lpOID, short nKeyUsage)
        {
            // nKeyStore, lpOID and nKeyUsage are passed in this order with no checks.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetAllDN", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetAllDN( nKeyStore,  lpOID,  nKeyUsage);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetCertBeginDate
        /// </summary>
        public virtual string GetCertBeginDate()
        {
            // Returns the control's string; the wrapper does not parse it into a date.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetCertBeginDate", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCertBeginDate();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetCertEncode
        /// </summary>
        public virtual string GetCertEncode()
        {
            // Parameterless; the result depends on what the control currently holds.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetCertEncode", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCertEncode();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetCertEncodesCount
        /// </summary>
        public virtual short GetCertEncodesCount()
        {
            // Returns the control's count as a short, unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetCertEncodesCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCertEncodesCount();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetCertEndDate
        /// </summary>
        public virtual string GetCertEndDate()
        {
            // Returns the control's string unparsed, matching GetCertBeginDate.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetCertEndDate", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCertEndDate();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetCertFormKey
        /// </summary>
        public virtual string GetCertFormKey(string lpstrSerial, short nType)
        {
            // lpstrSerial and nType are forwarded unchanged, and the result is passed back.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetCertFormKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCertFormKey( lpstrSerial,  nType);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetCertInfo
        /// </summary>
        public virtual string GetCertInfo(short nInfoType, String bstrKeyID)
        {
            // nInfoType chooses what the control returns; the wrapper passes it on without a range
            // check.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetCertInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetCertInfo( nInfoType,  bstrKeyID);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetExistCSPCount
        /// </summary>
        public virtual int GetExistCSPCount()
        {
            // The only wrapper here returning int; the value is passed back unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetExistCSPCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetExistCSPCount();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetExtensions
        /// </summary>
        public virtual string GetExtensions(short nKeyStore, string lpOID, short nKeyUsage)
        {
            // Takes the same three arguments as GetAllDN, in the same order.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetExtensions", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetExtensions( nKeyStore,  lpOID,  nKeyUsage);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetFileRight
        /// </summary>
        public virtual short GetFileRight(short id, short nType)
        {
            // Returns the control's short result for id and nType without interpreting it.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetFileRight", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetFileRight( id,  nType);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetKeyPIN
        /// </summary>
        public virtual string GetKeyPIN(short nType, string lpParm1, string lpParm2)
        {
            // Three arguments are forwarded in order; the string result is not checked.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetKeyPIN", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetKeyPIN( nType,  lpParm1,  lpParm2);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetLastError
        /// </summary>
        public virtual string GetLastError()
        {
            // The string returned comes straight from the control; the wrapper records no errors
            // of its own.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetLastError", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetLastError();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetOneExtension
        /// </summary>
        public virtual string GetOneExtension(short nKeyStore, string lpOID, short nKeyUsage, short nType, string lpKeyStr)
        {
            // Five arguments: the three from GetExtensions plus nType and lpKeyStr, all passed
            // through unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetOneExtension", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetOneExtension( nKeyStore,  lpOID,  nKeyUsage,  nType,  lpKeyStr);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetRecipientCertInfo
        /// </summary>
        public virtual string GetRecipientCertInfo(short nIndex, short nInfoType, String bstrKeyID)
        {
            // nIndex is forwarded without a bounds check against any count.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetRecipientCertInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetRecipientCertInfo( nIndex,  nInfoType,  bstrKeyID);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetSerial
        /// </summary>
        public virtual string GetSerial(short nType)
        {
            // nType selects what the control returns; the result is passed back unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetSerial", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetSerial( nType);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetSignatureHash
        /// </summary>
        public virtual string GetSignatureHash(string bstrSignature)
        {
            // The input string and the returned string both pass through untouched.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetSignatureHash", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetSignatureHash( bstrSignature);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetSignedString
        /// </summary>
        public virtual string GetSignedString()
        {
            // Parameterless; returns whatever string the control currently produces.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetSignedString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetSignedString();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetSignerCertInfo
        /// </summary>
        public virtual string GetSignerCertInfo(short nInfoType, String bstrKeyID)
        {
            // Same argument pair as GetCertInfo, forwarded in the same order.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetSignerCertInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetSignerCertInfo( nInfoType,  bstrKeyID);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.GetUsbCount
        /// </summary>
        public virtual bool GetUsbCount(short nType, string lpstr)
        {
            // Despite returning bool, nothing from the wrapper converts that into a count; the
            // control's bool is returned as is.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("GetUsbCount", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.GetUsbCount( nType,  lpstr);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.HashData
        /// </summary>
        public virtual string HashData(string inStr)
        {
            // Returns the control's string for inStr without any processing.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("HashData", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.HashData( inStr);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.isFT3000
        /// </summary>
        public virtual bool isFT3000()
        {
            // Parameterless bool check, returned exactly as the control reports it.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("isFT3000", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.isFT3000();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.isHaiTai
        /// </summary>
        public virtual bool isHaiTai()
        {
            // Same shape as isFT3000: guard, then the control's bool.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("isHaiTai", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.isHaiTai();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.IsMWKey
        /// </summary>
        public virtual bool IsMWKey()
        {
            // Parameterless bool returned unchanged from the control.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("IsMWKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.IsMWKey();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.IsWatchSAFEKey
        /// </summary>
        public virtual bool IsWatchSAFEKey()
        {
            // Same guard-and-return shape as the other parameterless checks.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("IsWatchSAFEKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.IsWatchSAFEKey();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.LoadCert
        /// </summary>
        public virtual bool LoadCert(string bstrFileName, string bstrPassword)
        {
            // Both strings, including bstrPassword, are handed to the control as given.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("LoadCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.LoadCert( bstrFileName,  bstrPassword);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.LoadCertSpecific
        /// </summary>
        public virtual bool LoadCertSpecific(short nCertType, short nIsFile, 
               string lpFileName, string lpB64Cert, string lpCertPWD)
        {
            // Five arguments are forwarded in order, and nIsFile is passed as a short rather than
            // a bool.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("LoadCertSpecific", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.LoadCertSpecific( nCertType,  nIsFile,  lpFileName,  lpB64Cert,  lpCertPWD);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.LoginKey
        /// </summary>
        public virtual bool LoginKey(short nType, string strPWD)
        {
            // strPWD goes to the control unchanged, and the bool result is returned.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("LoginKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.LoginKey( nType,  strPWD);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.OpenCert
        /// </summary>
        public virtual bool OpenCert(short nFindType, String pszCriteria, short nKeyUsage)
        {
            // nFindType, pszCriteria and nKeyUsage are passed through in order without checks.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("OpenCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.OpenCert( nFindType,  pszCriteria,  nKeyUsage);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.OpenCertFromB64Str
        /// </summary>
        public virtual bool OpenCertFromB64Str(string lpCertStr)
        {
            // The whole input string is forwarded; the wrapper does not check its format.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("OpenCertFromB64Str", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.OpenCertFromB64Str( lpCertStr);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.OpenDlgPIN
        /// </summary>
        public virtual bool OpenDlgPIN(short nType, string lpParm1, string lpParm2)
        {
            // Same three-argument shape as GetKeyPIN, but returns bool.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("OpenDlgPIN", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.OpenDlgPIN( nType,  lpParm1,  lpParm2);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.PubKeyEncryptFile
        /// </summary>
        public virtual bool PubKeyEncryptFile(string bstrInFilePath, string bstrEncryptedFilePath, bool bEncoded)
        {
            // Forwards both paths and bEncoded like EncryptFile, returning the control's bool.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("PubKeyEncryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.PubKeyEncryptFile( bstrInFilePath,  bstrEncryptedFilePath,  bEncoded);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.PubKeyEncryptString
        /// </summary>
        public virtual string PubKeyEncryptString(string bstrMessage)
        {
            // Returns the control's string for bstrMessage unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("PubKeyEncryptString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.PubKeyEncryptString( bstrMessage);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.ReadFileFromKey
        /// </summary>
        public virtual string ReadFileFromKey(short id, short nType)
        {
            // Returns the control's string for id and nType; there is no password argument.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("ReadFileFromKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.ReadFileFromKey( id,  nType);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.ReadFileFromKey2
        /// </summary>
        public virtual string ReadFileFromKey2(short id, short nType, string lppwd)
        {
            // Adds lppwd after id and nType, mirroring DeleteFileInKey2.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("ReadFileFromKey2", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.ReadFileFromKey2( id,  nType,  lppwd);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.RemoveAllCertEncodes
        /// </summary>
        public virtual bool RemoveAllCertEncodes()
        {
            // Parameterless; any change happens inside the control's own state.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("RemoveAllCertEncodes", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.RemoveAllCertEncodes();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SaveCert
        /// </summary>
        public virtual bool SaveCert(short nSaveType, string lpFilePath)
        {
            // nSaveType and lpFilePath are forwarded without checks.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SaveCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SaveCert( nSaveType,  lpFilePath);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SetFilePublic
        /// </summary>
        public virtual void SetFilePublic()
        {
            // Void and parameterless; no result comes back to the caller.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SetFilePublic", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SetFilePublic();
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SetKeyPWD
        /// </summary>
        public virtual void SetKeyPWD(short nType, string lpstr)
        {
            // Void call: nType and lpstr are forwarded, and only an exception can signal failure
            // to the caller.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SetKeyPWD", AxHost.ActiveXInvokeKind.MethodInvoke);
            ocx.SetKeyPWD( nType,  lpstr);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SetSignaureAlgorithm
        /// </summary>
        public virtual bool SetSignaureAlgorithm(short nAlgorithmID)
        {
            // nAlgorithmID is passed without a range check; the control decides which values it
            // accepts.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SetSignaureAlgorithm", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SetSignaureAlgorithm( nAlgorithmID);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SetSignerCert
        /// </summary>
        public virtual bool SetSignerCert(short nFindType, String bstrKey)
        {
            // Same argument pair as AddRecipientCert, forwarded in the same order.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SetSignerCert", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SetSignerCert( nFindType,  bstrKey);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SignAndEncryptFile
        /// </summary>
        public virtual bool SignAndEncryptFile(string pszInFileName, 
               string pszOutFileName, bool bEncoded)
        {
            // Three arguments go to the control unchanged; only its bool returns.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SignAndEncryptFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SignAndEncryptFile( pszInFileName,  pszOutFileName,  bEncoded);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SignAndEncryptString
        /// </summary>
        public virtual string SignAndEncryptString(string bstrMessage)
        {
            // Returns the control's string for bstrMessage without processing.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SignAndEncryptString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SignAndEncryptString( bstrMessage);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SignFile
        /// </summary>
        public virtual bool SignFile(string bstrInFileName, string bstrOutFileName, 
               bool bDetached, bool bEncoded)
        {
            // Both flags are forwarded as given, after the two file names.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SignFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SignFile( bstrInFileName,  bstrOutFileName,  bDetached,  bEncoded);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SignFileToString
        /// </summary>
        public virtual string SignFileToString(string bstrInFileName, bool bDetached)
        {
            // The file name and bDetached pass through, and the string result is returned
            // unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SignFileToString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SignFileToString( bstrInFileName,  bDetached);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SignString
        /// </summary>
        public virtual string SignString(string bstrMessage, bool bDetached)
        {
            // Same as SignFileToString but takes the message text instead of a file name.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SignString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SignString( bstrMessage,  bDetached);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.SignStringWithPIN
        /// </summary>
        public virtual string SignStringWithPIN(string bstrMessage, bool bDetached, string bstrKeyPIN)
        {
            // bstrKeyPIN is forwarded as the third argument, after the message and flag.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("SignStringWithPIN", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.SignStringWithPIN( bstrMessage,  bDetached,  bstrKeyPIN);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.VerifyFile
        /// </summary>
        public virtual bool VerifyFile(string bstrSignedFilePath, string bstrDataFilePath, 
               bool bDetached, bool bEncoded, bool bIsCheckedCert)
        {
            // Five arguments are forwarded in order, including all three flags.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("VerifyFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.VerifyFile( bstrSignedFilePath,  bstrDataFilePath,  bDetached,  bEncoded,  bIsCheckedCert);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.VerifyString
        /// </summary>
        public virtual bool VerifyString(string bstrSignature, bool bDetached, bool bIsCheckedCert, string bstrMessage)
        {
            // bstrMessage comes last here, after the flags, matching the control's parameter
            // order.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("VerifyString", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.VerifyString( bstrSignature,  bDetached,  bIsCheckedCert,  bstrMessage);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.WriteFileToKey
        /// </summary>
        public virtual bool WriteFileToKey(string lpstr, short id, short nType)
        {
            // lpstr comes first, then id and nType, all forwarded unchanged.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("WriteFileToKey", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.WriteFileToKey( lpstr,  id,  nType);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.WriteFileToKey2
        /// </summary>
        public virtual bool WriteFileToKey2(string lpstr, short id, short nType, string pwd)
        {
            // Adds pwd as the fourth argument compared with WriteFileToKey.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("WriteFileToKey2", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.WriteFileToKey2( lpstr,  id,  nType,  pwd);
        }

        /// <summary>
        /// 请参阅 JL.AXSECURITY.WriteStringToFile
        /// </summary>
        public virtual bool WriteStringToFile(short nType, String lpParameter, String lpText)
        {
            // nType, lpParameter and lpText are forwarded in this order, and the control's bool is
            // returned.
            if (ocx == null)
                throw new  AxHost.InvalidActiveXStateException("WriteStringToFile", AxHost.ActiveXInvokeKind.MethodInvoke);
            return ocx.WriteStringToFile( nType,  lpParameter,  lpText);
        }

        #endregion
    }
}

/*
 * Hosts an ActiveX control on a Windows Forms surface through AxHost. AttachInterfaces caches the
 * control's _DAXSecurity interface in ocx. Each public method first calls EnsureOcx, then forwards
 * its arguments unchanged and returns the control's result, so no argument is checked or converted
 * here. CreateSink subscribes an AxAXSecurityEventMulticaster to the control's _DAXSecurityEvents
 * connection point and DetachSink disconnects it. Both hook methods, like AttachInterfaces,
 * swallow every exception, so a failure shows up later as a null ocx or missing events rather than
 * at load time.
 */
namespace AxAXSECURITYLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// The CLSID here is the same string the constructor passes to the base class, so the two must
    /// be changed together.
    /// </summary>
    [DesignTimeVisible(true)]
    [AxHost.Clsid("{f5a1e785-0d4a-4e07-a3e7-15b1d3af52e6}")]
    public class AxAXSecurity : AxHost
    {
        /// <summary>
        /// Set in CreateSink and disconnected in DetachSink. If CreateSink failed before assigning
        /// it, the Disconnect call hits null and the resulting exception is swallowed.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// Receives the control's events; it is created before the cookie so the cookie has a sink
        /// to connect.
        /// </summary>
        private AxAXSecurityEventMulticaster eventMulticaster;

        /// <summary>
        /// Stays null until AttachInterfaces succeeds. If GetOcx fails or returns an object without
        /// _DAXSecurity, it stays null and every wrapper method throws
        /// InvalidActiveXStateException.
        /// </summary>
        private AXSECURITYLib._DAXSecurity ocx;

        /// <summary>
        /// Registers AboutBox as the about-box delegate, so AxHost's about-box request is routed to
        /// the control through the same null check as every other method.
        /// </summary>
        public AxAXSecurity()
            : base("f5a1e785-0d4a-4e07-a3e7-15b1d3af52e6")
        {
            SetAboutBoxDelegate(new AxHost.AboutBoxDelegate(AboutBox));
        }

        /// <summary>
        /// Guard called first by every wrapper. methodName is used only to build the exception, and
        /// the invoke kind is always MethodInvoke, even for void methods.
        /// </summary>
        private void EnsureOcx(string methodName)
        {
            if (ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(methodName, AxHost.ActiveXInvokeKind.MethodInvoke);
            }
        }

        public virtual void AboutBox()
        {
            EnsureOcx("AboutBox");
            ocx.AboutBox();
        }

        /// <summary>
        /// Returns the control's bool unchanged; no extra detail about a false result is gathered
        /// here.
        /// </summary>
        public virtual bool AddCertEncode(string lpstrCertEncode)
        {
            EnsureOcx("AddCertEncode");
            return ocx.AddCertEncode(lpstrCertEncode);
        }

        /// <summary>
        /// nFindType and bstrKey reach the control as given; no range or null check is made.
        /// </summary>
        public virtual bool AddRecipientCert(short nFindType, string bstrKey)
        {
            EnsureOcx("AddRecipientCert");
            return ocx.AddRecipientCert(nFindType, bstrKey);
        }

        public virtual bool AddRecipientCerts()
        {
            EnsureOcx("AddRecipientCerts");
            return ocx.AddRecipientCerts();
        }

        /// <summary>
        /// Casting GetOcx to _DAXSecurity fails for an object that lacks the interface. Because the
        /// exception is swallowed, the failure only appears on the first wrapper call.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                ocx = (AXSECURITYLib._DAXSecurity)GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Like the other B64 methods, both paths are passed as given and the bool comes straight
        /// from the control.
        /// </summary>
        public virtual bool B64DecodeFToFile(string inPath, string outPath)
        {
            EnsureOcx("B64DecodeFToFile");
            return ocx.B64DecodeFToFile(inPath, outPath);
        }

        /// <summary>
        /// A null return from the control is passed back unchanged to the caller.
        /// </summary>
        public virtual string B64DecodeFToStr(string inPath)
        {
            EnsureOcx("B64DecodeFToStr");
            return ocx.B64DecodeFToStr(inPath);
        }

        public virtual bool B64DecodeSToFile(string inStr, string outPath)
        {
            EnsureOcx("B64DecodeSToFile");
            return ocx.B64DecodeSToFile(inStr, outPath);
        }

        public virtual string B64DecodeSToStr(string inStr)
        {
            EnsureOcx("B64DecodeSToStr");
            return ocx.B64DecodeSToStr(inStr);
        }

        public virtual bool B64EncodeFileToFile(string inPath, string outPath)
        {
            EnsureOcx("B64EncodeFileToFile");
            return ocx.B64EncodeFileToFile(inPath, outPath);
        }

        public virtual string B64EncodeFToStr(string inPath)
        {
            EnsureOcx("B64EncodeFToStr");
            return ocx.B64EncodeFToStr(inPath);
        }

        public virtual bool B64EncodeSToFile(string str, string outPath)
        {
            EnsureOcx("B64EncodeSToFile");
            return ocx.B64EncodeSToFile(str, outPath);
        }

        public virtual string B64EncodeSToStr(string inStr)
        {
            EnsureOcx("B64EncodeSToStr");
            return ocx.B64EncodeSToStr(inStr);
        }

        /// <summary>
        /// validate_type is a short passed through without validation; path is forwarded as given.
        /// </summary>
        public virtual bool CheckCRL(short validate_type, string path)
        {
            EnsureOcx("CheckCRL");
            return ocx.CheckCRL(validate_type, path);
        }

        /// <summary>
        /// Returns the control's short without interpreting it.
        /// </summary>
        public virtual short CheckKey()
        {
            EnsureOcx("CheckKey");
            return ocx.CheckKey();
        }

        /// <summary>
        /// Any exception is swallowed, including one from a null ocx or a control without this
        /// connection point, and the form then gets no events.
        /// </summary>
        protected override void CreateSink()
        {
            try
            {
                eventMulticaster = new AxAXSecurityEventMulticaster(this);
                // Advises eventMulticaster on ocx for the _DAXSecurityEvents interface; the
                // returned cookie is what DetachSink later disconnects.
                cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(AXSECURITYLib._DAXSecurityEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The two bool flags are forwarded in the same order as the control's signature, so
        /// swapping arguments here changes behaviour silently.
        /// </summary>
        public virtual bool DecryptAndVerifyFile(string bstrInFilePath, string bstrOutFilePath, bool bEncoded, bool bIsCheckedCert)
        {
            EnsureOcx("DecryptAndVerifyFile");
            return ocx.DecryptAndVerifyFile(bstrInFilePath, bstrOutFilePath, bEncoded, bIsCheckedCert);
        }

        public virtual string DecryptAndVerifyString(string bstrSignature, bool bIsCheckedCert)
        {
            EnsureOcx("DecryptAndVerifyString");
            return ocx.DecryptAndVerifyString(bstrSignature, bIsCheckedCert);
        }

        public virtual bool DecryptFile(string bstrEncrypedFilePath, string bstrDecryptedFilePath, bool bEncoded)
        {
            EnsureOcx("DecryptFile");
            return ocx.DecryptFile(bstrEncrypedFilePath, bstrDecryptedFilePath, bEncoded);
        }

        public virtual string DecryptString(string bstrEncrypedData)
        {
            EnsureOcx("DecryptString");
            return ocx.DecryptString(bstrEncrypedData);
        }

        public virtual bool DeleteFileInKey(short id, short nType)
        {
            EnsureOcx("DeleteFileInKey");
            return ocx.DeleteFileInKey(id, nType);
        }

        /// <summary>
        /// Same as DeleteFileInKey with one extra string argument, lppwd, forwarded unchanged.
        /// </summary>
        public virtual bool DeleteFileInKey2(short id, short nType, string lppwd)
        {
            EnsureOcx("DeleteFileInKey2");
            return ocx.DeleteFileInKey2(id, nType, lppwd);
        }

        /// <summary>
        /// Called by AxHost when the sink is torn down. Failures, including a null cookie, are
        /// swallowed, so the control may keep its connection.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// nType goes through unchanged; the bool comes from the control.
        /// </summary>
        public virtual bool DisConnect(short nType)
        {
            EnsureOcx("DisConnect");
            return ocx.DisConnect(nType);
        }

        public virtual bool EncryptFile(string bstrInFilePath, string bstrEncryptedFilePath, bool bEncoded)
        {
            EnsureOcx("EncryptFile");
            return ocx.EncryptFile(bstrInFilePath, bstrEncryptedFilePath, bEncoded);
        }

        public virtual string EncryptString(string bstrMessage)
        {
            EnsureOcx("EncryptString");
            return ocx.EncryptString(bstrMessage);
        }

        /// <summary>
        /// The string is handed to the control and its string result returned as is; no encoding is
        /// done in managed code.
        /// </summary>
        public virtual string GB2312Encode(string str)
        {
            EnsureOcx("GB2312Encode");
            return ocx.GB2312Encode(str);
        }

        public virtual string GetAllCSPName()
        {
            EnsureOcx("GetAllCSPName");
            return ocx.GetAllCSPName();
        }

        public virtual string GetAllDN(short nKeyStore, string lpOID, short nKeyUsage)
        {
            EnsureOcx("GetAllDN");
            return ocx.GetAllDN(nKeyStore, lpOID, nKeyUsage);
        }

        public virtual string GetCertBeginDate()
        {
            EnsureOcx("GetCertBeginDate");
            return ocx.GetCertBeginDate();
        }

        public virtual string GetCertEncode()
        {
            EnsureOcx("GetCertEncode");
            return ocx.GetCertEncode();
        }

        /// <summary>
        /// The count arrives as a short, while GetExistCSPCount returns an int; callers must use
        /// the matching type.
        /// </summary>
        public virtual short GetCertEncodesCount()
        {
            EnsureOcx("GetCertEncodesCount");
            return ocx.GetCertEncodesCount();
        }

        public virtual string GetCertEndDate()
        {
            EnsureOcx("GetCertEndDate");
            return ocx.GetCertEndDate();
        }

        /// <summary>
        /// nInfoType selects what the control returns; the wrapper passes it and bstrKeyID through
        /// untouched.
        /// </summary>
        public virtual string GetCertInfo(short nInfoType, string bstrKeyID)
        {
            EnsureOcx("GetCertInfo");
            return ocx.GetCertInfo(nInfoType, bstrKeyID);
        }

        public virtual int GetExistCSPCount()
        {
            EnsureOcx("GetExistCSPCount");
            return ocx.GetExistCSPCount();
        }

        public virtual string GetExtensions(short nKeyStore, string lpOID, short nKeyUsage)
        {
            EnsureOcx("GetExtensions");
            return ocx.GetExtensions(nKeyStore, lpOID, nKeyUsage);
        }

        public virtual short GetFileRight(short id, short nType)
        {
            EnsureOcx("GetFileRight");
            return ocx.GetFileRight(id, nType);
        }

        /// <summary>
        /// All three arguments pass through unchanged, and the string result is returned directly.
        /// </summary>
        public virtual string GetKeyPIN(short nType, string lpParm1, string lpParm2)
        {
            EnsureOcx("GetKeyPIN");
            return ocx.GetKeyPIN(nType, lpParm1, lpParm2);
        }

        /// <summary>
        /// Goes through EnsureOcx like the rest, so it cannot be used to find out why ocx is null.
        /// </summary>
        public virtual string GetLastError()
        {
            EnsureOcx("GetLastError");
            return ocx.GetLastError();
        }

        /// <summary>
        /// Takes the same first three arguments as GetExtensions plus nType and lpKeyStr, all
        /// forwarded in order.
        /// </summary>
        public virtual string GetOneExtension(short nKeyStore, string lpOID, short nKeyUsage, short nType, string lpKeyStr)
        {
            EnsureOcx("GetOneExtension");
            return ocx.GetOneExtension(nKeyStore, lpOID, nKeyUsage, nType, lpKeyStr);
        }

        /// <summary>
        /// nIndex is not bounds-checked here; any range rule is applied inside the control.
        /// </summary>
        public virtual string GetRecipientCertInfo(short nIndex, short nInfoType, string bstrKeyID)
        {
            EnsureOcx("GetRecipientCertInfo");
            return ocx.GetRecipientCertInfo(nIndex, nInfoType, bstrKeyID);
        }

        public virtual string GetSignatureHash(string bstrSignature)
        {
            EnsureOcx("GetSignatureHash");
            return ocx.GetSignatureHash(bstrSignature);
        }

        public virtual string GetSignedString()
        {
            EnsureOcx("GetSignedString");
            return ocx.GetSignedString();
        }

        public virtual string GetSignerCertInfo(short nInfoType, string bstrKeyID)
        {
            EnsureOcx("GetSignerCertInfo");
            return ocx.GetSignerCertInfo(nInfoType, bstrKeyID);
        }

        /// <summary>
        /// The result is a bool, taken from the control as is.
        /// </summary>
        public virtual bool GetUsbCount(short nType, string lpstr)
        {
            EnsureOcx("GetUsbCount");
            return ocx.GetUsbCount(nType, lpstr);
        }

        public virtual bool isFT3000()
        {
            EnsureOcx("isFT3000");
            return ocx.isFT3000();
        }

        public virtual bool isHaiTai()
        {
            EnsureOcx("isHaiTai");
            return ocx.isHaiTai();
        }

        public virtual bool IsMWKey()
        {
            EnsureOcx("IsMWKey");
            return ocx.IsMWKey();
        }

        public virtual bool IsWatchSAFEKey()
        {
            EnsureOcx("IsWatchSAFEKey");
            return ocx.IsWatchSAFEKey();
        }

        /// <summary>
        /// The password string is passed in plain form to the control; nothing here stores it.
        /// </summary>
        public virtual bool LoadCert(string bstrFileName, string bstrPassword)
        {
            EnsureOcx("LoadCert");
            return ocx.LoadCert(bstrFileName, bstrPassword);
        }

        /// <summary>
        /// nIsFile is a short, not a bool, and together with the other four arguments goes to the
        /// control unchanged.
        /// </summary>
        public virtual bool LoadCertSpecific(short nCertType, short nIsFile, string lpFileName, string lpB64Cert, string lpCertPWD)
        {
            EnsureOcx("LoadCertSpecific");
            return ocx.LoadCertSpecific(nCertType, nIsFile, lpFileName, lpB64Cert, lpCertPWD);
        }

        public virtual bool OpenCert(short nFindType, string pszCriteria, short nKeyUsage)
        {
            EnsureOcx("OpenCert");
            return ocx.OpenCert(nFindType, pszCriteria, nKeyUsage);
        }

        public virtual bool OpenCertFromB64Str(string lpCertStr)
        {
            EnsureOcx("OpenCertFromB64Str");
            return ocx.OpenCertFromB64Str(lpCertStr);
        }

        public virtual bool OpenDlgPIN(short nType, string lpParm1, string lpParm2)
        {
            EnsureOcx("OpenDlgPIN");
            return ocx.OpenDlgPIN(nType, lpParm1, lpParm2);
        }

        public virtual string PubKeyEncryptString(string bstrMessage)
        {
            EnsureOcx("PubKeyEncryptString");
            return ocx.PubKeyEncryptString(bstrMessage);
        }

        public virtual string ReadFileFromKey(short id, short nType)
        {
            EnsureOcx("ReadFileFromKey");
            return ocx.ReadFileFromKey(id, nType);
        }

        /// <summary>
        /// Like ReadFileFromKey, with lppwd as a third argument forwarded as given.
        /// </summary>
        public virtual string ReadFileFromKey2(short id, short nType, string lppwd)
        {
            EnsureOcx("ReadFileFromKey2");
            return ocx.ReadFileFromKey2(id, nType, lppwd);
        }

        public virtual bool RemoveAllCertEncodes()
        {
            EnsureOcx("RemoveAllCertEncodes");
            return ocx.RemoveAllCertEncodes();
        }

        public virtual bool SaveCert(short nSaveType, string lpFilePath)
        {
            EnsureOcx("SaveCert");
            return ocx.SaveCert(nSaveType, lpFilePath);
        }

        /// <summary>
        /// The call returns nothing, so a caller cannot tell success from failure through this
        /// method.
        /// </summary>
        public virtual void SetFilePublic()
        {
            EnsureOcx("SetFilePublic");
            ocx.SetFilePublic();
        }

        /// <summary>
        /// Also returns nothing; nType and lpstr reach the control without checks.
        /// </summary>
        public virtual void SetKeyPWD(short nType, string lpstr)
        {
            EnsureOcx("SetKeyPWD");
            ocx.SetKeyPWD(nType, lpstr);
        }

        /// <summary>
        /// The method name is spelled as the control's own member, so renaming it here would break
        /// the call below.
        /// </summary>
        public virtual bool SetSignaureAlgorithm(short nAlgorithmID)
        {
            EnsureOcx("SetSignaureAlgorithm");
            return ocx.SetSignaureAlgorithm(nAlgorithmID);
        }

        public virtual bool SetSignerCert(short nFindType, string bstrKey)
        {
            EnsureOcx("SetSignerCert");
            return ocx.SetSignerCert(nFindType, bstrKey);
        }

        public virtual bool SignAndEncryptFile(string pszInFileName, string pszOutFileName, bool bEncoded)
        {
            EnsureOcx("SignAndEncryptFile");
            return ocx.SignAndEncryptFile(pszInFileName, pszOutFileName, bEncoded);
        }

        public virtual string SignAndEncryptString(string bstrMessage)
        {
            EnsureOcx("SignAndEncryptString");
            return ocx.SignAndEncryptString(bstrMessage);
        }

        public virtual bool SignFile(string bstrInFileName, string bstrOutFileName, bool bDetached, bool bEncoded)
        {
            EnsureOcx("SignFile");
            return ocx.SignFile(bstrInFileName, bstrOutFileName, bDetached, bEncoded);
        }

        public virtual string SignFileToString(string bstrInFileName, bool bDetached)
        {
            EnsureOcx("SignFileToString");
            return ocx.SignFileToString(bstrInFileName, bDetached);
        }

        public virtual string SignString(string bstrMessage, bool bDetached)
        {
            EnsureOcx("SignString");
            return ocx.SignString(bstrMessage, bDetached);
        }

        /// <summary>
        /// Five arguments are forwarded in order; the three bools must line up with the control's
        /// parameter order.
        /// </summary>
        public virtual bool VerifyFile(string bstrSignedFilePath, string bstrDataFilePath, bool bDetached, bool bEncoded, bool bIsCheckedCert)
        {
            EnsureOcx("VerifyFile");
            return ocx.VerifyFile(bstrSignedFilePath, bstrDataFilePath, bDetached, bEncoded, bIsCheckedCert);
        }

        /// <summary>
        /// bstrMessage comes last here, after the flags, matching the control's parameter order
        /// rather than SignString's.
        /// </summary>
        public virtual bool VerifyString(string bstrSignature, bool bDetached, bool bIsCheckedCert, string bstrMessage)
        {
            EnsureOcx("VerifyString");
            return ocx.VerifyString(bstrSignature, bDetached, bIsCheckedCert, bstrMessage);
        }

        /// <summary>
        /// lpstr comes first here, unlike ReadFileFromKey, and id and nType follow in the control's
        /// order.
        /// </summary>
        public virtual bool WriteFileToKey(string lpstr, short id, short nType)
        {
            EnsureOcx("WriteFileToKey");
            return ocx.WriteFileToKey(lpstr, id, nType);
        }

        /// <summary>
        /// Adds pwd as the last argument to the WriteFileToKey call shape, forwarded unchanged.
        /// </summary>
        public virtual bool WriteFileToKey2(string lpstr, short id, short nType, string pwd)
        {
            EnsureOcx("WriteFileToKey2");
            return ocx.WriteFileToKey2(lpstr, id, nType, pwd);
        }

        /// <summary>
        /// nType, lpParameter and lpText reach the control as given, and its bool result is
        /// returned directly.
        /// </summary>
        public virtual bool WriteStringToFile(short nType, string lpParameter, string lpText)
        {
            EnsureOcx("WriteStringToFile");
            return ocx.WriteStringToFile(nType, lpParameter, lpText);
        }
    }

    /// <summary>
    /// The object that CreateSink connects to the control's event connection point; it implements
    /// _DAXSecurityEvents and keeps only the owning control.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxAXSecurityEventMulticaster : AXSECURITYLib._DAXSecurityEvents
    {
        /// <summary>
        /// Set once from the constructor argument; CreateSink passes the hosting AxAXSecurity here.
        /// </summary>
        private AxAXSecurity parent;

        public AxAXSecurityEventMulticaster(AxAXSecurity parent)
        {
            this.parent = parent;
        }
    }
}

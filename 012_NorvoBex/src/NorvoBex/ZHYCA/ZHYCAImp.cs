/*
 * Wraps a COM cryptography component that is late-bound through reflection. It covers certificate
 * selection, reading signing and encryption certificate fields, detached PKCS#7 signing and
 * verification, and CMS envelope encryption and decryption. It also emits the HTML object tags and
 * JavaScript that drive the same component in the browser. Three fields hold state across calls:
 * CryptoAgent (the component instance), Istrue (whether a signing certificate was chosen) and
 * Istrue1 (the encryption certificate selection result). CAInit must run before any other member
 * that touches CryptoAgent. DataVerifyOnServer is the exception, because it creates the component
 * itself when needed.
 */
using System;
using System.Text;
using CA.CGY;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;

// 中宏燕ＣＡ接口
namespace NorvoBex.ZHYCA
{
    /// <summary>
    /// Implements each CommonCA member by calling a method by name on CryptoAgent through
    /// Type.InvokeMember. Component errors are either caught and turned into status codes or
    /// allowed to propagate, depending on the method.
    /// </summary>
    class ZHYCAImp : CommonCA
    {
        #region 基类定义方法
        /// <summary>
        /// GetProgID returns this same array instance, not a copy, so any caller that writes into
        /// it changes it for every later caller.
        /// </summary>
        private String[] ProgIDS = {
            "", ""
        };
        /// <summary>
        /// Stays null until CAInit or DataVerifyOnServer creates it, and becomes null again after
        /// CAClose. Most methods dereference it without a check, so calling them at those times
        /// throws NullReferenceException.
        /// </summary>
        private object CryptoAgent = null;
        /// <summary>
        /// Set from the SelectCertificate result. Once true, no further selection calls are made.
        /// CAClose does not reset it.
        /// </summary>
        private bool Istrue = false;
        /// <summary>
        /// Holds the string returned by SelectEncryptCertificate. An empty value means selection
        /// has not happened yet or returned nothing, so the next caller that checks it selects
        /// again.
        /// </summary>
        private string Istrue1 = "";

        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Creates the component from its class ID. Returns 1 on success, or 0 if lookup or
        /// activation throws, for example when the component is not registered. The CAType argument
        /// does not affect the result.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type CAType1 = System.Type.GetTypeFromCLSID(new Guid("111F41A3-6D87-406C-941E-0275B5BFEBB9"));
                CryptoAgent = Activator.CreateInstance(CAType1);
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Only drops the managed reference. Release of the underlying COM object is left to the
        /// runtime's wrapper cleanup.
        /// </summary>
        public override void CAClose()
        {
            CryptoAgent = null;
        }


        /// <summary>
        /// Selects the signing certificate and then the encryption certificate, skipping whichever
        /// is already selected. The method returns 1 whenever neither call throws, even if
        /// SelectCertificate returned false. In that case Istrue stays false and a later call
        /// retries the selection.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                if (!Istrue)
                {
                    // The component's return value is boxed as an object. Convert.ToBoolean turns
                    // it into a bool and throws if it cannot be converted, which lands in the
                    // catch and yields 0.
                    Istrue = Convert.ToBoolean(CryptoAgent.GetType().InvokeMember(
                               "SelectCertificate", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "", "", "" }
                                ));
                }
                if (string.IsNullOrEmpty(Istrue1))
                {
                    Istrue1 = CryptoAgent.GetType().InvokeMember(
                                                  "SelectEncryptCertificate", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "", "", "" }
                                                   ).ToString();
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }

        }

        /// <summary>
        /// Reads the signing certificate's SerialNumber field. Any component exception, or a null
        /// result at ToString, reaches the caller.
        /// </summary>
        public override string GetCertSN()
        {
            object aa;
            aa = CryptoAgent.GetType().InvokeMember(
                                                  "GetSignCertInfo", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "SerialNumber" }
                                                   );
            return aa.ToString();
        }

        /// <summary>
        /// Reads SubjectCN from the signing certificate and returns the text after the first '@'.
        /// </summary>
        public override string GetCertUnitName()
        {
            object aa;
            aa = CryptoAgent.GetType().InvokeMember(
                                                  "GetSignCertInfo", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "SubjectCN" }
                                                   );
            string aaa = aa.ToString();
            // For "abc@Unit A@x", Split gives ["abc", "Unit A", "x"], so the result is "Unit A". A
            // CN with no '@' yields a one-element array, and index 1 throws
            // IndexOutOfRangeException.
            return aaa.Split('@')[1];

        }

        /// <summary>
        /// Returns CertTimeTo exactly as the component formats it. No date parsing happens here.
        /// </summary>
        public override string GetCertValidDate()
        {
            object aa;
            aa = CryptoAgent.GetType().InvokeMember(
                                                  "GetSignCertInfo", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "CertTimeTo" }
                                                   );
            return aa.ToString();
        }

        /// <summary>
        /// Always requests the IssuerDN field of the signing certificate.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            object aa;
            aa = CryptoAgent.GetType().InvokeMember(
                                                  "GetSignCertInfo", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "IssuerDN" }
                                                   );
            return aa.ToString();

        }

        /// <summary>
        /// Returns the CertContent of the signing certificate, the same value the client-side
        /// SignCert function reads.
        /// </summary>
        public override string GetCertConext()
        {
            object aa;
            aa = CryptoAgent.GetType().InvokeMember(
                                                  "GetSignCertInfo", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "CertContent" }
                                                   );
            return aa.ToString();
        }

        /// <summary>
        /// Makes sure a signing certificate was selected, then asks for an attached PKCS#7
        /// signature using the "SHA-1" argument. If selection returns false, signing still proceeds
        /// and the component decides the outcome.
        /// </summary>
        public override string SignData(String strData, short nDigest)
        {
            if (!Istrue)
            {
                Istrue = Convert.ToBoolean(CryptoAgent.GetType().InvokeMember(
                                            "SelectCertificate", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "", "", "" }
                                             ));
            }
            object SignData;
            SignData = CryptoAgent.GetType().InvokeMember(
                                                  "SignMsgPKCS7", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { strData, "SHA-1", false }
                                                   );
            return SignData.ToString();
        }

        /// <summary>
        /// Verifies a detached PKCS#7 signature StrDs against strOrgData with the "SM2" argument.
        /// Returns "1" when the component reports true. Returns "0" when it reports false or when
        /// anything throws, including a null CryptoAgent.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                object YanQian;
                YanQian = CryptoAgent.GetType().InvokeMember(
                                                      "VerifyMsgSignaturePKCS7Detached", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { StrDs, "SM2", strOrgData }
                                                       );
                if (Convert.ToBoolean(YanQian))
                    return "1";
                return "0";
            }
            catch
            {
                return "0";
            }
        }

        //验签白工中心调用的方法
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            // Uses the opposite codes from DataVerify: "0" means the signature verified, and "1"
            // means it failed or an exception occurred. The Cer argument is not passed to the
            // component.
            try
            {
                // Creates the component lazily, so this path works even if CAInit never ran. The
                // instance then stays in CryptoAgent for later calls.
                if (CryptoAgent == null)
                {
                    Type CAType1 = System.Type.GetTypeFromCLSID(new Guid("111F41A3-6D87-406C-941E-0275B5BFEBB9"));
                    CryptoAgent = Activator.CreateInstance(CAType1);
                }
                object ye;
                ye = CryptoAgent.GetType().InvokeMember(
                                                      "VerifyMsgSignaturePKCS7Detached", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { Ds, "SM2", OrgDate }
                                                       );
                if (Convert.ToBoolean(ye))
                    return "0";
                return "1";
            }
            catch (Exception)
            {
                return "1";
            }

        }

        /// <summary>
        /// Reads CertContent from the encryption certificate. Unlike EncCert on the client side, it
        /// does not call SelectEncryptCertificate first.
        /// </summary>
        public override string GetCertEncrypt()
        {
            object GetEncrypt;
            GetEncrypt= CryptoAgent.GetType().InvokeMember(
                                                  "GetEncryptCertInfo", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "CertContent" }
                                                   );
            return GetEncrypt.ToString();
        }

        //信封加密
        public override string GetEncryptSK(String strData, string strCertPath)
        {
            // File.Exists returns false for a null, empty or missing path, which sends the call to
            // the branch that takes no certificate argument.
            if (File.Exists(strCertPath))
            {
                // Strips the PEM markers and line breaks to leave only the base64 body. For
                // example, "-----BEGIN CERTIFICATE-----\r\nMIIB\r\n-----END CERTIFICATE-----"
                // becomes "MIIB".
                String filedata = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                filedata = filedata.Replace("\r", "");
                filedata = filedata.Replace("\n", "");


                // An encryption certificate is selected before enveloping in both branches, using
                // the same empty-string check as CertInit.
                if (string.IsNullOrEmpty(Istrue1))
                {
                    Istrue1 = CryptoAgent.GetType().InvokeMember(
                                                  "SelectEncryptCertificate", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "", "", "" }
                                                   ).ToString();
                }
                object aa;
                // Envelopes strData for the certificate read from the file, passing "SM2" and
                // "RC4" as the algorithm arguments.
                aa= CryptoAgent.GetType().InvokeMember(
                                      "EncryptMsgCMSEnvelopeEx_ByCert", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { filedata, "SM2", strData, "RC4"}
                                       );
                return aa.ToString();
              

            }
            else
            {
                // With no usable certificate file, the call carries no recipient certificate and
                // passes only the data and "RC4".
                if (string.IsNullOrEmpty(Istrue1))
                {
                    Istrue1 = CryptoAgent.GetType().InvokeMember(
                                                  "SelectEncryptCertificate", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { "", "", "" }
                                                   ).ToString();
                }
                object aa;
                aa = CryptoAgent.GetType().InvokeMember(
                                      "EncryptMsgCMSEnvelopeEx", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { strData, "RC4" }
                                       );
                return aa.ToString();
            
           }
           
        }

        //信封解密
        public override string  GetDecryptSK(String strData)
        {
            // Opens a CMS envelope with the "SM2" argument. No certificate selection happens
            // first, and component exceptions propagate.
            object aa;
            aa= CryptoAgent.GetType().InvokeMember(
                                      "DecryptMsgCMSEnvelopeEx", BindingFlags.InvokeMethod, null, CryptoAgent, new Object[] { strData, "SM2" }
                                       );
            return aa.ToString();

        }


        #endregion
        #region 直接产生Html串的前端  
        //产生客户端js对象
        public override StringBuilder EpClientJS()
        {
            // Builds script text that defines page-level istrue and istrue1 variables, mirroring
            // the server fields. It also defines EpCaObj prototype methods that find the
            // components with $$ by element id, so the ids must match those emitted by
            // EpClientObj.
            StringBuilder Sb = new StringBuilder();
            // With UseCustomLayOut, each function only returns its value. Otherwise most of them
            // also write the value into a form field whose id begins with the literal [PID] token.
            if (this.UseCustomLayOut)
            {
                Sb.AppendLine("var istrue =false;var istrue1='';");
                // Follows the same select-once rule as the server-side Istrue, but reports a
                // failed selection through ThrowEx instead of continuing.
                Sb.AppendLine("function SignInit(){if(!istrue){istrue=$$('CryptoAgent').SelectCertificate('','','');if(!istrue){ThrowEx('初始化签名证书失败！！');}}}");
                Sb.AppendLine("function EncryInit(){if(istrue1==''){istrue1=$$('CryptoAgent').SelectEncryptCertificate('','','');if(istrue1==''){ThrowEx('初始化加密证书失败！！');}}}");
                Sb.AppendLine("EpCaObj.prototype.InitClientCert = function () { SignInit(); return true;}");
                Sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ return $$('CryptoAgent').GetSignCertInfo('SerialNumber');}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // Takes the text after the first '@', matching GetCertUnitName.
                Sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var cn = $$('CryptoAgent').GetSignCertInfo('SubjectCN');return cn.split('@')[1];}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{return $$('CryptoAgent').GetSignCertInfo('CertContent');}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{EncryInit();return $$('CryptoAgent').GetEncryptCertInfo('CertContent');}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // The device serial comes from the JSAx control, not CryptoAgent, with a fixed
                // argument of 4.
                Sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('JSAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // Always returns an empty string, so its catch branch never runs.
                Sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ return $$('JSAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ return $$('CryptoAgent').GetSignCertInfo(\"CertTimeTo\");}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('pObj').ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Signs with the same arguments as the server-side SignData, so both sides produce
                // signatures in one format.
                Sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ SignInit(); return $$('CryptoAgent').SignMsgPKCS7(OrgData, 'SHA-1', false);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('CryptoAgent').VerifyMsgSignaturePKCS7Detached(SinInfo, 'SM2', OrgData);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                Sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ SignInit();return $$('CryptoAgent').SignFilePKCS7Detached(FilePath, 'SHA-1');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{return $$('CryptoAgent').VerifyFileSignaturePKCS7Detached(SignInfo, 'SM2', FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                Sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ EncryInit();return $$('CryptoAgent').EncryptMsgCMSEnvelopeEx(OrgData,'RC4');}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('CryptoAgent').DecryptMsgCMSEnvelopeEx(JiaMiData, 'SM2');}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                Sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('CryptoAgent').GetSignCertInfo('IssuerDN');}");
                Sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(19, pwd, 'HSIC SKF CSP For HD Provider');}");
            }
            else
            {
                Sb.AppendLine("var istrue =false;var istrue1='';");
                Sb.AppendLine("function SignInit(){if(!istrue){istrue=$$('CryptoAgent').SelectCertificate('','','');if(!istrue){ThrowEx('初始化签名证书失败！！');}}}");
                Sb.AppendLine("function EncryInit(){if(istrue1==''){istrue1=$$('CryptoAgent').SelectEncryptCertificate('','','');if(istrue1==''){ThrowEx('初始化加密证书失败！！');}}}");
                Sb.AppendLine("EpCaObj.prototype.InitClientCert = function () { SignInit(); return true;}");
                // Each getter from here on stores its result in a [PID] field before returning it.
                Sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var rtn = $$('CryptoAgent').GetSignCertInfo('SerialNumber'); $$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var cn = $$('CryptoAgent').GetSignCertInfo('SubjectCN');cn= cn.split('@')[1]; $$('[PID]CN').value=cn;return cn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{var rtn1 = $$('CryptoAgent').GetSignCertInfo('CertContent');$$('[PID]PublicKey').value = rtn1;return rtn1;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{EncryInit();var rtn2 = $$('CryptoAgent').GetEncryptCertInfo('CertContent'); $$('[PID]EPublicKey').value=rtn2;return rtn2;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn3 =$$('JSAx').ReadSerial(4); $$('[PID]DeviceNum').value=rtn3; return rtn3;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ var rtn4 = $$('JSAx').ReadSealInfo();$$('[PID]QZ').value=rtn4; return rtn4;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // Writes the validity date into the [PID]DS field, which SignData also writes.
                // Whichever runs last leaves its value there.
                Sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var rtn5 = $$('CryptoAgent').GetSignCertInfo(\"CertTimeTo\");$$('[PID]DS').value=rtn5;return rtn5; }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('pObj').ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Stores the original data first, so [PID]OrgData is set even if signing then
                // throws. The signature goes into [PID]DS.
                Sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;SignInit(); var rtn6 = $$('CryptoAgent').SignMsgPKCS7(OrgData, 'SHA-1', false);$$('[PID]DS').value=rtn6; return rtn6;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('CryptoAgent').VerifyMsgSignaturePKCS7Detached(SinInfo, 'SM2', OrgData);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                Sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ SignInit();return $$('CryptoAgent').SignFilePKCS7Detached(FilePath, 'SHA-1');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{return $$('CryptoAgent').VerifyFileSignaturePKCS7Detached(SignInfo, 'SM2', FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                Sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ EncryInit();return $$('CryptoAgent').EncryptMsgCMSEnvelopeEx(OrgData,'RC4');}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                Sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('CryptoAgent').DecryptMsgCMSEnvelopeEx(JiaMiData, 'SM2');}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                Sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('CryptoAgent').GetSignCertInfo('IssuerDN');}");
                Sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(19, pwd, 'HSIC SKF CSP For HD Provider');}");
            }
            return Sb;
        }

        public override StringBuilder EpClientObj()
        {
            StringBuilder Sb = new StringBuilder();
            // The CryptoAgent class ID matches the one CAInit activates. The ids CryptoAgent and
            // JSAx are the names EpClientJS looks up.
            Sb.AppendLine("<object classid='clsid:111F41A3-6D87-406C-941E-0275B5BFEBB9' width='0' height='0' id='CryptoAgent' ></object>");
            Sb.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='JSAx' ></object>");
            return Sb;
        }

        /// <summary>
        /// Supplies an empty control name; the tags from EpClientObj are the only markup this class
        /// emits.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }
        /// <summary>
        /// Returns a fixed type code of "2" for every certificate.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// Adds no script beyond what EpClientJS produces.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        /// <summary>
        /// No server certificate is provided, and the server-side operations below all return an
        /// empty string without calling the component.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string whatever the input, so callers cannot read a verification result
        /// from it.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string instead of a signature and ignores both arguments.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string whatever length is requested.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }
        #endregion
    }
}

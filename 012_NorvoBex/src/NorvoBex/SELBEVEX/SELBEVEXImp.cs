/*
 * Adapts a signing-key ActiveX control to the CommonCA contract, so that callers can read
 * certificate fields, sign, verify, and envelope-encrypt or decrypt data with SM2. CAInit must run
 * first, because it takes the control from a new Form1; every later method calls that control, and
 * CAClose drops it. Signing-side getters select the signing certificate lazily through the
 * signInit field, while encryption paths select the encryption certificate before each use.
 * Operations that need the key's PIN share one cached strPin, which is filled from a password
 * dialog and cleared when the key rejects it. EpClientJS and EpClientObj emit browser script and
 * an object tag that repeat the same sequence of calls on the client side.
 */
using System;
using System.Text;
using System.Management;
using FineCloud.CA.Header;
using Com.Alvorio.epca.Application;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.IO;
using System.Web;

namespace NorvoBex.SELBEVEX
{
    /// <summary>
    /// Inherits CommonCA and overrides its methods. Several overrides are fixed stubs that return
    /// an empty or constant value without touching the control.
    /// </summary>
    class SELBEVEXImp :
         CommonCA
    {
        /// <summary>
        /// Starts as null and is set only by CAInit, then cleared again by CAClose. Any certificate
        /// or crypto method called outside that window throws NullReferenceException when it
        /// dereferences this field.
        /// </summary>
        public AxHNPRTLib.AxHNPRT axHNPRT1 = null;

        /// <summary>
        /// Holds the form that owns the control, so the form instance stays referenced for as long
        /// as the control is in use.
        /// </summary>
        private Form1 frm = null;

        /// <summary>
        /// The CAType argument is ignored. The method returns 1 when Form1 was built and its
        /// control was read, and 0 when either step threw.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                frm = new Form1();
                axHNPRT1 = frm.axHNPRT1;
                return 1;
            }
            catch (Exception er)
            {
                return 0;
            }
        }

        /// <summary>
        /// GetProgID returns this same two-element array of empty strings, not a copy.
        /// </summary>
        string[] ProgIDS = { "", "" };

        /// <summary>
        /// Starts as "1", so the first signing-side getter calls SignInit. After that it holds the
        /// control's SM2SetCert result as text, and conditional callers select again only while
        /// that text is still "1".
        /// </summary>
        string signInit = "1";
        /// <summary>
        /// Follows the same pattern for the encryption certificate. EnInit writes it, but
        /// encryption paths call EnInit unconditionally instead of testing this value.
        /// </summary>
        string enInit = "1";

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Only clears the control reference. The form kept in frm is left untouched, so CAInit
        /// must run again before the next control call.
        /// </summary>
        public override void CAClose()
        {
            axHNPRT1 = null;
        }


        /// <summary>
        /// Selects the signing certificate ("SC") on the control. Appending "" turns whatever the
        /// call returns into text, so it can be compared with "1" by the getters.
        /// </summary>
        public void SignInit()
        {
            signInit = axHNPRT1.SM2SetCert("SC", "", "", "", "", "") + "";
        }

        /// <summary>
        /// Selects the encryption certificate ("EC"). Any later GetSM2CertInfo(8, "") then returns
        /// the encryption certificate instead of the signing one.
        /// </summary>
        public void EnInit()
        {
            enInit = axHNPRT1.SM2SetCert("EC", "", "", "", "", "") + "";
        }


        /// <summary>
        /// CertType and both certificate strings are ignored. The method sets choose type 1 and
        /// then configures the device by name, returning 1 only when SM2Config reports "0"; any
        /// other result or an exception gives 0.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                axHNPRT1.SetSM2CertChooseType(1);

                string i = axHNPRT1.SM2Config("海泰Key 1.0") + "";
                if (i == "0")
                    return 1;
                else
                    return 0;
            }
            catch (Exception er)
            {
                return 0;
            }
        }


        /// <summary>
        /// The PIN is cached for the lifetime of this instance, so the dialog appears at most once
        /// while a non-empty PIN has been entered. If the dialog returns an empty string, or the key
        /// rejects the PIN, the next call prompts again.
        /// </summary>
        string strPin = "";

        /// <summary>
        /// Info code 2 is what this class reports as the serial number. The signing certificate is
        /// selected first only while signInit is still "1".
        /// </summary>
        public override string GetCertSN()
        {
            if (signInit == "1")
                SignInit();
            return axHNPRT1.GetSM2CertInfo(2, "");
        }

        /// <summary>
        /// The value returned is the text between the first '=' and the next ',' of the DN,
        /// whatever attribute comes first. For example, "CN=Name,O=Org" splits on '=' into "CN",
        /// "Name,O" and "Org", and element 1 split on ',' gives "Name". A DN with no '=' makes
        /// element 1 out of range and throws.
        /// </summary>
        public override string GetCertUnitName()
        {
            if (signInit == "1")
                SignInit();
            string CertDN = axHNPRT1.GetSM2CertInfo(0, "");

            string Index_CN = CertDN.Split('=')[1];

            // When there is no comma, Split returns the whole remainder as element 0. For example,
            // "CN=Name" yields "Name".
            return Index_CN.Split(',')[0] + "";
        }

        /// <summary>
        /// Info code 6 is returned as the validity date, in whatever text format the control
        /// produces.
        /// </summary>
        public override string GetCertValidDate()
        {
            if (signInit == "1")
                SignInit();
            return axHNPRT1.GetSM2CertInfo(6, "");
        }

        /// <summary>
        /// WhichDN is ignored. The full DN string (info code 0) of the signing certificate is
        /// always returned.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            if (signInit == "1")
                SignInit();
            return axHNPRT1.GetSM2CertInfo(0, "");
        }

        /// <summary>
        /// Unlike the other signing getters, this one reselects the signing certificate on every
        /// call, so code 8 reads the signing certificate even if an encryption path ran just
        /// before.
        /// </summary>
        public override string GetCertConext()
        {
            SignInit();
            return axHNPRT1.GetSM2CertInfo(8, ""); ;
        }

        /// <summary>
        /// Asks for the PIN when none is cached and verifies it with the key. A rejected PIN is not
        /// kept, so the next call prompts again.
        /// </summary>
        private void EnterAndVerifyPin()
        {
            // A non-empty cached PIN skips the dialog entirely. If the dialog yields an empty
            // string, VerifyPin is still called with that empty value.
            if (string.IsNullOrEmpty(strPin))
            {
                frmPassWord f = new frmPassWord();
                f.ShowDialog();
                strPin = f.passText;
            }
            // The check compares the text form of VerifyPin's result with "0". Any other value
            // clears the cache, so the next caller shows the dialog again.
            if (axHNPRT1.VerifyPin(strPin) + "" != "0")
                strPin = "";
        }

        /// <summary>
        /// nDigest is ignored. The order matters: SignInit selects the signing certificate, the PIN
        /// step follows, and SM2Sign then signs strData with an empty first argument. The control's
        /// output is returned unchanged.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {

            SignInit();
            EnterAndVerifyPin();
            return axHNPRT1.SM2Sign("", strData);
        }

        /// <summary>
        /// Only strOrgData, strCer and StrDs are used; nDigest, strAddress, intPort and
        /// intSerVerify play no part.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            if (signInit == "1")
                SignInit();

            // A PIN entered here is cached in strPin for later calls, but this method never passes
            // it to VerifyPin.
            if (string.IsNullOrEmpty(strPin))
            {
                frmPassWord f = new frmPassWord();
                f.ShowDialog();
                strPin = f.passText;
            }

            // SM2VerifySign takes the signature first, then the original data, then the
            // certificate. A result of "0" maps to "1" (verified), and anything else maps to "0".
            string rtn = axHNPRT1.SM2VerifySign(StrDs, strOrgData, strCer) + "";

            if (rtn == "0")
                return "1";
            else
                return "0";
        }

        /// <summary>
        /// Selects the encryption certificate and returns it as info code 8. After this call, code
        /// 8 refers to the encryption certificate until SignInit runs again.
        /// </summary>
        public override string GetCertEncrypt()
        {
            EnInit();
            return axHNPRT1.GetSM2CertInfo(8, "");
        }

        /// <summary>
        /// The envelope is built either for a certificate file at strCertPath, when that file
        /// exists, or else for the key's own encryption certificate. Both branches run the same
        /// sequence: PIN, then SM2EncryptInit, then SM2EncryptEnvelop, then SM2EncryptFinal.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string rtn = "";
            string enccert;

            if (System.IO.File.Exists(strCertPath))
            {
                // Strips the PEM armour down to the base64 body. For example, "-----BEGIN
                // CERTIFICATE-----\r\nMIIB\r\nAA==\r\n-----END CERTIFICATE-----" becomes
                // "MIIBAA==". Only CRLF pairs are removed, so a file with LF-only line endings
                // keeps its newlines.
                enccert = System.IO.File.ReadAllText(strCertPath)
                    .Replace("-----BEGIN CERTIFICATE-----", "")
                    .Replace("-----END CERTIFICATE-----", "")
                    .Replace("\r\n", "");
                // The file's certificate is used for encryption, but the PIN step still runs and
                // can show the dialog.
                EnterAndVerifyPin();
                axHNPRT1.SM2EncryptInit();
                rtn = axHNPRT1.SM2EncryptEnvelop(strData, enccert) + "";
                axHNPRT1.SM2EncryptFinal();
            }
            else
            {
                // With no usable file path, the key's encryption certificate is selected and read
                // as code 8 after SM2EncryptInit. That certificate then becomes the recipient of
                // the envelope.
                EnInit();
                EnterAndVerifyPin();
                axHNPRT1.SM2EncryptInit();
                enccert = axHNPRT1.GetSM2CertInfo(8, "");
                rtn = axHNPRT1.SM2EncryptEnvelop(strData, enccert) + "";

                axHNPRT1.SM2EncryptFinal();
            }

            return rtn;
        }

        /// <summary>
        /// Selects the encryption certificate and verifies the PIN, then opens the envelope in
        /// strData between SM2DecryptInit and SM2EncryptFinal. The certificate read into enccert
        /// does not feed into the result.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            EnInit();
            EnterAndVerifyPin();
            axHNPRT1.SM2DecryptInit();
            string enccert = axHNPRT1.GetSM2CertInfo(8, "");
            string rtn = axHNPRT1.SM2DecryptEnvelop(strData) + "";

            axHNPRT1.SM2EncryptFinal();
            return rtn;
        }

        /// <summary>
        /// Builds client-side script that mirrors the server methods. It keeps its own page-global
        /// signInit, enInit and strPin with the same lazy-selection and cached-PIN rules. Every
        /// call targets the element id "selbevexocx", which is written by EpClientObj.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            // The generated script declares its own globals with the same names as this class's
            // fields. Those globals live once per page, apart from any server-side instance.
            StringBuilder strScript = new StringBuilder();

            string url;
            // Both branches define the same set of prototype methods. The non-custom branch also
            // copies most results into form fields whose ids start with "[PID]", and it checks the
            // PIN in VerifyFile as well.
            if (UseCustomLayOut)
            {
                // The id parameter is the current millisecond (0–999), and Title and Info carry
                // the dialog's caption and prompt text. The URL is written verbatim inside
                // single-quoted script literals.
                url = System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/')
                                + "/pages/pwd.htm?id=" + System.DateTime.Now.Millisecond
                                + "&Title=输入口令&Info=请输入设备的用户口令:";

                strScript.AppendLine("EpCaObj.prototype.InitClientCert = function () { $$('selbevexocx').SetSM2CertChooseType(1); var rtn =$$('selbevexocx').SM2Config('海泰Key 1.0'); if(rtn =='0') return true; else return false;} ");
                // Numeric 1 on the client compares equal to the string '1' under ==, so the first
                // getter call selects the certificate, just as the server's "1" does.
                strScript.AppendLine("var signInit = 1; var enInit = 1; var strPin='';");
                strScript.AppendLine("function SignInit(){ signInit = $$('selbevexocx').SM2SetCert('SC','','','','',''); };");
                strScript.AppendLine("function EnInit(){ enInit = $$('selbevexocx').SM2SetCert('EC','','','','',''); };");

                strScript.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ if(signInit=='1') SignInit(); return $$('selbevexocx').GetSM2CertInfo(2, ''); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // Unlike the server version, this parses from the position of "CN=" rather than
                // the first '='. For "O=Org,CN=Name" it returns "Name"; when "CN=" is absent,
                // indexOf gives -1 and the substring starts at index 2.
                strScript.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ if(signInit=='1') SignInit(); var CertDN = $$('selbevexocx').GetSM2CertInfo( 0, ''); var Index_CN = CertDN.indexOf('CN='); var String_CN = CertDN.substring(Index_CN+3,CertDN.length); var Index_Comma = String_CN.indexOf(','); if(Index_Comma != -1) String_CN = String_CN.substring(0,Index_Comma); return String_CN; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.SignCert = function () {try{ SignInit(); return $$('selbevexocx').GetSM2CertInfo(8, '');}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.EncCert = function () {try{  EnInit(); return $$('selbevexocx').GetSM2CertInfo(8, ''); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return '';}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ if(signInit=='1') SignInit(); return $$('selbevexocx').GetSM2CertInfo(6, '');}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ return '';}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // The dialog's return value becomes the cached strPin. The result of VerifyPin is
                // not checked here, so the cache is never cleared on a rejected PIN.
                strScript.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ SignInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); return $$('selbevexocx').SM2Sign('', OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ if(signInit=='1') SignInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); return  $$('selbevexocx').SM2VerifySign(SinInfo, OrgData, SingCerInfo) =='0'; }catch(ex){ThrowEx('数据验签出现异常!');}}");
                // The file is hashed by the element with id "iWebOA", and that hash value, not the
                // file contents, is what gets signed.
                strScript.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashValue = $$('iWebOA').HashFile(FilePath);SignInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); return $$('selbevexocx').SM2Sign('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var hashValue = $$('iWebOA').HashFile(FilePath); if(signInit=='1') SignInit(); return  $$('selbevexocx').SM2VerifySign(SinInfo, hashValue, SingCerInfo) =='0'; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Client-side encryption does not ask for the PIN, whereas the server's
                // GetEncryptSK does.
                strScript.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ EnInit(); $$('selbevexocx').SM2EncryptInit(); var enccert = $$('selbevexocx').GetSM2CertInfo(8, ''); var rtn = $$('selbevexocx').SM2EncryptEnvelop(OrgData, enccert); $$('selbevexocx').SM2EncryptFinal(); return rtn;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                strScript.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ EnInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); $$('selbevexocx').SM2DecryptInit();var enccert = $$('selbevexocx').GetSM2CertInfo(8, ''); var rtn = $$('selbevexocx').SM2DecryptEnvelop(JiaMiData); $$('selbevexocx').SM2EncryptFinal(); return rtn; }catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                // Always returns 1 and ignores pwd.
                strScript.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { try{ return 1; }catch(ex){ return 0;}}");
                strScript.AppendLine("EpCaObj.prototype.Bfjg = function () { if(signInit=='1') SignInit();  return $$('selbevexocx').GetSM2CertInfo( 0, '');}");
            }
            else
            {
                // Builds the same dialog URL as the custom branch. The millisecond is converted
                // explicitly here, which gives the same text.
                url = System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/pages/pwd.htm?id=" + DateTime.Now.Millisecond.ToString() + "&Title=输入口令&Info=请输入设备的用户口令:";

                strScript.AppendLine("EpCaObj.prototype.InitClientCert = function () { $$('selbevexocx').SetSM2CertChooseType(1); var rtn =$$('selbevexocx').SM2Config('海泰Key 1.0'); if(rtn =='0') return true; else return false;} ");
                strScript.AppendLine("var signInit = 1; var enInit = 1; var strPin='';");
                strScript.AppendLine("function SignInit(){ signInit = $$('selbevexocx').SM2SetCert('SC','','','','',''); };");
                strScript.AppendLine("function EnInit(){ enInit = $$('selbevexocx').SM2SetCert('EC','','','','',''); };");

                // Besides returning the serial number, this writes it into the field "[PID]SN".
                // That element must exist, or the assignment throws and is reported through
                // ThrowEx.
                strScript.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ if(signInit=='1') SignInit(); var rtn = $$('selbevexocx').GetSM2CertInfo(2, ''); $$('[PID]SN').value= rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ if(signInit=='1') SignInit(); var CertDN = $$('selbevexocx').GetSM2CertInfo( 0, ''); var Index_CN = CertDN.indexOf('CN='); var String_CN = CertDN.substring(Index_CN+3,CertDN.length); var Index_Comma = String_CN.indexOf(','); if(Index_Comma != -1) String_CN = String_CN.substring(0,Index_Comma); var rtn = String_CN; $$('[PID]CN').value=rtn; return rtn; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.SignCert = function () {try{ SignInit(); var rtn = $$('selbevexocx').GetSM2CertInfo(8, '');$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.EncCert = function () {try{  EnInit(); var rtn = $$('selbevexocx').GetSM2CertInfo(8, ''); $$('[PID]EPublicKey').value=rtn; return rtn; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = ''; $$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var rtn = '';$$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ if(signInit=='1') SignInit(); var rtn = $$('selbevexocx').GetSM2CertInfo(6, ''); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ var rtn = ''; $$('[PID]QZ').value=rtn; return rtn; }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Records the input in "[PID]OrgData" before signing and the signature in
                // "[PID]DS" after it. A failed signing step therefore leaves OrgData filled and DS
                // unchanged.
                strScript.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData; SignInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); var rtn = $$('selbevexocx').SM2Sign('', OrgData); $$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strScript.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ if(signInit=='1') SignInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); return  $$('selbevexocx').SM2VerifySign(SinInfo, OrgData, SingCerInfo) =='0'; }catch(ex){ThrowEx('数据验签出现异常!');}}");
                strScript.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);SignInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); return $$('selbevexocx').SM2Sign('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                // This branch prompts for and checks the PIN before verifying a file, while the
                // custom-layout VerifyFile goes straight to verification.
                strScript.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{var hashValue = $$('iWebOA').HashFile(FilePath); if(signInit=='1') SignInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin); return  $$('selbevexocx').SM2VerifySign(SinInfo, hashValue, SingCerInfo) =='0'; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                strScript.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ EnInit(); $$('selbevexocx').SM2EncryptInit(); var enccert = $$('selbevexocx').GetSM2CertInfo(8, ''); var rtn = $$('selbevexocx').SM2EncryptEnvelop(OrgData, enccert); $$('selbevexocx').SM2EncryptFinal(); return rtn;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                strScript.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ EnInit(); var url='" + url + "'; if(strPin==''){ strPin=window.showModalDialog(url,null,'dialogHeight=60px;dialogWidth=80px;resizable:yes');} $$('selbevexocx').VerifyPin(strPin);$$('selbevexocx').SM2DecryptInit();var enccert = $$('selbevexocx').GetSM2CertInfo(8, ''); var rtn = $$('selbevexocx').SM2DecryptEnvelop(JiaMiData); $$('selbevexocx').SM2EncryptFinal(); return rtn;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                strScript.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { try{ return 1; }catch(ex){ return 0;}}");
                strScript.AppendLine("EpCaObj.prototype.Bfjg = function () { if(signInit=='1') SignInit();  return $$('selbevexocx').GetSM2CertInfo( 0, '');}");
            }
            return strScript;
        }

        /// <summary>
        /// Emits a zero-size object tag for the control. The tag must be on the page before any of
        /// the EpClientJS functions run.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder strScript = new StringBuilder();

            // The id must stay "selbevexocx", because every generated script call looks the control
            // up by that id.
            strScript.AppendLine("<object classid='CLSID:9D005C93-5748-41DB-97D9-0985374BDE51' width='0' height='0' id='selbevexocx'></object>");

            return strScript;
        }

        /// <summary>
        /// The returned script is empty, and so are EpClientAxdName's name and GetServerCer's
        /// certificate.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Reports the fixed type "2" for this adapter.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// Server-side verification, server signing and random data generation all return empty
        /// strings without calling the control.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        public override string GetRandomData(int length)
        {
            return "";
        }
    }
}

/*
 * Wraps an ActiveX security control to provide the CommonCA operations: reading certificate
 * fields, signing, verifying, encrypting and decrypting. It also emits browser script and object
 * tags that drive the same control on the client page. CAInit must run first. It builds a JLFrm
 * and keeps that form's control in a static field, which every other method uses and all instances
 * share. Most methods fill Theme from the certificate subject through GetCN when it is still
 * empty, then pass Theme back to the control to select that certificate. Several methods call
 * OpenCert(1, Theme, 1) again after their own step, so the control is left in that selection.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

using System.IO;
using NorvoBex;
using AXSecurityLib;

namespace NorvoBex.JLCA
{
    class JLCAImp : CommonCA
    {
        /// <summary>
        /// Holds the subject text cut by GetCN, including its "CN=" prefix, for example "CN=Alice".
        /// An empty value means it has not been read yet, which is what the lazy checks below test.
        /// </summary>
        private string Theme = "";
        /// <summary>
        /// GetProgID hands back this same array instance, so a caller that writes into it changes
        /// what later calls see.
        /// </summary>
        private string[] ProgIDS = { "", "" };

        public override string ZhengShuType()
        {
            return "2";
        }
        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Creates the hidden form only to get hold of its hosted control; CAType is not read.
        /// Because frm and AXSecurity are static, a second call replaces them for every instance.
        /// Returns 1 on success; otherwise it shows the exception message and returns 0.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                frm = new JLFrm();
                AXSecurity = frm.axAXSecurity1;
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// Drops the static control reference, so later calls on any instance fail until CAInit
        /// runs again. The form kept in frm is left as it is.
        /// </summary>
        public override void CAClose()
        {
            AXSecurity = null;
        }
        /// <summary>
        /// None of the parameters are read. The certificate is opened with OpenCert(0, "", 1), and
        /// if that reports true, GetCN caches the subject into Theme. Returns 1 on success, and 0
        /// on false or on an exception, whose message is shown.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                bool bRet = AXSecurity.OpenCert(0, "", 1);
                if (bRet)
                {
                    GetCN();
                    return 1;
                }
                else { return 0; }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Takes the GetCertInfo(1, "") text, cuts from the first "CN=" up to the next comma, and
        /// stores the result with its prefix in Theme. For "O=Acme, CN=Alice, OU=Ops" the cut
        /// starts at "CN=Alice, OU=Ops", the comma sits at index 8, and Theme becomes "CN=Alice".
        /// The text must contain "CN=" with a comma somewhere after it.
        /// </summary>
        public void GetCN()
        {
            string strCert = AXSecurity.GetCertInfo(1, "");
              int iTemp = strCert.IndexOf("CN=");
              string strTemp2 = strCert.Substring(iTemp, strCert.Length - iTemp);
              int iTemp1 = strTemp2.IndexOf(",");
              Theme = strTemp2.Substring(0, iTemp1);
        }
        /// <summary>
        /// Selects the Theme certificate and returns GetCertInfo(2, "") as text. Exceptions from
        /// the control reach the caller.
        /// </summary>
        public override string GetCertSN()
        {
            if (Theme == "")
            {
                GetCN();
            }
            AXSecurity.OpenCert(1, Theme, 1);
            object o = AXSecurity.GetCertInfo(2, "");
            return o.ToString();
        }
        /// <summary>
        /// Removes the "CN=" prefix from Theme, so "CN=Alice" yields "Alice". Any exception,
        /// including one thrown inside GetCN, becomes an empty string.
        /// </summary>
        public override string GetCertUnitName()
        {
            try
            {
                if (Theme == "")
                {
                    GetCN();
                }
                return Theme.Substring(Theme.IndexOf("CN=") + 3, Theme.Length - Theme.IndexOf("CN=") - 3);
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// Appends a midnight time to whatever GetCertEndDate returns. It uses the control's
        /// current selection without reopening a certificate.
        /// </summary>
        public override string GetCertValidDate()
        {
            object o = AXSecurity.GetCertEndDate();
            string c = o + " 00:00:00";
            return c.ToString();
        }
        /// <summary>
        /// Returns GetCertInfo(3, "") for the current selection, whatever WhichDN holds.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            object o = AXSecurity.GetCertInfo(3, "");
            return o.ToString();
        }
        /// <summary>
        /// Reads GetCertInfo(5, "") from whichever certificate is currently selected.
        /// GetCertEncrypt makes the same call after selecting with third argument 2.
        /// </summary>
        public override string GetCertConext()
        {
            return AXSecurity.GetCertInfo(5, "");
        }
        /// <summary>
        /// Makes the Theme certificate the signer, signs strData with SignString(strData, false),
        /// then reopens with (1, Theme, 1). nDigest is not read. Any failure shows a fixed message
        /// box and returns an empty string, so callers must treat "" as failure.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            try
            {
                if (Theme == "")
                {
                    GetCN();
                }
                AXSecurity.SetSignerCert(1, Theme);
                string b = AXSecurity.SignString(strData, false);
                AXSecurity.OpenCert(1, Theme, 1);
                return b;
            }
            catch (Exception)
            {
                MessageBox.Show("签名失败，请检查锁是否插好！");
                return "";
            }
        }
        /// <summary>
        /// Only StrDs reaches the control; the original data, certificate and server arguments are
        /// not read. Returns "1" when VerifyString reports true, and "0" when it reports false or
        /// throws.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                bool b = AXSecurity.VerifyString(StrDs, false, false, "");
                if (b) { return "1"; }
                else { return "0"; }
            }
            catch
            {
                return "0";
            }
        }
        /// <summary>
        /// Verifies Ds as a non-detached message, so the signed content is taken from the message
        /// itself. It then requires three matches against the certificate decoded from Cer: the
        /// same serial number, the same issuer, and embedded content equal to OrgDate. Returns "0"
        /// when verification and all three checks pass and "1" otherwise, which is the opposite of
        /// DataVerify's codes.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                SignedMessage message = new SignedMessage();
                message.Detached = false;

                message.CheckedCertificates = true;
                bool bResult = message.VerifyString(Ds, "");

                if (bResult)
                {
                    X509Certificate2 o = message.SignerCertificate;
                    byte[] orgdata = message.SignedContent;
                    // Both this decoding and the encoding of Cer below use the system default code
                    // page, so the comparisons depend on the machine's default encoding.
                    string orgdat = System.Text.Encoding.Default.GetString(orgdata);
                    byte[] c = System.Text.Encoding.Default.GetBytes(Cer);
                    X509Certificate2 cc = new X509Certificate2(c);
                    string num = cc.SerialNumber;
                    string num2 = o.SerialNumber;
                    if (num.Equals(num2) && cc.Issuer.Equals(o.Issuer) && OrgDate.Equals(orgdat))
                    {
                        return "0";
                    }
                    else
                    { return "1"; }
                }
                else { return "1"; }
            }
            catch (Exception)
            {
                // Any exception, whether from parsing Cer or from verification, is replaced by one
                // that carries only a fixed message and no inner exception.
                throw new Exception("签名数据异常！");
            }

        }


        /// <summary>
        /// Switches the selection to OpenCert(1, Theme, 2) and returns "" if that fails. Otherwise
        /// it reads GetCertInfo(5, "") and reopens with (1, Theme, 1), so later calls such as
        /// GetCertConext and GetCertValidDate see the selection the other methods leave behind.
        /// </summary>
        public override string GetCertEncrypt()
        {
            if (Theme == "")
            {
                GetCN();
            }
            if (!AXSecurity.OpenCert(1, Theme, 2))
                return "";
            string base64String = AXSecurity.GetCertInfo(5, "");
            AXSecurity.OpenCert(1, Theme, 1);
            return base64String;
        }

        /// <summary>
        /// When strCertPath names an existing file, its PEM text is reduced to bare base64 by
        /// dropping the BEGIN/END lines and every CR and LF. That text is loaded after
        /// RemoveAllCertEncodes clears any earlier encodes, and strData goes through
        /// PubKeyEncryptString. Otherwise the Theme certificate is added as recipient and
        /// EncryptString is used. A null, empty or missing path therefore falls back to the local
        /// certificate without raising an error.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string strResult = "";
            if (File.Exists(strCertPath))
            {
                String base64Cert = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                base64Cert = base64Cert.Replace("\r", "");
                base64Cert = base64Cert.Replace("\n", "");
                AXSecurity.RemoveAllCertEncodes();
                AXSecurity.AddCertEncode(base64Cert);
                return AXSecurity.PubKeyEncryptString(strData);
            }
            else
            {
                if (Theme == "")
                {
                    GetCN();
                }
                AXSecurity.AddRecipientCert(1, Theme);
                strResult = AXSecurity.EncryptString(strData);
                return strResult;
            }
        }

        /// <summary>
        /// Passes strData straight to the control; exceptions reach the caller.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            return AXSecurity.DecryptString(strData);
        }

        /// <summary>
        /// Static, so the control created by the most recent CAInit is shared by every JLCAImp
        /// instance. It is null before CAInit and after CAClose.
        /// </summary>
        private static AxAXSECURITYLib.JL.AxAXSecurity AXSecurity = null;
        /// <summary>
        /// Holds the host form of AXSecurity; CAClose does not clear it.
        /// </summary>
        private static JLFrm frm = null;

        /// <summary>
        /// Builds browser script that defines a global Theme and methods on EpCaObj.prototype.
        /// These methods call the page objects with ids AXSecurity, BCCom and iWebOA through $$,
        /// mirroring the C# methods above. InitClientCert must run first, since the other methods
        /// pass Theme to OpenCert or SetSignerCert. Unlike GetCN, the script keeps only the text
        /// after "CN=", so for "CN=Alice" its Theme is "Alice".
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder jsStr = new StringBuilder();
            // In this branch each generated method only returns its value; failures inside most
            // methods go to ThrowEx with a fixed message.
            if (UseCustomLayOut)
            {
                jsStr.AppendLine("var Theme;");
                jsStr.AppendLine("EpCaObj.prototype.InitClientCert = function () {var ret=$$(\'AXSecurity\').OpenCert(0,\'\',1);var temp=$$(\'AXSecurity\').GetCertInfo(1,\'\');var start=temp.indexOf(\'CN=\'); var temp2=temp.substring(start,temp.length);var stop=temp2.indexOf(\',\'); Theme=temp2.substring(3,stop);return true;}");
                jsStr.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$(\'AXSecurity\').OpenCert(1,Theme,1);return $$(\'AXSecurity\').GetCertInfo(2,\'\');}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{$$(\'AXSecurity\').OpenCert(1,Theme,1);var temp=$$(\'AXSecurity\').GetCertInfo(1,\'\');var start=temp.indexOf(\'CN=\'); var temp2=temp.substring(start,temp.length);var stop=temp2.indexOf(\',\'); return temp2.substring(3,stop);}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.SignCert = function () {try{$$(\'AXSecurity\').OpenCert(1,Theme,1);return $$(\'AXSecurity\').GetCertInfo(5,\'\');}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.EncCert = function(){try{$$(\'AXSecurity\').OpenCert(1,Theme,2);return $$(\'AXSecurity\').GetCertInfo(5,\'\'); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                jsStr.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$(\'BCCom\').GetDeviceNum();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {return ''; }");
                jsStr.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{return $$(\'BCCom\').GetDeviceSealImg();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$(\'AXSecurity\').OpenCert(1,Theme,1);var date= $$(\'AXSecurity\').GetCertEndDate();return date+\' 00:00:00\';}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$(\'AXSecurity\').SetSignerCert(1,Theme);return $$(\'AXSecurity\').SignString(OrgData,false );}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                jsStr.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$(\'AXSecurity\').VerifyString(SinInfo,false,true, OrgData);}catch(ex){ThrowEx('数据签名验证出现异常，请检查锁是否插好!')}}");
                jsStr.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue=$$(\'iWebOA\').HashFile(FilePath);$$(\'AXSecurity\').SetSignerCert(0,0);return $$(\'AXSecurity\').SignString(hashvalue,false ); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$(\'iWebOA\').HashFile(FilePath);return $$(\'AXSecurity\').VerifyString(SinInfo,false,true,hashvalue);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                jsStr.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$(\'AXSecurity\').AddRecipientCert(0,\'\');return  $$(\'AXSecurity\').EncryptString(OrgData); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{return $$(\'AXSecurity\').DecryptString(JiaMiData);}catch(ex){ThrowEx(\'解密过程出现异常，错误码:\'+ex.description)}}");
                jsStr.AppendLine("EpCaObj.prototype.Bfjg = function () {try{ return $$(\'AXSecurity\').GetCertInfo(3,\'\');}catch(ex){ThrowEx(\'读取颁发者DN项!\');}}");
                jsStr.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$(\'iWebOA\').CheckUserPin(12, pwd, \'FEITIAN ePassNG RSA Cryptographic Service Provider\');}");
            }
            else
            {
                // Emits the same methods as the other branch, but most of them also write their
                // result into an element whose id is the literal "[PID]" followed by SN, CN,
                // PublicKey, EPublicKey, DeviceNum, CK, QZ, YXQ or DS.
                jsStr.AppendLine("var Theme;");
                jsStr.AppendLine("EpCaObj.prototype.InitClientCert = function () {var ret=$$(\'AXSecurity\').OpenCert(0,\'\',1);var temp=$$(\'AXSecurity\').GetCertInfo(1,\'\');var start=temp.indexOf(\'CN=\'); var temp2=temp.substring(start,temp.length);var stop=temp2.indexOf(\',\'); Theme=temp2.substring(3,stop);return true;}");
                jsStr.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$(\'AXSecurity\').OpenCert(1,Theme,1);var rtn= $$(\'AXSecurity\').GetCertInfo(2,\'\');$$(\'[PID]SN\').value=rtn;return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{$$(\'AXSecurity\').OpenCert(1,Theme,1);var temp=$$(\'AXSecurity\').GetCertInfo(1,\'\');var start=temp.indexOf(\'CN=\'); var temp2=temp.substring(start,temp.length);var stop=temp2.indexOf(\',\'); var rtn= temp2.substring(3,stop);$$(\'[PID]CN\').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.SignCert = function () {try{$$(\'AXSecurity\').OpenCert(1,Theme,1);var rtn= $$(\'AXSecurity\').GetCertInfo(5,\'\');$$(\'[PID]PublicKey\').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.EncCert = function(){try{$$(\'AXSecurity\').OpenCert(1,Theme,2);var rtn= $$(\'AXSecurity\').GetCertInfo(5,\'\');$$(\'[PID]EPublicKey\').value=rtn; return rtn; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                jsStr.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn= $$(\'BCCom\').GetDeviceNum();$$(\'[PID]DeviceNum\').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {$$(\'[PID]CK\').value= '';return ''; }");
                jsStr.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{var rtn= $$(\'BCCom\').GetDeviceSealImg();$$(\'[PID]QZ\').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$(\'AXSecurity\').OpenCert(1,Theme,1);var date= $$(\'AXSecurity\').GetCertEndDate();var rtn= date+\' 00:00:00\';$$(\'[PID]YXQ\').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$(\'AXSecurity\').SetSignerCert(1,Theme);var rtn= $$(\'AXSecurity\').SignString(OrgData,false );$$(\'[PID]DS\').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                jsStr.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$(\'AXSecurity\').VerifyString(SinInfo,false,true, OrgData);}catch(ex){ThrowEx('数据签名验证出现异常，请检查锁是否插好!')}}");
                jsStr.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue=$$(\'iWebOA\').HashFile(FilePath);$$(\'AXSecurity\').SetSignerCert(0,0);return $$('AXSecurity').SignString(hashvalue,false ); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$(\'iWebOA\').HashFile(FilePath);return $$(\'AXSecurity\').VerifyString(SinInfo,false,true,hashvalue);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                jsStr.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$(\'AXSecurity\').AddRecipientCert(0,\'\');return  $$(\'AXSecurity\').EncryptString(OrgData); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                jsStr.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{return $$(\'AXSecurity\').DecryptString(JiaMiData);}catch(ex){ThrowEx(\'解密过程出现异常，错误码:\'+ex.description)}}");
                jsStr.AppendLine("EpCaObj.prototype.Bfjg = function () {try{ return $$(\'AXSecurity\').GetCertInfo(3,\'\');}catch(ex){ThrowEx(\'读取颁发者DN项!\');}}");
                jsStr.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$(\'iWebOA\').CheckUserPin(12, pwd, \'FEITIAN ePassNG RSA Cryptographic Service Provider\');}");
            }
            return jsStr;
        }
        /// <summary>
        /// Emits two zero-size object tags whose ids, AXSecurity and BCCom, are the ids the
        /// EpClientJS script looks up.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder jsStr = new StringBuilder();
            jsStr.AppendLine("<object classid='clsid:F5A1E785-0D4A-4E07-A3E7-15B1D3AF52E6' width='0' height='0' id='AXSecurity' ></object>");
            jsStr.AppendLine("<object classid='clsid:7E1D09A7-A45A-4324-82A5-297D105A5882' width='0' height='0' id='BCCom' ></object>");
            return jsStr;
        }
        /// <summary>
        /// No axd name and no extra script are supplied; callers get an empty string here and an
        /// empty builder from EpClientJS4JS.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }

        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        /// <summary>
        /// GetServerCer, DataVerifyOnServer2, SignDataOnServer and GetRandomData do no work and
        /// always return an empty string.
        /// </summary>
        public override string GetServerCer(){return "";}
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds){return "";}
        public override string SignDataOnServer(string strData, short nDigest){return "";}
        public override string GetRandomData(int length) { return "";}
    }
}

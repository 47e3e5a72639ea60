/*
 * Adapts a certificate ActiveX control, hosted on a Form1 instance, to the CommonCA contract:
 * reading certificate fields, signing, verifying, and envelope encryption and decryption. CAInit
 * must run first, because every other call goes through axJITDSign2, which it takes from the form;
 * CAClose drops that reference. Most calls first select the "SC" or "DC" certificate with SetCert
 * and a fixed issuer DN filter, then ask the control for data, so the control's current
 * certificate is state shared between calls. EpClientJS and EpClientObj emit browser script and
 * object tags that repeat the same control calls on the client side.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace NorvoBex.JXCA
{
    /// <summary>
    /// Each override either forwards to the control field axJITDSign2 or returns a fixed value;
    /// none of them keeps results in fields of its own.
    /// </summary>
    class JXCAImp : CommonCA
    {
        /// <summary>
        /// GetProgID returns this array as it is, so callers get the same array instance each time.
        /// </summary>
        string[] ProgIDS = new string[] { "iWebPDF.PDFReader", "JITCERTTOOLKITS.JITCertToolkitsCtrl.1" };

        /// <summary>
        /// Holds the form that owns the control, so the control is not left without a host while it
        /// is in use; CAClose clears only the control reference, not this one.
        /// </summary>
        Form1 frm = null;
        /// <summary>
        /// Null until CAInit succeeds and null again after CAClose, so any method that reaches it
        /// outside a try block throws a NullReferenceException in those states.
        /// </summary>
        public AxJITDSIGNLib_JXCA.AxJITDSign axJITDSign2 = null;

        public override string[] GetProgID()
        {
            return this.ProgIDS;
        }

        /// <summary>
        /// Treats a certificate whose subject text, item 0 of the currently selected "SC"
        /// certificate, has no "O=" part as personal; for example a subject with only C= and CN=
        /// parts gives true. It does not select a certificate itself, so it reports on whatever
        /// SetCert chose last.
        /// </summary>
        public override bool IsPersionalKey()
        {
            object obj = axJITDSign2.GetCertInfo("SC", 0, "");
            if (!obj.ToString().Contains("O="))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算文件的SHA1哈希值
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public override string HashFile(string strFileName)
        {
            return ComFunction.GetSHA1Hash(strFileName);
        }

        /// <summary>
        /// nDigest is ignored: the file's hash string from HashFile is signed as plain data through
        /// SignData with digest 0, so the signature covers the hash text and not the file bytes.
        /// </summary>
        public override string SignFile(string strFileName, short nDigest)
        {
            string Hashdate = this.HashFile(strFileName);
            return this.SignData(Hashdate, 0);
        }

        /// <summary>
        /// Building Form1 creates the control that later calls use; an exception during
        /// construction is shown in a message box and reported as 0, and success as 1.
        /// </summary>
        public override int CAInit(int CAType)
        {
            //CAType暂时不做考虑。
            try
            {
                frm = new Form1();

                axJITDSign2 = frm.axJITDSign2;
                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// After this, calls that use axJITDSign2 fail until CAInit runs again.
        /// </summary>
        public override void CAClose()
        {
            this.axJITDSign2 = null;
        }

        /// <summary>
        /// CertType, szSignCert and szEncCert are not used; the method only checks that a signing
        /// certificate matching the fixed issuer DN can be selected.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Sets choose type 1 before SetCert; the other methods do not set it, so they rely
                // on this call or on the control's default.
                axJITDSign2.SetCertChooseType(1);
                // The control's result is converted to bool, and true is treated as failure.
                // Example: SetCert returning 0 gives false, so the method returns 1.
                bool boolSetC = Convert.ToBoolean(axJITDSign2.SetCert("SC", "", "", "", "C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA", ""));
                if (boolSetC)
                {//出错
                    return 0;
                }

                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Selects the signing certificate and returns its item 2; when selection fails it returns
        /// an empty string. Exceptions are not caught here.
        /// </summary>
        public override string GetCertSN()
        {
            bool boolSetC = Convert.ToBoolean(axJITDSign2.SetCert("SC", "", "", "", "C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA", ""));
            if (!boolSetC)
            {
                object obj = axJITDSign2.GetCertInfo("SC", 2, "");
                return obj.ToString();
            }
            return "";
        }

        /// <summary>
        /// Returns the organization name for organization certificates and the text after "CN=" for
        /// personal ones; any failure, including an exception from the control, yields an empty
        /// string.
        /// </summary>
        public override string GetCertUnitName()
        {
            try
            {
                bool boolSetC = Convert.ToBoolean(axJITDSign2.SetCert("SC", "", "", "", "C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA", ""));
                if (!boolSetC)
                {
                    object obj = axJITDSign2.GetCertInfo("SC", 0, "");
                    int index;
                    // IsPersionalKey reads the subject again from the certificate just selected,
                    // so both checks see the same certificate.
                    if (!IsPersionalKey())
                    {
                        // IsPersionalKey has just confirmed "O=" is present, so the index is never
                        // -1 here. Example: subject "CN=X, O=Y Ltd, C=CN" gives text from "Y Ltd,
                        // C=CN", and splitting at commas returns "Y Ltd".
                        index = obj.ToString().IndexOf("O=") + 2;
                        return obj.ToString().Substring(index).Split(new char[] { ',' })[0];
                    }
                    else
                    {
                        // Takes everything after the first "CN=" to the end of the string, without
                        // splitting on commas; for "C=CN, CN=X" this returns "X".
                        index = obj.ToString().IndexOf("CN=") + 3;
                        return obj.ToString().Substring(index);
                    }
                }
                else return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads item 6 from whichever certificate was last selected, because this method calls no
        /// SetCert of its own.
        /// </summary>
        public override string GetCertValidDate()
        {
            object obj = axJITDSign2.GetCertInfo("SC", 6, "");
            return obj.ToString();
        }

        /// <summary>
        /// WhichDN is ignored; the same fixed DN string is returned for any argument, matching what
        /// the client script's Bfjg returns.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            return "CN = JXCA OU = DorneVik Certificate Authority O = DorneVik Information Center L = NanChang S = DorneVik C = CN";
        }

        /// <summary>
        /// Returns item 8 of the signing certificate, the same item the client script's SignCert
        /// returns; an empty string means selection failed.
        /// </summary>
        public override string GetCertConext()
        {
            bool boolSetC = Convert.ToBoolean(axJITDSign2.SetCert("SC", "", "", "", "C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA", ""));
            if (!boolSetC)
            {
                object obj = axJITDSign2.GetCertInfo("SC", 8, "");
                return obj.ToString();
            }
            return "";
        }

        /// <summary>
        /// nDigest is ignored. The data is passed to DetachSign as given, and its result converted
        /// to a string is the signature; a failed selection gives an empty string without a
        /// message.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            try
            {
                bool boolSetC = Convert.ToBoolean(axJITDSign2.SetCert("SC", "", "", "", "C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA", ""));
                if (!boolSetC)
                {
                    object obj = axJITDSign2.DetachSign("", strData);
                    return obj.ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                // Only an exception from the control shows this message; the caller still gets an
                // empty string, the same value as a failed selection.
                MessageBox.Show("签名失败，请检查锁是否插好！");
                return "";
            }
        }

        /// <summary>
        /// Only strOrgData and StrDs are used; the certificate, digest, address, port and
        /// server-verify arguments are ignored. The result is a string flag, "1" for a valid
        /// signature and "0" otherwise.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest,
            string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // The control reports success as "0", so this inverts its code: "0" becomes "1",
                // and any other code or an exception becomes "0".
                object obj = axJITDSign2.VerifyDetachedSign(StrDs, strOrgData);
                if (obj.ToString().Equals("0")) return "1";
                else return "0";
            }
            catch
            {
                return "0";
            }
        }

        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                return "0";
            }
            catch (Exception)
            {
                return "1";
            }
        }

        /// <summary>
        /// Same pattern as GetCertConext but for the "DC" certificate, whose item 8 is also what
        /// the encrypt path loads as the envelope recipient.
        /// </summary>
        public override string GetCertEncrypt()
        {
            bool boolSetC = Convert.ToBoolean(axJITDSign2.SetCert("DC", "", "", "", "C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA", ""));
            if (!boolSetC)
            {
                object obj = axJITDSign2.GetCertInfo("DC", 8, "");
                return obj.ToString();
            }
            return "";
        }

        /// <summary>
        /// When strCertPath names an existing file, the envelope is made for that certificate;
        /// otherwise it is made for the key's own "DC" certificate. Either way the output of
        /// EncryptEnvelop is returned as a string.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            if (File.Exists(strCertPath))
            {
                string strCert = File.ReadAllText(strCertPath); //读取Base编码证书文件
                // Removing the PEM header and footer lines and all CR and LF characters leaves the
                // single-line Base64 body that SetCert takes as its last argument.
                strCert = strCert.Replace("-----BEGIN CERTIFICATE-----", "");
                strCert = strCert.Replace("-----END CERTIFICATE-----", "");
                strCert = strCert.Replace("\r", "");
                strCert = strCert.Replace("\n", "");
                // The result of loading the "EC" certificate is not checked; EncryptEnvelop runs
                // even if loading failed.
                object objtmp = axJITDSign2.SetCert("EC", "", "", "", "", strCert.ToString());
                object obj = axJITDSign2.EncryptEnvelop("", strData);
                return obj.ToString();
            }
            else
            {
                // This branch passes no DN filter to SetCert, unlike the other "DC" selections.
                axJITDSign2.SetCertChooseType(1);
                axJITDSign2.SetCert("DC", "", "", "", "", "");
                object objCert = axJITDSign2.GetCertInfo("DC", 8, "");
                // Item 8 of the "DC" certificate is fed back as an "EC" certificate, so the data
                // is encrypted to the key's own certificate.
                object objtmp = axJITDSign2.SetCert("EC", "", "", "", "", objCert.ToString());
                object obj = axJITDSign2.EncryptEnvelop("", strData);
                return obj.ToString();
            }
        }

        /// <summary>
        /// Decryption works in two calls on the same control: DecryptEnvelop returns "0" on
        /// success, and only then GetData is read for the plaintext. Any other code shows a message
        /// box and returns an empty string.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            object obj = axJITDSign2.DecryptEnvelop(strData);
            if (obj.ToString().Equals("0")) return axJITDSign2.GetData();
            else
            {
                MessageBox.Show("解密失败！！！");
                return "";
            }
        }

        /// <summary>
        /// Builds script that adds methods to EpCaObj.prototype, calling the page elements
        /// JITDSignOcx, pObj, pExt and iWebOA looked up through $$. Every method wraps its work in
        /// try/catch and passes a readable message to ThrowEx.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder sbRtn = new StringBuilder();
            // With UseCustomLayOut, the generated getters only return values; in the other branch
            // each getter also writes its value into a page element whose id starts with the
            // literal text "[PID]".
            if (this.UseCustomLayOut)
            {
                sbRtn.Append("EpCaObj.prototype.InitClientCert = function () {");
                sbRtn.Append("$$('JITDSignOcx').SetCertChooseType(1);");
                sbRtn.Append("if($$('JITDSignOcx').SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){return false;}else{return true;}");
                sbRtn.AppendLine(" } ");

                sbRtn.Append("EpCaObj.prototype.ClientSignCertSN = function () {");
                sbRtn.AppendLine("try{ var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){return eng.getCertInfo('SC', 2, '');} }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.ClientSignCertCN = function () {");
                sbRtn.AppendLine("try{ var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){return eng.getCertInfo('SC', 0, '').substring(eng.getCertInfo('SC', 0, '').indexOf('CN=')+3);}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.ClientSignCertCN2 =function () {");
                // Unlike GetCertUnitName on the server, for a subject without "O=" this takes the
                // text after the last "OU=" up to the next comma, not the text after "CN=".
                sbRtn.AppendLine("try{ var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){var sub=eng.getCertInfo('SC',0,'');var temp;" +
                    "if(sub.indexOf('O=')!=-1){temp=sub.substring(sub.indexOf('O=')+2);" +
                    "return temp.substring(0,temp.indexOf(','))}" +
                    "else{temp=sub.substring(sub.lastIndexOf('OU=')+3);return temp.substring(0,temp.indexOf(','))}}}" +
                        "catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.SignCert = function () {");
                sbRtn.AppendLine("try{var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){ return eng.getCertInfo('SC', 8, '');}}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.EncCert = function () {");
                sbRtn.AppendLine("try{ if(!$$('JITDSignOcx').SetCert('DC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){EncSn=$$('JITDSignOcx').getCertInfo('DC', 8, '');return $$('JITDSignOcx').getCertInfo('DC', 8, '');}}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.DeviceNum = function () {");
                sbRtn.AppendLine("try{return $$('pExt').WebGetKeySn();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.CertSubjectKeyID = function () {");
                sbRtn.AppendLine("try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.QianZhangInfo = function () {");
                sbRtn.AppendLine("try{ return ReadSealInfo(-1);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.CertYouXiaoQi = function () {");
                sbRtn.AppendLine("try{var eng = $$('JITDSignOcx'); return eng.getCertInfo('SC', 6, '');}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {");
                sbRtn.AppendLine("try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                // The SetCert result is not checked here, unlike the certificate getters above, so
                // signing goes ahead with whatever certificate the control holds.
                sbRtn.AppendLine("EpCaObj.prototype.SignData = function (OrgData) { var eng;try{eng = $$('JITDSignOcx');eng.SetCert('SC','','','','C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '');return eng.DetachSign('', OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {");
                sbRtn.AppendLine("try{ return $$('JITDSignOcx').VerifyDetachedSign(SinInfo,OrgData) == '0';}catch(ex){ThrowEx('数据验签出现异常!');}}");

                sbRtn.Append("EpCaObj.prototype.SignFile = function (FilePath) {");
                // Signs the hash that iWebOA produces from the file, so VerifyFile must hash the
                // file the same way before verifying.
                sbRtn.AppendLine("try{var hashValue = $$('iWebOA').HashFile(FilePath);var eng=$$('JITDSignOcx');eng.SetCert('SC','','','','C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA','');return eng.DetachSign('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {");
                sbRtn.AppendLine("try{ return $$('JITDSignOcx').VerifyDetachedSign(SinInfo,$$('iWebOA').HashFile(FilePath))=='0';}catch(ex){ThrowEx('文件验签出现异常!');}}");

                sbRtn.Append("EpCaObj.prototype.Encrypt = function (OrgData) {var eng;");
                // Client-side version of the fallback branch of GetEncryptSK: the key's own "DC"
                // certificate is loaded as the "EC" recipient before EncryptEnvelop.
                sbRtn.AppendLine("try{eng = $$('JITDSignOcx');eng.SetCertChooseType(1); eng.SetCert('DC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '');var certCon = eng.getCertInfo('DC', 8, '');eng.SetCert('EC', '', '', '', '', certCon);return eng.EncryptEnvelop('', OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.Decrypt=function(JiaMiData){");
                // A nonzero code from DecryptEnvelop is thrown as an Error so the catch block can
                // add its description to the message passed to ThrowEx.
                sbRtn.AppendLine("try{var rtn=$$('JITDSignOcx').DecryptEnvelop(JiaMiData);if(rtn==0){return $$('JITDSignOcx').GetData()}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");

                sbRtn.Append("EpCaObj.prototype.Bfjg = function () {");
                sbRtn.AppendLine("return 'CN = JXCA OU = DorneVik Certificate Authority O = DorneVik Information Center L = NanChang S = DorneVik C = CN';}");

                // Builds one entry per seal: the index counted from 1, then "-", the seal name,
                // "@@@", the converted image data and "|||". An xh of -1 takes every seal,
                // otherwise only index xh. With two seals named A and B the result is
                // "1-A@@@...|||2-B@@@..." after the last "|||" is cut off. A result of 10
                // characters or fewer, or a nonzero LoadSignature result, gives an empty string.
                sbRtn.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");

                sbRtn.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(6, pwd, '');}");//指定登陆的用户PIN码IC卡类型
            }
            else
            {
                // Apart from the writes into "[PID]" elements, this branch builds the same methods
                // as the custom-layout branch above, so a change to one usually needs the same
                // change in the other.
                sbRtn.Append("EpCaObj.prototype.InitClientCert = function () {");
                sbRtn.Append("$$('JITDSignOcx').SetCertChooseType(1);");
                sbRtn.Append("if($$('JITDSignOcx').SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){return false;}else{return true;}");
                sbRtn.AppendLine(" } ");

                sbRtn.Append("EpCaObj.prototype.ClientSignCertSN = function () {");
                // The value is written into the page element before it is returned, so it is
                // stored even when the caller ignores the return value.
                sbRtn.AppendLine("try{ var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){var rtn = eng.getCertInfo('SC', 2, '');$$('[PID]SN').value = rtn; return rtn;} }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.ClientSignCertCN = function () {");
                sbRtn.AppendLine("try{ var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){var rtn = eng.getCertInfo('SC', 0, '').substring(eng.getCertInfo('SC', 0, '').indexOf('CN=')+3);$$('[PID]CN').value = rtn; return rtn;}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.ClientSignCertCN2 =function () {");
                sbRtn.AppendLine("try{ var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){var sub=eng.getCertInfo('SC',0,'');var temp;var rtn;" +
                    "if(sub.indexOf('O=')!=-1){temp=sub.substring(sub.indexOf('O=')+2); rtn = temp.substring(0,temp.indexOf(','))}" +
                    "else{temp=sub.substring(sub.lastIndexOf('OU=')+3);rtn =  temp.substring(0,temp.indexOf(','))} $$('[PID]CN').value = rtn;return rtn;}}" +
                        "catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.SignCert = function () {");
                sbRtn.AppendLine("try{var eng = $$('JITDSignOcx');if(!eng.SetCert('SC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){ var rtn = eng.getCertInfo('SC', 8, ''); $$('[PID]PublicKey').value=rtn;return rtn; }}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.EncCert = function () {");
                sbRtn.AppendLine("try{ if(!$$('JITDSignOcx').SetCert('DC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '')){EncSn=$$('JITDSignOcx').getCertInfo('DC', 8, '');var rtn = $$('JITDSignOcx').getCertInfo('DC', 8, ''); $$('[PID]EPublicKey').value=rtn; return rtn ;}}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.DeviceNum = function () {");
                sbRtn.AppendLine("try{var rtn = $$('pExt').WebGetKeySn();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.CertSubjectKeyID = function () {");
                sbRtn.AppendLine("try{ var rtn ='';$$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.QianZhangInfo = function () {");
                sbRtn.AppendLine("try{ var rtn = ReadSealInfo(-1);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.CertYouXiaoQi = function () {");
                sbRtn.AppendLine("try{var eng = $$('JITDSignOcx'); var rtn = eng.getCertInfo('SC', 6, '');$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {");
                sbRtn.AppendLine("try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                // OrgData is written into the page before the try block, so it is stored even when
                // signing throws; the signature goes into the "[PID]DS" element.
                sbRtn.AppendLine("EpCaObj.prototype.SignData = function (OrgData) { $$('[PID]OrgData').value=OrgData;var eng;try{eng = $$('JITDSignOcx');eng.SetCert('SC','','','','C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '');var rtn = eng.DetachSign('', OrgData); $$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {");
                sbRtn.AppendLine("try{ return $$('JITDSignOcx').VerifyDetachedSign(SinInfo,OrgData) == '0';}catch(ex){ThrowEx('数据验签出现异常!');}}");

                sbRtn.Append("EpCaObj.prototype.SignFile = function (FilePath) {");
                sbRtn.AppendLine("try{var hashValue = $$('iWebOA').HashFile(FilePath);var eng=$$('JITDSignOcx');eng.SetCert('SC','','','','C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA','');return eng.DetachSign('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {");
                sbRtn.AppendLine("try{ return $$('JITDSignOcx').VerifyDetachedSign(SinInfo,$$('iWebOA').HashFile(FilePath))=='0';}catch(ex){ThrowEx('文件验签出现异常!');}}");

                sbRtn.Append("EpCaObj.prototype.Encrypt = function (OrgData) {var eng;");
                sbRtn.AppendLine("try{eng = $$('JITDSignOcx');eng.SetCertChooseType(1); eng.SetCert('DC', '', '', '', 'C=CN, S=DorneVik, L=NanChang, O=DorneVik Information Center, OU=DorneVik Certificate Authority, CN=JXCA', '');var certCon = eng.getCertInfo('DC', 8, '');eng.SetCert('EC', '', '', '', '', certCon);return eng.EncryptEnvelop('', OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");

                sbRtn.Append("EpCaObj.prototype.Decrypt=function(JiaMiData){");
                sbRtn.AppendLine("try{var rtn=$$('JITDSignOcx').DecryptEnvelop(JiaMiData);if(rtn==0){return $$('JITDSignOcx').GetData()}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");

                sbRtn.Append("EpCaObj.prototype.Bfjg = function () {");
                sbRtn.AppendLine("return 'CN = JXCA OU = DorneVik Certificate Authority O = DorneVik Information Center L = NanChang S = DorneVik C = CN';}");

                sbRtn.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");

                sbRtn.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(6, pwd, '');}");//指定登陆的用户PIN码IC卡类型
            }
            return sbRtn;
        }

        /// <summary>
        /// Emits three hidden zero-size object tags with the ids JITDSignOcx, pObj and pExt, which
        /// the script from EpClientJS looks up by these exact ids.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            return new StringBuilder().AppendLine("<object classid='clsid:06CA9432-D9BD-4867-8475-770B131E1759' width='0' height='0' id='JITDSignOcx'></object>")
             .AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>")
             .AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        public override string ZhengShuType()
        {
            return "2";
        }

        public override string GetServerCer()
        {
            return "";
        }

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

/*
 * Wraps four COM components to provide the CommonCA operations: reading certificate details,
 * signing, verifying, and encrypting or decrypting session keys. CAInit creates the components by
 * CLSID and stores them in the public object fields. Every call is late-bound through
 * Type.InvokeMember and usually follows three steps: set properties, invoke a gt-prefixed method
 * whose result 0 counts as success, then read a result property from the same object. The
 * components therefore carry state from one call to the next. CAInit must run before the other
 * methods, and CAClose drops the references. EpClientJS and EpClientObj build browser-side script
 * and object tags that repeat the same calls against client controls with the same names.
 */
using System;
using System.Windows.Forms;

namespace NorvoBex.JSCA
{
    /// <summary>
    /// CommonCA implementation whose members depend on COM objects reached only through reflection.
    /// A wrong member name or argument count therefore fails at run time as an exception, not at
    /// compile time.
    /// </summary>
    internal class JSCAImp : CommonCA
    {
        /// <summary>
        /// Each of these four fields holds one COM instance created in CAInit and set to null in
        /// CAClose. JSReadInfo is shared by every certificate-reading method, so properties that
        /// one method sets stay in effect for the next.
        /// </summary>
        public object JSReadInfo;
        public object JSsign;
        public object JSverify;
        public object JsEnDecrypt;
        /// <summary>
        /// Returned as-is by GetProgID, so every caller gets this same array instance.
        /// </summary>
        private string[] ProgIDS = {
            "XSPDFCOMSDKEP.ActiveXCtrl.1",
            "CaLib.CACrypt.1"
        };

        #region 公共方法

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Creates the four components in a fixed order and returns 1 when all succeed.
        /// Type.GetTypeFromCLSID does not fail for an unregistered CLSID; the failure comes from
        /// Activator.CreateInstance. Any exception shows its message and returns 0, and components
        /// created before the failure stay assigned.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type type = Type.GetTypeFromCLSID(new Guid("5CFC9864-E612-41D0-B564-F7872562F5D7"));
                JSReadInfo = Activator.CreateInstance(type);

                 type = Type.GetTypeFromCLSID(new Guid("13BAEB81-CE23-40EE-911A-04550079D820"));
                JSsign = Activator.CreateInstance(type);
                 type = Type.GetTypeFromCLSID(new Guid("DB61A0CF-C62F-454F-AA74-9235C8A08EDB"));
                JSverify = Activator.CreateInstance(type);    
                 type = Type.GetTypeFromCLSID(new Guid("F11BC838-0D56-47F4-8984-99325F03B6BB"));
                JsEnDecrypt = Activator.CreateInstance(type);

                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Releases only the managed references. Afterwards every method except DataVerifyOnServer
        /// needs CAInit again, or it hits a NullReferenceException on the null field.
        /// </summary>
        public override void CAClose()
        {
            JSReadInfo = null;
            JSsign = null;
            JSverify = null;
            JsEnDecrypt = null;
        }

        /// <summary>
        /// Only sets Debug_ to 0 on the reading component. It returns 1, or 0 after showing the
        /// message when the call throws, for example when CAInit has not run.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                JSReadInfo.GetType().InvokeMember("Debug_", System.Reflection.BindingFlags.SetProperty, null, JSReadInfo, new object[] { 0 });
                return 1;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                return 0;
            }
        }

        public override string GetCertSN()
        {
            // Sets CertType to 1 before the query, and the value stays set on the shared object.
            // The result is not returned by gtGetCertInfo but is read afterwards from the CertInfo
            // property. There is no catch here, so a failure propagates to the caller.
            JSReadInfo.GetType().InvokeMember("CertType", System.Reflection.BindingFlags.SetProperty, null, JSReadInfo, new object[] { 1 });
            JSReadInfo.GetType().InvokeMember("gtGetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, JSReadInfo, new object[] { 7 });
            object fname = JSReadInfo.GetType().InvokeMember("CertInfo", System.Reflection.BindingFlags.GetProperty, null, JSReadInfo, new object[] { });
            return fname.ToString();
        }

        public override string GetCertUnitName()
        {
            try
            {
                // Same CertType 1 and CertInfo pattern as GetCertSN, but with query code 1. The
                // whole body is inside a try, so any failure, including an unexpected text shape,
                // yields "".
                JSReadInfo.GetType().InvokeMember("CertType", System.Reflection.BindingFlags.SetProperty, null, JSReadInfo, new object[] { 1 });
                JSReadInfo.GetType().InvokeMember("gtGetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, JSReadInfo, new object[] { 1 });
                object fname = JSReadInfo.GetType().InvokeMember("CertInfo", System.Reflection.BindingFlags.GetProperty, null, JSReadInfo, new object[] { });
                // The marker must appear after position 0. The text between the last "O=" and the
                // last ", OU=" is returned.
                if (fname.ToString().LastIndexOf("OID.2.5.4.45=entCert2") > 0)
                {
                    // Worked example: for "CN=li, O=abc, OU=x, OID.2.5.4.45=entCert2" the last
                    // "O=" is at 7, so the start is 9. ", OU=" is at 12, so the length is
                    // 12-7-2=3, giving "abc".
                    return fname.ToString().Substring(fname.ToString().LastIndexOf("O=") + 2, fname.ToString().LastIndexOf(", OU=") - fname.ToString().LastIndexOf("O=") - 2);
                }
                else if (fname.ToString().LastIndexOf("OID.2.5.4.45=userCert2") > 0)
                {
                    // Same arithmetic with "G=" as the start marker and ", CN=" as the end marker.
                    // If the end marker comes before the start, Substring gets a negative length
                    // and the catch returns "".
                    return fname.ToString().Substring(fname.ToString().LastIndexOf("G=") + 2, fname.ToString().LastIndexOf(", CN=") - fname.ToString().LastIndexOf("G=") - 2);
                }
                else
                {
                    // Takes the third '@'-separated piece, so "a@b@c@d" gives "c". With fewer than
                    // two '@' the index is out of range and the catch returns "".
                    return fname.ToString().Split('@')[2].ToString();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        public override string GetCertValidDate()
        {
            // Does not set CertType, so it reads with whatever value the last caller left: 1 after
            // GetCertSN and similar methods, 0 after GetCertEncrypt.
            JSReadInfo.GetType().InvokeMember("gtGetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, JSReadInfo, new object[] { 5 });
            object validDate = JSReadInfo.GetType().InvokeMember("CertInfo", System.Reflection.BindingFlags.GetProperty, null, JSReadInfo, new object[] { });
            // Keeps the text before the first space, so "abc def" gives "abc". Text without a
            // space makes IndexOf return -1, Substring throws, and nothing here catches it.
            return validDate.ToString().Substring(0, validDate.ToString().IndexOf(" "));
        }

        /// <summary>
        /// Like GetCertValidDate, this relies on the current CertType of the shared object. Unlike
        /// the other readers, it checks the gtGetCertInfo return value before reading CertInfo.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            string strRet = "";

            object flag = JSReadInfo.GetType().InvokeMember("gtGetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, JSReadInfo, new object[] { 1 });
            if (Convert.ToInt32(flag) == 0)
            {
                object CertInfo = JSReadInfo.GetType().InvokeMember("CertInfo", System.Reflection.BindingFlags.GetProperty, null, JSReadInfo, new object[] { });
                strRet = CertInfo.ToString();

                // A null or empty WhichDN returns the full CertInfo text.
                if (!string.IsNullOrEmpty(WhichDN))
                {
                    int index = strRet.IndexOf(WhichDN);
                    // A match at position 0 is ignored, and the full text is returned unchanged.
                    if (index > 0)
                    {
                        // Worked example: for "C=CN, O=abc, CN=li" and WhichDN "O=", the match is
                        // at 6. Cutting after it leaves "abc, CN=li", the comma is at 3, and the
                        // result is "abc".
                        strRet = strRet.Substring(index + WhichDN.Length);
                        index = strRet.IndexOf(",");
                        // With no comma after the match (IndexOf gives -1), everything after
                        // WhichDN is kept. This is how the last field of the text is returned.
                        if (index > 1)
                        {
                            strRet = strRet.Substring(0, index);
                        }
                    }
                }

                return strRet;
            }
            else
                return "";
        }

        public override string GetCertConext()
        {
            // Query code 8 under CertType 1. GetCertEncrypt uses the same code under CertType 0.
            JSReadInfo.GetType().InvokeMember("CertType", System.Reflection.BindingFlags.SetProperty, null, JSReadInfo, new object[] { 1 });
            JSReadInfo.GetType().InvokeMember("gtGetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, JSReadInfo, new object[] { 8 });
            object Context = JSReadInfo.GetType().InvokeMember("CertInfo", System.Reflection.BindingFlags.GetProperty, null, JSReadInfo, new object[] { });
            return Context.ToString();
        }

        /// <summary>
        /// Signs strData with the signing component and returns the B64Signature property, or ""
        /// when gtPKCS1 returns nonzero.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            try
            {
                object flag;
                JSsign.GetType().InvokeMember("Debug_", System.Reflection.BindingFlags.SetProperty, null, JSsign, new object[] { 0 });
                // The second argument is fixed at 1. The generated SignData script passes the same
                // value.
                flag = JSsign.GetType().InvokeMember("gtPKCS1", System.Reflection.BindingFlags.InvokeMethod, null, JSsign, new object[] { strData, 1 });
                if (Convert.ToInt32(flag) == 0)
                {
                    return JSsign.GetType().InvokeMember("B64Signature", System.Reflection.BindingFlags.GetProperty, null, JSsign, new object[] { }).ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                // Any exception is caught here, including the NullReferenceException when CAInit
                // has not run. It shows a fixed message and returns "".
                MessageBox.Show("签名失败，请检查锁是否插好！");
                return "";
            }
        }

        /// <summary>
        /// Returns the string "1" when gtVerifySignatrue returns 0. A nonzero result or any
        /// exception gives "0".
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress,
                               short intPort, short intSerVerify)
        {
            try
            {
                object flag = JSverify.GetType().InvokeMember("gtVerifySignatrue", System.Reflection.BindingFlags.InvokeMethod, null,
                                               JSverify, new object[] { strOrgData, strCer, StrDs, 1 });
                if (Convert.ToInt32(flag) == 0)
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            catch
            {
                return "0";
            }
        }

        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            // Creating the component on demand, from the same CLSID CAInit uses, lets this work
            // without CAInit or after CAClose.
            if (JSverify == null)
            {
                Type type = Type.GetTypeFromCLSID(new Guid("DB61A0CF-C62F-454F-AA74-9235C8A08EDB"));
                JSverify = Activator.CreateInstance(type);
            }
            JSverify.GetType().InvokeMember("Debug_", System.Reflection.BindingFlags.SetProperty, null, JSverify, new object[] { 0 });
            object flag =
            JSverify.GetType().InvokeMember("gtVerifySignatrue",
                                            System.Reflection.BindingFlags.InvokeMethod, null,
                                            JSverify,
                                            new object[] { OrgDate, Cer, Ds, 1 });
            // The strings here run the opposite way to DataVerify. "0" means the component
            // returned zero, and anything else, including null, gives "1". Callers must not treat
            // the two methods' results alike.
            if (flag != null && flag.ToString() == "0") return "0";
            else return "1";
        }

        public override string GetCertEncrypt()
        {
            // Leaves SelCertAlways at 1 and CertType at 0 on the shared reading component.
            // GetCertValidDate and GetCertDN do not reset them, so they then query with CertType
            // 0.
            JSReadInfo.GetType().InvokeMember("SelCertAlways", System.Reflection.BindingFlags.SetProperty, null, JSReadInfo, new object[] { 1 });
            JSReadInfo.GetType().InvokeMember("CertType", System.Reflection.BindingFlags.SetProperty, null, JSReadInfo, new object[] { 0 });
            JSReadInfo.GetType().InvokeMember("gtGetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, JSReadInfo, new object[] { 8 });
            object fname = JSReadInfo.GetType().InvokeMember("CertInfo", System.Reflection.BindingFlags.GetProperty, null, JSReadInfo, new object[] { });
            return fname.ToString();
        }

        /// <summary>
        /// B64SessionKey is both the input and the output: strData is written into it,
        /// gtEncryptSessionKey runs, and on success the same property holds the result. Either
        /// branch returns "" on a nonzero result.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            if (System.IO.File.Exists(strCertPath))
            {
                JsEnDecrypt.GetType().InvokeMember("Debug_", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { 0 });
                string EncyptCert = System.IO.File.ReadAllText(strCertPath);
                // Turns a PEM file into bare base64 by removing the armor lines and every CR and
                // LF. For example, "line1\r\nline2" between the markers becomes "line1line2".
                EncyptCert = EncyptCert.Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                EncyptCert = EncyptCert.Replace("\r", "");
                EncyptCert = EncyptCert.Replace("\n", "");
                JsEnDecrypt.GetType().InvokeMember("Base64Certificate", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { EncyptCert });
                JsEnDecrypt.GetType().InvokeMember("B64SessionKey", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { strData });
                object obj = JsEnDecrypt.GetType().InvokeMember("gtEncryptSessionKey", System.Reflection.BindingFlags.InvokeMethod, null, JsEnDecrypt, new object[] { });
                if (Convert.ToInt32(obj) == 0)
                {
                    string sd = JsEnDecrypt.GetType().InvokeMember("B64SessionKey", System.Reflection.BindingFlags.GetProperty, null, JsEnDecrypt, new object[] { }).ToString();
                    // Clears the certificate after success so that later encryptions on this
                    // shared component do not reuse the file's certificate. On failure it is left
                    // set.
                    JsEnDecrypt.GetType().InvokeMember("Base64Certificate", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { "" });
                  
                    return sd.ToString();
                }
                else
                    return "";
            }
            else
            {
                // With no readable certificate file, no certificate is set. After success the
                // component's B64Certificate is read back and saved to disk through WriteCert
                // before the key is returned.
                JsEnDecrypt.GetType().InvokeMember("Debug_", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { 0 });
                JsEnDecrypt.GetType().InvokeMember("B64SessionKey", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { strData });
                object obj = JsEnDecrypt.GetType().InvokeMember("gtEncryptSessionKey", System.Reflection.BindingFlags.InvokeMethod, null, JsEnDecrypt, new object[] { });
                if (Convert.ToInt64(obj) == 0)
                {

                    object CertContext = JsEnDecrypt.GetType().InvokeMember("B64Certificate", System.Reflection.BindingFlags.GetProperty, null, JsEnDecrypt, new object[] { }).ToString();
                    WriteCert(CertContext.ToString());
                    object sd = JsEnDecrypt.GetType().InvokeMember("B64SessionKey", System.Reflection.BindingFlags.GetProperty, null, JsEnDecrypt, new object[] { }).ToString();
                    return sd.ToString();
                }
                else
                {
                    return "";
                }

            }
        }

        /// <summary>
        /// Same in-place pattern as encryption: strData goes into B64SessionKey and, when
        /// gtDecryptSessionKey returns 0, the decrypted value is read back from it. Otherwise "" is
        /// returned.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            JsEnDecrypt.GetType().InvokeMember("Debug_", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { 0 });
            JsEnDecrypt.GetType().InvokeMember("B64SessionKey", System.Reflection.BindingFlags.SetProperty, null, JsEnDecrypt, new object[] { strData });
            object rest = JsEnDecrypt.GetType().InvokeMember("gtDecryptSessionKey", System.Reflection.BindingFlags.InvokeMethod, null, JsEnDecrypt, new object[] { });
            if (Convert.ToInt64(rest) == 0)
            {
                string sd = JsEnDecrypt.GetType().InvokeMember("B64SessionKey", System.Reflection.BindingFlags.GetProperty, null, JsEnDecrypt, new object[] { }).ToString();
                return sd.ToString();
            }
            else
            {
                return "";
            }
         
        }

        #endregion 

        /// <summary>
        /// Builds JavaScript that defines EpCaObj.prototype methods. These methods call the client
        /// controls found by $$ with the ids that EpClientObj emits: ReadInfo, JSsign, JSverify,
        /// JsEnDecrypt and JSAx. They mirror the server-side calls and codes, such as CertType 1
        /// with code 7 for the serial number. Errors are reported through ThrowEx.
        /// </summary>
        public override System.Text.StringBuilder EpClientJS()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The UseCustomLayOut branch only returns values. The other branch also copies each
            // result into a page field.
            if (UseCustomLayOut)
            {
                 sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('ReadInfo').Debug_ = 0;return true;}");
                 sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(7);return $$('ReadInfo').CertInfo; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                 // JavaScript substring takes an end index, not a length. That is why there is no
                 // -2 adjustment, yet the result matches GetCertUnitName: "abc" for the earlier
                 // example.
                 sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(1);var fname = $$('ReadInfo').CertInfo; if(fname.lastIndexOf('OID.2.5.4.45=entCert2') > 0){ return fname.substring(fname.lastIndexOf('O=') + 2, fname.lastIndexOf(', OU='));} else if (fname.lastIndexOf('OID.2.5.4.45=userCert2') > 0){ return fname.substring(fname.lastIndexOf('G=') + 2, fname.lastIndexOf(', CN=')); }else { return fname.split('@')[2]; }}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('ReadInfo').CertType = 1; $$('ReadInfo').gtGetCertInfo(8);return $$('ReadInfo').CertInfo; }catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('ReadInfo').SelCertAlways = 1;$$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertInfo(8);return $$('ReadInfo').CertInfo;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('JSAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertSubjectIdentifier();return $$('ReadInfo').CertInfo;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('JSAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('ReadInfo').gtGetCertInfo(5);var dt = $$('ReadInfo').CertInfo; return dt.substring(0,dt.indexOf(' '));}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('JSAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('JSsign').Debug_ = 0;var b = $$('JSsign').gtPKCS1(OrgData, 1);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(OrgData, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                 sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ $$('JSsign').Debug_ = 0;var hashValue = $$('iWebOA').HashFile(FilePath);var b = $$('JSsign').gtPKCS1(hashValue, 1);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                 sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0;var hashValue = $$('iWebOA').HashFile(FilePath); return ($$('JSverify').gtVerifySignatrue(hashValue, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                 sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$('JsEnDecrypt').Debug_ = 0; $$('JsEnDecrypt').B64SessionKey = OrgData;if ($$('JsEnDecrypt').gtEncryptSessionKey() == 0) {return $$('JsEnDecrypt').B64SessionKey;}else {ThrowEx('加密失败！');}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                 // A nonzero decrypt result is thrown as an Error carrying that code, so the catch
                 // message includes it through ex.description.
                 sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('JsEnDecrypt').Debug_=0;$$('JsEnDecrypt').B64SessionKey=JiaMiData;var rtn=$$('JsEnDecrypt').gtDecryptSessionKey();if(rtn==0){return $$('JsEnDecrypt').B64SessionKey}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                 sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = JSCA_CA OU = JSCA O = 江苏省电子商务证书认证中心有限责任公司 C = CN';}");
                 sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            else
            {
                // These field ids start with the literal text "[PID]", for example "[PID]SN" and
                // "[PID]CN". Each method writes its rtn there before returning it.
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('ReadInfo').Debug_ = 0;return true;}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(7);var rtn = $$('ReadInfo').CertInfo; $$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(1);var fname = $$('ReadInfo').CertInfo; if(fname.lastIndexOf('OID.2.5.4.45=entCert2') > 0){ var rtn=fname.substring(fname.lastIndexOf('O=') + 2, fname.lastIndexOf(', OU='));} else if (fname.lastIndexOf('OID.2.5.4.45=userCert2') > 0){ var rtn = fname.substring(fname.lastIndexOf('G=') + 2, fname.lastIndexOf(', CN=')); }else { var rtn = fname.split('@')[2];} $$('[PID]CN').value=rtn; return rtn; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('ReadInfo').CertType = 1; $$('ReadInfo').gtGetCertInfo(8);var rtn = $$('ReadInfo').CertInfo; $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('ReadInfo').SelCertAlways = 1;$$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertInfo(8);var rtn = $$('ReadInfo').CertInfo; $$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn = $$('JSAx').ReadSerial(4); $$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertSubjectIdentifier();var rtn = $$('ReadInfo').CertInfo; $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = $$('JSAx').ReadSealInfo(); $$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('ReadInfo').gtGetCertInfo(5);var dt = $$('ReadInfo').CertInfo; var rtn=dt.substring(0,dt.indexOf(' ')); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('JSAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Stores the input in the "[PID]OrgData" field and the signature in "[PID]DS". DS
                // is set to '' when gtPKCS1 returns nonzero.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData; var b = $$('JSsign').gtPKCS1(OrgData, 1); var rtn=''; if (b == 0) { rtn=$$('JSsign').B64Signature; $$('[PID]DS').value=rtn; return rtn; }else {$$('[PID]DS').value=rtn; return rtn;}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(OrgData, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ $$('JSsign').Debug_ = 0;var hashValue = $$('iWebOA').HashFile(FilePath);var b = $$('JSsign').gtPKCS1(hashValue, 1);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0;var hashValue = $$('iWebOA').HashFile(FilePath); return ($$('JSverify').gtVerifySignatrue(hashValue, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$('JsEnDecrypt').Debug_ = 0; $$('JsEnDecrypt').B64SessionKey = OrgData;if ($$('JsEnDecrypt').gtEncryptSessionKey() == 0) {return $$('JsEnDecrypt').B64SessionKey;}else {ThrowEx('加密失败！');}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('JsEnDecrypt').Debug_=0;$$('JsEnDecrypt').B64SessionKey=JiaMiData;var rtn=$$('JsEnDecrypt').gtDecryptSessionKey();if(rtn==0){return $$('JsEnDecrypt').B64SessionKey}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = JSCA_CA OU = JSCA O = 江苏省电子商务证书认证中心有限责任公司 C = CN';}");
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            return sb;
        }

        /// <summary>
        /// Emits zero-sized object tags whose ids are the names EpClientJS looks up with $$. The
        /// first four use the same CLSIDs CAInit creates on the server side.
        /// </summary>
        public override System.Text.StringBuilder EpClientObj()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("<object classid='clsid:13BAEB81-CE23-40EE-911A-04550079D820' height='0' width='0' id='JSsign' ></object>");
            sb.AppendLine("<object classid='clsid:DB61A0CF-C62F-454F-AA74-9235C8A08EDB' height='0' width='0' id='JSverify' ></object>");
            sb.AppendLine("<object classid='clsid:F11BC838-0D56-47F4-8984-99325F03B6BB' height='0' width='0' id='JsEnDecrypt' ></object>");
            sb.AppendLine("<object classid='clsid:5CFC9864-E612-41D0-B564-F7872562F5D7' height='0' width='0' id='ReadInfo' ></object>");
            // JSAx has no server-side counterpart. Only the generated DeviceNum, QianZhangInfo and
            // ReadQianZhangInfo scripts use it.
            sb.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='JSAx' ></object>");
            return sb;
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Fixed type code "2" for this CA implementation.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// Writes CertContent as UTF-8 to CertContent.txt, replacing any earlier copy. It is called
        /// only after a successful encryption without a certificate file.
        /// </summary>
        private void WriteCert(string CertContent)
        {
            string path = "";
            try
            {
                // The first choice is a NorvoBex folder under Application.StartupPath. The folder
                // is created when missing.
                path = Application.StartupPath + "\\NorvoBex";
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);
            }
            catch (Exception)
            {

                // If the desktop path step throws, the file goes to the web application's root
                // from HttpContext.Current.Server.MapPath instead. Without a current HttpContext
                // this line throws in turn.
                path = System.Web.HttpContext.Current.Server.MapPath("~");
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

            }
            string logPath = path + "\\CertContent.txt";
            try
            {
                // The file is deleted first so that the Append mode below produces a file holding
                // only this certificate. If deletion fails, ShowLog records it and the new text is
                // appended to the old content.
                if (System.IO.File.Exists(logPath))
                    System.IO.File.Delete(logPath);
            }
            catch (Exception)
            {

                ShowLog("删除CertContent.txt失败,生成投标文件失败");
            }

          
            System.IO.FileStream fs = System.IO.File.Open(logPath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
            // Encoding.UTF8.GetBytes emits no byte-order mark, so the file contains only the
            // certificate text.
            byte[] buffer = System.Text.Encoding.UTF8.GetBytes(CertContent);
            fs.Write(buffer, 0, buffer.Length);
            fs.Close();
        }

        /// <summary>
        /// Returns an empty builder, so this CA adds no extra script on that path.
        /// </summary>
        public override System.Text.StringBuilder EpClientJS4JS()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();


            return sb;
        }

        /// <summary>
        /// This CA provides no server certificate and returns "".
        /// </summary>
        public override string GetServerCer()
        {
            return ""; 
        }

        /// <summary>
        /// Returns "" without verifying anything.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// Server-side signing returns "" here. Signing goes through SignData with the client
        /// component.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        /// <summary>
        /// Returns "" whatever length is requested.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return ""; 
        }
    }
}

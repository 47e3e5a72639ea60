/*
 * Wraps a set of COM certificate components (certificate info reader, signer, verifier,
 * session-key encryptor) behind the CommonCA overrides, and also emits the browser-side HTML
 * objects and JavaScript that drive the same components by CLSID. CAInit creates the four COM
 * objects into shared fields; every other method calls them late-bound through InvokeMember and
 * then reads a result property. Many calls follow a set-property, invoke, read-property pattern on
 * one shared object, so settings such as CertType left by one method carry into the next. CAClose
 * drops the objects, and CAInit must run again before most methods can be used.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace NorvoBex.QHCA
{
    /// <summary>
    /// Each method here sets a property, invokes a method or reads a property on late-bound COM
    /// objects by name, so a misspelt member name only fails at run time with a reflection
    /// exception.
    /// </summary>
    class QHCAImp : CommonCA
    {
        /// <summary>
        /// Returned as-is by GetProgID; the array is shared, so a caller that changes an element
        /// changes it for every later call.
        /// </summary>
        private String[] ProgIDS = new string[] { "iWebPDF.PDFReader", "CaLib.CACrypt.1" };

        /// <summary>
        /// Certificate info reader. Null until CAInit succeeds and again after CAClose. Its
        /// CertType and SelCertAlways properties persist between calls, and CertInfo holds the
        /// result of the most recent gtGetCertInfo.
        /// </summary>
        private Object JSReadInfo;
        /// <summary>
        /// Signer used by SignData; the signature is read back from its B64Signature property after
        /// gtPKCS1 returns 0.
        /// </summary>
        private Object JSsign;
        /// <summary>
        /// Verifier used by DataVerify and DataVerifyOnServer; the latter recreates it when it is
        /// null.
        /// </summary>
        private Object JSverify;
        /// <summary>
        /// Session-key component. Its B64SessionKey property is both the input and the output of
        /// gtEncryptSessionKey and gtDecryptSessionKey.
        /// </summary>
        private Object JsEnDecrypt;

        public override string[] GetProgID()
        {
            // Returns the field's own array rather than a copy.
            return ProgIDS;
        }

        public override int CAInit(int CAType)
        {
            // Objects are created in order; if one CLSID is not registered, the ones already
            // created stay assigned, the error text is shown in a message box and 0 is returned
            // instead of 1.
            try
            {
                Type type_ReadInfo = Type.GetTypeFromCLSID(new Guid("5CFC9864-E612-41D0-B564-F7872562F5D7"));
                JSReadInfo = Activator.CreateInstance(type_ReadInfo);
                Type type_Sign = Type.GetTypeFromCLSID(new Guid("13BAEB81-CE23-40EE-911A-04550079D820"));
                JSsign = Activator.CreateInstance(type_Sign);
                Type type_verify = Type.GetTypeFromCLSID(new Guid("DB61A0CF-C62F-454F-AA74-9235C8A08EDB"));
                JSverify = Activator.CreateInstance(type_verify);
                Type type_EnDecrypt = Type.GetTypeFromCLSID(new Guid("F11BC838-0D56-47F4-8984-99325F03B6BB"));
                JsEnDecrypt = Activator.CreateInstance(type_EnDecrypt);
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        public override void CAClose()
        {
            // Only DataVerifyOnServer recreates its object after this; every other method
            // dereferences a field and throws NullReferenceException until CAInit runs again.
            JSReadInfo = null;
            JSsign = null;
            JSverify = null;
            JsEnDecrypt = null;
        }

        public override int CertInit(int CertType, String szSignCert, String szEncCert)
        {
            try
            {
                // Only sets Debug_ to 0 on the reader and reports 1; a failure, such as JSReadInfo
                // still being null, shows a message box and returns 0.
                JSReadInfo.GetType().InvokeMember("Debug_",
                           System.Reflection.BindingFlags.SetProperty,
                           null, JSReadInfo, new object[] { 0 }); 
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        public override String GetCertSN()
        {
            // CertType must be set before gtGetCertInfo, and CertInfo must be read after it,
            // because CertInfo only reflects the last query. The return code of gtGetCertInfo is
            // not checked, and exceptions propagate to the caller.
            JSReadInfo.GetType().InvokeMember("CertType",
                          System.Reflection.BindingFlags.SetProperty,
                          null, JSReadInfo, new object[] { 1 }); 
             JSReadInfo.GetType().InvokeMember("gtGetCertInfo",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSReadInfo, new object[] { 7 }); 
             var rtnobj = JSReadInfo.GetType().InvokeMember("CertInfo",
                          System.Reflection.BindingFlags.GetProperty,
                          null, JSReadInfo, new object[] { });
             // A null CertInfo would throw NullReferenceException here.
             return rtnobj.ToString();
        }

        public override String GetCertUnitName()
        {
            //增加异常捕获
            try
            {
                // Reads the subject with selector 1 and picks the name by which marker the subject
                // text contains; any exception, including a missing marker or too few '@' parts,
                // yields an empty string.
                JSReadInfo.GetType().InvokeMember("CertType",
                      System.Reflection.BindingFlags.SetProperty,
                      null, JSReadInfo, new object[] { 1 });
                JSReadInfo.GetType().InvokeMember("gtGetCertInfo",
                              System.Reflection.BindingFlags.InvokeMethod,
                              null, JSReadInfo, new object[] { 1 });
                var rtnobj = JSReadInfo.GetType().InvokeMember("CertInfo",
                             System.Reflection.BindingFlags.GetProperty,
                             null, JSReadInfo, new object[] { });
                // LastIndexOf(...) > 0 means the marker must appear somewhere after the first
                // character.
                if (rtnobj.ToString().LastIndexOf("OID.2.5.4.45=entCert2") > 0)
                {                    
                    // Takes the text between the last "O=" and the last ", OU=". For "C=CN,
                    // O=Acme, OU=Sales, OID.2.5.4.45=entCert2", "O=" is at 6 and ", OU=" at 12, so
                    // Substring(8, 12-6-2) gives "Acme". If ", OU=" comes before "O=", the length
                    // is negative and the catch returns "".
                    return rtnobj.ToString().Substring(rtnobj.ToString().LastIndexOf("O=") + 2, rtnobj.ToString().LastIndexOf(", OU=") - rtnobj.ToString().LastIndexOf("O=")-2);
                }
                else if (rtnobj.ToString().LastIndexOf("OID.2.5.4.45=userCert2") > 0)
                {
                    // Same slicing between the last "G=" and the last ", CN="; with "G=Li, CN=x"
                    // the result is "Li".
                    return rtnobj.ToString().Substring(rtnobj.ToString().LastIndexOf("G=") + 2, rtnobj.ToString().LastIndexOf(", CN=") - rtnobj.ToString().LastIndexOf("G=")-2);
                }
                else
                {
                    // Falls back to the third '@'-separated field; with fewer than two '@' the
                    // index throws and the catch returns "".
                    return rtnobj.ToString().Split('@')[2].ToString();
                }
            }
            catch(Exception)
            {
                return "";
            }
        }

        public override String GetCertValidDate()
        {
            // Sets no CertType, so it reads under whatever type the previous call left on the
            // shared reader.
            JSReadInfo.GetType().InvokeMember("gtGetCertInfo",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSReadInfo, new object[] { 5 });
            var rtnobj = JSReadInfo.GetType().InvokeMember("CertInfo",
                          System.Reflection.BindingFlags.GetProperty,
                          null, JSReadInfo, new object[] { });

            // Keeps the text before the first space. If there is no space, IndexOf returns -1 and
            // Substring throws ArgumentOutOfRangeException, which is not caught here.
            return rtnobj.ToString().Substring(0, rtnobj.ToString().IndexOf(" "));
        }

        public override String GetCertDN(String WhichDN)
        {
            String strRespon = "";
            // Unlike the other getters, this checks gtGetCertInfo's return code; any non-zero code
            // yields "". CertType is not set here, so the last one set applies.
            var rtnv = JSReadInfo.GetType().InvokeMember("gtGetCertInfo",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSReadInfo, new object[] { 1 });
            if (Convert.ToInt32(rtnv) == 0)
            {
                var rtnobj = JSReadInfo.GetType().InvokeMember("CertInfo",
                          System.Reflection.BindingFlags.GetProperty,
                          null, JSReadInfo, new object[] { });

                strRespon = rtnobj.ToString();
                // With an empty or null WhichDN the whole CertInfo string is returned.
                if (!String.IsNullOrEmpty(WhichDN))
                {
                    // Extracts the value after the key up to the next comma. With WhichDN "CN="
                    // and "C=CN, CN=abc, O=X", pos is 6, the remainder "abc, O=X" has a comma at
                    // 3, so "abc" is returned. If the key is not found, the full string is
                    // returned; if no comma follows, the value runs to the end.
                    int pos = strRespon.IndexOf(WhichDN);
                    if (pos > 0)
                    {
                        strRespon = strRespon.Substring(pos + WhichDN.Length);
                        pos = strRespon.IndexOf(",");
                        if (pos > 1)
                        {
                            strRespon = strRespon.Substring(0, pos);
                        }
                    }
                }
                return strRespon;
            }
            else
                return "";           

        }

        public override String GetCertConext()
        {
            // Same set-type, query, read order as GetCertSN, but with selector 8.
            JSReadInfo.GetType().InvokeMember("CertType",
                          System.Reflection.BindingFlags.SetProperty,
                          null, JSReadInfo, new object[] { 1 });
             JSReadInfo.GetType().InvokeMember("gtGetCertInfo",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSReadInfo, new object[] { 8 });
            var rtnobj = JSReadInfo.GetType().InvokeMember("CertInfo",
                          System.Reflection.BindingFlags.GetProperty,
                          null, JSReadInfo, new object[] { });

            return rtnobj.ToString();
         }

        public override String SignData(String strData, short nDigest)
        {
            try
            {
                // The nDigest argument is not passed on; gtPKCS1 always gets mode 1, while the
                // emitted JavaScript passes 2 for SignFile with a file path.
                JSsign.GetType().InvokeMember("Debug_",
               System.Reflection.BindingFlags.SetProperty,
               null, JSsign, new object[] { 0 });
                var b = JSsign.GetType().InvokeMember("gtPKCS1",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSsign, new object[] { strData, 1 });
                // A return code of 0 means success; any other code gives an empty string. An
                // exception shows a message box asking to check that the key is plugged in, then
                // also gives "".
                if (Convert.ToInt32(b) == 0)
                {
                    return JSsign.GetType().InvokeMember("B64Signature",
                          System.Reflection.BindingFlags.GetProperty,
                          null, JSsign, new object[] { }).ToString();
                }
                else
                {
                    return "";
                }
            }
            catch (Exception)
            {
                MessageBox.Show("签名失败，请检查锁是否插好！");
                return "";
            }
        }

        public override String DataVerify(String strOrgData, String strCer, String StrDs, short nDigest, String strAddress, short intPort, short intSerVerify)
        {
             
            try
            {
                // Returns "1" only when gtVerifySignatrue returns 0; a non-zero code or any
                // exception gives "0". The digest, address, port and server-verify arguments are
                // not passed to the component.
                var rtnobj = JSverify.GetType().InvokeMember("gtVerifySignatrue",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSverify, new object[] { strOrgData, strCer, StrDs, 1 });
                if (Convert.ToInt32(rtnobj) == 0)
                    return "1";
                else
                    return "0";

            }
            catch
            { return "0";}

         }

        public override String DataVerifyOnServer(String OrgDate, String Cer, String Ds)
        {
            // Recreates the verifier when it is null, so this method also works after CAClose or
            // without CAInit. Exceptions are not caught here.
            if (JSverify == null)
            {
                Type type_verify = Type.GetTypeFromCLSID(new Guid("DB61A0CF-C62F-454F-AA74-9235C8A08EDB"));
                JSverify = Activator.CreateInstance(type_verify);
            }
            JSverify.GetType().InvokeMember("Debug_",
           System.Reflection.BindingFlags.SetProperty,
           null, JSverify, new object[] { 0 });
            var rtnobj = JSverify.GetType().InvokeMember("gtVerifySignatrue",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSverify, new object[] { OrgDate, Cer, Ds, 1 });
            // The result mapping is the reverse of DataVerify: a component result of "0" returns
            // "0", and any other value, including null, returns "1".
            if (rtnobj != null && rtnobj.ToString() == "0")
                return "0";
            else
                return "1";
        }

        public override String GetCertEncrypt()
        {
            // SelCertAlways and CertType 0 stay set on the shared reader afterwards, so later
            // calls that set no CertType, such as GetCertValidDate and GetCertDN, inherit type 0.
            JSReadInfo.GetType().InvokeMember("SelCertAlways",
                          System.Reflection.BindingFlags.SetProperty,
                          null, JSReadInfo, new object[] { 1 });

            JSReadInfo.GetType().InvokeMember("CertType",
                          System.Reflection.BindingFlags.SetProperty,
                          null, JSReadInfo, new object[] { 0 });
             JSReadInfo.GetType().InvokeMember("gtGetCertInfo",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JSReadInfo, new object[] { 8 });
            var rtnobj = JSReadInfo.GetType().InvokeMember("CertInfo",
                          System.Reflection.BindingFlags.GetProperty,
                          null, JSReadInfo, new object[] { });

            return rtnobj.ToString();
         }

        public override String GetEncryptSK(String strData, String strCertPath)
        {
            String strCer;
            Object rtn;
            // With a readable certificate file, encrypts against that certificate. Otherwise it
            // encrypts with no certificate set by this method.
            if (System.IO.File.Exists(strCertPath))
            {
               
                JsEnDecrypt.GetType().InvokeMember("Debug_",
                           System.Reflection.BindingFlags.SetProperty,
                           null, JsEnDecrypt, new object[] { 0});

                // Removes the PEM header, footer and line breaks so that only the bare Base64 body
                // is passed to Base64Certificate.
                strCer = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strCer = strCer.Replace("\r", "");
                strCer = strCer.Replace("\n", "");
                JsEnDecrypt.GetType().InvokeMember("Base64Certificate",
                          System.Reflection.BindingFlags.SetProperty,
                          null, JsEnDecrypt, new object[] { strCer});

                // The session key goes in through B64SessionKey, and after gtEncryptSessionKey
                // returns 0 the encrypted value is read back from the same property.
                JsEnDecrypt.GetType().InvokeMember("B64SessionKey",
                          System.Reflection.BindingFlags.SetProperty,
                          null, JsEnDecrypt, new object[] { strData });
                 rtn = JsEnDecrypt.GetType().InvokeMember("gtEncryptSessionKey",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JsEnDecrypt, new object[] { });
                if (Convert.ToInt32(rtn) == 0)
                {
                    var rsl = JsEnDecrypt.GetType().InvokeMember("B64SessionKey",
                            System.Reflection.BindingFlags.GetProperty,
                            null, JsEnDecrypt, new object[] { }).ToString();
                    // Clears the certificate set above, so it is not left on the shared object for
                    // the branch that sets none.
                    JsEnDecrypt.GetType().InvokeMember("Base64Certificate",
                         System.Reflection.BindingFlags.SetProperty,
                         null, JsEnDecrypt, new object[] { "" });
                   
                    return rsl.ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                JsEnDecrypt.GetType().InvokeMember("Debug_",
                          System.Reflection.BindingFlags.SetProperty,
                          null, JsEnDecrypt, new object[] { 0});

                JsEnDecrypt.GetType().InvokeMember("B64SessionKey",
                         System.Reflection.BindingFlags.SetProperty,
                         null, JsEnDecrypt, new object[] {strData  });
                 rtn=    JsEnDecrypt.GetType().InvokeMember("gtEncryptSessionKey",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null, JsEnDecrypt, new object[] {  });
                // Here the return code is compared through Convert.ToInt64, while the branch above
                // uses Convert.ToInt32. A code too large for Int32 would throw above but just
                // count as non-zero here.
                if (Convert.ToInt64(rtn) == 0)
                {

                    var rsl = JsEnDecrypt.GetType().InvokeMember("B64SessionKey",
                          System.Reflection.BindingFlags.GetProperty,
                          null, JsEnDecrypt, new object[] {}).ToString();                  

                    return rsl.ToString();
               
                }
                else
                {
                    return "";
                }
            }
        }

        public override String GetDecryptSK(String strData)
        { 
            // Mirrors the encryption flow: it sets B64SessionKey to the encrypted input, calls
            // gtDecryptSessionKey, and on code 0 reads the decrypted key back from the same
            // property. Any other code returns "". Exceptions propagate to the caller.
            JsEnDecrypt.GetType().InvokeMember("Debug_",
                     System.Reflection.BindingFlags.SetProperty,
                     null, JsEnDecrypt, new object[] { 0 });
            JsEnDecrypt.GetType().InvokeMember("B64SessionKey",
                     System.Reflection.BindingFlags.SetProperty,
                     null, JsEnDecrypt, new object[] { strData});

            var rtn = JsEnDecrypt.GetType().InvokeMember("gtDecryptSessionKey",
                     System.Reflection.BindingFlags.InvokeMethod,
                     null, JsEnDecrypt, new object[] {});
            if (Convert.ToInt64(rtn) == 0)
            { 
                return JsEnDecrypt.GetType().InvokeMember("B64SessionKey",
                     System.Reflection.BindingFlags.GetProperty,
                     null, JsEnDecrypt, new object[] { }).ToString();

            }
            else
            {
                return "";
            }            
          
        }

        public override StringBuilder EpClientJS()
        {
            StringBuilder strRespon = new StringBuilder();
            // Both branches emit the same EpCaObj prototype methods on the same page objects. The
            // non-custom branch also writes each result into an element whose id starts with the
            // literal "[PID]" and returns it. The custom-layout branch only returns the value.
            if (UseCustomLayOut)
            {
                // The $$('...') ids used in these scripts (ReadInfo, JSsign, JSverify,
                // JsEnDecrypt, pObj, pExt) must match the object ids emitted by EpClientObj.
                strRespon.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('ReadInfo').Debug_ = 0;return true;}");
                strRespon.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(7);return $$('ReadInfo').CertInfo; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // Uses JavaScript substring(start, end), so no length arithmetic is needed; this
                // gives the same slices as GetCertUnitName. Failures are reported through ThrowEx
                // with a message to check the key.
                strRespon.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(1);var fname = $$('ReadInfo').CertInfo; if(fname.lastIndexOf('OID.2.5.4.45=entCert2') > 0){ return fname.substring(fname.lastIndexOf('O=') + 2, fname.lastIndexOf(', OU='));} else if (fname.lastIndexOf('OID.2.5.4.45=userCert2') > 0){ return fname.substring(fname.lastIndexOf('G=') + 2, fname.lastIndexOf(', CN=')); }else { return fname.split('@')[2]; }}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('ReadInfo').CertType = 1; $$('ReadInfo').gtGetCertInfo(8);return $$('ReadInfo').CertInfo; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('ReadInfo').SelCertAlways = 1;$$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertInfo(8);return $$('ReadInfo').CertInfo;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('pExt').WebGetKeySn();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertSubjectIdentifier();return $$('ReadInfo').CertInfo;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return ReadSealInfo(-1);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // Same first-space cut as GetCertValidDate; a date string without a space gives an
                // empty result in JavaScript rather than an exception.
                strRespon.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('ReadInfo').gtGetCertInfo(5);var dt = $$('ReadInfo').CertInfo; return dt.substring(0,dt.indexOf(' '));}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ var b = $$('JSsign').gtPKCS1(OrgData, 1);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(OrgData, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                strRespon.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var b = $$('JSsign').gtPKCS1(FilePath, 2);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(FilePath, SingCerInfo, SinInfo, 2) == 0);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                strRespon.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$('JsEnDecrypt').Debug_ = 0; $$('JsEnDecrypt').B64SessionKey = OrgData;if ($$('JsEnDecrypt').gtEncryptSessionKey() == 0) {return $$('JsEnDecrypt').B64SessionKey;}else {ThrowEx('加密失败！');}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // A non-zero decrypt code is thrown as an Error carrying the code, and the catch
                // passes ex.description into the ThrowEx message.
                strRespon.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('JsEnDecrypt').Debug_=0;$$('JsEnDecrypt').B64SessionKey=JiaMiData;var rtn=$$('JsEnDecrypt').gtDecryptSessionKey();if(rtn==0){return $$('JsEnDecrypt').B64SessionKey}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                strRespon.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = JSCA_CA OU = JSCA O = 江苏省电子商务证书认证中心有限责任公司 C = CN';}");
                strRespon.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(13, pwd, '');}");
                // Loops over the seal signatures, or only index xh when it isn't -1. It builds
                // "index-name@@@data|||" per entry and drops the final "|||" when the text is
                // longer than 10 characters. For one seal named S with data D, the result is
                // "1-S@@@D". It returns '' if LoadSignature returns true.
                strRespon.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            else
            {
                strRespon.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('ReadInfo').Debug_ = 0;return true;}");
                strRespon.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(7);var rtn = $$('ReadInfo').CertInfo; $$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(1);var fname = $$('ReadInfo').CertInfo;  if(fname.lastIndexOf('OID.2.5.4.45=entCert2') > 0){ var rtn=fname.substring(fname.lastIndexOf('O=') + 2, fname.lastIndexOf(', OU=')); $$('[PID]CN').value=rtn;  return rtn;} else if(fname.lastIndexOf('OID.2.5.4.45=userCert2') > 0) {var rtn1=fname.substring(fname.lastIndexOf('G=') + 2, fname.lastIndexOf(', CN=')); $$('[PID]CN').value=rtn1;  return rtn1; } else {var rtn2=  fname.split('@')[2]; $$('[PID]CN').value=rtn2;  return rtn2; }}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('ReadInfo').CertType = 1; $$('ReadInfo').gtGetCertInfo(8);var rtn = $$('ReadInfo').CertInfo; $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('ReadInfo').SelCertAlways = 1;$$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertInfo(8);var rtn = $$('ReadInfo').CertInfo; $$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn = $$('pExt').WebGetKeySn();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertSubjectIdentifier();var rtn = $$('ReadInfo').CertInfo; $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = ReadSealInfo(-1);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('ReadInfo').gtGetCertInfo(5);var dt = $$('ReadInfo').CertInfo; var rtn=dt.substring(0,dt.indexOf(' ')); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Stores the input in the [PID]OrgData element before signing. On a non-zero code
                // it writes an empty string to [PID]DS and returns it.
                strRespon.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData; var b = $$('JSsign').gtPKCS1(OrgData, 1); var rtn=''; if (b == 0) { rtn=$$('JSsign').B64Signature; $$('[PID]DS').value=rtn; return rtn; }else {$$('[PID]DS').value=rtn; return rtn;}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(OrgData, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                strRespon.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var b = $$('JSsign').gtPKCS1(FilePath, 2);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(FilePath, SingCerInfo, SinInfo, 2) == 0);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                strRespon.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$('JsEnDecrypt').Debug_ = 0; $$('JsEnDecrypt').B64SessionKey = OrgData;if ($$('JsEnDecrypt').gtEncryptSessionKey() == 0) {return $$('JsEnDecrypt').B64SessionKey;}else {ThrowEx('加密失败！');}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                strRespon.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('JsEnDecrypt').Debug_=0;$$('JsEnDecrypt').B64SessionKey=JiaMiData;var rtn=$$('JsEnDecrypt').gtDecryptSessionKey();if(rtn==0){return $$('JsEnDecrypt').B64SessionKey}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                strRespon.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = JSCA_CA OU = JSCA O = 江苏省电子商务证书认证中心有限责任公司 C = CN';}");
                strRespon.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(13, pwd, '');}");
                // Same seal reader as the custom branch; both copies must be kept identical.
                strRespon.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            return strRespon;
        }

        public override StringBuilder EpClientObj()
        {
            StringBuilder strRespon = new StringBuilder();
            // The first four CLSIDs are the same ones CAInit creates, so the page and the desktop
            // code drive the same components. Zero width and height keep the objects invisible.
            strRespon.AppendLine("<object classid='clsid:13BAEB81-CE23-40EE-911A-04550079D820' height='0' width='0' id='JSsign' ></object>");
            strRespon.AppendLine("<object classid='clsid:DB61A0CF-C62F-454F-AA74-9235C8A08EDB' height='0' width='0' id='JSverify' ></object>");
            strRespon.AppendLine("<object classid='clsid:F11BC838-0D56-47F4-8984-99325F03B6BB' height='0' width='0' id='JsEnDecrypt' ></object>");
            strRespon.AppendLine("<object classid='clsid:5CFC9864-E612-41D0-B564-F7872562F5D7' height='0' width='0' id='ReadInfo' ></object>");
            strRespon.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            strRespon.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
            return strRespon;
        }

        public override StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so callers get no extra script from this class.
            return new StringBuilder();
        }


        public override String EpClientAxdName()
        {
            return "";
        }

        #region Code From OtherCode
        public override String ZhengShuType()
        {
            // Fixed value; this class does not derive it from the certificate.
            return "2";
        }
        public override String GetServerCer()
        {
            // These overrides return empty strings without calling any component, so server-side
            // certificate, signing, verifying and random-data requests produce no data through
            // this class.
            return "";
        }
        public override String DataVerifyOnServer2(String OrgDate, String Cer, String Ds)
        {
            return "";
        }
        public override String SignDataOnServer(String strData, short nDigest)
        {
            return "";
        }
        /// <summary>
        /// Returns an empty string whatever length is requested.
        /// </summary>
        public override String GetRandomData(int length)
        {
            return  "";
        }

        #endregion
    }
}

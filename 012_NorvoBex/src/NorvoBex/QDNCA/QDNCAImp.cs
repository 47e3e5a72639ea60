/*
 * Wraps a COM security-device component so it can serve as a CommonCA. CAInit creates the object
 * from a fixed CLSID and stores it in GDCACom, and nearly every other method calls that object's
 * members by name through reflection. Certificate reads, signing, verification and envelope
 * operations first call Login(0). Login re-initializes the device and asks for a PIN in a
 * frmPassWord dialog only when GDCA_isLogin reports no active session. EpClientJS and EpClientObj
 * build HTML object tags and JavaScript that repeat the same COM calls inside a browser page.
 * CAInit must run before the device methods, and CAClose drops the shared object.
 */
using System;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace NorvoBex.QDNCA
{
    class QDNCAImp : CommonCA
    {
        /// <summary>
        /// GetProgID returns this same array instance, so a caller that writes into it changes what
        /// later calls return.
        /// </summary>
        private string[] ProgIDS = { "iWebPDF.PDFReader", "Atl_com.Gdca.1" };

        public override string[] GetProgID()
        {
            return this.ProgIDS;
        }


        /// <summary>
        /// Holds the COM object created in CAInit, or lazily in DataVerifyOnServer, and every
        /// device call goes through it. It is null before CAInit and after CAClose, and then
        /// GDCACom.GetType() in the callers throws NullReferenceException.
        /// </summary>
        private object GDCACom;

        /// <summary>
        /// Creates the COM object from the fixed CLSID and returns 1. On any exception it shows the
        /// message in a message box, returns 0 and leaves GDCACom as it was.
        /// </summary>
        public override Int32 CAInit(Int32 CAType)
        {
            try
            {
                //广东电子认证
                string serialNum = "2B1D668B-A0D5-492F-8430-04E663D095FB";
                // Type.GetTypeFromCLSID returns a type even for an unregistered class. A missing
                // class therefore shows up as an exception from Activator.CreateInstance, which
                // the catch turns into 0.
                Type type = Type.GetTypeFromCLSID(new Guid(serialNum));
                this.GDCACom = Activator.CreateInstance(type);
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
           
        }

        /// <summary>
        /// Only drops the reference and does not call GDCA_Finalize. Any later device method needs
        /// CAInit to run again.
        /// </summary>
        public override void CAClose()
        {
            this.GDCACom = null;
        }

        /// <summary>
        /// Returns 1 when Login(0) returns true, so this call may show the PIN dialog. A false
        /// login returns 0, and a COM exception also returns 0 after a message box.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                if (this.Login(0))
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 尝试登录
        /// </summary>
        /// <param name="type">1是否强制登录</param>
        /// <returns></returns>
        public bool Login(int type)
        {
            // If GDCA_isLogin(2) returns 0 and type is not 1, the device is not touched and true
            // is returned. For example, Login(0) on an active session returns at once, while
            // Login(1) always re-initializes and prompts for the PIN. Any non-zero isLogin value,
            // positive or negative, takes the full path.
            if (Convert.ToInt32(GDCACom.GetType().InvokeMember("GDCA_isLogin", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { 2 })) != 0 || type == 1)
            {
                GDCACom.GetType().InvokeMember("GDCA_Finalize", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { });//不管怎样，都先关闭上次已经打开的对象	   
                object KeyType = GDCACom.GetType().InvokeMember("GDCA_GetDevicType", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { });

                // A negative device type means no device was found. The method warns and returns
                // false before any initialization, so no session is left open.
                if (Convert.ToInt32(KeyType) < 0)
                {
                    MessageBox.Show("请检查锁是否插好!"); return false;
                }

                GDCACom.GetType().InvokeMember("GDCA_SetDeviceType", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { KeyType });

                GDCACom.GetType().InvokeMember("GDCA_Initialize", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { });

                object initRs = GDCACom.GetType().InvokeMember("GetError", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { });//0的话成功，非0都要关闭

                // Whether initialization worked is read from GetError, not from the
                // GDCA_Initialize return value. A non-zero code finalizes the half-opened session
                // and returns false without a message.
                if (Convert.ToInt32(initRs) != 0)
                {
                    GDCACom.GetType().InvokeMember("GDCA_Finalize", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { });
                    return false;
                }
                // The PIN comes from a modal WinForms dialog and is read from frmPassWord.passText
                // after ShowDialog returns.
                frmPassWord frmpwd = new frmPassWord();
                frmpwd.ShowDialog();
                string pwd = frmpwd.passText;
                object loginRs = GDCACom.GetType().InvokeMember("GDCA_Login", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { 2, pwd });

                // The result is compared as text, so both an integer 0 and the string "0" count as
                // success. Any other value finalizes the session, then reports a wrong password.
                if (loginRs.ToString() == "0")
                {
                    return true;
                }
                else
                {
                    GDCACom.GetType().InvokeMember("GDCA_Finalize", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { });
                    MessageBox.Show("密码错误！");
                    return false;
                }
            }
            // Reached only when isLogin reported an active session and type was not 1.
            return true;
        }

        /// <summary>
        /// Calls Login(0) to make sure a session exists, then reads the signing-certificate handle
        /// by label and asks GDCA_GetCertificateInfo for item 3 of it. The bool from Login is not
        /// checked, and exceptions from the COM calls go to the caller.
        /// </summary>
        public override string GetCertSN()
        {
            this.Login(0);
            object SignObjId = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object cCertSN = GDCACom.GetType().InvokeMember("GDCA_GetCertificateInfo", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { SignObjId, 3 });
            return cCertSN.ToString();
        }

        public override string GetCertUnitName()
        {
            this.Login(0);
            object SignObjId = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object szValue = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { SignObjId, 1, "2.5.4.3", 0 });
            return szValue.ToString();
        }

        public override string GetCertValidDate()
        {
            this.Login(0);
            // This reader uses the encryption-certificate label (LAB_USERCERT_ENC, 8), not the
            // signing one, which matches CertYouXiaoQi in the emitted script.
            object SignObjId = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
            object szValue = GDCACom.GetType().InvokeMember("GDCA_GetCertificateInfo", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { SignObjId, 6 });
            // Keeps the 9 characters at indexes 14 to 22 and inserts dashes after the 5th and 7th,
            // so "abcdefghi" there becomes "abcde-fg-hi". If the info text is shorter than 23
            // characters, Substring throws ArgumentOutOfRangeException.
            string endTime = szValue.ToString().Substring(14, 9);
            return endTime.Substring(0, 5) + '-' + endTime.Substring(5, 2) + '-' + endTime.Substring(7, 2);
        }


        /// <summary>
        /// Returns the same constant string for any WhichDN, with no Login and no device call.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            return "CN = GALVOLIA Root CA OU = Root CA O = GALVOLIA Certificate Authority L = Guiyang S = Guizhou C = CN";
        }

        /// <summary>
        /// Returns the signing-certificate label read as text. The SignCert function in the browser
        /// script reads the same label.
        /// </summary>
        public override string GetCertConext()
        {
            this.Login(0);
            object SignObjId = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            return SignObjId.ToString();
        }

        /// <summary>
        /// The COM object produces both the signing handle and the Base64 form of strData. Both go
        /// to GDCA_Pkcs7Sign with the label name and 4, and the PKCS#7 result is returned as text.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            this.Login(0);
            object SignObjId = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object txtP7Base64 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { strData });
            object szValue = GDCACom.GetType().InvokeMember("GDCA_Pkcs7Sign", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 4, SignObjId, txtP7Base64 });
            return szValue.ToString();
        }

        /// <summary>
        /// Returns "1" when the content recovered from the signature equals strOrgData, otherwise
        /// "0". Any exception, including one thrown inside Login, also gives "0".
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress = "", short intPort = 0, short intSerVerify = 0)
        {
            try
            {
                this.Login(0);
                // GDCA_Pkcs7Verify takes the certificate and the signature and gives back Base64
                // content. That content is decoded and compared with string.Equals, which is an
                // ordinal, case-sensitive match.
                object SignData1 = GDCACom.GetType().InvokeMember("GDCA_Pkcs7Verify", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { strCer, StrDs });
                string res = GDCACom.GetType().InvokeMember("GDCA_Base64Decode", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { SignData1 }).ToString();
                if (res.Equals(strOrgData)) { return "1"; } else { return "0"; }
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Can run without CAInit, because it creates the COM object itself when GDCACom is null,
        /// and it skips Login. Its codes are the opposite of DataVerify: "0" on a match, "1" on a
        /// mismatch, and exceptions are not caught.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            if (GDCACom == null)
            {
                //广东电子认证
                string serialNum = "2B1D668B-A0D5-492F-8430-04E663D095FB";
                Type type = Type.GetTypeFromCLSID(new Guid(serialNum));
                this.GDCACom = Activator.CreateInstance(type);
            }
            object SignData1 = GDCACom.GetType().InvokeMember("GDCA_Pkcs7Verify", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { Cer, Ds });
            string res = GDCACom.GetType().InvokeMember("GDCA_Base64Decode", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { SignData1 }).ToString();
            if (res.Equals(OrgDate)) return "0"; else return "1";
        }

        /// <summary>
        /// Calls Login(0), then returns the encryption-certificate handle read by label, as text.
        /// </summary>
        public override string GetCertEncrypt()
        {
            this.Login(0);
            object dwObjId = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
            return dwObjId.ToString();
        }

        /// <summary>
        /// Seals strData in a PKCS#7 envelope, passing 101. If strCertPath names an existing file,
        /// that file's certificate is used and Login is not called. Otherwise the device's
        /// encryption certificate is read after Login(0).
        /// </summary>
        public override string GetEncryptSK(string strData,string strCertPath)
        {
            string outPkcs7;
            if (System.IO.File.Exists(strCertPath))
            {
                // Strips the PEM armor, so "-----BEGIN CERTIFICATE-----\r\nMIIB...\r\n-----END
                // CERTIFICATE-----" becomes "MIIB...". Any other text in the file stays in the
                // string.
                string strCert = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strCert = strCert.Replace("\r", "");
                strCert = strCert.Replace("\n", "");
                object strDataB64 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { strData });
                outPkcs7 = GDCACom.GetType().InvokeMember("GDCA_SealPkcs7Envelope", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { strCert, 101, strDataB64 }).ToString();
            }
            else
            {
                this.Login(0);
                object dwObjId = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
                object strDataB64 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { strData });
                outPkcs7 = GDCACom.GetType().InvokeMember("GDCA_SealPkcs7Envelope", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { dwObjId, 101, strDataB64 }).ToString();
            }
            return outPkcs7;

        }




        
        /// <summary>
        /// 读取并解密数字信封
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {
            // Opens the envelope with the encryption key named by label and 5, after Login(0), and
            // returns the call's result as text.
            this.Login(0);
            object outPkcs7 = GDCACom.GetType().InvokeMember("GDCA_OpenPkcs7Envelope", System.Reflection.BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 5, strData });
            return outPkcs7.ToString();
        }

        /// <summary>
        /// Builds JavaScript that adds methods to EpCaObj.prototype, repeating the C# device logic
        /// in the browser against the tags from EpClientObj. Both branches define the same methods.
        /// When UseCustomLayOut is false, most readers and SignData also copy their result into
        /// page elements whose ids start with the literal [PID].
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder sb = new StringBuilder();
            if (UseCustomLayOut)
            {
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return this.Login(0);}");
                string urlPwd;
                // HttpContext.Current needs a live ASP.NET request; outside one it is null and
                // this line throws. The millisecond value, 0 to 999, makes the page URL differ
                // between renders.
                urlPwd = HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/pages/pwd.htm?id=" + DateTime.Now.Millisecond + "&Title=输入口令&Info=请输入设备的用户口令:";
                // The script's Login mirrors C# Login up to initialization but never asks for a
                // PIN. LoginPwd adds the modal PIN page at urlPwd and calls GDCA_Login(2, pin); on
                // a wrong PIN it finalizes the session and reports the error through ThrowEx.
                sb.AppendLine("EpCaObj.prototype.Login = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false}}return true;}");
                sb.AppendLine("EpCaObj.prototype.LoginPwd = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false} var pin=window.showModalDialog('" + urlPwd + "', null, 'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if($$('GDCACom').GDCA_Login(2,pin)==0)return true;else{$$('GDCACom').GDCA_Finalize();ThrowEx('密码错误!');return false;} }return true;}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () { try{ return $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 3); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () { try{ return $$('GDCACom').GDCA_GetInfoByOID($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 1,'2.5.4.3',0); }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () { try{ return $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7);}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () { try{ return $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8);}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // DeviceNum reads from the pExt object, not from GDCACom.
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('pExt').WebGetKeySn();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 8);}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return ReadSealInfo(-1);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // Slices the same way as GetCertValidDate: substring(14, 23) keeps indexes 14 to
                // 22, then dashes go after the 5th and 7th characters.
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var endTime = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 6).substring(14, 23);return endTime.substring(0, 5) + '-' + endTime.substring(5, 7) + '-' + endTime.substring(7);}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // SignData, VerifyData, SignFile, VerifyFile, Encrypt and Decrypt call LoginPwd(0)
                // first, so the PIN page appears only when GDCA_isLogin(2) reports no session.
                // SignFile signs the value HashFile returns, not the file itself.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {this.LoginPwd(0); try{ return  $$('GDCACom').GDCA_Pkcs7Sign('LAB_USERCERT_SIG', 4, $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), $$('GDCACom').GDCA_Base64Encode(OrgData));}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == OrgData);}catch(ex) { ThrowEx('验证签名失败！');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {this.LoginPwd(0); try{return this.SignData($$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == $$('iWebOA').HashFile(FilePath)); }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function(OrgData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_SealPkcs7Envelope($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 101, $$('GDCACom').GDCA_Base64Encode(OrgData)); } catch (ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_OpenPkcs7Envelope('LAB_USERCERT_ENC', 5, JiaMiData); } catch (ex) { ThrowEx('解密出现异常，请检查锁是否插好!'); }}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'C=CN S=Guangdong L=Guangzhou O=GDCA Certificate Authority OU=Guangdong Certificate Authority CN=GDCA Guangdong Certificate Authority';}");
                // Runs only when pObj.LoadSignature(true) is falsy. With xh of -1 it takes all
                // signatures, otherwise only index xh. Each entry is "n-name@@@data|||" with n
                // counted from 1, and data is ImgValue minus its first 65 characters, decoded with
                // SerialNumber and re-encoded with the given alphabet. The last three characters
                // are cut only when the result is longer than 10 characters; otherwise '' is
                // returned. For example, two signatures give "1-A@@@x|||2-B@@@y".
                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(18, pwd, '');}");
            }
            else
            {
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return this.Login(0);}");
                string urlPwd;
                urlPwd = HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/pages/pwd.htm?id=" + DateTime.Now.Millisecond + "&Title=输入口令&Info=请输入设备的用户口令:";
                sb.AppendLine("EpCaObj.prototype.Login = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false}}return true;}");
                sb.AppendLine("EpCaObj.prototype.LoginPwd = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false} var pin=window.showModalDialog('" + urlPwd + "', null, 'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if($$('GDCACom').GDCA_Login(2,pin)==0)return true;else{$$('GDCACom').GDCA_Finalize();ThrowEx('密码错误!');return false;} }return true;}");
                // In this branch each reader also stores its result in a [PID]-prefixed field
                // before returning it, for example ClientSignCertSN writes to [PID]SN.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () { try{ var rtn = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 3); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () { try{ var rtn = $$('GDCACom').GDCA_GetInfoByOID($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 1,'2.5.4.3',0); $$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () { try{ var rtn = $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7);$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () { try{ var rtn = $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8);$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('pExt').WebGetKeySn();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var rtn = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 8);$$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = ReadSealInfo(-1);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var endTime = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 6).substring(14, 23);var rtn = endTime.substring(0, 5) + '-' + endTime.substring(5, 7) + '-' + endTime.substring(7);$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // The input is written to [PID]OrgData before signing and the signature to [PID]DS
                // after. If signing throws, OrgData is already set but DS is not.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {this.LoginPwd(0); try{ $$('[PID]OrgData').value=OrgData;var rtn = $$('GDCACom').GDCA_Pkcs7Sign('LAB_USERCERT_SIG', 4, $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), $$('GDCACom').GDCA_Base64Encode(OrgData));$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == OrgData);}catch(ex) { ThrowEx('验证签名失败！');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {this.LoginPwd(0); try{return this.SignData($$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == $$('iWebOA').HashFile(FilePath)); }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function(OrgData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_SealPkcs7Envelope($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 101, $$('GDCACom').GDCA_Base64Encode(OrgData)); } catch (ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_OpenPkcs7Envelope('LAB_USERCERT_ENC', 5, JiaMiData); } catch (ex) { ThrowEx('解密出现异常，请检查锁是否插好!'); }}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'C=CN S=Guangdong L=Guangzhou O=GDCA Certificate Authority OU=Guangdong Certificate Authority CN=GDCA Guangdong Certificate Authority';}");
                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(18, pwd, '');}");
            }
            return sb;
        }

        /// <summary>
        /// Emits three zero-size object tags. Their ids GDCACom, pObj and pExt are the names the
        /// EpClientJS script looks up with $$, and the first classid is the CLSID that CAInit
        /// creates on the server.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<object classid='clsid:2B1D668B-A0D5-492F-8430-04E663D095FB' height='0' width='0' id='GDCACom'></object>");
            sb.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            sb.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
            return sb;
        }

        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }


        public override string EpClientAxdName()
        {
            return "";
        }

        public override string ZhengShuType()
        {
            return "2";
        }


        /// <summary>
        /// Returns a fixed Base64 string; nothing is read from the device or from disk.
        /// </summary>
        public override string GetServerCer()
        {
            return "MIIDlTCCAn2gAwIBAgIBATANBgkqhkiG9w0BAQsFADBXMQswCQYDVQQGEwJDTjErMCkGA1UECgwiU2hhbkRvbmcgR292ZXJubWVudCBTZXJ2aWNlcyAgQ0ExITAfBgNVBAsMGFN1bnNoaW5lIFNlY3VyaXR5IENlbnRlcjAeFw0xMjExMDEwNjQxMDBaFw0yMjA4MDEwNjQxMDBaMIGuMQ0wCwYDVQQLEwQyMjIwMTESMBAGA1UECxMJQERNSU5JU1RSMQ0wCwYDVQQLEwRNQ0ExIjAgBgNVBAMMGUATEhJYdXGWtUdFT0lGVFxUTXXiXgxUcz8wLxMSMjIuMTA1LjE0MS41LPtyPnZHk0UeipFOuENSpfiMBC1Zd4IlBmLQgpCg8IckR0lqWw4LUWGQx4yCzIfHdD9UwR7UKg9sJ5hviFjeBT6EiFf5x6KsdKrHwPIJp3tTBkwfuCcS356puxRDZug2QHvzCewfU/czfes9dkGXBWjB5iH1AgMBAAGjgbowgbcwCQYDVR0TBAIwADArBglghkgBhvhCAQ0EHhYcU2lnbiBELiBDZXJ0aWZpY2F0ZSBmcm9tIENBMA4GA1UdDwEB/wQEAwID6DATBgNVHSUEDDAKBggrBgEFBQcDBDAfBgNVHSMEGDAWgBQNmFZAPUldMB5cQpqMRGwRI0BUsDAgBgNVHREEGTAXgRVSQTAyMi5YdWFua2U3QHFxLmNvbTANBgkqhkiG9w0BAQsFAAOCAQEAlm74ySv/bU5X2UT2oFrw9NxYxgu5SuWTmZ9d4IF0qVtfGHHxBfAhpLg7hmd3qP9B6WvPjF2n27MxyoWjz6Y3LT1tmpz2hcGY2IXpW5d3w60aAP1EEHv6C4WYMsZ0FX26h3aEVHFKWE9Ul/hM4clL2P90j5zsRiIMiFOTYPaQ7pVuAnQXc7zS0G0iIj1bgVuGIkpIHvRDfLuXbwyJwLgXMG+wDXver6Axv9X5hKxzfhMqQ59IJJIJFsmYi9JlG+/K/uLR5Ud2BByF5aSO9LA/yd/DsY/G/r/VDWor3DXrQtMdMn/3/SX2jfoXSC7SHKRi/rQ6PB5Rj6yyF4TycpH1Zg==";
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

/*
 * Wraps a COM component created from a fixed CLSID and drives it entirely through late-bound
 * reflection calls to implement CommonCA: reading certificates from a device, signing, verifying,
 * and sealing and opening envelopes. CAInit must run first, because every other member
 * dereferences the GDCACom field it sets, and CAClose clears that field. Most certificate and
 * signing members first call Login(0), which reuses an existing session when the component reports
 * one and otherwise resets, detects the device and prompts for a PIN. EpClientJS and EpClientObj
 * emit browser script and an object tag that repeat the same call sequences on the client side.
 */
using NorvoBex;
using System;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace NorvoBex.GDCA
{
    class GDCAImp : CommonCA
    {
        /// <summary>
        /// Late-bound component handle: null before CAInit and after CAClose, when every
        /// InvokeMember chain below throws NullReferenceException.
        /// </summary>
        private object GDCACom;
        private string[] ProgIDS = new string[] {
        "Foxit.FoxitReaderSDKCtrl.3",
        ""};

        /// <summary>
        /// Returns the field array itself, not a copy, so a caller that changes an entry changes
        /// what later calls return.
        /// </summary>
        public override string[] GetProgID()
        {
            return this.ProgIDS;
        }

        /// <summary>
        /// CAType is not read; returns 1 once the instance exists and 0 after showing the message
        /// if the CLSID cannot be resolved or the instance cannot be created.
        /// </summary>
        public override int CAInit(int CAType)
        {
            int CAInit;
            try
            {
                Type comType = Type.GetTypeFromCLSID(new Guid("2B1D668B-A0D5-492F-8430-04E663D095FB"));
                this.GDCACom = Activator.CreateInstance(comType);
                CAInit = 1;
            }
            catch (Exception exception1)
            {
                MessageBox.Show(exception1.Message);
                CAInit = 0;
            }
            return CAInit;
        }

        public override void CAClose()
        {
            // Only drops the reference; no GDCA_Finalize call is made here, unlike the failure
            // paths in Login.
            this.GDCACom = null;
        }

        /// <summary>
        /// The certificate arguments are not read; the result is 1 only when Login(0) returns true,
        /// and any exception, such as a null component before CAInit, yields 0 after a message box.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            int num;
            try
            {
                if (this.Login(0))
                {
                    return 1;
                }
                num = 0;
            }
            catch (Exception exception1)
            {
                MessageBox.Show(exception1.Message);
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Returns true when a session exists or a new PIN login succeeds. type 1 forces a full
        /// re-login even when a session exists. Each failure after device setup calls
        /// GDCA_Finalize, so the next call starts from a clean state.
        /// </summary>
        public bool Login(int type)
        {
            object GDCA_isLogin = this.GDCACom.GetType().InvokeMember("GDCA_isLogin",
                BindingFlags.InvokeMethod,
                null, this.GDCACom, new object[] { 2 });

            // Example: isLogin returns 0 with type 0, so it returns true at once; with type 1 the
            // same reply falls through to re-login.
            if (Convert.ToInt32(GDCA_isLogin) == 0 && type != 1)
            {
                return true;
            }
            // Finalizing before detection discards any earlier session so the device type is read
            // afresh.
            this.GDCACom.GetType().InvokeMember("GDCA_Finalize", BindingFlags.InvokeMethod, null, this.GDCACom, new object[0]);
            object KeyType = this.GDCACom.GetType().InvokeMember("GDCA_GetDevicType", BindingFlags.InvokeMethod, null, this.GDCACom, new object[0]);
            // A negative device type means no device was found, so it stops before setting a type
            // or initializing.
            if (Convert.ToInt32(KeyType) < 0)
            {
                MessageBox.Show("请检查锁是否插好!");
                return false;
            }
            // The results of SetDeviceType and Initialize are discarded; success is judged only by
            // GetError below.
            object inValSetType = this.GDCACom.GetType().InvokeMember("GDCA_SetDeviceType", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { KeyType });
            inValSetType = this.GDCACom.GetType().InvokeMember("GDCA_Initialize", BindingFlags.InvokeMethod, null, this.GDCACom, new object[0]);
            object error = this.GDCACom.GetType().InvokeMember("GetError", BindingFlags.InvokeMethod, null, this.GDCACom, new object[0]);
            if (Convert.ToInt32(error) != 0)
            {
                this.GDCACom.GetType().InvokeMember("GDCA_Finalize", BindingFlags.InvokeMethod, null, this.GDCACom, new object[0]);
                return false;
            }
            frmPassWord passWin = new frmPassWord();
            // ShowDialog blocks until the form closes, and only then is passText read and passed
            // to GDCA_Login.
            passWin.ShowDialog();
            string pass = passWin.passText;
            object flag = this.GDCACom.GetType().InvokeMember("GDCA_Login", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { 2, pass });

            // The reply is compared as text, so a numeric 0 from the component also matches after
            // ToString.
            if (flag.ToString() == "0")
            {
                return true;
            }
            this.GDCACom.GetType().InvokeMember("GDCA_Finalize", BindingFlags.InvokeMethod, null, this.GDCACom, new object[0]);
            MessageBox.Show("密码错误！");
            return false;
        }

        /// <summary>
        /// Reads the signing certificate from its label and queries two OIDs; the result is the
        /// second value followed by the first, e.g. "X" and "123" give "X123".
        /// </summary>
        public override string GetCertSN()
        {
            this.Login(0);
            object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object obj3 = this.GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { obj2, 2, "1.2.86.21.1.1", 0 });
            object obj4 = this.GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { obj2, 2, "1.2.86.21.1.3", 0 });
            return obj4.ToString() + obj3.ToString();
        }

        public override string GetCertUnitName()
        {
            this.Login(0);
            object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object obj3 = this.GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { obj2, 1, "2.5.4.10", 0 });
            return obj3.ToString();
        }

        /// <summary>
        /// Reads the encryption certificate, not the signing one, and slices certificate info item
        /// 6.
        /// </summary>
        public override string GetCertValidDate()
        {
            this.Login(0);
            object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
            object obj3 = this.GDCACom.GetType().InvokeMember("GDCA_GetCertificateInfo", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { obj2, 6 });
            // Takes 9 characters from index 14 and splits them 5-2-2, e.g. "ABCDEFGHI" gives
            // "ABCDE-FG-HI"; a string shorter than 23 characters throws
            // ArgumentOutOfRangeException.
            string str = obj3.ToString().Substring(14, 9);
            return (str.Substring(0, 5) + '-' + str.Substring(5, 2) + '-' + str.Substring(7, 2));
        }

        /// <summary>
        /// Returns the same fixed DN whatever WhichDN holds.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            return "C=CN S=Guangdong L=Guangzhou O=GDCA Certificate Authority OU=Guangdong Certificate Authority CN=GDCA Guangdong Certificate Authority";
        }

        public override string GetCertConext()
        {
            this.Login(0);
            object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            return obj2.ToString();
        }

        /// <summary>
        /// nDigest is not read; the data is Base64-encoded by the component and then signed with
        /// the signing label and the certificate read from it.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            this.Login(0);
            object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object obj3 = this.GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { strData });
            object obj4 = this.GDCACom.GetType().InvokeMember("GDCA_Pkcs7Sign", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_SIG", 4, obj2, obj3 });
            return obj4.ToString();
        }

        /// <summary>
        /// The component checks the signature against strCer and yields the signed content, which
        /// is Base64-decoded and compared exactly with strOrgData; "1" on a match, "0" otherwise or
        /// on any exception. The address, port and server-verify arguments are not read.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            string str;
            try
            {
                this.Login(0);
                object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_Pkcs7Verify", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { strCer, StrDs });
                str = this.GDCACom.GetType().InvokeMember("GDCA_Base64Decode", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { obj2 }).ToString();
                if (str.Equals(strOrgData))
                {
                    return "1";
                }
                return "0";
            }
            catch (Exception)
            {
                return "0";
            }
        }

        public override string GetCertEncrypt()
        {
            this.Login(0);
            object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
            return obj2.ToString();
        }

        /// <summary>
        /// Unlike the signing members, this does not call Login. Both branches seal the
        /// Base64-encoded data with mode 101; only the certificate source differs.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string encryptMessage;
            if (System.IO.File.Exists(strCertPath))
            {
                //读取证书
                string cert = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                // Both carriage returns and line feeds are removed, so CRLF and LF files produce
                // the same single-line body.
                cert = cert.Replace("\r", "");
                cert = cert.Replace("\n", "");
                //Base64编码
                string Base64En= this.GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { strData }).ToString();
                //加密
                encryptMessage = this.GDCACom.GetType().InvokeMember("GDCA_SealPkcs7Envelope", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { cert, 101, Base64En }).ToString();
            }
            else
            {
                // With no file at strCertPath, the device's own encryption certificate is used as
                // the recipient.
                object obj4 = this.GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
                object obj3 = this.GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { strData });
                encryptMessage = this.GDCACom.GetType().InvokeMember("GDCA_SealPkcs7Envelope", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { obj4, 101, obj3 }).ToString();
            }
            
            return encryptMessage;
        }

        public override string GetDecryptSK(string strData)
        {
            // Opens the envelope with the encryption label, again without calling Login first.
            object obj2 = this.GDCACom.GetType().InvokeMember("GDCA_OpenPkcs7Envelope", BindingFlags.InvokeMethod, null, this.GDCACom, new object[] { "LAB_USERCERT_ENC", 5, strData });
            return obj2.ToString();
        }

        /// <summary>
        /// Builds EpCaObj prototype methods as script text; the script relies on $$, ThrowEx and
        /// EpCaObj being present on the page and on the object tag from EpClientObj.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return this.Login(0);}");
            // TrimEnd turns an application path of "/" into "", giving "/pages/pwd.htm?..."; the
            // id is the current millisecond, 0–999. HttpContext.Current must be non-null, so this
            // only works during an ASP.NET request.
            string vUrl = HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/pages/pwd.htm?id=" + DateTime.Now.Millisecond + "&Title=输入口令&Info=请输入设备的用户口令:";
            // Same sequence as the C# Login, with the PIN taken from a modal dialog at vUrl
            // instead of frmPassWord.
            sb.AppendLine("EpCaObj.prototype.Login = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false} var pin=window.showModalDialog('" + vUrl + "', null, 'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if($$('GDCACom').GDCA_Login(2,pin)==0)return true;else{$$('GDCACom').GDCA_Finalize();ThrowEx('密码错误!');return false;}}return true;}");
            // The condition includes 1==1, so Login2 always performs the full re-login, using a
            // dialog path supplied by the caller.
            sb.AppendLine("EpCaObj.prototype.Login2 = function (path) {if($$('GDCACom').GDCA_isLogin(2)!=0 || 1==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false}var pin=window.showModalDialog(path, null, 'dialogWidth:300px;dialogHeight:70px;help:no;unadorned:no;resizable:no;status:no');if($$('GDCACom').GDCA_Login(2,pin)==0)return true;else{$$('GDCACom').GDCA_Finalize();ThrowEx('密码错误!');return false;}}return true;}");
            sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {this.Login(0); try{ return $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 3); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {this.Login(0); try{ return $$('GDCACom').GDCA_GetInfoByOID($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 1,'2.5.4.10',0); }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.SignCert = function () {this.Login(0); try{ return $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7);}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.EncCert = function () {this.Login(0); try{ return $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8);}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
            // DeviceNum, QianZhangInfo and ReadQianZhangInfo only return empty strings.
            sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try {return '';}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {this.Login(0); try{ return $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 8);}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return '';}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
            // substring(14, 23) selects the same 9 characters as Substring(14, 9) in
            // GetCertValidDate, with the same 5-2-2 split.
            sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {this.Login(0); try{ var endTime = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 6).substring(14, 23);return endTime.substring(0, 5) + '-' + endTime.substring(5, 7) + '-' + endTime.substring(7);}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return '';}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {this.Login(0); try{return  $$('GDCACom').GDCA_Pkcs7Sign('LAB_USERCERT_SIG', 4, $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), $$('GDCACom').GDCA_Base64Encode(OrgData));}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {this.Login(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == OrgData);}catch(ex) { ThrowEx('验证签名失败！');}}");
            // Signs the hash that the page's iWebOA object computes for the file, through
            // SignData, which calls Login again.
            sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {this.Login(0); try{return this.SignData($$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {this.Login(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == $$('iWebOA').HashFile(FilePath)); }catch(ex){ThrowEx('文件验签出现异常!');}}");
            // Encrypt and Decrypt do not call Login, while Decrypt2 does before opening the
            // envelope.
            sb.AppendLine("EpCaObj.prototype.Encrypt = function(OrgData) {try { return $$('GDCACom').GDCA_SealPkcs7Envelope($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 101, $$('GDCACom').GDCA_Base64Encode(OrgData)); } catch (ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
            sb.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData) {try { return $$('GDCACom').GDCA_OpenPkcs7Envelope('LAB_USERCERT_ENC', 5, JiaMiData); } catch (ex) { ThrowEx('解密出现异常，请检查锁是否插好!'); }}");
            sb.AppendLine("EpCaObj.prototype.Decrypt2 = function (JiaMiData) {this.Login(0); try{ return $$('GDCACom').GDCA_OpenPkcs7Envelope('LAB_USERCERT_ENC', 5, JiaMiData);}catch(ex){ThrowEx('解密出现异常，请检查锁是否插好!');}}");
            sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'C=CN S=Guangdong L=Guangzhou O=GDCA Certificate Authority OU=Guangdong Certificate Authority CN=GDCA Guangdong Certificate Authority';}");
            return sb;
        }

        public override StringBuilder EpClientObj()
        {
            StringBuilder sb = new StringBuilder();
            // The id GDCACom is what the emitted script looks up through $$, and the classid
            // matches the CLSID used in CAInit.
            sb.AppendLine("<object classid='clsid:2B1D668B-A0D5-492F-8430-04E663D095FB' height='0' width='0' id='GDCACom'></object>");
            return sb;
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        public override string ZhengShuType()
        {
            // Returns a fixed type code.
            return "2";
        }

        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// These overrides return empty values without touching the component.
        /// </summary>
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

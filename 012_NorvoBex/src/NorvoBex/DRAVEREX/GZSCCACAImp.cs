/*
 * Supplies the browser side of a certificate-device integration: the overrides return script and
 * markup for a page to embed, and the server-side hooks return fixed values. EpClientObj emits two
 * hidden ActiveX objects, and EpClientJS emits JavaScript that adds methods to EpCaObj.prototype
 * and calls those objects by id through $$. The generated methods log in to the device, read
 * certificate fields, and sign, verify, encrypt and decrypt data. The ids in the two outputs must
 * match. EpClientJS must run inside an HTTP request because it reads HttpContext.Current.
 */
namespace NorvoBex.DRAVEREX
{
    internal class GZSCCACAImp : NorvoBex.QDNCA.QDNCAImp
    {
        /// <summary>
        /// Ignores all three arguments and always returns "0", so no signature check happens on the
        /// server here.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            return "0";
        }
        /// <summary>
        /// Builds the client script in a new StringBuilder on each call, one prototype method per
        /// line. Both branches define the same methods with the same device calls; they differ only
        /// in whether results are also copied into page fields whose ids begin with [PID].
        /// </summary>
        public override System.Text.StringBuilder EpClientJS()
        {
            System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
            // With UseCustomLayOut set, each generated method only returns its value and leaves
            // the page unchanged.
            if ((this.UseCustomLayOut))
            {
                // Initialisation logs in with type 0 and no PIN, so opening the device never shows
                // the password dialog; that prompt comes only from LoginPwd.
                sbResult.AppendLine("EpCaObj.prototype.InitClientCert = function () {return this.Login(0);}");
                // The dialog URL is rooted at the application path with any trailing slash
                // removed, so "/" gives "/pages/pwd.htm?..." and "/app" gives
                // "/app/pages/pwd.htm?...". The id value is the current millisecond, 0 to 999, so
                // the URL changes from one render to the next.
                string strPasswordCCALink = System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/pages/pwd.htm?id=" + System.DateTime.Now.Millisecond + "&Title=输入口令&Info=请输入设备的用户口令:";
                // Login reinitialises only when GDCA_isLogin(2) is nonzero or type is 1. It
                // finalizes, reads the device type, sets it and initializes. A negative device
                // type is reported through ThrowEx and returns false. A nonzero GetError finalizes
                // the device and returns false. In every other case it returns true.
                sbResult.AppendLine("EpCaObj.prototype.Login = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false}}return true;}");
                // LoginPwd repeats Login's steps, then asks for the PIN in a modal dialog at the
                // URL above and passes it to GDCA_Login(2, pin). A nonzero result finalizes the
                // device and reports a wrong password. If isLogin(2) is already zero and type is
                // 0, it returns true without prompting.
                sbResult.AppendLine("EpCaObj.prototype.LoginPwd = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false} var pin=window.showModalDialog('" + strPasswordCCALink + "', null, 'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if($$('GDCACom').GDCA_Login(2,pin)==0)return true;else{$$('GDCACom').GDCA_Finalize();ThrowEx('密码错误!');return false;} }return true;}");
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () { try{ return $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 3); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () { try{ return $$('GDCACom').GDCA_GetInfoByOID($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 1,'2.5.4.3',0); }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.SignCert = function () { try{ return $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7);}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.EncCert = function () { try{ return $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8);}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('Ax').GetKeyID();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 8);}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').GetSignImage(3);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // Takes characters 14 to 22 of the info string and inserts a dash after the first
                // five and after the next two, so the slice "ABCDEFGHI" becomes "ABCDE-FG-HI".
                sbResult.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var endTime = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 6).substring(14, 23);return endTime.substring(0, 5) + '-' + endTime.substring(5, 7) + '-' + endTime.substring(7);}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // LoginPwd runs before the try, and its return value is not checked. The data is
                // Base64-encoded before it is signed as PKCS#7 with the signing certificate.
                sbResult.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {this.LoginPwd(0); try{ return  $$('GDCACom').GDCA_Pkcs7Sign('LAB_USERCERT_SIG', 4, $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), $$('GDCACom').GDCA_Base64Encode(OrgData));}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // Decodes the content returned by GDCA_Pkcs7Verify from Base64 and compares it
                // with OrgData, so the result is true only when the signed content equals OrgData
                // exactly.
                sbResult.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == OrgData);}catch(ex) { ThrowEx('验证签名失败！');}}");
                // Signs the iWebOA hash of the file rather than the path, and VerifyFile compares
                // against a fresh hash of the given path. SignData calls LoginPwd a second time.
                sbResult.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {this.LoginPwd(0); try{return this.SignData($$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == $$('iWebOA').HashFile(FilePath)); }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Seals the envelope to the encryption certificate read from this same device.
                // Decrypt opens it using that label.
                sbResult.AppendLine("EpCaObj.prototype.Encrypt = function(OrgData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_SealPkcs7Envelope($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 101, $$('GDCACom').GDCA_Base64Encode(OrgData)); } catch (ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                sbResult.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_OpenPkcs7Envelope('LAB_USERCERT_ENC', 5, JiaMiData); } catch (ex) { ThrowEx('解密出现异常，请检查锁是否插好!'); }}");
                sbResult.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'C=CN S=Guangdong L=Guangzhou O=GDCA Certificate Authority OU=Guangdong Certificate Authority CN=GDCA Guangdong Certificate Authority';}");
                sbResult.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(18, pwd, '');}");
                return sbResult;
            }
            else
            {
                // The scripts match the custom-layout branch, except that each reader also stores
                // its result in a [PID] field before returning it.
                sbResult.AppendLine("EpCaObj.prototype.InitClientCert = function () {return this.Login(0);}");
                string strPasswordCCALink = System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/') + "/pages/pwd.htm?id=" + System.DateTime.Now.Millisecond + "&Title=输入口令&Info=请输入设备的用户口令:";
                sbResult.AppendLine("EpCaObj.prototype.Login = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false}}return true;}");
                sbResult.AppendLine("EpCaObj.prototype.LoginPwd = function (type) {if($$('GDCACom').GDCA_isLogin(2)!=0 || type==1){$$('GDCACom').GDCA_Finalize();var KeyType=$$('GDCACom').GDCA_GetDevicType();if(KeyType<0){ThrowEx('请检查锁是否插好!');return false}var ret=$$('GDCACom').GDCA_SetDeviceType(KeyType);ret=$$('GDCACom').GDCA_Initialize();if($$('GDCACom').GetError()!=0){$$('GDCACom').GDCA_Finalize();return false} var pin=window.showModalDialog('" + strPasswordCCALink + "', null, 'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if($$('GDCACom').GDCA_Login(2,pin)==0)return true;else{$$('GDCACom').GDCA_Finalize();ThrowEx('密码错误!');return false;} }return true;}");
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () { try{ var rtn = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 3); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () { try{ var rtn = $$('GDCACom').GDCA_GetInfoByOID($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), 1,'2.5.4.3',0); $$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.SignCert = function () { try{ var rtn = $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7);$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.EncCert = function () { try{ var rtn = $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8);$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('Ax').GetKeyID();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var rtn = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 8);$$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = $$('Ax').GetSignImage(3);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var endTime = $$('GDCACom').GDCA_GetCertificateInfo($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 6).substring(14, 23);var rtn = endTime.substring(0, 5) + '-' + endTime.substring(5, 7) + '-' + endTime.substring(7);$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // The input goes into [PID]OrgData before signing, and the signature goes into
                // [PID]DS only after GDCA_Pkcs7Sign returns. If signing fails, DS keeps its old
                // value next to the new data.
                sbResult.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {this.LoginPwd(0); try{ $$('[PID]OrgData').value=OrgData;var rtn = $$('GDCACom').GDCA_Pkcs7Sign('LAB_USERCERT_SIG', 4, $$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_SIG', 7), $$('GDCACom').GDCA_Base64Encode(OrgData));$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == OrgData);}catch(ex) { ThrowEx('验证签名失败！');}}");
                // SignFile goes through SignData, so in this branch [PID]OrgData receives the file
                // hash.
                sbResult.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {this.LoginPwd(0); try{return this.SignData($$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {this.LoginPwd(0); try{ return ($$('GDCACom').GDCA_Base64Decode($$('GDCACom').GDCA_Pkcs7Verify(SingCerInfo, SinInfo)) == $$('iWebOA').HashFile(FilePath)); }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sbResult.AppendLine("EpCaObj.prototype.Encrypt = function(OrgData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_SealPkcs7Envelope($$('GDCACom').GDCA_ReadLabel('LAB_USERCERT_ENC', 8), 101, $$('GDCACom').GDCA_Base64Encode(OrgData)); } catch (ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                sbResult.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData) {try {this.LoginPwd(0); return $$('GDCACom').GDCA_OpenPkcs7Envelope('LAB_USERCERT_ENC', 5, JiaMiData); } catch (ex) { ThrowEx('解密出现异常，请检查锁是否插好!'); }}");
                sbResult.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'C=CN S=Guangdong L=Guangzhou O=GDCA Certificate Authority OU=Guangdong Certificate Authority CN=GDCA Guangdong Certificate Authority';}");
                sbResult.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(18, pwd, '');}");
                return sbResult;
            }
        }
        /// <summary>
        /// Emits two zero-size object tags. Their ids, GDCACom and Ax, are the names the generated
        /// script passes to $$, so renaming one here means changing every matching call in
        /// EpClientJS.
        /// </summary>
        public override System.Text.StringBuilder EpClientObj()
        {
            System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
            sbResult.AppendLine("<object classid='clsid:2B1D668B-A0D5-492F-8430-04E663D095FB' height='0' width='0' id='GDCACom'></object>");
            sbResult.AppendLine("<object classid='clsid:43082EBE-9478-445E-BF83-2727A10738D3' width='0' height='0' id='Ax' ></object>");
            return sbResult;
        }
        public override System.Text.StringBuilder EpClientJS4JS()
        {
            return new System.Text.StringBuilder();
        }
        public override string EpClientAxdName()
        {
            return "";
        }
        /// <summary>
        /// Always reports "2" as the certificate type, whatever the device holds.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }
        /// <summary>
        /// This and the server-side members below return an empty string and ignore their
        /// arguments.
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

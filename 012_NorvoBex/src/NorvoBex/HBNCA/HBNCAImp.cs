/*
 * Adapts one certificate provider to the CommonCA contract in two ways. On the server, it drives a
 * COM certificate manager through late-bound reflection calls. For the browser, it emits HTML
 * object tags and JavaScript that drive the same control. CAInit creates the COM object and keeps
 * it in g_clsHEBCA; every certificate, signing, verification and envelope method then asks that
 * object for a certificate and calls a member on the result. CAInit must therefore succeed before
 * those methods run, and CAClose drops the object. EpClientObj and EpClientJS belong together,
 * because the script finds the objects by the ids that the markup gives them.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NorvoBex;
using NorvoBex.HBNCA;


namespace NorvoBex.HBNCA
{
    /// <summary>
    /// Status is reported as 1 or "1" for success and 0 or "0" for failure, except where a method
    /// returns the text of a certificate field or an envelope.
    /// </summary>
    internal class HBNCAImp : CommonCA
    {
        /// <summary>
        /// Hands out the ProgIDS array itself rather than a copy, so a caller that writes into it
        /// changes what later calls return.
        /// </summary>
        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Holds the late-bound COM manager object. It is null until CAInit succeeds and again
        /// after CAClose.
        /// </summary>
        private Object g_clsHEBCA = null;
        public override int CAInit(int CAType)
        {
            try
            {               
                // Type.GetTypeFromCLSID still returns a type for an unregistered CLSID, so a
                // missing component shows up as an exception from Activator.CreateInstance and
                // falls into the catch below.
                g_clsHEBCA = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("59B3BFD5-6CC5-4FFA-90E8-C1E5AFCB42E9")));
                // The Licence property is set through SetProperty binding before any other use;
                // the client script sets the same property in InitClientCert, SignData and
                // VerifyData.
                g_clsHEBCA.GetType().InvokeMember("Licence", System.Reflection.BindingFlags.SetProperty, null, g_clsHEBCA, new Object[] { "LICENCE_PLACEHOLDER" });
                return 1;
            }
            catch (Exception ex)
            {
                // Failure is shown in a modal message box, so this path needs an interactive
                // session; the caller only sees the 0.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }
        // 关闭CA的粘接
        public override void CAClose()
        {
            // After this, any method that dereferences g_clsHEBCA throws NullReferenceException
            // until CAInit runs again.
            g_clsHEBCA = null;
        }
        // 证书初始化
        // CertType:0 文件类型的证书 1数据库中的数据  szSignCert签名证书（文件或是证书内容）  szEncCert加密证书（文件或是内容）
        public override int CertInit(int CertType, String szSignCert, String szEncCert)
        {
            try
            {
                // Nothing is loaded here. The methods below read certificates from the COM object
                // on each call, so this returns 1 whatever CertType, szSignCert and szEncCert
                // hold.
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }
        // 获取用户证书序列号
        public override String GetCertSN()
        {
            // Index 0 picks the first signing certificate; the serial number comes back as the hex
            // text from GetSerialNumberHex.
            Object clsCert = g_clsHEBCA.GetType().InvokeMember("GetSignCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[]{ 0});
            Object outPut = clsCert.GetType().InvokeMember("GetSerialNumberHex", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, new Object[] { });
            return outPut.ToString();
        }
        // 获取组织机构名  
        public override String GetCertUnitName()
        {
            Object clsCert = g_clsHEBCA.GetType().InvokeMember("GetSignCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] { 0 });
            // Returns the subject item at index 0 of the first signing certificate, which is the
            // same value the client ClientSignCertCN function reads.
            Object outPut = clsCert.GetType().InvokeMember("GetSubjectItem", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, new Object[] { 0 });
            return outPut.ToString();
        }
        // 获取证书有效期
        public override String GetCertValidDate()
        {
            Object clsCert = g_clsHEBCA.GetType().InvokeMember("GetEncryptCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] { 0 });
            // The date is read from the NotAfter property of the encryption certificate at index
            // 0, as the client CertYouXiaoQi function does. The text is whatever ToString gives
            // the returned value, with no yyyy-MM-dd formatting as on the client.
            Object outPut = clsCert.GetType().InvokeMember("NotAfter", System.Reflection.BindingFlags.GetProperty, null, clsCert, new Object[] { });
            return outPut.ToString();
        }
        // 获取证书主题信息的DN部分(目前没有验证是否可用)
        public override String GetCertDN(String WhichDN)
        {
            // WhichDN is not consulted; the whole subject string of the first signing certificate
            // is returned.
            Object clsCert = g_clsHEBCA.GetType().InvokeMember("GetSignCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] { 0 });
            Object outPut = clsCert.GetType().InvokeMember("GetSubject", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, new Object[] { });
            return outPut.ToString();
        }



        // 获取证书BASE64
        public override String GetCertConext()
        {
            Object clsCert = g_clsHEBCA.GetType().InvokeMember("GetSignCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] { 0 });
            // GetCertB64 yields the signing certificate as base64 text, the same value the client
            // SignCert function reads.
            Object outPut = clsCert.GetType().InvokeMember("GetCertB64", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, new Object[] { });
            return outPut.ToString();
        }
        // 数据签名
        public override String SignData(String strData, Int16 nDigest)
        {
            // SelectSignCert is called on every signing, unlike the getters above, which use index
            // 0. The constant 1 is the same flag the client SignData passes, and nDigest is not
            // passed on.
            Object clsCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] { });            
            Object outPut = clsCert.GetType().InvokeMember("SignText", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, new Object[] { strData, 1 });
            return outPut.ToString();
        }
        // 数据验证签名
        public override String DataVerify(String strOrgData, String strCer, String StrDs, Int16 nDigest,
                                    String strAddress, Int16 intPort, Int16 intSerVerify)
        {

            try
            {
                Object clsCert;
                // A non-empty base64 certificate is verified directly; a null or empty strCer
                // falls back to the certificate returned by SelectSignCert.
                if (!String.IsNullOrEmpty(strCer))
                    clsCert = g_clsHEBCA.GetType().InvokeMember("CreateCertFromB64", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] { strCer });
                else
                    clsCert = g_clsHEBCA.GetType().InvokeMember("SelectSignCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] { });
                // The return value of VerifySignatureText is not read. "1" means the call finished
                // without throwing; any exception, including one caused by a null g_clsHEBCA,
                // gives "0".
                clsCert.GetType().InvokeMember("VerifySignatureText", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, new Object[] { strOrgData, StrDs, 1 });
                return "1";
            }
            catch
            {
                return "0";
            }
        }
        public override String DataVerifyOnServer(String OrgDate, String Cer, String Ds)
        {
            try
            {
                // OrgDate is encoded as UTF-8 bytes first. A result of 0 maps to "0"; any other
                // value, for example 1 or -1, maps to "1".
                var b = SvsManager.VerifyCertSign(Encoding.UTF8.GetBytes(OrgDate), Cer, Ds);
                if (b == 0)
                    return "0";
                else
                    return "1";            
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Both handlers wrap the failure in a plain Exception whose message is the fixed
                // text followed by the inner or own message. Exceptions of other types propagate
                // unchanged.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + ex.InnerException.Message);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
            }
        }
        // 获取加密证书
        public override String GetCertEncrypt()
        {
            // Same as GetCertConext, but for the encryption certificate at index 0.
            Object clsCert = g_clsHEBCA.GetType().InvokeMember("GetEncryptCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, new Object[] {0});
            Object outPut = clsCert.GetType().InvokeMember("GetCertB64", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, new Object[] { });
            return outPut.ToString();
        }
        public override String GetEncryptSK(String strData, String strCertPath)
        {
            string strCertData = "";
            // If strCertPath names an existing file, the certificate in that file becomes the
            // recipient; otherwise SelectEncryptCert chooses one. Both branches then build the
            // same envelope.
            if (System.IO.File.Exists(strCertPath))
            {
                // Strips the PEM armour lines and CR/LF so that only the base64 body remains. A
                // file with the BEGIN line, CRLF, "MIIB...", CRLF and the END line becomes
                // "MIIB...". Spaces and tabs are not removed.
                strCertData = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");              
                strCertData = strCertData.Replace("\r", "");
                strCertData = strCertData.Replace("\n", "");
                // A null argument array calls the parameterless CreatePkcs7. A fresh envelope
                // object is built on each call, so recipients never carry over between calls.
                Object p7en = g_clsHEBCA.GetType().InvokeMember("CreatePkcs7", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, null);
                p7en.GetType().InvokeMember("AddRecipientCert", System.Reflection.BindingFlags.InvokeMethod, null, p7en, new Object[] { strCertData });
                // EnvelopB64 returns the enveloped data as text; the trailing 0 matches the second
                // argument of the client Encrypt script.
                return p7en.GetType().InvokeMember("EnvelopB64", System.Reflection.BindingFlags.InvokeMethod, null, p7en, new Object[] { strData,0 }).ToString();
            }
            else
            {
                // SelectEncryptCert takes no arguments here; its base64 certificate is read only
                // so that it can be added as the single recipient.
                Object clsCert = g_clsHEBCA.GetType().InvokeMember("SelectEncryptCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, null);
                strCertData = clsCert.GetType().InvokeMember("GetCertB64", System.Reflection.BindingFlags.InvokeMethod, null, clsCert, null).ToString();
                Object p7en = g_clsHEBCA.GetType().InvokeMember("CreatePkcs7", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, null);
                p7en.GetType().InvokeMember("AddRecipientCert", System.Reflection.BindingFlags.InvokeMethod, null, p7en, new Object[] { strCertData });
                return p7en.GetType().InvokeMember("EnvelopB64", System.Reflection.BindingFlags.InvokeMethod, null, p7en, new Object[] { strData,0 }).ToString();
            }
        }
        public override String GetDecryptSK(String strData)
        {
            // Unlike the client Decrypt script, this adds no recipient certificate before
            // UnEnvelopB64 is called on the new Pkcs7 object.
            Object p7de = g_clsHEBCA.GetType().InvokeMember("CreatePkcs7", System.Reflection.BindingFlags.InvokeMethod, null, g_clsHEBCA, null);
            return p7de.GetType().InvokeMember("UnEnvelopB64", System.Reflection.BindingFlags.InvokeMethod, null, p7de, new Object[] { strData }).ToString();
        }
        /// <summary>
        /// Field initializers run before any constructor body, so GetProgID never sees this as
        /// null.
        /// </summary>
        private string[] ProgIDS = new string[2] { "iWebPDF.PDFReader", "HebcaP11X.CertMgr.1" };

        //hebcaNca控件开放下列接口供js方法调用 
        public   override System.Text.StringBuilder EpClientJS()
        {
            System.Text.StringBuilder builder = new StringBuilder();
            // UseCustomLayOut chooses between two scripts with the same functions. The
            // custom-layout script only returns values; the other one also writes each value into
            // a page element whose id contains the [PID] token, for example SignData fills
            // [PID]OrgData and [PID]DS.
            if (UseCustomLayOut == true)
            {
                // Adds a Date formatter. 'y+' keeps the last digits of the year, so 'yy' takes
                // substr(2) of the four-digit year. The other tokens are zero-padded to two digits
                // when doubled: month 3 with 'MM' gives ('00'+3).substr(1) = '03'. 'q' is the
                // quarter: month index 4 gives floor(7/3) = 2.
                builder.AppendLine("Date.prototype.format = function (fmt){ var o = { 'M+': this.getMonth() + 1, 'd+': this.getDate(), 'h+': this.getHours(), 'm+': this.getMinutes(), 's+': this.getSeconds(),  'q+': Math.floor((this.getMonth() + 3) / 3), 'S': this.getMilliseconds()}; if (/(y+)/.test(fmt)) fmt = fmt.replace(RegExp.$1, (this.getFullYear() + '').substr(4 - RegExp.$1.length));  for (var k in o) if (new RegExp('(' + k + ')').test(fmt)) fmt = fmt.replace(RegExp.$1, (RegExp.$1.length == 1) ? (o[k]) : (('00' + o[k]).substr(('' + o[k]).length))); return fmt;}");
                // Sets the same Licence value that CAInit sets on the server, on the element with
                // id certMgrObj.
                builder.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('certMgrObj').Licence = 'LICENCE_PLACEHOLDER';return true;} ");
                builder.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ return $$('certMgrObj').GetSignCert(0).GetSerialNumberHex();}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ return $$('certMgrObj').GetSignCert(0).GetSubjectItem(0);}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.SignCert = function () {try{ return $$('certMgrObj').GetSignCert(0).GetCertB64();}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.EncCert = function () {try{ return $$('certMgrObj').GetEncryptCert(0).GetCertB64();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('certMgrObj').GetDevice(0).SN;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                // NotAfter is turned into a JavaScript Date and formatted as 'yyyy-MM-dd' with the
                // helper added above.
                builder.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var d2 = new Date($$('certMgrObj').GetEncryptCert(0).NotAfter); return d2.format('yyyy-MM-dd');}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // xh is not used. The result is a fixed label, the '@@@' separator, and the seal
                // picture in base64 from the element with id HBObj.
                builder.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ return '4-个人签章@@@'+$$('HBObj').GetSealPicB64();}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('certMgrObj').Licence = 'LICENCE_PLACEHOLDER';var cert = $$('certMgrObj').SelectSignCert(); return cert.SignText(OrgData,1);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ $$('certMgrObj').Licence = 'LICENCE_PLACEHOLDER';var c = $$('certMgrObj').CreateCertFromB64(SingCerInfo); var r = c.VerifySignatureText(OrgData,SinInfo,1);return true;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // The file is hashed by the element with id iWebOA, and that hash text is signed
                // in place of the file contents.
                builder.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath); var cert = $$('certMgrObj').SelectSignCert(); return cert.SignText(hashValue,1);}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{var hashValue = $$('iWebOA').HashFile(FilePath); var c = $$('certMgrObj').CreateCertFromB64(SingCerInfo); var r = c.VerifySignatureText(hashValue,SinInfo,1);return true; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Every encryption certificate is added as a recipient, so a count of 3 adds
                // indexes 0, 1 and 2, and any of them can open the envelope.
                builder.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var c=$$('certMgrObj').GetEncryptCertCount();var pkcs7 = $$('certMgrObj').CreatePkcs7(); for(var i =0;i <c;i++){ pkcs7.AddRecipientCert($$('certMgrObj').GetEncryptCert(i).GetCertB64());} return pkcs7.EnvelopB64(OrgData, 0); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                builder.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ var b64Cert = $$('certMgrObj').SelectEncryptCert().GetCertB64();var pkcs7 = $$('certMgrObj').CreatePkcs7(); pkcs7.AddRecipientCert(b64Cert);return pkcs7.UnEnvelopB64(JiaMiData); }catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                // Login throwing, for example on a wrong PIN, is reported as 0 instead of going
                // through ThrowEx.
                builder.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { try{ $$('certMgrObj').GetCert(0).Login(pwd); return 1; }catch(ex){ return 0;}}");
                // Bfjg has no try block, so a read failure propagates to the caller as a raw
                // script error.
                builder.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('certMgrObj').GetSignCert(0).GetSubject();}");
                
            }
            else
            {
                builder.AppendLine("Date.prototype.format = function (fmt){ var o = { 'M+': this.getMonth() + 1, 'd+': this.getDate(), 'h+': this.getHours(), 'm+': this.getMinutes(), 's+': this.getSeconds(),  'q+': Math.floor((this.getMonth() + 3) / 3), 'S': this.getMilliseconds()}; if (/(y+)/.test(fmt)) fmt = fmt.replace(RegExp.$1, (this.getFullYear() + '').substr(4 - RegExp.$1.length));  for (var k in o) if (new RegExp('(' + k + ')').test(fmt)) fmt = fmt.replace(RegExp.$1, (RegExp.$1.length == 1) ? (o[k]) : (('00' + o[k]).substr(('' + o[k]).length))); return fmt;}");
                builder.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('certMgrObj').Licence = 'LICENCE_PLACEHOLDER';return true;} ");
                // Each getter in this script stores rtn in its [PID] element before returning it,
                // so the page form carries the values back along with the return value.
                builder.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var rtn = $$('certMgrObj').GetSignCert(0).GetSerialNumberHex();$$('[PID]SN').value =rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var rtn = $$('certMgrObj').GetSignCert(0).GetSubjectItem(0); $$('[PID]CN').value =rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var rtn = $$('certMgrObj').GetSignCert(0).GetCertB64();$$('[PID]PublicKey').value = rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var rtn = $$('certMgrObj').GetEncryptCert(0).GetCertB64(); $$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('certMgrObj').GetDevice(0).SN; $$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // The key identifier is always the empty string; it is still written into [PID]CK
                // so the form field exists with a value.
                builder.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var rtn = ''; $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var d2 = new Date($$('certMgrObj').GetEncryptCert(0).NotAfter); var rtn = d2.format('yyyy-MM-dd'); $$('[PID]YXQ').value=rtn; return rtn; }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{  var rtn = '4-个人签章@@@'+$$('HBObj').GetSealPicB64();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // The original data is stored in [PID]OrgData before signing, so the form keeps
                // both the input and the signature in [PID]DS.
                builder.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;$$('certMgrObj').Licence = 'LICENCE_PLACEHOLDER';var cert = $$('certMgrObj').SelectSignCert(); var rtn = cert.SignText(OrgData,1);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ $$('certMgrObj').Licence = 'LICENCE_PLACEHOLDER';var c = $$('certMgrObj').CreateCertFromB64(SingCerInfo); var r = c.VerifySignatureText(OrgData,SinInfo,1);return true;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                builder.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath); var cert = $$('certMgrObj').SelectSignCert(); return cert.SignText(hashValue,1);}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                builder.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{var hashValue = $$('iWebOA').HashFile(FilePath); var c = $$('certMgrObj').CreateCertFromB64(SingCerInfo); var r = c.VerifySignatureText(hashValue,SinInfo,1);return true; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                builder.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var c=$$('certMgrObj').GetEncryptCertCount();var pkcs7 = $$('certMgrObj').CreatePkcs7(); for(var i =0;i <c;i++){ pkcs7.AddRecipientCert($$('certMgrObj').GetEncryptCert(i).GetCertB64());} return pkcs7.EnvelopB64(OrgData, 0); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                builder.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ var b64Cert = $$('certMgrObj').SelectEncryptCert().GetCertB64();var pkcs7 = $$('certMgrObj').CreatePkcs7(); pkcs7.AddRecipientCert(b64Cert);return pkcs7.UnEnvelopB64(JiaMiData); }catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                builder.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { try{ $$('certMgrObj').GetCert(0).Login(pwd); return 1; }catch(ex){ return 0;}}");
                builder.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('certMgrObj').GetSignCert(0).GetSubject();}");
                
            }
            // The builder is returned itself, so a caller can append more script to it.
            return builder;
        }

        //静态页面客户端密码控件写在html中
        public   override System.Text.StringBuilder EpClientObj()
        {
            System.Text.StringBuilder builder = new StringBuilder();

            // Zero-sized object tags. Their ids, HBObj and certMgrObj, are the names the emitted
            // script passes to $$.
            builder.AppendLine("<object classid='CLSID:6EE0E832-A96C-480C-AE0A-EB35A9BB9651' width='0' height='0' id='HBObj'></object>");
            // Uses the same CLSID that CAInit instantiates on the server, so the browser and the
            // server call the same component.
            builder.AppendLine("<object classid='CLSID:59B3BFD5-6CC5-4FFA-90E8-C1E5AFCB42E9' width='0' height='0' id='certMgrObj'></object>");

            return builder;
        }

        //动态js写在页面中
        public   override System.Text.StringBuilder EpClientJS4JS()
        {
            // This provider has no dynamic script, so an empty builder is returned.
            System.Text.StringBuilder builder = new StringBuilder();

            return builder;
        }

        public   override string EpClientAxdName()
        {
            // An empty name is returned for this provider.
            return "";
        }

        public   override string ZhengShuType()
        {
            // Returns the fixed provider code "2".
            return "2";
        }


        /// <summary>
        /// This and the overrides after it return empty strings, so callers get "" for the server
        /// certificate, the second server verification, server signing and random data.
        /// </summary>
        public   override string GetServerCer()
        {
            return "";
        }
        public   override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }
        public   override String SignDataOnServer(String strData, Int16 nDigest)
        {
            return "";
        }

        public   override string GetRandomData(int length)
        {
            return "";
        }
    }

  
}

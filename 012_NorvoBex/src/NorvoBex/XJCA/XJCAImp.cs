/*
 * Adapts a certificate provider to the CommonCA contract in two ways. On the desktop it creates
 * three COM controls by CLSID and calls them through late-bound reflection. For browser pages it
 * emits matching object tags and JavaScript prototype methods that reach the same controls by
 * element id. CAInit must succeed before any certificate, signing or encryption method runs,
 * because those methods dereference the fields it fills; CAClose clears them again. Each
 * certificate read first asks a control for a count and then reads the entry at index 0.
 */
using System;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Reflection;
using System.Windows.Forms;
using System.Security.Cryptography;
using Newtonsoft.Json;
namespace NorvoBex.XJCA
{
    /// <summary>
    /// 新疆CA
    /// </summary>
    class XJCAImp:CommonCA
    {
        /// <summary>
        /// Control built from the first CLSID in CAInit; every certificate getter reads from it:
        /// serial number, company name, expiry, and signing or encryption certificate data.
        /// </summary>
        object g_clsXJCA;
        /// <summary>
        /// Control built from the second CLSID; SignData calls its SignStr and DataVerify calls its
        /// VerifySignedStr.
        /// </summary>
        object c_clsXJCA;
        /// <summary>
        /// Control built from the third CLSID; GetEncryptSK calls its CertEncryptBigStr and
        /// GetDecryptSK calls its CertDecryptBigStr.
        /// </summary>
        object b_clsXJCA;
        /// <summary>
        /// GetProgID returns this same array instance, so a caller that writes into it changes what
        /// every later call sees.
        /// </summary>
        private string[] ProgIDS = {"PDFINTERFACE.pdfInterfaceCtrl.1","Ocx4ZALDERA.CertInfo"};
        
        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// 客户端的CA初始化操作
        /// </summary>
        /// <param name="CAType"></param>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            // CAType plays no part in the result. The method returns 1 once all three instances
            // exist and 0 if any step throws. Activator.CreateInstance throws when a CLSID is not
            // registered, and controls created before the failure stay assigned.
            try
            {
                // These CLSIDs must match the classid values written by EpClientObj for signx,
                // Ocx4ZALDERA and Cert, so desktop and browser use the same controls. PdfInterface is
                // only created in the browser.
                Type t = Type.GetTypeFromCLSID(new Guid("{0D4854E9-F3A5-4486-9295-CC2252F6908B}"));
                Type tt = Type.GetTypeFromCLSID(new Guid("{5057D4B8-177B-4A56-812A-07995515F873}"));
                Type ttt = Type.GetTypeFromCLSID(new Guid("{A9F70754-101F-4D3A-ABD8-F2DF3710F68E}"));
               

                // The fields are filled in order, so a failure on the second or third leaves the
                // earlier ones set and the later ones null.
                g_clsXJCA  = Activator.CreateInstance(t);
                c_clsXJCA = Activator.CreateInstance(tt);
                b_clsXJCA = Activator.CreateInstance(ttt);

                return 1;
            }
            catch (Exception ex)
            {
                // The message box blocks the calling thread until the user dismisses it, and only
                // then does the method return 0.
                MessageBox.Show(ex.Message);
                return 0;
            }

        }
        /// <summary>
        /// CA服务中断
        /// </summary>
        public override void CAClose()
        {
            // Only the references are dropped. Any later certificate, signing or encryption call
            // throws NullReferenceException until CAInit runs again.
            g_clsXJCA = null;
            c_clsXJCA = null;
            b_clsXJCA = null;

        }

        /// <summary>
        /// 证书初始化
        /// </summary>
        /// <param name="CertType">证书类型</param>
        /// <param name="szSignCert">签名证书</param>
        /// <param name="szEncCert">加密证书</param>
        /// <returns></returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            // Reports success with 1 for any arguments. Certificate choice happens inside each
            // getter, which always reads index 0.
            try
            {
                return 1;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }

        }
        /// <summary>
        /// 获取证书序列号
        /// </summary>
        /// <returns></returns>
        public override string GetCertSN()
        {

            // The count call with an empty string comes before the indexed read, the same sequence
            // the generated script uses. The serial number of entry 0 is returned through
            // ToString, which throws if the control returns null.
            var certCount = g_clsXJCA.GetType().InvokeMember("GetSignCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
            var certSN = g_clsXJCA.GetType().InvokeMember("GetSignCertSerialNO", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
            return certSN.ToString();

        }
        /// <summary>
        /// 获取证书企业名称
        /// </summary>
        /// <returns></returns>
        public override string GetCertUnitName()
        {
            // Same count-then-read sequence as GetCertSN, but it returns the company name of
            // signing certificate 0.
            var certCount = g_clsXJCA.GetType().InvokeMember("GetSignCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
            var companyName = g_clsXJCA.GetType().InvokeMember("GetSignCertCompanyName", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
            return companyName.ToString();

        }
        /// <summary>
        /// 获取证书有效期
        /// </summary>
        /// <returns></returns>
        public override string GetCertValidDate()
        {
            // Expiry comes from the encryption certificate list, not the signing list. The
            // control's string is returned unchanged here, while the browser CertYouXiaoQi
            // reformats the same value.
            var certCount = g_clsXJCA.GetType().InvokeMember("GetCryptCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
            var notAfter = g_clsXJCA.GetType().InvokeMember("GetCryptCertNotAfter", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
            return notAfter.ToString();

        }
        /// <summary>
        /// 获取证书DN
        /// </summary>
        /// <returns></returns>
        public override string GetCertDN(string WhichDN)
        {
            // Returns a fixed DN whatever WhichDN asks for. It is the same text that the script's
            // Bfjg returns.
            return "CN = XJCA OU = XJCA O = XJCA L = 新疆 S = 新疆 C = CN";

        }
        /// <summary>
        /// 获取证书原文
        /// </summary>
        /// <returns></returns>
        public override string GetCertConext()
        {
            // Returns the data of signing certificate 0 as the control renders it; SignData reads
            // the same value.
            var certCount = g_clsXJCA.GetType().InvokeMember("GetSignCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
            var certData = g_clsXJCA.GetType().InvokeMember("GetSignCertData", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
            return certData.ToString();
        }
        /// <summary>
        /// 对数据进行签名
        /// </summary>
        /// <param name="strData">带签名的数据</param>
        /// <param name="nDigest">摘要算法</param>
        /// <returns></returns>
        public override string SignData(string strData, short nDigest)
        {
            // The signing certificate is read from g_clsXJCA and handed, together with the data,
            // to c_clsXJCA. nDigest is not forwarded, so the control's own digest choice applies.
            var certCount = g_clsXJCA.GetType().InvokeMember("GetSignCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
            var certData = g_clsXJCA.GetType().InvokeMember("GetSignCertData", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
            string cert = certData.ToString();


            // Arguments go in the order certificate, then data, matching the script's SignStr
            // call.
            var signature = c_clsXJCA.GetType().InvokeMember("SignStr", BindingFlags.InvokeMethod, null, c_clsXJCA, new object[] { cert, strData });
            return signature.ToString();

        }
        /// <summary>
        /// 数据验签
        /// </summary>
        /// <param name="strOrgData">原文数据</param>
        /// <param name="strCer">验签端证书</param>
        /// <param name="StrDs">签名值</param>
        /// <param name="nDigest">摘要算法</param>
        /// <param name="strAddress">验证服务器地址</param>
        /// <param name="intPort">验证服务器端口</param>
        /// <param name="intSerVerify">验证证书链类型</param>
        /// <returns></returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // Only strCer, strOrgData and StrDs are forwarded, in the order certificate, original,
            // signature. The remaining parameters do not affect the result.
            try
            {
                var verifyResult = c_clsXJCA.GetType().InvokeMember("VerifySignedStr", BindingFlags.InvokeMethod, null, c_clsXJCA, new object[] { strCer, strOrgData, StrDs });
                // Convert.ToBoolean accepts a bool, a number or the text "True"/"False". For
                // example, an int 1 gives true, but a string "1" throws FormatException and ends
                // in "0".
                Boolean rtn = Convert.ToBoolean(verifyResult);

                if (rtn)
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

        /// <summary>
        /// 获得证书的base64编码
        /// </summary>
        /// <returns>证书的base64的编码串</returns>
        public override string GetCertEncrypt()
        {
            // Returns the data of encryption certificate 0, the same certificate that GetEncryptSK
            // and GetDecryptSK use when no file is given.
            var certCount = g_clsXJCA.GetType().InvokeMember("GetCryptCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
            var certData = g_clsXJCA.GetType().InvokeMember("GetCryptCertData", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
            return certData.ToString();

        }
        /// <summary>
        /// 加密对称密钥
        /// </summary>
        /// <param name="strData">带加密的字符串</param>
        /// <param name="strCertPath">证书的路径</param>
        /// <returns>加密后的字符串</returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // A readable file at strCertPath takes priority over the key's certificate.
            // File.Exists returns false for null, empty or missing paths, so those cases fall
            // through to the key branch.
            if (System.IO.File.Exists(strCertPath))
            {
                // Only the PEM marker text is removed; line breaks stay. For example, "-----BEGIN
                // CERTIFICATE-----\nMIIB\n-----END CERTIFICATE-----\n" becomes "\nMIIB\n\n" before
                // it reaches the control.
                string strCer = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "")
                .Replace("-----END CERTIFICATE-----", "");
                var encrypted = b_clsXJCA.GetType().InvokeMember("CertEncryptBigStr", BindingFlags.InvokeMethod, null, b_clsXJCA, new object[] { strCer, strData });
                return encrypted.ToString();
            }
            else
            {
                // Mirrors the script's Encrypt: count, then encryption certificate 0, then
                // CertEncryptBigStr with the certificate first and the data second.
                var certCount = g_clsXJCA.GetType().InvokeMember("GetCryptCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
                var certData = g_clsXJCA.GetType().InvokeMember("GetCryptCertData", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
                var encrypted = b_clsXJCA.GetType().InvokeMember("CertEncryptBigStr", BindingFlags.InvokeMethod, null, b_clsXJCA, new object[] { certData.ToString(), strData });
                return encrypted.ToString();
            }

        }
        /// <summary>
        /// 解密得到对称密钥
        /// </summary>
        /// <param name="strData">加密的数据</param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {
            // Decryption passes the encryption certificate text, not a key handle, to
            // CertDecryptBigStr, mirroring the script's Decrypt.
            var certCount = g_clsXJCA.GetType().InvokeMember("GetCryptCertCount", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { "" });
            var certData = g_clsXJCA.GetType().InvokeMember("GetCryptCertData", BindingFlags.InvokeMethod, null, g_clsXJCA, new object[] { 0 });
            var decrypted = b_clsXJCA.GetType().InvokeMember("CertDecryptBigStr", BindingFlags.InvokeMethod, null, b_clsXJCA, new object[] { certData.ToString(), strData });
            return decrypted.ToString();

        }

        /// <summary>
        /// 输出客户端的js脚本
        /// </summary>
        /// <returns></returns>
        public override System.Text.StringBuilder EpClientJS()
        {
            // Builds script that overrides EpCaObj.prototype methods. $$ and ThrowEx must already
            // exist on the page, and the controls must carry the ids that EpClientObj writes.
            // UseCustomLayOut picks a variant that only returns values or one that also copies
            // each value into page fields.
            System.Text.StringBuilder BuilderJS = new System.Text.StringBuilder();

            if (UseCustomLayOut)
            {

                // InitClientCert returns true without touching any control.
                BuilderJS.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");

                // Each getter wraps the count-then-read sequence in try/catch. Any failure becomes
                // a ThrowEx message asking the user to check the key.
                BuilderJS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('signx').GetSignCertCount('');return $$('signx').GetSignCertSerialNO(0); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('signx').GetSignCertCount('');return $$('signx').GetSignCertCompanyName(0);}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('signx').GetSignCertCount('');return $$('signx').GetSignCertData(0);}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.EncCert = function(){try{ $$('signx').GetCryptCertCount('');return $$('signx').GetCryptCertData(0); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                // DeviceNum and QianZhangInfo use the PdfInterface element, which has no matching
                // field among the three desktop controls.
                BuilderJS.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('PdfInterface').GetKeyID();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {return '';}");
                
                // Sends a fixed XML request naming the GetKeySealInfo operation through
                // ExecuteExtent and returns the control's reply unchanged.
                BuilderJS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('PdfInterface').ExecuteExtent('<ERoot><EFunction><Head><OperName pin=\"1234\">GetKeySealInfo</OperName></Head></EFunction></ERoot>');}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                
                // Unit characters become separators: 年 and 月 turn into '-', 日 into a space, 时 and
                // 分 into ':', and 秒 is removed. A string pattern in replace changes only its first
                // occurrence.
                BuilderJS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('signx').GetCryptCertCount('');return $$('signx').GetCryptCertNotAfter(0).replace('年', '-').replace('月', '-').replace('日', ' ').replace('时', ':').replace('分', ':').replace('秒', ''); }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                BuilderJS.AppendLine("EpCaObj.prototype.SignData = function(OrgData){try{$$('signx').GetSignCertCount('');var sCert=$$('signx').GetSignCertData(0);return $$('Ocx4ZALDERA').SignStr(sCert,OrgData); }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                BuilderJS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('Ocx4ZALDERA').VerifySignedStr(SingCerInfo,OrgData,SinInfo)}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // The file is hashed by the iWebOA element, and only the hash is signed.
                // VerifyFile hashes the same way, so both must run against the same file contents.
                BuilderJS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{$$('signx').GetSignCertCount('');var sCert=$$('signx').GetSignCertData(0);var hashValue=$$('iWebOA').HashFile(FilePath);return $$('Ocx4ZALDERA').SignStr(sCert,hashValue)}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                BuilderJS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('Ocx4ZALDERA').VerifySignedStr(SingCerInfo,hashvalue,SignInfo) }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Encrypt and Decrypt both take encryption certificate 0 from signx and hand it to
                // the Cert element. Decrypt's error text appends ex.description.
                BuilderJS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('signx').GetCryptCertCount('');var sCert=$$('signx').GetCryptCertData(0);return $$('Cert').CertEncryptBigStr(sCert,OrgData); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('signx').GetCryptCertCount('');var sCert=$$('signx').GetCryptCertData(0);return $$('Cert').CertDecryptBigStr(sCert,JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
                // Bfjg returns the same fixed DN as GetCertDN, and CheckPin returns 1 for any pwd.
                BuilderJS.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = XJCA OU = XJCA O = XJCA L = 新疆 S = 新疆 C = CN';}");
                BuilderJS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { return 1; }");

            }
            else
            {
                // The default variant makes the same control calls as the custom one. Each getter
                // also writes its result into the element whose id is the literal "[PID]" followed
                // by a suffix such as SN, CN or PublicKey.
                BuilderJS.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");

                // The field assignment sits inside the try, so a missing field is reported with
                // the same key message as a control failure.
                BuilderJS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('signx').GetSignCertCount('');var rtn= $$('signx').GetSignCertSerialNO(0);$$('[PID]SN').value=rtn;return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('signx').GetSignCertCount('');var rtn1= $$('signx').GetSignCertCompanyName(0);$$('[PID]CN').value=rtn1; return rtn1}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('signx').GetSignCertCount('');var rtn2 = $$('signx').GetSignCertData(0); $$('[PID]PublicKey').value=rtn2; return rtn2;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.EncCert = function(){try{ $$('signx').GetCryptCertCount('');var rtn3 = $$('signx').GetCryptCertData(0); $$('[PID]EPublicKey').value=rtn3; return rtn3;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                BuilderJS.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn4 = $$('PdfInterface').GetKeyID();$$('[PID]DeviceNum').value=rtn4; return rtn4;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // Writes an empty string to [PID]CK outside any try, so a failure there surfaces
                // as a raw script error.
                BuilderJS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {var rtn5 = '';$$('[PID]CK').value=rtn5; return rtn5;}");
                
                BuilderJS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn6= $$('PdfInterface').ExecuteExtent('<ERoot><EFunction><Head><OperName pin=\"1234\">GetKeySealInfo</OperName></Head></EFunction></ERoot>');$$('[PID]QZ').value=rtn6; return rtn6;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                
                BuilderJS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('signx').GetCryptCertCount('');var rtn7 = $$('signx').GetCryptCertNotAfter(0).replace('年', '-').replace('月', '-').replace('日', ' ').replace('时', ':').replace('分', ':').replace('秒', '');$$('[PID]YXQ').value=rtn7; return rtn7; }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                BuilderJS.AppendLine("EpCaObj.prototype.SignData = function(OrgData){try{$$('signx').GetSignCertCount('');var sCert=$$('signx').GetSignCertData(0);var rtn8 = $$('Ocx4ZALDERA').SignStr(sCert,OrgData);$$('[PID]DS').value=rtn8; return rtn8; }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                // VerifyData through Decrypt match the custom variant exactly and write no page
                // fields.
                BuilderJS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('Ocx4ZALDERA').VerifySignedStr(SingCerInfo,OrgData,SinInfo)}catch(ex){ThrowEx('数据验签出现异常!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{$$('signx').GetSignCertCount('');var sCert=$$('signx').GetSignCertData(0);var hashValue=$$('iWebOA').HashFile(FilePath);return $$('Ocx4ZALDERA').SignStr(sCert,hashValue)}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                BuilderJS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('Ocx4ZALDERA').VerifySignedStr(SingCerInfo,hashvalue,SignInfo) }catch(ex){ThrowEx('文件验签出现异常!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('signx').GetCryptCertCount('');var sCert=$$('signx').GetCryptCertData(0);return $$('Cert').CertEncryptBigStr(sCert,OrgData); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                BuilderJS.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('signx').GetCryptCertCount('');var sCert=$$('signx').GetCryptCertData(0);return $$('Cert').CertDecryptBigStr(sCert,JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
                BuilderJS.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = XJCA OU = XJCA O = XJCA L = 新疆 S = 新疆 C = CN';}");
                BuilderJS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { return 1; }");
            }
            return BuilderJS;
        }
        /// <summary>
        /// 输出客户端的对象
        /// </summary>
        /// <returns></returns>
        public override System.Text.StringBuilder EpClientObj()
        {
            // Emits four zero-size object tags whose ids signx, Ocx4ZALDERA, PdfInterface and Cert
            // are the names the generated script looks up with $$.
            System.Text.StringBuilder BuilderObj = new System.Text.StringBuilder();
            BuilderObj.AppendLine("<object classid='clsid:0D4854E9-F3A5-4486-9295-CC2252F6908B' width='0' height='0' id='signx' ></object>");
            BuilderObj.AppendLine("<object classid='clsid:5057D4B8-177B-4A56-812A-07995515F873' height='0' width='0' id='Ocx4ZALDERA'  ></object>");
            BuilderObj.AppendLine("<object classid='clsid:1C523F10-45AE-41D5-A700-5D28C17DB775' height='0' width='0' id='PdfInterface'  ></object>");
            BuilderObj.AppendLine("<object classid='clsid:A9F70754-101F-4D3A-ABD8-F2DF3710F68E' height='0' width='0' id='Cert'  ></object>");
            return BuilderObj;
        }
        /// <summary>
        /// 获取客户端的插件名称
        /// </summary>
        /// <returns></returns>
        public override string EpClientAxdName()
        {
            // Returns an empty string as the client plugin name.
            return "";
        }
        /// <summary>
        /// 获取证书的类型
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            // Returns the fixed type code "2" for every call.
            return "2";
        }
        /// <summary>
        /// 输出客户端WEB服务
        /// </summary>
        /// <returns></returns>
        public override System.Text.StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so this path adds no script.
            System.Text.StringBuilder BuilderJS = new System.Text.StringBuilder();

            return BuilderJS;
        }
        //获取CA服务器证书
        public override string GetServerCer()
        {
            // Returns an empty string regardless of state.
            return "";
        }
        //服务器数据验签
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            // Returns an empty string for any inputs, and never "1" or "0" as DataVerify does.
            return "";
        }
        //服务器数据签名
        public override string SignDataOnServer(string strData, short nDigest)
        {
            // Returns an empty string for any data and digest.
            return "";
        }
        //取不重复随机文件名
        public override string GetRandomData(int length)
        {
            // Returns an empty string for any length.
            return "";
        }
    }
}

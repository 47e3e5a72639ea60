/*
 * Wraps a COM signing component, created from a fixed CLSID and driven through late-bound
 * reflection calls, behind the CommonCA interface. CAInit must run first to create the component;
 * CertInit or the export methods then fill the cached signing and exchange certificate strings,
 * which the certificate-info getters read. Every signing, encryption and decryption entry point
 * calls get_cert_id, so they all work on one remembered key container. EpClientJS and EpClientObj
 * emit the browser-side counterpart: object tags with ids CAIS, pObj and pExt, plus script that
 * makes the same COM calls under the same container-selection rule.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Configuration;
namespace NorvoBex.ZALNOTIA
{
    /// <summary>
    /// CA控件实现
    /// </summary>
    class ZALNOTIAImp : CommonCA
    {
        /// <summary>
        /// The COM instance created in CAInit and dropped by CAClose; every method reaches it
        /// through Type.InvokeMember, so method names and argument order are checked only at run
        /// time.
        /// </summary>
        private object CAIS = null;
        /// <summary>
        /// Signing certificate text exported for cur_cert_id; CertInit or GetCertConext must run
        /// before GetCertSN, GetCertUnitName, GetCertValidDate or GetCertDN, since those query this
        /// cached value rather than exporting again.
        /// </summary>
        private string Signcer = "";
        /// <summary>
        /// Exchange certificate text for cur_cert_id, refreshed by CertInit, GetCertEncrypt and
        /// GetEncryptSK before it is used.
        /// </summary>
        private string Encer = "";
        /// <summary>
        /// Container name chosen by get_cert_id; it lives as long as this instance, so successive
        /// calls stay on one container while the device still lists it.
        /// </summary>
        private string cur_cert_id = "";
        private string[] ProgIDS = { "", "" };
        public ZALNOTIAImp()
        {
        }

        public override string[] GetProgID()
        {
            // Hands back the field array itself, not a copy.
            return ProgIDS;
        }
        public override int CAInit(int CAType)
        {
            try
            {
                // Resolves the registered COM class by CLSID; this is the same CLSID as the CAIS
                // object tag written by EpClientObj, so server and page use one component.
                Type CAISType = Type.GetTypeFromCLSID(new Guid("A252C809-ACF9-4391-96D7-2C2195FDA660"));
                CAIS = Activator.CreateInstance(CAISType);
                return 1;
            }
            catch (Exception ex)
            {
                // Any failure to resolve or create the component is shown in a message box and
                // reported as 0 rather than thrown.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Every signing, encryption and decryption entry point calls this first. The container
        /// already chosen is kept while it is still listed.
        /// </summary>
        public void get_cert_id()
        {
            // The list is read as entries of the form name||container, each ending in &&&. The
            // loop keeps cur_cert_id when its container is still listed; otherwise the first
            // container is picked. With "n1||c1&&&n2||c2&&&" and cur_cert_id empty it picks c1,
            // and later calls keep c1.
            object usrlst = CAIS.GetType().InvokeMember("SOF_GetUserList", BindingFlags.InvokeMethod, null, CAIS, null);
            string first = "";
            int i;
            string left;
            string right;
            // If the list is empty, cur_cert_id stays as it was.
            while (usrlst.ToString() != "")
            {
                // The next entry runs up to the first &&&; right keeps what follows, so each pass
                // consumes one entry.
                i = usrlst.ToString().IndexOf("&&&");
                left = usrlst.ToString().Substring(0, i);
                right = usrlst.ToString().Substring(i + 3, usrlst.ToString().Length - (i + 3));
                // Inside an entry the name precedes || and the container follows it; only the
                // container is used.
                int j = left.IndexOf("||");
                string name = left.Substring(0, j);
                string container = left.Substring(j + 2, left.Length - (j + 2));
                if (first == "")
                    first = container;
                if (cur_cert_id == container)
                {
                    break;
                }
                // Replaces the COM return value with the remaining plain string, so the loop
                // condition and the next pass work on the shortened list.
                usrlst = right;
            }
            // The loop only empties usrlst when no entry matched; a break leaves it non-empty,
            // which is what stops the fallback to the first container.
            if (usrlst.ToString() == "" && first != "")
                cur_cert_id = first;
        }
        public override void CAClose()
        {
            // After this every method that touches CAIS needs CAInit again.
            CAIS = null;
        }

        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            // Chooses the container first so both exports below use the same one.
            get_cert_id();
            // Caches both certificates for later getters; the result is 1 whenever neither call
            // throws.
            Signcer = CAIS.GetType().InvokeMember("SOF_ExportUserCert", BindingFlags.InvokeMethod, null, CAIS, new object[] { cur_cert_id }).ToString();
            Encer =CAIS.GetType().InvokeMember("SOF_ExportExChangeUserCert", BindingFlags.InvokeMethod, null, CAIS, new object[] { cur_cert_id }).ToString();
            return 1;
        }

        public override string GetCertSN()
        {
            object ret;
            // Asks SOF_GetCertInfo for item 2 of the cached signing certificate and returns its
            // text as is.
            ret = CAIS.GetType().InvokeMember("SOF_GetCertInfo", BindingFlags.InvokeMethod, null, CAIS, new object[] { Signcer, 2 });
            return ret.ToString();
        }

        public override string GetCertUnitName()
        {
            object ret;
            // Same query as GetCertSN with item 17.
            ret = CAIS.GetType().InvokeMember("SOF_GetCertInfo", BindingFlags.InvokeMethod, null, CAIS, new object[] { Signcer, 17 });
            return ret.ToString();
        }

        public override string GetCertValidDate()
        {
            object ret;
            string year, month, date;
            // Item 12 is read as a compact digit string and sliced by position: characters 0 to 3,
            // 4 to 5 and 6 to 7. For input YYYYMMDD... the result is YYYY-MM-DD; anything after
            // the eighth character is dropped.
            ret = CAIS.GetType().InvokeMember("SOF_GetCertInfo", BindingFlags.InvokeMethod, null, CAIS, new object[] { Signcer, 12 });
            year = ret.ToString().Substring(0,4);
            month = ret.ToString().Substring(4, 2);
            date = ret.ToString().Substring(6, 2);
            return year + "-" + month + "-" + date;
        }

        public override string GetCertDN(string WhichDN)
        {
            object ret;
           // Queries item 34 of the signing certificate, the same item the page script's Bfjg
           // reads.
           ret= CAIS.GetType().InvokeMember("SOF_GetCertInfo", BindingFlags.InvokeMethod, null, CAIS, new object[] { Signcer, 34 });
           return ret.ToString();
        }

        public override string GetCertConext()
        {
            // Unlike CertInit, this refreshes only the signing certificate; Encer keeps its
            // previous value.
            get_cert_id();
            Signcer = CAIS.GetType().InvokeMember("SOF_ExportUserCert", BindingFlags.InvokeMethod, null, CAIS, new object[] { cur_cert_id }).ToString();
            return Signcer;
        }

        public override string SignData(string strData, short nDigest)
        {
            object ret;
            // Signing is addressed by container name, not by certificate text, so the device key
            // of cur_cert_id does the signing.
            get_cert_id();
            ret = CAIS.GetType().InvokeMember("SOF_SignData", BindingFlags.InvokeMethod, null, CAIS,
                new object[] { cur_cert_id, strData });
            return ret.ToString();
        }

        public override string DataVerify(string strOrgData, string strCer, string StrDs,
            short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                object ret;
                // The component takes certificate, original data, then signature, which differs
                // from this method's own parameter order.
                ret = CAIS.GetType().InvokeMember("SOF_VerifySignedData", BindingFlags.InvokeMethod, null, CAIS,
                    new object[] { strCer, strOrgData, StrDs });
                // The COM result is coerced to bool and mapped to "1" or "0"; any exception,
                // including a failed coercion, also yields "0".
                if (Convert.ToBoolean(ret))
                    return "1";
                else
                    return "0";
            }
            catch
            {
                return "0";
            }
        }

        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            // The verification endpoint comes from the CAVerifyURL application setting.
            string url = ConfigurationManager.AppSettings["CAVerifyURL"];
            sm2_test.ClientEncrypt myCE = new sm2_test.ClientEncrypt();
            // Calls must run in this order: the request is built from "2" and the three values,
            // posted, and only then is the reply read back.
            myCE.DataContractJsonSerializer("2", OrgDate, Cer, Ds);
            myCE.PostData(url);
            string str = myCE.DataContractJsonDeserializer();
            // A missing, empty or "1" reply maps to "0"; any other reply maps to "1".
            if (string.IsNullOrEmpty(str) || str == "1")
                return "0";
            else
                return "1";

        }
        public override string GetCertEncrypt()
        {
            get_cert_id();
             // Refreshes the cached exchange certificate and returns it, so later encryption
             // without a file path uses the same value.
             Encer =CAIS.GetType().InvokeMember("SOF_ExportExChangeUserCert", BindingFlags.InvokeMethod, null, CAIS, new object[] { cur_cert_id }).ToString();
             return Encer;
        }

        public override string GetEncryptSK(string strData, string strCertPath)
        {
            object ret;
            get_cert_id();
            // Encer is refreshed even when a certificate file is supplied, so the cache always
            // reflects the current container.
            Encer = CAIS.GetType().InvokeMember("SOF_ExportExChangeUserCert", BindingFlags.InvokeMethod, null, CAIS, new object[] { cur_cert_id }).ToString();
            // A readable file at strCertPath takes precedence over the device's own exchange
            // certificate.
            if (System.IO.File.Exists(strCertPath))
            {
                string sCert;
                sCert = System.IO.File.ReadAllText(strCertPath);
                // Strips the PEM armor lines and all line breaks, leaving one continuous base64
                // body, the same form the component's export calls return.
                sCert = sCert.Replace("-----BEGIN CERTIFICATE-----", "");
                sCert = sCert.Replace("-----END CERTIFICATE-----", "");
                sCert = sCert.Replace("\r", "");
                sCert = sCert.Replace("\n", "");

                ret = CAIS.GetType().InvokeMember("SOF_EncryptData", BindingFlags.InvokeMethod, null, CAIS,
                        new object[] { sCert, strData });
                return ret.ToString();
            }
            else
            {
                // Without a file, data is encrypted to the current container's own exchange
                // certificate, so GetDecryptSK on the same container can reverse it.
                ret = CAIS.GetType().InvokeMember("SOF_EncryptData", BindingFlags.InvokeMethod, null, CAIS,
                    new object[] { Encer, strData });
                return ret.ToString();
            }
        }

        public override string GetDecryptSK(string strData)
        {
            // Decryption is addressed by container name, so the private key of the container
            // chosen here must match the certificate used to encrypt.
            get_cert_id();
            object ret;
            ret = CAIS.GetType().InvokeMember("SOF_DecryptData", BindingFlags.InvokeMethod, null, CAIS,
                new object[] { cur_cert_id, strData });
            return ret.ToString();
        }
        // 客户端证书文件JS
        public override StringBuilder EpClientJS()
        {
            // The two branches emit the same functions; the non-custom branch also writes each
            // result into page elements whose ids begin with the literal [PID], while the
            // custom-layout branch only returns the values.
            StringBuilder sbd = new StringBuilder();
            if (UseCustomLayOut)
            {
                // Script-level globals mirror the C# fields and persist for the page's lifetime.
                sbd.AppendLine("var Signcer ='';var Encer='';var cur_cert_id = '';");
                // The script get_cert_id repeats the C# selection rule, so page calls keep one
                // container in the same way the server-side calls do.
                sbd.AppendLine("function get_cert_id(){ var usrlst = $$('CAIS').SOF_GetUserList(); var first = ''; while (usrlst != '') { var i = usrlst.indexOf('&&&'); var left = usrlst.substring(0, i);var right = usrlst.substring(i + 3, usrlst.length);var j = left.indexOf('||');var name = left.substring(0, j);var container = left.substring(j + 2, left.length);if (first == '') first = container;if (cur_cert_id == container) {break;} usrlst = right;} if (usrlst == '' && first != '') cur_cert_id = first;};");
                // Exports both certificates once so the getters below can reuse the cached
                // strings.
                sbd.AppendLine("EpCaObj.prototype.InitClientCert = function () { get_cert_id();Signcer = $$('CAIS').SOF_ExportUserCert(cur_cert_id); Encer =$$('CAIS').SOF_ExportExChangeUserCert(cur_cert_id); return true;}");
                sbd.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ return $$('CAIS').SOF_GetCertInfo(Signcer, 2);}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ return $$('CAIS').SOF_GetCertInfo(Signcer, 17)}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                // Falls back to exporting only when the cache is empty, so a missing
                // InitClientCert call still yields a certificate.
                sbd.AppendLine("EpCaObj.prototype.SignCert = function () {try{ if(Signcer=='') return $$('CAIS').SOF_ExportUserCert(cur_cert_id); else return Signcer;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.EncCert = function () {try{ if(Encer=='') return $$('CAIS').SOF_ExportExChangeUserCert(cur_cert_id); else return Encer;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('pExt').WebGetKeySn();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ return ReadSealInfo(-1);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // Slices the date string exactly as GetCertValidDate does, giving the same
                // YYYY-MM-DD form on both sides.
                sbd.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var vardate = $$('CAIS').SOF_GetCertInfo(Signcer, 12);var year = vardate.substring(0,4);var month = vardate.substring(4,6);var date =vardate.substring(6,8);return year+'-'+month+'-'+date;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ get_cert_id();return $$('CAIS').SOF_SignData(cur_cert_id, OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('CAIS').SOF_VerifySignedData(SingCerInfo, OrgData, SinInfo);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // Signs the hash returned by HashFile rather than the file contents, so VerifyFile
                // must hash the same file again before verifying.
                sbd.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{  get_cert_id(); var hashValue = $$('iWebOA').HashFile(FilePath);return $$('CAIS').SOF_SignData(cur_cert_id, hashValue);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashValue = $$('iWebOA').HashFile(FilePath);return $$('CAIS').SOF_VerifySignedData(SingCerInfo, hashValue, SignInfo); }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sbd.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ get_cert_id(); Encer =$$('CAIS').SOF_ExportExChangeUserCert(cur_cert_id); return $$('CAIS').SOF_EncryptData(Encer, OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // An empty decryption result is treated as failure: the user is alerted and an
                // empty string returned instead of throwing.
                sbd.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ get_cert_id(); var rtn = $$('CAIS').SOF_DecryptData(cur_cert_id, JiaMiData); if(rtn=='') {alert('解密失败！'); return '';}else return rtn;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sbd.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('CAIS').SOF_GetCertInfo(Signcer, 34);}");


                // 操作签章函数
                sbd.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
                // Maps the component's login result to 1 only when it is strictly true; any other
                // value gives 0.
                sbd.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { get_cert_id(); var rtn = $$('CAIS').SOF_Login(cur_cert_id, pwd); if(rtn== true) return 1; else return 0; }");
            }
            else
            {
                sbd.AppendLine("var Signcer ='';var Encer='';var cur_cert_id = '';");
                sbd.AppendLine("function get_cert_id(){ var usrlst = $$('CAIS').SOF_GetUserList(); var first = ''; while (usrlst != '') { var i = usrlst.indexOf('&&&'); var left = usrlst.substring(0, i);var right = usrlst.substring(i + 3, usrlst.length);var j = left.indexOf('||');var name = left.substring(0, j);var container = left.substring(j + 2, left.length);if (first == '') first = container;if (cur_cert_id == container) {break;} usrlst = right;} if (usrlst == '' && first != '') cur_cert_id = first;};");
                sbd.AppendLine("EpCaObj.prototype.InitClientCert = function () { get_cert_id();Signcer = $$('CAIS').SOF_ExportUserCert(cur_cert_id); Encer =$$('CAIS').SOF_ExportExChangeUserCert(cur_cert_id); return true;}");
                // Each getter in this branch stores its result in the matching [PID] element
                // before returning it, so a form post carries the values.
                sbd.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var rtn = $$('CAIS').SOF_GetCertInfo(Signcer, 2);$$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var rtn = $$('CAIS').SOF_GetCertInfo(Signcer, 17);$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var rtn ='';if(Signcer=='') rtn = $$('CAIS').SOF_ExportUserCert(cur_cert_id); else rtn = Signcer;$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var rtn ='';if(Encer=='') rtn =  $$('CAIS').SOF_ExportExChangeUserCert(cur_cert_id); else rtn = Encer; $$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn = $$('pExt').WebGetKeySn();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('[PID]CK').value='';return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ var rtn = ReadSealInfo(-1);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var vardate = $$('CAIS').SOF_GetCertInfo(Signcer, 12);var year = vardate.substring(0,4);var month = vardate.substring(4,6);var date =vardate.substring(6,8);var rtn= year+'-'+month+'-'+date;$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Both the original data and its signature are stored in page fields, so the
                // server receives the pair it needs to verify.
                sbd.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ get_cert_id();$$('[PID]OrgData').value=OrgData;var rtn = $$('CAIS').SOF_SignData(cur_cert_id, OrgData);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('CAIS').SOF_VerifySignedData(SingCerInfo, OrgData, SinInfo);}catch(ex){ThrowEx('数据验签出现异常!');}}");

                sbd.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ get_cert_id();var hashValue = $$('iWebOA').HashFile(FilePath);return $$('CAIS').SOF_SignData(cur_cert_id, hashValue);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashValue = $$('iWebOA').HashFile(FilePath);return $$('CAIS').SOF_VerifySignedData(SingCerInfo, hashValue, SignInfo); }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sbd.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ get_cert_id(); Encer =$$('CAIS').SOF_ExportExChangeUserCert(cur_cert_id);return $$('CAIS').SOF_EncryptData(Encer, OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sbd.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ get_cert_id(); var rtn = $$('CAIS').SOF_DecryptData(cur_cert_id, JiaMiData); if(rtn=='') {alert('解密失败！'); return '';}else return rtn;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sbd.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('CAIS').SOF_GetCertInfo(Signcer, 34);}");


                // 操作签章函数
                sbd.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
                sbd.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { get_cert_id(); var rtn = $$('CAIS').SOF_Login(cur_cert_id, pwd); if(rtn== true) return 1; else return 0; }");
            }
            return sbd;
        }

        public override StringBuilder EpClientObj()
        {
            StringBuilder sbd = new StringBuilder();
            // 跟证书相关的Object
            sbd.AppendLine("<object classid='clsid:A252C809-ACF9-4391-96D7-2C2195FDA660' width='0' height='0' id='CAIS' ></object>");
            sbd.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1E' width='0' height='0' id='pObj' ></object>");
            sbd.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E03' width='0' height='0' id='pExt'></object>");
            return sbd;
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// 获取证书类型
        /// </summary>
        /// <returns>0未用签名+加密证书|1仅有用来签名的证书|2既有签名证书也有加密证书</returns>
        public override string ZhengShuType()
        {
            // Reports both certificate kinds, matching CertInit, which exports a signing and an
            // exchange certificate.
            return "2";
        }
        /// <summary>
        /// 插件固定的产生的JS---一定不能修改函数名称
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // A new empty builder is returned on every call, so anything a caller appends does not
            // carry over.
            return new StringBuilder();
        }
        #region 服务器端验证签名相关功能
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
        #endregion
    }
}

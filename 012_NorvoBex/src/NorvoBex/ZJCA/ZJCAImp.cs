/*
 * Wraps a set of COM components, created from fixed class IDs, to implement the CommonCA contract
 * for a hardware key that holds a signing certificate and an encryption certificate. CAInit must
 * run first: it creates the five COM objects kept in fields, and the other server-side methods
 * reach them through late-bound reflection calls, so calling them before CAInit or after CAClose
 * ends in a null reference. Certificate lookups go through GetCert, which searches the first
 * device's token for a certificate whose usage label matches. The getters, signing, enveloping and
 * decryption all build on that lookup. EpClientObj and EpClientJS emit the HTML object tags and
 * browser script that repeat the same calls on the client, with tag ids matching the names the
 * script looks up. DataVerifyOnServer instead loads an interop assembly from disk and verifies
 * through it.
 */
using System;
using System.Text;

namespace NorvoBex.ZJCA
{
    /// <summary>
    /// Each CommonCA override either drives the COM objects held in the fields below or returns a
    /// fixed value; several overrides return an empty string or an empty builder and do nothing
    /// else.
    /// </summary>
    class ZJCAImp : CommonCA
    {
        public ZJCAImp()
        {
        }

        /// <summary>
        /// Returns the ProgIDS array itself rather than a copy, so a caller that changes an element
        /// changes what later calls see.
        /// </summary>
        public override string[] GetProgID()
        {
            return ProgIDS;
        }


        /// <summary>
        /// Device collection object; the code reads its Count and takes Item(0).Token to reach
        /// certificates, signing and decryption.
        /// </summary>
        private Object cAobj;
      
        /// <summary>
        /// Signature object that DataVerify loads with a signature string and then asks for the
        /// signer certificate and a verification result; its loaded state stays until the next
        /// FromString call.
        /// </summary>
        private Object Signx;
     
        /// <summary>
        /// Envelope object used by GetEncryptSK; Encrypt fills it and its ToString member yields
        /// the ciphertext text.
        /// </summary>
        private Object EnvelopedData;
     
        /// <summary>
        /// Reusable certificate object that GetEncryptSK loads with the recipient certificate
        /// before handing it to EnvelopedData.Encrypt.
        /// </summary>
        private Object Certificate;
      
        /// <summary>
        /// Seal component whose GetServiceEDate call supplies the expiry date in GetCertValidDate.
        /// </summary>
        private Object ocxTGSeal;

        /// <summary>
        /// Creates the five COM objects in a fixed order and returns 1 on success. If any creation
        /// throws, for example because a class is not registered, the catch returns 0. Objects
        /// created before the failure stay in their fields, and the later fields stay null. The
        /// CAType argument is not read.
        /// </summary>
        public override int CAInit(int CAType)//CA初始化函数
        {
            try
            {
                Type _type =Type.GetTypeFromCLSID(new Guid("C47F0EB9-0571-4E59-A744-1839D452CB74"));
                cAobj = Activator.CreateInstance(_type);

                Type _Signx = Type.GetTypeFromCLSID(new Guid("43C57AE6-C0C0-4ECE-A90F-23449AA5DCC9"));
                Signx = Activator.CreateInstance(_Signx);

                Type _EnvelopedData = Type.GetTypeFromCLSID(new Guid("6D7737BD-F384-4E27-9111-C3EEE730EC6A"));
                EnvelopedData = Activator.CreateInstance(_EnvelopedData);

                Type _Certificate = Type.GetTypeFromCLSID(new Guid("13CFBADE-5408-4D80-B8F0-5F1D85E2C20E"));
                Certificate = Activator.CreateInstance(_Certificate);

                Type _ocxTGSeal =Type.GetTypeFromCLSID(new Guid("773426DD-10F4-4404-A9BF-454AE383A85C"));
                ocxTGSeal = Activator.CreateInstance(_ocxTGSeal);

                return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Only the references are cleared; the COM objects go away when the runtime collects their
        /// wrappers. Until CAInit runs again, every method that touches these fields throws a
        /// NullReferenceException.
        /// </summary>
        public override void CAClose()//CA释放资源
        {
            cAobj = null;
            Signx = null;
            EnvelopedData = null;
            Certificate = null;
            ocxTGSeal = null;
        }

        /// <summary>
        /// 初始化证书
        /// </summary>
        /// <returns> success 1 </returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)//初始化证书
        {
            // Count comes back from COM as an object, so it is converted before the comparisons
            // below; the method demands exactly one device and returns 1 only in that case.
            Object cert = cAobj.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, cAobj, null);
            int total = Convert.ToInt32(cert);
            if (total == 0)
            {
                // No device found: the message asks the user to check that the key is plugged in.
                throw new Exception("请检查您的锁是否插好！");
            }
            if (total > 1)
            {
                // More than one device: the message says several keys are inserted, because the
                // rest of the class only ever uses the device at index 0.
                throw new Exception("您插入了多把锁！");
            }

            return 1;

        }

        /// <summary>
        /// 根据用途获取证书信息
        /// </summary>
        /// <param name="usage">证书用途</param>
        /// <returns></returns>
        public Object GetCert(string usage)
        {
            // Index 0 is used without checking Count, so with no device the Item call fails, and
            // with several devices only the first is searched; CertInit is the step that rejects
            // both cases. The whole lookup is repeated on every call, so nothing is cached between
            // calls.
            Object cert = cAobj.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, cAobj, new object[] { 0 });
            Object cers = cert.GetType().InvokeMember("Token", System.Reflection.BindingFlags.GetProperty, null, cert, null);
            Object total = cers.GetType().InvokeMember("CertificateCount", System.Reflection.BindingFlags.GetProperty, null, cers, null);
            // Returns the first certificate whose KeyIntendUsage text equals usage exactly, or
            // null when none does. Callers pass "签名" for the signing certificate and "加密" for the
            // encryption certificate, matching the same labels used in the browser script.
            for (int i = 0; i < Convert.ToInt32(total); i++)
            {
                Object cer = cers.GetType().InvokeMember("GetCertificate", System.Reflection.BindingFlags.InvokeMethod, null, cers, new object[] { i });
                Object deparment = cer.GetType().InvokeMember("KeyIntendUsage", System.Reflection.BindingFlags.GetProperty, null, cer, null);
                if (deparment.ToString() == usage)
                {
                    return cer;
                }
            }
            return null;
        }
        /// <summary>
        /// Serial number of the signing certificate as text, or an empty string when the token has
        /// no certificate labelled for signing.
        /// </summary>
        public override string GetCertSN()//获取证书信息
        {
            Object cert = GetCert("签名");
            if (cert != null)
            {
                return cert.GetType().InvokeMember("SerialNumber", System.Reflection.BindingFlags.GetProperty, null, cert, null).ToString();
            }
            return "";


        }
        /// <summary>
        /// Common name of the signing certificate, or an empty string when there is no signing
        /// certificate.
        /// </summary>
        public override string GetCertUnitName()//获取单位名称
        {
            Object cert = GetCert("签名");
            if (cert != null)
            {
                return cert.GetType().InvokeMember("CommonName", System.Reflection.BindingFlags.GetProperty, null, cert, null).ToString();
            }
            return "";


        }
        /// <summary>
        /// The expiry date is not read from the certificate itself. It is the text returned by
        /// ocxTGSeal.GetServiceEDate, called with two fixed strings and the signing certificate's
        /// serial number. An empty string is returned when there is no signing certificate.
        /// </summary>
        public override string GetCertValidDate()//获取证书过期时间
        {
            Object cert = GetCert("签名");
            if (cert != null)
            {
                Object sn = cert.GetType().InvokeMember("SerialNumber", System.Reflection.BindingFlags.GetProperty, null, cert, null).ToString();
                return ocxTGSeal.GetType().InvokeMember("GetServiceEDate", System.Reflection.BindingFlags.InvokeMethod, null, ocxTGSeal, new object[] { "gtinterface", "SEAL_SERVICE_PASSWORD", sn }).ToString();

            }
            return "";

        }

        /// <summary>
        /// Returns the Issuer text of the signing certificate, or an empty string when there is
        /// none.
        /// </summary>
        public override string GetCertDN(string WhichDN)//获取证书的DN值
        {
            Object cert = GetCert("签名");
            if (cert != null)
            {
                return cert.GetType().InvokeMember("Issuer", System.Reflection.BindingFlags.GetProperty, null, cert, null).ToString();
            }
            return "";
        }

        /// <summary>
        /// Calls the certificate's own toString member through COM to get its text form; DataVerify
        /// and the client VerifyData compare signer certificates against text of this kind.
        /// </summary>
        public override string GetCertConext()//获取证书信息
        {
            Object cert = GetCert("签名");
            if (cert != null)
            {
                return cert.GetType().InvokeMember("toString", System.Reflection.BindingFlags.InvokeMethod, null, cert, null).ToString();
            }
            return "";
        }
    
        /// <summary>
        /// The signing certificate is looked up only to test that one exists. The signature itself
        /// is made by the token's Sign method, which gets the data and a fixed 6, the same value
        /// the browser script passes. Without a signing certificate the result is an empty string.
        /// </summary>
        public override string SignData(string strData, Int16 nDigest)//对字符串进行签名
        {
            Object cert = GetCert("签名");
            if (cert != null)
            {
                Object cert_ini = cAobj.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, cAobj, new object[] { 0 });
                Object cers = cert_ini.GetType().InvokeMember("Token", System.Reflection.BindingFlags.GetProperty, null, cert_ini, null);
                Object result = cers.GetType().InvokeMember("Sign", System.Reflection.BindingFlags.InvokeMethod, null, cers, new object[] { strData, 6 });
                // The Sign result is itself a COM object, and its ToString member is invoked to
                // turn it into the signature text returned to the caller.
                return result.GetType().InvokeMember("ToString", System.Reflection.BindingFlags.InvokeMethod, null, result, null).ToString();

            }
            return "";

        }
        /// <summary>
        /// Loads the signature string into the shared Signx object and compares the embedded signer
        /// certificate text with strCer. Verify runs only when the two match. The method returns
        /// "1" for a valid signature and "0" for a mismatch, a failed verification or any
        /// exception.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, Int16 nDigest, string strAddress,
            Int16 intPort, Int16 intSerVerify)//验证字符串签名
        {
            try
            {

                Signx.GetType().InvokeMember("FromString", System.Reflection.BindingFlags.InvokeMethod, null, Signx, new object[] { StrDs });
                Object cert = Signx.GetType().InvokeMember("Certificate", System.Reflection.BindingFlags.GetProperty, null, Signx, null);
                string cert1 = cert.GetType().InvokeMember("toString", System.Reflection.BindingFlags.InvokeMethod, null, cert, null).ToString();
              
                // An ordinal, case-sensitive comparison: a null strCer or any difference in the
                // certificate text, such as whitespace, gives "0" without calling Verify.
                if (cert1.Equals(strCer))
                {
                    Object result = Signx.GetType().InvokeMember("Verify", System.Reflection.BindingFlags.InvokeMethod, null, Signx, new object[] { strOrgData });
                    if (Convert.ToBoolean(result))
                    {
                        return "1";
                    }

                }

                return "0";

            }
            catch
            {
                return "0";
            }
        }
       
        /// <summary>
        /// Text form of the encryption certificate, or an empty string when the token has none.
        /// </summary>
        public override string GetCertEncrypt()//获取加密证书
        {
            Object cert = GetCert("加密");
            if (cert != null)
            {
                return cert.GetType().InvokeMember("toString", System.Reflection.BindingFlags.InvokeMethod, null, cert, null).ToString();
            }
            return "";
        }

        /// <summary>
        /// Makes a digital envelope for strData. The recipient certificate is read from the file at
        /// strCertPath when that file exists, and from the device's encryption certificate
        /// otherwise; File.Exists is false for a null or empty path, so those also take the device
        /// route. Returns an empty string only when there is no file and no encryption certificate.
        /// Exceptions from the COM calls are not caught.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)//加密数字信封
        {
            string enStrData = "";
            if (System.IO.File.Exists(strCertPath))
            {

                // Strips the PEM header and footer so only the base64 body remains. For example,
                // "-----BEGIN CERTIFICATE-----\r\nABC\r\nDEF\r\n-----END CERTIFICATE-----" becomes
                // "ABCDEF" once the two Replace calls below remove the line breaks.
                string strcert = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                // 去掉 exe 中写入的 0D0A 这两个非法字符，不然 bfjg.cer 证书读取会有问题
                strcert = strcert.Replace("\r", "");
                strcert = strcert.Replace("\n", "");
                // 从公钥读取证书
                Certificate.GetType().InvokeMember("FromString", System.Reflection.BindingFlags.InvokeMethod, null, Certificate, new object[] { strcert });
                // The loaded Certificate COM object itself is passed as the recipient, so it must
                // be loaded before this call; both branches reuse the same Certificate and
                // EnvelopedData fields.
                EnvelopedData.GetType().InvokeMember("Encrypt", System.Reflection.BindingFlags.InvokeMethod, null, EnvelopedData, new object[] { strData, Certificate });
                enStrData = EnvelopedData.GetType().InvokeMember("ToString", System.Reflection.BindingFlags.InvokeMethod, null, EnvelopedData, null).ToString();

            }
            else
            {
                Object cer = GetCert("加密");
                if (cer != null)
                {
                    // The certificate text stays typed as object and is passed straight to
                    // FromString, the same way the file branch passes its string.
                    Object strcert = cer.GetType().InvokeMember("toString", System.Reflection.BindingFlags.InvokeMethod, null, cer, null);
                    Certificate.GetType().InvokeMember("FromString", System.Reflection.BindingFlags.InvokeMethod, null, Certificate, new object[] { strcert });
                    EnvelopedData.GetType().InvokeMember("Encrypt", System.Reflection.BindingFlags.InvokeMethod, null, EnvelopedData, new object[] { strData, Certificate });
                    enStrData = EnvelopedData.GetType().InvokeMember("ToString", System.Reflection.BindingFlags.InvokeMethod, null, EnvelopedData, null).ToString();
                }
            }
            return enStrData;   // 密文

        }

        /// <summary>
        /// The encryption certificate is only checked for existence; decryption is done by the
        /// device token's Decrypt method. The method returns an empty string when the token has no
        /// encryption certificate, and COM exceptions propagate.
        /// </summary>
        public override string GetDecryptSK(string strData)//解密
        {
            Object cert = GetCert("加密");
            if (cert != null)
            {
                Object cert_ini = cAobj.GetType().InvokeMember("Item", System.Reflection.BindingFlags.GetProperty, null, cAobj, new object[] { 0 });
                Object cers = cert_ini.GetType().InvokeMember("Token", System.Reflection.BindingFlags.GetProperty, null, cert_ini, null);
                return cers.GetType().InvokeMember("Decrypt", System.Reflection.BindingFlags.InvokeMethod, null, cers, new object[] { strData }).ToString();

            }
            return "";

        }
        /// <summary>
        /// Builds the browser script that defines client-side EpCaObj methods mirroring the server
        /// methods. The script looks objects up with $$ by the ids that EpClientObj gives its
        /// object tags. CAVerifyURL is read before either branch and split on ':'. For example,
        /// "host:8080" puts ip 'host' and port '8080' into QianZhangInfo. The setting must exist
        /// and contain a colon, otherwise Split or urls[1] throws.
        /// </summary>
        public override StringBuilder EpClientJS()//客户端CA插件操作JS
        {
            StringBuilder sb = new StringBuilder();
            string url = System.Configuration.ConfigurationManager.AppSettings["CAVerifyURL"];
            string[] urls = url.Split(':');

            // Both branches define the same set of functions. The HTML branch also writes most
            // results into page fields whose ids begin with the literal text [PID].
            if (UseCustomLayOut)
            {
                #region 自定义盾类型 此时前台参见的ID必须是 ocxTGSeal,cAobj，Signx，EnvelopedData，Certificate这几个ID
                // Client counterpart of CertInit: exactly one device must be present, or ThrowEx
                // is called.
                sb.AppendLine("function Init(){if ($$('cAobj').Count == 0)ThrowEx('证书初始化失败！');if ($$('cAobj').Count > 1)ThrowEx('您插入了多把锁！');" + "}");
                // Client counterpart of GetCert; when nothing matches it falls off the end and
                // returns undefined, which compares equal to null in the callers' checks.
                sb.AppendLine("function GetCert(usage){ var cers=$$('cAobj').Item(0).Token;for(var i=0;i<cers.CertificateCount;i++){var cer=cers.GetCertificate(i);if(cer.KeyIntendUsage==usage){return cer}}}");
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); return cert.SerialNumber;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!' + ex);}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx('');return cert.CommonName;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx('');return cert.toString();}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function(){try{Init();var cert =GetCert('加密');if (cert== null)ThrowEx('');return cert.toString();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{Init(); var cers=$$('cAobj').Item(0).Token;return cers.SN;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); return cert.KeyIdentifier;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // Reads seal information through ocxTGSeal.GetPic, passing the host and port taken
                // from CAVerifyURL together with the signing certificate's serial number.
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); var certSN= cert.SerialNumber;var ip='" + urls[0] + "';var port='" + urls[1] + "';var result=$$('ocxTGSeal').GetPic('gtinterface','SEAL_SERVICE_PASSWORD',ip,port,certSN);return result;}catch(ex){ThrowEx('读取签章信息出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); var certSN= cert.SerialNumber;var result=$$('ocxTGSeal').GetServiceEDate('gtinterface','SEAL_SERVICE_PASSWORD',certSN);return result;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertificateValid = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx('');return cert.ValidUntil;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Uses the object with id Ax, which EpClientObj creates; this call has no
                // server-side counterpart in this class.
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{Init();var cert =GetCert('签名');var cers=$$('cAobj').Item(0).Token;return cers.Sign(OrgData, 6).ToString()}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{var L=$$('Signx');L.FromString(SinInfo);var cert=L.Certificate;if(cert.toString()==SingCerInfo){var re=L.Verify(OrgData);return re}else{return false}}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // Signs a file by hashing it with the object whose id is iWebOA and then signing
                // the hash. That id is not among the tags EpClientObj writes, so the page has to
                // supply that object.
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);Init();var cert =GetCert('签名');var cers=$$('cAobj').Item(0).Token;return cers.Sign(hashvalue, 6).ToString()}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);;var L=$$('Signx');L.FromString(SignInfo);var cert=L.Certificate;if(cert.toString()==SingCerInfo){var re=L.Verify(hashvalue);return re}else{return false}}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{Init();var cert =GetCert('加密');var AY=$$('EnvelopedData');var Q=$$('Certificate');Q.FromString(cert.toString());AY.Encrypt(OrgData,Q);return AY.ToString();}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{Init();var cers=$$('cAobj').Item(0).Token;return cers.Decrypt(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); return cert.Issuer;}catch(ex){ThrowEx('读取信息出现异常，请检查锁是否插好!');}}");
                #endregion
            }
            else
            {

                #region HTML盾类型
                // Same functions as the custom-layout branch, but the getters also store what they
                // return in page fields, so the values can be posted back with the form.
                sb.AppendLine("function Init(){if ($$('cAobj').Count == 0)ThrowEx('证书初始化失败！');if ($$('cAobj').Count > 1)ThrowEx('您插入了多把锁！');" + "}");

                sb.AppendLine("function GetCert(usage){ var cers=$$('cAobj').Item(0).Token;for(var i=0;i<cers.CertificateCount;i++){var cer=cers.GetCertificate(i);if(cer.KeyIntendUsage==usage){return cer}}}");
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // For example, the serial number is both returned and written to the value of the
                // element with id [PID]SN.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); var rtn= cert.SerialNumber;$$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!' + ex);}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx('');var rtn= cert.CommonName;$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx('');var rtn= cert.toString();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function(){try{Init();var cert =GetCert('加密');if (cert== null)ThrowEx('');var rtn= cert.toString();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{Init(); var cers=$$('cAobj').Item(0).Token;var rtn= cers.SN;$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); var rtn= cert.KeyIdentifier;$$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); var certSN= cert.SerialNumber;var ip='" + urls[0] + "';var port='" + urls[1] + "';var rtn=$$('ocxTGSeal').GetPic('gtinterface','SEAL_SERVICE_PASSWORD',ip,port,certSN);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常!');}}");

                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); var certSN= cert.SerialNumber;var rtn=$$('ocxTGSeal').GetServiceEDate('gtinterface','SEAL_SERVICE_PASSWORD',certSN);$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Unlike the neighbouring getters, this one stores nothing in a page field.
                sb.AppendLine("EpCaObj.prototype.CertificateValid = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx('');return cert.ValidUntil;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                // Stores the original data in [PID]OrgData before signing and the signature in
                // [PID]DS, so both values reach the page together.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$('[PID]OrgData').value=OrgData;Init();var cert =GetCert('签名');var cers=$$('cAobj').Item(0).Token;var rtn= cers.Sign(OrgData, 6).ToString();$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{var L=$$('Signx');L.FromString(SinInfo);var cert=L.Certificate;if(cert.toString()==SingCerInfo){var re=L.Verify(OrgData);return re}else{return false}}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);Init();var cert =GetCert('签名');var cers=$$('cAobj').Item(0).Token;return cers.Sign(hashvalue, 6).ToString()}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);;var L=$$('Signx');L.FromString(SignInfo);var cert=L.Certificate;if(cert.toString()==SingCerInfo){var re=L.Verify(hashvalue);return re}else{return false}}catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Loads the encryption certificate text into the Certificate object and envelopes
                // the data with it, matching the device branch of GetEncryptSK.
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{Init();var cert =GetCert('加密');var AY=$$('EnvelopedData');var Q=$$('Certificate');Q.FromString(cert.toString());AY.Encrypt(OrgData,Q);return AY.ToString();}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{Init();var cers=$$('cAobj').Item(0).Token;return cers.Decrypt(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");

                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {try{Init();var cert =GetCert('签名');if (cert== null)ThrowEx(''); return cert.Issuer;}catch(ex){ThrowEx('读取信息出现异常，请检查锁是否插好!');}}");

                #endregion
            }
            return sb;

        }

        /// <summary>
        /// Emits zero-size object tags. Five of them use the same class IDs that CAInit creates,
        /// and each id matches the field name and the name the script looks up. The Ax tag is
        /// created only on the client.
        /// </summary>
        public override StringBuilder EpClientObj()//证书插件安装的OBJECT
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='Ax'  ></object>");//读取签章信息

            sb.AppendLine("<object classid='clsid:773426DD-10F4-4404-A9BF-454AE383A85C' height='0' width='0' id='ocxTGSeal'  ></object>");
            sb.AppendLine("<object classid='clsid:C47F0EB9-0571-4E59-A744-1839D452CB74' height='0' width='0' id='cAobj'  ></object>");
            sb.AppendLine("<object classid='clsid:43C57AE6-C0C0-4ECE-A90F-23449AA5DCC9' height='0' width='0' id='Signx'  ></object>");
            sb.AppendLine("<object classid='clsid:6D7737BD-F384-4E27-9111-C3EEE730EC6A' height='0' width='0' id='EnvelopedData'></object>");
            sb.AppendLine("<object classid='clsid:13CFBADE-5408-4D80-B8F0-5F1D85E2C20E' height='0' width='0' id='Certificate'></object>");
            return sb;
        }
        /// <summary>
        /// No ActiveX control name is supplied for this implementation; the result is always an
        /// empty string.
        /// </summary>
        public override string EpClientAxdName()//获取ActiveX控件名
        {
            return "";
        }

        /// <summary>
        /// Fixed certificate-type code that callers receive for this implementation.
        /// </summary>
        public override string ZhengShuType()//返回证书类型
        {
            return "2";
        }

        /// <summary>
        /// Returns the SignedDataClass type from the interop assembly kept in InteropFolder.
        /// LoadFile needs an absolute path, so InteropFolder must be a full directory path without
        /// a trailing separator.
        /// </summary>
        private  Type GetDynCAType()
        {
            string strCAPath = "";
            strCAPath = InteropFolder;
            System.Reflection.Assembly objTrustAssembly;
            try
            {
                // The interop assembly is loaded from the application's assembly folder by absolute
                // path. A load failure of any kind is reported as a missing file.
                objTrustAssembly = System.Reflection.Assembly.LoadFile(strCAPath + "\\Interop.ZJCAPILib.dll");
            }
            catch
            {
                throw new Exception("CA模块文件[Interop.ZJCAPILib.dll]丢失，请从DllImport获取。");
            }
            // Assembly.GetType returns null instead of throwing when the type is absent, so the
            // explicit check turns that case into an error.
            Type signedDataType = objTrustAssembly.GetType("ZJCAPILib.SignedDataClass");
            if (signedDataType == null)
            {
                throw new Exception("CA模块丢失，请检查。");
            }
            return signedDataType;
        }

        /// <summary>
        /// Verifies on the server with a fresh SignedDataClass instance on each call, so it shares
        /// no state with DataVerify's Signx. The return codes are the reverse of DataVerify: "0"
        /// means the signer certificate text equals Cer and Verify returned true, and "1" means
        /// either check failed. TargetInvocationException and COMException are rethrown with a
        /// message that the component is not installed; other exceptions, such as those from
        /// GetDynCAType, propagate unchanged.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)//服务器上验证签名
        {
            try
            {
                Type signedDataType = GetDynCAType();
                System.Reflection.MethodInfo objFromString = signedDataType.GetMethod("FromString");
                if (objFromString == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }
                object signedData = System.Activator.CreateInstance(signedDataType);
                object[] objFromStringParam = { Ds };
                objFromString.Invoke(signedData, objFromStringParam);
                object signerCert = signedDataType.InvokeMember("Certificate", System.Reflection.BindingFlags.GetProperty, null, signedData, null);
                // A signature without a certificate yields null text, which equals Cer only when
                // Cer is also null.
                string signerCertText = signerCert == null ? null : Convert.ToString(signerCert.GetType().InvokeMember("toString", System.Reflection.BindingFlags.InvokeMethod, null, signerCert, null));
                // string.Equals is ordinal, so any difference in the certificate text returns "1"
                // before Verify is looked up.
                if (!string.Equals(signerCertText, Cer)) return "1";
                System.Reflection.MethodInfo objVerify = signedDataType.GetMethod("Verify");
                if (objVerify == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }

                object[] objVerifyParam = { OrgDate };
                object objVerifyRet;
                objVerifyRet = objVerify.Invoke(signedData, objVerifyParam);
               
                // The unboxing cast throws InvalidCastException if Verify returns something other
                // than a bool, and no catch clause here handles that.
                if (((bool)objVerifyRet)) return "0";
                return "1";
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Reflection wraps exceptions thrown inside FromString or Verify, so the inner
                // exception's message is the one reported.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.InnerException.Message);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // A COMException usually has no inner exception, so its own message is appended in
                // that case.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (e.InnerException != null ? e.InnerException.Message : e.Message));
            }
        }
        /// <summary>
        /// No client script is produced for this variant; callers get an empty builder.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            var SBRtn = new StringBuilder();
            
            return SBRtn;
        }
       
        /// <summary>
        /// No server certificate is provided; the result is always an empty string.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }
        /// <summary>
        /// Nothing is verified here; the method ignores its arguments and returns an empty string.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            
            return "";
        }

        /// <summary>
        /// 对服务器上字符串进行签名
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="nDigest"></param>
        /// <returns></returns>
        public override string SignDataOnServer(string strData, Int16 nDigest)
        {
            
            // No server-side signing is performed; the result is always an empty string.
            return "";
        }
        /// <summary>
        /// 获取随机数
        /// </summary>
        /// <returns></returns>
        public override string GetRandomData(int length)
        {
            // No random data is generated and length is ignored; the result is always an empty
            // string.
            return "";
        }

       /// <summary>
       /// Instance field initialised when the object is constructed, so each ZJCAImp has its own
       /// array, which GetProgID hands out directly.
       /// </summary>
       string[] ProgIDS = {"PlugIn.PDF.1",""};
    }
}

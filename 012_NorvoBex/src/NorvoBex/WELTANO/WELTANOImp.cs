/*
 * Wraps two COM components, created by CLSID and driven only through late-bound reflection calls,
 * to give the CommonCA contract local certificate selection, certificate field reads, PKCS#7
 * signing, signature checks and enveloped encryption and decryption. CAInit creates both objects,
 * and CertInit then asks the helper to select a signing and an encryption certificate and keeps
 * the returned handles in signCert and enCert. Most other methods pass one of those handles back
 * to the helper, so the calls must come in the order CAInit, CertInit, then the rest. EpClientJS
 * emits the same operations as browser script, which runs against the object tags that EpClientObj
 * writes and keeps its own handles in script variables rather than these fields. Error handling
 * differs per method: some show a message box and return 0, some return an empty or failure
 * string, and some let the exception reach the caller.
 */
using System.Windows.Forms;
using System.Text;
using System;
namespace NorvoBex.WELTANO
{
    ///
    /// <summary>
    /// 尚将数安提供的客户端证书签验封装接口实现类
    /// </summary>
    /// 
    internal class WELTANOImp:CommonCA
    {
        /// <summary>
        /// Late-bound instance of the component with the first CLSID, created in CAInit. The
        /// encryption and decryption methods use it for certificate objects, enveloped data, text
        /// encoding and Base64. It is null until CAInit succeeds and again after CAClose.
        /// </summary>
        private object NETUtilObj = null;
        /// <summary>
        /// Late-bound helper with the second CLSID; it selects certificates, reads their fields,
        /// signs and verifies. DataVerifyOnServer creates it on demand when it is null, but the
        /// other methods rely on CAInit having set it, so calling GetType() on it throws
        /// NullReferenceException when it is null.
        /// </summary>
        private object NETCOMNCertAppHelper = null;
        /// <summary>
        /// CertInit passes this filter to SelectMyCert for the signature certificate. Only
        /// certificates flagged as valid, of signature type and issued under one of the four listed
        /// issuer names match. The script globals that EpClientJS emits add a fifth issuer name, so
        /// the page can select a certificate that CertInit here would not.
        /// </summary>
        private string sigfilter = "InValidity='True'&&CertType='Signature'&&(IssuerCN='WELTANO Organization ClassA CA'||IssuerCN='WELTANO ClassB Testing and Evaluation OrganizationCA'||IssuerCN='WELTANO SM2 TEST01 and Evaluation CA01'||IssuerCN='WELTANO ClassB Testing and Evaluation IndividualCA')";
        /// <summary>
        /// Same conditions as sigfilter but for encryption-type certificates. CertInit uses it to
        /// fill enCert, and GetDecryptSK passes it to Select when it picks the decrypting
        /// certificate on the device.
        /// </summary>
        private string encfilter ="InValidity='True'&&CertType='Encrypt'&&(IssuerCN='WELTANO Organization ClassA CA'||IssuerCN='WELTANO ClassB Testing and Evaluation OrganizationCA'||IssuerCN='WELTANO SM2 TEST01 and Evaluation CA01'||IssuerCN='WELTANO ClassB Testing and Evaluation IndividualCA')";

        /// <summary>
        /// Holds whatever SelectMyCert returned for the signing certificate; it is typed object
        /// because the value comes back through reflection. Every reader converts it with
        /// Convert.ToInt32, so CertInit must first have stored a value that converts to an int.
        /// </summary>
        private object signCert = "";
        /// <summary>
        /// Encryption-certificate counterpart of signCert, read by GetCertEncrypt and by the device
        /// branch of GetEncryptSK, again through Convert.ToInt32.
        /// </summary>
        private object enCert="";


        //用于获取网页设备对象句柄的代码
        private string[] ProgIDS = new string[2] { "",""};

        ///
        /// <summary>
        /// 获取web端初始化CA连接的代码
        /// </summary>
        /// <returns>返回需要支持的CA控件标识数组</returns>
        public override string[] GetProgID()
        {
            // Returns the field as it stands, an array of two empty strings; nothing in this class
            // ever fills it.
            return ProgIDS;
        }
        ///
        /// <summary>
        /// CA控件初始化接口
        /// </summary>
        /// <param name="CAType">预留备用</param>
        /// <returns>成功返回 1，失败返回 0</returns>
        public override int CAInit(int CAType)
        {
            //创建组建对象
            try
            {
                // Resolves the COM class registered under this CLSID. EpClientObj emits the same
                // CLSID as the cryptoUtilObj object tag, so server code and page script drive the
                // same component.
                Type type = Type.GetTypeFromCLSID(new Guid("FD4D8357-45B2-4321-B4B9-E722E98549ED"));
                // If the class cannot be created, CreateInstance throws and control jumps to the
                // catch. In that case NETUtilObj keeps its previous value.
                this.NETUtilObj = Activator.CreateInstance(type);
                // Same CLSID as the COMNCertAppHelper object tag written by EpClientObj.
                Type type1 = Type.GetTypeFromCLSID(new Guid("9E2CA004-BB25-478D-B223-3B1F978953DE"));
                // If this second creation fails after the first one succeeded, NETUtilObj stays
                // set while the method still reports 0.
                this.NETCOMNCertAppHelper = Activator.CreateInstance(type1);
                // Returns 1 only when both objects were created; the CAType argument is never
                // read.
                return 1;
            }
            catch (Exception ex)
            {
                // The failure is shown in a modal message box, so this path needs an interactive
                // desktop session before the caller receives 0.
                MessageBox.Show(ex.Message);
                //初始化
                return 0;
            }
        }

        ///
        /// <summary>
        /// CA控件释放接口
        /// </summary>
        /// <returns>无</returns>
        public override void CAClose()
        {
            // Clears both references. Afterwards every method except DataVerifyOnServer needs
            // CAInit again before it can work.
            this.NETUtilObj = null;
            this.NETCOMNCertAppHelper = null;
        }

        ///
        /// <summary>
        /// 初始化CA证书信息
        /// </summary>
        /// <param name="CertType">预留备用</param>
        /// <param name="szSignCert">签名证书</param>
        /// <param name="szEncCert">加密证书</param>
        /// <returns>成功返回 1，失败返回 0</returns>
        public override int CertInit(int CertType,string szSignCert, string szEncCert)
        {

            // CertType, szSignCert and szEncCert are not read. The certificates come from what the
            // helper selects on the machine using the two filters.
            try
            {
                // Both handles are cleared before selection, so when the first SelectMyCert
                // throws, neither field keeps a handle from an earlier CertInit.
                this.signCert = "";
                this.enCert = "";
                // Pairs the first argument 1 with sigfilter, the same pairing that every emitted
                // script uses for the signing certificate. The trailing 1 and 0 are passed
                // unchanged, and the return value is stored without any check.
                this.signCert = this.NETCOMNCertAppHelper.GetType().InvokeMember("SelectMyCert", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { 1, sigfilter, 1, 0 }); ;
                // Pairs 2 with encfilter. If this call throws, signCert keeps the handle set on
                // the line above, enCert stays empty, and the method returns 0.
                this.enCert = this.NETCOMNCertAppHelper.GetType().InvokeMember("SelectMyCert", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { 2, encfilter, 1, 0 });

                // A return of 1 only means that neither SelectMyCert call threw; the stored
                // handles are not validated.
                return 1;
            }
            catch (Exception ex)
            {
                // Any selection failure is shown to the user and then reported as 0.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        ///
        /// <summary>
        /// 获取证书序列号
        /// </summary>
        /// <returns>返回当前保存在PC上的证书的证书序列号</returns>
        public override string GetCertSN()
        {
            // Asks the helper for field selector 2 of the signing certificate, the same selector
            // the page's ClientSignCertSN reads. There is no catch here, so a null helper, a
            // handle that cannot be converted or a null result throws to the caller.
            object re = this.NETCOMNCertAppHelper.GetType().InvokeMember("GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.signCert), 2 });
            return re.ToString();
        }

        ///
        /// <summary>
        /// 获取证书组织机构代码
        /// </summary>
        /// <returns>返回当前保存在PC上的证书的组织机构代码编码</returns>
        public override string GetCertUnitName()
        {
            // Unlike GetCertSN, this method turns any failure, including CAInit or CertInit not
            // having run, into an empty string instead of an exception.
            try
            {
                // Selector 12, which the page's ClientSignCertCN also reads.
                object re = this.NETCOMNCertAppHelper.GetType().InvokeMember("GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.signCert), 12 });
                return re.ToString();
            }
            catch (Exception)
            { return ""; }
        }
        ///
        /// <summary>
        /// 获取证书有效期
        /// </summary>
        /// <returns>返回当前保存在PC上的证书的有效期（yyyy-MM-dd）</returns>
        public override string GetCertValidDate()
        {
            // Selector 6, the field the page's CertYouXiaoQi also reads. A null result throws at
            // the ToString calls below.
            object re = this.NETCOMNCertAppHelper.GetType().InvokeMember("GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.signCert), 6 });
            // Cuts the first eight characters into groups of four, two and two digits and joins
            // them with hyphens, so a value starting with 12345678 becomes 1234-56-78. Characters
            // after the eighth are dropped, and a value shorter than eight characters makes
            // Substring throw ArgumentOutOfRangeException. The page version joins the same groups
            // with ' - ', spaces included.
            string valdate = re.ToString().Substring(0,4);
            valdate += "-";
            valdate += re.ToString().Substring(4, 2);
            valdate += "-";
            valdate += re.ToString().Substring(6, 2);
            return valdate;
        }
        ///
        /// <summary>
        /// 获取证书主题中DN内容
        /// </summary>
        /// <param name="WhichDN">预留备用</param>
        /// <returns>返回当前保存在PC上的证书主题中DN内容</returns>
        public override string GetCertDN(string WhichDN)
        {

            // WhichDN is not read. The result is whatever the helper returns for selector 4, the
            // same selector the page's Bfjg reads.
            object re = this.NETCOMNCertAppHelper.GetType().InvokeMember("GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.signCert), 4 });
            return re.ToString();
        }

        ///
        /// <summary>
        /// 获取签名证书信息
        /// </summary>
        /// <returns>返回用户电脑上签名证书的base64数据编码</returns>
        public override string GetCertConext()
        {
            // Selector 0 is the value the page passes to Decode and CreateCertObject and that
            // GetEncryptSK decodes, so it is certificate content those decoders accept.
            object re = this.NETCOMNCertAppHelper.GetType().InvokeMember("GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.signCert), 0 });
            return re.ToString();
        }
        ///
        /// <summary>
        /// 获取数据签名方法
        /// </summary>
        /// <param name="strData">待签名 base64 编码的数据</param>
        /// <param name="nDigest">预留备用</param>
        /// <returns>返回用户电脑上证书签名的base64编码的数据包</returns>
        public override string SignData(string strData, short nDigest)
        {
            // Three helper calls form a pipeline. StrDecode with 'UTF-8' turns the input text into
            // helper data, SignPKCS7 signs that data with the stored signing handle, and StrEncode
            // with 'Base64' turns the signature back into text. nDigest is not read.
            try
            {
                object oriStr = this.NETCOMNCertAppHelper.GetType().InvokeMember("StrDecode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { "UTF-8", strData });
                // The true flag and the two empty strings match the page's SignData call exactly,
                // so signing here and signing in the browser go through the same helper call.
                object SignResult = this.NETCOMNCertAppHelper.GetType().InvokeMember("SignPKCS7", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.signCert), oriStr, true, "", "" });
                object signedStr = this.NETCOMNCertAppHelper.GetType().InvokeMember("StrEncode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { "Base64", SignResult });
                // A null result from StrEncode throws here and ends in the catch below.
                return signedStr.ToString();
            }
            catch (Exception)
            {
                // Every failure in the three steps, including CAInit or CertInit not having run,
                // shows this one message and returns an empty string, so callers must treat an
                // empty result as failure.
                MessageBox.Show("签名失败，请检查锁是否插好！");
                return "";
            }
        }
        ///
        /// <summary>
        /// 进行本地验证签名
        /// </summary>
        /// <param name="strOrgData">预留备用</param>
        /// <param name="strCer">待验签原始数据 base64 编码的字符串</param>
        /// <param name="StrDs">已签名数据 base64 编码的字符串</param>
        /// <param name="nDigest">预留备用</param>
        /// <param name="strAddress">预留备用</param>
        /// <param name="intPort">预留备用</param>
        /// <param name="intSerVerify">预留备用</param>
        /// <returns>验签成功返回:1;验签失败或过程异常返回0</returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // Only strOrgData, strCer and StrDs reach the helper; the other four parameters are
            // not read. They are passed in the same order as the page's VerifyData(OrgData,
            // SingCerInfo, SinInfo), whatever the parameter names suggest.
            try
            {
                object verifyRtn = this.NETCOMNCertAppHelper.GetType().InvokeMember("DataVerify", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { strOrgData, strCer, StrDs});
                // The helper reports a good signature as "0". This method turns that into "1" and
                // anything else into "0", the opposite of DataVerifyOnServer, which keeps the
                // helper's own codes.
                if (verifyRtn.ToString().Equals("0"))
                    return "1";
                else
                    return "0";
            }
            catch
            {
                // Every exception, including a null helper before CAInit, becomes "0", the same
                // value as a failed check.
                return "0";
            }
        }
        ///
        /// <summary>
        /// 进行本地验证签名
        /// </summary>
        /// <param name="OrgDate">待验签原始数据</param>
        /// <param name="Cer">证书base64数据编码</param>
        /// <param name="Ds">已签名数据 base64 编码的字符串</param>
        /// <returns>验签成功返回:0;验签失败或过程异常返回1</returns>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            // Keeps the helper's own codes: "0" means the signature checked, and "1" means it
            // failed or something threw.
            try
            {
                // Creates only the helper and not NETUtilObj, so this method works without CAInit.
                // The new object stays in the field, and later calls reuse it.
                if (this.NETCOMNCertAppHelper == null)
                {
                    Type type1 = Type.GetTypeFromCLSID(new Guid("9E2CA004-BB25-478D-B223-3B1F978953DE"));
                    this.NETCOMNCertAppHelper = Activator.CreateInstance(type1);
                }

                // No stored handle is involved because the certificate arrives as Cer, so CertInit
                // does not have to run first.
                object verifyRtn = this.NETCOMNCertAppHelper.GetType().InvokeMember("DataVerify", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { OrgDate, Cer, Ds });
                // Any result other than the exact string "0" maps to "1". A null result throws,
                // which also ends as "1".
                if (verifyRtn.ToString().Equals("0"))
                    return "0";
                else
                    return "1";
            }
            catch (Exception)
            {
                // Exceptions give "1", the same value as a failed check.
                return "1";
            }
        }

        ///
        /// <summary>
        /// 获取加密证书信息
        /// </summary>
        /// <returns>返回用户电脑上获取加密证书的base64数据</returns>
        public override string GetCertEncrypt()
        {
            // Reads selector 0 of the encryption handle, the same content the device branch of
            // GetEncryptSK encrypts to. Failures are not caught.
            object re = this.NETCOMNCertAppHelper.GetType().InvokeMember("GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.enCert), 0 });
            return re.ToString();
        }
        ///
        /// <summary>
        /// 进行数据加密
        /// </summary>
        /// <param name="strData">待加密数据源</param>
        /// <param name="strCertPath">加密证书文件路径，文件不存在时使用用户电脑上的加密证书</param>
        /// <returns>返回用加密证书对数据进行用对称密钥（会话）加密后的数据包</returns>

        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // Chooses the recipient certificate. An existing file at strCertPath takes precedence;
            // otherwise the method uses the encryption certificate that CertInit selected.
            // File.Exists returns false for a null or empty path, so those inputs fall back to the
            // device certificate.
            if (System.IO.File.Exists(strCertPath))
            {
                // Strips the PEM armour lines and, below, the line breaks, so only the Base64 body
                // reaches Decode. A file holding the BEGIN line, two Base64 lines and the END line
                // ends up as those two lines joined into one string. Spaces and tabs are left in
                // place.
                string b64EncCert = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                b64EncCert = b64EncCert.Replace("\r", "");
                b64EncCert = b64EncCert.Replace("\n", "");

                // The certificate object comes from NETUtilObj, so this branch needs CAInit even
                // though it uses no device certificate.
                object oCert = this.NETUtilObj.GetType().InvokeMember("CreateCertificateObject", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { });
                oCert.GetType().InvokeMember("Decode", System.Reflection.BindingFlags.InvokeMethod, null, oCert, new object[] { b64EncCert });
                // 65001 is the Windows UTF-8 code page, so strData is encoded as UTF-8 before
                // enveloping. The page's Encrypt does the same, and GetDecryptSK decodes with the
                // same code page.
                object unicodePara = this.NETUtilObj.GetType().InvokeMember("Encode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { strData, 65001 });
                // A new envelope object per call, so no recipient or algorithm setting carries
                // over between calls.
                object objEnv = this.NETUtilObj.GetType().InvokeMember("CreateEnvelopedDataObject", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { });
                // Sets the algorithm before the recipient is added and before Encrypt runs. The
                // same value 3 appears in GetDecryptSK and in both script versions, so envelopes
                // built here and in the page share one setting.
                objEnv.GetType().InvokeMember("EncryptAlgorithm", System.Reflection.BindingFlags.SetProperty, null, objEnv, new object[] { 3 });
                // Adds the single recipient with the same flag 1 that the custom-layout page
                // script passes.
                objEnv.GetType().InvokeMember("AddCert", System.Reflection.BindingFlags.InvokeMethod, null, objEnv, new object[] { oCert, 1 });
                // The envelope is passed through Base64Encode before it is returned, so the caller
                // gets text; GetDecryptSK reverses this with Base64Decode.
                object b64EnvData = objEnv.GetType().InvokeMember("Encrypt", System.Reflection.BindingFlags.InvokeMethod, null, objEnv, new object[] { unicodePara, 1 });
                object b64Encrkey = this.NETUtilObj.GetType().InvokeMember("Base64Encode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { b64EnvData, 1 });
                return b64Encrkey.ToString();
            }
            else
            {
                // Gets the certificate content from selector 0 of the stored encryption handle,
                // the same value GetCertEncrypt returns, so this branch needs both CAInit and
                // CertInit.
                object ss = this.NETCOMNCertAppHelper.GetType().InvokeMember("GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, this.NETCOMNCertAppHelper, new object[] { Convert.ToInt32(this.enCert), 0 });
                object unicodePara = this.NETUtilObj.GetType().InvokeMember("Encode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { strData, 65001 });
                // From here the steps repeat the file branch; only the order differs, with the
                // envelope created before the certificate object. Neither branch catches
                // exceptions.
                object objEnv = this.NETUtilObj.GetType().InvokeMember("CreateEnvelopedDataObject", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { });
                object oCert = this.NETUtilObj.GetType().InvokeMember("CreateCertificateObject", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { });
                // Decodes the helper's certificate content directly, without the PEM cleanup that
                // file input needs.
                oCert.GetType().InvokeMember("Decode", System.Reflection.BindingFlags.InvokeMethod, null, oCert, new object[] { ss });
                objEnv.GetType().InvokeMember("EncryptAlgorithm", System.Reflection.BindingFlags.SetProperty, null, objEnv, new object[] { 3 });
                objEnv.GetType().InvokeMember("AddCert", System.Reflection.BindingFlags.InvokeMethod, null, objEnv, new object[] { oCert, 1 });
                object b64EnvData = objEnv.GetType().InvokeMember("Encrypt", System.Reflection.BindingFlags.InvokeMethod, null, objEnv, new object[] { unicodePara, 1 });
                // Uses the same Base64 wrapping as the file branch, so either result decrypts in
                // the same way.
                object b64Encrkey = this.NETUtilObj.GetType().InvokeMember("Base64Encode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { b64EnvData, 1 });
                return b64Encrkey.ToString();
            }
        }
        ///
        /// <summary>
        /// 进行数据解密
        /// </summary>
        /// <param name="strData">待解密数据</param>
        /// <returns>返回用户电脑上加密证书进行解密后的数据信息</returns>
        public override string GetDecryptSK(string strData)
        {
            // Reverses GetEncryptSK: Base64Decode, then envelope Decrypt, then Decode with code
            // page 65001 back to a string. Select with encfilter picks the decrypting certificate
            // on the device independently of enCert, so this needs CAInit but not CertInit.
            object objEnv = this.NETUtilObj.GetType().InvokeMember("CreateEnvelopedDataObject", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { });
            // Uses the same algorithm value as every envelope built for encryption.
            objEnv.GetType().InvokeMember("EncryptAlgorithm", System.Reflection.BindingFlags.SetProperty, null, objEnv, new object[] { 3 });
            object oCert = this.NETUtilObj.GetType().InvokeMember("CreateCertificateObject", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { });
            // Options text passed to Select; both script versions of Decrypt embed the same text
            // in escaped form.
            string par1 = "{\"UIFlag\":\"default\", \"Type\":\"encrypt\" , \"Method\":\"device\", \"Value\":\"any\"}";
            oCert.GetType().InvokeMember("Select", System.Reflection.BindingFlags.InvokeMethod, null, oCert, new object[] { par1, encfilter });
            // The certificate must be attached to the envelope before Decrypt runs.
            objEnv.GetType().InvokeMember("SetDecryptCertificate", System.Reflection.BindingFlags.InvokeMethod, null, objEnv, new object[] { oCert });
            // Undoes the Base64Encode that GetEncryptSK applied as its last step.
            object oData = this.NETUtilObj.GetType().InvokeMember("Base64Decode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { strData });
            object oContent = objEnv.GetType().InvokeMember("Decrypt", System.Reflection.BindingFlags.InvokeMethod, null, objEnv, new object[] { oData });
            // There is no catch in this method, so a failure in selection, Base64 decoding or
            // decryption throws to the caller.
            object strContent = this.NETUtilObj.GetType().InvokeMember("Decode", System.Reflection.BindingFlags.InvokeMethod, null, this.NETUtilObj, new object[] { oContent, 65001 });
            return strContent.ToString();
        }

        /// <summary>
        /// Returns the page script that mirrors this class in the browser. It defines script
        /// globals for two certificate handles and two filters, methods on EpCaObj.prototype that
        /// reach the page objects by id through $$ and report errors through ThrowEx, and a
        /// ReadSealInfo helper. UseCustomLayOut chooses between two versions that differ mainly in
        /// whether results are also written into page fields.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder str4JS = new StringBuilder();

            // With a custom layout the methods only return their values. Otherwise each one also
            // writes its result into a page element whose id is the [PID] token followed by a
            // suffix such as SN, CN, PublicKey or DS.
            if (UseCustomLayOut)
            {
                // Script globals shared by every emitted method. signCert and enCert start as ''
                // and are filled lazily on first use, and the filters repeat the C# fields with
                // one extra issuer name.
                str4JS.AppendLine("var signCert = '';" + "var enCert = '';" + "var sigfilter = \"InValidity='True'&&CertType='Signature'&&(IssuerCN='WELTANO Organization ClassA CA'||IssuerCN='WELTANO ClassB Testing and Evaluation OrganizationCA'||IssuerCN='WELTANO SM2 TEST01 and Evaluation CA01'||IssuerCN='WELTANO ClassB Testing and Evaluation IndividualCA'||IssuerCN='WELTANO ClassB Testing and Evaluation ServerCA')\";" + "var encfilter = \"InValidity='True'&&CertType='Encrypt'&&(IssuerCN='WELTANO Organization ClassA CA'||IssuerCN='WELTANO ClassB Testing and Evaluation OrganizationCA'||IssuerCN='WELTANO SM2 TEST01 and Evaluation CA01'||IssuerCN='WELTANO ClassB Testing and Evaluation IndividualCA'||IssuerCN='WELTANO ClassB Testing and Evaluation ServerCA')\";");
              
                // InitClientCert clears both cached handles, so the next call selects again. Each
                // method that follows selects a certificate only while its handle is still '',
                // except CertSubjectKeyID and CertYouXiaoQi, which select afresh on every call and
                // cache nothing. Errors in the device calls reach the page through ThrowEx with a
                // message, while VerifyData and VerifyFile return true only for the helper result
                // "0".
                str4JS.AppendLine("EpCaObj.prototype.InitClientCert = function(){ " +
                    "signCert='';" +
                    "enCert='';" + 
                    "return true;" +
                  "}");

                // 读取sn串
                str4JS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { " + 
                    "try" + 
                      "{ " + 
                        "if(signCert==''){ " + 
                          "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" + 
                        "} " + 
                        "return $$('COMNCertAppHelper').GetCertInfo(signCert,2);" + 
                      "}" + 
                      "catch(ex)" + 
                      "{" + 
                        "ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');" + 
                      "}" + 
                  "}");
                //  读取CN串                
                str4JS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function() { " + 
                    "try" + 
                      "{ " + 
                        "if(signCert==''){ " + 
                          "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" + 
                        "}" + 
                        "return $$('COMNCertAppHelper').GetCertInfo(signCert,12);" + 
                      "}" + 
                      "catch(ex)" + 
                      "{" + 
                        "ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');" + 
                      "}" + 
                  "}");
                // 读取证书主题中使用者公钥(DER base64格式证书）
                str4JS.AppendLine("EpCaObj.prototype.SignCert = function() { " + 
                    "try" + 
                      "{ " + 
                        "if(signCert==''){ " + 
                          "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" + 
                        "}" + 
                        "return $$('COMNCertAppHelper').GetCertInfo(signCert,0);" + 
                      "}" + 
                      "catch(ex)" + 
                      "{" + 
                        "ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');" + 
                      "}" + 
                  "}");
                // 读取加密证书
                str4JS.AppendLine("EpCaObj.prototype.EncCert = function() { " + 
                      "try" + 
                      "{ " + 
                          "if(enCert==''){ " + 
                              "enCert = $$('COMNCertAppHelper').SelectMyCert(2, encfilter, 1, 0);" + 
                          "}" + 
                          "return $$('COMNCertAppHelper').GetCertInfo(enCert,0);" + 
                      "}" + 
                      "catch(ex)" + 
                      "{" + 
                          "ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');" + 
                      "}" + 
                "}");

                // 读取设备号
                str4JS.AppendLine("EpCaObj.prototype.DeviceNum = function () { " +
                    "try" +
                        "{ " +
                            "return $$('pExt').WebGetKeySn();" +
                        "}" +
                        "catch(ex)" +
                        "{" +
                            "ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');" +
                        "}" +
                    "}");
               
                // 读取使用者密钥标识符
                str4JS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () { " + 
                    "try" + 
                        "{ " + 
                                "var cert = $$('COMNCertAppHelper').SelectMyCert(2, encfilter, 1, 0); " + 
                                "var oCert = $$('cryptoUtilObj').CreateCertificateObject(); " + 
                                "oCert.Decode($$('COMNCertAppHelper').GetCertInfo(cert, 0)); " + 
                                "var oidValue = oCert.GetExtension('2.5.29.14'); " + 
                                "return $$('cryptoUtilObj').BinaryToHex(oidValue, false).substr(4);" + 
                        "}" + 
                        "catch(ex)" + 
                        "{" + 
                            "ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');" + 
                        "}" + 
                      "}");

                // 读取签章信息
                str4JS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () { " +
                "try" +
                    "{ " +
                        "return ReadSealInfo(-1);" +
                    "}" +
                    "catch(ex)" +
                    "{" +
                        "ThrowEx('读取签章信息出现异常，请检查锁是否插好!');" +
                    "}" +
                  "}");

                // 读取证书有效期
                str4JS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () { " +
                "try" +
                    "{ " +
                    "var oCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1,0);" +
                    "var timeInfo = $$('COMNCertAppHelper').GetCertInfo(oCert, 6);" +
                    "certInfo = timeInfo.substring(0, 4); " +
                    "certInfo += ' - '; " +
                    "certInfo += timeInfo.substring(4, 6);" +
                    "certInfo += ' - ';" +
                    "certInfo += timeInfo.substring(6, 8); " +
                    "return certInfo;" +
                    "}" +
                    "catch(ex)" +
                    "{" +
                    "ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');" +
                    "}" +
                  "}");

                // 读取指定序号的签章信息
                str4JS.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh)" +
                "{" +
                    "" + "try" + "" + "" + "{" + "" + "" + "return '';" + "" + "" + "}" + "" + "" + "catch(ex)" + "" + "" + "{" + "" + "" + "ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');" + "" + "" + "}" + " " + "}");
                // 数据签名方法
                str4JS.AppendLine("EpCaObj.prototype.SignData = function (OrgData)" + 
                     "{ " +
                     "try" + 
                      "{" + 
                            "if(signCert == ''){ " +
                                "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1,0);" +
                            "}" +
                            "var utf8Content = $$('COMNCertAppHelper').StrDecode('UTF-8', OrgData);" +
                            "var signContent = $$('COMNCertAppHelper').SignPKCS7(signCert,utf8Content,true,'',''); " +
                            "return $$('COMNCertAppHelper').StrEncode('Base64', signContent);" + 
                     "}" + 
                     "catch(ex)" + 
                     "{" + 
                        "ThrowEx('数据签名出现异常，请检查锁是否插好!');" + 
                     "}" + 
                "}");
                // 验签方法
                str4JS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo){" + 
                "try{" + 
                            "var ret = $$('COMNCertAppHelper').DataVerify(OrgData, SingCerInfo, SinInfo);" +
                            "if(ret == \"0\"){" + 
                            "return true;" + 
                         "}else{ " + 
                             "return false;" + 
                         "}" + 
                     "}" + 
                     "catch(ex){" + 
                         "ThrowEx('数据验签出现异常!');" + 
                     "}" + 
                "}");

                // 文件签名
                str4JS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) { " +
                       " try {  " +
                                " if(signCert==''){" +
                                    " signCert=$$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" +
                                   " } " +
                                " var certContent=$$('COMNCertAppHelper').GetCertInfo(signCert,0);" +
                                " var oCert =$$('COMNCertAppHelper').CreateCertObject(certContent);" +
                                " var b64SignData = $$('COMNCertAppHelper').SignFileByCert(FilePath, '', oCert, '');" +
                                 "$$('COMNCertAppHelper').ReleaseCertObj(oCert);" +
                                "return b64SignData;" +
                       "}" +
                          "catch(ex){" +
                                "ThrowEx('数据签名出现异常，请检查锁是否插好!');" +
                          "}" +
                        "}");
                // 文件验签
                str4JS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {" +
                       "try {" +
                       " var ret = $$('COMNCertAppHelper').FileVerify(FilePath, SingCerInfo, SignInfo);" +
                            "if(ret == \"0\"){" +
                                 "return true;" +
                            "}else{ " +
                                 "return false;" +
                            "}" +
                            "}" +
                        "catch(ex){" +
                           " ThrowEx('文件验签出现异常!');" +
                        "}" +
                       "}");
                // 加密方法
                str4JS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) " +
                    "{ " +
                    "try" +
                    "{" +
                    "" + "if(enCert==''){" + "" + "enCert=$$('COMNCertAppHelper').SelectMyCert(2, encfilter, 1, 0);" + "" + "}" + " " + "var certContent=$$('COMNCertAppHelper').GetCertInfo(enCert,0);" + " " + "var oData=$$('cryptoUtilObj').Encode(OrgData, 65001);" + " " + "var envobj = $$('cryptoUtilObj').CreateEnvelopedDataObject();" + " " + "var oCert = $$('cryptoUtilObj').CreateCertificateObject();" + " " + "oCert.Decode(certContent);" + " " + "envobj.EncryptAlgorithm =3;" + " " + "envobj.AddCert(oCert,1);" + " " + "var oEncryStr = envobj.Encrypt(oData, 1);" + " " + "var result=$$('cryptoUtilObj').Base64Encode(oEncryStr, 1);" + " " + "return result;" + " " + "} " +
                    "catch(ex){" +
                    "" + "ThrowEx('加密出现异常，请检查锁是否插好!');" + "" + "}" + "" + "}");
                // 解密方法
                str4JS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) " +
                    "{" +
                    "" + "try{" +
                    "" + "" + "var envobj = $$('cryptoUtilObj').CreateEnvelopedDataObject();" + "" + "" + "envobj.EncryptAlgorithm=3;" + "" + "" + "var cert = $$('cryptoUtilObj').CreateCertificateObject();" + "" + "" + "var par1=\"{\\\"UIFlag\\\":\\\"default\\\", \\\"Type\\\":\\\"encrypt\\\" , \\\"Method\\\":\\\"device\\\", \\\"Value\\\":\\\"any\\\"}\";" + "" + "" + "cert.Select(par1,encfilter);" + "" + "" + "envobj.SetDecryptCertificate(cert);" + "" + "" + "var oData =  $$('cryptoUtilObj').Base64Decode(JiaMiData, 1);" + "" + "" + "var oContent = envobj.Decrypt(oData);" + "" + "" + "var strContent =  $$('cryptoUtilObj').Decode(oContent, 65001); return strContent;" + "" + "" + "} " + "catch(ex){" + "" + "" + "ThrowEx('解密过程出现异常，可能的原因：'+ex.description);" + "" + "}" + "}");

                // ReadSealInfo serves QianZhangInfo, which passes -1 to take every seal; any other
                // xh keeps only the seal at that zero-based index. It goes on only when
                // pObj.LoadSignature(true) is falsy, and for each seal it appends the one-based
                // number, '-', SignName, '@@@', the re-encoded image data and '|||'. Two seals
                // named A and B give '1-A@@@a|||2-B@@@b' once the last three characters are cut.
                // Results of ten characters or fewer return ''.
                str4JS.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");

                // 获取算法
                str4JS.AppendLine("EpCaObj.prototype.Bfjg = function () {if(signCert==''){ signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);} return $$('COMNCertAppHelper').GetCertInfo(signCert,4);}");
                
            }
            else
            { 
            // Same globals as the custom-layout branch. From here each method also stores its
            // result in a [PID]-prefixed element before returning, and SignData first stores its
            // input in [PID]OrgData.
            str4JS.AppendLine("var signCert = '';" +
                "var enCert = '';" +
                "var sigfilter = \"InValidity='True'&&CertType='Signature'&&(IssuerCN='WELTANO Organization ClassA CA'||IssuerCN='WELTANO ClassB Testing and Evaluation OrganizationCA'||IssuerCN='WELTANO SM2 TEST01 and Evaluation CA01'||IssuerCN='WELTANO ClassB Testing and Evaluation IndividualCA'||IssuerCN='WELTANO ClassB Testing and Evaluation ServerCA')\";" +
                "var encfilter = \"InValidity='True'&&CertType='Encrypt'&&(IssuerCN='WELTANO Organization ClassA CA'||IssuerCN='WELTANO ClassB Testing and Evaluation OrganizationCA'||IssuerCN='WELTANO SM2 TEST01 and Evaluation CA01'||IssuerCN='WELTANO ClassB Testing and Evaluation IndividualCA'||IssuerCN='WELTANO ClassB Testing and Evaluation ServerCA')\";");
             //初始化签名证书,在插入时需要使证书句柄为空
            str4JS.AppendLine("EpCaObj.prototype.InitClientCert = function(){ " +
                "signCert='';" +
                "enCert='';" +"return true;" +
                "}");
            //序列号
            str4JS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { " +
                "try" +
                    "{ " +
                        "if(signCert==''){ " +
                            "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1,0);" +
                        "} " +
                        "var rtn = $$('COMNCertAppHelper').GetCertInfo(signCert,2);" +
                        "$$('[PID]SN').value=rtn; return rtn;"+
                    "}" +
                    "catch(ex)" +
                    "{" +
                        "ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');" +
                    "}" +
                "}");
            //CN
            str4JS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function() { " +
                            "try" +
                            "{ " +
                                "if(signCert==''){ " +
                                    "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" +
                                "} " +
                                "var rtn1 = $$('COMNCertAppHelper').GetCertInfo(signCert,12);" +
                                "$$('[PID]CN').value=rtn1; return rtn1;" +
                            "}"+ "catch(ex)" +
                            "{" +
                                "ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');" +
                            "}" +
                        "}");
            //公钥
            str4JS.AppendLine("EpCaObj.prototype.SignCert = function() { " +
                            "try" +
                            "{ " +
                                "if(signCert==''){ " +
                                    "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" +
                                "} " +
                                "var rtn = $$('COMNCertAppHelper').GetCertInfo(signCert,0); $$('[PID]PublicKey').value=rtn; return rtn;" +
                            "}"+"catch(ex)" +
                            "{" +
                                "ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');" +
                            "}" +
                          "}");

            str4JS.AppendLine("EpCaObj.prototype.EncCert = function() { " +
                            "try" +
                            "{ " +
                                "if(enCert==''){ " +
                                    "enCert = $$('COMNCertAppHelper').SelectMyCert(2, encfilter, 1, 0);" +
                                "} " +
                                "var rtn = $$('COMNCertAppHelper').GetCertInfo(enCert,0);$$('[PID]EPublicKey').value=rtn; return rtn;" +
                            "}"+"catch(ex)" +
                            "{" +
                                "ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');" +
                            "}" +
                          "}");

            // 设备唯一标识符
            str4JS.AppendLine("EpCaObj.prototype.DeviceNum = function () {"+ 
            "try"+
            "{ "+
            "var rtn = $$('pExt').WebGetKeySn(); $$('[PID]DeviceNum').value=rtn; return rtn;"+
            "}"+
            "catch(ex)"+
            "{"+"ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');"+
            "}"+
            "}");

            // 读取使用者密钥标识符
                str4JS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () { " +
                    "try" +
                        "{ " +
                                "var cert = $$('COMNCertAppHelper').SelectMyCert(2, encfilter, 1, 0); " +
                                "var oCert = $$('cryptoUtilObj').CreateCertificateObject(); " +
                                "oCert.Decode($$('COMNCertAppHelper').GetCertInfo(cert, 0)); " +
                                "var oidValue = oCert.GetExtension('2.5.29.14'); " +
                                "var rtn = $$('cryptoUtilObj').BinaryToHex(oidValue, false).substr(4);" +
                                "$$('[PID]CK').value=rtn; return rtn;" +
                        "}" +
                        "catch(ex)" +
                        "{" +
                            "ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');" +
                        "}" +
                      "}");
            // 签章信息
                str4JS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {" +
                "try{" +
                    "var rtn = ReadSealInfo(-1); $$('[PID]QZ').value=rtn;" +
                    "return rtn;" +
                "}" +
                "catch(ex){" +
                    "ThrowEx('读取签章信息出现异常，请检查锁是否插好!');" +
                "}" +
              "}");

            //有效期
                str4JS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () { " +
                "try" +
                    "{ " +
                        "var oCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" +
                        "var timeInfo = $$('COMNCertAppHelper').GetCertInfo(oCert, 6);" +
                        "certInfo = timeInfo.substring(0, 4); " +
                        "certInfo += ' - '; " +
                        "certInfo += timeInfo.substring(4, 6);" +
                        "certInfo += ' - ';" +
                        "certInfo += timeInfo.substring(6, 8); " +
                        "var rtn = certInfo;$$('[PID]YXQ').value=rtn; return rtn" +
                        "}" +
                        "catch(ex)" +
                        "{" +
                        "ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');" +
                        "}" +
                  "}");

            //签名
            str4JS.AppendLine("EpCaObj.prototype.SignData = function (OrgData)" +
                     "{ " +
                     "try" +
                      "{" +
                            "$$('[PID]OrgData').value=OrgData;" +
                            "if(signCert == ''){ " +
                                "signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" +
                            "}" +
                            "var utf8Content = $$('COMNCertAppHelper').StrDecode('UTF-8', OrgData);" +
                            "var signContent = $$('COMNCertAppHelper').SignPKCS7(signCert,utf8Content,true,'',''); " +
                            "var rtn = $$('COMNCertAppHelper').StrEncode('Base64', signContent);" +
                            "$$('[PID]DS').value=rtn; return rtn;" +
                     "}" +
                     "catch(ex)" +
                     "{" +
                        "ThrowEx('数据签名出现异常，请检查锁是否插好!');" +
                     "}" +
                    "}");
            //验签
            str4JS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo){" +
                "try{" +
                        "var ret = $$('COMNCertAppHelper').DataVerify(OrgData, SingCerInfo, SinInfo);" +
                        "if(ret == \"0\"){" +
                            "return true;" +
                     "}else{ " +
                         "return false;" +
                     "}" +
                 "}" +
                 "catch(ex){" +
                     "ThrowEx('数据验签出现异常!');" +
                 "}" +
                "}");

            //文件签名
            str4JS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {" +
                   " try { " +
                            " if(signCert==''){" +
                                " signCert=$$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1, 0);" +
                               " } " +
                            " var certContent=$$('COMNCertAppHelper').GetCertInfo(signCert,0);" +
                            " var oCert =$$('COMNCertAppHelper').CreateCertObject(certContent);" +
                            " var b64SignData = $$('COMNCertAppHelper').SignFileByCert(FilePath, '', oCert, '');$$('COMNCertAppHelper').ReleaseCertObj(oCert,1);" +
                            "return b64SignData;" +
                   "}" +
                      "catch(ex){" +
                            "ThrowEx('数据签名出现异常，请检查锁是否插好!');" +
                      "}" +
                    "}");
            // 文件验签
            str4JS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {" +
                   "try {" +
                   " var ret = $$('COMNCertAppHelper').FileVerify(FilePath, SingCerInfo, SignInfo);" +
                        "if(ret == \"0\"){" +
                             "return true;" +
                        "}else{ " +
                             "return false;" +
                        "}" +
                        "}" +
                    "catch(ex){" +
                       " ThrowEx('文件验签出现异常!');" +
                    "}" +
                   "}");

            //加密
            str4JS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) " +
                "{ " +
                "try" +
                "{" +
                "" + "if(enCert==''){" + "" + "enCert=$$('COMNCertAppHelper').SelectMyCert(2, encfilter, 1, 0);" + "" + "}" + " " + "var certContent=$$('COMNCertAppHelper').GetCertInfo(enCert,0);" + " " + "var oData=$$('cryptoUtilObj').Encode(OrgData, 65001);" + " " + "var envobj = $$('cryptoUtilObj').CreateEnvelopedDataObject();" + " " + "var oCert = $$('cryptoUtilObj').CreateCertificateObject();" + " " + "oCert.Decode(certContent);" + " " + "envobj.EncryptAlgorithm =3;" + " " + "envobj.AddCert(oCert);" + " " + "var oEncryStr = envobj.Encrypt(oData, 1);" + " " + "var result=$$('cryptoUtilObj').Base64Encode(oEncryStr, 1);" + " " + "return result;" + " " + "} " +

                "catch(ex){" +
                "" + "ThrowEx('加密出现异常，请检查锁是否插好!');" + "" + "}" + "" + "}");
            //解密
            str4JS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) " +
                "{" +
                "" + "try{" +
                "" + "" + "var envobj = $$('cryptoUtilObj').CreateEnvelopedDataObject();" + "" + "" + "envobj.EncryptAlgorithm=3;" + "" + "" + "var cert = $$('cryptoUtilObj').CreateCertificateObject();" + "" + "" + "var par1=\"{\\\"UIFlag\\\":\\\"default\\\", \\\"Type\\\":\\\"encrypt\\\" , \\\"Method\\\":\\\"device\\\", \\\"Value\\\":\\\"any\\\"}\";" + "" + "" + "cert.Select(par1,encfilter);" + "" + "" + "envobj.SetDecryptCertificate(cert);" + "" + "" + "var oData =  $$('cryptoUtilObj').Base64Decode(JiaMiData, 1);" + "" + "" + "var oContent = envobj.Decrypt(oData);" + "" + "" + "var strContent =  $$('cryptoUtilObj').Decode(oContent, 65001); return strContent;" + "" + "" + "} " + "catch(ex){" + "" + "" + "ThrowEx('解密过程出现异常，可能的原因：'+ex.description);" + "" + "}" + "}");

            // Same ReadSealInfo text as in the custom-layout branch; here QianZhangInfo also
            // copies its result into [PID]QZ.
            str4JS.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");

            // 获取算法
            str4JS.AppendLine("EpCaObj.prototype.Bfjg = function () {if(signCert==''){ signCert = $$('COMNCertAppHelper').SelectMyCert(1, sigfilter, 1,0);} return $$('COMNCertAppHelper').GetCertInfo(signCert,4);}");
            }
            // Only AppendLine is used, so the caller receives bare script lines with no
            // surrounding tag.
            return str4JS;

        }
        /// <summary>
        /// Emits no extra script and always returns an empty builder.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        /// <summary>
        /// Emits four hidden object tags whose ids cryptoUtilObj, COMNCertAppHelper, pObj and pExt
        /// are the names the EpClientJS script looks up with $$. The first two use the CLSIDs that
        /// CAInit creates, so page and server drive the same components, and the zero size keeps
        /// all four invisible.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder objStr = new StringBuilder();
            objStr.AppendLine("<object classid='CLSID:FD4D8357-45B2-4321-B4B9-E722E98549ED' height='0' width='0' id='cryptoUtilObj' ></object>");
            objStr.AppendLine("<object classid='CLSID:9E2CA004-BB25-478D-B223-3B1F978953DE' height='0' width='0' id='COMNCertAppHelper' ></object>");
            // pObj is the object that ReadSealInfo loads seals from.
            objStr.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            // pExt provides the WebGetKeySn call that DeviceNum uses.
            objStr.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
            
            return objStr;
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Returns the fixed code "2" for this implementation.
        /// </summary>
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

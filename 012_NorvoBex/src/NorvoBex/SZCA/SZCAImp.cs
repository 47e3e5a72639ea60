/*
 * Implements the CommonCA operations over an ActiveX PKI control hosted on a Windows Forms form,
 * and also emits browser script and object tags that drive the same kind of control on the client
 * page. CAInit must run first, because it creates the form and takes its control, and every
 * certificate, signing and envelope method then calls that control; CAClose drops the reference
 * again. Each read or sign method first sets a certificate filter string (Sign or En), then
 * selects the key store, and reads or signs only when that selection succeeds, otherwise returning
 * an empty string. Server-side verification instead creates a separate COM object from a class id
 * once and calls it late-bound. Several members are stubs that return an empty or constant value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using NorvoBex.wangyin;
using Interop.EnterSafeDS20Sign;
using AxSZCAPKIALib2;


/// <summary>
///CA认证操作类
/// </summary>

namespace NorvoBex.SZCA
{
    /// <summary>
    /// Adapter for one certificate authority's USB-key control, plugged in through the CommonCA
    /// base so callers can switch CA types without changing their code; it holds no key material
    /// itself, only references to the controls that do.
    /// </summary>
    class SZCAImp : CommonCA
    {
        /// <summary>
        /// Late-bound COM object used only by DataVerifyOnServer; it stays null until the first
        /// server verification and is then reused for the lifetime of this instance.
        /// </summary>
        private object SZCAOcx = null;
        /// <summary>
        /// Filter passed to AxSetCertFilterStr before the key store is selected, so that the
        /// signing certificate on the key is the one picked; the client script embeds the same
        /// literal text.
        /// </summary>
        private String Sign = "sc;szca;#;#;#;";
        /// <summary>
        /// Filter for the encryption certificate, used both by GetCertEncrypt and by the P1
        /// envelope and decode paths.
        /// </summary>
        private String En = "ec;szca;#;#;#";
        /// <summary>
        /// The control every certificate method calls; it is null until CAInit succeeds and again
        /// after CAClose, so calling any such method outside that window throws
        /// NullReferenceException.
        /// </summary>
        public AxSZCAPKIALib2.AxSZCAPKIA axSZCAPKIA2 = null;
        /// <summary>
        /// Holds the hosting form so the control taken from it keeps its owner referenced while
        /// this object is in use.
        /// </summary>
        Form1 frm = null;

        /// <summary>
        /// Two empty entries; GetProgID hands out this same array instance, so a caller that writes
        /// into it changes what later callers see.
        /// </summary>
        string[] ProgIDS = new string[] { "", "" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        #region CA初始化和关闭
        /// <summary>
        /// Returns 1 when the form and its control were obtained and 0 on any exception, after
        /// showing the message box; CAType is not consulted, so every type gets the same control.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                frm = new Form1();
                // Every other method goes through this field rather than through frm, which is why
                // CAClose clearing it is enough to stop further calls from reaching the control.
                axSZCAPKIA2 = frm.axSZCAPKIA1;
                return 1;
            }
            catch (Exception e)
            {
                // A message box is shown even on a server thread, so this failure path needs an
                // interactive session to return.
                MessageBox.Show(e.Message);
                return 0;
            }

        }

        /// <summary>
        /// Only the control reference is cleared; the form in frm is left as it is, and a later
        /// CAInit replaces both.
        /// </summary>
        public override void CAClose()
        {
            axSZCAPKIA2 = null;
        }
        #endregion

        #region  读取证书信息
        /// <summary>
        /// Returns 1 when AxInit reports true and 0 when it reports false or throws; the
        /// certificate arguments are not passed on, because the control finds the certificates
        /// itself through the filter strings.
        /// </summary>
        public override int CertInit(int CertType, String szSignCert, string szEncCert)
        {
            try
            {
                object varRet = axSZCAPKIA2.AxInit();
                // Convert.ToBoolean accepts the boxed bool, an integer (non-zero is true) or a
                // "True"/"False" string; any other string makes it throw, which the catch turns
                // into 0.
                if (Convert.ToBoolean(varRet)) return 1;
                return 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }
        #endregion

        #region 读证书SN和证书内容以及CN
        /// <summary>
        /// 获取证书SN
        /// </summary>
        /// <returns></returns>
        public override string GetCertSN()
        {
            // The filter must be set before AxSetKeyStore, because the store selection uses it;
            // swapping the two lines would select with whatever filter a previous call left
            // behind.
            axSZCAPKIA2.AxSetCertFilterStr(Sign);
            object varRetb = axSZCAPKIA2.AxSetKeyStore();

            // Starting from an empty string means a failed key store selection yields "" rather
            // than null, so the final ToString never throws on that path.
            object varRet = "";
            if (Convert.ToBoolean(varRetb))
                varRet = axSZCAPKIA2.AxGetCertInfo("SN");
            // The control's value is returned as text without checks; the caller decides whether
            // an empty result means no key is inserted.
            return varRet.ToString();
        }
        /// <summary>
        /// 获取单位名称
        /// </summary>
        /// <returns></returns>
        public override string GetCertUnitName()
        {
            // Same filter-then-select sequence as GetCertSN; on a failed selection the result is
            // an empty string.
            axSZCAPKIA2.AxSetCertFilterStr(Sign);
            object varRetb = axSZCAPKIA2.AxSetKeyStore();

            object varRet = "";
            if (Convert.ToBoolean(varRetb))
            {
                // The full subject DN is read and the CN part is extracted here, so the result
                // depends on the DN using commas between its parts.
                object subject = axSZCAPKIA2.AxGetCertInfo("DN");
                String setSubject = subject.ToString();
                // Example: a DN of "C=CN, O=Unit, CN=Unit Name" splits into "C=CN", " O=Unit" and
                // " CN=Unit Name", and only the third contains "CN=".
                String[] items = setSubject.Split(',');
                for (int i = 0; i < items.Length; ++i)
                {

                    // The loop does not stop at the first match, so if several parts contain "CN="
                    // the last one wins; IndexOf also matches "CN=" anywhere inside a part.
                    if (items[i].IndexOf("CN=") > -1)
                    {
                        // Taking element 1 of the split on '=' gives "Unit Name" from " CN=Unit
                        // Name"; a value that itself contains '=' is cut off at that character.
                        varRet = items[i].Split('=')[1];
                    }
                }

            }
            return varRet.ToString();
        }
        /// <summary>
        /// 获取证书有效期
        /// </summary>
        /// <returns></returns>
        public override string GetCertValidDate()
        {
            // Reads the certificate's TIMEE field through the signing filter; the text is returned
            // exactly as the control formats it, with no date parsing here.
            axSZCAPKIA2.AxSetCertFilterStr(Sign);
            object varRetb = axSZCAPKIA2.AxSetKeyStore();

            object varRet = "";
            if (Convert.ToBoolean(varRetb))
                varRet = axSZCAPKIA2.AxGetCertInfo("TIMEE");
            return varRet.ToString();
        }

        // 获取证书内容
        public override string GetCertDN(String WhichDN)
        {
            // Always returns the whole subject DN of the signing certificate, whatever WhichDN
            // holds; the CN extraction lives in GetCertUnitName instead.
            object varRet = "";
            axSZCAPKIA2.AxSetCertFilterStr(Sign);
            object retb = axSZCAPKIA2.AxSetKeyStore();

            if (Convert.ToBoolean(retb))
                varRet = axSZCAPKIA2.AxGetCertInfo("DN");
            return varRet.ToString();
        }
        #endregion

        #region  获取签名证书及数字签名 或者加密证书

        /// <summary>
        /// 获取签名证书
        /// </summary>
        /// <returns></returns>
        public override string GetCertConext()
        {
            // Returns the signing certificate data from AxGetCertData, or an empty string when the
            // key store cannot be selected with the Sign filter.
            object varRet = "";
            axSZCAPKIA2.AxSetCertFilterStr(Sign);
            object varRetb = axSZCAPKIA2.AxSetKeyStore();

            if (Convert.ToBoolean(varRetb))
                varRet = axSZCAPKIA2.AxGetCertData();
            return varRet.ToString();
        }
        /// <summary>
        /// 数据签名(Pkcs7)
        /// </summary>
        /// <param name="strData">原文</param>
        /// <returns></returns>
        public override string SignData(String strData, short nDigest)
        {
            // Produces a detached signature over strData with the signing certificate; nDigest is
            // not forwarded, so the digest is whatever the control uses by default.
            object varRet = "";

            axSZCAPKIA2.AxSetCertFilterStr(Sign);

            object varRetb = axSZCAPKIA2.AxSetKeyStore();

            if (Convert.ToBoolean(varRetb))
            {
                // Detached mode has to be set before AxSign so the signature does not embed the
                // original text; DataVerify depends on that, since it supplies the original text
                // separately.
                axSZCAPKIA2.AxSetDetach(true);
                varRet = axSZCAPKIA2.AxSign(strData);
            }
            return varRet.ToString();
        }
        /// <summary>
        /// 数据验签(客户端验签)
        /// </summary>
        public override string DataVerify(String strOrgData, String strCer, String StrDs, short nDigest, String strAddress, short intPort, short intSerVerify)
        {
            // Client-side check that returns "1" when the control yields a non-empty result for
            // the detached signature and original data, and "0" otherwise; the certificate,
            // digest, address and port arguments are not used.
            try
            {
                // The signature comes first and the original data second in this call, which is
                // the reverse of this method's own parameter order.
                object varRet = axSZCAPKIA2.AxVerifyDetach(StrDs, strOrgData);       //验证Pkcs7分离签名  

                // A failed verification is recognised only by an empty result; if the result were
                // null, the ToString call would throw and the catch would turn it into "0".
                if (varRet.ToString() != "")
                    return "1";
                else
                    return "0";
            }
            catch
            {
                // Any exception from the control, including a null control when CAInit has not
                // run, is reported as "0" rather than thrown.
                return "0";
            }
        }
        /// <summary>
        /// 数据验签(服务器端验签)
        /// </summary>
        public override string DataVerifyOnServer(String OrgDate, String Cer, String Ds)
        {
            try
            {
                // The COM object is created once and cached in the field; later calls reuse it and
                // skip the class lookup.
                if (SZCAOcx == null)
                {
                    // If the class id is not registered on the server, the lookup or
                    // CreateInstance fails and the catch below returns "1".
                    Type type = Type.GetTypeFromCLSID(new Guid("CFD8258D-24C3-418A-9279-6D1268FB7F2C"));
                    SZCAOcx = Activator.CreateInstance(type);
                }

                string tem = "";

                // Late-bound call with three arguments in the order signature, original data, and
                // an empty string; OrgDate and Ds are passed as received.
                object retObj = SZCAOcx.GetType().InvokeMember("Adv_VerifyDetachB64",
                          System.Reflection.BindingFlags.InvokeMethod,
                          null,
                          SZCAOcx,
                          new object[] { Ds, OrgDate, tem });

                // The result codes are the reverse of DataVerify: a return value of 1 from the
                // component gives "0", and anything else, including null, gives "1".
                if (retObj != null && Convert.ToInt32(retObj) == 1)
                    return "0";
                else
                    return "1";
            }
            catch (Exception)
            {
                // Errors are mapped to the same "1" result as a failed check, so a caller cannot
                // tell the two apart.
                return "1";
            }
        }
        /// <summary>
        /// Constant type code for this CA implementation, independent of the key and of
        /// initialisation.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }
        #endregion

        #region 取编码证书及数据加解密
        /// <summary>
        /// 获取编码证书
        /// </summary>
        /// <returns></returns>
        public override string GetCertEncrypt()
        {
            // Same sequence as GetCertConext but with the En filter, so it returns the encryption
            // certificate's data rather than the signing one.
            object varRet = "";
            axSZCAPKIA2.AxSetCertFilterStr(En);
            object varRetb = axSZCAPKIA2.AxSetKeyStore();

            if (Convert.ToBoolean(varRetb))
                varRet = axSZCAPKIA2.AxGetCertData();
            return varRet.ToString();
        }

        /// <summary>
        /// 加密(Pkcs7)
        /// </summary>
        /// <param name="strData">要加密的原文</param>
        /// <param name="strCertPath">加密证书</param>
        /// <returns></returns>
        public override string GetEncryptSK(String strData, String strCertPath)
        {
            // Two sources for the recipient certificate: a PEM file when the path exists,
            // otherwise the encryption certificate on the inserted key; a null or missing path
            // takes the second branch.
            if (File.Exists(strCertPath))
            {
                // Removing the PEM header and footer and then every CR and LF leaves only the
                // base64 body; for example "-----BEGIN CERTIFICATE-----\r\nAB\r\nCD\r\n-----END
                // CERTIFICATE-----" becomes "ABCD".
                string sPath = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                sPath = sPath.Replace("\r", "");
                sPath = sPath.Replace("\n", "");

                // The envelope is built only when the control accepts the certificate text;
                // otherwise the result is an empty string.
                bool varRetSet = axSZCAPKIA2.AxSetCert(sPath);
                object varRet1 = "";
                if (Convert.ToBoolean(varRetSet))
                    varRet1 = axSZCAPKIA2.AxEnvelopP1(strData);
                return varRet1.ToString();
            }
            else
            {

                object varRet1 = "";
                // The key-store path uses the P1 variants of the filter and store calls, the same
                // ones GetDecryptSK uses, so encrypting and decrypting select the certificate in
                // the same way.
                axSZCAPKIA2.AxSetCertFilterStrP1(En);
                object varRetb = axSZCAPKIA2.AxSetKeyStoreP1();

                if (Convert.ToBoolean(varRetb))
                    varRet1 = axSZCAPKIA2.AxEnvelopP1(strData);
                return varRet1.ToString();
            }

        }
        /// <summary>
        /// 解密(Pkcs7)
        /// </summary>
        /// <param name="strData">要解密的密文</param>
        /// <returns></returns>
        public override string GetDecryptSK(String strData)
        {
            // Decrypts with the key's encryption certificate through the P1 calls; when no
            // matching key store can be selected, the ciphertext is not touched and an empty
            // string is returned.
            object varRet = "";

            axSZCAPKIA2.AxSetCertFilterStrP1(En);

            object varRetb = axSZCAPKIA2.AxSetKeyStoreP1();

            if (Convert.ToBoolean(varRetb))
                varRet = axSZCAPKIA2.AxDecodeP1(strData);

            return varRet.ToString();
        }
        #endregion


        #region   在线CA图片签名验证组件及签章操作
        /// <summary>
        /// 在线CA图片签名验证组件
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            // Builds browser script that defines EpCaObj prototype methods mirroring the server
            // methods above, each one calling the page element with id SZCAOcx that EpClientObj
            // emits.
            StringBuilder strJS = new StringBuilder();
            // UseCustomLayOut selects between two variants: the first only returns values, while
            // the second also writes each value into a page input.
            if (UseCustomLayOut)
            {
                #region 新版本

                // Use is a page-global flag, so AxSetCSP runs only on the first IsUse or CheckPin
                // call and not on every operation.
                strJS.AppendLine("var Use = 0;");
                strJS.AppendLine("function IsUse(){if(Use==0){$$('SZCAOcx').AxSetCSP('EnterSafe ePass3003 CSP For SZCA v1.0');Use =1;} };");

                // InitClientCert has to run before the other functions on a page because it
                // triggers IsUse, which sets the provider; DeviceNum sets the provider itself
                // instead.
                strJS.AppendLine("EpCaObj.prototype.InitClientCert = function(){ IsUse();return  $$('SZCAOcx').AxInit();}");
                //读取证书序列号信息
                strJS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { try{$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if(flag) return $$('SZCAOcx').AxGetCertInfo('SN'); else return '';}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                //读取当前操作人员或单位
                strJS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function() { try{ $$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag){var subject = $$('SZCAOcx').AxGetCertInfo('DN');var items = subject.split(','); for (var i = 0; i < items.length ; i++) {if (items[i].indexOf('CN=') > -1) { CN = items[i].split('=')[1]; return CN;}} return '';}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                //读取签名证书
                strJS.AppendLine("EpCaObj.prototype.SignCert = function() { try{ $$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore(); if (flag) return $$('SZCAOcx').AxGetCertData();else return '';}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                //读加密证书	
                strJS.AppendLine("EpCaObj.prototype.EncCert = function() { try{ $$('SZCAOcx').AxSetCertFilterStr('ec;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag) return $$('SZCAOcx').AxGetCertData(); else return '';}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                //设备唯一标识符
                strJS.AppendLine("EpCaObj.prototype.DeviceNum = function () { try{ $$('SZCAOcx').AxSetCSP('EnterSafe ePass3003 CSP For SZCA v1.0');return  $$('SZCAOcx').AxGetKeySeriesNumber();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                //使用者密钥标识符
                strJS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () { try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                //读取证书签章信息
                strJS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () { try{ return $$('SZCASealOcx').SZCA_GetSealDataFromKey();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                //读取证书有效期
                strJS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () { try{ $$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag) return $$('SZCAOcx').AxGetCertInfo('TIMEE'); else return '';}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                //读取指定序号的龙腾多印CA签章数据方法
                strJS.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh){try{ return ''; }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                //对数据进行P7签名
                strJS.AppendLine("EpCaObj.prototype.SignData = function (OrgData){ try{ var signedData = '';$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore(); if (flag){$$('SZCAOcx').AxSetDetach(true); signedData = $$('SZCAOcx').AxSign(OrgData); } return signedData; }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                //对数据进行P7验签
                strJS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo){try{ var result = false; var data = $$('SZCAOcx').AxVerifyDetach(SinInfo,OrgData);if (data != '') return true; else return result;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                //对文件进行签名
                strJS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) { try { var result = '';$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag) { var hashed = $$('SZCAOcx').AxGetHashEx(FilePath);$$('SZCAOcx').AxSetDetach(true); result = $$('SZCAOcx').AxSign(hashed);} return result;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                //对文件进行验签
                strJS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try { var result = false; var hashed = $$('SZCAOcx').AxGetHashEx(FilePath);var data = $$('SZCAOcx').AxVerifyDetach(SignInfo, hashed);if (data != '') result = true; return result;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                //加密
                strJS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) { try{ var result = '';$$('SZCAOcx').AxSetCertFilterStrP1('ec;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStoreP1(); if (flag) result = $$('SZCAOcx').AxEnvelopP1(OrgData);return result;} catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                //解密
                strJS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) { try{ var result = '';$$('SZCAOcx').AxSetCertFilterStrP1('ec;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStoreP1();if (flag) result =  $$('SZCAOcx').AxDecodeP1(JiaMiData);return result;} catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                //兼容RSA已有的获取制证机关方法
                strJS.AppendLine("EpCaObj.prototype.Bfjg = function () { var DN = '';$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag) { DN = $$('SZCAOcx').AxGetCertInfo('DN'); } return DN;}");
                // CheckPin sets the provider in the same once-only way as IsUse, then hands the
                // PIN to a separate page object whose id is not among those EpClientObj emits.
                strJS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { if(Use==0) {$$('SZCAOcx').AxSetCSP('EnterSafe ePass3003 CSP For SZCA v1.0');Use =1;}return $$('iWebOA').CheckUserPin(23, pwd, '');}");
                #endregion

            }
            else
            {

                #region 旧版本
                // Every function in this variant that returns a certificate value also assigns it
                // to an input whose id starts with the literal text [PID], so the page must
                // contain inputs with those exact ids or the assignment throws and ThrowEx is
                // called.
                strJS.AppendLine("var Use = 0;");
                strJS.AppendLine("function IsUse(){if(Use==0){$$('SZCAOcx').AxSetCSP('EnterSafe ePass3003 CSP For SZCA v1.0');Use =1;} };");

                strJS.AppendLine("EpCaObj.prototype.InitClientCert = function(){ IsUse();return  $$('SZCAOcx').AxInit();}");
                //读取证书序列号信息
                strJS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function() { try{$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();var rtn ='';if(flag) rtn= $$('SZCAOcx').AxGetCertInfo('SN'); else rtn= ''; $$('[PID]SN').value=rtn;return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                //读取当前操作人员或单位
                strJS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function() { try{ $$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag){var subject = $$('SZCAOcx').AxGetCertInfo('DN');var items = subject.split(','); var rtn1=''; for (var i = 0; i < items.length ; i++) {if (items[i].indexOf('CN=') > -1) { CN = items[i].split('=')[1]; rtn1 = CN; $$('[PID]CN').value=rtn1; return rtn1; }} rtn1= '';$$('[PID]CN').value=rtn1; return rtn1;}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                //读取签名证书
                strJS.AppendLine("EpCaObj.prototype.SignCert = function() { try{ $$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();var rtn2 =''; if (flag) rtn2= $$('SZCAOcx').AxGetCertData();else rtn2= ''; $$('[PID]PublicKey').value=rtn2; return rtn2;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                //读加密证书	
                strJS.AppendLine("EpCaObj.prototype.EncCert = function() { try{ $$('SZCAOcx').AxSetCertFilterStr('ec;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();var rtn3 ='';if (flag) rtn3= $$('SZCAOcx').AxGetCertData(); else rtn3= '';$$('[PID]EPublicKey').value=rtn3; return rtn3;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                //设备唯一标识符
                strJS.AppendLine("EpCaObj.prototype.DeviceNum = function () { try{ var rtn4 ='';$$('SZCAOcx').AxSetCSP('EnterSafe ePass3003 CSP For SZCA v1.0');rtn4=  $$('SZCAOcx').AxGetKeySeriesNumber(); $$('[PID]DeviceNum').value=rtn4; return rtn4;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                //使用者密钥标识符
                strJS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () { try{ var rtn5 = '';$$('[PID]CK').value=rtn5; return rtn5;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                //读取证书签章信息
                strJS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () { try{ var rtn6 = $$('SZCASealOcx').SZCA_GetSealDataFromKey();$$('[PID]QZ').value=rtn6; return rtn6;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                //读取证书有效期
                strJS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () { try{ $$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();var rtn7='';if (flag) rtn7= $$('SZCAOcx').AxGetCertInfo('TIMEE'); else rtn7= '';$$('[PID]YXQ').value=rtn7; return rtn7;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                //读取指定序号的龙腾多印CA签章数据方法
                strJS.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh){try{ return ''; }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                //对数据进行P7签名
                strJS.AppendLine("EpCaObj.prototype.SignData = function (OrgData){ try{ $$('[PID]OrgData').value=OrgData; var signedData = '';$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore(); var rtn8='';if (flag){$$('SZCAOcx').AxSetDetach(true); signedData = $$('SZCAOcx').AxSign(OrgData);} rtn8 =  signedData;$$('[PID]DS').value=rtn8; return rtn8; }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                //对数据进行P7验签
                strJS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo){try{ var result = false; var data = $$('SZCAOcx').AxVerifyDetach(SinInfo,OrgData);if (data != '') return true; else return result;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                //对文件进行签名
                strJS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) { try { var result = '';$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag) { var hashed = $$('SZCAOcx').AxGetHashEx(FilePath);$$('SZCAOcx').AxSetDetach(true); result = $$('SZCAOcx').AxSign(hashed);} return result;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                //对文件进行验签
                strJS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try { var result = false; var hashed = $$('SZCAOcx').AxGetHashEx(FilePath);var data = $$('SZCAOcx').AxVerifyDetach(SignInfo, hashed);if (data != '') result = true; return result;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                //加密
                strJS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) { try{ var result = '';$$('SZCAOcx').AxSetCertFilterStrP1('ec;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStoreP1(); if (flag) result = $$('SZCAOcx').AxEnvelopP1(OrgData);return result;} catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                //解密
                strJS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) { try{ var result = '';$$('SZCAOcx').AxSetCertFilterStrP1('ec;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStoreP1();if (flag) result =  $$('SZCAOcx').AxDecodeP1(JiaMiData);return result;} catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                //兼容RSA已有的获取制证机关方法
                strJS.AppendLine("EpCaObj.prototype.Bfjg = function () { var DN = '';$$('SZCAOcx').AxSetCertFilterStr('sc;szca;#;#;#;');var flag = $$('SZCAOcx').AxSetKeyStore();if (flag) { DN = $$('SZCAOcx').AxGetCertInfo('DN'); } return DN;}");
                // Identical to the CheckPin in the first variant; the two variants differ only in
                // the page fields they write to.
                strJS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) { if(Use==0) {$$('SZCAOcx').AxSetCSP('EnterSafe ePass3003 CSP For SZCA v1.0');Use =1;}return $$('iWebOA').CheckUserPin(23, pwd, '');}");
                #endregion

            }
            return strJS;
        }
        /// <summary>
        /// 生成P7签名验证对象
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientObj()
        {
            // The emitted object ids must match the ids the script from EpClientJS looks up,
            // SZCAOcx and SZCASealOcx; renaming one side breaks every client function that uses
            // it.
            StringBuilder optionCert = new StringBuilder();
            // 生成设备验证对象
            optionCert.AppendLine("<object classid='CLSID:31D9C2D1-3BEC-4B25-87D6-16F6C3D75DE6' height='0' width='0' id='SZCAOcx' ></object>");
            // This second object serves only QianZhangInfo, which reads seal data through it.
            optionCert.AppendLine("<object classid='CLSID:27DD22AC-F026-49FB-8733-AABB4DA82B8C' height='0' width='0' id='SZCASealOcx' ></object>");
            // A new builder is returned on each call, so callers may append to it without
            // affecting later calls.
            return optionCert;
        }
        /// <summary>
        /// Returns an empty name because this CA has no separate client component name to report.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }
        /// <summary>
        /// Returns an empty builder; all client script for this CA comes from EpClientJS instead.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            StringBuilder strJS = new StringBuilder();

            return strJS;
        }
        #endregion

        /// <summary>
        /// Stub: no server certificate is provided for this CA, so callers receive an empty string.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// Stub returning an empty string; server verification for this CA goes through
        /// DataVerifyOnServer instead.
        /// </summary>
        public override string DataVerifyOnServer2(String OrgDate, String Cer, String Ds)
        {
            return "";
        }
        /// <summary>
        /// Stub: no server-side signing, so the result is always an empty string whatever the
        /// input.
        /// </summary>
        public override string SignDataOnServer(String strData, short nDigest)
        {
            return "";
        }
        /// <summary>
        /// Stub: returns an empty string for every length, including zero or negative.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }
    }
}

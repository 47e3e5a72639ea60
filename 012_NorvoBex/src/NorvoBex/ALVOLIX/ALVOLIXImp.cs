/*
 * Adapts the CommonCA contract to two COM components, each created from a class ID and driven
 * through late-bound InvokeMember calls, and also emits the browser script and object tags that
 * drive the same kind of component on a web page. CAInit must run first, because it creates
 * oSeccom, which every local-certificate method dereferences. Most of those methods call GetCertID
 * first to parse the container ID from the user list, then pass that ID to export, sign or decrypt
 * calls. The server-side methods share oSeccom4Net, which is created on first use. CAClose drops
 * both references, so local calls fail until CAInit runs again, while oSeccom4Net is simply
 * created again on its next use.
 */
using System;
using System.Text;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace NorvoBex.ALVOLIX
{
    /// <summary>
    /// 406实现
    /// </summary>
    class ALVOLIXImp : CommonCA
    {
        /// <summary>
        /// Holds the container ID parsed by the latest successful GetCertID call. It is overwritten
        /// on each parse and never read back as a cache, so every caller gets a fresh lookup.
        /// </summary>
        private string CertID = "";

        /// <summary>
        /// The local COM instance created by CAInit; it stays null until then and again after
        /// CAClose, and any member call on it while null throws.
        /// </summary>
        object oSeccom;

        /// <summary>
        /// The server-side COM instance, created lazily by the first server method that finds it
        /// null and then reused by all of them.
        /// </summary>
        object oSeccom4Net = null;

        /// <summary>
        /// Component ProgIDs handed to callers through GetProgID.
        /// </summary>
        private string[] ProgIDS = new string[] { "HWPOSTIL.HWPostilCtrl.1", "BJCASecCOM.BJCASecCOMV2.1" };

        /// <summary>
        /// 获取组件ProgID
        /// </summary>
        /// <returns></returns>
        public override string[] GetProgID()
        {
            // Returns the field's own array instance, so a caller that writes into it changes what
            // later calls see.
            return ProgIDS;
        }
        /// <summary>
        /// 初始化CA
        /// </summary>
        /// <param name="CAType"></param>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            try
            {
                // Resolves the COM type from its class ID and instantiates it. This is the same
                // class ID that EpClientObj emits for the page element with id oSeccom, so server
                // and browser drive the same component.
                Type objType = Type.GetTypeFromCLSID(new Guid("3F367B74-92D9-4C5E-AB93-234F8A91D5E6"));
                oSeccom = Activator.CreateInstance(objType);
                return 1;
            }
            catch (Exception ex)
            {
                // A missing or unregistered component surfaces here as a message box, and the
                // method returns 0 with oSeccom left unchanged.
                MessageBox.Show(ex.Message);
                return 0;
            }

        }
        /// <summary>
        /// CA关闭
        /// </summary>
        public override void CAClose()
        {
            // Only the references are dropped; nothing is called on the components first.
            oSeccom = null;
            oSeccom4Net = null;
        }
        /// <summary>
        /// 初始化证书
        /// </summary>
        /// <param name="CertType">证书类型</param>
        /// <param name="szSignCert">签名证书</param>
        /// <param name="szEncCert">加密证书</param>
        /// <returns></returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                return 1;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取证书ID
        /// </summary>
        /// <returns>返回证书ID</returns>
        public string GetCertID()
        {
            // ShowLog comes from the base class; the calls bracket the parse so that the raw list
            // string and any error message can be traced.
            ShowLog("准备获取：GetCertID");
            try
            {

                // SOF_GetUserList takes no arguments, and its result is converted to a string
                // before it is parsed.
                string strContainerName1 = oSeccom.GetType().InvokeMember("SOF_GetUserList",
                System.Reflection.BindingFlags.InvokeMethod, null,
                oSeccom, new object[] { }).ToString();
                ShowLog("strContainerName1：" + strContainerName1);
                // Only the text before the first "&&&" is used, so when several entries are listed
                // only the first one counts. If "&&&" is absent, IndexOf returns -1, Substring
                // throws, and the catch below returns "".
                int i = strContainerName1.IndexOf("&&&");
                string strOption = strContainerName1.Substring(0, i);
                // Takes everything after the first "||" up to the end of the entry. For the list
                // "User1||C01&&&", i is 10 and strOption is "User1||C01"; IndexOf("||") is 5, so
                // the start is 7 and the length is 10-5-2=3, which gives "C01". Without "||" the
                // index is -1, the start is 1 and the length is the string length minus 1, so only
                // the first character is dropped.
                CertID = strOption.Substring(strOption.IndexOf("||") + 2, strOption.Length - strOption.IndexOf("||") - 2);

                return CertID;
            }
            catch (Exception e)
            {
                ShowLog("出错了：" + e.Message);
                // An empty ID goes on to the export, sign and decrypt calls in the callers, so
                // their failures show up there and not here.
                return "";
            }
        }
        /// <summary>
        /// 获取证书信息
        /// </summary>
        /// <returns>证书的SN信息</returns>
        public override string GetCertSN()
        {
            try
            {
                // Exports the signing certificate for the freshly parsed container ID. The same
                // export is repeated in GetCertUnitName, GetCertValidDate and GetCertConext.
                object strCert = oSeccom.GetType().InvokeMember("SOF_ExportUserCert",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { GetCertID() });

                // The empty-certificate case is treated as its own error with a message box,
                // separate from the exception path that returns "" silently.
                if (strCert.ToString() == "")
                {
                    MessageBox.Show("获取证书信息错误！");
                    return "";
                }

                // Selector 2 is passed with the exported certificate; per the summary, the result
                // is the serial number.
                object rtn = oSeccom.GetType().InvokeMember("SOF_GetCertInfo",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { strCert, 2 });

                return rtn.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// 获取证书CN
        /// </summary>
        /// <returns>证书的使用者信息</returns>
        public override string GetCertUnitName()
        {
            try
            {
                object strCert = oSeccom.GetType().InvokeMember("SOF_ExportUserCert",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { GetCertID() });

                if (strCert.ToString() == "")
                {
                    MessageBox.Show("获取证书信息错误！");
                    return "";
                }

                // This call differs from GetCertSN only in the selector passed, 17 here, which the
                // summary ties to the subject name.
                object rtn = oSeccom.GetType().InvokeMember("SOF_GetCertInfo",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { strCert, 17 });

                return rtn.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// 获取证书有效期
        /// </summary>
        /// <returns>yyyy-mm-dd</returns>
        public override string GetCertValidDate()
        {
            // Unlike the neighbouring getters, this method has no try/catch, so COM, null and
            // Substring failures reach the caller as exceptions.
            object strCert = oSeccom.GetType().InvokeMember("SOF_ExportUserCert",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { GetCertID() });

            if (strCert.ToString() == "")
            {
                MessageBox.Show("获取证书信息错误！");
                return "";
            }

            object rtn = oSeccom.GetType().InvokeMember("SOF_GetCertInfo",
                BindingFlags.InvokeMethod, null,
                oSeccom, new object[] { strCert, 12 });

            // Expects at least eight leading characters laid out as four year digits, two month
            // digits and two day digits. A shorter result makes Substring throw.
            string year = rtn.ToString().Substring(0, 4);
            string month = rtn.ToString().Substring(4, 2);
            string date = rtn.ToString().Substring(6, 2);

            // For example, a result beginning "12345678" becomes "1234-56-78"; any characters
            // after the eighth are dropped.
            return year + "-" + month + "-" + date;
        }
        /// <summary>
        /// 获取证书的DN项
        /// </summary>
        /// <param name="WhichDN">DN项</param>
        /// <returns>证书的DN项的值</returns>
        public override string GetCertDN(string WhichDN)
        {
            return @"CN = BJCA,OU = BJCA,O = BJCA,C = CN";
        }
        /// <summary>
        /// 获取证书原文
        /// </summary>
        /// <returns>证书的原文</returns>
        public override string GetCertConext()
        {
            // Returns the exported signing certificate as the component gives it, with no empty
            // check and no try/catch.
            object strCert = oSeccom.GetType().InvokeMember("SOF_ExportUserCert",
                BindingFlags.InvokeMethod, null,
                oSeccom, new object[] { GetCertID() });
            return strCert.ToString();
        }
        /// <summary>
        /// 签名原文
        /// </summary>
        /// <param name="strData">要签名的原文,是经过base64编码后的原文</param>
        /// <param name="nDigest">签名的时候用的摘要算法，经过测试，不能通过这个值改变签名摘要算法！</param>
        /// <returns>返回经过Base64编码之后的签名值</returns>
        public override string SignData(string strData, short nDigest)
        {
            string signvalue = "";
            try
            {
                // Signs with the container from GetCertID. nDigest is not passed to the component.
                signvalue = oSeccom.GetType().InvokeMember("SOF_SignData",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { GetCertID(), strData }).ToString();
                return signvalue;
            }
            catch (Exception e)
            {
                // On failure the message box is shown and execution falls through to return the
                // initial "".
                MessageBox.Show(e.Message);
            }

            return signvalue;
        }

        /// <summary>
        /// 签名验签
        /// </summary>
        /// <param name="strOrgData">原文</param>
        /// <param name="strCer">证书串</param>
        /// <param name="StrDs">签名</param>
        /// <param name="nDigest">摘要算法</param>
        /// <param name="strAddress">服务器地址</param>
        /// <param name="intPort">端口</param>
        /// <param name="intSerVerify">服务器连接方式</param>
        /// <returns></returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // Argument order is certificate, original data, signature, which differs from this
                // method's own parameter order. strAddress, intPort and intSerVerify are not used
                // here.
                object rtn = oSeccom.GetType().InvokeMember("SOF_VerifySignedData",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { strCer, strOrgData, StrDs });

                // Convert.ToBoolean accepts a bool, a number (nonzero is true) or the strings
                // "True"/"False". A value it cannot convert throws, and the catch turns that into
                // "0".
                if (Convert.ToBoolean(rtn))
                    return "1";
                else
                    return "0";
            }
            catch
            {
                // Any failure, including a null oSeccom, reports as "0", the same as a failed
                // verification.
                return "0";
            }
            
        }

        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            // This lazy-creation block is repeated in every server-side method, so whichever one
            // runs first creates the shared instance.
            if (oSeccom4Net == null)
            {
                Type objType = Type.GetTypeFromCLSID(new Guid("DA4B155C-F991-46C8-896D-2305B364CAA7"));
                oSeccom4Net = Activator.CreateInstance(objType);
            }

            // VerifySignedDataAndCert gets the same argument order as the local verify:
            // certificate, data, signature. Its result is interpreted by IsServerVerifyPassed.
            object rtn = oSeccom4Net.GetType().InvokeMember("VerifySignedDataAndCert",
                                BindingFlags.InvokeMethod, null,
                                oSeccom4Net, new object[] { Cer, OrgDate, Ds });
            // Unlike DataVerify, nothing here catches exceptions, so creation or call failures
            // propagate.
            if (IsServerVerifyPassed(rtn))
                return "1";
            else
                return "0";

        }

        /// <summary>
        /// Normalises a loosely typed COM result to a pass/fail flag, so both server verify methods
        /// can accept bool, textual or numeric results.
        /// </summary>
        private static bool IsServerVerifyPassed(object rtn)
        {
            // A null result counts as a failure and is never dereferenced.
            if (rtn == null)
                return false;
            // A boxed bool is used directly.
            if (rtn is bool)
                return (bool)rtn;
            string s = rtn.ToString().Trim();
            bool b;
            // bool.TryParse ignores case, so "True", "true" and "FALSE" are all handled. The trim
            // above lets " true " parse as well.
            if (bool.TryParse(s, out b))
                return b;
            // Any other text passes only if it is exactly "1" after trimming. For example, "1"
            // gives true, while "0", "2" and "yes" give false.
            return s == "1";
        }
        /// <summary>
        /// 随机数
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public override string GetRandomData(int i)
        {
            if (oSeccom4Net == null)
            {
                Type objType = Type.GetTypeFromCLSID(new Guid("DA4B155C-F991-46C8-896D-2305B364CAA7"));
                oSeccom4Net = Activator.CreateInstance(objType);
            }

            // The length argument is passed through unchanged, and the result is returned as a
            // string.
            return oSeccom4Net.GetType().InvokeMember("GenRandom",
                                BindingFlags.InvokeMethod, null,
                                oSeccom4Net, new object[] { i }).ToString();
        }


        /// <summary>
        /// 用服务器签名，
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="nDigest"></param>
        /// <returns></returns>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            if (oSeccom4Net == null)
            {
                Type objType = Type.GetTypeFromCLSID(new Guid("DA4B155C-F991-46C8-896D-2305B364CAA7"));
                oSeccom4Net = Activator.CreateInstance(objType);
            }
            // The certificate is fetched by a call with a null argument array (no parameters)
            // before signing.
            object strCert = oSeccom4Net.GetType().InvokeMember("GetServerCertificate",
           BindingFlags.InvokeMethod, null,
           oSeccom4Net, null);
            // Server signing takes only the data; nDigest is not forwarded.
            return oSeccom4Net.GetType().InvokeMember("SignData",
                    BindingFlags.InvokeMethod, null,
                    oSeccom4Net, new object[] { strData }).ToString();

        }
        /// <summary>
        /// 获取服务器签名证书
        /// </summary>
        /// <returns></returns>
        public override string GetServerCer()
        {
            // Same lazy creation as the other server methods, so calling this method alone is
            // enough to set up oSeccom4Net.
            if (oSeccom4Net == null)
            {
                Type objType = Type.GetTypeFromCLSID(new Guid("DA4B155C-F991-46C8-896D-2305B364CAA7"));
                oSeccom4Net = Activator.CreateInstance(objType);
            }
            return oSeccom4Net.GetType().InvokeMember("GetServerCertificate",
                   BindingFlags.InvokeMethod, null,
                   oSeccom4Net, null).ToString();
        }

        /// <summary>
        /// 服务器验签
        /// </summary>
        /// <param name="OrgDate"></param>
        /// <param name="Cer"></param>
        /// <param name="Ds"></param>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            if (oSeccom4Net == null)
            {
                Type objType = Type.GetTypeFromCLSID(new Guid("DA4B155C-F991-46C8-896D-2305B364CAA7"));
                oSeccom4Net = Activator.CreateInstance(objType);
            }

            // Same path as DataVerifyOnServer except that it calls VerifySignedData, which has the
            // same argument order.
            object rtn = oSeccom4Net.GetType().InvokeMember("VerifySignedData",
                                BindingFlags.InvokeMethod, null,
                                oSeccom4Net, new object[] { Cer, OrgDate, Ds });
            if (IsServerVerifyPassed(rtn))
                return "1";
            else
                return "0";
        }

        /// <summary>
        /// 获取证书加密公钥
        /// </summary>
        /// <returns>返回用户加密证书加密公钥</returns>
        public override string GetCertEncrypt()
        {
            // Exports the exchange (encryption) certificate of the parsed container, with no error
            // handling.
            return oSeccom.GetType().InvokeMember("SOF_ExportExChangeUserCert",
                BindingFlags.InvokeMethod, null,
                oSeccom, new object[] { GetCertID() }).ToString();
        }
        /// <summary>
        /// 加密原文
        /// </summary>
        /// <param name="strData">要加密的数据</param>
        /// <param name="strCertPath">证书路径【为空则使用本地证书加密】</param>
        /// <returns>返回原文经对称密钥进行加密之后的值和经过对方非对称公钥加密之后的对称密钥的值，不同的加密算法返回方式不同</returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string cer = "";
            object rtn, ExchangeSeal;
            // File.Exists returns false for null, empty or nonexistent paths, so any of those
            // falls back to the local exchange certificate.
            if (System.IO.File.Exists(strCertPath))
            {
                #region 传入了加密证书
                // Strips the PEM header and footer lines and then all CR and LF characters,
                // leaving the bare base64 body the component expects as the recipient certificate.
                cer = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                cer = cer.Replace("\r", "");
                cer = cer.Replace("\n", "");

                rtn = oSeccom.GetType().InvokeMember("SOF_EncryptData",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { cer, strData });
                #endregion
                return rtn.ToString();
            }
            else
            {
                #region 使用本地证书
                // The exported exchange certificate object is passed straight into SOF_EncryptData
                // without conversion to a string.
                ExchangeSeal = oSeccom.GetType().InvokeMember("SOF_ExportExChangeUserCert",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { GetCertID() });

                rtn = oSeccom.GetType().InvokeMember("SOF_EncryptData",
                   BindingFlags.InvokeMethod, null,
                   oSeccom, new object[] { ExchangeSeal, strData });

                return rtn.ToString();
                #endregion
            }

        }
        /// <summary>
        /// 解密原文
        /// </summary>
        /// <param name="strData">需要解密的数据</param>
        /// <returns>解密之后的原文</returns>
        public override string GetDecryptSK(string strData)
        {
            string strRtn = "";
            try
            {
                // Decrypts with the private key of the parsed container; on an exception the
                // message box shows and the initial "" is returned.
                object SJM = oSeccom.GetType().InvokeMember("SOF_DecryptData",
                    BindingFlags.InvokeMethod, null,
                    oSeccom, new object[] { GetCertID(), strData });

                return SJM.ToString();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return strRtn;
        }
        #region 客户端JS，不要改动
        /// <summary>
        /// 客户端JS
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            StringBuilder s = new StringBuilder();

            // Both branches emit the same set of browser-side functions. In the custom layout they
            // only return values; in the other branch most of them also write results into page
            // fields.
            if (UseCustomLayOut == true)
            {
                s.AppendLine("var CertID = '';var EnCertID = '';");
                // The browser GetCertID repeats the server-side parse: the text before the first
                // "&&&", then everything after the first "||". It assigns to an undeclared
                // strContainerName before returning.
                s.AppendLine("function GetCertID() {try{var strContainerName1=$$('oSeccom').SOF_GetUserList();var i=strContainerName1.indexOf('&&&');var strOption=strContainerName1.substring(0,i);return strContainerName=strOption.substring(strOption.indexOf('||')+2,strOption.length);}catch(ex){ThrowEx('读取锁信息出错！');}}");
                s.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");//自定义初始化
                // The page objects oSeccom, DJAx and TT match the ids emitted by EpClientObj.
                // iWebOA is referenced here but is not emitted by this class.
                s.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var strCert=$$('oSeccom').SOF_ExportUserCert(GetCertID());if(strCert==''){alert('获取用户证书错误！')}return $$('oSeccom').SOF_GetCertInfo(strCert,2);}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var strCert=$$('oSeccom').SOF_ExportUserCert(GetCertID()); return $$('oSeccom').SOF_GetCertInfo(strCert, 17)}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.SignCert = function () {try{return $$('oSeccom').SOF_ExportUserCert(GetCertID());}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.EncCert = function(){try{return $$('oSeccom').SOF_ExportExChangeUserCert(GetCertID());}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                s.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {return '';}");//自定义证书subjectkeyid
                s.AppendLine("EpCaObj.prototype.QianZhangInfo =function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'')}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // In this branch the validity date is reformatted to year-month-day in the
                // browser, the same way GetCertValidDate does it on the server. The other branch
                // returns the raw value.
                s.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{var strCert=$$('oSeccom').SOF_ExportUserCert(GetCertID()); var vardate =$$('oSeccom').SOF_GetCertInfo(strCert, 12);var year = vardate.substring(0,4);var month = vardate.substring(4,6);var date =vardate.substring(6,8);return year+'-'+month+'-'+date;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('oSeccom').SOF_SignData(GetCertID(),OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                // Browser verification passes only when the component returns something equal to
                // '1' under JavaScript loose equality, which differs from the server-side
                // Convert.ToBoolean check.
                s.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('oSeccom').SOF_VerifySignedData(SingCerInfo, OrgData, SinInfo) == '1';}catch(ex){ThrowEx('数据验签出现异常!');}}");
                s.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashValue = $$('iWebOA').HashFile(FilePath);return $$('oSeccom').SOF_SignData(GetCertID(),hashValue);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                s.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{var hashValue = $$('iWebOA').HashFile(FilePath);return $$('oSeccom').SOF_VerifySignedData(SingCerInfo, hashValue, SignInfo) == '1';}catch(ex){ThrowEx('文件验签出现异常!');}}");
                s.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{var certContent = $$('oSeccom').SOF_ExportExChangeUserCert(GetCertID());return $$('oSeccom').SOF_EncryptData(certContent,OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // An empty decrypt result triggers an alert, and the function then returns
                // undefined instead of an empty string.
                s.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ var rtn = $$('oSeccom').SOF_DecryptData(GetCertID(),JiaMiData); if(rtn=='') {alert('解密失败！！！');} else return rtn;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                s.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = BJCA,OU = BJCA,O = BJCA,C = CN';}");
                s.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(11, pwd, '');}");
                s.AppendLine("EpCaObj.prototype.TimeRequest = function (OrgData) { return $$('TT').CreateTSRequest(OrgData, 0);}");
                s.AppendLine("EpCaObj.prototype.CreateTime = function (OrgData) { return $$('TT').CreateTS(OrgData);}");
                s.AppendLine("EpCaObj.prototype.VerifyTime = function (OrgData,OrgData1) { return $$('TT').VerifyTS(OrgData,OrgData1)=='0';}");
                s.AppendLine("EpCaObj.prototype.analysisTime = function (OrgData) { return $$('TT').GetTSInfo(OrgData,1);}");
                s.AppendLine("EpCaObj.prototype.analysisOrgData = function (OrgData) { return $$('TT').GetTSInfo(OrgData,2);}");
            }
            else
            {
                s.AppendLine("var CertID = '';var EnCertID = '';");
                // Same parse as the custom branch, so any change to the container-list format has
                // to be made in both branches and in the C# GetCertID.
                s.AppendLine("function GetCertID() {try{var strContainerName1=$$('oSeccom').SOF_GetUserList();var i=strContainerName1.indexOf('&&&');var strOption=strContainerName1.substring(0,i);return strContainerName=strOption.substring(strOption.indexOf('||')+2,strOption.length);}catch(ex){ThrowEx('读取锁信息出错！');}}");
                s.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");//自定义初始化
                // This branch writes each result into an element whose id starts with the literal
                // text "[PID]" followed by a suffix such as SN or CN. That element must exist on
                // the page, or the assignment throws and the catch reports a read error.
                s.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var strCert=$$('oSeccom').SOF_ExportUserCert(GetCertID());if(strCert==''){alert('获取用户证书错误！')}var rtn=$$('oSeccom').SOF_GetCertInfo(strCert,2);$$('[PID]SN').value=rtn;return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var strCert=$$('oSeccom').SOF_ExportUserCert(GetCertID());var rtn=$$('oSeccom').SOF_GetCertInfo(strCert, 17);$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.SignCert = function () {try{var rtn= $$('oSeccom').SOF_ExportUserCert(GetCertID());$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.EncCert = function(){try{var rtn= $$('oSeccom').SOF_ExportExChangeUserCert(GetCertID());$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                s.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {$$('[PID]CK').value='';return '';}");//自定义证书subjectkeyid
                s.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ var rtn= $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // This branch stores and returns the raw validity value, without the
                // year-month-day formatting of the custom branch.
                s.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{var strCert=$$('oSeccom').SOF_ExportUserCert(GetCertID()); var rtn= $$('oSeccom').SOF_GetCertInfo(strCert, 12);$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Signing records the original data in the "[PID]OrgData" field before the call
                // and the signature in the "[PID]DS" field after it.
                s.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('oSeccom').SOF_SignData(GetCertID(),OrgData);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                s.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('oSeccom').SOF_VerifySignedData(SingCerInfo, OrgData, SinInfo) == '1';}catch(ex){ThrowEx('数据验签出现异常!');}}");
                s.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashValue = $$('iWebOA').HashFile(FilePath);return $$('oSeccom').SOF_SignData(GetCertID(),hashValue);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                s.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{var hashValue = $$('iWebOA').HashFile(FilePath);return $$('oSeccom').SOF_VerifySignedData(SingCerInfo, hashValue, SignInfo) == '1';}catch(ex){ThrowEx('文件验签出现异常!');}}");
                s.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{var certContent = $$('oSeccom').SOF_ExportExChangeUserCert(GetCertID());return $$('oSeccom').SOF_EncryptData(certContent,OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                s.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ var rtn = $$('oSeccom').SOF_DecryptData(GetCertID(),JiaMiData); if(rtn=='') {alert('解密失败！！！');} else return rtn;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                s.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = BJCA,OU = BJCA,O = BJCA,C = CN';}");
                s.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(11, pwd, '');}");
                s.AppendLine("EpCaObj.prototype.TimeRequest = function (OrgData) { return $$('TT').CreateTSRequest(OrgData, 0);}");
                s.AppendLine("EpCaObj.prototype.CreateTime = function (OrgData) { return $$('TT').CreateTS(OrgData);}");
                s.AppendLine("EpCaObj.prototype.VerifyTime = function (OrgData,OrgData1) { return $$('TT').VerifyTS(OrgData,OrgData1)=='0';}");
                s.AppendLine("EpCaObj.prototype.analysisTime = function (OrgData) { return $$('TT').GetTSInfo(OrgData,1);}");
                s.AppendLine("EpCaObj.prototype.analysisOrgData = function (OrgData) { return $$('TT').GetTSInfo(OrgData,2);}");
            }
            return s;
           
        }
        /// <summary>
        /// 客户端Object
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientObj()
        {
            StringBuilder s = new StringBuilder();

            // Emits zero-size object tags whose ids are the names the generated script looks up
            // with $$.
            s.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");
            s.AppendLine("<object classid='clsid:3F367B74-92D9-4C5E-AB93-234F8A91D5E6' height='0' width='0' id='oSeccom'></object>");
            s.AppendLine("<object classid='clsid:9EB69914-8BCD-49F0-A3BB-F1A33B41FD79' height='0' width='0' id='TT'></object>");
            

            return s;

        } 
        /// <summary>
        /// 客户端前面的AX控件
        /// </summary>
        /// <returns></returns>
        public override string EpClientAxdName()
        {
            // No client-side control name is supplied; the result is always empty.
            return "";
        }
        /// <summary>
        /// 客户端高级JS，，留给其他JS用，不要用EpClientJS
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so no extra script is contributed through this hook.
            return new StringBuilder();
        }

        public override string ZhengShuType()
        {
            return "2";
        }
        #endregion
    }
}

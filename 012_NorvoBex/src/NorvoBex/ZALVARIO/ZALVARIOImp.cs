/*
 * Adapts a late-bound COM crypto agent to the CommonCA contract for SM2 certificates, and also
 * emits the browser-side script and object tags that drive the same agent on the client. CAInit
 * creates the agent, and every other server-side call goes through CryptoAgent by reflection, so
 * CAInit must run first. DataVerifyOnServer is the one exception: it creates the agent itself when
 * needed. Certificate selection runs once and is cached in Istrue and Istrue1. EpClientObj and
 * EpClientJS must be used together, because the script finds the objects by the ids the tags
 * declare.
 */
using System;
using System.Text;
namespace NorvoBex.ZALVARIO
{
    /// <summary>
    /// Most members forward to CryptoAgent through Type.InvokeMember, so a method name or argument
    /// mismatch shows up only at run time, as an exception from the call.
    /// </summary>
    class ZALVARIOImp : CommonCA
    {

        #region ************************************内部变量
        /// <summary>
        ///  构件名字组
        /// </summary>
        private string[] ProgIDS = new string[] { "", "" };
        /// <summary>
        /// 通用CA客户端调用组件
        /// </summary>
        private object CryptoAgent = null;
        /// <summary>
        /// Caches the result of SelectCertificate. Once it is true, neither CertInit nor SignData
        /// selects a signing certificate again for this instance.
        /// </summary>
        private bool Istrue = false;
        /// <summary>
        /// Caches the string returned by SelectEncryptCertificate. Null or empty means no
        /// encryption certificate has been selected yet, which is why each caller checks
        /// IsNullOrEmpty before selecting.
        /// </summary>
        private string Istrue1 = "";
        #endregion
        /// <summary>
        /// 获取服务器证书
        /// </summary>
        /// <returns></returns>
        public override string GetServerCer()
        {
            // Has no server certificate to offer, so it always returns an empty string.
            return "";
        }

        #region ************************************扩展方法
        /// <summary>
        /// 证书类型
        /// 1RSA,2SM2
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            // Per the summary's mapping, "2" means SM2, matching the "SM2" algorithm name passed
            // to the agent's verify and decrypt calls.
            return "2";
        }
        /// <summary>
        /// 获取所有构建名称
        /// </summary>
        /// <returns></returns>
        public override string[] GetProgID()
        {
            return this.ProgIDS;
        }

        /// <summary>
        /// 客户端随机发生器
        /// </summary>
        /// <param name="length">生成随机数长度</param>
        /// <returns></returns>
        public override string GetRandomData(int length)
        {
            // The length argument is not used, and the result is always empty.
            return "";
        }

        /// <summary>
        /// Always returns an empty string without touching the agent.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// Always returns an empty string, whatever strData and nDigest are.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        #endregion
        #region ************************************用户方法

        /// <summary>
        /// 初始化密码模块
        /// </summary>
        /// <param name="CAType">CA类型</param>
        /// <returns>1成功,0失败</returns>
        public override int CAInit(int CAType)
        {
            try
            {
                // 构件对象
                Type type = Type.GetTypeFromCLSID(new Guid("111F41A3-6D87-406C-941E-0275B5BFEBB9"));
                // GetTypeFromCLSID returns a type even for an unregistered CLSID, so a missing COM
                // class surfaces here as an exception from CreateInstance, which the catch turns
                // into 0.
                CryptoAgent = Activator.CreateInstance(type);
                return 1;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// 关闭密码模块
        /// </summary>
        public override void CAClose()
        {
            // Drops only the reference. Istrue and Istrue1 keep their values, so after a later
            // CAInit the cached selections still suppress reselection.
            CryptoAgent = null;
        }

        /// <summary>
        /// 证书初始化
        /// </summary>
        /// <returns>1成功，0失败</returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Selects the signing certificate with a fixed OU filter. Convert.ToBoolean maps a
                // null COM result to false, so the next call tries again.
                if (!Istrue)
                {
                    this.Istrue = Convert.ToBoolean(CryptoAgent.GetType().InvokeMember("SelectCertificate",
                    System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent, new object[] { "OU=sharesunsm2", "", "" }));
                }
                // Selects the encryption certificate under the same OU filter, only while no
                // selection string is cached.
                if (string.IsNullOrEmpty(Istrue1))
                {
                    this.Istrue1 = CryptoAgent.GetType().InvokeMember("SelectEncryptCertificate",
                   System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent, new object[] { "OU=sharesunsm2", "", "" }).ToString();
                }
                // Returns 1 even when SelectCertificate returned false. For example, with no
                // matching certificate present, Istrue stays false and the result is still 1; only
                // an exception yields 0.
                return 1;
            }
            catch (Exception exx)
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取使用者证书的证书序列号；
        /// </summary>
        /// <returns></returns>
        public override string GetCertSN()
        {
            // Reads a named field of the currently selected signing certificate. This method and
            // the getters below differ only in the field name they pass.
            object value = CryptoAgent.GetType().InvokeMember("GetSignCertInfo",
                System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
                new object[] { "SerialNumber" });
            return value.ToString();
        }

        /// <summary>
        /// 获取使用者证书的使用者单位
        /// </summary>
        /// <returns></returns>
        public override string GetCertUnitName()
        {
            object value = CryptoAgent.GetType().InvokeMember("GetSignCertInfo",
              System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
              new object[] { "SubjectCN" });
            // Keeps the text after the first '@' in the subject CN. For example, "12345@UnitName"
            // gives "UnitName", a CN of "a@b@c" gives "b", and a CN with no '@' throws
            // IndexOutOfRangeException.
            return value.ToString().Split('@')[1];
        }
        /// <summary>
        /// 获取使用者证书的证书有效期
        /// </summary>
        /// <returns></returns>
        public override string GetCertValidDate()
        {
            object value = CryptoAgent.GetType().InvokeMember("GetSignCertInfo",
               System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
               new object[] { "CertTimeTo" });
            return value.ToString();
        }
        /// <summary>
        /// 获取使用者证书的颁证机构、
        /// </summary>
        /// <returns></returns>
        public override string GetCertDN(string WhichDN)
        {
            // WhichDN is not read. The issuer DN is always requested, whatever the caller passes.
            object value = CryptoAgent.GetType().InvokeMember("GetSignCertInfo",
               System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
               new object[] { "IssuerDN" });
            return value.ToString();
        }
        /// <summary>
        /// 获取证书内容
        /// </summary>
        /// <returns></returns>
        public override string GetCertConext()
        {
            object value = CryptoAgent.GetType().InvokeMember("GetSignCertInfo",
                System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
                new object[] { "CertContent" });
            return value.ToString();
        }


        /// <summary>
        /// 数据签名
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public override string SignData(string strData, short nDigest)
        {
            // Selects a certificate with empty filters, unlike CertInit's OU filter, and only when
            // no earlier selection has succeeded.
            if (!Istrue)
            {
                this.Istrue = Convert.ToBoolean(CryptoAgent.GetType().InvokeMember("SelectCertificate",
                   System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent, new object[] { "", "", "" }));
            }
            // nDigest is ignored. The agent always receives "SHA-1" and false, and its result is
            // returned as a string.
            object value = CryptoAgent.GetType().InvokeMember("SignMsgPKCS7",
              System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
              new object[] { strData, "SHA-1", false });
            return value.ToString();
        }
        /// <summary>
        /// 数据验签
        /// </summary>
        /// <param name="strData">原文摘要</param>
        /// <param name="strCer">证书内容</param>
        /// <param name="StrDs">数字签名</param>
        /// <param name="nDigest">签名算法</param>
        /// <param name="strAddress">验证服务器IP地址</param>
        /// <param name="intPort">验证服务器端口号</param>
        /// <param name="intSerVerify">是否使用验证服务器</param>
        /// <returns>1验证通过,0验证不通过</returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // Arguments go in the agent's order: signature, algorithm, original data. The
                // detached form takes the original data separately, and strCer, nDigest and the
                // server parameters are not used.
                object value = CryptoAgent.GetType().InvokeMember("VerifyMsgSignaturePKCS7Detached",
                  System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
                  new object[] { StrDs, "SM2", strOrgData });
                // Any exception, including a null CryptoAgent, is swallowed and reported as "0",
                // the same as a failed verification.
                if (Convert.ToBoolean(value)) return "1"; else return "0";
            }
            catch
            {
                return "0";
            }
        }
        /// <summary>
        /// 服务器端验签
        /// </summary>
        /// <param name="OrgDate"></param>
        /// <param name="Cer"></param>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                // Unlike the other members, this path works without a prior CAInit, because it
                // creates the agent on first use and keeps it in the field.
                if (CryptoAgent == null)
                {
                    // 构件对象
                    Type type = Type.GetTypeFromCLSID(new Guid("111F41A3-6D87-406C-941E-0275B5BFEBB9"));
                    CryptoAgent = Activator.CreateInstance(type);
                }
                object value = CryptoAgent.GetType().InvokeMember("VerifyMsgSignaturePKCS7Detached",
                     System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
                     new object[] { Ds, "SM2", OrgDate });
                // The mapping is the reverse of DataVerify. A verified signature returns "0", a
                // failed one returns "1", and an exception also returns "1".
                if (Convert.ToBoolean(value)) return "0"; else return "1";
            }
            catch (Exception exx)
            {
                return "1";
            }
        }
        /// <summary>
        /// 获取使用者加密证书的证书内容；
        /// </summary>
        /// <returns></returns>
        public override string GetCertEncrypt()
        {
            // Reads the certificate content of the encryption certificate. It assumes an
            // encryption certificate is already selected, for example by CertInit or GetEncryptSK.
            object value = CryptoAgent.GetType().InvokeMember("GetEncryptCertInfo",
                System.Reflection.BindingFlags.InvokeMethod, null, CryptoAgent,
                new object[] { "CertContent" });
            return value.ToString();
        }
        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="strData">原文</param>
        /// <param name="strCertPath">对方的加密证书文件</param>
        /// <returns>密文</returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // When strCertPath names an existing file, the data is encrypted to the certificate in
            // that file. Otherwise it is encrypted with the agent's own selected encryption
            // certificate.
            if (System.IO.File.Exists(strCertPath))
            {
                // Reduces a PEM file to its bare base64 body. For example, a file holding the
                // BEGIN line, "MIIB", "AbCd" and the END line on separate lines becomes "MIIBAbCd"
                // once the markers and the CR and LF characters are removed.
                string strCert = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strCert = strCert.Replace("\r", "");
                strCert = strCert.Replace("\n", "");
                // Makes sure an encryption certificate is selected, with empty filters, before the
                // envelope call, even though this branch passes the recipient certificate
                // explicitly.
                if (string.IsNullOrEmpty(Istrue1))
                {
                    this.Istrue1 = CryptoAgent.GetType().InvokeMember("SelectEncryptCertificate",
                                     System.Reflection.BindingFlags.InvokeMethod, null,
                                     CryptoAgent, new object[] { "", "", "" }).ToString();
                }
                // Passes the certificate body, the "SM2" key algorithm, the plaintext and the
                // "RC4" content cipher, in the agent's argument order.
                object value = CryptoAgent.GetType().InvokeMember("EncryptMsgCMSEnvelopeEx_ByCert",
                     System.Reflection.BindingFlags.InvokeMethod, null,
                     CryptoAgent, new object[] { strCert, "SM2", strData, "RC4" });
                return value.ToString();
            }
            // Reached when the file is missing or strCertPath is null or empty, since File.Exists
            // returns false for both.
            if (string.IsNullOrEmpty(Istrue1))
            {
                this.Istrue1 = CryptoAgent.GetType().InvokeMember("SelectEncryptCertificate",
                                 System.Reflection.BindingFlags.InvokeMethod, null,
                                 CryptoAgent, new object[] { "", "", "" }).ToString();
            }
            // The envelope is built for the selected encryption certificate, so only its holder
            // can decrypt it with GetDecryptSK.
            object value1 = CryptoAgent.GetType().InvokeMember("EncryptMsgCMSEnvelopeEx",
                 System.Reflection.BindingFlags.InvokeMethod, null,
                 CryptoAgent, new object[] { strData, "RC4" });
            return value1.ToString();

        }
        /// <summary>
        /// 服务器端解密
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {
            // Decrypts an envelope with the private key behind the selected certificate. ToString
            // on a null result throws NullReferenceException.
            object value = CryptoAgent.GetType().InvokeMember("DecryptMsgCMSEnvelopeEx",
                  System.Reflection.BindingFlags.InvokeMethod, null,
                  CryptoAgent, new object[] { strData, "SM2" });
            return value.ToString();
        }
        #endregion

        #region ************************用户控件客户端函数
        /// <summary>
        /// Builds the script that gives EpCaObj its methods in the browser. The methods mirror the
        /// server-side calls with the same agent method names and argument orders, and script-level
        /// istrue and istrue1 repeat the server's once-only selection.
        /// </summary>
        public override System.Text.StringBuilder EpClientJS()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // The custom-layout script only returns values. The other branch also copies each
            // value into page fields whose ids begin with [PID].
            if (UseCustomLayOut)
            {
                // These script globals play the roles of Istrue and Istrue1. They are reset only
                // when the page reloads.
                sb.AppendLine("var istrue =false;var istrue1='';");
                // SignInit and EncryInit raise ThrowEx when selection fails, unlike the
                // server-side CertInit, which ignores a false result.
                sb.AppendLine("function SignInit(){if(!istrue){istrue=$$('CryptoAgent').SelectCertificate('','','');if(!istrue){ThrowEx('初始化签名证书失败！！');}}}");
                sb.AppendLine("function EncryInit(){if(istrue1==''){istrue1=$$('CryptoAgent').SelectEncryptCertificate('','','');if(istrue1==''){ThrowEx('初始化加密证书失败！！');}}}");
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () { SignInit(); return true;}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ return $$('CryptoAgent').GetSignCertInfo('SerialNumber');}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var cn = $$('CryptoAgent').GetSignCertInfo('SubjectCN');return cn.split('@')[1];}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{return $$('CryptoAgent').GetSignCertInfo('CertContent');}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{EncryInit();return $$('CryptoAgent').GetEncryptCertInfo('CertContent');}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // The device number comes from the pExt object, not CryptoAgent, so that tag must
                // be on the page as well.
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('pExt').WebGetKeySn();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // Always returns an empty string; the catch cannot be reached.
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ return ReadSealInfo(-1);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ return $$('CryptoAgent').GetSignCertInfo(\"CertTimeTo\");}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Selects a certificate if needed, then signs with fixed SHA-1 and false, as the
                // server-side SignData does.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ SignInit(); return $$('CryptoAgent').SignMsgPKCS7(OrgData, 'SHA-1', false);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('CryptoAgent').VerifyMsgSignaturePKCS7Detached(SinInfo, 'SM2', OrgData);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ SignInit();return $$('CryptoAgent').SignFilePKCS7Detached(FilePath, 'SHA-1');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{return $$('CryptoAgent').VerifyFileSignaturePKCS7Detached(SignInfo, 'SM2', FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ EncryInit();return $$('CryptoAgent').EncryptMsgCMSEnvelopeEx(OrgData,'RC4');}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('CryptoAgent').DecryptMsgCMSEnvelopeEx(JiaMiData, 'SM2');}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('CryptoAgent').GetSignCertInfo('IssuerDN');}");
                // Collects seal entries from pObj, all of them when xh is -1, otherwise only index
                // xh, and only when LoadSignature(true) returns a falsy value. Each entry is
                // "n-name@@@data|||", with n counted from 1. The image value loses its first 65
                // characters, is decoded keyed by the seal's serial number, and is re-encoded with
                // the listed alphabet. The final "|||" is cut off, but only when the text is
                // longer than 10 characters. For example, a single entry "1-A@@@X|||" is exactly
                // 10 characters, so it returns an empty string.
                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
                // Passes a fixed numeric argument and a fixed provider name to the iWebOA object.
                // That object is not declared by EpClientObj.
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(19, pwd, 'HSIC SKF CSP For HD Provider');}");
            }
            else
            {
                // In this branch, each getter writes its result into a hidden page field before
                // returning it, so the form can post the values back.
                sb.AppendLine("var istrue =false;var istrue1='';");
                sb.AppendLine("function SignInit(){if(!istrue){istrue=$$('CryptoAgent').SelectCertificate('','','');if(!istrue){ThrowEx('初始化签名证书失败！！');}}}");
                sb.AppendLine("function EncryInit(){if(istrue1==''){istrue1=$$('CryptoAgent').SelectEncryptCertificate('','','');if(istrue1==''){ThrowEx('初始化加密证书失败！！');}}}");
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () { SignInit(); return true;}");
                // The [PID] text is emitted literally inside the element id.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var rtn = $$('CryptoAgent').GetSignCertInfo('SerialNumber'); $$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var cn = $$('CryptoAgent').GetSignCertInfo('SubjectCN');cn= cn.split('@')[1]; $$('[PID]CN').value=cn;return cn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {"
            + "try{"
                + "var rtn1 = $$('CryptoAgent').GetSignCertInfo('CertContent');"
                + "$$('[PID]PublicKey').value = rtn1;"
                + "return rtn1;"
            + "}"
            + "catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{EncryInit();var rtn2 = $$('CryptoAgent').GetEncryptCertInfo('CertContent'); $$('[PID]EPublicKey').value=rtn2;return rtn2;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn3 =$$('pExt').WebGetKeySn(); $$('[PID]DeviceNum').value=rtn3; return rtn3;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo =  function () {try{ var rtn4 = ReadSealInfo(-1);$$('[PID]QZ').value=rtn4; return rtn4;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {"
            + "try"
            + "{ var rtn5 = $$('CryptoAgent').GetSignCertInfo(\"CertTimeTo\");$$('[PID]DS').value=rtn5;"
            + "return rtn5; "
            + "}"
            + "catch(ex)"
            + "{ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                #region SignData
                // OrgData is stored in its field before signing, so the field holds the original
                // data even when SignInit or the signing call throws.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {"
            + "try"
            + "{ "
            + "$$('[PID]OrgData').value=OrgData;"
            +     "SignInit(); "
            +     "var rtn6 = $$('CryptoAgent').SignMsgPKCS7(OrgData, 'SHA-1', false);"
                + "$$('[PID]DS').value=rtn6; "
                + "return rtn6;"
            + "}"
            + "catch(ex)"
            + "{"
                + "ThrowEx('数据签名出现异常，请检查锁是否插好!');"
            + "}}");
                #endregion
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('CryptoAgent').VerifyMsgSignaturePKCS7Detached(SinInfo, 'SM2', OrgData);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ SignInit();return $$('CryptoAgent').SignFilePKCS7Detached(FilePath, 'SHA-1');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{return $$('CryptoAgent').VerifyFileSignaturePKCS7Detached(SignInfo, 'SM2', FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ EncryInit();return $$('CryptoAgent').EncryptMsgCMSEnvelopeEx(OrgData,'RC4');}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('CryptoAgent').DecryptMsgCMSEnvelopeEx(JiaMiData, 'SM2');}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('CryptoAgent').GetSignCertInfo('IssuerDN');}");
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(19, pwd, 'HSIC SKF CSP For HD Provider');}");
                // ReadSealInfo is a function declaration, so its position after the methods that
                // call it makes no difference.
                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            return sb;
        }
        /// <summary>
        /// Emits zero-size object tags whose ids, CryptoAgent, pObj and pExt, are the names the
        /// generated script passes to $$. The first tag uses the same CLSID that CAInit
        /// instantiates on the server.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<object classid='clsid:111F41A3-6D87-406C-941E-0275B5BFEBB9' width='0' height='0' id='CryptoAgent' ></object>");
            sb.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            sb.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
            return sb;
        }
        /// <summary>
        /// No client install package name is given; the result is always an empty string.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }
        /// <summary>
        /// 第3个页面才包含的JS函数代码
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // Returns a new, empty builder each call, so no extra script is added.
            return new StringBuilder();
        }
        #endregion
    }
}

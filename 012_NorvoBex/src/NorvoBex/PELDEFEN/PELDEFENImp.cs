/*
 * Adapts a COM signing control to the CommonCA contract so callers can read certificate details,
 * sign, verify, seal and open envelopes, and also emits matching browser-side JavaScript and
 * object tags. CAInit creates the control from a class id and keeps it in the signx field. Every
 * later call reaches it through reflection, so CAInit must succeed first, and CAClose drops the
 * reference. Most readers first call InitDialogMode, then choose signing (mode 0) or encryption
 * (mode 1), run selectcert and read one numbered info item. EpClientJS and EpClientObj produce
 * script and markup that repeat the same call sequences in the page.
 */
using System;
using System.Reflection;
using System.Text;

namespace NorvoBex.PELDEFEN
{
    internal class PELDEFENImp : CommonCA
    {
        /// <summary>
        /// SignX o
        /// </summary>
        private object signx;

        /// <summary>
        /// Ca初始化
        /// </summary>
        /// <param name="CAType"></param>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            //实例化SignX
            try
            {
                //实例化SignX
                Type t = Type.GetTypeFromCLSID(new Guid("7AA0F60A-7F84-4233-9B84-15E0A9D6DCF1"));
                // GetTypeFromCLSID yields a type even when nothing is registered for the id. A
                // missing or unloadable control shows up as an exception from CreateInstance,
                // which the catch turns into 0.
                this.signx = Activator.CreateInstance(t);
                // 1 means the control was created and stored. Every other method that touches
                // signx relies on this; while signx is null, the signx.GetType() calls throw
                // NullReferenceException.
                return 1;
            }
            catch (Exception)
            {
                // Any failure is reported as 0 and leaves signx unchanged, so an instance stored
                // by an earlier successful call stays in place.
                return 0;
            }
        }
        
        /// <summary>
        /// 获取COM控件
        /// </summary>
        /// <returns></returns>
        public override string[] GetProgID()
        {
            // Returns the field's own array instance, not a copy, so a caller that writes into it
            // changes what later callers see.
            return this.ProgIDS;
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public override void CAClose()
        {
            //关闭SignX
            this.signx = null;
        }

        /// <summary>
        /// 证书初始化
        /// </summary>
        /// <param name="CertType"></param>
        /// <param name="szSignCert"></param>
        /// <param name="szEncCert"></param>
        /// <returns></returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            // The body does no work and ignores all three arguments, so this returns 1 for any
            // input.
            try
            {
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Runs before each certificate dialog in this class. It sets the issuer filter to the
        /// first issuer string and enumerates the 'MY' store. It switches the filter to the second
        /// issuer only when that enumeration reports something other than "0". Finally it sets
        /// dialog mode 1.
        /// </summary>
        public void InitDialogMode()
        {
            string certIssuer = "AHCARSA";
            string certIssuer2 = "PELDEFEN";
            this.signx.GetType().InvokeMember("SetSelectCertIssuerCN", BindingFlags.InvokeMethod, null, this.signx, new object[] { certIssuer });
            object re = this.signx.GetType().InvokeMember("startEnumCert", BindingFlags.InvokeMethod, null, this.signx, new object[] { "MY" });
            // The test compares string forms, so a numeric 0 or the string "0" keeps the first
            // issuer, while any other value, such as 1 or -1, selects the second.
            if (!re.ToString().Equals("0"))
            {
                this.signx.GetType().InvokeMember("SetSelectCertIssuerCN", BindingFlags.InvokeMethod, null, this.signx, new object[] { certIssuer2 });
            }

            // Set last so the dialog mode applies to whichever issuer filter was chosen above.
            this.signx.GetType().InvokeMember("SetSelectCertDialogMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 1 });
            
        }
        /// <summary>
        /// 获取证书序列号
        /// </summary>
        /// <returns></returns>
        public override string GetCertSN()
        {
            // This is the sequence shared by the certificate readers: InitDialogMode, choose the
            // certificate kind with SetSelectCertMode, run selectcert, then read one info code.
            // The selectcert result is not checked here, so the read reflects whatever certificate
            // the control holds afterwards.
            this.InitDialogMode();
            //签名证书
            this.signx.GetType().InvokeMember("SetSelectCertMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 0 });
            this.signx.GetType().InvokeMember("selectcert", BindingFlags.InvokeMethod, null, this.signx, new object[0]);
            // Info code 4 is read from the signing certificate selected just above, and its string
            // form is returned unchanged.
            object obj2 = this.signx.GetType().InvokeMember("GetCurrentUsedCertInfo", BindingFlags.InvokeMethod, null, this.signx, new object[] { 4 });

            return obj2.ToString();
        }
        /// <summary>
        /// CN
        /// </summary>
        /// <returns></returns>
        public override string GetCertUnitName()
        {
            // Uses the same selection steps as GetCertSN but reads info code 8 and then trims the
            // result.
            this.InitDialogMode();
            //签名证书
            this.signx.GetType().InvokeMember("SetSelectCertMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 0 });
            this.signx.GetType().InvokeMember("selectcert", BindingFlags.InvokeMethod, null, this.signx, new object[0]);
            object obj2 = this.signx.GetType().InvokeMember("GetCurrentUsedCertInfo", BindingFlags.InvokeMethod, null, this.signx, new object[] { 8 });
            string name = obj2.ToString();
            // Names of six characters or fewer are returned as they are, because a six-character
            // suffix would leave nothing before it.
            if (name.Length > 6)
            {
                string last = name.Substring(name.Length - 6, 6);
                int c = 0;
                // Drops the last six characters only if Int32.TryParse accepts them. For example,
                // "ExampleUnit123456" (17 chars) has the suffix "123456", which parses, so
                // "ExampleUnit" is returned, while "ExampleUnitAB1234" keeps its full text.
                // TryParse also accepts a leading sign or surrounding spaces, so a suffix like
                // "-12345" is stripped too.
                if (Int32.TryParse(last, out c))
                {
                    name = name.Substring(0, name.Length - 6);
                }
            }
            return name;
        }
        /// <summary>
        /// 签名证过有效期
        /// </summary>
        /// <returns></returns>
        public override string GetCertValidDate()
        {
            // Selects in mode 1, then reads info code 6 from that certificate.
            this.InitDialogMode();
            //加密证书
            this.signx.GetType().InvokeMember("SetSelectCertMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 1 });
            this.signx.GetType().InvokeMember("selectcert", BindingFlags.InvokeMethod, null, this.signx, new object[0]);
            object obj2 = this.signx.GetType().InvokeMember("GetCurrentUsedCertInfo", BindingFlags.InvokeMethod, null, this.signx, new object[] { 6 });

            return obj2.ToString();
        }
        /// <summary>
        /// DN
        /// </summary>
        /// <param name="WhichDN">证书中DN项值 0：主体者。1：颁发者。2：全部</param>
        /// <returns></returns>
        public override string GetCertDN(string WhichDN)
        {
            // Returns the same fixed text for every WhichDN value. The argument is not examined
            // and the control is not called.
            return "CN = PELDEFEN OU = PELDEFEN O = PELDEFEN S = 安徽 C = CN";
        }
        /// <summary>
        /// 签名证书情况
        /// </summary>
        /// <returns></returns>
        public override string GetCertConext()
        {
            // Reads info code 9 from the certificate chosen in mode 0; GetCertEncrypt runs the
            // same steps with mode 1.
            this.InitDialogMode();
            //签名证书
            this.signx.GetType().InvokeMember("SetSelectCertMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 0 });
            this.signx.GetType().InvokeMember("selectcert", BindingFlags.InvokeMethod, null, this.signx, new object[0]);
            object obj2 = this.signx.GetType().InvokeMember("GetCurrentUsedCertInfo", BindingFlags.InvokeMethod, null, this.signx, new object[] { 9 });

            return obj2.ToString();
        }
        /// <summary>
        /// 原文签名
        /// </summary>
        /// <param name="strData">数据</param>
        /// <param name="nDigest">信息摘要算法</param>
        /// <returns></returns>
        public override string SignData(string strData, short nDigest)
        {
            // Signing produces output only when both selectcert and sign return 0. Any nonzero
            // code returns the empty string set below instead of throwing.
            this.InitDialogMode();
            //签名证书
            this.signx.GetType().InvokeMember("SetSelectCertMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 0 });
            object sr = this.signx.GetType().InvokeMember("selectcert", BindingFlags.InvokeMethod, null, this.signx, new object[0]);
            string signResult = "";
            if (Convert.ToInt32(sr) == 0)
            {
                // Signs strData with a fixed second argument of 1; the signature text is then
                // fetched separately with GetSignResult.
                object obj = this.signx.GetType().InvokeMember("sign", BindingFlags.InvokeMethod, null, this.signx, new object[] { strData, 1 });

                if (Convert.ToInt32(obj) == 0)
                {
                    signResult = this.signx.GetType().InvokeMember("GetSignResult", BindingFlags.InvokeMethod, null, this.signx, new object[0]).ToString();
                }
            }
            return signResult;
        }
        /// <summary>
        /// 当前机器本地验签
        /// </summary>
        /// <param name="strOrgData">数据原文</param>
        /// <param name="StrDs">签名结果</param>
        /// <param name="strCer">签名证书</param>
        /// <param name="nDigest">信息摘要</param>
        /// <param name="strAddress">网站地址</param>
        /// <param name="intPort">http端口</param>
        /// <param name="intSerVerify">是否服务器真实验证（0为原文签名验证 1为摘要签名验证）</param>
        /// <returns></returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // No dialog is opened and no certificate is selected: verification works only from the
            // passed original, signature and certificate.
            try
            {
                // VerifySign takes the original, then the signature, then the certificate, then 1
                // and 0. This order differs from this method's own parameter order, which lists
                // the certificate before the signature.
                object iResult = this.signx.GetType().InvokeMember("VerifySign", BindingFlags.InvokeMethod, null, this.signx, new object[] { strOrgData, StrDs, strCer, 1, 0 });
                // A control result of 0 maps to "1". Every other result, and any exception, maps
                // to "0".
                if (Convert.ToInt32(iResult) == 0)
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
        /// <summary>
        /// 加密证书
        /// </summary>
        /// <returns></returns>
        public override string GetCertEncrypt()
        {
            // Selects in mode 1 and reads info code 9, the same item GetCertConext reads in mode
            // 0.
            this.InitDialogMode();
            //加密证书
            this.signx.GetType().InvokeMember("SetSelectCertMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 1 });
            this.signx.GetType().InvokeMember("selectcert", BindingFlags.InvokeMethod, null, this.signx, new object[0]);
            object obj2 = this.signx.GetType().InvokeMember("GetCurrentUsedCertInfo", BindingFlags.InvokeMethod, null, this.signx, new object[] { 9 });

            return obj2.ToString();
        }
        /// <summary>
        /// 加密时使用原文
        /// </summary>
        /// <param name="strData">原文</param>
        /// <param name="strCertPath">签名时证书路径</param>
        /// <returns></returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // Two paths feed the same sealing call. The first uses a certificate file at
            // strCertPath. When no file exists there, the second uses the certificate chosen
            // through the mode 1 dialog.
            string SK = "";
            long nResult = 0;
            if (System.IO.File.Exists(strCertPath))
            {
                // Only the PEM marker text is removed. Line breaks and other whitespace in the
                // file are passed to the control unchanged.
                string Cer = (System.IO.File.ReadAllText(strCertPath)).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                // The third argument is the char '1', so the boxed value is a System.Char rather
                // than the int 1 used for other calls. A nonzero result leaves SK empty.
                nResult = Convert.ToInt64(this.signx.GetType().InvokeMember("SealEnvelope", BindingFlags.InvokeMethod, null, this.signx, new object[] { strData, Cer, '1' }));
                if (Convert.ToInt32(nResult) == 0)
                {
                    SK = this.signx.GetType().InvokeMember("GetSealEnvelopeData", BindingFlags.InvokeMethod, null, this.signx, new object[0]).ToString();
                }
            }
            else
            {
                this.InitDialogMode();
                //加密证书
                this.signx.GetType().InvokeMember("SetSelectCertMode", BindingFlags.InvokeMethod, null, this.signx, new object[] { 1 });
                this.signx.GetType().InvokeMember("selectcert", BindingFlags.InvokeMethod, null, this.signx, new object[0]);
                // Info code 9 of the selected certificate is used as the recipient. An empty value
                // skips sealing and leaves SK empty.
                object obj2 = this.signx.GetType().InvokeMember("GetCurrentUsedCertInfo", BindingFlags.InvokeMethod, null, this.signx, new object[] { 9 });
                if (obj2.ToString() != "")
                {
                    // Passes the COM result object obj2 itself, not its string form, as the
                    // certificate argument.
                    nResult = Convert.ToInt64(this.signx.GetType().InvokeMember("SealEnvelope", BindingFlags.InvokeMethod, null, this.signx, new object[] { strData, obj2, '1' }));
                    if (Convert.ToInt32(nResult) == 0)
                    {
                        SK = this.signx.GetType().InvokeMember("GetSealEnvelopeData", BindingFlags.InvokeMethod, null, this.signx, new object[0]).ToString();
                    }
                }
            }
            string str = SK.ToString();
            if (str.Length > 0)
            {
                // The last character of any non-empty result is dropped; for example, "ABCD"
                // becomes "ABC". An empty result stays empty and is still logged and returned.
                str = str.Substring(0, str.Length - 1);
            }
            ShowLog(str);
            return str;
        }
        /// <summary>
        /// 解密方法
        /// </summary>
        /// <param name="strData">解密数据</param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {
            string SK = "";
            // No InitDialogMode or selectcert call comes before OpenEnvelope here; only strData is
            // passed.
            object nResult = this.signx.GetType().InvokeMember("OpenEnvelope", BindingFlags.InvokeMethod, null, this.signx, new object[] { strData });
            // Only a 0 result fetches the data, through GetEnvelopeData with argument 0. Any other
            // result returns the empty string.
            if (Convert.ToInt32(nResult) == 0)
            {
                SK = this.signx.GetType().InvokeMember("GetEnvelopeData", BindingFlags.InvokeMethod, null, this.signx, new object[] { 0 }).ToString();

            }
            return SK.ToString();
        }


        /// <summary>
        /// 自定义ClientJS
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            // Builds script that defines EpCaObj.prototype methods and a global InitDialogMode.
            // The script reaches controls by the ids 'signx' and 'Ax', which EpClientObj gives its
            // object tags, and uses 'iWebOA' for file hashing.
            StringBuilder sb = new StringBuilder();
            // Both branches define the same functions with the same control calls. When
            // UseCustomLayOut is false, the readers and SignData also write their results into
            // page elements whose ids contain the [PID] token, such as [PID]SN, [PID]CN and
            // [PID]DS.
            if (this.UseCustomLayOut)
            {
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Script counterpart of the C# InitDialogMode. The issuer set first is replaced by
                // the second when startEnumCert('MY') returns nonzero, and then dialog mode 1 is
                // set.
                sb.AppendLine("function InitDialogMode(){try{var certIssuer='PELDEFEN';var certIssuer2='AHCARSA';$$('signx').SetSelectCertIssuerCN(certIssuer);var re=$$('signx').startEnumCert('MY');if(re!=0){$$('signx').SetSelectCertIssuerCN(certIssuer2)}$$('signx').SetSelectCertDialogMode(1);}catch(ex){ThrowEx('初始化证书选择模式失败！');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(4); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // Applies the same six-character suffix stripping as GetCertUnitName, but tests
                // with isNaN. Any suffix JavaScript converts to a number, such as '1.5e10' or one
                // padded with spaces, is stripped as well.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}}return name;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('Ax').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {return '';}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(6); }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // SignData, SignFile and Encrypt set dialog mode 1 directly rather than calling
                // InitDialogMode, so they set no issuer filter. A nonzero result shows an alert
                // and the function returns undefined.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('signx').SetSelectCertDialogMode(1);$$('signx').SetSelectCertMode(0);;if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){return document.getElementById('signx').GetSignResult()}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // SignFile signs the hash string that 'iWebOA' computes for the file, so
                // VerifyFile hashes the same file the same way before calling VerifySign.
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue='';$$('signx').SetSelectCertDialogMode(1);$$('signx').SetSelectCertMode(0);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('signx').SetSelectCertDialogMode(1);$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // A nonzero OpenEnvelope code is thrown and caught at once, so the ThrowEx message
                // carries it through ex.description.
                sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN L = 合肥市 S = 安徽 C = CN';}");
            }
            else
            {
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                sb.AppendLine("function InitDialogMode(){try{var certIssuer='PELDEFEN';var certIssuer2='AHCARSA';$$('signx').SetSelectCertIssuerCN(certIssuer);var re=$$('signx').startEnumCert('MY');if(re!=0){$$('signx').SetSelectCertIssuerCN(certIssuer2)}$$('signx').SetSelectCertDialogMode(1);}catch(ex){ThrowEx('初始化证书选择模式失败！');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn ='';$$('[PID]SN').value= $$('signx').GetCurrentUsedCertInfo(4);return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}};var rtn= name; $$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn = $$('signx').GetCurrentUsedCertInfo(9); $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(9);$$('[PID]EPublicKey').value=rtn; return rtn; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('Ax').ReadSerial(4); $$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {var rtn= ''; $$('[PID]CK').value=rtn; return rtn;}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('Ax').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(6); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Stores the input in [PID]OrgData before any selection, so that field is filled
                // even when signing then fails.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;$$('signx').SetSelectCertDialogMode(1);$$('signx').SetSelectCertMode(0);if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){var rtn = document.getElementById('signx').GetSignResult();$$('[PID]DS').value=rtn; return rtn;}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue='';$$('signx').SetSelectCertDialogMode(1);$$('signx').SetSelectCertMode(0);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('signx').SetSelectCertDialogMode(1);$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN L = 合肥市 S = 安徽 C = CN';}");
            }
            return sb;
        }

        public override StringBuilder EpClientObj()
        {
            StringBuilder sb = new StringBuilder();
            // These ids must match the names the EpClientJS script looks up. The first class id is
            // also the one CAInit instantiates.
            sb.AppendLine("<object classid='clsid:7AA0F60A-7F84-4233-9B84-15E0A9D6DCF1' width='0' height='0' id='signx' ></object>");
            sb.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='Ax'  ></object>");
            return sb;
        }
        /// <summary>
        /// Returns an empty builder, so no additional script is produced by this adapter.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// Returns the empty string; no control name is supplied.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Fixed type code returned for every call.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }
        /// <summary>
        /// Server certificate, server verification, server signing and random data are not provided
        /// by this adapter; this override and the three after it return the empty string for any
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



        /// <summary>
        /// Returned as is by GetProgID; the two ProgIDs are listed in this order.
        /// </summary>
        private string[] ProgIDS = new string[]
        {
            "Foxit.FoxitReaderSDKCtrl.3",
            "SIGNX.SignXCtrl.1"
        };

    }
}

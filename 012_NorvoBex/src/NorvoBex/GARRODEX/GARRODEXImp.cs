/*
 * Wraps a COM signing control, created from a fixed CLSID and called only through late-bound
 * reflection, behind the CommonCA contract. The certificate getters and SignData first select a
 * certificate through InitSCCert or InitECCert, then read a field with getCertInfo or sign with
 * DetachSignStr. Envelope encryption either loads a certificate file or selects one through
 * InitECCert, and decryption reads the control's data buffer after a zero result. EpClientJS and
 * EpClientObj emit browser-side JavaScript and object tags that repeat the same calls against
 * client-side controls, so server and client select certificates the same way. Several members at
 * the end are stubs returning empty values or constants.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

namespace NorvoBex.GARRODEX
{
    /// <summary>
    /// 跟版签实现
    /// </summary>
    class GARRODEXImp : CommonCA
    {
        /// <summary>
        /// The COM instance every call goes through. It is null until CAInit or DataVerifyOnServer
        /// creates it, and again after CAClose. Any method that calls InvokeMember on it, other
        /// than DataVerifyOnServer, throws NullReferenceException while it is null.
        /// </summary>
        private object JITDSignOcx;

        /// <summary>
        /// 可插拔部件
        /// </summary>
        /// <returns></returns>
        public override string[] GetProgID()
        {
            // Returns the ProgIDS field itself, not a copy. Instance field initializers run before
            // any constructor body, so the array is already filled even though it is declared
            // further down.
            return ProgIDS;
        }

        /// <summary>
        /// CA初始化
        /// </summary>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            try
            {
                System.Type ActiveXOcxType = null;
                // Same CLSID as the first object tag written by EpClientObj, so the server and the
                // browser drive the same control type.
                ActiveXOcxType = System.Type.GetTypeFromCLSID(new Guid("707C7D52-85A8-4584-8954-573EFCE77488"));
                // If the COM class cannot be instantiated, the exception lands in the catch below
                // instead of leaving the field set.
                this.JITDSignOcx = Activator.CreateInstance(ActiveXOcxType);

                return 1;
            }
            catch (Exception ex)
            {
                // Failure is reported in a message box and as a 0 return rather than thrown, so
                // callers must check for 1.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 关闭CA
        /// </summary>
        public override void CAClose()
        {
            // After this, every method except DataVerifyOnServer needs CAInit to run again before
            // use.
            this.JITDSignOcx = null;
        }

        /// <summary>
        /// 指定消息摘要算法初始化CA
        /// </summary>
        /// <param name="CertType"></param>
        /// <param name="szSignCert"></param>
        /// <param name="szEncCert"></param>
        /// <returns></returns>
        public override int CertInit(int CertType, String szSignCert, String szEncCert)
        {
            try
            {
                // All three arguments are ignored and the result is 1 unless something throws.
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 初始化得到签名证书
        /// </summary>
        /// <returns></returns>
        public Boolean InitSCCert()
        {

            // SetCertChooseType(1) is called before SetCert, the same order the generated
            // JavaScript InitSCCert uses.
            this.JITDSignOcx.GetType().InvokeMember("SetCertChooseType", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { 1 });
            object retVal;
            // Selects into the "SC" slot and passes the fixed distinguished-name string as the
            // fifth argument. The other string arguments are empty.
            retVal = this.JITDSignOcx.GetType().InvokeMember("SetCert", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "SC", "", "", "", "CN=CEGN_OCA, O=SIC, S=BeiJing, C=CN", "" });
            // The control's result is negated. A SetCert return of 0 converts to false and yields
            // true (selected), while a nonzero return yields false.
            return !Convert.ToBoolean(retVal);
        }


        /// <summary>
        /// 初始化得到加密证书
        /// </summary>
        /// <returns></returns>
        public Boolean InitECCert()
        {

            this.JITDSignOcx.GetType().InvokeMember("SetCertChooseType", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { 1 });
            object retVal;
            // Identical to InitSCCert except that it targets the "EC" slot, which GetCertEncrypt
            // and GetEncryptSK read afterwards.
            retVal = this.JITDSignOcx.GetType().InvokeMember("SetCert", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "EC", "", "", "", "CN=CEGN_OCA, O=SIC, S=BeiJing, C=CN", "" });
            return !Convert.ToBoolean(retVal);
        }

        /// <summary>
        /// 获得证书序列号
        /// </summary>
        /// <returns></returns>
        public override string GetCertSN()
        {
            // Each getter re-runs certificate selection on every call. When selection fails, "" is
            // returned without querying the control.
            if (InitSCCert())
            {
                object retVal;


                // Selector 2 on the "SC" slot, the same call the generated ClientSignCertSN script
                // makes. A null result would throw on ToString.
                retVal = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "SC", 2, "" });
                return retVal.ToString();

            }
            return "";
        }

        /// <summary>
        /// 获得证书使用者
        /// </summary>
        /// <returns></returns>
        public override string GetCertUnitName()
        {
            if (InitSCCert())
            {
                object retVal;


                // Selector 9 on the "SC" slot, matching ClientSignCertCN in the generated script.
                retVal = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "SC", 9, "" });
                return retVal.ToString();

            }
            return "";
        }

        /// <summary>
        /// 获得证书有效期
        /// </summary>
        /// <returns></returns>
        public override string GetCertValidDate()
        {
            if (InitSCCert())
            {
                object retVal;

                retVal = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "SC", 6, "" });
                // Drops the final character of the control's string, so "ABC" becomes "AB". An
                // empty result makes Substring(0, -1) throw ArgumentOutOfRangeException. The
                // browser-side CertYouXiaoQi replaces characters instead of trimming.
                return retVal.ToString().Substring(0, retVal.ToString().Length - 1);

            }
            return "";
        }

        /// <summary>
        /// 获取证书标识名
        /// </summary>
        /// <param name="WhichDN"></param>
        /// <returns></returns>
        public override string GetCertDN(string WhichDN)
        {
            if (InitSCCert())
            {
                object retVal;
                // WhichDN is not used. Selector 1 is always queried, the same call as the
                // generated Bfjg script.
                retVal = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "SC", 1, "" });
                return retVal.ToString();
            }
            return "";
        }

        /// <summary>
        /// 获取签名证书Base64编码
        /// </summary>
        /// <returns></returns>
        public override string GetCertConext()
        {
            if (InitSCCert())
            {
                object retVal;

                // Selector 8, which GetCertEncrypt also uses, but on the "EC" slot there.
                retVal = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "SC", 8, "" });
                return retVal.ToString();
            }
            return "";
        }

        /// <summary>
        /// 数据签名
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="nDigest"></param>
        /// <returns></returns>
        public override string SignData(string strData, short nDigest)
        {
            // nDigest is not used, because the control call takes only the certificate value and
            // the data.
            if (InitSCCert())
            {
                object nRetVal;
                object sRetVal;

                // The selector-0 result is passed unchanged as the first argument of
                // DetachSignStr. The generated SignData script does the same.
                nRetVal = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "SC", 0, "" });

                sRetVal = this.JITDSignOcx.GetType().InvokeMember("DetachSignStr", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { nRetVal, strData });
                return sRetVal.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// 数据验证
        /// </summary>
        /// <param name="strOrgData"></param>
        /// <param name="strCer"></param>
        /// <param name="StrDs"></param>
        /// <param name="nDigest"></param>
        /// <param name="strAddress"></param>
        /// <param name="intPort"></param>
        /// <param name="intSerVerify"></param>
        /// <returns></returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            object retTval;


            // Only the signature and the original data are used, in that order. The certificate,
            // digest, address, port and server-verify arguments are ignored, and no certificate
            // selection happens first.
            retTval = this.JITDSignOcx.GetType().InvokeMember("VerifyDetachedSignStr", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { StrDs, strOrgData });
            // The result is compared as text. A control result of "0" (or numeric 0) maps to "1",
            // and anything else maps to "0".
            if (retTval.ToString() == "0")
                return "1";
            else
                return "0";

        }


        /// <summary>
        /// 服务端数据验证
        /// </summary>
        /// <param name="OrgDate"></param>
        /// <param name="Cer"></param>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            // Creates the control on demand, so this works without CAInit. There is no try here,
            // so a creation failure propagates to the caller instead of showing a message box.
            if (this.JITDSignOcx == null)
            {
                System.Type ActiveXOcxType = null;
                ActiveXOcxType = System.Type.GetTypeFromCLSID(new Guid("707C7D52-85A8-4584-8954-573EFCE77488"));
                this.JITDSignOcx = Activator.CreateInstance(ActiveXOcxType);
            }

            object retTval;


            retTval = this.JITDSignOcx.GetType().InvokeMember("VerifyDetachedSignStr", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { Ds, OrgDate });
            // Here a control result of "0" maps to "0" and anything else to "1", the reverse of
            // DataVerify's mapping. Callers must interpret the result according to which method
            // they used.
            if (retTval.ToString() == "0")
                return "0";
            else
                return "1";


        }

        /// <summary>
        /// 获取加密证书
        /// </summary>
        /// <returns></returns>
        public override string GetCertEncrypt()
        {
            // Reads selector 8 from the "EC" slot after InitECCert selects it, giving the
            // generated EncCert script's value on the server.
            if (InitECCert())
            {
                object retVal;

                retVal = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { "EC", 8, "" });
                return retVal.ToString();
            }
            return "";

        }


        /// <summary>
        /// 数字信封加密
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="strCertPath">加密证书路径</param>
        /// <returns></returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {

            // Two paths. An existing certificate file is loaded directly into the "EC" slot, and
            // otherwise a certificate is selected through InitECCert.
            if (File.Exists(strCertPath))
            {
                string strKey;

                // Strips the PEM header and footer markers and all CR and LF characters, leaving
                // only the base64 body on one line. For example, "-----BEGIN
                // CERTIFICATE-----\r\nMIIB\r\nAbc\r\n-----END CERTIFICATE-----" becomes "MIIBAbc".
                strKey = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strKey = strKey.Replace("\r", "");
                strKey = strKey.Replace("\n", "");
                // The certificate body goes in the sixth SetCert argument with the DN argument
                // empty, unlike InitECCert, which passes the fixed DN fifth and an empty sixth.
                object[] arrParams = new object[] { "EC", "", "", "", "", strKey };
                this.JITDSignOcx.GetType().InvokeMember("SetCert", BindingFlags.InvokeMethod, null, this.JITDSignOcx, arrParams);


                object retVal;

                // The first EncryptEnvelopStr argument is empty on this path. The other path
                // passes the getCertInfo result there.
                arrParams = new object[] { "", strData };

                retVal = this.JITDSignOcx.GetType().InvokeMember("EncryptEnvelopStr", BindingFlags.InvokeMethod, null, this.JITDSignOcx, arrParams);
                return retVal.ToString();
            }
            else
            {
                // When selection fails, "" is returned and EncryptEnvelopStr is never called.
                if (InitECCert())
                {
                    // Queries selector 0 of the "SC" slot after selecting into "EC", the same
                    // sequence the generated Encrypt script uses.
                    object[] arrParams = new object[] { "SC", 0, "" };
                    var strCert = this.JITDSignOcx.GetType().InvokeMember("getCertInfo", BindingFlags.InvokeMethod, null, this.JITDSignOcx, arrParams);

                    object retVal;

                    arrParams = new object[] { strCert, strData };

                    retVal = this.JITDSignOcx.GetType().InvokeMember("EncryptEnvelopStr", BindingFlags.InvokeMethod, null, this.JITDSignOcx, arrParams);
                    return retVal.ToString();
                }
                else
                    return "";
            }

        }

        /// <summary>
        /// 数字信封解密
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {

            object retVal;

            // This call sits outside the try, so a COM exception from DecryptEnvelop reaches the
            // caller. Only the result check and getData are guarded.
            retVal = this.JITDSignOcx.GetType().InvokeMember("DecryptEnvelop", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { strData });
            try
            {
                // Only 0 counts as success. A result that cannot be converted to an integer
                // throws, is caught below, and also yields "".
                if (Convert.ToInt32(retVal) == 0)
                {
                    object retData;
                    // getData is read only after a zero DecryptEnvelop result, the same order as
                    // the generated Decrypt script.
                    retData = this.JITDSignOcx.GetType().InvokeMember("getData", BindingFlags.InvokeMethod, null, this.JITDSignOcx, new object[] { });

                    return retData.ToString();
                }
                else
                    return "";

            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 获得Client控件调用JS串
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {

            // Builds script text that adds methods to EpCaObj.prototype. Each method finds a
            // control through $$ by an id written by EpClientObj: 'JITDSignOcx', 'Ax' or 'iWebOA'.
            StringBuilder sb = new StringBuilder();
            // UseCustomLayOut picks between two script sets. This branch only returns values. The
            // other branch also writes each value into page elements.
            if (UseCustomLayOut)
			{
				sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
				// Mirrors the server's InitSCCert: a truthy SetCert result returns false, and any
				// exception is passed to ThrowEx with a message.
				sb.AppendLine("EpCaObj.prototype.InitSCCert = function () {try{$$('JITDSignOcx').SetCertChooseType(1);if($$('JITDSignOcx').SetCert('SC', '', '', '', 'CN=CEGN_OCA, O=SIC, S=BeiJing, C=CN', '')){return false;}else{return true;}}catch(ex){ThrowEx('初始化签名证书失败!');} } ");
				sb.AppendLine("EpCaObj.prototype.InitECCert = function () {try{$$('JITDSignOcx').SetCertChooseType(1);if($$('JITDSignOcx').SetCert('EC', '', '', '', 'CN=CEGN_OCA, O=SIC, S=BeiJing, C=CN', '')){return false;}else{return true;}}catch(ex){ThrowEx('初始化加密证书失败!');} }  ");
				sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{if(this.InitSCCert()){return $$('JITDSignOcx').getCertInfo('SC',2,'')}else{return ''}}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{if(this.InitSCCert()){return $$('JITDSignOcx').getCertInfo('SC',9,'')}else{return ''}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{if(this.InitSCCert()){return $$('JITDSignOcx').getCertInfo('SC',8,'')}else{return ''}}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{if(this.InitECCert()){return $$('JITDSignOcx').getCertInfo('EC',8,'')}else{return ''}}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
				// Device and seal reads go to the 'Ax' control rather than the signing control,
				// and need no certificate selection.
				sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('Ax').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
				// Always returns an empty string. The try exists only to keep the same error shape
				// as the other methods.
				sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
				// The year, month and day characters are replaced so the date uses '-' separators.
				// Removing the day character matches the last character GetCertValidDate trims
				// from the server-side value.
				sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{if(this.InitSCCert()){var dt = $$('JITDSignOcx').getCertInfo('SC',6,'').replace('年', '-').replace('月', '-').replace('日', ''); return dt;}else{return ''}}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{return $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
				// Same two-step sequence as the server's SignData: read selector 0 from "SC", then
				// call DetachSignStr with it and the data.
				sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ if(this.InitSCCert()){var zt=$$('JITDSignOcx').GetCertInfo('SC',0,'');return $$('JITDSignOcx').DetachSignStr(zt,OrgData)}else{return''}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
				// Uses loose equality, so both '0' and 0 from the control give true, the same
				// convention as the server's DataVerify.
				sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('JITDSignOcx').VerifyDetachedSignStr(SinInfo,OrgData) == '0';}catch(ex){ThrowEx('数据验签出现异常!');}}");
				// SignFile and VerifyFile use the Ex variants, which take a file path instead of a
				// data string. The verify call passes an empty middle argument.
				sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{if(this.InitSCCert()){var zt=$$('JITDSignOcx').GetCertInfo('SC',0,'');return $$('JITDSignOcx').DetachSignEx(zt,FilePath,'')}else{return''}}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{return $$('JITDSignOcx').VerifyDetachedSignEx(SinInfo,'',FilePath) == '0';}catch(ex){ThrowEx('文件验签出现异常!');}}");
				sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData){try{if(this.InitECCert()){var zt=$$('JITDSignOcx').GetCertInfo('SC',0,'');return $$('JITDSignOcx').EncryptEnvelopStr(zt,OrgData)}else{return''}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
				// A nonzero DecryptEnvelop result is thrown as an Error carrying that code, caught
				// at once, and reported through ThrowEx together with ex.description.
				sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var isOk=$$('JITDSignOcx').DecryptEnvelop(JiaMiData);if(isOk==0){return $$('JITDSignOcx').getData()}else{throw(new Error(-1,isOk))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
				sb.AppendLine("EpCaObj.prototype.Bfjg = function () {try{if(this.InitSCCert()){return $$('JITDSignOcx').getCertInfo('SC',1,'')}else{return ''}}catch(ex){ThrowEx('读取证书DN项出现异常，请检查锁是否插好!');}}");
				// Runs only when LoadSignature(true) returns falsy. xh of -1 takes every seal, and
				// any other value takes only that index. Each entry is "(i+1)-name@@@data|||". The
				// first 65 characters of ImgValue are dropped, and the rest is decoded with the
				// seal's SerialNumber and re-encoded with the given alphabet. The trailing "|||"
				// is cut, so two seals give "1-A@@@x|||2-B@@@y". Output of 10 characters or fewer
				// returns ''.
				sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
				// Has no try, so a control exception reaches the page's caller directly.
				sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(7, pwd, '');}");
			}
			else
			{
				// Same methods as the custom branch. Most of them also store their result in
				// elements whose ids start with the literal "[PID]" text, which is not replaced in
				// this method.
				sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
				sb.AppendLine("EpCaObj.prototype.InitSCCert = function () {try{$$('JITDSignOcx').SetCertChooseType(1);if($$('JITDSignOcx').SetCert('SC', '', '', '', 'CN=CEGN_OCA, O=SIC, S=BeiJing, C=CN', '')){return false;}else{return true;}}catch(ex){ThrowEx('初始化签名证书失败!');} } ");
				sb.AppendLine("EpCaObj.prototype.InitECCert = function () {try{$$('JITDSignOcx').SetCertChooseType(1);if($$('JITDSignOcx').SetCert('EC', '', '', '', 'CN=CEGN_OCA, O=SIC, S=BeiJing, C=CN', '')){return false;}else{return true;}}catch(ex){ThrowEx('初始化加密证书失败!');} }  ");
				// The field is written even when selection fails, so it is overwritten with ''
				// rather than keeping an earlier value.
				sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var rtn=''; if(this.InitSCCert()){rtn = $$('JITDSignOcx').getCertInfo('SC',2,'')}else{rtn = '';} $$('[PID]SN').value =rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var rtn=''; if(this.InitSCCert()){rtn = $$('JITDSignOcx').getCertInfo('SC',9,'')}else{rtn = '';} $$('[PID]CN').value =rtn; return rtn; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var rtn=''; if(this.InitSCCert()){rtn = $$('JITDSignOcx').getCertInfo('SC',8,'')}else{rtn = ''; } $$('[PID]PublicKey').value = rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var rtn=''; if(this.InitECCert()){rtn = $$('JITDSignOcx').getCertInfo('EC',8,'')}else{rtn = '';} $$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn =  $$('Ax').ReadSerial(4); $$('[PID]DeviceNum').value=rtn; return rtn; }catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{var rtn= ''; $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('Ax').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
				// Applies the same character replacements as the custom-layout version before
				// storing the date in the [PID]YXQ field.
				sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var rtn ='';if(this.InitSCCert()){var dt = $$('JITDSignOcx').getCertInfo('SC',6,'').replace('年', '-').replace('月', '-').replace('日', ''); rtn = dt;}else{rtn = ''} $$('[PID]YXQ').value=rtn; return rtn; }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{return $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
				// The original data is written to [PID]OrgData before signing, so the form holds
				// both the input and the [PID]DS result, or '' if selection failed.
				sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData; var rtn =''; if(this.InitSCCert()){var zt=$$('JITDSignOcx').GetCertInfo('SC',0,'');rtn = $$('JITDSignOcx').DetachSignStr(zt,OrgData)}else{rtn ='';} $$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('JITDSignOcx').VerifyDetachedSignStr(SinInfo,OrgData) == '0';}catch(ex){ThrowEx('数据验签出现异常!');}}");
				sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{if(this.InitSCCert()){var zt=$$('JITDSignOcx').GetCertInfo('SC',0,'');return $$('JITDSignOcx').DetachSignEx(zt,FilePath,'')}else{return''}}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{return $$('JITDSignOcx').VerifyDetachedSignEx(SinInfo,'',FilePath) == '0';}catch(ex){ThrowEx('文件验签出现异常!');}}");
				sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData){try{if(this.InitECCert()){var zt=$$('JITDSignOcx').GetCertInfo('SC',0,'');return $$('JITDSignOcx').EncryptEnvelopStr(zt,OrgData)}else{return''}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
				sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var isOk=$$('JITDSignOcx').DecryptEnvelop(JiaMiData);if(isOk==0){return $$('JITDSignOcx').getData()}else{throw(new Error(-1,isOk))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
				sb.AppendLine("EpCaObj.prototype.Bfjg = function () {try{if(this.InitSCCert()){return $$('JITDSignOcx').getCertInfo('SC',1,'')}else{return ''}}catch(ex){ThrowEx('读取证书DN项出现异常，请检查锁是否插好!');}}");
				// Identical to the custom-layout ReadSealInfo, so seal reading does not depend on
				// the layout choice.
				sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
				sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(7, pwd, '');}");
			}
			return sb;
		}

        /// <summary>
        /// 获得Client控件对象串
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sb = new StringBuilder();
            // Zero-size object tags whose ids are exactly the names the generated script passes to
            // $$. Renaming an id breaks every script method that uses it.
            sb.AppendLine("<object classid='clsid:707C7D52-85A8-4584-8954-573EFCE77488' width='0' height='0' id='JITDSignOcx'></object>");
			sb.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' width='0' height='0' id='Ax' ></object>");
			sb.AppendLine("<object classid='clsid:219D9F1F-DE00-4C5C-82E9-E8CBAA79CB6D' width='0' height='0' id='iWebOA'></object>");
			return sb;
        }


        #region 弃用或废弃

        /// <summary>
        /// 获得Client控件的类名
        /// </summary>
        /// <returns></returns>
        public override string EpClientAxdName()
        {
            // Returns "".
            return "";
        }

        /// <summary>
        /// Returned as-is by GetProgID.
        /// </summary>
        private string[] ProgIDS = new string[] { 
                "Foxit.FoxitReaderSDKCtrl.3",
                "JITComVCTK.JITVCTK.1",
            };

        /// <summary>
        /// 介质类型
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            // Always the constant "2".
            return "2";
        }

        /// <summary>
        /// 获得静态CLIENT代码
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so no static client script is produced.
            StringBuilder sb = new StringBuilder();

            return sb;
        }

        /// <summary>
        /// 获得服务器维护的证书
        /// </summary>
        /// <returns></returns>
        public override string GetServerCer()
        {
            // Always "".
            return "";
        }



        /// <summary>
        /// 服务端数据验证2
        /// </summary>
        /// <param name="OrgDate"></param>
        /// <param name="Cer"></param>
        /// <param name="Ds"></param>
        /// <returns></returns>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {

            // Ignores all three arguments and returns "", so it never reports a verification
            // result.
            return "";
        }

        /// <summary>
        ///  服务端签名数据
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="nDigest"></param>
        /// <returns></returns>
        public override string SignDataOnServer(string strData, short nDigest)
        {

            // Ignores its arguments and returns "", so no server-side signature is produced.
            return "";

        }

        /// <summary>
        /// 获得随机数
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public override string GetRandomData(int length)
        {
            // length is ignored and the result is "".
            return "";
        }



        #endregion

    }
}

/*
 * Produces the client-side certificate script and markup for a second device family, and its
 * server-side hooks return fixed values. EpClientObj emits five hidden ActiveX objects, and
 * EpClientJS emits JavaScript methods on EpCaObj.prototype that drive them through $$ by id. Most
 * generated methods pass data through object properties: they set inputs such as CertType or
 * B64SessionKey, call a method that returns a status code, then read CertInfo, B64Signature or
 * B64SessionKey. ReadInfo keeps CertType and SelCertAlways between calls, so what one reader sees
 * depends on what the previous reader set.
 */
namespace NorvoBex.TELRONO
{
    internal class TELRONOImp : NorvoBex.JSCA.JSCAImp
    {
        /// <summary>
        /// Returns a new builder. Both branches define the same methods, and the else branch also
        /// copies most results into page fields whose ids begin with [PID].
        /// </summary>
        public override System.Text.StringBuilder EpClientJS()
        {
            System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
            if ((this.UseCustomLayOut))
            {
                // No login step or PIN prompt is generated; initialisation only sets Debug_ to 0
                // on ReadInfo and returns true.
                sbResult.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('ReadInfo').Debug_ = 0;return true;}");
                // Each reader sets CertType before calling gtGetCertInfo because ReadInfo is
                // shared. SN, CN and SignCert use 1, while EncCert and CertSubjectKeyID use 0.
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(7);return $$('ReadInfo').CertInfo; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // Cuts the name from the subject string according to a marker. With
                // 'OID.2.5.4.45=entCert2' it is the text between the last 'O=' and the last ',
                // OU='. With 'userCert2' it is between the last 'G=' and the last ', CN='.
                // Otherwise it is the third '@'-separated field, so "a@b@c" gives "c". lastIndexOf
                // must be above 0, so a marker at position 0 does not match.
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(1);var fname = $$('ReadInfo').CertInfo; if(fname.lastIndexOf('OID.2.5.4.45=entCert2') > 0){ return fname.substring(fname.lastIndexOf('O=') + 2, fname.lastIndexOf(', OU='));} else if (fname.lastIndexOf('OID.2.5.4.45=userCert2') > 0){ return fname.substring(fname.lastIndexOf('G=') + 2, fname.lastIndexOf(', CN=')); }else { return fname.split('@')[2]; }}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('ReadInfo').CertType = 1; $$('ReadInfo').gtGetCertInfo(8);return $$('ReadInfo').CertInfo; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                // Sets SelCertAlways to 1 and CertType to 0 and leaves both in place on ReadInfo
                // for later readers.
                sbResult.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('ReadInfo').SelCertAlways = 1;$$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertInfo(8);return $$('ReadInfo').CertInfo;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('JSKeySerial').gtKeySerial();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertSubjectIdentifier();return $$('ReadInfo').CertInfo;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('JSAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('JSAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Sets no CertType, so the validity comes from whichever certificate the last
                // reader selected. The result is the text before the first space, so "X Y" gives
                // "X". With no space, indexOf returns -1, substring treats it as 0, and the result
                // is empty.
                sbResult.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('ReadInfo').gtGetCertInfo(5);var dt = $$('ReadInfo').CertInfo; return dt.substring(0,dt.indexOf(' '));}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // gtPKCS1 returns 0 on success, and the signature is then read from B64Signature;
                // any other status gives an empty string. SignData passes the data with 1 and
                // SignFile passes the path with 2. VerifyData and VerifyFile pass the same 1 and 2
                // to gtVerifySignatrue and accept only 0.
                sbResult.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ var b = $$('JSsign').gtPKCS1(OrgData, 1);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(OrgData, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sbResult.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var b = $$('JSsign').gtPKCS1(FilePath, 2);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(FilePath, SingCerInfo, SinInfo, 2) == 0);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                // B64SessionKey is both input and output: the plaintext is written to it,
                // gtEncryptSessionKey runs, and on status 0 the same property holds the result. A
                // nonzero status is reported through ThrowEx inside the try.
                sbResult.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$('JsEnDecrypt').Debug_ = 0; $$('JsEnDecrypt').B64SessionKey = OrgData;if ($$('JsEnDecrypt').gtEncryptSessionKey() == 0) {return $$('JsEnDecrypt').B64SessionKey;}else {ThrowEx('加密失败！');}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // On a nonzero status this throws an Error built with the legacy JScript
                // two-argument form, which puts the status in description. The catch appends
                // ex.description to its message.
                sbResult.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('JsEnDecrypt').Debug_=0;$$('JsEnDecrypt').B64SessionKey=JiaMiData;var rtn=$$('JsEnDecrypt').gtDecryptSessionKey();if(rtn==0){return $$('JsEnDecrypt').B64SessionKey}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                sbResult.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = JSCA_CA OU = JSCA O = 江苏省电子商务证书认证中心有限责任公司 C = CN';}");
                // Forwards the PIN to iWebOA.CheckUserPin with first argument 17 and an empty
                // third argument.
                sbResult.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(17, pwd, '');}");
            }
            else
            {
                // Same scripts as above, but every reader except ReadQianZhangInfo stores its
                // result in a [PID] field after a successful read.
                sbResult.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('ReadInfo').Debug_ = 0;return true;}");
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(7);var rtn = $$('ReadInfo').CertInfo;$$('[PID]SN').value = rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // rtn is declared with var in each branch. JavaScript hoists it to function scope,
                // so the field write after the if/else sees whichever branch assigned it.
                sbResult.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('ReadInfo').CertType = 1;$$('ReadInfo').gtGetCertInfo(1);var fname = $$('ReadInfo').CertInfo; if(fname.lastIndexOf('OID.2.5.4.45=entCert2') > 0){ var rtn=fname.substring(fname.lastIndexOf('O=') + 2, fname.lastIndexOf(', OU='));} else if (fname.lastIndexOf('OID.2.5.4.45=userCert2') > 0){ var rtn = fname.substring(fname.lastIndexOf('G=') + 2, fname.lastIndexOf(', CN=')); }else { var rtn = fname.split('@')[2];} $$('[PID]CN').value=rtn; return rtn; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('ReadInfo').CertType = 1; $$('ReadInfo').gtGetCertInfo(8);var rtn = $$('ReadInfo').CertInfo;$$('[PID]PublicKey').value=rtn;return rtn;  }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('ReadInfo').SelCertAlways = 1;$$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertInfo(8);var rtn = $$('ReadInfo').CertInfo; $$('[PID]EPublicKey').value=rtn; return rtn ; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('JSKeySerial').gtKeySerial(); $$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('ReadInfo').CertType = 0;$$('ReadInfo').gtGetCertSubjectIdentifier();var rtn = $$('ReadInfo').CertInfo;$$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = $$('JSAx').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('JSAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('ReadInfo').gtGetCertInfo(5);var dt = $$('ReadInfo').CertInfo; var rtn = dt.substring(0,dt.indexOf(' '));$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Writes the input to [PID]OrgData before signing. It writes [PID]DS even when
                // gtPKCS1 fails, in which case DS becomes an empty string. SignFile writes neither
                // field.
                sbResult.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData; var b = $$('JSsign').gtPKCS1(OrgData, 1);var rtn = ''; if (b == 0) {rtn = $$('JSsign').B64Signature;}else {rtn = '';} $$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(OrgData, SingCerInfo, SinInfo, 1) == 0);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sbResult.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var b = $$('JSsign').gtPKCS1(FilePath, 2);if (b == 0) {return $$('JSsign').B64Signature;}else {return '';}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{$$('JSverify').Debug_ = 0; return ($$('JSverify').gtVerifySignatrue(FilePath, SingCerInfo, SinInfo, 2) == 0);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sbResult.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{$$('JsEnDecrypt').Debug_ = 0; $$('JsEnDecrypt').B64SessionKey = OrgData;if ($$('JsEnDecrypt').gtEncryptSessionKey() == 0) {return $$('JsEnDecrypt').B64SessionKey;}else {ThrowEx('加密失败！');}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sbResult.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('JsEnDecrypt').Debug_=0;$$('JsEnDecrypt').B64SessionKey=JiaMiData;var rtn=$$('JsEnDecrypt').gtDecryptSessionKey();if(rtn==0){return $$('JsEnDecrypt').B64SessionKey}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                sbResult.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = JSCA_CA OU = JSCA O = 江苏省电子商务证书认证中心有限责任公司 C = CN';}");
                sbResult.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(17, pwd, '');}");
            }
            return sbResult;
        }
        /// <summary>
        /// Emits five zero-size object tags. The ids JSsign, JSverify, JsEnDecrypt, ReadInfo and
        /// JSAx must match the names the script passes to $$ exactly, including the mixed case of
        /// JsEnDecrypt.
        /// </summary>
        public override System.Text.StringBuilder EpClientObj()
        {
            System.Text.StringBuilder sbResult = new System.Text.StringBuilder();
            sbResult.AppendLine("<object classid='clsid:13BAEB81-CE23-40EE-911A-04550079D820' height='0' width='0' id='JSsign' ></object>");
            sbResult.AppendLine("<object classid='clsid:DB61A0CF-C62F-454F-AA74-9235C8A08EDB' height='0' width='0' id='JSverify' ></object>");
            sbResult.AppendLine("<object classid='clsid:F11BC838-0D56-47F4-8984-99325F03B6BB' height='0' width='0' id='JsEnDecrypt' ></object>");
            sbResult.AppendLine("<object classid='clsid:5CFC9864-E612-41D0-B564-F7872562F5D7' height='0' width='0' id='ReadInfo' ></object>");
            sbResult.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='JSAx' ></object>");
            return sbResult;
        }
        /// <summary>
        /// The remaining overrides return fixed values whatever their arguments: an empty name and
        /// script, certificate type "2", and empty strings for the server certificate, server
        /// verification, server signing and random data.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }
        public override System.Text.StringBuilder EpClientJS4JS()
        {
            return new System.Text.StringBuilder();
        }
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

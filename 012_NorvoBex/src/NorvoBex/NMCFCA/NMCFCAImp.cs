/*
 * Emits the browser-side script and embedded ActiveX objects that let a page read certificates
 * from a hardware key, sign, verify, encrypt and decrypt through the object named AXSecurity.
 * EpClientObj supplies the three zero-sized objects (AXSecurity, pObj, pExt) that every generated
 * script function looks up through $$, so both outputs must be placed on the same page. The
 * generated functions share the page globals SignSn and EncSn: InitClientCert fills SignSn and
 * EncCert fills EncSn, and later calls reopen certificates by those serial numbers. The
 * server-side overrides return fixed values.
 */
using System;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;


namespace NorvoBex.NMCFCA
{
    /// <summary>
    /// Overrides the NMCA.NMCAImp hooks; only EpClientJS and EpClientObj produce non-empty output.
    /// </summary>
    internal class NMCFCAImp: NMCA.NMCAImp
    {
        /// <summary>
        /// Returns "0" for any arguments; the arguments are not read.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                return "0";
            }
            catch (Exception)
            {
                return "1";
            }
        }
        /// <summary>
        /// Builds the script as one line per AppendLine call, so the caller receives the whole
        /// script text at once. Both branches define the same functions with the same signatures.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder str = new StringBuilder();
            // With UseCustomLayOut set, the functions only return their values. Otherwise each
            // reader also copies its result into a page field.
            if (UseCustomLayOut)
            {
                // InitClientCert must run before the signing and certificate readers, because they
                // reopen the certificate by the SignSn it stores; if OpenCert fails it returns
                // false and SignSn stays unset.
                str.AppendLine("EpCaObj.prototype.InitClientCert = function () {if($$('AXSecurity').OpenCert(0, '', 1)){ SignSn=$$('AXSecurity').GetCertInfo(2,''); return true;}else{return false;} } ");
                str.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ if($$('AXSecurity').OpenCert(2,SignSn,1)){return $$('AXSecurity').GetCertInfo(2,'');} }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ if($$('AXSecurity').OpenCert(2,SignSn,1)){return $$('AXSecurity').GetCertInfo(1,'CN').substring(3);}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.SignCert = function () {try{if($$('AXSecurity').OpenCert(2,SignSn,1)){ return $$('AXSecurity').GetCertInfo(5,'');}}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                // EncCert opens with mode 2 instead of 1 and records EncSn as a side effect, which
                // CertSubjectKeyID depends on.
                str.AppendLine("EpCaObj.prototype.EncCert = function () {try{ if($$('AXSecurity').OpenCert(0,'',2)){EncSn=$$('AXSecurity').GetCertInfo(2,'');return $$('AXSecurity').GetCertInfo(5,'');}}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('pExt').WebGetKeySn();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // When EncSn is empty, or reopening by it fails, the key id is read from a fresh
                // OpenCert(0,'',2) instead; if both opens fail the function returns undefined.
                str.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ if(EncSn != '' && $$('AXSecurity').OpenCert(2,EncSn,2)){ return $$('AXSecurity').GetCertInfo(4,'');}else { if($$('AXSecurity').OpenCert(0,'',2)) {return $$('AXSecurity').GetCertInfo(4,'');  } }}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                // Passing -1 asks ReadSealInfo for every seal rather than one index.
                str.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return ReadSealInfo(-1);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ return $$('AXSecurity').GetCertEndDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Signing fails silently, returning undefined, when SetSignerCert rejects SignSn;
                // only a thrown error reaches ThrowEx.
                str.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ if($$('AXSecurity').SetSignerCert(2,SignSn)){ return $$('AXSecurity').SignString(OrgData, false);}}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('AXSecurity').VerifyString(SinInfo, false,true, OrgData);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // SignFile and VerifyFile sign and verify the HashFile result from iWebOA rather
                // than the file contents, so both sides must hash the same path identically.
                str.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ if($$('AXSecurity').SetSignerCert(2,SignSn)){ return $$('AXSecurity').SignString($$('iWebOA').HashFile(FilePath), false);}}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('AXSecurity').VerifyString(SinInfo, false,true ,$$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件验签出现异常!');}}");
                str.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{if($$('AXSecurity').AddRecipientCert(0,'')){ return $$('AXSecurity').EncryptString(OrgData);}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // An empty decryption result triggers an alert and returns undefined instead of
                // throwing.
                str.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{var rtn = $$('AXSecurity').DecryptString(JiaMiData); if(rtn!='') return rtn; else alert('解密失败！！');}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                str.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = NMG Certificate Authority Center,O = NMG CA,C = CN';}");
                // Emitted as a plain function, not a prototype method, so QianZhangInfo can call
                // it directly.
                str.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            else
            {
                // The else branch mirrors the one above, but its readers write into elements whose
                // ids start with the literal token [PID] followed by SN, CN, PublicKey,
                // EPublicKey, DeviceNum, CK, QZ, YXQ, OrgData or DS.
                str.AppendLine("EpCaObj.prototype.InitClientCert = function () {if($$('AXSecurity').OpenCert(0, '', 1)){ SignSn=$$('AXSecurity').GetCertInfo(2,''); return true;}else{return false;} } ");
                str.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ if($$('AXSecurity').OpenCert(2,SignSn,1)){var rtn = $$('AXSecurity').GetCertInfo(2,''); $$('[PID]SN').value=rtn; return rtn;} }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ if($$('AXSecurity').OpenCert(2,SignSn,1)){var rtn = $$('AXSecurity').GetCertInfo(1,'CN').substring(3); $$('[PID]CN').value=rtn; return rtn;}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.SignCert = function () {try{if($$('AXSecurity').OpenCert(2,SignSn,1)){ var rtn = $$('AXSecurity').GetCertInfo(5,''); $$('[PID]PublicKey').value=rtn; return rtn;}}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.EncCert = function () {try{ if($$('AXSecurity').OpenCert(0,'',2)){ EncSn=$$('AXSecurity').GetCertInfo(2,'');var rtn = $$('AXSecurity').GetCertInfo(5,''); $$('[PID]EPublicKey').value=rtn; return rtn;}}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('pExt').WebGetKeySn(); $$('[PID]DeviceNum').value=rtn; return rtn; }catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ if(EncSn != '' && $$('AXSecurity').OpenCert(2,EncSn,2)){ var rtn = $$('AXSecurity').GetCertInfo(4,''); $$('[PID]CK').value=rtn; return rtn;}else { if($$('AXSecurity').OpenCert(0,'',2)) { var rtn = $$('AXSecurity').GetCertInfo(4,''); $$('[PID]CK').value=rtn; return rtn; } }}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = ReadSealInfo(-1); $$('[PID]QZ').value=rtn; return rtn; }catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var rtn = $$('AXSecurity').GetCertEndDate(); $$('[PID]YXQ').value=rtn; return rtn ;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // OrgData is written to its field before SetSignerCert runs, so the field is
                // filled even when signing fails.
                str.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{  $$('[PID]OrgData').value=OrgData; if($$('AXSecurity').SetSignerCert(2,SignSn)){ var rtn = $$('AXSecurity').SignString(OrgData, false); $$('[PID]DS').value=rtn; return rtn; }}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('AXSecurity').VerifyString(SinInfo, false,true, OrgData);}catch(ex){ThrowEx('数据验签出现异常!');}}");
                str.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ if($$('AXSecurity').SetSignerCert(2,SignSn)){ return $$('AXSecurity').SignString($$('iWebOA').HashFile(FilePath), false);}}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('AXSecurity').VerifyString(SinInfo, false,true ,$$('iWebOA').HashFile(FilePath));}catch(ex){ThrowEx('文件验签出现异常!');}}");
                str.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{if($$('AXSecurity').AddRecipientCert(0,'')){ return $$('AXSecurity').EncryptString(OrgData);}}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                str.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ var rtn = $$('AXSecurity').DecryptString(JiaMiData); if(rtn!='') return rtn; else alert('解密失败！！');}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                str.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = NMG Certificate Authority Center,O = NMG CA,C = CN';}");
                // ReadSealInfo continues only when LoadSignature(true) returns a falsy value. For
                // each selected seal it appends "n-name@@@data|||", where n is the 1-based index.
                // The data is ImgValue with its first 65 characters dropped, decoded with the
                // seal's SerialNumber and re-encoded with the given alphabet. The trailing "|||"
                // is then cut: two seals A and B give "1-A@@@x|||2-B@@@y". Results of 10
                // characters or fewer, including no seals, return ''.
                str.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            // Returns the builder unconverted so callers can append to it before rendering.
            return str;
        }

        /// <summary>
        /// The ids AXSecurity, pObj and pExt must match the $$ lookups in the generated script; the
        /// zero size keeps the objects invisible.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder str = new StringBuilder();
            str.AppendLine("<object classid='clsid:F5A1E785-0D4A-4E07-A3E7-15B1D3AF52E6' height='0' width='0' id='AXSecurity'></object>");
            str.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            str.AppendLine("<object classid='clsid:C044E18E-417C-441C-8156-91D9F5544E02' width='0' height='0' id='pExt'></object>");
            return str;
        }

        /// <summary>
        /// No script is produced for the JS-only variant.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// Returns an empty name.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Always reports "2".
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// No server certificate is supplied; the result is always empty.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string regardless of input.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// Produces no server-side signature; strData and nDigest are not read.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string for any length, including zero or negative.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }
    }
}

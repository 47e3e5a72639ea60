/*
 * Supplies one certificate-device implementation of the CFCAImp contract. It provides three
 * things: the ProgIDs to probe for, a block of client-side JavaScript that attaches methods to
 * EpCaObj.prototype, and server-side helpers that repeat part of that logic through calls by name.
 * The generated script reaches page controls through $$ by id (DigitalSignOCX, CFAx, DSVerifyOCX,
 * EncryptOCX, DeCryptOCX, iWebOA) and reports failures through ThrowEx. UseCustomLayOut, inherited
 * from the base class, chooses whether each reader only returns its value or also copies it into a
 * page field. The server helpers work on objects held in base-class fields, and DataVerifyOnServer
 * creates its verifier on first use.
 */
using System;
using System.Text;
using NorvoBex.CFCA;
using System.Reflection;
namespace NorvoBex.DORSARIO
{
    class DORSARIOImp : CFCAImp
    {
        /// <summary>
        /// Returned as-is by GetProgID, so every caller gets this same array instance, and writing
        /// into it changes what later calls on this object see.
        /// </summary>
        private string[] ProgIDS = new string[] { "Foxit.FoxitReaderSDKCtrl.3", "DECRYPTAX.DeCryptAxCtrl.1" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Builds the script as text with one prototype assignment per line; nothing is run on the
        /// server. Both branches define the same methods with the same device calls, so editing a
        /// device call in one branch leaves the other unchanged.
        /// </summary>
        public override System.Text.StringBuilder EpClientJS()
        {
            StringBuilder sRtn = new StringBuilder();
            if (UseCustomLayOut)
            {
                // Custom-layout branch: each method only returns what the control gives and writes
                // nothing into the page.
                sRtn.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Signing-certificate reads call SelectCert(1) first, and encryption-certificate
                // or key-ID reads call SelectCert(2), so a read does not depend on which slot an
                // earlier call left selected.
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertSn(); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // An '@' after the first character of the DN selects the unit name. Otherwise the
                // text after 'CN=' up to the next comma, or to the end, is taken, and a
                // six-character numeric tail is dropped. Example: 'CN=Test123456,O=X' gives
                // 'Test123456'; '123456' is a number, so 'Test' is returned.
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1);var sCertDN=$$('DigitalSignOCX').GetCertDN();if(sCertDN.indexOf('@')>0){return $$('DigitalSignOCX').GetCertUnitName()}else{var sTemp1,sTemp2;sTemp1=sCertDN.indexOf('CN=');sTemp2=sCertDN.substring(sTemp1,sCertDN.length);sTemp2=sTemp2.indexOf(',')<0?sTemp2.length:sTemp2.indexOf(',');sCertCN=sCertDN.substring(sTemp1+3,sTemp1+sTemp2);if(sCertCN.length>6)if(!isNaN(sCertCN.substring(sCertCN.length-6,sCertCN.length)))sCertCN=sCertCN.substring(0,sCertCN.length-6);return sCertCN}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertConext();}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertEncrypt();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // DeviceNum, QianZhangInfo and ReadQianZhangInfo use the CFAx control instead of
                // DigitalSignOCX and select no certificate first.
                sRtn.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('CFAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertKeyID();}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('CFAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertValidDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('DigitalSignOCX').SignData(OrgData, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // True only when DSVerifyOCX answers the string '1'; any other answer gives false,
                // and a thrown error goes to ThrowEx.
                sRtn.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 2) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sRtn.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 2) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sRtn.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // Decrypt's message appends ex.description from the caught error instead of a
                // fixed hint about the key.
                sRtn.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                // Bfjg returns a constant issuer string with no device access. CheckPin has no
                // try/catch, so errors from iWebOA reach the caller directly.
                sRtn.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");
                sRtn.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            else
            {
                // Non-custom branch: same calls as above, but each certificate and device reader
                // also stores its result in the page element whose id is '[PID]' followed by a
                // suffix (SN, CN, PublicKey, EPublicKey, DeviceNum, CK, QZ, YXQ) before returning
                // it.
                sRtn.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertSn(); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1);var sCertDN=$$('DigitalSignOCX').GetCertDN();if(sCertDN.indexOf('@')>0){var rtn = $$('DigitalSignOCX').GetCertUnitName();$$('[PID]CN').value=rtn; return rtn;}else{var sTemp1,sTemp2;sTemp1=sCertDN.indexOf('CN=');sTemp2=sCertDN.substring(sTemp1,sCertDN.length);sTemp2=sTemp2.indexOf(',')<0?sTemp2.length:sTemp2.indexOf(',');sCertCN=sCertDN.substring(sTemp1+3,sTemp1+sTemp2);if(sCertCN.length>6)if(!isNaN(sCertCN.substring(sCertCN.length-6,sCertCN.length)))sCertCN=sCertCN.substring(0,sCertCN.length-6);$$('[PID]CN').value=sCertCN; return sCertCN}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertConext();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertEncrypt();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('CFAx').ReadSerial(4);$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertKeyID(); $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('CFAx').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertValidDate();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // ReadQianZhangInfo, VerifyData, SignFile, VerifyFile, Encrypt and Decrypt write
                // no page fields in this branch.
                sRtn.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // The input goes to [PID]OrgData before signing and the signature to [PID]DS after
                // it. If signing throws, OrgData is already set while DS keeps its earlier value.
                sRtn.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('DigitalSignOCX').SignData(OrgData, '0');$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 2) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sRtn.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 2) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sRtn.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sRtn.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");
                sRtn.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            
            // The builder itself is returned, so the caller can still append to it.
            return sRtn;

        }
        /// <summary>
        /// Server-side counterpart of the script's ClientSignCertCN, done through calls by name on
        /// g_clsCFSign: select slot 1, read the DN, then either return the unit name or extract the
        /// CN.
        /// </summary>
        public override string GetCertUnitName()
        {
            Type myType2 = g_clsCFSign.GetType();
            myType2.InvokeMember("SelectCert", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { 1 });

            string sCertDN = g_clsCFSign.GetType().InvokeMember("GetCertDN", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
            // An '@' at index 0 does not count, because the test is > 0; such a DN goes to the CN
            // branch.
            if (sCertDN.IndexOf("@") > 0)
            {
                return g_clsCFSign.GetType().InvokeMember("GetCertUnitName", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
            }
            else
            {
                int sTemp1 = sCertDN.IndexOf("CN=");
                // sTemp2 starts at 'CN=' and runs to the end of the DN.
                string sTemp2 = sCertDN.Substring(sTemp1, sCertDN.Length - sTemp1);
                int p = sTemp2.IndexOf(",");
                // Skips the three characters of 'CN=' and stops before the first comma, so p - 3
                // is the length of the CN value.
                string rtn = sTemp2.Substring(3, p - 3);
                if (rtn.Length > 6)
                {
                    string z = rtn.Substring(rtn.Length - 6, 6);
                    int i = 0;
                    // Only a tail that parses as an int is removed: 'Name123456' becomes 'Name',
                    // while 'Name12AB34' is kept whole.
                    if (int.TryParse(z, out i))
                    {
                        rtn = rtn.Substring(0, rtn.Length - 6);
                    }
                }
                return rtn;
            }
        }

        /// <summary>
        /// Returns '0' when the verifier answers '1', and '1' for any other answer, so the two
        /// digits are reversed relative to the verifier's own result.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {

            // The verifier is created from a fixed CLSID only while g_clsCFVerify is null and then
            // kept in that field, so later calls reuse the same object.
            if (g_clsCFVerify == null)
            {
                Type myType = Type.GetTypeFromCLSID(new Guid("1251A5BD-8972-47E8-8BBC-78C70EAF12A6"));
                g_clsCFVerify = System.Activator.CreateInstance(myType);
            }

            Type myType2 = g_clsCFVerify.GetType();

            // The answer is converted to its string form so it can be compared with '1'.
            object rtn = myType2.InvokeMember("DataVerify", BindingFlags.InvokeMethod, null, g_clsCFVerify, new object[] { OrgDate, Cer, Ds, 0, "", 0, 0 }).ToString();
            if ((rtn != null) && Convert.ToString(rtn) == "1") return "0"; else return "1";
        }

        /// <summary>
        /// This implementation adds no extra script here; an empty builder is returned.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            StringBuilder sRtn = new StringBuilder();

            return sRtn;
        }

        /// <summary>
        /// No server certificate is provided; an empty string is returned.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string without reading its arguments.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// No server-side signing: returns an empty string whatever the data or digest value.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string for any requested length.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }
    }

}

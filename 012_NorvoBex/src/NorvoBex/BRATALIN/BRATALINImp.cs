/*
 * Implements a certificate driver on top of the base class in NorvoBex.CFCA and overrides only the
 * parts that differ. On the server side it calls methods on the inherited g_clsCFSign and
 * g_clsCFEncryptData objects by late-bound reflection, so method names are resolved by string at
 * run time. On the client side it produces two pieces of page content that must go together.
 * EpClientObj emits hidden object tags, and EpClientJS emits EpCaObj prototype methods that reach
 * those objects through the same ids. The remaining overrides return empty or fixed values.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using NorvoBex;
using NorvoBex.CFCA;

namespace NorvoBex.BRATALIN
{
    /// <summary>
    /// 使用CFCA的驱动
    /// </summary>
    internal class BRATALINImp : CFCAImp
    {
        /// <summary>
        /// Asks the signing object for the unit name and, when that is empty, derives it from the
        /// certificate DN instead. The script emitted for ClientSignCertCN in EpClientJS repeats
        /// the same fallback, so the server and the client arrive at the same name.
        /// </summary>
        public override string GetCertUnitName()
        {
            // InvokeMember with BindingFlags.InvokeMethod binds by name at run time, so a missing
            // method surfaces as an exception instead of a compile error. Calling ToString on a
            // null result throws NullReferenceException.
            string o_certUnitName = g_clsCFSign.GetType().InvokeMember("GetCertUnitName",
                                                           BindingFlags.InvokeMethod, null,
                                                           g_clsCFSign, new object[] { }).ToString();
            // Only an exact empty string triggers the fallback; a whitespace-only name is returned
            // unchanged.
            if (o_certUnitName == "")
            {
                string o_certDN = g_clsCFSign.GetType().InvokeMember("GetCertDN", BindingFlags.InvokeMethod, null,
                                         g_clsCFSign, null).ToString();
                // Example: the DN 'CN=Demo Unit(01),OU=Dept' splits on ',' to 'CN=Demo Unit(01)',
                // then on '=' to 'Demo Unit(01)', then on '(' to 'Demo Unit'. The first DN
                // component has to contain '=', or index [1] throws IndexOutOfRangeException. With
                // no '(' the whole value is kept.
                string o_certDN1 = o_certDN.Split(',')[0];
                string o_certDN2 = o_certDN1.Split('=')[1];
                o_certUnitName = o_certDN2.Split('(')[0];
            }
            return o_certUnitName;
        }

        /// <summary>
        /// Encrypts strData and returns the encrypted key text. The branch depends only on whether
        /// strCertPath names an existing file. An existing file selects GetEnCryptSKEx with that
        /// path. Anything else, including a null or empty path (File.Exists returns false for
        /// both), selects GetEnCryptSK on the inserted key.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // Both branches overwrite this value, so the empty initial value is never what gets
            // returned.
            string l_enCryptOldSK = "";
            string strCert;
            if (File.Exists(strCertPath))
            {
                ShowLog("\tCFCA使用软证书加密");
                l_enCryptOldSK = g_clsCFEncryptData.GetType().InvokeMember("GetEnCryptSKEx", BindingFlags.InvokeMethod, null,
                                                                g_clsCFEncryptData, new object[] { strData, strCertPath }).ToString();
            }
            else
            {
                ShowLog("\tCFCA使用CA锁加密");
                l_enCryptOldSK = g_clsCFEncryptData.GetType().InvokeMember("GetEnCryptSK", BindingFlags.InvokeMethod, null,
                                                                g_clsCFEncryptData, new object[] { strData }).ToString();
                // After encrypting with the key, this extracts a certificate from the encrypted
                // result through axDeCryptAx1 and passes it to WriteCert. Any exception in these
                // two steps is caught and ignored, so the encrypted value is still returned when
                // no certificate comes out. The file-path branch never runs this step.
                try
                {
                    strCert = axDeCryptAx1.GetCertFromTwiceEncryptedSK(l_enCryptOldSK);
                    WriteCert(strCert);
                }
                catch (Exception)
                {
                }
            }
            return l_enCryptOldSK;
        }

        #region 方正工程师方提供的函数,此区域代码为样板.要求客户端组件的动态库要有这些函数

        /// <summary>
        /// Builds JavaScript that defines methods on EpCaObj.prototype, one per line. Both branches
        /// define the same methods with the same control calls. The only difference is that when
        /// UseCustomLayOut is false, each reading is also copied into page fields named with the
        /// literal '[PID]' prefix before it is returned. The methods depend on the ids emitted by
        /// EpClientObj. iWebOA, used by CheckPin, is not among those ids.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder sbHtml = new StringBuilder();

            if (UseCustomLayOut)
            {
                sbHtml.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");

                // SelectCert(1) runs before reading signing-certificate values and SelectCert(2)
                // before EncCert and CertSubjectKeyID. Each method selects again instead of
                // relying on an earlier call, so the methods can be called in any order.
                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertSn(); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                // Mirrors GetCertUnitName above: an empty unit name falls back to the value of the
                // first DN component, cut at '('.
                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertUnitName();if (rtn == '') { return $$('DigitalSignOCX').GetCertDN().split(',')[0].split('=')[1].split('(')[0];}else return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertConext();}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertEncrypt();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('CFAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertKeyID();}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('CFAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertValidDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('DigitalSignOCX').SignData(OrgData, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                // DataVerify's result is compared with the string '1', so VerifyData returns a
                // boolean. VerifyFile does the same with FileVerify.
                sbHtml.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");

                // Encrypt and Decrypt use separate controls, EncryptOCX and DeCryptOCX. Decrypt
                // appends ex.description to its message, while the other methods throw a fixed
                // text.
                sbHtml.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");

                // Returns a fixed string without touching any control.
                sbHtml.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");

                // Unlike the other methods, CheckPin has no try/catch, so a control error reaches
                // the caller without the ThrowEx message.
                sbHtml.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(20, pwd, 'XiangSheng Cryptographic Service Provider');}");
            }
            else
            {

                // This branch makes the same control calls as the custom layout. In addition,
                // ClientSignCertSN through CertYouXiaoQi, and SignData, assign their result to the
                // .value of a '[PID]'-prefixed field (SN, CN, PublicKey, EPublicKey, DeviceNum,
                // CK, QZ, YXQ, DS) before returning it.
                sbHtml.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");

                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertSn(); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertUnitName();if(rtn==''){rtn = $$('DigitalSignOCX').GetCertDN().split(',')[0].split('=')[1].split('(')[0];} $$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertConext();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertEncrypt();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('CFAx').ReadSerial(4);$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertKeyID(); $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('CFAx').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertValidDate();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                // From here to the end of the branch, only SignData writes fields; the others
                // match the custom-layout versions exactly.
                sbHtml.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                // The OrgData field is written before signing, so it holds the input even when
                // SignData then throws and DS keeps its previous value.
                sbHtml.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('DigitalSignOCX').SignData(OrgData, '0');$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");


                sbHtml.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sbHtml.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sbHtml.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");

                sbHtml.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(20, pwd, 'XiangSheng Cryptographic Service Provider');}");
            }
            return sbHtml;

        }

        /// <summary>
        /// Emits five zero-sized object tags. Their id attributes are the names the EpClientJS
        /// script passes to $$, so an id changed here has to change there too.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sbHtml = new StringBuilder();
            sbHtml.AppendLine("<object classid='clsid:5E15EC85-8A67-4420-A8BC-4E0D0FEF58AA' height='0' width='0' id='DigitalSignOCX' ></object>");
            sbHtml.AppendLine("<object classid='clsid:1251A5BD-8972-47E8-8BBC-78C70EAF12A6' height='0' width='0' id='DSVerifyOCX'  ></object>");
            sbHtml.AppendLine("<object classid='clsid:0316BA2A-ED6C-45A3-996C-407E44976EAE' height='0' width='0' id='EncryptOCX'  ></object>");
            sbHtml.AppendLine("<object classid='clsid:701E42AC-2274-4703-8CE4-68D74C61315C' height='0' width='0' id='DeCryptOCX'  ></object>");
            sbHtml.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='CFAx'  ></object>");

            return sbHtml;
        }

        /// <summary>
        /// This driver adds no extra script; the builder comes back empty.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// Returns an empty name for every call.
        /// </summary>
        public override String EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Returns the fixed code "2" regardless of state.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        #endregion

        #region 测试代码

        /// <summary>
        /// Returns an empty string instead of a certificate.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }



        #endregion

        #region 不用实现的代码


        /// <summary>
        /// Returns "" for every input; the arguments are not read.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// Returns "" whatever strData and nDigest are.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        /// <summary>
        /// Returns "" for any length, including zero or negative values.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }

        #endregion

    }
}

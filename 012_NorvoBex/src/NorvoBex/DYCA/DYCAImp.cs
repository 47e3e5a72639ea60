/*
 * Adapts a set of COM signing, verification and encryption components to the CommonCA contract,
 * either by calling them late-bound from .NET or by emitting HTML and JavaScript that drive the
 * same components in the page. CAInit must run first: it creates the three COM objects that the
 * certificate, signing and encryption overrides reach through InvokeMember, plus a hidden Form1
 * whose ActiveX control decrypts and extracts certificates. Certificate getters read whichever
 * certificate SelectCert last chose, so GetCertSN and GetCertConext pick slot 1 and GetCertEncrypt
 * picks slot 2 before reading. The file also holds a connection-point event provider for the
 * decryption control and the designer-built form that hosts it.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using System.Web;
using System.Reflection;
using System.IO;
using AxDECRYPTAXLib;
using System.Management;
namespace NorvoBex.DYCA
{
    internal class DYCAImp : CommonCA
    {
        #region 变量
        /// <summary>
        /// Late-bound signing object created by CAInit; certificate selection, reading and data
        /// signing all go through it, and it stays null until CAInit succeeds past its first step.
        /// </summary>
        private object g_clsCFSign = null;
        /// <summary>
        /// Late-bound verification object; CAInit creates it, and DataVerifyOnServer also creates
        /// it on demand when it is still null.
        /// </summary>
        private object g_clsCFVerify = null;
        /// <summary>
        /// Late-bound encryption object used only by GetEncryptSK.
        /// </summary>
        private object g_clsCFEncryptData = null;
        /// <summary>
        /// Taken from the hidden Form1 in CAInit rather than created alone, so it has a parent
        /// form; GetDecryptSK and the certificate extraction in GetEncryptSK depend on it.
        /// </summary>
        public AxDeCryptAx axDeCryptAx1 = null;
        Form1 frm = null;

        /// <summary>
        /// Returned unchanged by GetProgID; the array instance is shared, so a caller that edits it
        /// changes later results.
        /// </summary>
        private string[] ProgIDS = { "Foxit.FoxitReaderSDKCtrl.3", "DECRYPTAX.DeCryptAxCtrl.1" };
        #endregion


        #region  继承的方法
        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Creation is ordered sign, verify, encrypt, then the form; if any step throws, the method
        /// returns 0 but objects created before the failure stay assigned. Activator.CreateInstance
        /// throws when the class is not registered, which is the usual route to 0.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type tpG_clsCFSign = Type.GetTypeFromCLSID(new Guid("5E15EC85-8A67-4420-A8BC-4E0D0FEF58AA"));
                g_clsCFSign = Activator.CreateInstance(tpG_clsCFSign);
                ShowLog("g_clsCFSign完成");
                Type tpG_clsCFVerify = Type.GetTypeFromCLSID(new Guid("1251A5BD-8972-47E8-8BBC-78C70EAF12A6"));
                g_clsCFVerify = Activator.CreateInstance(tpG_clsCFVerify);
                ShowLog("g_clsCFVerify完成");
                Type tpG_clsCFEncryptData = Type.GetTypeFromCLSID(new Guid("0316BA2A-ED6C-45A3-996C-407E44976EAE"));
                g_clsCFEncryptData = Activator.CreateInstance(tpG_clsCFEncryptData);
                ShowLog("g_clsCFEncryptData完成");

                frm = new Form1();
                axDeCryptAx1 = frm.axDeCryptAx1;
                ShowLog("axDeCryptAx1完成");
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Only drops references; after this, every COM-backed override throws
        /// NullReferenceException until CAInit runs again.
        /// </summary>
        public override void CAClose()
        {
            g_clsCFSign = null;
            g_clsCFVerify = null;
            g_clsCFEncryptData = null;

            axDeCryptAx1 = null;
        }


        /// <summary>
        /// 证书初始化/用SelectCert接口
        /// </summary>
        /// <param name="CertType">类型   1签名证书 2加密证书</param>
        public override int CertInit(int CertType,string szSignCert,string szEncCert)
        {
            // Succeeds with 1 when GetSelCertSign returns a non-empty string, 0 for an empty one;
            // the CertType and certificate arguments are not consulted.
            object objTmp = g_clsCFSign.GetType().InvokeMember("GetSelCertSign", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { });
            if (objTmp.ToString() != "")
            {
                return 1;
            }
            else
                return 0;
        }



        public override string GetCertSN()
        {
            // Slot 1 is selected first so the serial number comes from the signing certificate and
            // not from a slot chosen by an earlier call.
            g_clsCFSign.GetType().InvokeMember("SelectCert", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { 1 });
            return g_clsCFSign.GetType().InvokeMember("GetCertSN", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
        }

        public override string GetCertUnitName()
        {
            // Does not call SelectCert, so it reads whichever certificate was selected last, for
            // example the encryption one right after GetCertEncrypt.
            string retStr = g_clsCFSign.GetType().InvokeMember("GetCertUnitName", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
            if (retStr == "")
            {
                object objTmp = g_clsCFSign.GetType().InvokeMember("GetCertDN", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { });
                // The marker must appear past index 0 to take the organisation branch; a DN that
                // starts with it falls to the G= branch.
                if (objTmp.ToString().LastIndexOf("OID.2.5.4.45=entCert2") > 0)
                {
                    // Returns the text between the last "O=" and the last ", L=". For "CN=A,
                    // O=Acme, L=Town, OID.2.5.4.45=entCert2", "O=" sits at 6 and ", L=" at 12, so
                    // Substring(8, 12 - 6 - 2) gives "Acme".
                    return objTmp.ToString().Substring(objTmp.ToString().LastIndexOf("O=") + 2, objTmp.ToString().LastIndexOf(", L=") - objTmp.ToString().LastIndexOf("O=") - 2);
                }
                else
                {
                    // Returns the text between the last "G=" and the last ", OU=", so "G=Li,
                    // OU=Dept" yields "Li".
                    return objTmp.ToString().Substring(objTmp.ToString().LastIndexOf("G=") + 2, objTmp.ToString().LastIndexOf(", OU=") - objTmp.ToString().LastIndexOf("G=") - 2);
                }
            }
            else
            {
                return retStr;
            }

        }
        public override string GetCertValidDate()
        {
            // Like GetCertUnitName, reads the currently selected certificate without selecting
            // one.
            return g_clsCFSign.GetType().InvokeMember("GetCertValidDate", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
        }

        public override string GetCertDN(string WhichDN)
        {
            // WhichDN is ignored; the full DN of the currently selected certificate comes back as
            // one string.
            return g_clsCFSign.GetType().InvokeMember("GetCertDN", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
        }

        public override string GetCertConext()
        {
            g_clsCFSign.GetType().InvokeMember("SelectCert", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { 1 });
            return g_clsCFSign.GetType().InvokeMember("GetCertConext", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
        }
        public override string SignData(string strData, short nDigest)
        {
            // nDigest stays a short so the late-bound call passes the same argument type as the
            // declared parameter.
            return g_clsCFSign.GetType().InvokeMember("SignData", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { strData, nDigest }).ToString();
        }
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // Forwards every argument unchanged; unlike DataVerifyOnServer, the component's own
            // result string is returned as is.
            return g_clsCFVerify.GetType().InvokeMember("DataVerify", BindingFlags.InvokeMethod, null, g_clsCFVerify, new object[] { strOrgData, strCer, StrDs, nDigest, strAddress, intPort, intSerVerify }).ToString();
        }
        public override string GetCertEncrypt()
        {
            // Selecting slot 2 makes the following GetCertConext return the encryption
            // certificate; it also leaves slot 2 selected for later unselected getters.
            g_clsCFSign.GetType().InvokeMember("SelectCert", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { 2 });
            return g_clsCFSign.GetType().InvokeMember("GetCertConext", BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { }).ToString();
        }
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string skValue = "";
            // An existing file at strCertPath selects the variant that takes the certificate path;
            // a missing or empty path falls to the hardware-key variant.
            if (File.Exists(strCertPath))
            {
                ShowLog("\tCFCA使用软证书加密");
                // This branch skips certificate extraction and WriteCert, so no CertContent.txt is
                // produced.
                skValue = g_clsCFEncryptData.GetType().InvokeMember("GetEnCryptSKEx", BindingFlags.InvokeMethod, null, g_clsCFEncryptData, new object[] { strData, strCertPath }).ToString();


            }
            else
            {
                ShowLog("\tCFCA使用CA锁加密");
                skValue = g_clsCFEncryptData.GetType().InvokeMember("GetEnCryptSK", BindingFlags.InvokeMethod, null, g_clsCFEncryptData, new object[] { strData }).ToString();
                try
                {
                    //顺便写证书内容到文件
                    string Certificate = axDeCryptAx1.GetCertFromTwiceEncryptedSK(skValue);
                    WriteCert(Certificate);
                }
                catch (Exception ex)
                {

                    // Any failure in extraction or writing, including a null control, is swallowed
                    // and the encrypted value is still returned.
                    return skValue;
                }
            }

            return skValue;

        }
        public override string GetDecryptSK(string strData)
        {
            // Uses the ActiveX control rather than the late-bound objects; before CAInit the field
            // is null and this throws.
            return axDeCryptAx1.GetDeCryptSK(strData);
        }

        public override StringBuilder EpClientJS()
        {
            System.Text.StringBuilder JS = new System.Text.StringBuilder();
            // Both branches define the same EpCaObj methods; the custom-layout branch only returns
            // values, while the other also copies each certificate read and signature into page
            // fields.
            if (UseCustomLayOut)//生成自定义布局
            {
                // The page object ids used here (DigitalSignOCX, DSVerifyOCX, EncryptOCX,
                // DeCryptOCX, CFAx) match the object tags emitted by EpClientObj, so both outputs
                // must be rendered together.
                JS.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                JS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertSn(); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertUnitName();}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertConext();}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertEncrypt();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('CFAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertKeyID();}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('CFAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertValidDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('DigitalSignOCX').SignData(OrgData, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // Returns true only when the component returns the string '1'; the fixed 0, '', 0,
                // 1 arguments match those DataVerifyOnServer sends.
                JS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                JS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");
                JS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                JS.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");
                JS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            else//使用指定隐藏域把结果反填回去
            {
                JS.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Each read also stores its result in a field whose id is the literal text [PID]
                // followed by a suffix such as SN, CN or PublicKey.
                JS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertSn(); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertUnitName();$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertConext();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertEncrypt();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('CFAx').ReadSerial(4);$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertKeyID(); $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('CFAx').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertValidDate();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // From here on, ReadQianZhangInfo, verification, file signing, encryption,
                // decryption, Bfjg and CheckPin write nothing back, the same as in the
                // custom-layout branch.
                JS.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // SignData stores both the input and the signature, in the OrgData and DS fields,
                // before returning the signature.
                JS.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('DigitalSignOCX').SignData(OrgData, '0');$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                JS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");
                JS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                JS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                JS.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");
                JS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            return JS;
        }

        public override StringBuilder EpClientObj()
        {
            StringBuilder oSB = new StringBuilder();
            // Each object is zero-sized so it loads without taking space; the first three class
            // ids are the same ones CAInit creates server-side.
            oSB.AppendLine("<object classid='clsid:5E15EC85-8A67-4420-A8BC-4E0D0FEF58AA' height='0' width='0' id='DigitalSignOCX' ></object>");
            oSB.AppendLine("<object classid='clsid:1251A5BD-8972-47E8-8BBC-78C70EAF12A6' height='0' width='0' id='DSVerifyOCX'  ></object>");
            oSB.AppendLine("<object classid='clsid:0316BA2A-ED6C-45A3-996C-407E44976EAE' height='0' width='0' id='EncryptOCX'  ></object>");
            oSB.AppendLine("<object classid='clsid:701E42AC-2274-4703-8CE4-68D74C61315C' height='0' width='0' id='DeCryptOCX'  ></object>");
            oSB.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='CFAx'  ></object>");
            return oSB;
        }

        public override String EpClientAxdName()
        {
            return "";
        }

        public override String ZhengShuType()
        {
            return "2";
        }
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {


            try
            {
                // Creating on demand lets server verification work without CAInit having run.
                if (g_clsCFVerify == null)
                {
                    Type tpG_clsCFVerify = Type.GetTypeFromCLSID(new Guid("1251A5BD-8972-47E8-8BBC-78C70EAF12A6"));
                    g_clsCFVerify = Activator.CreateInstance(tpG_clsCFVerify);
                }
                object retObj;
                // Uses the same fixed trailing arguments as the generated VerifyData script; the
                // result is converted to a string right away.
                retObj = g_clsCFVerify.GetType().InvokeMember("DataVerify", BindingFlags.InvokeMethod, null, g_clsCFVerify, new object[] { OrgDate, Cer, Ds, 0, "", 0, 1 }).ToString();
                // The result is inverted: "0" when the component reports "1", and "1" for any
                // other answer.
                if (retObj != null && Convert.ToString(retObj) == "1") return "0"; return "1";


            }
            catch (Exception ex)
            {

                // InvokeMember wraps COM errors in TargetInvocationException, so the inner
                // message, when present, carries the component's own error text.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
            }


        }
        /// <summary>
        /// Writes to StartupPath\NorvoBex. If that throws, it falls back to the web application
        /// root, which needs a current HttpContext. The file is deleted first so it holds only the
        /// latest certificate.
        /// </summary>
        private void WriteCert(string CertContent)
        {
            string fullpath = "";
            try
            {
                fullpath = System.Windows.Forms.Application.StartupPath + "\\NorvoBex";
                if (!Directory.Exists(fullpath))
                    Directory.CreateDirectory(fullpath);
            }
            catch (Exception ex)
            {
                // Falls back to the web application root; with no current HttpContext this line
                // throws and the exception leaves WriteCert.
                fullpath = System.Web.HttpContext.Current.Server.MapPath("~");
                if (!Directory.Exists(fullpath))
                    Directory.CreateDirectory(fullpath);

            }
            string inipath = fullpath + "\\CertContent.txt";

            try
            {
                if (File.Exists(inipath))
                    File.Delete(inipath);
            }
            catch (Exception ex)
            {

                // A failed delete is only logged; execution continues, and the append below then
                // adds the new certificate after the old content.
                ShowLog("删除CertContent.txt失败,生成投标文件失败");
            }
            // Append mode creates the file when it is missing, so after a successful delete the
            // file holds just this certificate.
            FileStream fremove = File.Open(inipath, FileMode.Append, FileAccess.Write);
            // Written as UTF-8 bytes with no byte-order mark.
            byte[] byteremove = Encoding.UTF8.GetBytes(CertContent);
            fremove.Write(byteremove, 0, byteremove.Length);
            fremove.Close();
        }

        public override StringBuilder EpClientJS4JS()
        {
            StringBuilder oSB = new StringBuilder();

            return oSB;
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
        #endregion
    }
}
namespace DECRYPTAXLib.DYCA
{
    /// <summary>
    /// Summary description for _DDeCryptAxEvents_EventProvider.
    /// </summary>
    internal sealed class _DDeCryptAxEvents_EventProvider : _DDeCryptAxEvents_Event, IDisposable
    {
        /// <summary>
        /// Sink helpers whose cookies Finalize1 passes to Unadvise; it is created only in Init.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Set by the constructor; the cast throws InvalidCastException when the object does not
        /// support connection points.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Stays null until Init runs; Finalize1 treats null as nothing to release.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        public _DDeCryptAxEvents_EventProvider(object obj1)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj1;
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint cPoint;
            // Byte array form of the event interface's identifier, passed to FindConnectionPoint.
            Byte[] ba = { 0xfd, 0xae, 0xdc, 0xfb, 0xb0, 0x37, 0x80, 0x46, 0x90, 0x59, 0x04, 0x04, 0x92, 0x70, 0xdb, 0xaa };
            Guid g = new Guid(ba);
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out cPoint);
            m_ConnectionPoint = cPoint;
            // A fresh list is created on each Init, so sinks recorded before a repeated Init are
            // no longer reachable by Finalize1.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public void Dispose()
        {
            // Does the release work, then suppresses finalization so the cleanup does not run a
            // second time.
            Finalize1();
            GC.SuppressFinalize(this);
        }

        public void Finalize1()
        {
            // Locks on the instance so concurrent cleanup calls run one at a time.
            System.Threading.Monitor.Enter(this);
            try
            {
                try
                {
                    if (m_ConnectionPoint != null)
                    {
                        // The count is read once before the loop, so the loop covers exactly the
                        // helpers present when it starts.
                        int count = m_aEventSinkHelpers.Count;
                        if (0 < count)
                        {
                            for (int i = 0; i < count; ++i)
                            {
                                _DDeCryptAxEvents_SinkHelper m_aEventSinkHelper = (_DDeCryptAxEvents_SinkHelper)m_aEventSinkHelpers[i];
                                m_ConnectionPoint.Unadvise(m_aEventSinkHelper.m_dwCookie);
                            }
                        }
                        // Releases the connection point only after every sink is unadvised; any
                        // exception along the way is swallowed, and the lock is still released in
                        // the finally block.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    }
                }
                catch (Exception) { }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

    }

    /// <summary>
    /// Provide helper class to get the DispId and source cookie navigating the events.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _DDeCryptAxEvents_SinkHelper : _DDeCryptAxEvents
    {
        /// <summary>
        /// The cookie of the event subscriber.
        /// </summary>
        public int m_dwCookie = 0;

        /// <summary>
        /// Internal constructor, so only code in this assembly creates sink helpers; m_dwCookie
        /// starts at 0.
        /// </summary>
        internal _DDeCryptAxEvents_SinkHelper()
        {
        }
    };

}
namespace NorvoBex.DYCA
{
    /// <summary>
    /// Hidden host for the decryption ActiveX control; DYCAImp creates it only to take axDeCryptAx1
    /// and never shows it.
    /// </summary>
    public class Form1 : System.Windows.Forms.Form
    {
        #region 自动生成代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public so DYCAImp.CAInit can take the control directly.
        /// </summary>
        public AxDECRYPTAXLib.AxDeCryptAx axDeCryptAx1;

        public Form1()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on explicit disposal, then lets the base Form
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axDeCryptAx1 = new AxDECRYPTAXLib.AxDeCryptAx();
            ((System.ComponentModel.ISupportInitialize)(this.axDeCryptAx1)).BeginInit();
            this.SuspendLayout();
            // 
            // axDeCryptAx1
            // 
            this.axDeCryptAx1.Enabled = true;
            this.axDeCryptAx1.Location = new System.Drawing.Point(143, 122);
            this.axDeCryptAx1.Name = "axDeCryptAx1";
            this.axDeCryptAx1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDeCryptAx1.OcxState")));
            this.axDeCryptAx1.Size = new System.Drawing.Size(100, 50);
            this.axDeCryptAx1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 334);
            this.Controls.Add(this.axDeCryptAx1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axDeCryptAx1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}

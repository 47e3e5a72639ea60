/*
 * Wraps several COM cryptography components behind the CommonCA interface, and also emits the
 * browser-side markup and JavaScript that drive the same kinds of components on a client page.
 * CAInit must run first: it creates the signing, verification and encryption objects by class ID
 * and a Form1 whose ActiveX control serves decryption, and CAClose drops them again. Server-side
 * calls reach the COM objects only through late-bound reflection, so method names and argument
 * order must match the components exactly. Certificate reads share one signing object, on which
 * SelectCert(1) or SelectCert(2) chooses the certificate that later getters read.
 */
namespace NorvoBex.SCCFCA
{
    using System;
    using System.Text;
    using System.Runtime.InteropServices;
    using System.Reflection;
    using System.IO;
    using System.Web;
    using Alvorio.Log;
    using NorvoBex;
    using System.Windows.Forms;



    class SCCFCAImp : CommonCA
    {
        /// <summary>
        /// Signing component created in CAInit and shared by every certificate getter and by
        /// SignData; none of them checks for null, so they need a successful CAInit first.
        /// </summary>
        public object g_clsCFSign = null;
        /// <summary>
        /// Verification component; only DataVerifyOnServer recreates it on demand when it is null,
        /// for example after CAClose.
        /// </summary>
        private object g_clsCFVerify = null;
        /// <summary>
        /// Encryption component, used only by GetEncryptSK.
        /// </summary>
        private object g_clsCFEncryptData = null;
        /// <summary>
        /// Decryption ActiveX control owned by frm; it is taken from the form rather than created
        /// by class ID like the other three.
        /// </summary>
        public NorvoBex.SCCFCA.AxDeCryptAxLib.AxDeCryptAx g_clsCFDeCryptAx = null;
        /// <summary>
        /// Holds the form that hosts the decryption control, so the control keeps a live container
        /// while the field above is used.
        /// </summary>
        private Form1 frm = null;



        /// <summary>
        /// Returned by GetProgID; it holds two entries, and C# allows the trailing comma after the
        /// second.
        /// </summary>
        private string[] ProgIDS = new string[]{
            "XSPDFCOMSDKEP.ActiveXCtrl.1",
            "DECRYPTAX.DeCryptAxCtrl.1",
          
        };

        #region 对子类公开的操作函数
        /// <summary>
        /// 获取ID
        /// </summary>
        /// <returns></returns>
        public override string[] GetProgID()
        {
            // Hands out the field's own array, so a caller that writes into it changes what later
            // calls return.
            return ProgIDS;
        }

        /// <summary>
        /// 安全初始化
        /// </summary>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            // Any exception during creation is swallowed and reported as 0. Because the fields are
            // assigned one by one, a failure on the third object leaves the first two already set.
            try
            {
                // GetTypeFromCLSID gives back a type object even for an unregistered class; the
                // failure then surfaces from Activator.CreateInstance and lands in the catch.
                System.Type TYPE = System.Type.GetTypeFromCLSID(new Guid("6F54C9D1-B2CB-4EA7-9A1A-617070FBCF66"));
                g_clsCFSign = Activator.CreateInstance(TYPE);


                System.Type TYPE2 = System.Type.GetTypeFromCLSID(new Guid("D3CEF8FA-3255-4FB1-9C72-5BFC39A546D9"));
                g_clsCFVerify = Activator.CreateInstance(TYPE2);

                System.Type TYPE3 = System.Type.GetTypeFromCLSID(new Guid("384ED463-729D-48FC-8553-DEDBA33826D6"));
                g_clsCFEncryptData = Activator.CreateInstance(TYPE3);

                // The form is created last, so the decryption field is only set when all three COM
                // objects were created.
                frm = new Form1();
                g_clsCFDeCryptAx = frm.axDeCryptAx1;//解密控件
                // Results follow a 1 for success, 0 for failure convention, as in CertInit.
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        public override void CAClose()
        {
            // frm is left in place; after this, every member except DataVerifyOnServer would hit a
            // null reference until CAInit runs again.
            g_clsCFSign = null;
            g_clsCFVerify = null;
            g_clsCFEncryptData = null;
            g_clsCFDeCryptAx = null;
        }
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Asks the signing object for its selected signing certificate with no arguments;
                // a non-empty string result counts as an initialised certificate and gives 1.
                object oResult = g_clsCFSign.GetType().InvokeMember(
                                     "GetSelCertSign",
                                     BindingFlags.InvokeMethod,
                                     null,
                                     g_clsCFSign, new object[] { });
                // If the call returns null, ToString throws and the catch turns it into 0, the
                // same as an empty string.
                if (oResult.ToString() != "")
                {
                    return 1;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// Selecting slot 1 first makes the serial number always come from the signing certificate,
        /// whatever an earlier call selected.
        /// </summary>
        public override string GetCertSN()
        {
            g_clsCFSign.GetType().InvokeMember(
                    "SelectCert",
                    BindingFlags.InvokeMethod,
                    null,
                    g_clsCFSign, new object[] { 1 });

            return g_clsCFSign.GetType().InvokeMember(
                       "GetCertSN",
                       BindingFlags.InvokeMethod,
                       null,
                       g_clsCFSign, new object[] { }).ToString();

        }

        /// <summary>
        /// No SelectCert here, so this reads the certificate selected last: after GetCertEncrypt
        /// has selected slot 2, it returns that certificate's unit name.
        /// </summary>
        public override string GetCertUnitName()
        {
            return g_clsCFSign.GetType().InvokeMember(
                       "GetCertUnitName",
                       BindingFlags.InvokeMethod,
                       null,
                       g_clsCFSign, new object[] { }).ToString();
        }

        /// <summary>
        /// Like GetCertUnitName, this depends on the last SelectCert call made on the shared
        /// signing object.
        /// </summary>
        public override string GetCertValidDate()
        {
            return g_clsCFSign.GetType().InvokeMember(
                       "GetCertValidDate",
                       BindingFlags.InvokeMethod,
                       null,
                       g_clsCFSign, new object[] { }).ToString();
        }



        /// <summary>
        /// The component is called with an empty argument list and reads the currently selected
        /// certificate.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            return g_clsCFSign.GetType().InvokeMember(
                       "GetCertDN",
                       BindingFlags.InvokeMethod,
                       null,
                       g_clsCFSign, new object[] { }).ToString();

        }

        /// <summary>
        /// Slot 1 then GetCertConext gives the signing certificate's content; GetCertEncrypt uses
        /// the same read after slot 2.
        /// </summary>
        public override string GetCertConext()
        {
            g_clsCFSign.GetType().InvokeMember(
                 "SelectCert",
                 BindingFlags.InvokeMethod,
                 null,
                 g_clsCFSign, new object[] { 1 });

            return g_clsCFSign.GetType().InvokeMember(
                       "GetCertConext",
                       BindingFlags.InvokeMethod,
                       null,
                       g_clsCFSign, new object[] { }).ToString();
        }

        /// <summary>
        /// nDigest is boxed as a short, which matters for late binding against the COM signature. A
        /// null result from the component would throw at ToString.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            return g_clsCFSign.GetType().InvokeMember(
                      "SignData",
                      BindingFlags.InvokeMethod,
                      null,
                      g_clsCFSign, new object[] { strData, nDigest }).ToString();

        }

        /// <summary>
        /// All seven arguments are forwarded in the same order, and the component's return value is
        /// passed back as a string unchanged.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            return g_clsCFVerify.GetType().InvokeMember(
                        "DataVerify",
                        BindingFlags.InvokeMethod,
                        null,
                        g_clsCFVerify,
                        new object[] { strOrgData, strCer, StrDs, nDigest, strAddress, intPort, intSerVerify }).ToString();

        }

        /// <summary>
        /// Uses fixed trailing arguments 0, "", 0, 1, the same values the generated JavaScript
        /// VerifyData passes to DSVerifyOCX.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            if (g_clsCFVerify == null)
            {
                System.Type TYPE2 = System.Type.GetTypeFromCLSID(new Guid("D3CEF8FA-3255-4FB1-9C72-5BFC39A546D9"));
                g_clsCFVerify = Activator.CreateInstance(TYPE2);
            }

            // The integer literals here are boxed as Int32, whereas DataVerify forwards shorts;
            // late binding has to accept both forms.
            string tempRtn = g_clsCFVerify.GetType().InvokeMember(
                        "DataVerify",
                        BindingFlags.InvokeMethod,
                        null,
                        g_clsCFVerify,
                        new object[] { OrgDate, Cer, Ds, 0, "", 0, 1 }).ToString();
            // Inverts the component's code into this method's own scheme. A component result of
            // "1" becomes "0", and any other value such as "0" or an error text becomes "1".
            if (tempRtn != null && Convert.ToString(tempRtn) == "1")
                return "0";
            else
                return "1";
        }

        /// <summary>
        /// Selects slot 2 and reads it with GetCertConext, so the result is the encryption
        /// certificate. Later getters without SelectCert will also see slot 2.
        /// </summary>
        public override string GetCertEncrypt()
        {
            g_clsCFSign.GetType().InvokeMember(
                   "SelectCert",
                   BindingFlags.InvokeMethod,
                   null,
                   g_clsCFSign, new object[] { 2 });

            return g_clsCFSign.GetType().InvokeMember(
                       "GetCertConext",
                       BindingFlags.InvokeMethod,
                       null,
                       g_clsCFSign, new object[] { }).ToString();
        }

        /// <summary>
        /// An existing file path selects the file-certificate call GetEnCryptSKEx with data and
        /// path. A missing, null or empty path makes File.Exists return false, so the hardware call
        /// GetEnCryptSK runs with the data only.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string enc = "";
            if (File.Exists(strCertPath))
            {
                // The log line records which branch encrypted the data.
                ShowLog("\tCFCA使用软证书加密");
                enc = g_clsCFEncryptData.GetType().InvokeMember(
                           "GetEnCryptSKEx",
                           BindingFlags.InvokeMethod,
                           null,
                           g_clsCFEncryptData, new object[] { strData, strCertPath }).ToString();
            }
            else
            {
                ShowLog("\tCFCA使用CA锁加密");
                enc = g_clsCFEncryptData.GetType().InvokeMember("GetEnCryptSK", BindingFlags.InvokeMethod, null, g_clsCFEncryptData, new object[] { strData }).ToString();

            }
            return enc;
        }

        /// <summary>
        /// On failure this shows a modal message box and returns "", so callers cannot tell a
        /// failed decryption from an empty result.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            try
            {
                return g_clsCFDeCryptAx.GetDeCryptSK(strData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return "";
            }
        }



        #endregion






        /// <summary>
        /// Builds JavaScript that adds methods to EpCaObj.prototype. Each method reaches a page
        /// object through $$ by an id that EpClientObj declares. When UseCustomLayOut is true the
        /// getters only return values; otherwise they also write each value into a page element
        /// whose id contains the literal [PID] token.
        /// </summary>
        public override System.Text.StringBuilder EpClientJS()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            if (UseCustomLayOut)
            {
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Each getter repeats the server-side slot rule, SelectCert(1) for signing data
                // and SelectCert(2) for encryption data. Failures are turned into ThrowEx with a
                // message text.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertSn(); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertUnitName();}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertConext();}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");

                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertEncrypt();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                // DeviceNum, QianZhangInfo and ReadQianZhangInfo call the CFAx object rather than
                // DigitalSignOCX.
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('CFAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertKeyID();}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('CFAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertValidDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('DigitalSignOCX').SignData(OrgData, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // Returns a boolean: true only when the control returns '1'. For the same
                // component result, DataVerifyOnServer gives the string "0".
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");

                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // Decrypt adds ex.description to the thrown message, while the other wrappers use
                // fixed texts.
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");

                // CheckPin has no try/catch, so errors from the iWebOA object reach the caller
                // directly instead of going through ThrowEx.
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            else
            {
                // This branch declares the same methods as the custom-layout branch; only the
                // getters and SignData differ, by also filling [PID] fields.
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // The value is written into the field before it is returned, so the page field and
                // the return value always match on success.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertSn(); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertUnitName();$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertConext();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertEncrypt();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('CFAx').ReadSerial(4);$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertKeyID(); $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('CFAx').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertValidDate();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // ReadQianZhangInfo and the methods after it, except SignData, are the same as in
                // the branch above and write no page fields.
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // The original data is stored in the OrgData field before signing, so if SignData
                // throws, that field is already set while DS keeps its old value.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('DigitalSignOCX').SignData(OrgData, '0');$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");

                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");

                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            return sb;
        }

        /// <summary>
        /// 生成控件代码
        /// </summary>
        /// <returns></returns>
        public override System.Text.StringBuilder EpClientObj()
        {
            // Emits five hidden, zero-size object tags. Their ids are the names the generated
            // JavaScript looks up, so renaming one here breaks the matching $$ calls.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // This tag and the next two use the same class IDs that CAInit passes to
            // GetTypeFromCLSID.
            sb.AppendLine("<object classid='clsid:6F54C9D1-B2CB-4EA7-9A1A-617070FBCF66' height='0' width='0' id='DigitalSignOCX'></object>");
            sb.AppendLine("<object classid='clsid:D3CEF8FA-3255-4FB1-9C72-5BFC39A546D9' height='0' width='0' id='DSVerifyOCX'></object>");
            sb.AppendLine("<object classid='clsid:384ED463-729D-48FC-8553-DEDBA33826D6' height='0' width='0' id='EncryptOCX'></object>");
            sb.AppendLine("<object classid='clsid:F87E0652-4EF7-403E-802C-1BAF0A74920A' height='0' width='0' id='DeCryptOCX'></object>");
            //添加读取签章和硬件序列号的接口
            sb.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='CFAx'></object>");

            return sb;
        }

        /// <summary>
        /// No extra script is produced for this variant, only an empty builder.
        /// </summary>
        public override System.Text.StringBuilder EpClientJS4JS()
        {
            return new System.Text.StringBuilder();
        }

        /// <summary>
        /// 如果客户端js端生成object对象，没有对象名称，只有classID,所以添加此函数返回 时
        /// 在js端拼写类名
        /// </summary>
        /// <returns></returns>
        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// 获取证书类型
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            return "2";//CFCA证书类型 1：北大方正， 2：CFCA
        }
        /// <summary>
        /// Like DataVerifyOnServer2, SignDataOnServer and GetRandomData below, this returns an
        /// empty string without calling any component, so callers get "" rather than null.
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

    }
}

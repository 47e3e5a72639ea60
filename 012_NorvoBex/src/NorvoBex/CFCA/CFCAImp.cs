/*
 * Wraps three COM objects created from fixed class IDs, plus a decrypt control hosted on a hidden
 * form. Certificate, signing, verifying, encrypting and decrypting calls are forwarded to them
 * through late-bound reflection. CAInit must run first, because most members call through the
 * fields it sets; CAClose drops those references. The signing object keeps a certificate slot
 * selection between calls, so members that don't select slot 1 or 2 themselves read whichever slot
 * was picked last. The class also builds browser-side script and object tags that drive the same
 * controls in a page.
 */
using System;
using System.Data;
using System.Web;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace NorvoBex.CFCA
{
    /// <summary>
    /// 具体实现
    /// </summary>
    class CFCAImp : CommonCA
    {
        /// <summary>
        /// Signing and certificate-reading object, set by CAInit and cleared by CAClose. Every
        /// member that uses it calls GetType on it, so while it is null those calls throw
        /// NullReferenceException.
        /// </summary>
        public object g_clsCFSign = null;
        /// <summary>
        /// Verification object; DataVerifyOnServer recreates it when it is null, while DataVerify
        /// relies on CAInit having set it.
        /// </summary>
        public object g_clsCFVerify = null;
        /// <summary>
        /// Encryption object, read only by GetEncryptSK.
        /// </summary>
        public object g_clsCFEncryptData = null;
        /// <summary>
        /// Taken from the hidden form in CAInit; used by GetDecryptSK and by the secondary step
        /// inside GetEncryptSK.
        /// </summary>
        public AxDECRYPTAXLib.AxDeCryptAx axDeCryptAx1 = null;
        /// <summary>
        /// Holds the form created in CAInit that hosts axDeCryptAx1; CAClose leaves it set.
        /// </summary>
        private Form1 frm = null;

        /// <summary>
        /// GetProgID returns this same array instance, so a caller that changes an element changes
        /// it for every later call.
        /// </summary>
        private String[] ProgIDS = new string[]{ "XSPDFCOMSDKEP.ActiveXCtrl.1"
          ,"DECRYPTAX.DeCryptAxCtrl.1" };
        public override String[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Creates the sign, verify and encrypt objects in that order, then the form. It returns 1
        /// when all steps succeed and 0 on any exception, and fields set before the failing step
        /// keep their new values.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                // Type.GetTypeFromCLSID yields a type even for an unregistered class; the failure
                // appears at CreateInstance, which throws into the catch below.
                Guid clsid = new Guid("5E15EC85-8A67-4420-A8BC-4E0D0FEF58AA");
                Type t = Type.GetTypeFromCLSID(clsid);
                g_clsCFSign = Activator.CreateInstance(t);

                Guid clsid1 = new Guid("1251A5BD-8972-47E8-8BBC-78C70EAF12A6");
                Type t1 = Type.GetTypeFromCLSID(clsid1);
                g_clsCFVerify = Activator.CreateInstance(t1);

                Guid clsid2 = new Guid("0316BA2A-ED6C-45A3-996C-407E44976EAE");
                Type t2 = Type.GetTypeFromCLSID(clsid2);
                g_clsCFEncryptData = Activator.CreateInstance(t2);


                // Constructing the form builds its hosted control so the next line can read it;
                // the form is not displayed here.
                frm = new Form1();

                axDeCryptAx1 = frm.axDeCryptAx1;

                return 1;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Only clears references and releases nothing explicitly. After this, members that call
        /// into the objects need CAInit again, except DataVerifyOnServer, which rebuilds the verify
        /// object itself.
        /// </summary>
        public override void CAClose()
        {
            g_clsCFSign = null;
            g_clsCFVerify = null;
            g_clsCFEncryptData = null;

            axDeCryptAx1 = null;
        }

        /// <summary>
        /// 2：表示空证，接口在加密上进行编程，传入以下参数：
        /// 1：表示签名证书，所有正常的证书都可以签名和验签，使用的接口 
        //证书验证函数：GetSelCertSign 
        //证书序列号函数：GetCertSN 
        //证书使用者公告名称：GetCertUnitName 
        //证书的有效日期：GetCertValidDate 
        //使用者格式 
        //GetCertDN(WCH_ISSUER) 
        //GetCertDN(WCH_SUBJECT) 
        //证书的公钥数据数值：GetCertConext 
        ///<param name="CertType">证书类型</param>
        ///<param name="szSignCert">签名证书</param>
        ///<param name="szEncCert">加密证书</param>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            // GetSelCertSign is called with no arguments, so the three parameters don't reach the
            // object. Any non-empty result counts as success (1) and an empty string gives 0.
            Object oReturn = g_clsCFSign.GetType().InvokeMember("GetSelCertSign", System.Reflection.BindingFlags.InvokeMethod, null, g_clsCFSign, new object[] { });
            if (oReturn.ToString() != "")
            {
                return 1;
            }
            return 0;
        }
        /// <summary>
        /// Slot 1 is selected first, so the serial belongs to the signing certificate even if
        /// GetCertEncrypt last left slot 2 selected.
        /// </summary>
        public override string GetCertSN()
        {
            g_clsCFSign.GetType().InvokeMember("SelectCert", System.Reflection.BindingFlags.InvokeMethod, null,
                       g_clsCFSign, new object[] { 1 });
            return g_clsCFSign.GetType().InvokeMember("GetCertSN", System.Reflection.BindingFlags.InvokeMethod, null,
                         g_clsCFSign, new object[] { }).ToString();
        }
        /// <summary>
        /// Nothing is reselected here, so the value comes from the last selected slot; right after
        /// GetCertEncrypt this reads the slot 2 certificate.
        /// </summary>
        public override string GetCertUnitName()
        {
            return g_clsCFSign.GetType().InvokeMember("GetCertUnitName", System.Reflection.BindingFlags.InvokeMethod, null,
                         g_clsCFSign, new object[] { }).ToString();
        }
        /// <summary>
        /// Like GetCertUnitName, this reads whatever slot was last selected on the shared object.
        /// </summary>
        public override string GetCertValidDate()
        {
            return g_clsCFSign.GetType().InvokeMember("GetCertValidDate", System.Reflection.BindingFlags.InvokeMethod, null,
                        g_clsCFSign, new object[] { }).ToString();
        }
        /// <summary>
        /// Calls the object with an empty argument list and reads the currently selected
        /// certificate.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            return g_clsCFSign.GetType().InvokeMember("GetCertDN", System.Reflection.BindingFlags.InvokeMethod, null,
                     g_clsCFSign, new object[] { }).ToString();
        }
        /// <summary>
        /// Selects slot 1 and then reads the content, so the result is the signing certificate;
        /// GetCertEncrypt performs the same read after selecting slot 2.
        /// </summary>
        public override string GetCertConext()
        {
            g_clsCFSign.GetType().InvokeMember("SelectCert", System.Reflection.BindingFlags.InvokeMethod, null,
                       g_clsCFSign, new object[] { 1 });

            return g_clsCFSign.GetType().InvokeMember("GetCertConext", System.Reflection.BindingFlags.InvokeMethod, null,
                         g_clsCFSign, new object[] { }).ToString();
        }
        /// <summary>
        /// 单证书（签名证书）：CFCA
        /// 签名方式：SHA1WithRSA 
        /// 传入参数: 1.需签名原文 2.签名算法 hash算法/加密方法，SHA1WithRSA 
        /// </summary>
        /// <param name="strData">signOrgData</param>
        /// <param name="nDigest">sign256</param>
        /// <returns></returns>
        public override string SignData(string strData, short nDigest)
        {
            // The text and nDigest (passed as a short) go to the object unchanged, and its result
            // is returned as a string. Nothing here catches errors, so they reach the caller.
            return g_clsCFSign.GetType().InvokeMember("SignData", System.Reflection.BindingFlags.InvokeMethod, null,
                    g_clsCFSign, new object[] { strData, nDigest }).ToString();
        }
        /// <summary>
        /// 验证CFCA签名数据OCX数据【单证书】
        /// 签名方式：SHA1WithRSA 
        /// 传入参数: 1.原文 2.签名证书 3.签名值 4.digest算法类型=0 5.网址留空 6.端口留空 7.在线验证=1默认
        /// 验证成功:返回数字1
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
            // Forwards all seven arguments in order and returns the object's answer untouched,
            // unlike DataVerifyOnServer, which translates it.
            return g_clsCFVerify.GetType().InvokeMember("DataVerify", System.Reflection.BindingFlags.InvokeMethod, null,
                    g_clsCFVerify, new object[] { strOrgData, strCer, StrDs, nDigest, strAddress, intPort, intSerVerify }).ToString();
        }
        /// <summary>
        /// CFCA验签
        /// </summary>
        /// <param name="OrgDate"></param>
        /// <param name="Cer"></param>
        /// <param name="Ds"></param>
        /// <returns>
        /// 0通过
        /// 1失败
        /// </returns>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            // Lets verification work without CAInit, or after CAClose, by creating only the verify
            // object.
            if (g_clsCFVerify==null)
            {
                Guid clsid1 = new Guid("1251A5BD-8972-47E8-8BBC-78C70EAF12A6");
                Type t1 = Type.GetTypeFromCLSID(clsid1);
                g_clsCFVerify = Activator.CreateInstance(t1);
            }

            // Uses the fixed argument set described on DataVerify: digest 0, an empty address,
            // port 0 and a final flag of 1.
            Object ReturnV = g_clsCFVerify.GetType().InvokeMember("DataVerify", System.Reflection.BindingFlags.InvokeMethod, null,
                     g_clsCFVerify, new object[] { OrgDate, Cer, Ds, 0, "", 0, 1 }).ToString();
            // Reverses the encoding: the object reports success as "1", and this method returns
            // "0" for that and "1" for everything else. For example, "1" gives "0", while "0" or
            // "-1" give "1".
            if (ReturnV != null && Convert.ToString(ReturnV) == "1")
                return "0";//验证成功
            else
                return "1";//验证失败
        }


        /// <summary>
        /// 选中加密证书
        /// CFCA证书
        /// SelectCert(2) 选择加密证书
        /// </summary>
        /// <returns></returns>
        public override string GetCertEncrypt()
        {
            //选择签名证书时候，方法 SelectCert传入1，选择证书，
            g_clsCFSign.GetType().InvokeMember("SelectCert", System.Reflection.BindingFlags.InvokeMethod, null,
                   g_clsCFSign, new object[] { 2 });  //2代表加密证书

            // The shared object stays on slot 2 afterwards, so GetCertUnitName, GetCertValidDate
            // and GetCertDN, which don't reselect, will then read the encryption certificate.
            return g_clsCFSign.GetType().InvokeMember("GetCertConext", System.Reflection.BindingFlags.InvokeMethod, null,
                        g_clsCFSign, new object[] { }).ToString();
        }
        /// <summary>
        /// 公开加密函数算法
        /// CFCA加密算法
        /// </summary>
        /// <param name="strData"></param>
        /// <param name="strCertPath"></param>
        /// <returns></returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // Both branches overwrite this value, so the empty string is returned only if neither
            // branch runs.
            string strSecretKey = "";

            // A path to an existing file takes the file branch (GetEnCryptSKEx with the path). A
            // null, empty or missing path makes File.Exists return false and takes the device
            // branch.
            if (System.IO.File.Exists(strCertPath))//如果传入的是软证书 则直接加密传入的数据
            {
                ShowLog("\tCFCA使用软证书加密");
                //调用OCX中的传入的参Org数据进行加密
                strSecretKey = g_clsCFEncryptData.GetType().InvokeMember("GetEnCryptSKEx", System.Reflection.BindingFlags.InvokeMethod, null,
                       g_clsCFEncryptData, new object[] { strData, strCertPath }).ToString();
            }
            else
            {
                ShowLog("\tCFCA使用CA锁加密");
                //调用OCX中的传入的Org数据进行加密
                strSecretKey = g_clsCFEncryptData.GetType().InvokeMember("GetEnCryptSK", System.Reflection.BindingFlags.InvokeMethod, null,
                        g_clsCFEncryptData, new object[] { strData }).ToString();




                // Only the device branch runs this step: the encrypted text goes to the decrypt
                // control, and its returned string is saved through WriteCert. Any exception,
                // including a null axDeCryptAx1 or a file error, is swallowed, so strSecretKey is
                // still returned.
                try
                {
                    //二次加密-----  保存业主加密文本到本地txt
                    string tFilePath = axDeCryptAx1.GetCertFromTwiceEncryptedSK(strSecretKey);
                    WriteCert(tFilePath);
                }
                catch (Exception ex)
                {
                }
            }

            //返回处理后的业主加密文本
            return strSecretKey;
        }
        /// <summary>
        /// Forwards straight to the control set in CAInit; before CAInit or after CAClose the field
        /// is null and this throws.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            return axDeCryptAx1.GetDeCryptSK(strData);
        }





        /// <summary>
        /// Emits script lines that add methods to EpCaObj.prototype, each reaching a page object by
        /// the ids that EpClientObj writes. Both branches define the same method names.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder sbJS = new StringBuilder();
            // When UseCustomLayOut is false, the else branch also copies each value it reads into
            // a page element whose id begins with the literal text [PID].
            if (UseCustomLayOut)
            {
                sbJS.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                sbJS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertSn(); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertUnitName();}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertConext();}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                // SelectCert(2) switches the client control to the encryption certificate. Getters
                // that call SelectCert(1), CertYouXiaoQi among them, switch it back.
                sbJS.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertEncrypt();}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // ReadSerial receives a fixed argument that is passed through unchanged.
                sbJS.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('CFAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); return $$('DigitalSignOCX').GetCertKeyID();}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('CFAx').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); return $$('DigitalSignOCX').GetCertValidDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('DigitalSignOCX').SignData(OrgData, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // Client-side form of the verification rule: true only when the control returns
                // '1'; any other answer gives false.
                sbJS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sbJS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sbJS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                // Returns a fixed issuer string without touching any control.
                sbJS.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");
                // Unlike the other methods, CheckPin has no try/catch, so a control error reaches
                // the page caller directly.
                sbJS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }
            else
            {
                sbJS.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Each getter here keeps the same slot selection as in the first branch and then
                // writes the result into its [PID] element before returning it.
                sbJS.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertSn(); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn = $$('DigitalSignOCX').GetCertUnitName();$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.SignCert = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertConext();$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.EncCert = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertEncrypt();$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('CFAx').ReadSerial(4);$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('DigitalSignOCX').SelectCert(2); var rtn= $$('DigitalSignOCX').GetCertKeyID(); $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('CFAx').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ $$('DigitalSignOCX').SelectCert(1); var rtn= $$('DigitalSignOCX').GetCertValidDate();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // ReadQianZhangInfo and the verify, file, encrypt and decrypt methods below match
                // the first branch and write nothing to page elements.
                sbJS.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return $$('CFAx').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Saves both the input text and the resulting signature into page elements, so a
                // form post can carry the two together.
                sbJS.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn= $$('DigitalSignOCX').SignData(OrgData, '0');$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('DSVerifyOCX').DataVerify(OrgData, SingCerInfo, SinInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sbJS.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return $$('DigitalSignOCX').SignFile(FilePath, '0');}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ return ($$('DSVerifyOCX').FileVerify(FilePath, SingCerInfo, SignInfo, 0, '', 0, 1) == '1');}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sbJS.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ return $$('EncryptOCX').GetEnCryptSK(OrgData);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sbJS.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('DeCryptOCX').GetDeCryptSK(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                sbJS.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'O = CFCA Operation CA2. C = CN';}");
                sbJS.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");
            }

            return sbJS;
        }
        /// <summary>
        /// Emits five zero-size object tags; their ids must match the names used in EpClientJS. The
        /// first three class IDs are the same ones CAInit creates in-process.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sbJS = new StringBuilder();
            sbJS.AppendLine("<object classid='clsid:5E15EC85-8A67-4420-A8BC-4E0D0FEF58AA' height='0' width='0' id='DigitalSignOCX' ></object>");
            sbJS.AppendLine("<object classid='clsid:1251A5BD-8972-47E8-8BBC-78C70EAF12A6' height='0' width='0' id='DSVerifyOCX'  ></object>");
            sbJS.AppendLine("<object classid='clsid:0316BA2A-ED6C-45A3-996C-407E44976EAE' height='0' width='0' id='EncryptOCX'  ></object>");
            sbJS.AppendLine("<object classid='clsid:701E42AC-2274-4703-8CE4-68D74C61315C' height='0' width='0' id='DeCryptOCX'  ></object>");
            sbJS.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='CFAx'  ></object>");

            return sbJS;
        }

        /// <summary>
        /// Returns an empty name.
        /// </summary>
        public override String EpClientAxdName()
        {
            return "";
        }


        /// <summary>
        /// Returns an empty builder, so no extra script is added for this case.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// Returns a fixed type code string.
        /// </summary>
        public override String ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// 将二次加密文本的base64，写入到本地的txt文件中。然后再进行业主加密
        /// </summary>
        /// <param name="CertContent"></param>
        public void WriteCert(String CertContent)
        {
            // Remains empty only until one of the two branches assigns a folder.
            string xscPath = "";
            try
            {
                // Files go to a NorvoBex folder under the application start-up directory, which is
                // created if it is missing.
                xscPath = Application.StartupPath+ "\\NorvoBex";
                if (!System.IO.Directory.Exists(xscPath))
                    System.IO.Directory.CreateDirectory(xscPath);
            }
            catch (Exception ex)
            {
                // Fallback when the start-up path or folder creation throws: the web application
                // root from HttpContext. Without a current request, HttpContext.Current is null
                // and WriteCert throws; GetEncryptSK swallows that.
                xscPath = HttpContext.Current.Server.MapPath("~");
                if (!System.IO.Directory.Exists(xscPath))
                    System.IO.Directory.CreateDirectory(xscPath);
            }

            // The file name is fixed, so each call replaces the content from the previous call.
            String CertPath = xscPath + "\\CertContent.txt";
            try
            {
                // A failed delete is logged and not rethrown; if the old file survives, the Append
                // mode below adds the new text after the old content.
                if (System.IO.File.Exists(CertPath))
                {
                    System.IO.File.Delete(CertPath);
                }
            }
            catch (Exception ex)
            {
                ShowLog("删除CertContent.txt失败,生成投标文件失败");
            }

            // FileMode.Append creates the file when it is missing, so after a successful delete
            // the file holds only this call's text.
            FileStream fs = System.IO.File.Open(CertPath, FileMode.Append, FileAccess.Write);

            // UTF8.GetBytes writes no byte-order mark, and a null CertContent throws
            // ArgumentNullException here.
            Byte[] file = System.Text.Encoding.UTF8.GetBytes(CertContent);
            fs.Write(file, 0, file.Length);

            fs.Close();
        }


        /// <summary>
        /// Returns an empty string and performs no server-side certificate work.
        /// </summary>
        public override String GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string, so a caller cannot tell pass from fail through this member.
        /// </summary>
        public override String DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string without signing anything.
        /// </summary>
        public override String SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }
        /// <summary>
        /// Returns an empty string whatever length is requested.
        /// </summary>
        public override String GetRandomData(int length)
        {
            return "";
        }
    }

}

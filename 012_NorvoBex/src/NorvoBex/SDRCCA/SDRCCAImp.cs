/*
 * Wraps a COM security control, reached only through late-bound reflection calls, as a CommonCA
 * implementation for reading certificates, signing, verifying and envelope encryption. CAInit
 * creates the control into g_clsSDRCCA. CertInit then picks a user entry into ClientID, and most
 * later calls pass ClientID to the control and return its reply as a string. CAClose drops the
 * control. DataVerifyOnServer builds its own instance instead, while EpClientObj and EpClientJS
 * emit page tags and script that repeat the same control calls in the browser; the last overrides
 * return fixed values.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;//自定义com组件的头文件
using System.Reflection;//反射的命名空间
using System.IO;//文件操作的空间
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace NorvoBex.SDRCCA
{
    /// <summary>
    /// CA公用方法定义
    /// </summary>
    class SDRCCAImp:CommonCA
    {
        /// <summary>
        /// Null until CAInit succeeds and again after CAClose; every certificate, signing and
        /// envelope method dereferences it, so calling them without a live control throws
        /// NullReferenceException.
        /// </summary>
        public Object g_clsSDRCCA;//com组件的对象
        //下面的ID组织数据返回客户端

        public String ClientID;
        /// <summary>
        /// The two ProgIDs handed out by GetProgID for the caller to use.
        /// </summary>
        private string[] ProgIDS = new string[] { "Foxit.FoxitReaderSDKCtrl.3", "SDCASecurityClient.CASecurityClient.1" };
        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        public override int CAInit(int CAType)
        {
            try
            {
                // Same CLSID as the first object tag in EpClientObj and as DataVerifyOnServer.
                // GetTypeFromCLSID returns a type even for an unregistered CLSID, so a missing
                // component surfaces as an exception from CreateInstance and lands in the catch.
                Type FugComtType = Type.GetTypeFromCLSID(new Guid("F8119DB1-73CB-49F7-8559-2B5EDD869D2A"));
                g_clsSDRCCA = Activator.CreateInstance(FugComtType);//创建实例
                return 1;
            }
            catch (Exception ex)
            {
                // On failure the message is shown in a dialog and 0 is returned, leaving
                // g_clsSDRCCA as it was.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 0;
            }


        }

        public override void CAClose()
        {
            // After this, every method that calls through the shared control throws until CAInit
            // runs again.
            g_clsSDRCCA =null;
        }

        /// <summary>
        /// Chooses ClientID from the control's user list. Any exception, including a null control,
        /// is swallowed and reported as 0.
        /// </summary>
        public override int CertInit(int CertType, String szSignCert, String szEncCert)
        {

            try
            {
                Object oResult;
                oResult = g_clsSDRCCA.GetType().InvokeMember("SOF_GetUserList", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { });
                // The test is i > 0, not >= 0, so a list that starts with the separator falls to
                // the else branch and the whole raw string becomes ClientID.
                int i = oResult.ToString().IndexOf("&&&");
                if (i > 0)
                {
                    string[] strs = Regex.Split(oResult.ToString(), "&&&", RegexOptions.IgnoreCase);
                    // Takes the first entry equal to its right neighbour, and the bound Length - 1
                    // keeps strs[a + 1] in range. Example: "A&&&A&&&B" splits to ["A","A","B"],
                    // and ClientID becomes "A"; for "A&&&B" nothing matches and ClientID is left
                    // unchanged.
                    for (int a = 0; a < strs.Length - 1; a++)
                    {
                        if (strs[a] == strs[a + 1])
                        {
                            ClientID = strs[a];
                            break;
                        }
                    }
                }
                else
                {
                    ClientID = oResult.ToString();
                }
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public override String GetCertSN()
        {
            Object oResult, keyCertSerial;
            // Exports the signing certificate for ClientID, then asks SOF_GetCertInfo for selector
            // 2. GetCertValidDate and GetCertDN use the same two steps with 18 and 32.
            oResult = g_clsSDRCCA.GetType().InvokeMember("SOF_ExportUserCert", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID });
            keyCertSerial = g_clsSDRCCA.GetType().InvokeMember("SOF_GetCertInfo", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { oResult.ToString(), 2 });

            return keyCertSerial.ToString();
        }

        public override String GetCertUnitName()
        {
            Object userid;

            // Queries the user entry directly with selector 1, without exporting a certificate
            // first. The script's ClientSignCertCN makes the same call.
            userid = g_clsSDRCCA.GetType().InvokeMember("SOF_GetUserInfo", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID, 1 });

            return userid.ToString();
        }

        public override String GetCertValidDate()
        {
            Object signcertview, Valid;

            signcertview = g_clsSDRCCA.GetType().InvokeMember("SOF_ExportUserCert", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID });
            // 18 is 0x12, the same selector the generated CertYouXiaoQi script passes.
            Valid = g_clsSDRCCA.GetType().InvokeMember("SOF_GetCertInfo", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { signcertview.ToString(), 18 });


            return Valid.ToString();
        }

        public override String GetCertDN(String WhichDN)
        {
            Object oResult, sDN;
            oResult = g_clsSDRCCA.GetType().InvokeMember("SOF_ExportUserCert", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID });
            // 32 is 0x20, the same selector the generated Bfjg script passes.
            sDN = g_clsSDRCCA.GetType().InvokeMember("SOF_GetCertInfo", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { oResult.ToString(), 32 });

            return sDN.ToString();
        }
        public override String GetCertConext()
        {
            Object sResult;
            // Returns the exported signing certificate unchanged, which is the value the other
            // getters feed into SOF_GetCertInfo.
            sResult = g_clsSDRCCA.GetType().InvokeMember("SOF_ExportUserCert", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID });
            return sResult.ToString();
        }
        public override String SignData(String strData, Int16 nDigest)
        {
            Object sSignedValue;
            // Signs with the key entry named by ClientID, so CertInit must have picked it first.
            sSignedValue = g_clsSDRCCA.GetType().InvokeMember("SOF_SignData", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID, strData });
            return sSignedValue.ToString();
        }

        public override String DataVerify(String strOrgData, String strCer, String StrDs, Int16 nDigest, String strAddress, Int16 intPort, Int16 intSerVerify)
        {
            Object bVerify;

            // The control takes certificate, original data, then signature, which is a different
            // order from this method's parameters. A non-Boolean reply makes the cast throw
            // InvalidCastException, and nothing here catches it.
            bVerify = g_clsSDRCCA.GetType().InvokeMember("SOF_VerifySignedData", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { strCer, strOrgData, StrDs });

            if ((Boolean)bVerify == true)
                return "1";
            else
                return "0";
        }

        public override String DataVerifyOnServer(String OrgDate, String Cer, String Ds)
        {
            try
            {
                // A fresh instance is created for this call, so it works without CAInit and leaves
                // g_clsSDRCCA untouched.
                Type FugComtType = Type.GetTypeFromCLSID(new Guid("F8119DB1-73CB-49F7-8559-2B5EDD869D2A"));
                Object FugObj = Activator.CreateInstance(FugComtType);
                Object bVerify = FugObj.GetType().InvokeMember("SOF_VerifySignedData", BindingFlags.InvokeMethod, null, FugObj, new object[] { Cer, OrgDate, Ds });

                // Returns "0" when the control reports a valid signature and "1" otherwise, the
                // opposite mapping to DataVerify, so callers must read the two differently.
                if ((Boolean)bVerify == true)
                    return "0";
                return "1";
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + ex.InnerException.Message);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (ex.InnerException != null ? ex.InnerException.Message : ex.Message));
            }
        }
        public override String GetCertEncrypt()
        {
            Object oResult;
            // Exports the exchange (encryption) certificate, not the signing one that
            // SOF_ExportUserCert returns.
            oResult = g_clsSDRCCA.GetType().InvokeMember("SOF_ExportExChangeUserCert", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID });
            return oResult.ToString();
        }

        public override String GetEncryptSK(String strData, String strCertPath)
        {

            // With a readable certificate file, the data is enveloped to that certificate.
            // Otherwise it is enveloped to the exchange certificate on the current key.
            if (File.Exists(strCertPath))
            {
                // Only the PEM marker lines are removed, and the line breaks around the base64
                // body are passed on as they are.
                string signCert = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                // SOF_SetSignMethod is called with 4098 on the shared instance before encoding,
                // but only on this file-based path; the else path encodes without it.
                g_clsSDRCCA.GetType().InvokeMember("SOF_SetSignMethod", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { 4098 });
                return g_clsSDRCCA.GetType().InvokeMember("SOF_EncodeP7EnvelopedData", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { signCert, strData }).ToString();
            }
            else
            {
                Object oResult, EnDataResult;
                oResult = g_clsSDRCCA.GetType().InvokeMember("SOF_ExportExChangeUserCert", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID });
                EnDataResult = g_clsSDRCCA.GetType().InvokeMember("SOF_EncodeP7EnvelopedData", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { oResult.ToString(), strData });
                return EnDataResult.ToString();
            }
        }

        public override String GetDecryptSK(String strData)
        {
            Object sDeData;

            // Opens the envelope with the ClientID key entry. The generated script's Decrypt
            // passes an empty string in that position instead.
            sDeData = g_clsSDRCCA.GetType().InvokeMember("SOF_DecodeP7EnvelopedData", BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID, strData });

            return sDeData.ToString();
        }


        /// <summary>
        /// Builds the browser script that adds methods to EpCaObj.prototype, calling the controls
        /// emitted by EpClientObj. The inherited UseCustomLayOut flag picks one of two variants
        /// that make the same control calls.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder strbJs = new StringBuilder();
            // The custom-layout variant only returns values, except SignData, which writes the
            // [PID]OrgData and [PID]DS fields. The other variant writes each read result into a
            // [PID]-prefixed field and leaves SignData field-free. The [PID] token is emitted as
            // literal text.
            if (this.UseCustomLayOut)
            {
                #region 批量js
                // Page-global clientID is shared by every prototype function, so InitClientCert
                // must run before any key-bound call.
                strbJs.AppendLine("var clientID='';");
                // Mirrors CertInit's selection, but the loop runs to list.length; its last
                // comparison is against undefined and cannot match.
                strbJs.AppendLine("EpCaObj.prototype.InitClientCert = function () { var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}return true;} ");
                // parseInt('0x00000002') is 2, the same selector GetCertSN uses on the server
                // side.
                strbJs.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));return keyCertSerial;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('Ax').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData);$$('[PID]DS').value=signValue; return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // Signs a hash of the file produced by the 'iWebOA' element rather than the file
                // contents. VerifyFile recomputes that hash to check the signature.
                strbJs.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                strbJs.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                strbJs.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData('',JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                strbJs.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");

                // CheckPin returns the page element's answer directly, with no try/catch and so no
                // ThrowEx message.
                strbJs.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider v1.0.0');}");
                #endregion
            } 
            else
            {
                #region js
                strbJs.AppendLine("var clientID='';");
                strbJs.AppendLine("EpCaObj.prototype.InitClientCert = function () { var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}return true;} ");
                // Same call as the custom variant, but the serial is also stored in [PID]SN for
                // form submission.
                strbJs.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));var rtn= keyCertSerial;$$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));$$('[PID]CN').value=userid; return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);$$('[PID]PublicKey').value=signcertview; return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);$$('[PID]EPublicKey').value=encertview;return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn= $$('Ax').ReadSerial(4);$$('[PID]DeviceNum').value=rtn;return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));$$('[PID]CK').value=userSerial;return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('Ax').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));$$('[PID]YXQ').value=validate; return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Unlike the custom variant, signing here does not populate the OrgData and DS
                // fields.
                strbJs.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData);return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                strbJs.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                strbJs.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                strbJs.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                strbJs.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData('',JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                strbJs.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");

                strbJs.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider v1.0.0');}");
                #endregion
            }
            return strbJs;
        }

        /// <summary>
        /// Emits the object tags whose ids the generated script looks up.
        /// </summary>
        public  override StringBuilder EpClientObj()
        {
            StringBuilder strbJs = new StringBuilder();
            // Same CLSID that CAInit instantiates on the server, exposed to the script as
            // 'CASecurityClient'.
            strbJs.AppendLine("<object classid='clsid:F8119DB1-73CB-49F7-8559-2B5EDD869D2A' width='1' height='1' id='CASecurityClient'></object>");
            // The 'Ax' element serves DeviceNum, QianZhangInfo and ReadQianZhangInfo.
            strbJs.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' width='0' height='0' id='Ax' ></object>");
            return strbJs;
        }
        //不使用独立物件
        public override string EpClientAxdName()
        {
            return "";
        }
        /// <summary>
        /// No separate script-for-script output is produced; callers receive an empty builder.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        /// <summary>
        /// Fixed certificate-type code reported for this implementation.
        /// </summary>
        public override String ZhengShuType()
        {
            return "2";
        }
        public override String GetServerCer()
        {
            return "";
        }
        /// <summary>
        /// Server-side verification variant 2, server signing, server certificate and random data
        /// are not provided here and all return an empty string.
        /// </summary>
        public override String DataVerifyOnServer2(String OrgDate, String Cer, String Ds)
        {
            return "";
        }

        public override String SignDataOnServer(String strData, Int16 nDigest)
        {
            return "";
        }

        public override String GetRandomData(int length)
        {
            return "";
        }
    }
}

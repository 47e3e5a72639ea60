/*
 * Supplies one variant of the base CA implementation. It names two ActiveX ProgIDs, emits HTML
 * object tags for controls with ids CASecurityClient and Ax, and generates JavaScript that adds
 * methods to EpCaObj.prototype, which call those controls to read certificate data, sign, verify,
 * encrypt and decrypt. The scripts share one page-level clientID that GetCertID sets when
 * InitClientCert runs, so pages call InitClientCert before any method that passes clientID;
 * Decrypt is the only one that fills it itself. Server-side decryption goes through GetDecryptSK,
 * and the other server-side overrides return empty strings.
 */
using System.Text;

namespace NorvoBex.SDZZCA
{
    internal class SDZZCAImp : SDRCCA.SDRCCAImp
    {
        /// <summary>
        /// GetProgID returns this array itself, not a copy, so a caller that writes into the
        /// returned array changes what later calls on this instance return.
        /// </summary>
        string[] ProgIDS = new string[] { "Foxit.FoxitReaderSDKCtrl.3", "SDCASecurityClient.CASecurityClient.1" };


        public override string[] GetProgID()
        {
            return ProgIDS;

        }

        public override string GetDecryptSK(string strData)
        {
            // SOF_DecodeP7EnvelopedData is found by name at run time through InvokeMember on the
            // inherited g_clsSDRCCA, with ClientID and the enveloped data as arguments. A wrong
            // member name or argument list therefore fails only when this line runs, not at
            // compile time. The call's result is returned through ToString.
            return g_clsSDRCCA.GetType().InvokeMember("SOF_DecodeP7EnvelopedData", System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new object[] { ClientID, strData }).ToString();

        }

        public override StringBuilder EpClientJS()
        {
            // Both branches define the same functions with the same device calls. The non-custom
            // branch also copies each value it reads into page fields.
            StringBuilder arr = new StringBuilder();
            if (this.UseCustomLayOut)
            {
                // clientID is global script state. It stays empty until GetCertID runs, and every
                // function below that passes clientID to the control reads it.
                arr.AppendLine("var clientID='';");
                // If the user list contains '&&&' after position 0, it is split and the first
                // entry equal to the next one becomes clientID. For example, 'A&&&A&&&B' splits to
                // [A,A,B], and x=0 matches, giving 'A'. If no two neighbours match, clientID stays
                // empty. If there is no separator, or it sits at index 0, the whole list string is
                // used.
                arr.AppendLine("function GetCertID() {try{var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}}catch(ex){ThrowEx('读取锁信息出错！');}}");
                // Returns true after GetCertID without checking whether a clientID was found.
                arr.AppendLine("EpCaObj.prototype.InitClientCert = function () { GetCertID();return true;}");
                // parseInt reads the 0x prefix as hexadecimal, so '0x00000002' reaches
                // SOF_GetCertInfo as the number 2. The other SOF_GetCertInfo calls build their
                // selector the same way.
                arr.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));return keyCertSerial;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('Ax').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData); return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // The signature covers the hash that HashFile returns, not the file bytes.
                // VerifyFile therefore has to hash with the same call before verifying.
                arr.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                // The data is enveloped to the exchange certificate exported from the same device
                // and clientID, not to a certificate passed in by the caller.
                arr.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                // This is the only function that calls GetCertID on its own when clientID is
                // empty. Its error message appends ex.description, so the control's own error text
                // reaches the user.
                arr.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ if(clientID==''){GetCertID();};var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData(clientID,JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                // Unlike the functions above, Bfjg has no try/catch, so control errors reach the
                // caller directly instead of going through ThrowEx.
                arr.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");
                arr.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(16, pwd, 'HSIC SKF CSP For HD Provider');}");
            }
            else
            {
                // The shared state and the user-list lookup are the same as in the custom branch.
                arr.AppendLine("var clientID='';");
                arr.AppendLine("function GetCertID() {try{var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}}catch(ex){ThrowEx('读取锁信息出错！');}}");
                arr.AppendLine("EpCaObj.prototype.InitClientCert = function () { GetCertID();return true;}");
                // In this branch the reader also writes its result into an element whose id is the
                // literal token [PID] followed by a suffix, here SN. This method does not replace
                // [PID] in the text it returns.
                arr.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));var rtn= keyCertSerial;$$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));$$('[PID]CN').value=userid; return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);$$('[PID]PublicKey').value=signcertview; return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);$$('[PID]EPublicKey').value=encertview;return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn= $$('Ax').ReadSerial(4);$$('[PID]DeviceNum').value=rtn;return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));$$('[PID]CK').value=userSerial;return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('Ax').ReadSealInfo(); $$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));$$('[PID]YXQ').value=validate; return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // The input is written to [PID]OrgData before signing and the signature to [PID]DS
                // after it. If signing throws, the input field has already been set and DS keeps
                // its previous value.
                arr.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData);$$('[PID]DS').value=signValue;return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // From here to CheckPin the functions match the custom branch and write nothing to
                // page fields.
                arr.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                arr.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                arr.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                arr.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                arr.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ if(clientID==''){GetCertID();};var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData(clientID,JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                arr.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");
                arr.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(16, pwd, 'HSIC SKF CSP For HD Provider');}");
            }

            return arr;
        }

        public override StringBuilder EpClientObj()
        {
            StringBuilder arr = new StringBuilder();
            // The ids CASecurityClient and Ax match the $$ lookups in the scripts from EpClientJS.
            // Renaming either one breaks every function that uses it.
            arr.AppendLine("<object classid='clsid:F8119DB1-73CB-49F7-8559-2B5EDD869D2A' width='1' height='1' id='CASecurityClient'></object>");
            arr.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' width='0' height='0' id='Ax' ></object>");
            return arr;
        }

        public override string EpClientAxdName()
        {
            // Returns an empty name regardless of state.
            return "";
        }

        public override string ZhengShuType()
        {
            // Returns the constant "2" for every instance.
            return "2";

        }
        #region javascript处理数字签名
        public override StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so this variant adds no extra script for this hook.
            return new StringBuilder();
        }
        #endregion
        public override string GetServerCer()
        {

            // Returns an empty string; no certificate is read on the server here.
            return "";

        }

        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {

            // Returns an empty string for any data, certificate and signature, without verifying
            // anything.
            return "";

        }

        public override string SignDataOnServer(string strData, short nDigest)
        {
            // Returns an empty string for any input and digest selector; nothing is signed on the
            // server.
            return "";

        }
        public override string GetRandomData(int length)
        {
            // Returns an empty string whatever length is requested.
            return "";
        }


    }
}

/*
 * Adapts the shared certificate-client base to one ActiveX setup: it names two COM program IDs,
 * decrypts enveloped data through late-bound calls on the inherited g_clsSDRCCA object, and emits
 * the HTML and JavaScript the browser uses to reach the same controls. EpClientObj writes object
 * tags with the ids CASecurityClient and Ax, and the script from EpClientJS finds those ids
 * through $$, so both outputs belong in the same page. The server-side members are stubs that
 * return empty strings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Management;
using NorvoBex.SDRCCA;

namespace NorvoBex.SDDZCA
{
    /// <summary>
    /// Overrides only the members that differ for this setup; ClientID, UseCustomLayOut and
    /// g_clsSDRCCA come from SDRCCAImp.
    /// </summary>
    class SDDZCAImp : SDRCCAImp
    {
        /// <summary>
        /// GetProgID returns this array itself, not a copy, so a caller that writes into it changes
        /// it for this instance.
        /// </summary>
        private string[] ProgIDS = { "PDFREADER_OCX.PDFReader_OCXCtrl.1", "SDCASecurityClient.CASecurityClient.1" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Calls SOF_DecodeP7EnvelopedData by name through reflection, with the inherited ClientID
        /// first and the enveloped text second. A null result makes ToString throw. Unlike the
        /// script's Decrypt, this method does not look up the client ID when it is empty.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            Object ret = g_clsSDRCCA.GetType().InvokeMember("SOF_DecodeP7EnvelopedData",
                System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { ClientID, strData });
            return ret.ToString();
        }

        /// <summary>
        /// Both branches emit the same script functions in the same order. The non-custom branch
        /// also copies several of the values it reads into page elements.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder pioStringBuilder = new StringBuilder();
            if (UseCustomLayOut)
            {
                // clientID is a page-level script variable shared by every generated method. It
                // stays empty until GetCertID runs, so InitClientCert must be called before the
                // export, signing and encryption methods; only Decrypt fills it by itself.
                pioStringBuilder.AppendLine("var clientID='';");
                // GetCertID splits the user list on '&&&' when that text appears past position 0,
                // then takes the first entry equal to the one after it. For example, 'A&&&A' gives
                // ['A','A'] and clientID 'A', while 'A&&&B' finds no pair and leaves clientID
                // unchanged. When '&&&' is absent or at position 0, the whole list, fetched a
                // second time, becomes the ID.
                pioStringBuilder.AppendLine("function GetCertID() {try{var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}}catch(ex){ThrowEx('读取锁信息出错！');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.InitClientCert = function () { GetCertID();return true;}");
                // Type codes reach SOF_GetCertInfo through parseInt of a hex string, so
                // '0x00000002' arrives as the number 2.
                pioStringBuilder.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));return keyCertSerial;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // DeviceNum and QianZhangInfo read from the Ax control rather than from
                // CASecurityClient, and they do not use clientID.
                pioStringBuilder.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('Ax').GetKeyID();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').GetSignImage(3);}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData); return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // SignFile signs the hash that the iWebOA element computes, not the file content
                // itself. VerifyFile recomputes that hash, so signing and checking must use the
                // same HashFile.
                pioStringBuilder.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Encrypt envelopes the data to the current user's own exchange certificate;
                // Decrypt with the same clientID is its counterpart.
                pioStringBuilder.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                // Decrypt appends ex.description to its ThrowEx message.
                pioStringBuilder.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ if(clientID==''){GetCertID();};var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData(clientID,JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                // Bfjg and CheckPin have no try/catch, so their errors reach the caller directly
                // instead of going through ThrowEx.
                pioStringBuilder.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(16, pwd, 'HSIC SKF CSP For HD Provider');}");
            }
            else
            {
                // This branch uses the same script with value copies added. The target element ids
                // start with the literal text '[PID]', which this method emits unchanged.
                pioStringBuilder.AppendLine("var clientID='';");
                pioStringBuilder.AppendLine("function GetCertID() {try{var userlist=$$('CASecurityClient').SOF_GetUserList();var temp=userlist.indexOf('&&&');if(temp>0){var list=userlist.split('&&&');for(var x=0;x<list.length;x++){if(list[x]==list[x+1]){clientID=list[x];break}}}else{clientID=$$('CASecurityClient').SOF_GetUserList()}}catch(ex){ThrowEx('读取锁信息出错！');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.InitClientCert = function () { GetCertID();return true;}");
                // From here on, each getter writes its result into the value of the matching
                // '[PID]' element before returning it, so the page needs elements with those ids.
                pioStringBuilder.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var keyCertSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000002'));var rtn= keyCertSerial;$$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var userid=$$('CASecurityClient').SOF_GetUserInfo(clientID,parseInt('1'));$$('[PID]CN').value=userid; return userid;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);$$('[PID]PublicKey').value=signcertview; return signcertview;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var encertview=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);$$('[PID]EPublicKey').value=encertview;return encertview;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn= $$('Ax').GetKeyID();$$('[PID]DeviceNum').value=rtn;return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var userSerial=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000025'));$$('[PID]CK').value=userSerial;return userSerial;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('Ax').GetSignImage(3);$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var validate=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000012'));$$('[PID]YXQ').value=validate; return validate;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // The input is written to [PID]OrgData before signing, so it is kept even when
                // signing fails. The signature goes to [PID]DS.
                pioStringBuilder.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var signValue=$$('CASecurityClient').SOF_SignData(clientID,OrgData);$$('[PID]DS').value=signValue;return signValue;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // VerifyData and every method after it match the custom branch and write to no
                // page element.
                pioStringBuilder.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,OrgData,SinInfo);return flag;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);var signValue=$$('CASecurityClient').SOF_SignData(clientID,hashValue);return signValue;}catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ var flag=$$('CASecurityClient').SOF_VerifySignedData(SingCerInfo,$$('iWebOA').HashFile(FilePath),SinInfo); return flag;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ var encert=$$('CASecurityClient').SOF_ExportExChangeUserCert(clientID);var cipherText=$$('CASecurityClient').SOF_EncodeP7EnvelopedData(encert,OrgData);return cipherText;} catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.Decrypt = function(JiaMiData){try{ if(clientID==''){GetCertID();};var res=$$('CASecurityClient').SOF_DecodeP7EnvelopedData(clientID,JiaMiData);return res;}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.Bfjg = function () { var signcertview=$$('CASecurityClient').SOF_ExportUserCert(clientID);var issuerDN=$$('CASecurityClient').SOF_GetCertInfo(signcertview,parseInt('0x00000020'));return issuerDN;}");
                pioStringBuilder.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(16, pwd, 'HSIC SKF CSP For HD Provider');}");
            }
            return pioStringBuilder;
        }

        /// <summary>
        /// The ids CASecurityClient and Ax are the names the generated script looks up, so changing
        /// an id here needs the same change in EpClientJS.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder pioStringBuilder = new StringBuilder();
            pioStringBuilder.AppendLine("<object classid='clsid:F8119DB1-73CB-49F7-8559-2B5EDD869D2A' width='1' height='1' id='CASecurityClient'></object>");
            pioStringBuilder.AppendLine("<object classid='clsid:43082EBE-9478-445E-BF83-2727A10738D3' width='0' height='0' id='Ax' ></object>");
            return pioStringBuilder;
        }

        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Returns the fixed code "2" on every call.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// This method and the server-side members after it return an empty string whatever their
        /// arguments.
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

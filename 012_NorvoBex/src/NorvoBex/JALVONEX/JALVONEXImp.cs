/*
 * Supplies the browser-side and server-side hooks for one certificate-signing variant of
 * PELDEFENImp. EpClientJS emits JavaScript that fills in EpCaObj.prototype methods by calling
 * ActiveX controls the page looks up by id, and EpClientObj emits the object tags for two of those
 * ids, 'signx' and 'DJAx'. The script also calls an element with id 'iWebOA', which EpClientObj
 * does not emit. Server-side verification is passed to GARNORELImp, with COM failures rewrapped as
 * a plain Exception. The remaining overrides return empty strings or builders.
 */
using System;
using System.Text;
using System.Reflection;
using System.Web;
using System.Windows.Forms;


using NorvoBex.PELDEFEN;
using NorvoBex;
using System.Security.Cryptography.X509Certificates;

namespace NorvoBex.JALVONEX
{
    /// <summary>
    /// Overrides the PELDEFENImp hooks with this variant's ProgIDs, client script and object
    /// markup.
    /// </summary>
    internal class JALVONEXImp : PELDEFENImp
    {
        /// <summary>
        /// GetProgID returns this same array instance, so a caller that changes an element changes
        /// it for later calls on this object too.
        /// </summary>
        private String[] ProgIDS = { "HWPOSTIL.HWPostilCtrl.1",     
                                         "SIGNX.SignXCtrl.1",};

        public override String[] GetProgID()
        {
            return ProgIDS;
        }



        #region 合众CA操作方法

        /// <summary>
        /// Finds the interop assembly's folder, loads it and returns the named type, throwing a
        /// plain Exception with a fixed message if either step fails.
        /// </summary>
        private Type GetDynCAType()
        {
            string strSharedDirPath = "";
            // Under a web request the folder is the site's mapped bin directory; otherwise, as in
            // a desktop host, it is the application's startup folder.
            if (HttpContext.Current != null)
            {
                strSharedDirPath = HttpContext.Current.Server.MapPath("~\\bin");
            }
            else
            {
                strSharedDirPath = Application.StartupPath;
            }

            Assembly l_CreatedAssembly = null;
            try
            {
                // Assembly.LoadFile needs an absolute path, which both folder sources give. Any
                // load error is replaced below by a fixed message, and the original exception is
                // not kept as the inner exception.
                l_CreatedAssembly = Assembly.LoadFile(strSharedDirPath + "\\Interop.SVS_SOFT_COMLib.dll");
            }
            catch
            {
                throw (new Exception("CA模块文件[Interop.SVS_SOFT_COMLib.dll]丢失，请从DllImport获取。"));
            }

            Type type = l_CreatedAssembly.GetType("SVS_SOFT_COMLib.SvsVerifyClass");
            if (type == null)
            {
                throw (new Exception("CA模块丢失，请检查。"));
            }
            return type;
        }

        /// <summary>
        /// A new GARNORELImp handles each call. Only the reflection and COM exception types are
        /// caught and rewrapped with the inner exception's message appended; other exceptions pass
        /// through unchanged.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                return new NorvoBex.GARNOREL.GARNORELImp().DataVerifyOnServer(OrgDate, Cer, Ds);
            }
            catch (TargetInvocationException ex)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + ex.InnerException.Message);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + ex.InnerException.Message);
            }
        }

        #endregion

        #region 方正工程师方提供的函数,此区域代码为样板.要求客户端组件的动态库要有这些函数
        /// <summary>
        /// Both branches emit the same set of EpCaObj methods. In the else branch the getters and
        /// SignData also copy their result into an input whose id starts with the literal token
        /// [PID], which this method never replaces.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder sbHtml = new StringBuilder();

            if (UseCustomLayOut)
            {
                sbHtml.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");


                // InitDialogMode is emitted as a global function. Every method that selects a
                // certificate calls it first, so the selection filters on issuer CN 'AHCARSA' with
                // dialog mode 1.
                sbHtml.AppendLine("function InitDialogMode(){try{ var certIssuer='AHCARSA';$$('signx').SetSelectCertIssuerCN(certIssuer);$$('signx').SetSelectCertDialogMode(1); }catch(ex){ThrowEx('初始化证书选择模式失败！');}}");

                // The signing-side getters and SignData select with SetSelectCertMode(0); EncCert,
                // CertYouXiaoQi and Encrypt use mode 1.
                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(4); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                // If the name is longer than six characters and its last six characters are
                // numeric, they are dropped. For example, 'Li Ming123456' becomes 'Li Ming'. A
                // name of six characters or fewer is returned unchanged.
                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}}return name;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");

                sbHtml.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {return '';}");

                sbHtml.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(6); }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                // A signature is returned only when selectcert and sign both return 0. Otherwise
                // an alert is shown and the function returns undefined, not an error.
                sbHtml.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{InitDialogMode();$$('signx').SetSelectCertMode(0);;if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){return document.getElementById('signx').GetSignResult()}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");                

                // VerifySign takes the signature before the certificate, the reverse of this
                // function's parameters. Only a return of 0 counts as true.
                sbHtml.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");

                // The file is hashed through 'iWebOA' and the hash string is signed, so VerifyFile
                // must hash the same path the same way for the check to match.
                sbHtml.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{InitDialogMode();$$('signx').SetSelectCertMode(0); var hashvalue='';$$('signx').SetSelectCertDialogMode(1);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");

                sbHtml.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");


                // If the selected certificate text is empty, nothing is sealed. The function
                // alerts and returns undefined.
                sbHtml.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");

                // A non-zero OpenEnvelope code is thrown as Error(-1, rtn), so the catch can put
                // that code into the ThrowEx message through ex.description.
                sbHtml.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");


                // Returns a fixed distinguished-name style string; no device is read.
                sbHtml.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN S = 安徽 C = CN';}");

                // Returns the result of iWebOA.CheckUserPin with the constant 21 and the given
                // PIN, without catching errors.
                sbHtml.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(21, pwd, '');}");



            }
            else
            {

                // Same methods as above, but each getter first writes its value into its
                // [PID]-prefixed field, so a form post carries the values without extra script.
                sbHtml.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");


                sbHtml.AppendLine("function InitDialogMode(){try{ var certIssuer='AHCARSA';$$('signx').SetSelectCertIssuerCN(certIssuer);$$('signx').SetSelectCertDialogMode(1); }catch(ex){ThrowEx('初始化证书选择模式失败！');}}");

                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(4); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}}$$('[PID]CN').value=name; return name;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(9); $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(9);$$('[PID]EPublicKey').value=rtn; return rtn; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");

                sbHtml.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");

                // The subject key id is always empty here, and the field is cleared to match.
                sbHtml.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {$$('[PID]CK').value='';return '';}");

                sbHtml.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ var rtn= $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(6); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                // OrgData is stored before signing, so [PID]OrgData holds the text even when
                // signing then fails and [PID]DS is left unset.
                sbHtml.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$('[PID]OrgData').value=OrgData; InitDialogMode();$$('signx').SetSelectCertMode(0);;if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){var rtn= document.getElementById('signx').GetSignResult();$$('[PID]DS').value=rtn; return rtn;}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");

                

                // The verify, file, encrypt, decrypt, Bfjg and CheckPin methods below are
                // identical to the custom-layout branch and write no fields.
                sbHtml.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{InitDialogMode();$$('signx').SetSelectCertMode(0); var hashvalue='';$$('signx').SetSelectCertDialogMode(1);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");

                sbHtml.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");


                sbHtml.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");

                sbHtml.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");


                sbHtml.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN S = 安徽 C = CN';}");

                sbHtml.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(21, pwd, '');}");

            }

            return sbHtml;

        }

        /// <summary>
        /// Emits zero-size object tags whose ids 'signx' and 'DJAx' must match the $$ lookups in
        /// EpClientJS; changing an id here breaks the script.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sbHtml = new StringBuilder();
            sbHtml.AppendLine("<object classid='clsid:7AA0F60A-7F84-4233-9B84-15E0A9D6DCF1' width='0' height='0' id='signx' ></object>");
            sbHtml.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");

            return sbHtml;
        }

        /// <summary>
        /// Returns an empty name rather than null.
        /// </summary>
        public override String EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Returns a new empty builder on each call.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }


        #endregion

        #region 测试代码

        /// <summary>
        /// Returns an empty certificate string.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }


        #endregion

        #region 不用实现的代码


        /// <summary>
        /// Returns an empty string whatever the inputs; no verification is done.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string; the data is not signed and nDigest is ignored.
        /// </summary>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return "";
        }

        /// <summary>
        /// Returns an empty string for any length, including zero or negative values.
        /// </summary>
        public override string GetRandomData(int length)
        {
            return "";
        }

        #endregion





       
    }
}

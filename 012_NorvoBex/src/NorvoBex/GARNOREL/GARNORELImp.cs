/*
 * Supplies another implementation of the client and server certificate hooks, built on
 * PELDEFENImp. The generated JavaScript drives the 'signx' and 'DJAx' controls that EpClientObj
 * writes into the page, plus an 'iWebOA' control for hashing and PIN checks, and attaches the
 * results to EpCaObj.prototype. Server-side verification loads an interop assembly from the
 * application's folder at run time and creates its verifier class by reflection. It then
 * initialises the verifier against a host and port read from configuration before verifying. The
 * ids written by EpClientObj are the ones the script looks up through $$.
 */
using System;
using System.Text;
using NorvoBex.PELDEFEN;
using System.Configuration;
using System.Windows.Forms;
using System.Reflection;
using System.Web;
using System.Runtime.InteropServices;
namespace NorvoBex.GARNOREL
{
    class GARNORELImp : PELDEFENImp
    {
        /// <summary>
        /// Returned as-is by GetProgID, so all callers share this array instance.
        /// </summary>
        private string[] ProgIDS = new string[] { "HWPOSTIL.HWPostilCtrl.1", "SIGNX.SignXCtrl.1" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Resolves the folder holding the interop DLL. Under a web request it maps the site's
        /// '~\\bin'; otherwise it uses the executable's startup folder. HttpContext.Current is null
        /// outside a request thread, so work started off-request in a web app also looks in the
        /// startup folder.
        /// </summary>
        private Type GetDynCAType()
        {
            string assemblyPath = "";
            if (HttpContext.Current != null)
                assemblyPath = HttpContext.Current.Server.MapPath("~\\bin");
            else
                assemblyPath = Application.StartupPath;
            Assembly assemblyWanted;
            // Assembly.LoadFile needs an absolute path, which is why the folder is resolved first.
            // Any load failure is replaced by an exception naming the file, and the original
            // exception is not kept.
            try
            {
                assemblyWanted = Assembly.LoadFile(assemblyPath + "\\Interop.SVS_SOFT_COMLib.dll");
            }
            catch (Exception)
            {
                throw new Exception("CA模块文件[Interop.SVS_SOFT_COMLib.dll]丢失，请从DllImport获取。");
            }

            // 把要实例化的对象的类型找出来
            Type typeWanted = assemblyWanted.GetType("SVS_SOFT_COMLib.SvsVerifyClass");
            // A loaded assembly without SvsVerifyClass gives a separate, shorter message.
            if (typeWanted == null)
            {
                throw new Exception("CA模块丢失，请检查。");
            }

            return typeWanted;
        }

        /// <summary>
        /// Returns '0' when VerifySign answers 0 and '1' otherwise, the same convention as the
        /// other DataVerifyOnServer implementation. A new verifier object is created and
        /// initialised on every call; nothing is cached between calls.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {

            try
            {
                #region // 调用AHCA组件
                string svrStr = "";
                // CAVerifyURL must be 'host:port'. For 'verifyhost:6000', strParam is
                // ['verifyhost', '6000'] and InitialVerify receives ('verifyhost', 6000); parts
                // after a second colon are ignored.
                if (ConfigurationManager.AppSettings["CAVerifyURL"] != null)
                {
                    svrStr = ConfigurationManager.AppSettings["CAVerifyURL"];
                }
                else
                {
                    // This exception, like an IndexOutOfRangeException from a value without a
                    // colon or a FormatException from a non-numeric port, is not caught by either
                    // catch below and reaches the caller unchanged.
                    throw new Exception("配置文件未做配置!");
                }
                string[] strParam = svrStr.Split(':');


                // Exceptions from GetDynCAType are plain Exceptions and also pass through
                // unchanged.
                Type typeWanted = GetDynCAType();

                // 调用指定类型对象中的存储方法
                MethodInfo MethodWanted = typeWanted.GetMethod("InitialVerify");
                if (MethodWanted == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }
                // If the COM class behind the interop type is not registered, creation fails with
                // COMException, which the second catch wraps.
                object objWanted = Activator.CreateInstance(typeWanted);
                object[] args = new object[2];
                args[0] = Convert.ToString(strParam[0]);
                args[1] = Convert.ToInt32(strParam[1]);

                // InitialVerify's result is kept and passed as the last VerifySign argument, so
                // InitialVerify must run first on the same object.
                object retValue = MethodWanted.Invoke(objWanted, args);


                MethodInfo MethodWantedVerifySign = typeWanted.GetMethod("VerifySign");
                if (MethodWantedVerifySign == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }
                // The data length is OrgDate.Length, a count of UTF-16 chars, not of encoded
                // bytes.
                args = new object[7];
                args[0] = -1;
                args[1] = 0;
                args[2] = OrgDate;
                args[3] = OrgDate.Length;
                args[4] = Cer;
                args[5] = Ds;
                args[6] = retValue;
                object retValue1 = MethodWantedVerifySign.Invoke(objWanted, args);
                // The answer is compared as a string, so a numeric 0 or the string '0' both count
                // as success; null or any other value gives '1'.
                if ((retValue1 != null) && Convert.ToString(retValue1) == "0") return "0";
                return "1";
                #endregion

            }
            catch (TargetInvocationException e)
            {


                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.InnerException.Message);
            }

            catch (COMException e)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.Message);

            }
        }
        /// <summary>
        /// Both branches build the same prototype methods plus a global InitDialogMode, and each
        /// branch returns directly. The non-custom branch also copies most results into
        /// '[PID]'-prefixed page fields.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder sRtn = new StringBuilder();


            if (UseCustomLayOut)
            { 
                sRtn.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Sets an issuer-CN filter and dialog mode 1 on signx. Every method below that
                // selects a certificate calls it first, so each selection uses these settings.
                sRtn.AppendLine("function InitDialogMode(){try{ var certIssuer='AHCARSA';$$('signx').SetSelectCertIssuerCN(certIssuer);$$('signx').SetSelectCertDialogMode(1); }catch(ex){ThrowEx('初始化证书选择模式失败！');}}");
                // SetSelectCertMode(0) is used before reading the signing certificate, and 1
                // before EncCert, CertYouXiaoQi and Encrypt. The number given to
                // GetCurrentUsedCertInfo picks which item of the selected certificate is returned.
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(4); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // A numeric six-character tail is dropped: 'Name12345678' ends in '345678', so
                // 'Name12' is returned.
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}}return name;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                sRtn.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // CertSubjectKeyID returns an empty string without touching a control.
                // QianZhangInfo here takes the seal index xh and reads it from DJAx.
                sRtn.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {return '';}");
                sRtn.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(6); }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // selectcert must return 0 and then sign must return 0 before GetSignResult is
                // read. On either non-zero result an alert is shown and the function returns
                // undefined instead of calling ThrowEx.
                sRtn.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);;if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){return document.getElementById('signx').GetSignResult()}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                // VerifySign takes the signature before the certificate, the reverse of this
                // method's parameter order; 0 from VerifySign means valid.
                sRtn.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // Signs iWebOA's hash of the file rather than its content. VerifyFile recomputes
                // the same hash, so both sides must be able to read the file path through iWebOA.
                sRtn.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{InitDialogMode();$$('signx').SetSelectCertMode(0); var hashvalue='';$$('signx').SetSelectCertDialogMode(1);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sRtn.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Seals an envelope to the encryption certificate's data. An empty certificate
                // string or a non-zero SealEnvelope result shows an alert and returns undefined.
                sRtn.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // A non-zero OpenEnvelope code is thrown as Error(-1, code); in JScript this form
                // puts the code in description, which the catch appends to the message.
                sRtn.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
                sRtn.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN S = 安徽 C = CN';}");
                // No try/catch, so errors from iWebOA reach the caller directly.
                sRtn.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(12, pwd, '');}");
                return sRtn;
            }
            else
            {
                sRtn.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                sRtn.AppendLine("function InitDialogMode(){try{ var certIssuer='AHCARSA';$$('signx').SetSelectCertIssuerCN(certIssuer);$$('signx').SetSelectCertDialogMode(1); }catch(ex){ThrowEx('初始化证书选择模式失败！');}}");
                // Non-custom branch: readers store their result in '[PID]' fields (SN, CN,
                // PublicKey, EPublicKey, DeviceNum, CK, QZ, YXQ) before returning it.
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(4); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}}$$('[PID]CN').value=name; return name;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(9); $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(9);$$('[PID]EPublicKey').value=rtn; return rtn; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                sRtn.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // Clears [PID]CK, since there is no key identifier to show.
                sRtn.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {$$('[PID]CK').value='';return '';}");
                sRtn.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ var rtn= $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(6); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // [PID]OrgData is written before any device call, while [PID]DS is written only
                // when both selectcert and sign return 0.
                sRtn.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$('[PID]OrgData').value=OrgData; InitDialogMode();$$('signx').SetSelectCertMode(0);;if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){var rtn= document.getElementById('signx').GetSignResult();$$('[PID]DS').value=rtn; return rtn;}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sRtn.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // SignFile, VerifyFile, Encrypt and Decrypt match the custom branch and write no
                // page fields.
                sRtn.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{InitDialogMode();$$('signx').SetSelectCertMode(0); var hashvalue='';$$('signx').SetSelectCertDialogMode(1);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sRtn.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sRtn.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sRtn.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
                sRtn.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN S = 安徽 C = CN';}");
                sRtn.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(12, pwd, '');}");
                return sRtn;
            }
        }

        /// <summary>
        /// Emits two zero-size object tags. Their ids 'signx' and 'DJAx' are the names the
        /// generated script passes to $$, so renaming one requires renaming the other.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sRtn = new StringBuilder();
            sRtn.AppendLine("<object classid='clsid:7AA0F60A-7F84-4233-9B84-15E0A9D6DCF1' width='0' height='0' id='signx' ></object>");
            sRtn.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");
         
            return sRtn;
        }

        /// <summary>
        /// No control download name is provided; an empty string is returned.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// No extra script for this mode; a new empty builder is returned.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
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

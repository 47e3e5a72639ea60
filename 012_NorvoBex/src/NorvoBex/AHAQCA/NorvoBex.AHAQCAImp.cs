/*
 * Connects the shared signing framework to one certificate service, on both the server and the
 * browser. On the server, DataVerifyOnServer loads a COM interop assembly by reflection and
 * creates one verifier object. It connects that object to the host and port in the CAVerifyURL
 * setting, then asks it to check a signature. On the client, EpClientJS emits JavaScript methods
 * for EpCaObj, and EpClientObj emits the two hidden object tags those methods call by id.
 * InitialVerify's result is passed to VerifySign on the same instance, so the two calls must stay
 * in that order.
 */
using System;
using System.Text;
using NorvoBex.PELDEFEN;

namespace NorvoBex.AHAQCA
{
    /// <summary>
    /// 安徽安庆版CA对接实现类
    /// </summary>
    class AHAQCAImp : PELDEFENImp
    {
        /// <summary>
        /// Two-entry list handed out by GetProgID: the first entry is empty and the second is a COM
        /// ProgID. GetProgID returns this same array instance, so a caller that writes into it
        /// changes what every later call sees.
        /// </summary>
        private string[] ProgIDS = { "", "SIGNX.SignXCtrl.1" };
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Resolves the verifier type at run time. The interop DLL is read from the web
        /// application's bin folder while a request is being served, and from the executable's
        /// folder otherwise. Callers either get a non-null Type or an exception, never null.
        /// </summary>
        private Type GetDynCAType()
        {
            string startPath = "";
            // HttpContext.Current is non-null only on a thread handling a web request; any other
            // caller uses the Windows Forms startup path.
            if (System.Web.HttpContext.Current != null)
                startPath = System.Web.HttpContext.Current.Server.MapPath(@"~\bin");
            else
                startPath = System.Windows.Forms.Application.StartupPath;
           
            System.Reflection.Assembly asm;
            try
            {
                //客户插件文件名,由厂家提供 一般为Interop.xxxxxx.dll
                //格式相对固定。Type的具体名字，需在客户对接时编程得到
                asm = System.Reflection.Assembly.LoadFile(startPath + "\\Interop.SVS_SOFT_COMLib.dll");
            }
            catch
            {
                // The caught exception is dropped, so every load failure, whatever its cause, is
                // reported with this one message naming the file.
                throw new Exception("CA模块文件[Interop.SVS_SOFT_COMLib.dll]丢失，请从DllImport获取。");
            }
            // Assembly.GetType returns null instead of throwing when the name is not found, which
            // is why the result is checked below.
            Type t = asm.GetType("SVS_SOFT_COMLib.SvsVerifyClass");

            if (t == null)
            {
                throw new Exception("CA模块丢失，请检查。");
            }
            return t;
        }
         
        /// <summary>
        /// Returns "0" only when the COM VerifySign call returns a value whose string form is "0";
        /// any other value, including null, gives "1". Exceptions thrown inside this try, such as
        /// the missing-setting and missing-method ones, pass straight to the caller. Only failures
        /// raised through reflection or COM are rewrapped with the driver message.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                //这部分验证服务器代码可以写在此处
                string casetver = "";
                if (System.Configuration.ConfigurationManager.AppSettings["CAVerifyURL"] != null)
                {
                    casetver = System.Configuration.ConfigurationManager.AppSettings["CAVerifyURL"];
                }
                else
                {
                    throw new Exception("配置文件未做配置!");
                }

                // The setting is read as host:port; for example "verifyhost:8000" splits into
                // "verifyhost" and "8000" for the two InitialVerify arguments.
                String[] sertver = casetver.Split(':');

                var t = GetDynCAType();
                //动态实例化一个类
                System.Reflection.MethodInfo mIni = t.GetMethod("InitialVerify");
                if (mIni == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }

                #region //连接初始化验证服务器
                // Both reflected calls below run on this one object, and VerifySign receives the
                // InitialVerify return value as its last argument.
                object obj = Activator.CreateInstance(t);
                var args2 = new object[] {
                Convert.ToString(sertver[0]),//上层业务接入服务器IP地址
                Convert.ToInt32(sertver[1])//服务端口
                };
                // The return value is not inspected here; it is only forwarded to VerifySign.
                object b = mIni.Invoke(obj, args2);
                #endregion
                #region //远程验证签名
                System.Reflection.MethodInfo m = t.GetMethod("VerifySign");
                if (m == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }

                // MethodInfo.Invoke binds arguments by position, so this order and these types
                // must match the COM method's parameter list exactly.
                var args3 = new object[] {
                  -1,  //待验证字符个数 -1表示待验证字符以NULL结尾
                   0,  //待验证字符编码方式 0表示base64编码
                   OrgDate,     //原文数据
                   OrgDate.Length, //原文数据长度
                   Cer,    //证书数据
                   Ds,     //签名结果值
                   b       //上线名接入返回值  
                };
                object a = m.Invoke(obj, args3);
                #endregion

                // For example, an integer 0 converts to "0" and gives success, while 1, -5 or the
                // string "OK" all give "1".
                if (a != null)
                {
                    if (Convert.ToString(a) == "0") return "0";
                    else return "1";
                }

                return "1";
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // TargetInvocationException wraps whatever the COM method threw, so its inner
                // message is the one appended.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.InnerException.Message);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // Catches COM failures raised outside Invoke, for example while
                // Activator.CreateInstance creates the object.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.Message);
            }
        }
        #region 客户端代码开始 
        /// <summary>
        /// 产生客户端验证的JS代码串.
        /// 根据CA DLL的不同，代码串格式不同，
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            // The generated text uses EpCaObj, $$ and ThrowEx without defining them, so the page
            // it is written into must already provide them.
            StringBuilder sbjs = new StringBuilder();
            // The custom layout only returns each value. The default layout below defines the same
            // functions but also writes each value into a page field whose id contains the literal
            // [PID] token.
            if (UseCustomLayOut)
            {
                sbjs.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Every certificate reader calls InitDialogMode before selectcert, so the issuer
                // filter and dialog mode are already set when the selection dialog runs.
                sbjs.AppendLine("function InitDialogMode(){try{ var certIssuer='AHCARSA';$$('signx').SetSelectCertIssuerCN(certIssuer);$$('signx').SetSelectCertDialogMode(1); }catch(ex){ThrowEx('初始化证书选择模式失败！');}}");
                sbjs.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(4); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // A name longer than six characters whose last six characters are numeric loses
                // them: "Alpha123456" becomes "Alpha". "Ab12" is left as it is because it is not
                // longer than six.
                sbjs.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}}return name;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(9); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                sbjs.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('CFAx').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {return '';}");
                sbjs.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('CFAx').ReadSealInfo();}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Like EncCert and Encrypt, this selects with SetSelectCertMode(1); the
                // signing-side readers and SignData use mode 0.
                sbjs.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();return $$('signx').GetCurrentUsedCertInfo(6); }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // A signature is produced only when both selectcert and sign return 0. Otherwise
                // an alert is shown and the function returns undefined instead of throwing.
                sbjs.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);;if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){return document.getElementById('signx').GetSignResult()}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                // The caller passes (data, certificate, signature), but VerifySign receives (data,
                // signature, certificate); the order is swapped on purpose.
                sbjs.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // The file's hash from iWebOA is signed, not its content, so VerifyFile hashes the
                // file the same way before checking.
                sbjs.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{InitDialogMode();$$('signx').SetSelectCertMode(0); var hashvalue='';$$('signx').SetSelectCertDialogMode(1);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                sbjs.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // The recipient is the value from GetCurrentUsedCertInfo(9) after selecting in
                // mode 1; an empty value raises an alert and skips SealEnvelope.
                sbjs.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // A nonzero OpenEnvelope code is thrown as an Error, so it reaches the ThrowEx
                // message through ex.description.
                sbjs.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
                sbjs.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN S = 安徽 C = CN';}");
                sbjs.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");

                return sbjs;
            }

            // Default layout: SignData also stores its input in [PID]OrgData before signing.
            // SignFile, VerifyData, VerifyFile, Encrypt, Decrypt, Bfjg and CheckPin are identical
            // to the custom layout and write no fields.
            sbjs.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
            sbjs.AppendLine("function InitDialogMode(){try{ var certIssuer='" + "AHCARSA" + "';$$('signx').SetSelectCertIssuerCN(certIssuer);$$('signx').SetSelectCertDialogMode(1); }catch(ex){ThrowEx('初始化证书选择模式失败！');}}");
            sbjs.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(4); $$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
            sbjs.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var name=$$('signx').GetCurrentUsedCertInfo(8);if(name.length>6){if(!isNaN(name.substring(name.length-6,name.length))){name=name.substring(0,name.length-6)}}$$('[PID]CN').value=name; return name;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
            sbjs.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(0);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(9); $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
            sbjs.AppendLine("EpCaObj.prototype.EncCert = function(){try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(9);$$('[PID]EPublicKey').value=rtn; return rtn; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
            sbjs.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('CFAx').ReadSerial(4);$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
            sbjs.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {$$('[PID]CK').value='';return '';}");
            sbjs.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn= $$('CFAx').ReadSealInfo();;$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
            sbjs.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').selectcert();var rtn= $$('signx').GetCurrentUsedCertInfo(6); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
            sbjs.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$('[PID]OrgData').value=OrgData; InitDialogMode();$$('signx').SetSelectCertMode(0);;if(0==$$('signx').selectcert()){if(0==$$('signx').sign(OrgData,1)){var rtn= document.getElementById('signx').GetSignResult();$$('[PID]DS').value=rtn; return rtn;}else{alert('签名失败！')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
            sbjs.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{return $$('signx').VerifySign(OrgData,SinInfo,SingCerInfo,'1','0')==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
            sbjs.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{InitDialogMode();$$('signx').SetSelectCertMode(0); var hashvalue='';$$('signx').SetSelectCertDialogMode(1);if(0==$$('signx').selectcert()){hashvalue=$$('iWebOA').HashFile(FilePath);if(0==$$('signx').sign(hashvalue,1)){return $$('signx').GetSignResult()}else{alert('签名失败!')}}else{alert('签名失败！')} }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
            sbjs.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('signx').VerifySign(hashvalue,SignInfo,SingCerInfo,'1','0')==0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
            sbjs.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitDialogMode();$$('signx').SetSelectCertMode(1);$$('signx').SelectCert();var info=$$('signx').GetCurrentUsedCertInfo(9);if(''!=info){if(0==$$('signx').SealEnvelope(OrgData,info,'1')){return $$('signx').GetSealEnvelopeData()}else{alert('加密失败!')}}else{alert('加密失败!');} }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
            sbjs.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{var rtn=$$('signx').OpenEnvelope(JiaMiData);if(0==rtn){return $$('signx').GetEnvelopeData(0)}else{throw(new Error(-1,rtn));}}catch(ex){ThrowEx('解密过程出现异常，错误码:'+ex.description)}}");
            sbjs.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = PELDEFEN OU = PELDEFEN O = PELDEFEN S = 安徽 C = CN';}");
            sbjs.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider For CFCA v1.0');}");

            return sbjs;
        }

        public override StringBuilder EpClientObj()
        {

            StringBuilder sbjs = new StringBuilder();
            // The ids 'signx' and 'CFAx' are the element names the generated script passes to $$;
            // zero width and height keep both controls out of sight.
            sbjs.AppendLine("<object classid='clsid:7AA0F60A-7F84-4233-9B84-15E0A9D6DCF1' width='0' height='0' id='signx' ></object>");
            sbjs.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' height='0' width='0' id='CFAx'  ></object>");
            return sbjs;
        }
        /// <summary>
        /// No extra script is needed for this service, so an empty builder is returned.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        public override string EpClientAxdName()
        {

            return "";
        }
        #endregion 客户端代码结束



        /// <summary>
        /// These overrides return an empty string for every input.
        /// </summary>
        public override string GetServerCer()
        {
            return "";
        }
        public override string ZhengShuType()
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

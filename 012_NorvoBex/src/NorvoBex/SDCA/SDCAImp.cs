/*
 * Builds the browser-side script and hidden ActiveX object tags that give the page's EpCaObj its
 * token operations, and runs the same certificate, signing, verifying and envelope operations
 * in-process through two ActiveX controls hosted on Windows Forms. CAInit must run first, because
 * it creates the forms and stores their controls in g_clsSDSign and g_clsSDEncrypt, which every
 * later server method dereferences. Across these control calls, a SetCert result of 0 leads down
 * the success branch and any other value yields an empty result. KeyCert and PassWord carry a PIN
 * from one GetDecryptSK call to the next, in the same way as the page-level KeyCert and PWD
 * variables in the generated Decrypt script.
 */
using System;
using System.Web;
using System.Text;
using System.IO;

namespace NorvoBex.SDCA
{
    /// <summary>
    /// Supplies the CommonCA contract for one token middleware, with browser-side members returning
    /// markup or script text and server-side members calling the hosted controls directly.
    /// </summary>
    class SDCAImp : CommonCA
    {

        /// <summary>
        /// The two form instances live as long as this object, next to the controls taken from them
        /// in CAInit.
        /// </summary>
        Form1 frm = null;
        /// <summary>
        /// Signing control: selects certificates with SetCert, reads fields with GetCertInfo, and
        /// performs detached signing and verification.
        /// </summary>
        AxJITDSIGNLib.AxJITDSign g_clsSDSign = null;
        Form2 frm2 = null;
        /// <summary>
        /// Envelope control: initcontrol, encEnvelop/decEnvelop and getconten are used on it, with
        /// the result fetched by getconten after a call returns 0.
        /// </summary>
        AxJITSECURITYTOOLLib.AxJITSecurityTool g_clsSDEncrypt = null;
        /// <summary>
        /// KeyCert holds the signing certificate's field 2 from the last successful decryption and
        /// PassWord the PIN that worked; while KeyCert is empty the next GetDecryptSK always
        /// prompts.
        /// </summary>
        string KeyCert = "", PassWord = "";
        //页面初始化的时候开始注册一些东西
        string[] ProgIDS = { "Foxit.FoxitReaderSDKCtrl.3", "JITDSIGN.JITDSignCtrl.1" };

        #region 客户端代码
        /// <summary>
        /// 返回一组JS代码
        /// 可以包括多行JS代码
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            // Every emitted function is attached to EpCaObj.prototype and reaches the controls
            // through $$ by the ids emitted in EpClientObj.
            StringBuilder sb = new StringBuilder();
            string PwdPage;

            // Both branches emit the same set of functions; only the non-custom branch also writes
            // each read value into a page element whose id starts with the literal text [PID].
            if (UseCustomLayOut)
            {
                // Trimming the trailing slash keeps the path well formed for a site at the root
                // ("/" becomes "") and under a folder ("/app/" becomes
                // "/app/pages/pwd.htm?id=..."); the id is the current millisecond, so it varies
                // from 0 to 999.
                PwdPage = System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/') +
                         "/pages/pwd.htm?id=" + DateTime.Now.Millisecond +
                         "&Title=输入口令&Info=请输入设备的用户口令:";
                // Page-level cache used by the emitted Decrypt: KeyCert is the token's
                // signing-certificate field 2 and PWD the PIN that last decrypted successfully.
                sb.AppendLine("var KeyCert='';var PWD = \"\";");
                // Selection type 1 is set before SetCert; the function returns true only when
                // SetCert returns 0.
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('Ocx').SetCertChooseType(1);if($$('Ocx').SetCert('SC', '', '', '', '', '')){return false;}else{return true;} } ");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var eng = $$('Ocx');if(!eng.SetCert('SC', '', '', '', '', '')){return eng.getCertInfo('SC', 2, '');} }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // The name is everything after the first "CN=", so "C=CN, CN=Alice" gives "Alice";
                // with no "CN=" indexOf gives -1, and -1+3 = 2 drops just the first two
                // characters.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var eng = $$('Ocx');if(!eng.SetCert('SC', '', '', '', '', '')){return eng.getCertInfo('SC', 0, '').substring(eng.getCertInfo('SC', 0, '').indexOf('CN=')+3);}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{var eng = $$('Ocx');if(!eng.SetCert('SC', '', '', '', '', '')){ return eng.getCertInfo('SC', 8, '');}}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                // Besides returning the encryption certificate, this assigns it to the page-level
                // EncSn.
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ if(!$$('Ocx').SetCert('DC', '', '', '', '', '')){EncSn=$$('Ocx').getCertInfo('DC', 8, '');return $$('Ocx').getCertInfo('DC', 8, '');}}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('Ax').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var eng = $$('Ocx');if(!eng.SetCert('SC','','','','' , '')){ return eng.getCertInfo('SC', 0, '');}}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{var eng = $$('Ocx'); return eng.getCertInfo('SC', 6, '');}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Unlike the readers above, the SetCert result is not checked before DetachSign,
                // so a failed selection surfaces only if DetachSign throws.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) { var eng;try{eng = $$('Ocx');eng.SetCert('SC','','','','', '');return eng.DetachSign('', OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // Succeeds when VerifyDetachedSign returns 0 (loose == also accepts the string
                // '0'); only the signature and the original data go to the control.
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyDetachedSign(SinInfo,OrgData)=='0';}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // The file's hash from iWebOA is shown in an alert and then signed instead of the
                // file content, so VerifyFile must hash the same file the same way before
                // comparing.
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);alert(hashValue);var eng=$$('Ocx');eng.SetCert('SC','','','','','');return eng.DetachSign('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyDetachedSign(SinInfo,$$('iWebOA').HashFile(FilePath))=='0';}catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Encrypts to the token's own encryption certificate (DC field 8) and returns the
                // envelope text read back with getconten.
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('Tool').initcontrol();$$('Ocx').SetCert('DC', '', '', '', '', ''); $$('Tool').encEnvelop($$('Ocx').getCertInfo('DC', 8, ''), OrgData);return $$('Tool').getconten(); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                // PIN choice: an empty KeyCert prompts; a matching field 2 reuses PWD; a different
                // token prompts again; an empty or cancelled prompt throws. On 0 the PIN and
                // KeyCert are cached, -9003 is reported as a wrong password, any other code is
                // shown, and every error is rethrown through ThrowEx with its description.
                sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('Tool').initcontrol();var pin;$$('Ocx').SetCert('SC','','','','','');var keycertnew=$$('Ocx').getCertInfo('SC',2,'');if(!KeyCert){pin=window.showModalDialog('" + PwdPage + "',null,'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if(!pin){throw(new Error(-1,'密码为空!'))}}else{if(KeyCert==keycertnew){pin=PWD}else{pin=window.showModalDialog('" + PwdPage + "',null,'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if(!pin){throw(new Error(-1,'密码为空!'))}}}var rtn=$$('Tool').decEnvelop('USBCSP://.2CER',pin,JiaMiData);if(rtn==0){PWD=pin;KeyCert=$$('Ocx').getCertInfo('SC',2,'');return $$('Tool').getconten()}else if(rtn==-9003){throw(new Error(-1,'密码错误!'))}else{throw(new Error(-1,'错误码:'+rtn+'!'))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                // Fixed issuer DN, the same text GetCertDN returns on the server.
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = SDCA Root Authority C = CN';}");
                // Passes 1, the entered PIN and a fixed provider name to iWebOA's CheckUserPin and
                // returns its result unchanged.
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider v1.0.0');}");
            }
            else
            {
                PwdPage = System.Web.HttpContext.Current.Request.ApplicationPath.TrimEnd('/') +
                         "/pages/pwd.htm?id=" + DateTime.Now.Millisecond +
                         "&Title=输入口令&Info=请输入设备的用户口令:";
                sb.AppendLine("var KeyCert='';var PWD = \"\";");
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {$$('Ocx').SetCertChooseType(1);if($$('Ocx').SetCert('SC', '', '', '', '', '')){return false;}else{return true;} } ");
                // From here on the readers also store their result in the matching [PID] field
                // (SN, CN, PublicKey, EPublicKey, DeviceNum, CK, QZ, YXQ) before returning it.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var eng = $$('Ocx');if(!eng.SetCert('SC', '', '', '', '', '')){var rtn = eng.getCertInfo('SC', 2, '');$$('[PID]SN').value=rtn; return rtn;} }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var eng = $$('Ocx');if(!eng.SetCert('SC', '', '', '', '', '')){var rtn = eng.getCertInfo('SC', 0, '').substring(eng.getCertInfo('SC', 0, '').indexOf('CN=')+3);$$('[PID]CN').value=rtn; return rtn;}}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{var eng = $$('Ocx');if(!eng.SetCert('SC', '', '', '', '', '')){ var rtn= eng.getCertInfo('SC', 8, '');$$('[PID]PublicKey').value=rtn; return rtn;}}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ if(!$$('Ocx').SetCert('DC', '', '', '', '', '')){EncSn=$$('Ocx').getCertInfo('DC', 8, '');var rtn = $$('Ocx').getCertInfo('DC', 8, '');$$('[PID]EPublicKey').value=rtn; return rtn;}}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn= $$('Ax').ReadSerial(4);$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var eng = $$('Ocx');if(!eng.SetCert('SC','','','','' , '')){ var rtn = eng.getCertInfo('SC', 0, '');$$('[PID]CK').value=rtn; return rtn;}}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = $$('Ax').ReadSealInfo();$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{var eng = $$('Ocx'); var rtn = eng.getCertInfo('SC', 6, '');$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Records both the input data ([PID]OrgData) and the resulting signature ([PID]DS)
                // on the page.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) { var eng;try{ $$('[PID]OrgData').value=OrgData;eng = $$('Ocx');eng.SetCert('SC','','','','', '');var rtn = eng.DetachSign('', OrgData);;$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // The verify, file, envelope, issuer and PIN functions below match the
                // custom-layout branch exactly.
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyDetachedSign(SinInfo,OrgData)=='0';}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);alert(hashValue);var eng=$$('Ocx');eng.SetCert('SC','','','','','');return eng.DetachSign('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyDetachedSign(SinInfo,$$('iWebOA').HashFile(FilePath))=='0';}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('Tool').initcontrol();$$('Ocx').SetCert('DC', '', '', '', '', ''); $$('Tool').encEnvelop($$('Ocx').getCertInfo('DC', 8, ''), OrgData);return $$('Tool').getconten(); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                sb.AppendLine("EpCaObj.prototype.Decrypt=function(JiaMiData){try{$$('Tool').initcontrol();var pin;$$('Ocx').SetCert('SC','','','','','');var keycertnew=$$('Ocx').getCertInfo('SC',2,'');if(!KeyCert){pin=window.showModalDialog('" + PwdPage + "',null,'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if(!pin){throw(new Error(-1,'密码为空!'))}}else{if(KeyCert==keycertnew){pin=PWD}else{pin=window.showModalDialog('" + PwdPage + "',null,'dialogHeight:50px;dialogWidth:100px;edge:raised;center:Yes;help:No;unadorned:no;status:no;resizable:no;center:yes');if(!pin){throw(new Error(-1,'密码为空!'))}}}var rtn=$$('Tool').decEnvelop('USBCSP://.2CER',pin,JiaMiData);if(rtn==0){PWD=pin;KeyCert=$$('Ocx').getCertInfo('SC',2,'');return $$('Tool').getconten()}else if(rtn==-9003){throw(new Error(-1,'密码错误!'))}else{throw(new Error(-1,'错误码:'+rtn+'!'))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = SDCA Root Authority C = CN';}");
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(1, pwd, 'CIDC Cryptographic Service Provider v1.0.0');}");
            }
            return sb;
        }
        /// <summary>
        /// 返回一个或多个OCX对象
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sb = new StringBuilder();
            // The zero-size objects carry the ids Ocx, Ax and Tool that the script from EpClientJS
            // resolves through $$; renaming one breaks every function that uses it.
            sb.AppendLine("<object classid='clsid:06CA9432-D9BD-4867-8475-770B131E1759' width='0' height='0' id='Ocx'></object>");
            sb.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' width='0' height='0' id='Ax' ></object>");
            sb.AppendLine("<object classid='CLSID:F1FDD7D2-0192-4F66-A015-4FC6235E8B74' width='0' height='0' id='Tool'></object>");
            return sb;
        }
        /// <summary>
        /// 返回一组JS代码
        /// 可以包括多行JS代码
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS4JS()
        {
            // No extra script is contributed for this middleware.
            return new StringBuilder();
        }

        public override string EpClientAxdName()
        {
            
            // No control package name is given, so an empty string is returned.
            return "";
        }

        #endregion

        #region 服务器端代码
        /// <summary>
        /// 应该返回一个系统默认的证书类型
        /// 如："1-个人证书 2-单位证书 3-系统证书"
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            // Fixed default regardless of the connected certificate.
            return "2";
        }


        public override string GetServerCer()
        {
             
            return "";
        }

        /// <summary>
        /// Returns an empty string for every input.
        /// </summary>
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            
            return "";
        }
        /// <summary>
        /// 服务器端，签发一个数据
        /// 如CA中间件不提供该功能，可以不实现(直接返回‘'空字符串)
        /// </summary>
        /// <param name="strData">待签发数据</param>
        /// <param name="nDigest"></param>
        /// <returns></returns>
        public override string SignDataOnServer(string strData, short nDigest)
        {
            
            return "";
        }

        /// <summary>
        /// 获取随机数
        /// 如CA中间件不提供该功能，可以不实现(直接返回‘'空字符串)
        /// </summary>
        /// <param name="length">随机数长度，一般为bit长度的一半</param>
        /// <returns></returns>
        public override string GetRandomData(int length)
        {
            
            return "";
        }


        #endregion
        #region CA接口类声明部分

        #region 服务器端接口

        /// <summary>
        /// 获取签章CA需要注册的OCX的ProgID
        /// </summary>
        /// <returns>各个ProgID组成的数组</returns>
        public override string[] GetProgID()
        {
            // Returns the field's own array, not a copy, so a caller changing an element changes
            // it for this instance too.
            return ProgIDS;
        }

        /// <summary>
        /// 初始化CA的环境
        /// </summary>
        /// <param name="CAType">认证方式</param>
        /// <returns>查看头部说明</returns>
        public override int CAInit(int CAType)
        {
            try
            {
                // Each call builds fresh forms and replaces both control references, so earlier
                // ones are no longer used here.
                frm = new Form1();
                g_clsSDSign = frm.axJITDSign1;
                frm2 = new Form2();
                g_clsSDEncrypt = frm2.axJITSecurityTool1;

                // Same selection type as the script's InitClientCert, set before the first
                // SetCert.
                g_clsSDSign.SetCertChooseType(1);
                // Returns 1 when SetCert succeeds (0) and 0 otherwise; the CAType argument does
                // not affect the result.
                if (g_clsSDSign.SetCert("SC", "", "", "", "", "") == 0)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup is shown in a message box and reported as 0 instead
                // of propagating.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 关闭登陆证书库
        /// </summary>
        public override void CAClose()
        {
            // Only the signing control reference is cleared; after this, methods that use
            // g_clsSDSign throw NullReferenceException until CAInit runs again.
            g_clsSDSign = null;
        }

        /// <summary>
        /// 初始化信息，参数传递信息
        /// </summary>
        /// <param name="CertType">证书的类型：为2类签名证书2类加密证书3类签名证书</param>
        /// <param name="szSignCert">签名证书字符串</param>
        /// <param name="szEncCert">参数字符串</param>
        /// <returns>查看头部说明</returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Reports success for any certificate type and strings.
                return 1;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return 0;
            }
        }
        /// <summary>
        /// 读取证书序列号
        /// </summary>
        /// <returns>证书序列号</returns>
        public override string GetCertSN()
        {
            // The "SC" certificate is selected again on every read, so each result comes from
            // whatever token is present at call time.
            if (g_clsSDSign.SetCert("SC", "", "", "", "", "") == 0)
            {
                return g_clsSDSign.GetCertInfo("SC", 2, "");
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 读取证书使用者名称
        /// </summary>
        /// <returns>证书使用者CN</returns>
        public override string GetCertUnitName()
        {
            if (g_clsSDSign.SetCert("SC", "", "", "", "", "") == 0)
            {
                // Same extraction as the script's ClientSignCertCN: "O=X, CN=Bob" gives "Bob", and
                // without "CN=" IndexOf gives -1, so the first two characters are dropped.
                return g_clsSDSign.GetCertInfo("SC", 0, "").Substring(g_clsSDSign.GetCertInfo("SC", 0, "").IndexOf("CN=") + 3);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 读取证书有效期
        /// </summary>
        /// <returns>证书有效期信息</returns>
        public override string GetCertValidDate()
        {
            if (g_clsSDSign.SetCert("SC", "", "", "", "", "") == 0)
            {
                return g_clsSDSign.GetCertInfo("SC", 6, "");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 读取证书DN，像用户DN，颁发者DN
        /// </summary>
        /// <param name="WhichDN">WhichDN（证书编号，1代表用户证书，2代表颁发者证书）</param>
        /// <returns>颁发者DN</returns>
        public override string GetCertDN(string WhichDN)
        {
            // The same fixed DN is returned for any WhichDN value.
            return "CN = SDCA Root Authority C = CN";
        }
        /// <summary>
        /// 读取证书的Content数据
        /// </summary>(BASE64编码)
        /// <returns></returns>
        public override string GetCertConext()
        {
            if (g_clsSDSign.SetCert("SC", "", "", "", "", "") == 0)
            {
                return g_clsSDSign.GetCertInfo("SC", 8, "");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// nDigest does not affect the signature; DetachSign receives an empty first argument and
        /// the data.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            if (g_clsSDSign.SetCert("SC", "", "", "", "", "") == 0)
            {
                return g_clsSDSign.DetachSign("", strData);
            }
            else
            {
                return "";
            }
        }

        public override string DataVerify(string strOrgData, string strCer,
            string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // Result is the string "1" when VerifyDetachedSign returns 0, else "0"; only StrDs and
            // strOrgData reach the control.
            if (g_clsSDSign.VerifyDetachedSign(StrDs, strOrgData) == 0)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        ///读取加密证书内容
        /// </summary>(BASE64编码)
        /// <returns>加密证书的Content数据</returns>
        public override string GetCertEncrypt()
        {
            // Selects the "DC" certificate rather than "SC" and returns its field 8.
            if (g_clsSDSign.SetCert("DC", "", "", "", "", "") == 0)
            {
                return g_clsSDSign.GetCertInfo("DC", 8, "");
            }
            else
            {
                return "";
            }
        }

        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // The envelope control is reinitialised before every encryption.
            g_clsSDEncrypt.initcontrol();
            // A certificate file at strCertPath takes precedence; only when no file exists there
            // is the token's own encryption certificate used.
            if (File.Exists(strCertPath))
            {
                // Only the PEM marker lines are removed, leaving the base64 body with its line
                // breaks as the text passed to encEnvelop.
                string certdata = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                if (g_clsSDEncrypt.encEnvelop(certdata, strData) == 0)
                {
                    return g_clsSDEncrypt.getconten();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                // Fallback path: envelope to the token's "DC" certificate field 8, the same source
                // the script's Encrypt uses.
                if (g_clsSDSign.SetCert("DC", "", "", "", "", "") == 0)
                {
                    if (g_clsSDEncrypt.encEnvelop(g_clsSDSign.GetCertInfo("DC", 8, ""), strData) == 0)
                    {
                        return g_clsSDEncrypt.getconten();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        public override string GetDecryptSK(string strData)
        {
            string comPin = "";
            g_clsSDEncrypt.initcontrol();
            // Decryption stops with an empty result unless "DC" selection succeeds, before any PIN
            // prompt is shown.
            if (g_clsSDSign.SetCert("DC", "", "", "", "", "") != 0)
            {
                return "";
            }
            // The signing certificate's field 2 identifies the token, for comparison with the
            // cached KeyCert.
            string newKeyCert = g_clsSDSign.GetCertInfo("SC", 2, "");
            frmPassWord frm;
            // First use (empty KeyCert) always prompts; later calls reuse PassWord only while the
            // token's field 2 matches, otherwise they prompt again.
            if (KeyCert == "")
            {
                frm = new frmPassWord();
                frm.ShowDialog();
                comPin = frm.passText;
                // An empty entry, including a closed dialog that leaves passText empty, ends with
                // an empty result without calling decEnvelop.
                if (comPin == "")
                {
                    return "";
                }
            }
            else
            {
                if (newKeyCert == KeyCert)
                {
                    comPin = PassWord;
                }
                else
                {
                    frm = new frmPassWord();
                    frm.ShowDialog();
                    comPin = frm.passText;
                    if (comPin == "")
                    {
                        return "";
                    }
                }
            }
            // Same fixed container string as the script's decEnvelop call.
            int nResult = g_clsSDEncrypt.decEnvelop("USBCSP://.2CER", comPin, strData);
            if (nResult == 0)
            {
                // The PIN and token identity are cached only after a 0 result, so a failing PIN is
                // never reused.
                PassWord = comPin;
                KeyCert = newKeyCert;
                return g_clsSDEncrypt.getconten();
            }
            else
            {
                // Any nonzero result, including a wrong PIN, gives an empty string and leaves the
                // cache unchanged.
                return "";
            }
        }

        #endregion
        #endregion
    }
}

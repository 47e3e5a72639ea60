/*
 * Adapts one certificate authority's COM toolkit to the CommonCA contract. Server-side methods
 * select a certificate with SetCertEx on the shared JITVCTKClass instance, then read certificate
 * fields, sign, verify, encrypt or decrypt through it, so CAInit must succeed first and CAClose
 * ends that use. Server verification takes a separate path: it loads an interop assembly by
 * reflection and calls its SOF_ methods, using a host and port from the application config. For
 * browsers, EpClientObj emits two ActiveX object tags and EpClientJS emits script that repeats the
 * same selections and calls on the client, looking those objects up by the ids the tags declare.
 */
using Alvorio.ca.util;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Web;
using System.Configuration;
using System.Text;
using System.IO;

namespace NorvoBex.HBEZCA
{
    /// <summary>
    /// 湖北省电子认证科技有限公司
    /// </summary>
    internal class HBEZCAImp : CommonCA
    {
        /// <summary>
        /// Shared COM toolkit object. It is null until CAInit succeeds and null again after
        /// CAClose. The methods that call SetCertEx, GetCertInfo or the sign, verify and envelope
        /// operations dereference it without a check, so calling them outside that window throws
        /// NullReferenceException.
        /// </summary>
        private JITVCTKClass g_clsHBEZCA = null;
        /// <summary>
        /// ProgIDs reported through GetProgID. The method hands back this array itself, not a copy,
        /// so a caller that writes into it changes what later calls return.
        /// </summary>
        private string[] ProgIDS = { "HWPOSTIL.HWPostilCtrl.1", "JITComVCTK.JITVCTK.1" };

        /// <summary>
        /// 设置Com组件的ID
        /// </summary>
        /// <returns></returns>
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// 初始化UCA工具
        /// </summary>
        /// <returns>初始化是否成功</returns>
        public override int CAInit(int CAType)
        {
            // Creating the interop class activates the COM component, which throws if the
            // component is not registered. The failure is shown in a message box and returned as 0
            // instead of propagating, so callers must check for 1 before using the other methods.
            try
            {
                //创建E-Token或IC卡操作对象
                g_clsHBEZCA = new JITVCTKClass();

                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 关闭UCA使用的资源
        /// </summary>
        public override void CAClose()
        {
            // Only drops the reference. Any later call that uses the toolkit needs a fresh CAInit.
            g_clsHBEZCA = null;
        }

        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Sets the toolkit's certificate choose type to 1. A failure, including a null
                // toolkit when CAInit was skipped, is shown in a message box and returned as 0.
                g_clsHBEZCA.SetCertChooseType(1);
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        public override string GetCertSN()
        {
            // Each getter re-selects the "SC" certificate from the "MY" store by the fixed issuer
            // string before reading, so the getters do not depend on each other's call order.
            // GetCertInfo is then called with field code 2 here, while the sibling getters pass 9,
            // 6 and 8.
            g_clsHBEZCA.SetCertEx("MY", "SC", "", "", "", "CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN", "");
            return g_clsHBEZCA.GetCertInfo("SC", 2, "");
        }
        public override string GetCertUnitName()
        {
            g_clsHBEZCA.SetCertEx("MY", "SC", "", "", "", "CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN", "");
            return g_clsHBEZCA.GetCertInfo("SC", 9, "");
        }
        public override string GetCertValidDate()
        {
            g_clsHBEZCA.SetCertEx("MY", "SC", "", "", "", "CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN", "");
            return g_clsHBEZCA.GetCertInfo("SC", 6, "");
        }

        public override string GetCertDN(string WhichDN)
        {
            // Returns a fixed string without calling the toolkit, so it works even before CAInit.
            // Its spacing differs from the comma-separated issuer string given to SetCertEx, so
            // the two cannot be compared as equal strings.
            return "CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN";
        }
        public override string GetCertConext()
        {
            g_clsHBEZCA.SetCertEx("MY", "SC", "", "", "", "CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN", "");
            return g_clsHBEZCA.GetCertInfo("SC", 8, "");
        }

        /// <summary>
        /// 对指定的数据进行签名
        /// </summary>
        /// <param name="strData">待签名的数据</param>
        /// <param name="nDigest">机构代码</param>
        /// <returns>签名的结果</returns>
        public override string SignData(string strData, short nDigest)
        {
            // Selection happens on every call, so signing does not rely on an earlier getter
            // having selected the same certificate.
            g_clsHBEZCA.SetCertEx("MY", "SC", "", "", "", "CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN", "");
            return g_clsHBEZCA.AttachSignStr("", strData);   //对待签名串strData进行签名，结果保存为p7串
        }

        /// <summary>
        /// 验证指定的数据签名
        /// </summary>
        /// <param name="strOrgData">原始数据串</param>
        /// <param name="strCer">签名人证书</param>
        /// <param name="StrDs">签名串</param>
        /// <param name="nDigest">机构代码 此参数无用 CA有自己的机构代码体系</param>
        /// <param name="strAddress">本地不用此参数</param>
        /// <param name="intPort">本地不用此参数</param>
        /// <param name="intSerVerify">是否进行服务器验证</param>
        /// <returns>验证结果</returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // VerifyAttachedSign's result is converted to text and compared with "0". Because of
            // &&, GetData is read only after verification reports 0. The extracted data must also
            // equal strOrgData exactly, so a valid signature over different text still yields "0".
            if (Convert.ToString(g_clsHBEZCA.VerifyAttachedSign(StrDs)) == "0" && g_clsHBEZCA.GetData() == strOrgData)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Looks for the interop assembly next to the running code. During a web request
        /// HttpContext.Current is set and the site's bin folder is used; otherwise the
        /// application's startup folder is used. A load failure is replaced by an exception naming
        /// the file, and a missing type raises its own exception, so callers get either a usable
        /// Type or an exception, never null.
        /// </summary>
        private Type GetDynCAType()
        {
            string path = "";
            if (HttpContext.Current != null)
                path = HttpContext.Current.Server.MapPath("~\\bin");
            else
                path = Application.StartupPath;
            Assembly oAssembly;
            try
            {
                oAssembly = Assembly.LoadFile(path + "\\Interop.SVS_S_SDK_COMLib.dll");
            }
            catch (Exception)
            {
                throw new Exception("CA模块文件[Interop.SVS_S_SDK_COMLib.dll]丢失，请从DllImport获取。");
            }

            Type oType = oAssembly.GetType("SVS_S_SDK_COMLib.CSVS_S_SDKClass");
            if (oType == null)
            {
                throw new Exception("CA模块丢失，请检查。");
            }
            return oType;
        }
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                // A new COM object is created for each verification, so no server settings carry
                // over between calls. If the class is not registered, Activator.CreateInstance
                // raises COMException, which the second catch below handles.
                Type oType = GetDynCAType();
                //创建对象
                object obj = Activator.CreateInstance(oType);

                MethodInfo oMethodInfo = null;

                oMethodInfo = oType.GetMethod("SOF_SetServerInfo");
                if (oMethodInfo == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }
                // The setting must have the form host:port. For example, "svrhost:8080" splits
                // into "svrhost" and port 8080, which are passed with the fixed service path and
                // 30. A value without a colon makes server[1] throw IndexOutOfRangeException, and
                // neither catch below intercepts it.
                string svr = ConfigurationManager.AppSettings["CAVerifyURL"];
                string[] server = svr.Split(':');
                object[] objArgs1 = { server[0], Convert.ToInt32(server[1]), "/hbcaDSS/hbusiness", 30 };
                object oSetupInfo = oMethodInfo.Invoke(obj, objArgs1);
                // The hash method is set only when the server setup returned 0, and its own result
                // is not checked. Verification below runs in both cases.
                if (Convert.ToInt32(oSetupInfo) == 0)
                {
                    oMethodInfo = oType.GetMethod("SOF_SetHashMethod");
                    if (oMethodInfo == null)
                    {
                        throw new Exception("CA模块函数丢失，请检查。");
                    }
                    object[] objArgs = { "SHA1" };
                    oSetupInfo = oMethodInfo.Invoke(obj, objArgs);
                }

                // Only the signature Ds is sent for verification, and IsVerifyOk interprets the
                // raw return value.
                oMethodInfo = oType.GetMethod("SOF_VerifySignedDataPkcs7");
                object[] objArgs2 = { Ds };
                if (oMethodInfo == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }
                object oBase64StringBuffer = oMethodInfo.Invoke(obj, objArgs2);
                if (IsVerifyOk(oBase64StringBuffer))
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps any exception thrown inside an invoked SOF_ method in
                // TargetInvocationException. The inner message is appended so the toolkit's own
                // reason reaches the caller. Other exceptions, such as those from GetDynCAType,
                // pass through unchanged.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.InnerException.Message);
            }
            catch (COMException e)
            {
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (e.InnerException != null ? e.InnerException.Message : e.Message));
            }
        }

        /// <summary>
        /// SOF_VerifySignedDataPkcs7 的返回值是否表示验签通过：bool 取其值，其余按 0 为通过；null 为不通过。
        /// </summary>
        protected static bool IsVerifyOk(object r)
        {
            // Worked cases: a boxed true passes, a numeric 0 passes and -1 fails. A string such as
            // "abc" makes Convert.ToInt32 throw FormatException instead of returning false.
            return r != null && (r is bool ? (bool)r : Convert.ToInt32(r) == 0);
        }
        public override string GetCertEncrypt()
        {
            // Follows the pattern of the signing getters but uses the "EC" certificate, so it
            // returns data from a different certificate than GetCertConext, even though both pass
            // field code 8.
            g_clsHBEZCA.SetCertEx("MY", "EC", "", "", "", "CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN", "");
            return g_clsHBEZCA.GetCertInfo("EC", 8, "");
        }

        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string strEP7 = "";
            // If a file exists at strCertPath, the envelope is built for the certificate text read
            // from that file. Otherwise the "EC" certificate is selected from the store, as in
            // GetCertEncrypt. A null or nonexistent path makes File.Exists return false and takes
            // the store branch.
            if (File.Exists(strCertPath))
            {
                //服务器零客户端证书加密
                string Zhengshu = "";
                // Encoding.Default reads the file in the machine's ANSI code page. The collected
                // lines are joined with no separator before being passed to SetCert.
                StreamReader sr = new StreamReader(strCertPath, Encoding.Default);
                while (sr.ReadLine() != null)
                {
                    Zhengshu += sr.ReadLine();
                }
                ShowLog("HBEZCA使用软证书加密");
                // The logged text contains the whole certificate string read from the file.
                ShowLog("HBEZCA软证书:" + Zhengshu);
                g_clsHBEZCA.SetCert("EC", "", "", "", "", Zhengshu);
                strEP7 = g_clsHBEZCA.EncryptEnvelopStr("", strData);
            }
            else
            {
                ShowLog("HBEZCA使用CA锁加密");
                g_clsHBEZCA.SetCertEx("MY", "EC", "", "", "", "CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN", "");
                strEP7 = g_clsHBEZCA.EncryptEnvelopStr("", strData);
            }
            return strEP7;
        }
        public override string GetDecryptSK(string strData)
        {
            // The code treats a DecryptEnvelop result of 0 as success, and only then reads the
            // plaintext through GetData. Any other code is replaced by a generic exception, so
            // callers never see the toolkit's error number.
            if (g_clsHBEZCA.DecryptEnvelop(strData) == 0)
            {
                return g_clsHBEZCA.GetData();
            }
            else
            {
                throw new Exception("解密失败！");
            }

        }

        public override StringBuilder EpClientJS()
        {
            // Both branches emit the same EpCaObj methods against the 'Ocx' and 'DJAx' objects
            // declared by EpClientObj. The certificate reads, signing and encryption call
            // InitSCert or InitECert first, matching the per-call selection that the server
            // methods do. The second branch also copies results into page elements whose ids start
            // with the literal text [PID].
            StringBuilder js = new StringBuilder();
            if (UseCustomLayOut)
            {
                js.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;} ");
                js.AppendLine("function InitSCert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','SC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");

                js.AppendLine("function InitECert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','EC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");
                // GetProjectID reads field 7 for the given OID as space-separated hex tokens and
                // skips tokens until the first '2A'. It converts that token and every later one to
                // a character, splits the text on '**' and keeps characters 1 and 2 of each piece.
                // The array starts with length 3 but grows if there are more pieces.
                js.AppendLine("EpCaObj.prototype.GetProjectID = function () {try{InitSCert();var result=$$('Ocx').GetCertInfo('SC',7,'2.4.16.11.7.1');var OidBytes=result.split(' ');var bStart=false;var val='';for(var i=0;i<OidBytes.length;i++){if(!bStart&&(OidBytes[i]=='2A')){bStart=true}if(bStart){var temp=parseInt(OidBytes[i],16);val+=String.fromCharCode(temp)}}var allID=val.split('**');var IDS=new Array(3);for(var i=0;i<allID.length;i++){IDS[i]=allID[i].substring(1,3)}return IDS; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 2, '');}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 9, '')}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 8, '');}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.EncCert = function () {try{ InitECert(); return $$('Ocx').GetCertInfo('EC', 8, '');}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                // String.replace with a string pattern changes only the first match, so
                // "YYYY年M月D日" becomes "YYYY-M-D".
                js.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 6, '').replace('年', '-').replace('月', '-').replace('日', '');}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ InitSCert(); return $$('Ocx').attachsignstr('', OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // Client verification works like DataVerify: the control must report '0', and the
                // data it extracts must equal the original text.
                js.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==OrgData;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // File signing signs the hash string returned by the 'iWebOA' element rather than
                // the file contents, so VerifyFile recomputes the same hash to compare against.
                js.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);InitSCert();return $$('Ocx').attachsignstr('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==$$('iWebOA').HashFile(FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                js.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitECert(); return $$('Ocx').EncryptEnvelopStr('',OrgData); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                // A nonzero DecryptEnvelop code is thrown as an Error so that the catch can report
                // it through ex.description.
                js.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{var i=$$('Ocx').DecryptEnvelop(JiaMiData);if(i==0){return $$('Ocx').GetData();}else{throw(new Error(-1,i))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                js.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN';}");
                js.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(4, pwd, 'HHUK JDZY CSP V3.0');}");
            }
            else
            {
                js.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;} ");
                js.AppendLine("function InitSCert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','SC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");

                js.AppendLine("function InitECert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','EC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");
                js.AppendLine("EpCaObj.prototype.GetProjectID = function () {try{InitSCert();var result=$$('Ocx').GetCertInfo('SC',7,'2.4.16.11.7.1');var OidBytes=result.split(' ');var bStart=false;var val='';for(var i=0;i<OidBytes.length;i++){if(!bStart&&(OidBytes[i]=='2A')){bStart=true}if(bStart){var temp=parseInt(OidBytes[i],16);val+=String.fromCharCode(temp)}}var allID=val.split('**');var IDS=new Array(3);for(var i=0;i<allID.length;i++){IDS[i]=allID[i].substring(1,3)}return IDS; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                // In this branch each getter also writes its result into a [PID]-prefixed element.
                // If that element is absent, the assignment throws and the catch reports the
                // device error message instead of returning the value.
                js.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitSCert(); var rtn = $$('Ocx').GetCertInfo('SC', 2, '');$$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitSCert(); var rtn = $$('Ocx').GetCertInfo('SC', 9, '');$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitSCert(); var rtn = $$('Ocx').GetCertInfo('SC', 8, '');$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.EncCert = function () {try{ InitECert(); var rtn = $$('Ocx').GetCertInfo('EC', 8, '');$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn =$$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('[PID]CK').value='';return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitSCert(); var rtn = $$('Ocx').GetCertInfo('SC', 6, '').replace('年', '-').replace('月', '-').replace('日', '');$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ var rtn = $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // The original text is stored before signing, so the page keeps both the input and
                // the signature for later submission.
                js.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;InitSCert(); var rtn = $$('Ocx').attachsignstr('', OrgData);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==OrgData;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                js.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);InitSCert();return $$('Ocx').attachsignstr('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                js.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==$$('iWebOA').HashFile(FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                js.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitECert(); return $$('Ocx').EncryptEnvelopStr('',OrgData); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                js.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{var i=$$('Ocx').DecryptEnvelop(JiaMiData);if(i==0){return $$('Ocx').GetData();}else{throw(new Error(-1,i))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                js.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN';}");
                js.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(4, pwd, 'HHUK JDZY CSP V3.0');}");
            }
            return js;
        }

        public override StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so no extra script is emitted for this toolkit.
            return new StringBuilder();
        }
        public override StringBuilder EpClientObj()
        {
            StringBuilder html = new StringBuilder();
            // The ids 'Ocx' and 'DJAx' are the names EpClientJS's script looks up with $$, so the
            // two must stay in step. Zero width and height keep the controls invisible.
            html.AppendLine("<object classid='clsid:707C7D52-85A8-4584-8954-573EFCE77488' width='0' height='0' id='Ocx'></object>");
            html.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");
            return html;
        }
        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// 2:数据库模式
        /// </summary>
        /// <returns></returns>
        public override string ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// Returns an empty string without touching the toolkit, so it works before CAInit.
        /// DataVerifyOnServer2, SignDataOnServer and GetRandomData below also return an empty
        /// string without calling the toolkit.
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

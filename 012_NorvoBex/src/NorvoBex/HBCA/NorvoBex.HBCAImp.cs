/*
 * Checks a PKCS#7 signed package on the server by loading a vendor COM interop assembly at run
 * time and calling its methods by reflection. It also emits the browser markup and script that
 * drive two ActiveX controls for the client side. DataVerifyOnServer depends on GetDynCAType to
 * find the assembly beside the application binaries. EpClientObj places controls with ids 'Ocx'
 * and 'DJAx' on the page, and the script from EpClientJS looks those ids up, so both outputs must
 * appear on the same page.
 */
using System;
using System.Text;
using NorvoBex.HBEZCA;

namespace NorvoBex.HBCA
{
    class HBCAImp : HBEZCAImp
    {
        /// <summary>
        /// Resolves the COM wrapper type afresh on every call; it keeps no cached state between
        /// calls.
        /// </summary>
        private Type GetDynCAType()
        {
            string startPath = "";
            // In a web request the folder is the site's bin directory mapped to an absolute path;
            // otherwise it is the desktop program's startup folder. LoadFile needs an absolute
            // path, which both sources give.
            if (System.Web.HttpContext.Current != null)
                startPath = System.Web.HttpContext.Current.Server.MapPath(@"~\bin");
            else
                startPath = System.Windows.Forms.Application.StartupPath;

            System.Reflection.Assembly asm;
            try
            {
                //客户插件文件名,由厂家提供 一般为Interop.xxxxxx.dll
                //格式相对固定。Type的具体名字，需在客户对接时编程得到
                asm = System.Reflection.Assembly.LoadFile(startPath + "\\Interop.SVS_S_SDK_COMLib.dll");
            }
            catch
            {
                // Any load failure ends up here, including a bad path or an invalid image, and the
                // original exception is dropped in favour of this message.
                throw new Exception("CA模块文件[Interop.SVS_S_SDK_COMLib.dll]丢失，请从DllImport获取。");
            }
            // GetType without throwOnError returns null when the name is not found, which is what
            // the next check tests.
            Type t = asm.GetType("SVS_S_SDK_COMLib.CSVS_S_SDKClass");

            if (t == null)
            {
                throw new Exception("CA模块丢失，请检查。");
            }
            return t;
        }
        /// <summary>
        /// Returns "0" when the signature checks out and "1" otherwise; only Ds is passed to the
        /// COM component. Exceptions raised by its own checks are not caught by the two handlers
        /// below and reach the caller unchanged.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                // CreateInstance runs the COM constructor, so a missing registration can surface
                // here as a COMException or a TargetInvocationException.
                Type t = GetDynCAType();
                //动态实例化一个类
                object obj = Activator.CreateInstance(t);
                System.Reflection.MethodInfo m = null;

                //设置服务器信息
                m = t.GetMethod("SOF_SetServerInfo");
                if (m == null)//m为空是基本就是非Type问题，只可能是客户的COM包不标准出现的问题
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }
                string casetver = System.Configuration.ConfigurationManager.AppSettings["CAVerifyURL"];
                String[] sertver = casetver.Split(':');
                // The argument order is host, port, service path, timeout in seconds, and it must
                // match the COM method's signature for Invoke to bind.
                var args0 = new object[] {
                sertver[0],                             //验证服务器地址,ip或域名
                Convert.ToInt32(sertver[1]),           //验证服务器端口
                "/hbcaDSS/hbusiness",         //验证服务器的服务路径
                30                               //超时时间(秒)
                };
                object a0 = m.Invoke(obj, args0);
                // The hash method is set only when the server-info call returned 0. On any other
                // result the code skips it and still goes on to verification.
                if (Convert.ToInt32(a0)==0)
                {
                    //设置Hash算法
                    m = t.GetMethod("SOF_SetHashMethod");
                    if (m == null)
                    {
                        throw new Exception("CA模块函数丢失，请检查。");
                    }
                    var args1 = new object[] {
                       "SHA1"
                   };
                    m.Invoke(obj, args1);

                }
                 
               
                //验证签名
                m = t.GetMethod("SOF_VerifySignedDataPkcs7");
                // The signed data is the only argument, because the package carries the content
                // and the signer's certificate with it.
                var args2 = new object[] {
                    Ds      //带签名的数字信封
                };
                if (m == null)
                {
                    throw new Exception("CA模块函数丢失，请检查。");
                }
                object a = m.Invoke(obj, args2);

                // Two kinds of result are mapped. A bool true maps to "0" and a bool false maps to
                // "1".
                if (a is bool)
                {
                    return (bool)a ? "0" : "1";
                }
                // Any other result counts as success only when its string form is exactly "0". An
                // int 0 gives "0"; an int 5 or null gives "1".
                if (a != null && Convert.ToString(a) == "0")
                {
                    return "0";
                }
                return "1";
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                // Invoke wraps any exception raised inside the COM method, so the inner exception
                // holds the real message.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.InnerException.Message);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                // This handles COM failures raised directly rather than through Invoke, for
                // example during CreateInstance.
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
            // Each line is a JavaScript statement, and most of them attach methods to
            // EpCaObj.prototype. Every method reads its values through the controls placed by
            // EpClientObj.
            StringBuilder sbjs = new StringBuilder();
            // UseCustomLayOut comes from the base class. When it is set, the functions only return
            // values. Otherwise they also copy each value into page inputs whose ids start with
            // the '[PID]' prefix, which this method leaves unreplaced.
            if (UseCustomLayOut)
            {
                sbjs.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;} ");

                // InitSCert selects the signing certificate and InitECert selects the encryption
                // certificate. Both filter the certificates by a fixed issuer name. Every call
                // that reads or uses a certificate runs one of them first.
                sbjs.AppendLine("function InitSCert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','SC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");
                sbjs.AppendLine("function InitECert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','EC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");

                // The second argument of GetCertInfo chooses the field to read: 2 for the serial
                // number, 9 for the subject, 8 for the certificate itself and 6 for the validity
                // period.
                sbjs.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 2, '');}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 9, '')}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 8, '');}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                sbjs.AppendLine("EpCaObj.prototype.EncCert = function () {try{ InitECert(); return $$('Ocx').GetCertInfo('EC', 8, '');}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // The device number and seal image come from the 'DJAx' control rather than 'Ocx',
                // so they do not call InitSCert.
                sbjs.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                // The validity text is normalised here. A value such as "X年Y月Z日" becomes "X-Y-Z".
                // With a string pattern, JavaScript's replace changes only the first match of each
                // character.
                sbjs.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 6, '').replace('年', '-').replace('月', '-').replace('日', '');}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");

                sbjs.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ InitSCert(); return $$('Ocx').attachsignstr('', OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");

                // Verification passes only when the control returns '0' for the attached signature
                // and the content it extracts equals OrgData exactly.
                sbjs.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==OrgData;}catch(ex){ThrowEx('数据验签出现异常!');}}");

                // Files are signed through their hash. VerifyFile therefore hashes the file again
                // and compares that hash with the content extracted from the signature.
                sbjs.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);InitSCert();return $$('Ocx').attachsignstr('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==$$('iWebOA').HashFile(FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");

                sbjs.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitECert(); return $$('Ocx').EncryptEnvelopStr('',OrgData); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                // A nonzero return from DecryptEnvelop is thrown as an Error carrying that code.
                // The catch then appends ex.description to the message.
                sbjs.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{var i=$$('Ocx').DecryptEnvelop(JiaMiData);if(i==0){return $$('Ocx').GetData();}else{throw(new Error(-1,i))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");

                sbjs.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN';}");
                sbjs.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(4, pwd, 'HHUK JDZY CSP V3.0');}");

            }
            else
            {
                // This branch keeps the same method set as the custom one, so callers can use
                // either layout.
                sbjs.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;} ");
                sbjs.AppendLine("function InitSCert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','SC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");
                sbjs.AppendLine("function InitECert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','EC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");


                // Each read also writes its value to an input with the '[PID]' prefix, such as SN
                // or CN, so that the value is posted with the form.
                sbjs.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 2, '');$$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 9, '');$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 8, '');$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");

                sbjs.AppendLine("EpCaObj.prototype.EncCert = function () {try{ InitECert(); var rtn= $$('Ocx').GetCertInfo('EC', 8, '');$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('[PID]CK').value='';return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");

                sbjs.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 6, '');$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ var rtn= $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");

                // SignData stores both the original data and the signature in inputs. The server
                // can then verify the signature with DataVerifyOnServer.
                sbjs.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;InitSCert(); var rtn= $$('Ocx').attachsignstr('', OrgData);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==OrgData;}catch(ex){ThrowEx('数据验签出现异常!');}}");

                sbjs.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);InitSCert();return $$('Ocx').attachsignstr('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sbjs.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==$$('iWebOA').HashFile(FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");
                sbjs.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitECert(); return $$('Ocx').EncryptEnvelopStr('',OrgData); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                sbjs.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{var i=$$('Ocx').DecryptEnvelop(JiaMiData);if(i==0){return $$('Ocx').GetData();}else{throw(new Error(-1,i))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");

                sbjs.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN';}");
                sbjs.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(4, pwd, 'HHUK JDZY CSP V3.0');}");
 
            }
            return sbjs;
        }
        /// <summary>
        /// The two objects have zero width and height, so they stay invisible. Their ids must match
        /// the $$('Ocx') and $$('DJAx') lookups in the generated script.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder sbjs = new StringBuilder();
            sbjs.AppendLine("<object classid='clsid:707C7D52-85A8-4584-8954-573EFCE77488' width='0' height='0' id='Ocx'></object>");
            sbjs.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");
            return sbjs;
        }
        /// <summary>
        /// Returns an empty builder, so this implementation adds no extra script.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        /// <summary>
        /// An empty name is returned, and the class names no ActiveX package for this mode.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";

        }
        #endregion 客户端代码结束

        /// <summary>
        /// Returns the fixed string "2" on every call.
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }
        public override string GetServerCer()
        {
            return "";
        }

        /// <summary>
        /// This overload and the server-side members below all return an empty string without
        /// contacting the COM component.
        /// </summary>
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

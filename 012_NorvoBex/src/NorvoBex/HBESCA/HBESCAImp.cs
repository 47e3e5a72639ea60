/*
 * Provides one certificate-authority back end on top of HBEZCA.HBEZCAImp, covering both
 * server-side verification and the script a browser page needs to drive client-side ActiveX
 * controls. DataVerifyOnServer loads an interop assembly from disk by reflection and creates its
 * COM class. It configures the remote verification server from the CAVerifyURL app setting and
 * verifies a PKCS#7 signature, returning "0" for a good signature and "1" otherwise. EpClientObj
 * emits two object tags with ids 'Ocx' and 'DJAx', and EpClientJS emits EpCaObj.prototype
 * functions that reach those controls through $$. The remaining overrides return fixed values or
 * empty strings.
 */
using System;

using System.Text;
using System.Windows.Forms;
namespace NorvoBex.HBESCA
{
    internal class HBESCAImp : HBEZCA.HBEZCAImp
    {
        /// <summary>
        /// COM ProgIDs for this back end; GetProgID hands back this same array instance on every
        /// call.
        /// </summary>
        String[] ProgIDS =
            {
                "HWPOSTIL.HWPostilCtrl.1",
                "JITComVCTK.JITVCTK.1"
            };



        public override String[] GetProgID()
        {

            return ProgIDS;


        }

        /// <summary>
        /// Under ASP.NET the folder is the site's bin directory, otherwise the desktop startup
        /// folder. Any failure while loading the DLL becomes a new exception naming the file, and
        /// the original cause is dropped. A null GetType result (the class is absent from the
        /// assembly) throws as well, so callers always get a usable Type or an exception.
        /// </summary>
        private System.Type GetDynCAType()
        {
            String dir;
            // HttpContext.Current is non-null only while an ASP.NET request is being served.
            if (System.Web.HttpContext.Current != null)
            { dir = System.Web.HttpContext.Current.Server.MapPath("~\\bin"); }
            else
            { dir = System.Windows.Forms.Application.StartupPath; }

            System.Reflection.Assembly assemToLoad;
            try
            {
                // Assembly.LoadFile needs an absolute path, which both branches above supply.
                assemToLoad = System.Reflection.Assembly.LoadFile(dir + "\\Interop.SVS_S_SDK_COMLib.dll");

            }
            catch 
            {
                throw new Exception("CA模块文件[Interop.SVS_S_SDK_COMLib.dll]丢失，请从DllImport获取。");

            }
            System.Type objCAType = assemToLoad.GetType("SVS_S_SDK_COMLib.CSVS_S_SDKClass");
            if (objCAType == null)
            {
                throw new Exception("CA模块丢失，请检查。");
            }
            return objCAType;
        }
        /// <summary>
        /// Runs a fixed sequence on a fresh COM instance: SOF_SetServerInfo, then SOF_SetHashMethod
        /// only if that call returned 0, then SOF_VerifySignedDataPkcs7 on Ds. Every member is
        /// late-bound and checked for null before it is invoked.
        /// </summary>
        public override String DataVerifyOnServer(String OrgDate, String Cer, String Ds)
        {



try{

            Type objCAType = GetDynCAType();

                object objCA = Activator.CreateInstance(objCAType);

                System.Reflection.MethodInfo method = null;

                 method = objCAType.GetMethod("SOF_SetServerInfo");

                if (method == null)
                {

                    throw new Exception("CA模块函数丢失，请检查。");
                }

                string server = System.Configuration.ConfigurationManager.AppSettings["CAVerifyURL"];

                
                string[]  serverIpport = server.Split(':');



                // Argument order for SOF_SetServerInfo: host, integer port, fixed service path,
                // 30.
                object[] args =
                     {  serverIpport[0],
                         Convert.ToInt32(serverIpport[1]),
                         "/hbcaDSS/hbusiness",
                         30
                     };

                object result = method.Invoke(objCA, args);

                // When server setup returns non-zero the hash step is skipped, but verification
                // below still runs.
                if (Convert.ToInt32(result) == 0)
                {
                    method = objCAType.GetMethod("SOF_SetHashMethod");
                    if (method == null)
                    {

                        throw new Exception("CA模块函数丢失，请检查。");
                    }
                    args = new object[]{
                                            "SHA1" 
                                        };

                    method.Invoke(objCA, args);


                }

                // Only the signature string is passed; the PKCS#7 data carries its own content and
                // signer certificate.
                method = objCAType.GetMethod("SOF_VerifySignedDataPkcs7");

                args = new object[]{
                                            Ds 
                                        };

                if (method == null)
                {

                    throw new Exception("CA模块函数丢失，请检查。");
                }

                object obj = method.Invoke(objCA, args);


                // IsVerifyOk is inherited and turns the raw COM result into a boolean, which is
                // then mapped to the string codes "0" and "1".
                if (IsVerifyOk(obj))
                {
                    return "0";
                }
                else
                {
                    return "1";
                }

                
}
catch (System.Reflection.TargetInvocationException tex)
{


    // MethodInfo.Invoke wraps anything the COM method throws in TargetInvocationException, so the
    // real cause is InnerException and its message is appended to a fixed prefix.
    throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。"+tex.InnerException.Message);

}
catch (System.Runtime.InteropServices.COMException cex)
{
  

    // COMException can come straight from Activator.CreateInstance when the class cannot be
    // created, in which case InnerException is usually null and the message of cex itself is used.
    throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (cex.InnerException != null ? cex.InnerException.Message : cex.Message));
}
        }


        /// <summary>
        /// Both branches emit the same set of functions. InitSCert and InitECert select the 'SC' or
        /// 'EC' certificate on the control, and every certificate getter calls one of them first so
        /// GetCertInfo reads the right slot. Each call is wrapped so a thrown error is routed
        /// through ThrowEx with a message. UseCustomLayOut is inherited and decides whether results
        /// are also written into page fields.
        /// </summary>
        public override StringBuilder EpClientJS()
        {

            StringBuilder sb = new StringBuilder();
            if (UseCustomLayOut)
            {
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;} ");

                sb.AppendLine("function InitSCert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','SC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");
                sb.AppendLine("function InitECert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','EC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");


                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 2, '');}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 9, '')}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 8, '');}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ InitECert(); return $$('Ocx').GetCertInfo('EC', 8, '');}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

            


                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");


                // JavaScript replace with a string pattern changes only the first match, so a
                // value shaped "YYYY年M月D日" becomes "YYYY-M-D".
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitSCert(); return $$('Ocx').GetCertInfo('SC', 6, '').replace('年', '-').replace('月', '-').replace('日', '');}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ return $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");


                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ InitSCert(); return $$('Ocx').attachsignstr('', OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // The check is true only when VerifyAttachedSign returns '0' and GetData, which
                // yields the content carried inside the signature, equals OrgData exactly.
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==OrgData;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // Files are never signed directly. The hash from HashFile is signed as a string,
                // and VerifyFile recomputes that hash and compares it with the embedded content.
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);InitSCert();return $$('Ocx').attachsignstr('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==$$('iWebOA').HashFile(FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");

                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitECert(); return $$('Ocx').EncryptEnvelopStr('',OrgData); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                // A non-zero return code is thrown as Error(-1, code) and then caught by the same
                // try, so it reaches ThrowEx through ex.description.
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{var i=$$('Ocx').DecryptEnvelop(JiaMiData);if(i==0){return $$('Ocx').GetData();}else{throw(new Error(-1,i))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");


                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN';}");

                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(4, pwd, 'HHUK JDZY CSP V3.0');}");
            


            }
else
{
   // Same functions as above, except that each getter also stores its result in the page element
   // whose id is '[PID]' plus a suffix. The '[PID]' token is written into the script verbatim by
   // this method.
   sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;} ");

                sb.AppendLine("function InitSCert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','SC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");
                sb.AppendLine("function InitECert(){$$('Ocx').SetCertChooseType(1);$$('Ocx').SetCertEx('MY','EC',  '', '', '', 'CN=HBCA, O=HuiBei Digital Certificate Authority Center CO.LTD, L=WUHAN, S=HUBEI, C=CN', '');} ");


                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 2, '');$$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 9, '');$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 8, '');$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ InitECert(); var rtn= $$('Ocx').GetCertInfo('EC', 8, '');$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");

            


                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn= $$('DJAx').GetValue('GET_KEY_SERIALNUMBER');$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ $$('[PID]CK').value='';return '';}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");


                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ InitSCert(); var rtn= $$('Ocx').GetCertInfo('SC', 6, '').replace('年', '-').replace('月', '-').replace('日', '');$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");

                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function (xh) {try{ var rtn= $$('DJAx').GetValueEx('GET_SEAL_PREDEFBMP',xh,'gif',0,'');$$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");


                // The input text goes into [PID]OrgData before signing and the signature into
                // [PID]DS afterward, so a page post carries both values.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;InitSCert(); var rtn= $$('Ocx').attachsignstr('', OrgData);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==OrgData;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashValue = $$('iWebOA').HashFile(FilePath);InitSCert();return $$('Ocx').attachsignstr('', hashValue); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('Ocx').VerifyAttachedSign(SinInfo)=='0' && $$('Ocx').GetData()==$$('iWebOA').HashFile(FilePath);}catch(ex){ThrowEx('文件验签出现异常!');}}");

                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ InitECert(); return $$('Ocx').EncryptEnvelopStr('',OrgData); } catch(ex) { ThrowEx('加密出现异常，请检查锁是否插好!'); }}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{var i=$$('Ocx').DecryptEnvelop(JiaMiData);if(i==0){return $$('Ocx').GetData();}else{throw(new Error(-1,i))}}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");


                sb.AppendLine("EpCaObj.prototype.Bfjg = function () {return 'CN = HBCA O = HuiBei Digital Certificate Authority Center CO.LTD  L = WUHAN S = HUBEI C = CN';}");

                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(4, pwd, 'HHUK JDZY CSP V3.0');}");
            


}

            return sb;


        }
        /// <summary>
        /// The ids 'Ocx' and 'DJAx' must match the names the script from EpClientJS looks up, and
        /// the zero width and height keep both controls invisible.
        /// </summary>
        public override StringBuilder EpClientObj()
        {

            StringBuilder sb = new StringBuilder();
            sb.AppendLine("<object classid='clsid:707C7D52-85A8-4584-8954-573EFCE77488' width='0' height='0' id='Ocx'></object>");
            sb.AppendLine("<object classid='clsid:FF1FE7A0-0578-4FEE-A34E-FB21B277D561' height='0' width='0' id='DJAx'></object>");


            return sb;

        }

        public override StringBuilder EpClientJS4JS()
        {


            return new StringBuilder();




        }
        public override String EpClientAxdName()
        {
            return "";
        }
        /// <summary>
        /// Returns the constant certificate-type code "2".
        /// </summary>
        public override String ZhengShuType()
        {

            return "2";

        }



        /// <summary>
        /// This override and the ones after it return empty strings whatever their arguments, so
        /// callers receive "" rather than null.
        /// </summary>
        public override String GetServerCer()
        {
            return "";


        }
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

/*
 * Adapts a COM signing control to the CommonCA contract, forwarding certificate reads, signing,
 * verification, encryption and decryption to the control through late-bound InvokeMember calls on
 * the shared tgsign instance. CAInit must succeed first because it creates that instance, and
 * CAClose clears it. CertInit and GetCertEncrypt connect to the device through Init before
 * reading. EpClientObj and EpClientJS emit the HTML object tags and the JavaScript that let the
 * browser drive the same control by element id. DataVerifyOnServer works apart from tgsign,
 * building its own instance from an interop assembly, while several other overrides return fixed
 * empty values.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.Configuration;

namespace NorvoBex.ZJYWCA
{
    /// <summary>
    /// Instance methods that call tgsign.GetType() throw NullReferenceException until CAInit has
    /// succeeded, and again after CAClose.
    /// </summary>
    class ZJYWCAImp : CommonCA
    {
        /// <summary>
        /// Hands out the ProgIDS array itself rather than a copy, so a caller that changes its
        /// elements changes what later calls return.
        /// </summary>
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Late-bound control instance shared by the instance methods; null before CAInit succeeds
        /// and after CAClose.
        /// </summary>
        private object tgsign = null;
        private string[] ProgIDS = {
		    "PlugIn.PDF",
		    "TgSign.TgSignControl"
	                    };

        /// <summary>
        /// Resolves the COM class from its CLSID and creates an instance, returning 1. Any
        /// exception from the lookup or the creation gives 0, and because the assignment comes
        /// last, tgsign then keeps whatever value it had before.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type t = Type.GetTypeFromCLSID(new Guid("20F0BFAA-97F3-4795-A493-6F2588D92B21"));
                tgsign = Activator.CreateInstance(t);
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Only drops the reference; no method is invoked on the control before it is cleared.
        /// </summary>
        public override void CAClose()
        {
            tgsign = null;
        }

        /// <summary>
        /// Maps Init's result: 0 gives 0, and any other value, including counts above 1, gives 1.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            if (Init() == 0)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Calls ConnectDevice with a fixed module file name and converts the answer to int. A null
        /// answer converts to 0 and so reads as failure. The generated script reads 0 as an
        /// initialisation failure and a value above 1 as more than one key inserted.
        /// </summary>
        public int Init()
        {

            Type t3 = tgsign.GetType();
            object result3 = t3.InvokeMember("ConnectDevice", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { "ZJCAePassP11v211.dll" });
            return Convert.ToInt32(result3);
        }

        /// <summary>
        /// Each getter below follows the same pattern: take the control's runtime type, invoke one
        /// method with no arguments, and call ToString on the answer, so a null answer throws
        /// NullReferenceException.
        /// </summary>
        public override string GetCertSN()
        {
            Type t = tgsign.GetType();
            object result = t.InvokeMember("GetCertSerialNumber", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { });
            return result.ToString();
        }

        /// <summary>
        /// The unit name is the control's common name.
        /// </summary>
        public override string GetCertUnitName()
        {
            Type t = tgsign.GetType();
            object result = t.InvokeMember("GetCommonName", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { });
            return result.ToString();
        }

        /// <summary>
        /// Returned in whatever text format the control produces; nothing here parses or reformats
        /// the date.
        /// </summary>
        public override string GetCertValidDate()
        {
            Type t = tgsign.GetType();
            object result = t.InvokeMember("GetCertEndDate", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { });
            return result.ToString();
        }

        /// <summary>
        /// Returns the control's issuer name.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            Type t = tgsign.GetType();
            object result = t.InvokeMember("GetIssuerName", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { });
            return result.ToString();
        }

        /// <summary>
        /// Passes 2, the same argument the generated SignCert script uses, whereas GetCertEncrypt
        /// and the EncCert script pass 1.
        /// </summary>
        public override string GetCertConext()
        {

            Type t2 = tgsign.GetType();
            object result2 = t2.InvokeMember("GetBase64Cert", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { 2 });

            return result2.ToString();
        }

        /// <summary>
        /// Only strData reaches BareSignData.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            Type t = tgsign.GetType();
            object result = t.InvokeMember("BareSignData", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { strData });
            return result.ToString();
        }

        /// <summary>
        /// The control takes data, signature and then certificate, so strCer and StrDs are swapped
        /// relative to this method's parameter order. A control result of 0 becomes "1" and any
        /// other value becomes "0". A null result converts to 0 and therefore also gives "1".
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            Type t = tgsign.GetType();
            object result = t.InvokeMember("VerifyBareSignData", System.Reflection.BindingFlags.InvokeMethod
                , null, tgsign, new Object[] { strOrgData, StrDs ,strCer});
            if (Convert.ToInt32(result) == 0)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Reconnects through Init first. It returns "" when Init gives 0, and otherwise the Base64
        /// certificate selected by argument 1.
        /// </summary>
        public override string GetCertEncrypt()
        {
            if (Init() == 0)
            {
                return "";
            }
            else
            {
                Type t2 = tgsign.GetType();
                object result2 = t2.InvokeMember("GetBase64Cert", System.Reflection.BindingFlags.InvokeMethod
                    , null, tgsign, new Object[] { 1 });
                return result2.ToString();
            }
        }

        /// <summary>
        /// Has two paths. If strCertPath names an existing file, its PEM text is reduced to the
        /// bare Base64 body and used as the recipient certificate. Otherwise the control's own
        /// certificate (argument 1) is used. Exceptions on the file path propagate to the caller,
        /// but on the fallback path they are logged and "" is returned. A null result from Encrypt
        /// leaves the answer "".
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string sencData = "";
            string strCertData;
            object result;
            if (System.IO.File.Exists(strCertPath) == true)
            {
                // Example: "-----BEGIN CERTIFICATE-----\r\nMIIB...\r\n-----END
                // CERTIFICATE-----\r\n" becomes "MIIB..." after the marker removal and the two
                // Replace calls below. Spaces and tabs are not removed.
                strCertData = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strCertData = strCertData.Replace("\r", "");
                strCertData = strCertData.Replace("\n", "");

               Type t = tgsign.GetType();
               result = t.InvokeMember("Encrypt", System.Reflection.BindingFlags.InvokeMethod
                    , null, tgsign, new Object[] { strData ,strCertData});

               if (result != null)
               {
                   sencData = result.ToString();
               }
            }
            else
            {
                try
                {
                    Type t2 = tgsign.GetType();
                    // result2 is passed to Encrypt as the raw object returned by the control,
                    // without ToString.
                    object result2 = t2.InvokeMember("GetBase64Cert", System.Reflection.BindingFlags.InvokeMethod
                        , null, tgsign, new Object[] { 1 });

                    Type t = tgsign.GetType();
                    result = t.InvokeMember("Encrypt", System.Reflection.BindingFlags.InvokeMethod
                         , null, tgsign, new Object[] { strData, result2 });

                    if (result != null)
                    {
                        sencData = result.ToString();
                    }
                }
                catch (Exception ex)
                {
                    // Logs a fixed message followed by the exception text; sencData stays "".
                    ShowLog("从加密数据中获取证书获取证书失败:" + ex.Message);
                }
            }
            return sencData;
        }

        /// <summary>
        /// Any failure gives "", including a null answer, whose ToString throws inside the try
        /// block.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            try
            {
                Type t = tgsign.GetType();
                object result = t.InvokeMember("Decrypt", System.Reflection.BindingFlags.InvokeMethod
                     , null, tgsign, new Object[] { strData });

                return result.ToString();
            }
            catch
            {
                return "";
            }
        }
        /// <summary>
        /// Builds client script that defines Init and methods on EpCaObj.prototype, which call page
        /// objects found by $$ under the ids tgsign, ocxTGSeal and iWebOA. With UseCustomLayOut the
        /// methods only return values. Otherwise many of them also write each value into a page
        /// element whose id is the literal [PID] token plus a suffix.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder javaScript = new StringBuilder();

            string sv = ConfigurationManager.AppSettings["CAVerifyURL"];
            string[] vs = sv.Split(':');
            if (UseCustomLayOut)
            {
                // Init calls ConnectDevice twice. A result of 0 from the first call raises the
                // initialisation error, and a value above 1 from the second raises the
                // multiple-keys error.
                javaScript.AppendLine("function Init(){if ($$('tgsign').ConnectDevice('ZJCAePassP11v211.dll') == 0)ThrowEx('证书初始化失败！');if ($$('tgsign').ConnectDevice('ZJCAePassP11v211.dll') > 1)ThrowEx('您插入了多把锁！');}");
                javaScript.AppendLine("EpCaObj.prototype.InitClientCert = function () {Init();return true;}");

              
                javaScript.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{return $$('tgsign').GetCertSerialNumber()}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!' + ex);}}");
                javaScript.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{return $$('tgsign').GetCommonName()}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.SignCert = function () {try{return $$('tgsign').GetBase64Cert(2);}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.EncCert = function(){try{return $$('tgsign').GetBase64Cert(1);}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                javaScript.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{return $$('tgsign').GetKeySerialNumber();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{return $$('tgsign').GetSubjectKeyId();}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                // Asks ocxTGSeal for the seal picture tied to the certificate serial number at the
                // configured ip and port. Answers shorter than 20 characters are replaced with ''.
                javaScript.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{var certSN= $$('tgsign').GetCertSerialNumber();var ip='" + vs[0] + "';var port='" + vs[1]+ "';var result=$$('ocxTGSeal').GetPic('gtinterface','SEAL_SERVICE_PASSWORD',ip,port,certSN);if(result.length<20){result= '';}return result;}catch(ex){ThrowEx('读取签章信息出现异常!');}}");
                javaScript.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{return $$('tgsign').GetCertEndDate();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{return $$('tgsign').BareSignData(OrgData);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                // Passes the signature before the certificate, like the server-side DataVerify,
                // and returns true only when the control answers 0.
                javaScript.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{var re =$$('tgsign').VerifyBareSignData(OrgData, SinInfo, SingCerInfo);return re==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // SignFile and VerifyFile hash the file through iWebOA and then sign or verify
                // that hash rather than the file contents.
                javaScript.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('tgsign').BareSignData(hashvalue);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                javaScript.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);var re =$$('tgsign').VerifyBareSignData(hashvalue, SignInfo, SingCerInfo);return re==0;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Encrypts to the control's own certificate, which is argument 1, as in the
                // fallback path of GetEncryptSK.
                javaScript.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{var cert= $$('tgsign').GetBase64Cert(1);return $$('tgsign').Encrypt(OrgData,cert);}catch(ex){ThrowEx('加密失败，请检查锁是否插好!')}}");
                javaScript.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{return $$('tgsign').Decrypt(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                javaScript.AppendLine("EpCaObj.prototype.Bfjg = function () {try{return $$('tgsign').GetIssuerName();}catch(ex){ThrowEx('读取信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(12, pwd, 'EnterSafe ePass3003 CSP For ZJCA v1.0');}");
            }
            else
            {
                javaScript.AppendLine("function Init(){if ($$('tgsign').ConnectDevice('ZJCAePassP11v211.dll') == 0)ThrowEx('证书初始化失败！');if ($$('tgsign').ConnectDevice('ZJCAePassP11v211.dll') > 1)ThrowEx('您插入了多把锁！');}");
                javaScript.AppendLine("EpCaObj.prototype.InitClientCert = function () {Init();return true;}");

              
                // Makes the same control calls as the custom-layout branch, and also stores the
                // value under [PID]SN. The following readers store theirs under CN, PublicKey,
                // EPublicKey, DeviceNum, CK, QZ and YXQ.
                javaScript.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{var rtn= $$('tgsign').GetCertSerialNumber();$$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!' + ex);}}");
                javaScript.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{var rtn= $$('tgsign').GetCommonName();$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.SignCert = function () {try{var rtn= $$('tgsign').GetBase64Cert(2);$$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.EncCert = function(){try{var rtn= $$('tgsign').GetBase64Cert(1);$$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!')}}");
                javaScript.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{var rtn= $$('tgsign').GetKeySerialNumber();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{var rtn= $$('tgsign').GetSubjectKeyId();$$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{var certSN= $$('tgsign').GetCertSerialNumber();var ip='" + vs[0] + "';var port='" + vs[1] + "';var result=$$('ocxTGSeal').GetPic('gtinterface','SEAL_SERVICE_PASSWORD',ip,port,certSN);if(result.length<20){result= '';}$$('[PID]QZ').value=result; return result;}catch(ex){ThrowEx('读取签章信息出现异常!');}}");
                javaScript.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{var rtn=  $$('tgsign').GetCertEndDate();$$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                // Records the input in [PID]OrgData before signing and the signature in [PID]DS
                // afterwards.
                javaScript.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$('[PID]OrgData').value=OrgData;var rtn= $$('tgsign').BareSignData(OrgData);$$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                javaScript.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{var re =$$('tgsign').VerifyBareSignData(OrgData, SinInfo, SingCerInfo);return re==0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                javaScript.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('tgsign').BareSignData(hashvalue);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!')}}");
                javaScript.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{var hashvalue=$$('iWebOA').HashFile(FilePath);var re =$$('tgsign').VerifyBareSignData(hashvalue, SignInfo, SingCerInfo);return re==0;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                javaScript.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{var cert= $$('tgsign').GetBase64Cert(1);return $$('tgsign').Encrypt(OrgData,cert);}catch(ex){ThrowEx('加密失败，请检查锁是否插好!')}}");
                javaScript.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{return $$('tgsign').Decrypt(JiaMiData);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                javaScript.AppendLine("EpCaObj.prototype.Bfjg = function () {try{return $$('tgsign').GetIssuerName();}catch(ex){ThrowEx('读取信息出现异常，请检查锁是否插好!');}}");
                javaScript.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(12, pwd, 'EnterSafe ePass3003 CSP For ZJCA v1.0');}");
            }
            return javaScript;
        }
        /// <summary>
        /// Emits two zero-size object tags whose ids, tgsign and ocxTGSeal, are the names the
        /// generated script looks up. The first CLSID is the same one CAInit uses.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder objStr = new StringBuilder();
            objStr.AppendLine("<object classid='clsid:20F0BFAA-97F3-4795-A493-6F2588D92B21' height='0' width='0' id='tgsign'  ></object>");
            objStr.AppendLine("<object classid='clsid:773426DD-10F4-4404-A9BF-454AE383A85C' height='0' width='0' id='ocxTGSeal'  ></object>");
            return objStr;
        }

        /// <summary>
        /// Returns "" for this value.
        /// </summary>
        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Returns the fixed code "2".
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// Loads the interop assembly from the application's assembly folder. It throws if the file
        /// cannot be loaded or does not contain TgSignLib.TgSignControlClass.
        /// </summary>
        private Type GetDynCAType()
        {
            string path = "";
            path = InteropFolder;
            System.Reflection.Assembly asm;
            try
            {
                // Any load failure, whatever its cause, is replaced by a fixed missing-file
                // message, and the original exception is not carried over.
                asm = System.Reflection.Assembly.LoadFile(path + "\\Interop.TgSignLib.dll");
            }
            catch
            {
                throw (new Exception("CA模块文件[Interop.TgSignLib.dll]丢失，请从DllImport获取。"));
            }
            // Assembly.GetType returns null for an unknown name instead of throwing, hence the
            // explicit check below.
            Type objType = asm.GetType("TgSignLib.TgSignControlClass");
            if (objType == null)
            {
                throw (new Exception("CA模块丢失，请检查。"));
            }
            return objType;
        }

        /// <summary>
        /// Creates a fresh instance for each call from the interop type, independent of the tgsign
        /// field, so it does not need CAInit. It returns "0" when the control's answer prints as
        /// "0", and "1" for any other answer or a null one. TargetInvocationException and
        /// COMException are rewrapped with a fixed message plus the inner detail. Other exceptions,
        /// such as those from GetDynCAType or the missing-method check, propagate unchanged.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
          
            try
            {
                Type t = GetDynCAType();
                System.Reflection.MethodInfo objMethodInfo = t.GetMethod("VerifyBareSignData");
                if (objMethodInfo == null)
                {
                    throw (new Exception("CA模块函数丢失，请检查。"));
                }
                // This local hides the tgsign field for the rest of the method.
                object tgsign = Activator.CreateInstance(t);

                // Argument order is data, signature and then certificate, matching
                // VerifyBareSignData elsewhere in this class.
                object[] objArgs = { OrgDate ,Ds,Cer};

                object verifyRE = objMethodInfo.Invoke(tgsign, objArgs);
                
                if (verifyRE != null)
                {
                    if (verifyRE.ToString() == "0")
                    {
                        return "0";
                    }
                    else
                    {
                        return "1";
                    }
                }
                else
                {
                    return "1";
                }
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                throw (new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + e.InnerException.Message));
            }
            catch(System.Runtime.InteropServices.COMException e)
            {
                throw (new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (e.InnerException != null ? e.InnerException.Message : e.Message)));
            }
        }

        /// <summary>
        /// Returns an empty builder, so this hook adds no script.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// This override and the three that follow return "" without touching the control.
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

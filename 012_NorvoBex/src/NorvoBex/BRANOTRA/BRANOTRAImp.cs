/*
 * Wraps a COM security tool, created from a fixed CLSID, behind the CommonCA contract. Most
 * members call a named method on that object by late-bound reflection and return its result as a
 * string. CAInit must run before the other server-side calls, because they use the TCSafeTool
 * field without creating it; only DataVerifyOnServer creates it on demand. CAClose drops the
 * reference. EpClientObj and EpClientJS produce the matching browser side: object tags with the
 * ids 'TCSafeTool' and 'pObj', and JavaScript that calls the same COM methods on those ids.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

namespace NorvoBex.BRANOTRA
{
	/// <summary>
	/// Every COM call goes through Type.InvokeMember with BindingFlags.InvokeMethod, so a
	/// misspelled member name fails only at run time, as a reflection exception.
	/// </summary>
	internal class BRANOTRAImp : CommonCA
	{
        public BRANOTRAImp()
		{
		}

        /// <summary>
        /// Identifiers returned by GetProgID; the same array instance is handed out on every call.
        /// </summary>
        private string[] ProgIDS = new string[] { 
            "iWebPDF.PDFReader", "TCSAFETOOL.TCSafeToolCtrl.1"
        };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Late-bound instance of the COM tool; it stays null until CAInit or DataVerifyOnServer
        /// creates it, and CAClose sets it back to null.
        /// </summary>
        private object TCSafeTool;
        /// <summary>
        /// Returns 1 when the COM type resolves and an instance is created, and 0 on any exception,
        /// for example when the class is not registered; CAType is not read.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type tp = Type.GetTypeFromCLSID(new Guid("322EC89B-8138-51F2-B324-8dd4C0CFA46E"));
                TCSafeTool=Activator.CreateInstance(tp);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// After this, any method without its own null check fails until CAInit runs again.
        /// </summary>
        public override void CAClose()
        {
            TCSafeTool = null;
        }

        /// <summary>
        /// Asks the tool to load the client certificate; the three parameters are not passed on.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                object tmpRtn = TCSafeTool.GetType().InvokeMember("InitClientCert", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] { });

                // The tool reports success as 0, which is mapped to this class's success value 1;
                // any other code gives 0.
                if (Convert.ToInt32(tmpRtn) == 0)
                {
                    return 1;
                }

                return 0;

            }catch(Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns an empty string instead of throwing when the call fails or the tool was never
        /// created.
        /// </summary>
        public override string GetCertSN()
        {
            try
            {
                object sn = TCSafeTool.GetType().InvokeMember("ClientSignCertSN", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, null);
                return sn.ToString();
            }
            catch(Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Takes the OU value out of the certificate subject. For "CN=X, OU=Dept, O=Y", intStart is
        /// 4, the next comma is at 11, and Substring(7, 4) gives "Dept".
        /// </summary>
        public override string GetCertUnitName()
        {
            try
            {
                string OrgInfo = TCSafeTool.GetType().InvokeMember("CertSubject", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, null).ToString();

                int intStart = OrgInfo.IndexOf("OU=");
                // When the subject has no "OU=", intStart is -1 and this IndexOf throws; when OU
                // is the last component there is no comma, so intEnd is -1 and Substring throws.
                // Both cases reach the catch and return "".
                int intEnd = OrgInfo.IndexOf(",", intStart, OrgInfo.Length - intStart);
                return OrgInfo.Substring(intStart + 3, intEnd - intStart - 3);

            }catch(Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Passes on the tool's CertNotAffter result as text, or "" on any failure.
        /// </summary>
        public override string GetCertValidDate()
        {
            try
            {
                object validdate = TCSafeTool.GetType().InvokeMember("CertNotAffter", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, null);
                return validdate.ToString();
            }
            catch(Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Returns the full CertSubject string. There is no try block, so a null tool or a failed
        /// call throws to the caller.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            object dn = TCSafeTool.GetType().InvokeMember("CertSubject", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, null);
            return dn.ToString();
        }

        /// <summary>
        /// Returns the ClientSignCert result as text; exceptions propagate, as in GetCertDN.
        /// </summary>
        public override string GetCertConext()
        {
            object cert = TCSafeTool.GetType().InvokeMember("ClientSignCert", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, null);
            return cert.ToString();
        }

        /// <summary>
        /// Produces a detached signature of strData through DetachedSignData; only strData is sent
        /// to the tool.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            object sign = TCSafeTool.GetType().InvokeMember("DetachedSignData", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] {strData});
            return sign.ToString();
        }

        /// <summary>
        /// Only strOrgData and StrDs reach VerifyDetachedSign. A tool result of "0" maps to "1"
        /// (verified); any other result or an exception gives "0".
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                string state = TCSafeTool.GetType().InvokeMember("VerifyDetachedSign", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] {strOrgData,StrDs}).ToString();

                if (state == "0")
                {
                    return "1";
                }

                return "0";

            }catch
            {
                return "0";
            }
        }

        /// <summary>
        /// Uses the opposite coding to DataVerify: it returns "0" when the tool reports "0", and
        /// "1" for any other result or an exception. Callers must not treat the two methods' return
        /// values interchangeably.
        /// </summary>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                // Lazy creation from the same CLSID as CAInit, so this method also works when
                // CAInit was never called.
                if (TCSafeTool == null)
                {
                    Type tp = Type.GetTypeFromCLSID(new Guid("322EC89B-8138-51F2-B324-8dd4C0CFA46E"));
                    TCSafeTool = Activator.CreateInstance(tp);
                }
                string state = TCSafeTool.GetType().InvokeMember("VerifyDetachedSign", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] { OrgDate, Ds }).ToString();
                if (state == "0")
                {
                    return "0";
                }

                return "1";

            }catch(Exception)
            {
                return "1";
            }
        }

        /// <summary>
        /// Returns the ClientEncCert result as text; exceptions propagate.
        /// </summary>
        public override string GetCertEncrypt()
        {
            object cert = TCSafeTool.GetType().InvokeMember("ClientEncCert", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, null);
            return cert.ToString();
        }

        /// <summary>
        /// Encrypts with the tool's public-key call. If strCertPath names an existing file, that
        /// certificate is first loaded as the server certificate and encryption uses mode 2;
        /// otherwise no certificate is loaded and mode 1 is used.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            if (System.IO.File.Exists(strCertPath))
            {
                string cert = System.IO.File.ReadAllText(strCertPath);
                // Removes the PEM armor lines and then all CR and LF characters, so only the
                // continuous Base64 body reaches InitServerCert.
                cert = cert.Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                cert = cert.Replace("\r", "");
                cert = cert.Replace("\n", "");

                // The first argument is passed as an empty string and the certificate body as the
                // second.
                object tmpRtn = TCSafeTool.GetType().InvokeMember("InitServerCert", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] { "", cert });

                // A result of 0 means the certificate was accepted; any other code returns ""
                // without encrypting.
                if (Convert.ToInt32(tmpRtn) == 0)
                {
                    object minwenja = TCSafeTool.GetType().InvokeMember("SOF_PubKeyEncrypt", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] { strData, 2 });

                    return minwenja.ToString();
                }
                else
                    return "";

            }else
            {
                // A missing file is not an error: encryption goes ahead in mode 1 with whatever
                // key the tool already holds.
                object minwenja = TCSafeTool.GetType().InvokeMember("SOF_PubKeyEncrypt", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] { strData, 1 });

                return minwenja.ToString();
            }
                
        }

        /// <summary>
        /// Decrypts with the private key through SOF_PriKeyDecrypt; there is no try block, so
        /// failures propagate.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            object jiemi = TCSafeTool.GetType().InvokeMember("SOF_PriKeyDecrypt", System.Reflection.BindingFlags.InvokeMethod, null, TCSafeTool, new object[] { strData });

            return jiemi.ToString();
        }

        /// <summary>
        /// Builds the client JavaScript that adds methods to EpCaObj.prototype. Each method calls
        /// the page object with id 'TCSafeTool' (or 'iWebOA' / 'pObj') and passes exceptions to
        /// ThrowEx with a fixed message. The two branches define the same methods with the same
        /// calls.
        /// </summary>
        public override StringBuilder EpClientJS()
        {
            StringBuilder strBuilder = new StringBuilder();
            // With UseCustomLayOut set, the getters only return their values. The else branch also
            // writes each value into page elements whose ids contain the literal token [PID].
            if (this.UseCustomLayOut)
            {
                strBuilder.AppendLine("EpCaObj.prototype.InitClientCert = function () {var nRet=$$('TCSafeTool').InitClientCert();return nRet==0;}");
                strBuilder.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ return $$('TCSafeTool').ClientSignCertSN(); }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                // Same OU extraction as GetCertUnitName. In JavaScript, a missing comma gives stop
                // = -1, and substring(3, -1) returns the first three characters instead of
                // throwing.
                strBuilder.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var temp=$$('TCSafeTool').CertSubject();var start=temp.indexOf('OU=');var temp2=temp.substring(start,temp.length);var stop=temp2.indexOf(',');return temp2.substring(3,stop); }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.SignCert = function () {try{ return $$('TCSafeTool').ClientSignCert(); }catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.EncCert = function () {try{ return $$('TCSafeTool').ClientEncCert(); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('TCSafeTool').GetKeySN(); }catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var cert= $$('TCSafeTool').ClientEncCert(); return $$('TCSafeTool').SOF_GetCertInfoByOid( cert, '2.13.7.2')}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return ReadSealInfo(-1); }catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ return $$('TCSafeTool').CertNotAffter(); }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh); }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return $$('TCSafeTool').DetachedSignData(OrgData); }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('TCSafeTool').VerifyDetachedSign(OrgData,SinInfo) == 0; }catch(ex){ThrowEx('数据验签出现异常!');}}");
                // Hashes the file through 'iWebOA' and re-initialises the client certificate
                // before signing the hash, so the signature covers the hash string rather than the
                // file bytes.
                strBuilder.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue='';hashvalue=$$('iWebOA').HashFile(FilePath);$$('TCSafeTool').InitClientCert();return $$('TCSafeTool').DetachedSignData(hashvalue); }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                // Verification hashes the file again in the same way, so it only matches a
                // signature made by SignFile over an unchanged file.
                strBuilder.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('TCSafeTool').VerifyDetachedSign(hashvalue,SignInfo) == 0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Calls InitClientCert before each encryption and decryption, so these work
                // without a prior InitClientCert call from the page.
                strBuilder.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('TCSafeTool').InitClientCert();return $$('TCSafeTool').SOF_PubKeyEncrypt(OrgData,1); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ $$('TCSafeTool').InitClientCert();return $$('TCSafeTool').SOF_PriKeyDecrypt(JiaMiData)}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                strBuilder.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('TCSafeTool').CertSubject();}");
                strBuilder.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(21, pwd, '');}");
                // ReadSealInfo walks the seals of 'pObj' only when LoadSignature(true) returns
                // false. It keeps every seal when xh is -1, or only index xh otherwise. Each entry
                // is "n-Name@@@image|||", where n is the index plus one; the image value loses its
                // first 65 characters and is decoded and re-encoded through the object's Base64
                // helpers. The trailing "|||" is cut off, and results of 10 characters or fewer
                // become ''. For two seals "A" and "B" and xh = -1, the result is
                // "1-A@@@…|||2-B@@@…".
                strBuilder.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            else
            {
                strBuilder.AppendLine("EpCaObj.prototype.InitClientCert = function () {var nRet=$$('TCSafeTool').InitClientCert();return nRet==0;}");
                // The value is stored in the [PID]SN field and also returned, so callers get it
                // either way.
                strBuilder.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var rtn = $$('TCSafeTool').ClientSignCertSN();$$('[PID]SN').value=rtn; return rtn; }catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var temp=$$('TCSafeTool').CertSubject();var start=temp.indexOf('OU=');var temp2=temp.substring(start,temp.length);var stop=temp2.indexOf(',');var rtn= temp2.substring(3,stop);$$('[PID]CN').value=rtn; return rtn; }catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var rtn = $$('TCSafeTool').ClientSignCert(); $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var rtn = $$('TCSafeTool').ClientEncCert(); $$('[PID]EPublicKey').value=rtn;return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('TCSafeTool').GetKeySN(); $$('[PID]DeviceNum').value=rtn;return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var cert= $$('TCSafeTool').ClientEncCert(); var rtn = $$('TCSafeTool').SOF_GetCertInfoByOid( cert, '2.13.7.2');$$('[PID]CK').value=rtn;return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = ReadSealInfo(-1); $$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var rtn=  $$('TCSafeTool').CertNotAffter(); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh); }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // Both the original data and the resulting signature are written to page fields
                // before returning, which keeps the pair together for a later form post.
                strBuilder.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData;var rtn = $$('TCSafeTool').DetachedSignData(OrgData);$$('[PID]DS').value=rtn; return rtn; }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return $$('TCSafeTool').VerifyDetachedSign(OrgData,SinInfo) == 0; }catch(ex){ThrowEx('数据验签出现异常!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue='';hashvalue=$$('iWebOA').HashFile(FilePath);$$('TCSafeTool').InitClientCert();return $$('TCSafeTool').DetachedSignData(hashvalue); }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);return $$('TCSafeTool').VerifyDetachedSign(hashvalue,SignInfo) == 0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ $$('TCSafeTool').InitClientCert();return $$('TCSafeTool').SOF_PubKeyEncrypt(OrgData,1); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                strBuilder.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ $$('TCSafeTool').InitClientCert();return $$('TCSafeTool').SOF_PriKeyDecrypt(JiaMiData)}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                strBuilder.AppendLine("EpCaObj.prototype.Bfjg = function () {return $$('TCSafeTool').CertSubject();}");
                strBuilder.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(21, pwd, '');}");
                strBuilder.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            return strBuilder;
        }

        /// <summary>
        /// Emits zero-sized object tags; their ids 'TCSafeTool' and 'pObj' must match the ids the
        /// EpClientJS script looks up, and the first classid is the same CLSID that CAInit uses.
        /// </summary>
        public override StringBuilder EpClientObj()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine("<object classid='clsid:322EC89B-8138-51F2-B324-8dd4C0CFA46E' height='0' width='0' id='TCSafeTool'></object>");
            strBuilder.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            return strBuilder;
        }
        /// <summary>
        /// This provider adds no extra script for this hook, so it returns an empty builder.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        public override string EpClientAxdName()
        {
            return "";
        }

        /// <summary>
        /// Fixed type code for this provider, returned as the string "2".
        /// </summary>
        public override string ZhengShuType()
        {
            return "2";
        }

        /// <summary>
        /// The server-side hooks from here to the end return empty strings and make no call to the
        /// COM tool.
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

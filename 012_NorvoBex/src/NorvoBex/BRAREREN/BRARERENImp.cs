/*
 * Wraps a COM signing control behind the CommonCA overrides. CAInit creates the control instance,
 * and every certificate, signing, verification and envelope call is then made on it by late-bound
 * reflection. Most reads call init("XACA", 0, "") to set the provider fields, then GetCert or
 * GetCertInfo. Each of those calls KS_SetProv with the fields before the real KS_ method, and
 * shows KS_GetLastErrorMsg in a message box when a code is nonzero. CAInit, or for
 * DataVerifyOnServer its own lazy creation, must run first, because the other calls dereference
 * the shared TCSafeTool field. EpClientJS and EpClientObj emit a browser-side twin of the same
 * flow: hidden object tags plus script that calls the same KS_ methods on the page objects.
 */
using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;


using CAPICOM;
using Newtonsoft.Json;
using System.IO;

namespace NorvoBex.BRAREREN
{
    /// <summary>
    /// Plugs one CA device into the CommonCA contract; the overrides that do no device work return
    /// fixed values ("", "2" or empty builders).
    /// </summary>
    class BRARERENImp:CommonCA
    {  
        /// <summary>
        /// 可应用的进程名
        /// </summary>
        private string[] ProgIDS = { "iWebPDF.PDFReader","TCSAFETOOL.TCSafeToolCtrl.1" };

        /// <summary>
        /// Hands back the ProgIDS array itself rather than a copy, so a caller that writes into it
        /// changes what later calls see.
        /// </summary>
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Provider name, algorithm and container path passed to every KS_SetProv call. The getters
        /// below always call init with "XACA", 0 and "", so ks_provider becomes "XACA" while
        /// ks_path stays at C:\CONT\? because an empty path is ignored.
        /// </summary>
        private string ks_provider = "";
        private string ks_path = @"C:\CONT\?";
        private int ks_hash_alg = 0;
        private int ks_alg = 0;
        public BRARERENImp()
        {
        }
        /// <summary>
        /// Late-bound COM instance shared by every method. It is null until CAInit or
        /// DataVerifyOnServer creates it, and again after CAClose; any other member that uses it
        /// while null throws NullReferenceException.
        /// </summary>
        private object TCSafeTool;

        /// <summary>
        /// 初始化TCSafeTool控件
        /// </summary>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            try
            {
                // Resolves the control's COM class by CLSID; the same CLSID appears in the first
                // object tag EpClientObj emits, so server and page use one control type.
                Type m_obj = Type.GetTypeFromCLSID(new Guid("17F8D3CF-857C-4D7C-9355-7A2398930B6A"));
                TCSafeTool = Activator.CreateInstance(m_obj);
                // 1 signals that the instance was created and stored for all later reflection
                // calls.
                return 1;
            }
            catch (Exception)
            {
                // Creation failures are reported only through this 0; the exception is discarded
                // and TCSafeTool keeps whatever it held before.
                return 0;
            }
        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public override void CAClose()
        {
            // Drops only this reference, so a later CAInit is needed before the reflection calls
            // below work again; DataVerifyOnServer is the one member that re-creates the instance
            // on its own.
            TCSafeTool = null;
        }

        /// <summary>
        /// 执行程序前先调用连接证书的方法
        /// </summary>
        /// <param name="CertType"></param>
        /// <param name="szSignCert"></param>
        /// <param name="szEncCert"></param>
        /// <returns></returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Reports success without contacting the control or reading the passed
                // certificates; the device is reached later through init and GetCert.
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// 初始化并设置证书驱动
        /// </summary>
        public void init(string p_provider, int p_alg, string p_path)
        {
            // A null or empty provider or path leaves the current field unchanged, e.g.
            // init("XACA", 0, "") sets ks_provider to "XACA" but keeps ks_path at C:\CONT\?.
            if (p_provider != null && p_provider != "")
            {
                ks_provider = p_provider;
            }
            // An int's string form is never empty, so ks_alg is replaced on every call, including
            // with 0.
            if (p_alg.ToString() != "")
            {
                ks_alg = p_alg;
            }
            if (p_path != null && p_path != "")
            {
                ks_path = p_path;
            }
        }
        /// <summary>
        /// 读取证书
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetCert(int type)
        {
            // Starts as "" so the provider-failure branch returns an empty string rather than
            // null.
            object result = "";

            // KS_SetProv with the current fields runs before each device operation. A nonzero
            // return makes the method show the control's message and return "" without reading
            // anything.
            object lRet = TCSafeTool.GetType().InvokeMember("KS_SetProv",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { ks_provider, ks_alg, ks_path });
            if (Convert.ToInt32(lRet) != 0)
            {
                object ErrMsg = TCSafeTool.GetType().InvokeMember("KS_GetLastErrorMsg",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null);
                MessageBox.Show(ErrMsg.ToString());
                return result.ToString();
            }

            // type selects which certificate is read: the signing-side callers here pass 2 and the
            // encryption-side callers pass 1.
            result = TCSafeTool.GetType().InvokeMember("KS_GetCert",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { type });
            // An error reported after the read is only shown in a message box; whatever KS_GetCert
            // returned is still passed back unchanged.
            if (Convert.ToInt32(TCSafeTool.GetType().InvokeMember("KS_GetLastErrorCode",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null)) != 0)
            {
                object ErrMsg = TCSafeTool.GetType().InvokeMember("KS_GetLastErrorMsg",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null);
                MessageBox.Show(ErrMsg.ToString());
            }
            // A null result from the control throws here; the guarded CommonCA getters catch that
            // and return "".
            return result.ToString();
        }

        /// <summary>
        /// 解析证书信息
        /// </summary>
        /// <param name="cert"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string GetCertInfo(string cert, int item)
        {
            // Same SetProv, call and error-check sequence as GetCert, but asks KS_GetCertInfo for
            // one field of the given certificate text. The getters below use item 2 for the serial
            // number, 15 for the unit name, 12 for the validity field and 20 for GetCertDN.
            object result = "";

            object lRet = TCSafeTool.GetType().InvokeMember("KS_SetProv",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { ks_provider, ks_alg, ks_path });
            if (Convert.ToInt32(lRet) != 0)
            {
                object ErrMsg = TCSafeTool.GetType().InvokeMember("KS_GetLastErrorMsg",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null);
                MessageBox.Show(ErrMsg.ToString());
                return result.ToString();
            }

            result = TCSafeTool.GetType().InvokeMember("KS_GetCertInfo",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { cert, item });
            if (Convert.ToInt32(TCSafeTool.GetType().InvokeMember("KS_GetLastErrorCode",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null)) != 0)
            {
                object ErrMsg = TCSafeTool.GetType().InvokeMember("KS_GetLastErrorMsg",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null);
                MessageBox.Show(ErrMsg.ToString());
            }
            return result.ToString();
        }

        /// <summary>
        /// 数据签名
        /// </summary>
        /// <param name="indata"></param>
        /// <param name="hashAlg"></param>
        /// <returns></returns>
        public string XASignData(string indata, int hashAlg)
        {
            
           // Signs indata with the given hash algorithm argument under the same sequence: "" on
           // provider failure, otherwise the KS_SignData result, even after a shown error.
           object result = "";

            object lRet = TCSafeTool.GetType().InvokeMember("KS_SetProv",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { ks_provider, ks_alg, ks_path });
            if (Convert.ToInt32(lRet) != 0)
            {
                object ErrMsg = TCSafeTool.GetType().InvokeMember("KS_GetLastErrorMsg",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null);
                MessageBox.Show(ErrMsg.ToString());
                return result.ToString();
            }

            result = TCSafeTool.GetType().InvokeMember("KS_SignData",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { indata, hashAlg });
            if (Convert.ToInt32(TCSafeTool.GetType().InvokeMember("KS_GetLastErrorCode",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null)) != 0)
            {
                object ErrMsg = TCSafeTool.GetType().InvokeMember("KS_GetLastErrorMsg",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, null);
                MessageBox.Show(ErrMsg.ToString());
            }
            return result.ToString();
        }

        /// <summary>
        /// 数据验签
        /// </summary>
        /// <param name="indata"></param>
        /// <param name="signdata"></param>
        /// <param name="cert"></param>
        /// <param name="hashAlg"></param>
        /// <returns></returns>
        public string XAVerifySignData(string indata, string signdata, string cert, int hashAlg)
        {
            object result = "";
            object lRet = TCSafeTool.GetType().InvokeMember("KS_SetProv",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { ks_provider, ks_alg, ks_path });

            // Arguments go to the control in the order data, signature, certificate, hash
            // algorithm. Its raw result is returned as text; DataVerify and DataVerifyOnServer
            // each map the string "0" to their own codes.
            result = TCSafeTool.GetType().InvokeMember("KS_VerifySignData",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { indata, signdata, cert, hashAlg });
            return result.ToString();
        }

        /// <summary>
        /// Serial number of the signing certificate: certificate type 2, info item 2. Any
        /// exception, such as a null TCSafeTool before CAInit, yields "".
        /// </summary>
        public override string GetCertSN()
        {
            try
            {
                init("XACA", 0, "");
                object result = GetCert(2);
                return GetCertInfo(result.ToString(), 2);
            }
            catch (Exception )
            {
                return "";
            }
        }

        /// <summary>
        /// Same chain with info item 15; exceptions give "".
        /// </summary>
        public override string GetCertUnitName()
        {
            try
            {
                init("XACA", 0, "");
                object result = GetCert(2);
                return GetCertInfo(result.ToString(), 15);
            }
            catch (Exception )
            {
                return "";
            }
        }

        public override string GetCertValidDate()
        {
            try
            {
                init("XACA", 0, "");
                object result = GetCert(2);
                // Takes the first six characters of info item 12 and prefixes "20". Fewer than six
                // characters makes Substring throw, and the catch then returns "".
                string ret = GetCertInfo(result.ToString(), 12).Substring(0, 6);
                string result2 = "20"+ret;
                // Splits the eight characters 4-2-2 with dashes, e.g. "abcdefgh" → "abcdef" →
                // "20abcdef" → "20ab-cd-ef".
                return result2.Substring(0, 4) +'-'+ result2.Substring(4, 2) +'-'+ result2.Substring(6, 2);
            }
            catch (Exception )
            {
                return "";
            }
        }

        public override string GetCertDN(string WhichDN)
        {
            // Unlike the getters above, this one has no try/catch, so a missing control or a null
            // certificate result propagates to the caller; it returns info item 20 of the signing
            // certificate.
            init("XACA", 0, "");
            object result = GetCert(2);
            return GetCertInfo(result.ToString(), 20);
        }

        public override string GetCertConext()
        {
            // Returns the signing certificate text itself (type 2), also without exception
            // handling.
            init("XACA", 0, "");
            return GetCert(2);
        }

        public override string SignData(string strData, short nDigest)
        {
            // Signs with hash algorithm argument 0 after selecting the XACA provider; the result
            // is "" when provider selection fails.
            init("XACA", 0, "");
            return XASignData(strData, 0);
        }

        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                init("XACA", 0, "");
                var result = XAVerifySignData(strOrgData, StrDs, strCer, 0);
                // A control result of "0" is reported as "1"; any other value, or an exception, is
                // reported as "0".
                if (result == "0")
                    return "1";
                else
                    return "0";
            }
            catch
            {
                return "0";
            }
        }
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                // Creates the control itself when TCSafeTool is null, so this path works without a
                // prior CAInit.
                if (TCSafeTool == null)
                {
                    Type m_obj = Type.GetTypeFromCLSID(new Guid("17F8D3CF-857C-4D7C-9355-7A2398930B6A"));
                    TCSafeTool = Activator.CreateInstance(m_obj);
                }
                init("XACA", 0, "");
                var result = XAVerifySignData(OrgDate, Ds, Cer, 0);
                // Uses the opposite coding from DataVerify: a "0" from the control returns "0",
                // anything else returns "1", and an exception also returns "1".
                if (result == "0")
                    return "0";
                else
                    return "1";
            }
            catch (Exception )
            {
                return "1";
            }
        }

        public override string GetCertEncrypt()
        {
            // Encryption certificate text (type 1), with no exception handling.
            init("XACA", 0, "");
            return GetCert(1);
        }

        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // When strCertPath names an existing file, its BEGIN/END CERTIFICATE markers and all
            // CR/LF characters are stripped to leave one base64 body for KS_MakeEnvelope. This
            // branch skips init and KS_SetProv; otherwise the device's encryption certificate
            // (type 1) is read and used.
            if (System.IO.File.Exists(strCertPath))
            {
                string outStr = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                outStr = outStr.Replace("\r", "");
                outStr = outStr.Replace("\n", "");
                return TCSafeTool.GetType().InvokeMember("KS_MakeEnvelope",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { strData, outStr }).ToString();
            }
            else
            {
                init("XACA", 0, "");
                var strBase64Cert = GetCert(1).ToString();
                return TCSafeTool.GetType().InvokeMember("KS_MakeEnvelope",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { strData, strBase64Cert }).ToString();
            }
        }

        public override string GetDecryptSK(string strData)
        {
            // Makes no KS_SetProv call of its own, unlike the page script's Decrypt, which calls
            // KS_SetProv('XACA',0,0) first; a null result from the control throws on ToString.
            return TCSafeTool.GetType().InvokeMember("KS_OpenEnvelope",
                              BindingFlags.InvokeMethod,
                              null, TCSafeTool, new object[] { strData }).ToString();
        }

        public override System.Text.StringBuilder EpClientJS()
        {
            // Builds the page-side script. Module-level ks_* variables and helper functions repeat
            // the C# flow with alert in place of MessageBox, followed by the EpCaObj prototype
            // methods and ReadSealInfo.
            StringBuilder sb = new StringBuilder();
            // UseCustomLayOut comes from the base class. When it is set, the EpCaObj methods only
            // return values; otherwise most of them also store results in elements whose ids begin
            // with the literal [PID].
            if (UseCustomLayOut)
            {
                sb.AppendLine("var ks_provider = ''; var ks_path = 'C:\\CONT\\?'; var ks_hash_alg = 0;var ks_alg = 0;  ");
                // In the script init, a p_alg of '' counts as empty, so the callers'
                // init('XACA','','') leave ks_alg at 0; the C# init receives 0 directly instead.
                sb.AppendLine("function init(p_provider, p_alg, p_path){if(p_provider != null && p_provider != ''){ ks_provider = p_provider;} if(p_alg != null && p_alg != ''){ks_alg = p_alg;}  if(p_path != null && p_path != ''){ks_path = p_path;}}");
                sb.AppendLine("function GetCert(type) { var result ='';var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_GetCert(type); if($$('TCSafeTool').KS_GetLastErrorCode() != 0){alert($$('TCSafeTool').KS_GetLastErrorMsg());} return result; }");
                sb.AppendLine("function GetCertInfo(cert, item){ var result = ''; var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_GetCertInfo(cert, item); if($$('TCSafeTool').KS_GetLastErrorCode() != 0){ alert($$('TCSafeTool').KS_GetLastErrorMsg()); } return result;}");
                sb.AppendLine("function XASignData(indata, hashAlg){ var result = ''; var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_SignData(indata, hashAlg); if($$('TCSafeTool').KS_GetLastErrorCode() != 0){ alert($$('TCSafeTool').KS_GetLastErrorMsg()); } return result; }");
                // Returns the control's raw verification result; VerifyData and VerifyFile below
                // turn it into a boolean by comparing it with 0.
                sb.AppendLine("function XAVerifySignData(indata, signdata, cert, hashAlg){var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path);var lRet = $$('TCSafeTool').KS_VerifySignData(indata, signdata, cert, hashAlg); return lRet; }");
                // The symmetric helpers check only the KS_SetProv return, not KS_GetLastErrorCode
                // after the operation; no EpCaObj method in either branch calls them.
                sb.AppendLine("function XASymmEncrypt(indata, key, symmAlg){ var result = ''; ;var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_SymmEncrypt(indata, key, symmAlg);return result;}");
                sb.AppendLine("function XASymmDecrypt(encdata, key, symmAlg){ var result = ''; ;var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_SymmDecrypt(encdata, key, symmAlg); return result; }");
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Each getter wraps its device calls in try/catch and reports failures through
                // ThrowEx with a user message. Item numbers match the C# getters: 2 for the serial
                // number, 15 for the unit name, 12 for validity, and 20 in Bfjg.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ init('XACA',\'\',''); var signCert = GetCert(2); return GetCertInfo(signCert, 2);}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ init('XACA',\'\',''); var signCert = GetCert(2); return GetCertInfo(signCert, 15);}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ init('XACA',\'\','');return GetCert(2); }catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ init('XACA',\'\','');return GetCert(1); }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                // DeviceNum selects the provider directly rather than through init, then reads the
                // device serial number.
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ $$('TCSafeTool').KS_SetProv('XACA', 0,''); return $$('TCSafeTool').KS_GetDeviceSerialNumber();}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // In this branch CertSubjectKeyID always returns an empty string; the other branch
                // reads the [PID]CK field instead.
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{return '';  }catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return ReadSealInfo(-1); }catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                // Same six-character, '20'-prefixed formatting as GetCertValidDate; substring(4,6)
                // and substring(6,8) each take two characters.
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ init('XACA',\'\',''); var signCert = GetCert(2); var rtn = GetCertInfo(signCert, 12).substring(0,6); var ret1= '20'+ rtn; var ret2=ret1.substring(0,4)+'-'+ret1.substring(4,6)+'-'+ret1.substring(6,8); return ret2; }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh); }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ init('XACA',\'\',''); return XASignData(OrgData, 0); }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ init('XACA',\'\',''); return XAVerifySignData(OrgData, SinInfo, SingCerInfo, 0)== 0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                // The file operations sign or verify the hash that iWebOA's HashFile returns for
                // the path, not the file contents themselves.
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue='';hashvalue=$$('iWebOA').HashFile(FilePath);init('XACA',\'\',''); return XASignData(hashvalue, 0); }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);init('XACA',\'\',''); return XAVerifySignData(hashvalue, SignInfo, SingCerInfo, 0)== 0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Encrypt seals the data to the device's own encryption certificate (type 1),
                // matching the fallback branch of GetEncryptSK.
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ init('XACA','','');var bstrBase64Cert = GetCert(1); return $$('TCSafeTool').KS_MakeEnvelope(OrgData, bstrBase64Cert); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                // Decrypt treats an empty result as failure, alerting and returning ''; exceptions
                // put the error description into the ThrowEx text.
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ $$('TCSafeTool').KS_SetProv('XACA',0,0); var jiedata = $$('TCSafeTool').KS_OpenEnvelope(JiaMiData); if(jiedata==''){alert('解密失败！！！'); return '';} else return jiedata; }catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                // Bfjg has no try/catch, so device errors reach its caller directly.
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () { init('XACA',\'\',''); var signCert = GetCert(2); return GetCertInfo(signCert, 20); }");
                // The PIN check goes through the iWebOA object with a fixed first argument; no
                // other method here depends on its result.
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(21, pwd, '');}");
                // ReadSealInfo proceeds only when pObj.LoadSignature(true) returns a falsy value.
                // An xh of -1 takes every seal; any other value takes only index xh. Each seal
                // adds 'n-name@@@data|||' with a one-based n, where data is ImgValue after its
                // first 65 characters, decoded with the seal's SerialNumber and re-encoded. The
                // trailing '|||' is dropped when the text exceeds 10 characters; otherwise '' is
                // returned. For example, one seal named S gives '1-S@@@' followed by its data.
                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            }
            else{
                // Same variables and helpers as the custom branch; only the EpCaObj methods
                // differ.
                sb.AppendLine("var ks_provider = ''; var ks_path = 'C:\\CONT\\?'; var ks_hash_alg = 0;var ks_alg = 0; ");
                sb.AppendLine("function init(p_provider, p_alg, p_path){if(p_provider != null && p_provider != ''){ ks_provider = p_provider;} if(p_alg != null && p_alg != ''){ks_alg = p_alg;}  if(p_path != null && p_path != ''){ks_path = p_path;}}");
                sb.AppendLine("function GetCert(type) { var result ='';var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_GetCert(type); if($$('TCSafeTool').KS_GetLastErrorCode() != 0){alert($$('TCSafeTool').KS_GetLastErrorMsg());} return result; }");
                sb.AppendLine("function GetCertInfo(cert, item){ var result = ''; var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_GetCertInfo(cert, item); if($$('TCSafeTool').KS_GetLastErrorCode() != 0){ alert($$('TCSafeTool').KS_GetLastErrorMsg()); } return result;}");
                sb.AppendLine("function XASignData(indata, hashAlg){ var result = ''; var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_SignData(indata, hashAlg); if($$('TCSafeTool').KS_GetLastErrorCode() != 0){ alert($$('TCSafeTool').KS_GetLastErrorMsg()); } return result; }");
                sb.AppendLine("function XAVerifySignData(indata, signdata, cert, hashAlg){var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path);var lRet = $$('TCSafeTool').KS_VerifySignData(indata, signdata, cert, hashAlg); return lRet; }");
                sb.AppendLine("function XASymmEncrypt(indata, key, symmAlg){ var result = ''; ;var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_SymmEncrypt(indata, key, symmAlg);return result;}");
                sb.AppendLine("function XASymmDecrypt(encdata, key, symmAlg){ var result = ''; ;var lRet = $$('TCSafeTool').KS_SetProv(ks_provider, ks_alg, ks_path); if(lRet!=0) { alert($$('TCSafeTool').KS_GetLastErrorMsg()); return result;} result = $$('TCSafeTool').KS_SymmDecrypt(encdata, key, symmAlg); return result; }");
                sb.AppendLine("EpCaObj.prototype.InitClientCert = function () {return true;}");
                // Besides returning the value, these methods write it into the [PID]-prefixed
                // element, here SN; the others use CN, PublicKey, EPublicKey, DeviceNum, QZ and
                // YXQ.
                sb.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ init('XACA',\'\',''); var signCert = GetCert(2); var rtn = GetCertInfo(signCert, 2); $$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ init('XACA',\'\',''); var signCert = GetCert(2); var rtn = GetCertInfo(signCert, 15);$$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.SignCert = function () {try{ init('XACA',\'\','');var rtn = GetCert(2); $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.EncCert = function () {try{ init('XACA',\'\','');var rtn = GetCert(1);$$('[PID]EPublicKey').value=rtn; return rtn; }catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{  $$('TCSafeTool').KS_SetProv('XACA', 0,''); var rtn = $$('TCSafeTool').KS_GetDeviceSerialNumber();$$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                // Reads the subject key identifier from the [PID]CK field rather than from the
                // device.
                sb.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var rtn = $$('[PID]CK').value; return rtn; }catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = ReadSealInfo(-1);$$('[PID]QZ').value=rtn; return rtn; }catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ init('XACA',\'\',''); var signCert = GetCert(2); var rtn = GetCertInfo(signCert, 12).substring(0,6); var ret1= '20'+ rtn; var ret2=ret1.substring(0,4)+'-'+ret1.substring(4,6)+'-'+ret1.substring(6,8); $$('[PID]YXQ').value= ret2; return ret2; }catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ return ReadSealInfo(xh); }catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // SignData records the original data in [PID]OrgData before signing and the
                // signature in [PID]DS afterwards.
                sb.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ $$('[PID]OrgData').value=OrgData; init('XACA',\'\',''); var rtn = XASignData(OrgData, 0);$$('[PID]DS').value=rtn; return rtn; }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ init('XACA',\'\',''); return XAVerifySignData(OrgData, SinInfo, SingCerInfo, 0)== 0;}catch(ex){ThrowEx('数据验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ var hashvalue='';hashvalue=$$('iWebOA').HashFile(FilePath);init('XACA',\'\',''); return XASignData(hashvalue, 0); }catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SignInfo) {try{ var hashvalue=$$('iWebOA').HashFile(FilePath);init('XACA',\'\',''); return XAVerifySignData(hashvalue, SignInfo, SingCerInfo, 0)== 0; }catch(ex){ThrowEx('文件验签出现异常!');}}");
                sb.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{ init('XACA','','');var bstrBase64Cert = GetCert(1); return $$('TCSafeTool').KS_MakeEnvelope(OrgData, bstrBase64Cert); }catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                sb.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ $$('TCSafeTool').KS_SetProv('XACA',0,0); var jiedata = $$('TCSafeTool').KS_OpenEnvelope(JiaMiData); if(jiedata==''){alert('解密失败！！！'); return '';} else return jiedata; }catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description)}}");
                sb.AppendLine("EpCaObj.prototype.Bfjg = function () { init('XACA',\'\',''); var signCert = GetCert(2); return GetCertInfo(signCert, 20); }");
                sb.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(21, pwd, '');}");
                sb.AppendLine("function ReadSealInfo(xh) { var iframe = $$('pObj'); if (!iframe.LoadSignature(true)) { var sn, si; var sign = ''; for (var i = 0; i < iframe.SignCount; i++) { if (xh != -1 && xh != i) { continue } var h = iframe.HeadInformations(i); sn = h.SignName; sign += (i + 1) + '-' + sn + '@@@'; si = h.ImgValue; si = si.substring(65, si.length); si = iframe.WebBase64Decode(h.SerialNumber, si); si = iframe.WebBase64Encode('ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/=', si); sign += si + '|||' } if (sign.length > 10) { return sign.substring(0, sign.length - 3) } } return '' }");
            };

            return sb;
        }


        public override System.Text.StringBuilder EpClientObj()
        {
            StringBuilder sb = new StringBuilder();
            // Emits two zero-size object tags whose ids, TCSafeTool and pObj, are the ids the
            // generated script passes to $$; the first carries the same CLSID that CAInit
            // instantiates.
            sb.AppendLine("<object classid='clsid:17F8D3CF-857C-4D7C-9355-7A2398930B6A' height='0' width='0' id='TCSafeTool'></object>");
            sb.AppendLine("<object classid='clsid:E5C44C76-610A-4C1F-9083-6CE933E3DC1D' width='0' height='0' id='pObj' ></object>");
            return sb;
        }

        public override string EpClientAxdName()
        {
            // No separate client component name is supplied for this CA.
            return "";
        }

        public override string ZhengShuType()
        {
            // Fixed type code "2" for this CA, returned regardless of device state.
            return "2";
        }

        public override StringBuilder EpClientJS4JS()
        {
            // No extra script is produced for this CA; callers get an empty builder.
            return new StringBuilder();
        }

        public override string GetServerCer()
        {
            // The remaining server-side overrides are not backed by the control here; each returns
            // an empty string.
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

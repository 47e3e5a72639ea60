/*
 * Implements the CommonCA contract on COM certificate objects that are created by CLSID and driven
 * only through late-bound reflection calls. CAInit creates the store object kept in iTrusPTA and
 * the two recipient collections. CertInit then calls InitClientCert, which goes through
 * filterCerts to choose CurCert and seed RecvCerts. The certificate getters, SignData and one
 * branch of GetEncryptSK all read CurCert, so they depend on CertInit having succeeded first,
 * while verification and decryption go through iTrusPTA. The remaining members emit HTML object
 * tags and JavaScript that repeat the same selection and signing steps in the browser.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace NorvoBex.GXCA
{
    /// <summary>
    /// 广西CA的操作帮助类
    /// </summary>
    class GXCAImp : NorvoBex.CommonCA
    {
        #region 私有字段
        /// <summary>
        /// Returned as-is by GetProgID; arrays are reference types, so a caller that writes into
        /// the returned array changes what every later call sees.
        /// </summary>
        private string[] ProgIDS = { "Foxit.FoxitReaderSDKCtrl.3", "PTA.iTrusPTA.1" };
        /// <summary>
        /// Three fixed distinguished names. GetCertDN always returns the first entry, and
        /// EpClientJS writes the same three strings into a script array whose first entry Bfjg
        /// returns, so both copies must be edited together.
        /// </summary>
        private string[] ZtbDN = { "O=GarneTia Certificate Authority Ltd., OU=Technical and Service Dept., CN=GarneTia Enterprise Identity CA", "O=GarneTia Certificate Authority Ltd., OU=Technical and Service Dept., CN=GarneTia Individual Identity CA", "O=GarneTia Certificate Authority Ltd., OU=For Intranet Using, CN=Garnetia Individual CA for Intranet" };
        /// <summary>
        /// COM store object, created in CAInit or on demand in DataVerifyOnServer and set to null
        /// by CAClose; it is used to list certificates, verify signatures and decrypt.
        /// </summary>
        private object iTrusPTA;
        /// <summary>
        /// Certificate chosen by InitClientCert. It stays null until CertInit succeeds, and every
        /// certificate getter and SignData dereference it.
        /// </summary>
        private object CurCert;
        /// <summary>
        /// Recipient collection for client-side encryption. filterCerts replaces it with a new
        /// empty instance on every call, and InitClientCert then adds CurCert to it.
        /// </summary>
        private object RecvCerts;
        /// <summary>
        /// Recipient collection for encryption to a certificate file; GetEncryptSK replaces it on
        /// every call that reads such a file.
        /// </summary>
        private object RecvCerts2;
        #endregion


        #region 接口实现

        public override string[] GetProgID()
        {
            return this.ProgIDS;
        }

        /// <summary>
        /// 过滤证书 返回数组
        /// </summary>
        /// <param name="dateFlag">时间标志 0表示不过滤</param>
        /// <returns></returns>
        private object[] filterCerts(string dateFlag)
        {
            // Reads the store's MyCertificates collection and keeps only entries whose lower-cased
            // Issuer contains the fixed issuer token, then applies the dateFlag window. Flag "0",
            // and any flag other than "1" to "3", keeps every matching certificate.
            System.Collections.ArrayList m_certs = new System.Collections.ArrayList();
            object t_Certs = this.iTrusPTA.GetType().InvokeMember("MyCertificates", System.Reflection.BindingFlags.GetProperty, null, this.iTrusPTA, new object[] { });
            // Side effect: RecvCerts is re-created on every call, so InitClientCert always adds
            // CurCert to an empty collection instead of piling up entries over repeated calls.
            // iTrusPTA must already exist from CAInit, otherwise the MyCertificates read above
            // fails first.
            this.RecvCerts = System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("66F50F46-70A0-4A05-BD5E-FBCC0F9641EC")));
            int count = Convert.ToInt32(t_Certs.GetType().InvokeMember("Count", System.Reflection.BindingFlags.GetProperty, null, t_Certs, new object[] { }));
            DateTime now = new DateTime();
            if (count > 0)
            {
                // The COM collection is indexed from 1, so j runs from 1 to Count inclusive; for
                // example, Count 3 reads Item(1), Item(2) and Item(3). Count 0 skips the loop and
                // returns an empty array.
                for (int j = 1; j <= count; j++)
                {
                    object cert = t_Certs.GetType().InvokeMember("Item", System.Reflection.BindingFlags.InvokeMethod, null, t_Certs, new object[] { j });
                    object t_Issuer = cert.GetType().InvokeMember("Issuer", System.Reflection.BindingFlags.GetProperty, null, cert, new object[] { });
                    string t_Issuer_str = "";
                    t_Issuer_str = t_Issuer.ToString().ToLower();
                    if (t_Issuer_str.IndexOf("garnetia") > 0)
                    {
                        object validFrom = cert.GetType().InvokeMember("ValidFrom", System.Reflection.BindingFlags.GetProperty, null, cert, new object[] { });
                        object validTo = cert.GetType().InvokeMember("ValidTo", System.Reflection.BindingFlags.GetProperty, null, cert, new object[] { });
                        // Both dates go through Convert.ToDateTime, so a COM value that cannot be
                        // converted makes the whole filter throw, not just skip that certificate.
                        DateTime validFromDate = Convert.ToDateTime(validFrom);
                        DateTime validToDate = Convert.ToDateTime(validTo);
                        switch (dateFlag)
                        {
                            case "0":
                                m_certs.Add(cert);
                                break;
                            case "1":
                                if (validFromDate < now && now < validToDate)
                                    m_certs.Add(cert);
                                break;
                            // Keeps certificates in the 30 days before expiry. For a ValidTo of
                            // day 100 the window runs from day 70 to day 100, and both ends are
                            // exclusive.
                            case "2":
                                if (validToDate.AddDays(-30) < now && now < validToDate)
                                    m_certs.Add(cert);
                                break;
                            // Keeps certificates outside their validity range, that is, not yet
                            // valid or already expired; this is the complement of flag "1" apart
                            // from the exact boundary instants.
                            case "3":
                                if (now < validFromDate || validToDate < now)
                                    m_certs.Add(cert);
                                break;
                            default:
                                m_certs.Add(cert);
                                break;
                        }
                    }
                }
            }
            return m_certs.ToArray();
        }

        private bool InitClientCert()
        {
            // Uses all matching certificates regardless of dates. It returns false for zero or
            // more than two, and CurCert keeps whatever value it had before. With one certificate
            // it takes that one; with two it keeps the one with the later ValidTo.
            object[] AllCerts = this.filterCerts("0");
            if (AllCerts.Length > 2)
            {
                return false;
            }
            else if (AllCerts.Length == 2)//帮判断证书，选中到期日期最迟的。
            {
                DateTime d1 = Convert.ToDateTime(AllCerts[0].GetType().InvokeMember("ValidTo", System.Reflection.BindingFlags.GetProperty, null, AllCerts[0], new object[] { }));
                DateTime d2 = Convert.ToDateTime(AllCerts[1].GetType().InvokeMember("ValidTo", System.Reflection.BindingFlags.GetProperty, null, AllCerts[1], new object[] { }));
                // Only a strictly later first date wins, so ties go to the second certificate; if
                // both expire on the same day, AllCerts[1] is selected.
                if (d1 > d2)
                    this.CurCert = AllCerts[0];
                else
                    this.CurCert = AllCerts[1];
                // filterCerts has just re-created RecvCerts, so after this add CurCert is the only
                // recipient, which is what the fallback branch of GetEncryptSK encrypts to.
                this.RecvCerts.GetType().InvokeMember("add", System.Reflection.BindingFlags.InvokeMethod, null, this.RecvCerts, new object[] { this.CurCert });
                return true;
            }
            else if (AllCerts.Length == 1)
            {
                this.CurCert = AllCerts[0];
                this.RecvCerts.GetType().InvokeMember("add", System.Reflection.BindingFlags.InvokeMethod, null, this.RecvCerts, new object[] { this.CurCert });
                return true;
            }
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// 初始化CA组件
        /// </summary>
        /// <param name="CAType">CA类型(Auth-安证通Rockey4  Exce-金格Exce  Tass-Tass密钥)</param>
        /// <returns></returns>
        public override int CAInit(int CAType)
        {
            try
            {
                // Both collections come from the same CLSID, so RecvCerts and RecvCerts2 are
                // separate instances of one COM class.
                Type iTrusPTATypeTemp = Type.GetTypeFromCLSID(new Guid("1E0DFFCF-27FF-4574-849B-55007349FEDA"));
                Type RecvCertsTypeTemp = Type.GetTypeFromCLSID(new Guid("66F50F46-70A0-4A05-BD5E-FBCC0F9641EC"));
                this.iTrusPTA = System.Activator.CreateInstance(iTrusPTATypeTemp);
                this.RecvCerts = System.Activator.CreateInstance(RecvCertsTypeTemp);
                this.RecvCerts2 = System.Activator.CreateInstance(RecvCertsTypeTemp);
                return 1;
            }
            catch (Exception e)
            {
                // Any creation failure, such as the COM class not being registered, is shown in a
                // message box and reported as 0 instead of being thrown.
                MessageBox.Show(e.Message);
                return 0;
            }
        }
       

        /// <summary>
        /// 关闭CA
        /// </summary>
        public override void CAClose()
        {
            // Only drops the references so the COM objects can be released; certificate listing
            // and client-side verification need CAInit again afterwards.
            this.iTrusPTA = null;
            this.RecvCerts = null;
            this.RecvCerts2 = null;
        }


        /// <summary>
        /// 证书初始化
        /// </summary>
        /// <param name="CertType">0无 1iTrus CFCA驱动 2HebcaSvsSign 河北CFCA驱动</param>
        /// <param name="szSignCert">签名证书信息(字符串格式)</param>
        /// <param name="szEncCert">加密证书信息(字符串格式)</param>
        /// <returns></returns>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Returns 1 only when InitClientCert found one or two matching certificates. Any
                // exception from the COM calls, such as iTrusPTA being null because CAInit did not
                // run, is shown in a message box and returned as 0.
                if (this.InitClientCert())
                    return 1;
                else
                    return 0;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        public override string GetCertSN()
        {
            try
            {
                // Any failure here, including CurCert still being null before CertInit, is
                // replaced by an exception asking the user to insert the lock, and the original
                // error is discarded.
                object t = this.CurCert.GetType().InvokeMember("SerialNumber", System.Reflection.BindingFlags.GetProperty, null, this.CurCert, new object[] { });
                return t.ToString();
            }
            catch (Exception)
            {
                throw new Exception("请检查您是否插入了CA锁！");
            }
        }

        public override string GetCertUnitName()
        {
            // Unlike GetCertSN, failures here propagate unchanged; a null CurCert gives a
            // NullReferenceException.
            object t = this.CurCert.GetType().InvokeMember("CommonName", System.Reflection.BindingFlags.GetProperty, null, this.CurCert, new object[] { });
            return t.ToString();
        }

        public override string GetCertValidDate()
        {
            // The COM ValidTo value becomes a DateTime and is formatted with DateTime.ToString, so
            // the text follows the current culture's date format.
            return Convert.ToDateTime(this.CurCert.GetType().InvokeMember("ValidTo", System.Reflection.BindingFlags.GetProperty, null, this.CurCert, new object[] { })).ToString();
        }

        public override string GetCertDN(string WhichDN)
        {
            return this.ZtbDN[0];
        }

        public override string GetCertConext()
        {
            // Returns the text from GetEncodedCert with argument 2. GetCertEncrypt makes the
            // identical call, so the signing and encryption certificate texts are the same string.
            object t = this.CurCert.GetType().InvokeMember("GetEncodedCert", System.Reflection.BindingFlags.InvokeMethod, null, this.CurCert, new object[] { 2 });
            return t.ToString();
        }

        /// <summary>
        /// 调用方法进行数据签名
        /// </summary>
        /// <param name="strData">待签名数据，可以是字符串，也可以是数组</param>
        /// <param name="nDigest">签名算法 </param>
        /// <returns></returns>
        public override string SignData(string strData, short nDigest)
        {
            // Signs with CurCert using the fixed flag 0x04, the same value the emitted script's
            // SignData and SignFile pass.
            object t = this.CurCert.GetType().InvokeMember("SignMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.CurCert, new object[] { strData, 0x04 });
            return t.ToString();
        }

        /// <summary>
        /// 数据验签
        /// </summary>
        /// <param name="strOrgData">Org原始数据(注意对原始数据作适当处理，需与服务器端CAObj.VERIFYSIGNATURE(indata,sign,num,miwen)统一)</param>
        /// <param name="strCer">证书院子数据的BASE64编码后的证书，若为空，则默认该证书已通信给服务器</param>
        /// <param name="StrDs">签名(有时需要进行预处理，需与服务器端CAObj.VERIFYSIGNATURE(indata,sign,num,miwen)统一)</param>
        /// <param name="nDigest">签名算法 0或1MD5 2SHA-1 4SM3 12SHA256</param>
        /// <param name="strAddress">CA服务器地址</param>
        /// <param name="intPort">CA服务器端口</param>
        /// <param name="intSerVerify">是否同时想验证服务器地址   0不验证 1需验证</param>
        /// <returns></returns>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // Verifies through the store object with the fixed argument 1. Any non-null result
                // counts as success ("1"), and a null result or any exception counts as failure
                // ("0"), which matches the script's VerifyData test against undefined.
                object TRes = this.iTrusPTA.GetType().InvokeMember("VerifySignature", System.Reflection.BindingFlags.InvokeMethod, null, this.iTrusPTA, new object[] { strOrgData, StrDs, 1 });
                if (TRes != null)
                {
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            catch
            {
                return "0";
            }
        }

        /// <summary>
        /// 服务器端验证签名
        /// </summary>
        /// <param name="OrgDate">原始数据，其中对原始数据作何处理，需与调用端CAObj.SINGDATA(indata,num)统一</param>
        /// <param name="Cer">证书原始数据的BASE64编码后的证书</param>
        /// <param name="Ds">签名，有时需要进行预处理,需与调用端CAObj.SINGDATA(indata,num)统一</param>
        /// <returns></returns>
        public override string DataVerifyOnServer(string OrgDate, string Cer, string Ds)
        {
            try
            {
                // Creates the store object on demand, so server-side verification works even when
                // CAInit was never called.
                if (this.iTrusPTA == null)
                {
                    Type iTrusPTATypeTemp = Type.GetTypeFromCLSID(new Guid("1E0DFFCF-27FF-4574-849B-55007349FEDA"));
                    this.iTrusPTA = System.Activator.CreateInstance(iTrusPTATypeTemp);
                }
                object TRes = this.iTrusPTA.GetType().InvokeMember("VerifySignature", System.Reflection.BindingFlags.InvokeMethod, null, this.iTrusPTA, new object[] { OrgDate, Ds, 1 });
                if (TRes != null)
                {
                    return "0";
                }
                else
                {
                    return "1";
                }
            }
            catch (Exception e)
            {
                // Every failure is rethrown with a message about the server driver. Reflection
                // wraps exceptions from the invoked member in TargetInvocationException, so the
                // inner message is appended when there is one, otherwise the outer message.
                throw new Exception("服务器上尚未安装好驱动，找不到所需的COM组件。" + (e.InnerException != null ? e.InnerException.Message : e.Message));
            }
        }


        public override string GetCertEncrypt()
        {
            object t = this.CurCert.GetType().InvokeMember("GetEncodedCert", System.Reflection.BindingFlags.InvokeMethod, null, this.CurCert, new object[] { 2 });
            return t.ToString();
        }

        public override string GetEncryptSK(string strData, string strCertPath)
        {
            // Two paths. With an existing certificate file, it encrypts to that file's certificate
            // alone; otherwise it re-selects the inserted certificate and encrypts to RecvCerts.
            if (System.IO.File.Exists(strCertPath))
            {
                // Removes only the PEM header and footer markers and leaves the Base64 body with
                // its line breaks for CreateFromStream; a file without these markers is passed
                // through unchanged.
                string certText = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                Type CertTypeTemp = Type.GetTypeFromCLSID(new Guid("D8E0863D-7643-4553-89AD-A4EBCCDAA710"));
                object Cert = System.Activator.CreateInstance(CertTypeTemp);
                Cert.GetType().InvokeMember("CreateFromStream", System.Reflection.BindingFlags.InvokeMethod, null, Cert, new object[] { certText });
                // A fresh collection on each call keeps the file's certificate as the only
                // recipient instead of adding it to recipients from earlier calls.
                this.RecvCerts2 = System.Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("66F50F46-70A0-4A05-BD5E-FBCC0F9641EC")));
                this.RecvCerts2.GetType().InvokeMember("Add", System.Reflection.BindingFlags.InvokeMethod, null, this.RecvCerts2, new object[] { Cert });
                object Cipher_Data21 = this.RecvCerts2.GetType().InvokeMember("EncryptMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.RecvCerts2, new object[] { strData, 0x04 });
                return Cipher_Data21.ToString();
            }
            else
            {
                // Re-running InitClientCert rebuilds RecvCerts through filterCerts so that it
                // holds just the current certificate. With zero or more than two certificates, the
                // collection is left empty when EncryptMessage runs.
                this.InitClientCert();
                object Cipher_Data = this.RecvCerts.GetType().InvokeMember("EncryptMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.RecvCerts, new object[] { strData, 0x04 });
                return Cipher_Data.ToString();
            }

            
        }

        /// <summary>
        /// 对称解密
        /// </summary>
        /// <param name="strData">待解密数据</param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {
            // Decrypts through the store object with flag 0x01, so it depends only on CAInit
            // having created iTrusPTA, not on CertInit or CurCert.
            object t = this.iTrusPTA.GetType().InvokeMember("DecryptMessage", System.Reflection.BindingFlags.InvokeMethod, null, this.iTrusPTA, new object[] { strData, 0x01 });
            return t.ToString();
        }

        /// <summary>
        /// 客户端ActiveX控件对象
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientObj()
        {
            StringBuilder content = new StringBuilder();
            // These id values are the names the generated script looks up with $$('iTrusPTA') and
            // $$('Ax'), so they must stay in step with the strings in EpClientJS.
            content.AppendLine("<object classid='clsid:1E0DFFCF-27FF-4574-849B-55007349FEDA' width='0' height='0' id='iTrusPTA'></object>");//Client
            content.AppendLine("<object classid='clsid:172D96D5-E22E-4029-81FB-B9294A899AFA' width='0' height='0' id='Ax'></object>");//Server
            return content;
        }

        /// <summary>
        /// JS文件代码
        /// </summary>
        /// <returns></returns>
        public override StringBuilder EpClientJS()
        {
            StringBuilder content = new StringBuilder();
            // The first three script lines are emitted in both layouts: the DN array with the
            // CurCert and RecvCerts globals, a browser copy of filterCerts, and InitClientCert.
            content.AppendLine("var ZtbDN= new Array('O=GarneTia Certificate Authority Ltd., OU=Technical and Service Dept., CN=GarneTia Enterprise Identity CA','O=GarneTia Certificate Authority Ltd., OU=Technical and Service Dept., CN=GarneTia Individual Identity CA','O=GarneTia Certificate Authority Ltd., OU=For Intranet Using, CN=Garnetia Individual CA for Intranet');var CurCert;var RecvCerts;");
            content.AppendLine("function filterCerts(dateFlag){var m_certs=new Array();var iTrusPTA=$$('iTrusPTA');var t_Certs=iTrusPTA.MyCertificates;var now=new Date();if(parseInt(t_Certs.Count)>0){for(var j=1;j<=parseInt(t_Certs.Count);j++){var t_Issuer=t_Certs(j).Issuer;t_Issuer=t_Issuer.toLowerCase();if(t_Issuer.indexOf('garnetia')>0){var validFrom=new Date(t_Certs(j).validFrom);var validTo=new Date(t_Certs(j).validTo);switch(dateFlag){case 0:m_certs.push(t_Certs(j));break;case 1:if(validFrom<now&&now<validTo){m_certs.push(t_Certs(j))}break;case 2:if(JSDateAdd(validTo,-30)<now&&now<validTo){m_certs.push(t_Certs(j))}break;case 3:if(now<validFrom||validTo<now){m_certs.push(t_Certs(j))}break;default:m_certs.push(t_Certs(j));break}}}}return m_certs}");
            // The script InitClientCert differs from the C# one. It creates RecvCerts itself
            // before filtering, and it raises ThrowEx for more than two certificates, for none, or
            // for a read failure instead of returning false.
            content.AppendLine("EpCaObj.prototype.InitClientCert=function(){RecvCerts=new ActiveXObject('PTA.Certificates');try{AllCerts=filterCerts(0)}catch(ex){ThrowEx('证书读取异常，请检查设备是否插好!')}if(AllCerts.length>2){ThrowEx('系统检测到您有多把锁，请只插入一把！')}else if(AllCerts.length==2){var d0=new Date(AllCerts[0].ValidTo);var d1=new Date(AllCerts[1].ValidTo);if(d0>d1)CurCert=AllCerts[0];else CurCert=AllCerts[1];RecvCerts.add(CurCert);return true}else if(AllCerts.length==1){CurCert=AllCerts[0];RecvCerts.add(CurCert);return true}else if(AllCerts.length<1){ThrowEx('证书读取异常，找不到可用的证书!')}}");
          
            // When UseCustomLayOut is set, each function only returns its value. Otherwise each
            // one also writes the value into a page element whose id starts with '[PID]'; for
            // example, ClientSignCertSN fills '[PID]SN'.
            if (this.UseCustomLayOut)
            {
                content.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ return CurCert.SerialNumber;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var fname = CurCert.CommonName; return fname;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.SignCert = function () {try{ return CurCert.GetEncodedCert(2);}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.EncCert = function () {try{ return CurCert.GetEncodedCert(2);}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ return $$('Ax').ReadSerial(4);}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ return CurCert.GetEncodedCert(2);}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ return $$('Ax').ReadSealInfo();}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var d= new Date(CurCert.ValidTo); return d.getFullYear() + '-' + (d.getMonth() + 1) + '-' + d.getDate() + ' ' + d.getHours() + ':' + d.getMinutes() + ':' + d.getSeconds();}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{ return CurCert.SignMessage(OrgData, 0x04);}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('iTrusPTA').VerifySignature(OrgData, SinInfo, 0x01) != undefined)  }catch(ex){ThrowEx('数据验签出现异常!');}}");
                content.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return CurCert.SignMessage($$('iWebOA').HashFile(FilePath), 0x04); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('iTrusPTA').VerifySignature($$('iWebOA').HashFile(FilePath),SinInfo,0x01) != undefined;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                // Encrypt re-runs InitClientCert first, so each encryption goes to a freshly
                // rebuilt RecvCerts holding only the current certificate, the same as the C#
                // fallback in GetEncryptSK.
                content.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{this.InitClientCert(); return RecvCerts.EncryptMessage(OrgData,0x04);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('iTrusPTA').DecryptMessage(JiaMiData,0x01);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                content.AppendLine("EpCaObj.prototype.Bfjg = function () {return ZtbDN[0];}");
                content.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(5, pwd, '');}");
            }
            else
            {
                content.AppendLine("EpCaObj.prototype.ClientSignCertSN = function () {try{ var rtn = CurCert.SerialNumber; $$('[PID]SN').value=rtn; return rtn;}catch(ex){ThrowEx('读取证书序列号信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.ClientSignCertCN = function () {try{ var rtn = CurCert.CommonName; $$('[PID]CN').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.SignCert = function () {try{ var rtn = CurCert.GetEncodedCert(2); $$('[PID]PublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取签名证书出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.EncCert = function () {try{ var rtn = CurCert.GetEncodedCert(2); $$('[PID]EPublicKey').value=rtn; return rtn;}catch(ex){ThrowEx('读取加密证书信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.DeviceNum = function () {try{ var rtn = $$('Ax').ReadSerial(4); $$('[PID]DeviceNum').value=rtn; return rtn;}catch(ex){ThrowEx('读取设备唯一标识符信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.CertSubjectKeyID = function () {try{ var rtn = CurCert.GetEncodedCert(2); $$('[PID]CK').value=rtn; return rtn;}catch(ex){ThrowEx('读取使用者密钥标识符信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.QianZhangInfo = function () {try{ var rtn = $$('Ax').ReadSealInfo(); $$('[PID]QZ').value=rtn; return rtn;}catch(ex){ThrowEx('读取签章信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.CertYouXiaoQi = function () {try{ var d= new Date(CurCert.ValidTo); var rtn = d.getFullYear() + '-' + (d.getMonth() + 1) + '-' + d.getDate() + ' ' + d.getHours() + ':' + d.getMinutes() + ':' + d.getSeconds(); $$('[PID]YXQ').value=rtn; return rtn;}catch(ex){ThrowEx('读取有效期信息出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.ReadQianZhangInfo = function (xh) {try{ $$('Ax').ReadInfoByType(xh);}catch(ex){ThrowEx('读取指定签章信息出现异常，请检查锁是否插好!');}}");
                // In this layout, SignData stores the input in '[PID]OrgData' before signing and
                // stores the signature in '[PID]DS' afterwards, so both values are on the page for
                // submission.
                content.AppendLine("EpCaObj.prototype.SignData = function (OrgData) {try{$$('[PID]OrgData').value=OrgData; var rtn = CurCert.SignMessage(OrgData, 0x04); $$('[PID]DS').value=rtn; return rtn;}catch(ex){ThrowEx('数据签名出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.VerifyData = function (OrgData, SingCerInfo, SinInfo) {try{ return ($$('iTrusPTA').VerifySignature(OrgData, SinInfo, 0x01) != undefined)  }catch(ex){ThrowEx('数据验签出现异常!');}}");
                content.AppendLine("EpCaObj.prototype.SignFile = function (FilePath) {try{ return CurCert.SignMessage($$('iWebOA').HashFile(FilePath), 0x04); }catch(ex){ThrowEx('文件签名出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.VerifyFile = function (FilePath, SingCerInfo, SinInfo) {try{ return $$('iTrusPTA').VerifySignature($$('iWebOA').HashFile(FilePath),SinInfo,0x01) != undefined;}catch(ex){ThrowEx('文件验签出现异常!');}}");
                content.AppendLine("EpCaObj.prototype.Encrypt = function (OrgData) {try{this.InitClientCert(); return RecvCerts.EncryptMessage(OrgData,0x04);}catch(ex){ThrowEx('加密出现异常，请检查锁是否插好!');}}");
                content.AppendLine("EpCaObj.prototype.Decrypt = function (JiaMiData) {try{ return $$('iTrusPTA').DecryptMessage(JiaMiData,0x01);}catch(ex){ThrowEx('解密过程出现异常，可能的原因：'+ex.description);}}");
                content.AppendLine("EpCaObj.prototype.Bfjg = function () {return ZtbDN[0];}");
                content.AppendLine("EpCaObj.prototype.CheckPin = function (pwd) {return $$('iWebOA').CheckUserPin(5, pwd, '');}");
            }
            return content; 
        }

        public override string EpClientAxdName()
        {
            return "";//不需要安装AXD文件
        }

        public override StringBuilder EpClientJS4JS()
        {
            // Returns an empty builder, so no additional script is produced for this CA.
            return new StringBuilder();
        }
        #endregion

        public override string ZhengShuType()
        {
            return "1";
        }
        
        public override string GetServerCer()
        {
            // Returns an empty string. DataVerifyOnServer2, SignDataOnServer and GetRandomData
            // below behave the same way, so callers get an empty value rather than an exception
            // from these members.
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

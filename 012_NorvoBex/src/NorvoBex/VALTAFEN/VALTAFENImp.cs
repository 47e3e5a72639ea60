/*
 * Implements CommonCA over one COM object created by CLSID, calling its methods by name through
 * reflection. CAInit must run before anything else, because every other method dereferences that
 * object. CertInit must then succeed, because it picks the ClientID that the certificate, signing
 * and encryption calls pass to the object. Certificate fields come from exporting the user
 * certificate and asking the object for one field of it by a numeric selector. Only CAInit and
 * CertInit catch exceptions, so COM failures in other methods reach the caller.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;

namespace NorvoBex.VALTAFEN
{
    class VALTAFENImp : CommonCA
    {
        /// <summary>
        /// GetProgID returns these, but CAInit creates its object by CLSID, not from them.
        /// </summary>
        private string[] ProgIDS = { "Foxit.FoxitReaderSDKCtrl.3", "SanitationSystemClient.EZCASanitationSystemClient.1" };
        private Object g_clsVALTAFEN;
        /// <summary>
        /// Null until CertInit succeeds, and passed to every per-user call.
        /// </summary>
        private string ClientID;
        public override string[] GetProgID()
        {
            return ProgIDS;
        }
        /// <summary>
        /// Returns 1 if the object is created and 0 if creation fails; CAType does not change what
        /// is created.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                //CREATE CONTROL
                Type oIE = Type.GetTypeFromCLSID(new Guid("D538AA4C-73A8-4069-B466-DF2D71FDCDAF"));
                g_clsVALTAFEN = Activator.CreateInstance(oIE);
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }

        }
        /// <summary>
        /// ClientID is kept, so after a new CAInit the previous user is still used until CertInit
        /// runs again.
        /// </summary>
        public override void CAClose()
        {
            g_clsVALTAFEN = null;
        }
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                // Splits on each '|' character, so two bars in a row give an empty field. Example:
                // the list "a||b||c&&&a||b||c&&&" splits on "&&&" into "a||b||c", "a||b||c" and
                // "". The first two match, and "a||b||c" becomes "a", "", "b", "", "c", so
                // ClientID is "b".
                char[] cDelimiter = { '|', '|' };
                object oUserList = g_clsVALTAFEN.GetType().InvokeMember("SOF_GetUserList", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { });
                int iIndex = oUserList.ToString().IndexOf("&&&");
                //参考用户列表不重复多个证书的情况
                string[] sArrUserList = new string[2];
                // iIndex is -1 when the list has no "&&&" and 0 when the list starts with it; both
                // cases split the whole list as a single entry.
                if (iIndex > 0)
                {
                    // Case-insensitive regex split on "&&&". A trailing "&&&" leaves an empty last
                    // element.
                    string[] str = Regex.Split(oUserList.ToString(), "&&&", RegexOptions.IgnoreCase); //使用正则表达式分隔符
                    sArrUserList = str[0].Split(cDelimiter);
                    for (int i = 0; i < str.Length - 1; i++)
                    {
                        // The first entry that equals the one after it is the one used; with none
                        // (one entry ending in "&&&", or entries that all differ) the first entry is.
                        if (str[i] == str[i+1])
                        {
                            sArrUserList = str[i].Split(cDelimiter);
                            break;
                        }
                    }
                }
                else
                {
                    sArrUserList = oUserList.ToString().Split(cDelimiter);
                }
                // When the entry used has fewer than three fields this throws and CertInit returns 0.
                ClientID = sArrUserList[2];

                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Exports the user certificate for ClientID and asks for field 2 of it. GetCertValidDate
        /// and GetCertDN take the same two steps with selectors 18 and 32.
        /// </summary>
        public override string GetCertSN()
        {
            object oReturnCert = g_clsVALTAFEN.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID });
            object oCertInfo = g_clsVALTAFEN.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { oReturnCert.ToString(), 2 });
            return oCertInfo.ToString();
        }
        /// <summary>
        /// Asks the object for item 1 of the user information for ClientID.
        /// </summary>
        public override string GetCertUnitName()
        {
            object oUserInfo = g_clsVALTAFEN.GetType().InvokeMember("SOF_GetUserInfo", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID, 1 });
            
            return oUserInfo.ToString();
        }
        public override string GetCertValidDate()
        {
            object oReturnCert = g_clsVALTAFEN.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID });
            object oCertInfo = g_clsVALTAFEN.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { oReturnCert.ToString(), 18 });
            return oCertInfo.ToString();
        }
        /// <summary>
        /// WhichDN is not passed on, so the same field is returned whatever it holds.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            object oReturnCert = g_clsVALTAFEN.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID });
            object oCertInfo = g_clsVALTAFEN.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { oReturnCert.ToString(), 32 });
            return oCertInfo.ToString();
        }
        /// <summary>
        /// Returns the exported user certificate as the object gives it, with no conversion.
        /// </summary>
        public override string GetCertConext()
        {
            object oReturnCert = g_clsVALTAFEN.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID });
            return oReturnCert.ToString();
        }

        /// <summary>
        /// Signs through the object with ClientID's key. nDigest is not passed on, and a failure is
        /// not caught.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            object oSignValue = g_clsVALTAFEN.GetType().InvokeMember("SOF_SignData", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID, strData });
            return oSignValue.ToString();
        }
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // Verifies against the certificate passed in strCer, not ClientID's. The address, port
            // and server-verify arguments are not used, and a result that is not a bool makes the
            // cast throw.
            object nResult = g_clsVALTAFEN.GetType().InvokeMember("SOF_VerifySignedData", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { strCer, strOrgData, StrDs });
            if ((bool)nResult)
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// Exports the exchange certificate for ClientID, the same one GetEncryptSK falls back on.
        /// </summary>
        public override string GetCertEncrypt()
        {
            object oReturnCert = g_clsVALTAFEN.GetType().InvokeMember("SOF_ExportExChangeUserCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID });
            return oReturnCert.ToString();
        }
        /// <summary>
        /// 用对方公钥证书SM2加密数据
        /// </summary>
        /// <param name="strData">要加密的数据</param>
        /// <param name="strCertPath">对方证书文件的路径</param>
        /// <returns>返回加密后的数据，没有证书文件时用自己的加密证书加密</returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string strResult = "";
            object oSignValue;
            object oReturnCert;
            // File.Exists also returns false for a null or invalid path. In that case the data is
            // enveloped for this user's own exchange certificate.
            if (File.Exists(strCertPath))
            {
                // Only the PEM header and footer text is removed. Line breaks around and inside
                // the base64 body are left for the object to accept.
                string strCert = File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                oSignValue = g_clsVALTAFEN.GetType().InvokeMember("EncryptEnvelopedData", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { strData, strCert });
                strResult = oSignValue.ToString();
            }
            else
            {
                oReturnCert = g_clsVALTAFEN.GetType().InvokeMember("SOF_ExportExChangeUserCert", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { ClientID });
                oSignValue = g_clsVALTAFEN.GetType().InvokeMember("EncryptEnvelopedData", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { strData, oReturnCert.ToString() });
                strResult = oSignValue.ToString();
            }
            
            return strResult;
        }
        /// <summary>
        /// 用自己SM2加密证书的私钥解密数据
        /// </summary>
        /// <param name="strData"></param>
        /// <returns></returns>
        public override string GetDecryptSK(string strData)
        {
            // ClientID is not passed, so the object itself decides which key decrypts.
            object oSignValue = g_clsVALTAFEN.GetType().InvokeMember("DecryptEnvelopedData", System.Reflection.BindingFlags.InvokeMethod, null, g_clsVALTAFEN, new object[] { strData });
            return oSignValue.ToString();
        }


        /// <summary>
        /// Returns an empty builder, because this implementation adds no client script.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }
        #region 没用途的东西
        /// <summary>
        /// These overrides do nothing and return empty strings.
        /// </summary>
        public override string GetServerCer()
        {
            return ("");
        }
        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return ("");
        }
        public override string SignDataOnServer(string strData, short nDigest)
        {
            return ("");
        }
        public override string GetRandomData(int length)
        {
            return ("");
        }
        #endregion
    }
}

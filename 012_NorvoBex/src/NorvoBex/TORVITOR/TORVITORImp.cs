/*
 * Implements the CommonCA operations by driving a COM object through late-bound InvokeMember calls
 * to SOF_ methods. CAInit creates that object from a fixed CLSID. Until CAInit succeeds, and again
 * after CAClose, XTXAPP is null. Most operations first get a certificate ID from SOF_GetUserList
 * through GetCertID, then either export that certificate or pass the ID to the SOF_ call they
 * need. The PIN is cached in strPin: CertInit clears it, SignData and GetDecryptSK show a password
 * dialog only while it is empty, and a failed SOF_Login clears it so the next call asks again.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace NorvoBex.TORVITOR
{
    class TORVITORImp : CommonCA
    {
        /// <summary>
        /// Cached PIN shared by SignData and GetDecryptSK; an empty value means the next of those
        /// calls opens the password dialog.
        /// </summary>
        private String strPin = "";

       
        /// <summary>
        /// COM instance that every SOF_ call is invoked on by reflection; it stays null until
        /// CAInit succeeds.
        /// </summary>
        private Object XTXAPP = null;

        private String[] ProgIDS = new String[] { "HWPOSTIL.HWPostilCtrl.1", "BJCASecCOM.BJCASecCOMV2.1" };
        /// <summary>
        /// Returns the field's array itself, not a copy, so a caller that changes an entry changes
        /// what later calls return.
        /// </summary>
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Returns 1 once the type lookup and activation succeed, or 0 if either throws; CAType is
        /// not read.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type UF1 = Type.GetTypeFromCLSID(new Guid("3F367B74-92D9-4C5E-AB93-234F8A91D5E6"));
                XTXAPP = Activator.CreateInstance(UF1);
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        public override void CAClose()
        {
            XTXAPP = null;
        }

        /// <summary>
        /// Only clears the cached PIN so that the next signing or decryption prompts again, then
        /// returns 1; the certificate arguments are not read.
        /// </summary>
        public override int CertInit(int CertType, String szSignCert, String szEncCert)
        {
            try
            {
                strPin = "";
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Takes the first entry of the user list, the text before the first "&amp;&amp;&amp;", and
        /// returns what follows its first "||". If the list has no "&amp;&amp;&amp;", IndexOf gives
        /// -1 and Substring throws, so a message box is shown and an empty string returned.
        /// </summary>
        public String GetCertID()
        {
            try
            {
                String CertInfo = XTXAPP.GetType().InvokeMember("SOF_GetUserList", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new object[] { }).ToString();
                Int32 a = CertInfo.IndexOf("&&&");
                String strTemp = CertInfo.Substring(0, a);
                // The start is the "||" position plus 2 and the length is the rest: for
                // "Name||ID1", "||" is at 4, so 9 - 4 - 2 = 3 characters are taken from index 6,
                // giving "ID1".
                String Certid = strTemp.Substring(strTemp.IndexOf("||") + 2, strTemp.Length - strTemp.IndexOf("||") - 2);
                return Certid.ToString();
            }
            catch (Exception E)
            {
                MessageBox.Show("获取证书信息失败，请检查您的锁是否插好！");
                return "";
            }
        }

        /// <summary>
        /// Exports the user certificate for GetCertID's ID and reads info item 2 from it; an empty
        /// export shows a message box and returns empty, and any exception returns empty without a
        /// message.
        /// </summary>
        public override String GetCertSN()
        {
            try
            {
                Object pCert = XTXAPP.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { GetCertID() });
                if (pCert.ToString() == "")
                {
                    MessageBox.Show("获取证书信息错误！");
                    return "";
                }
                Object varSN = XTXAPP.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { pCert, 2 });
                return varSN.ToString();
            }
            catch (Exception E)
            {
                return "";
            }
        }

        /// <summary>
        /// Same flow as GetCertSN but reads info item 14.
        /// </summary>
        public override String GetCertUnitName()
        {
            try
            {
                Object pCert = XTXAPP.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { GetCertID() });
                if (pCert.ToString() == "")
                {
                    MessageBox.Show("获取证书信息错误！");
                    return "";
                }
                Object varUnitName = XTXAPP.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { pCert, 14 });
                return varUnitName.ToString();
            }
            catch (Exception E)
            {
                return "";
            }
        }

        /// <summary>
        /// No try/catch here, so COM errors, or Substring on a value shorter than eight characters,
        /// reach the caller. The first eight characters are split as 4-2-2 with dashes: "12345678"
        /// becomes "1234-56-78".
        /// </summary>
        public override String GetCertValidDate()
        {
            Object pCert = XTXAPP.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { GetCertID() });
            Object varValidDate = XTXAPP.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { pCert, 12 });

            String strTime = varValidDate.ToString().Substring(0, 4) + "-" + varValidDate.ToString().Substring(4, 2) + "-" + varValidDate.ToString().Substring(6, 2);
            return strTime.ToString();
        }

        /// <summary>
        /// Returns info item 34 of the exported user certificate; exceptions reach the caller.
        /// </summary>
        public override String GetCertDN(String WhichDN)
        {
            Object pCert = XTXAPP.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { GetCertID() });
            Object varDN = XTXAPP.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { pCert, 12 });
            return XTXAPP.GetType().InvokeMember("SOF_GetCertInfo", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { pCert, 34 }).ToString();
        }

        /// <summary>
        /// Returns the exported user certificate in its string form, with no error handling.
        /// </summary>
        public override String GetCertConext()
        {
            Object pCert = XTXAPP.GetType().InvokeMember("SOF_ExportUserCert", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { GetCertID() });
            return pCert.ToString();
        }

        /// <summary>
        /// Logs in with the certificate ID and the cached or newly entered PIN before every
        /// signature. A false login shows a message box, clears the PIN and returns empty, and any
        /// exception also returns empty. After one successful login the PIN stays cached, so later
        /// calls skip the dialog.
        /// </summary>
        public override String SignData(String strData, Int16 nDigest)
        {
            try
            {
                String strUserID = GetCertID();
                if (strPin == "")
                {
                    frmPassWord frmPass = new frmPassWord();
                    frmPass.ShowDialog();
                    strPin = frmPass.passText;
                }
                Object logongflag = XTXAPP.GetType().InvokeMember("SOF_Login", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { strUserID, strPin });
                if (!Convert.ToBoolean(logongflag))
                {
                    MessageBox.Show("登录失败！");
                    strPin = "";
                    return "";
                }
                Object pSign = XTXAPP.GetType().InvokeMember("SOF_SignData", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { strUserID, strData });

                return pSign.ToString();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Passes the certificate, original data and signature to SOF_VerifySignedData and maps a
        /// true result to "1", otherwise "0"; exceptions also give "0". The digest, address, port
        /// and server-verify arguments are not read.
        /// </summary>
        public override String DataVerify(String strOrgData, String strCer, String StrDs, Int16 nDigest, String strAddress, Int16 intPort, Int16 intSerVerify)
        {
            try
            {
                Object isverify = XTXAPP.GetType().InvokeMember("SOF_VerifySignedData", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { strCer, strOrgData, StrDs });
                if (Convert.ToBoolean(isverify))
                {
                    return "1";
                }
                return "0";
            }
            catch
            {
                return "0";
            }
        }

        //获取加密证书
        public override String GetCertEncrypt()
        {
            // Exports the exchange certificate for the current certificate ID; exceptions reach
            // the caller.
            return XTXAPP.GetType().InvokeMember("SOF_ExportExChangeUserCert", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { GetCertID() }).ToString();

        }

        //用对方双向证书对数字信封类型进行加密
        public override String GetEncryptSK(String strData, String strCertPath)
        {
            // When the path names an existing file, the BEGIN/END markers and line breaks are
            // stripped from its PEM text, leaving the Base64 body as the recipient certificate.
            // Otherwise the local user's own exchange certificate is used.
            if (System.IO.File.Exists(strCertPath))
            {
                String strChangeCert = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strChangeCert = strChangeCert.Replace("\r", "");
                strChangeCert = strChangeCert.Replace("\n", "");
                Object vartrSK = XTXAPP.GetType().InvokeMember("SOF_EncryptData", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { strChangeCert, strData });
                return vartrSK.ToString();
            }
            else
            {
                String certid = GetCertID();
                // An empty ID means GetCertID has already failed and shown its own message box, so
                // the user sees a second one here.
                if (certid == "")
                {
                    MessageBox.Show("未检测到证书，请检查证书是否插好！");
                    return "";
                }
                Object strCert = XTXAPP.GetType().InvokeMember("SOF_ExportExChangeUserCert", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { certid });
                Object vartrSK = XTXAPP.GetType().InvokeMember("SOF_EncryptData", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { strCert, strData });
                return vartrSK.ToString();

            }
        }

        //用加密私钥对数字信封类型进行解密
        public override String GetDecryptSK(String strData)
        {
            // The PIN prompt comes before the certificate check, so the dialog can appear even
            // when no certificate is found. A false login clears the PIN; any exception is shown
            // in a message box and gives an empty result.
            try
            {

                if (strPin == "")
                {
                    frmPassWord frmPass = new frmPassWord();
                    frmPass.ShowDialog();
                    strPin = frmPass.passText;
                }
                String strCertCode = GetCertID();
                if (strCertCode == "")
                {
                    MessageBox.Show("未检测到证书，请检查证书是否插好！");
                    return "";
                }
                Object logongflag = XTXAPP.GetType().InvokeMember("SOF_Login", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { strCertCode, strPin });
                if (!Convert.ToBoolean(logongflag))
                {
                    MessageBox.Show("密码错误！");
                    strPin = "";
                    return "";
                }
                Object varSK = XTXAPP.GetType().InvokeMember("SOF_DecryptData", System.Reflection.BindingFlags.InvokeMethod, null, XTXAPP, new Object[] { strCertCode, strData });
                return varSK.ToString();

            }
            catch (Exception E)
            {
                MessageBox.Show(E.Message);
                return "";
            }
        }


        /// <summary>
        /// Returns an empty builder; this and the server-side and random-data members below return
        /// empty values without using the COM object.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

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

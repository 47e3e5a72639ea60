/*
 * Wraps a COM signing component, created by class ID, behind the CommonCA interface. CAInit stores
 * the instance in g_clsLNCA, and every other member reaches it by late-bound InvokeMember calls,
 * so CAInit must succeed before anything else is called, and CAClose ends its use. Success is
 * reported as 1 or "1", and failure as 0, "0" or an empty string. These are mapped from the
 * component's own return codes, which differ from member to member. The server-side and script
 * members only return empty results.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace NorvoBex.LNCA
{
    class LNCAImp : CommonCA
    {
        /// <summary>
        /// GetProgID returns these identifiers unchanged, and nothing else in this class uses them.
        /// </summary>
        private string[] ProgIDS = new string[2] { "Foxit.FoxitReaderSDKCtrl.3", "LNCATOOLKITS.LNCAToolkitsCtrl.2" };
        /// <summary>
        /// Holds the COM instance. It is null before CAInit and after CAClose, and any member that
        /// calls through it then throws.
        /// </summary>
        private object g_clsLNCA;
        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// CAType is ignored. If the class cannot be resolved or created, the exception message is
        /// shown to the user in a message box and 0 is returned.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type m_Type = Type.GetTypeFromCLSID(new Guid("6FBE853D-0DB0-4C62-B7DC-B49E9D447AF9"));
                g_clsLNCA = (Activator.CreateInstance(m_Type));
                return 1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return 0;
            }
        }

        public override void CAClose()
        {
            // Only drops the reference. No release or close member is invoked on the component.
            g_clsLNCA = null;
        }

        /// <summary>
        /// All three arguments are ignored, and the component loads its own client certificate. A
        /// return code of 0 gives 1. Any other code, or an exception, gives 0.
        /// </summary>
        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                int err = Convert.ToInt32(g_clsLNCA.GetType().InvokeMember("InitClientCertEx", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { 0 }));
                if (err != 0)
                {
                    return 0;
                }

                return 1;

            }
            catch (Exception)
            {

                return 0;
            }
        }

        public override string GetCertSN()
        {
            // A null result yields an empty string rather than throwing.
            object strSN = g_clsLNCA.GetType().InvokeMember("ClientSignCertSN", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { });
            if (strSN != null)
                return strSN.ToString();
            else
                return "";

        }

        public override string GetCertUnitName()
        {

            object strCN = g_clsLNCA.GetType().InvokeMember("ClientSignCertCN", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { });
            if (strCN != null)
                return strCN.ToString();
            else
                return "";

        }

        public override string GetCertValidDate()
        {

            // Unlike GetCertSN, a null result here throws when ToString is called.
            object strValidDate = g_clsLNCA.GetType().InvokeMember("ReadCertEndValidityTime", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { 1 });
            return strValidDate.ToString();
        }

        public override string GetCertDN(String WhichDN)
        {
            // Returns the same fixed string whatever WhichDN holds.
            return "CN = LNCA OU = lnca O = Liaoning Digital Certificate Authority Management Co.Ltd L = Shenyang S = Liaoning C = CN";

        }

        public override string GetCertConext()
        {

            object strContext = g_clsLNCA.GetType().InvokeMember("ClientSignCert", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { });
            return strContext.ToString();

        }

        /// <summary>
        /// nDigest is ignored, because the digest identifier is fixed in the call below.
        /// </summary>
        public override string SignData(String strData, short nDigest)
        {
            //算法：sha1 对象标识：1.3.14.3.2.26.

            object strSignedData = g_clsLNCA.GetType().InvokeMember("SignDataEx", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { strData, "1.3.14.3.2.26", 0, 0, "1.2.840.113549.1.9.16.1.4", 0, "" });
            return strSignedData.ToString();

        }

        /// <summary>
        /// Only the first three arguments are used. The signature counts as verified when
        /// VerifySignEx returns a non-empty string, and any exception yields "0".
        /// </summary>
        public override string DataVerify(String strOrgData, String strCer, String StrDs, short nDigest, String strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // strCer goes in the first slot, and success is signalled by 1. GetEncryptSK
                // passes its certificate in the second slot and expects 2.
                int Err = Convert.ToInt32(g_clsLNCA.GetType().InvokeMember("InitThirdCert", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { strCer, "" }));
                if (Err != 1)
                {
                    return "0";
                }
                object strReturn = g_clsLNCA.GetType().InvokeMember("VerifySignEx", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { strOrgData, StrDs, 4 });
                if (string.IsNullOrEmpty(Convert.ToString(strReturn)))
                {
                    return "0";
                }
                return "1";
            }
            catch
            {
                return "0";
            }
        }

        public override string GetCertEncrypt()
        {

            object strCertContext = g_clsLNCA.GetType().InvokeMember("ClientEncCert", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { });
            return strCertContext.ToString();

        }

        /// <summary>
        /// Returns an empty string when the certificate file exists but InitThirdCert does not
        /// return 2.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {

            string strCer = "";

            if (File.Exists(strCertPath))
            {
                string strCertData = System.IO.File.ReadAllText(strCertPath);
                // Strips the PEM armor lines, so the component receives only the base64 body, with
                // its line breaks still in place.
                strCertData = strCertData.Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                object Err = g_clsLNCA.GetType().InvokeMember("InitThirdCert", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { "", strCertData });
                if (Convert.ToInt32(Err) == 2)
                {
                    g_clsLNCA.GetType().InvokeMember("SubjectIdentifierType", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { 1 });
                    object strEncData = g_clsLNCA.GetType().InvokeMember("EncryptDataEx", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { strData, 3, "1.2.840.113549.3.7" });//第二个参数ENC_2DES=3,ENC_3DES=1
                    strCer = strEncData.ToString();

                }
            }
            else
            {
                // No certificate is loaded on this path, and the second argument is 1 instead of
                // the 3 passed when a file is given.
                g_clsLNCA.GetType().InvokeMember("SubjectIdentifierType", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { 1 });
                object strEncData = g_clsLNCA.GetType().InvokeMember("EncryptDataEx", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { strData, 1, "1.2.840.113549.3.7" });//第二个参数ENC_2DES=3,ENC_3DES=1
                strCer = strEncData.ToString();
            }
            return strCer;
        }

        public override string GetDecryptSK(String strData)
        {
            // A null result throws on ToString instead of returning an empty string.
            object strDecData = g_clsLNCA.GetType().InvokeMember("DecryptDataEx", BindingFlags.InvokeMethod, null, g_clsLNCA, new object[] { strData, 0 });

            return strDecData.ToString();

        }

        /// <summary>
        /// Always returns a new, empty builder.
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        public override string GetServerCer()
        {


            // Always returns an empty string.
            return "";
        }

        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {

            // None of the three arguments is used, and the result is always empty.
            return "";
        }

        public override string SignDataOnServer(string strData, short nDigest)
        {

            // strData and nDigest are ignored, and the result is always empty.
            return "";
        }

        /// <summary>
        /// length is ignored, and an empty string is always returned.
        /// </summary>
        public override string GetRandomData(int length)
        {


            return "";
        }




    }
}

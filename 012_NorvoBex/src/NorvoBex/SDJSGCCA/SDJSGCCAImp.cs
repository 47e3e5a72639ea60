/*
 * Signs and verifies detached P7 data and builds or opens enveloped data, all through late-bound
 * reflection calls on the inherited g_clsSDRCCA object. The mode setters on that object are called
 * before the operation they precede. The remaining server-side hooks return empty strings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;
using NorvoBex.SDRCCA;
namespace NorvoBex.SDJSGCCA
{
    class SDJSGCCAImp : SDRCCAImp
    {
        private string[] ProgIDS = { "Foxit.FoxitReaderSDKCtrl.3", "SDCASecurityClient.CASecurityClient.1" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        public override string SignData(string strData, short nDigest)
        {
            // SOF_SetDetachedMode is called with 1 before the sign call, which then signs strData
            // with the inherited ClientID.
            g_clsSDRCCA.GetType().InvokeMember("SOF_SetDetachedMode", System.Reflection.BindingFlags.InvokeMethod, null,
                g_clsSDRCCA, new Object[] { 1 });
            Object hResult = g_clsSDRCCA.GetType().InvokeMember("SOF_SignDataByP7", System.Reflection.BindingFlags.InvokeMethod, null,
                g_clsSDRCCA, new Object[] { ClientID, strData });
            return hResult.ToString();
        }

        /// <summary>
        /// Returns "1" only when the detached signature verifies against strOrgData and the text
        /// SOF_GetP7SignDataInfo reports for code 2 equals strCer exactly (ordinal,
        /// case-sensitive). Every other outcome returns "0". The cast throws if the verify call
        /// returns anything but a bool.
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            // Encoding mode 2 is set before verifying, just as GetDecryptSK sets it before
            // decoding.
            g_clsSDRCCA.GetType().InvokeMember("SOF_SetEncodingMode",
                 System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { 2 });
            Object bResult = g_clsSDRCCA.GetType().InvokeMember("SOF_VerifyDetachedSignedDataByP7",
               System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { StrDs, strOrgData });
            if ((bool)bResult)
            {
                var strInfo = g_clsSDRCCA.GetType().InvokeMember("SOF_GetP7SignDataInfo",
                System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { StrDs, 2 }).ToString();

                if (strInfo.Equals(strCer)) return "1"; else return "0";
            }
            else
            {
                return "0";
            }
        }

        public override string GetEncryptSK(string strData, string strCertPath)
        {
            string cipherText, strInfo;
            System.IO.StreamReader objReader;
            Object oResult, ExRet;

            // Uses the certificate text from the file when the file exists. File.Exists returns
            // false for a null or empty path, which sends the call to the fallback below.
            if (System.IO.File.Exists(@strCertPath))
            {
                strInfo = "";
                objReader = new System.IO.StreamReader(@strCertPath, System.Text.Encoding.Default);

                string line;
                // Lines are joined with no separator, so line breaks are dropped: lines 'AB' and
                // 'CD' become 'ABCD'.
                while ((line = objReader.ReadLine()) != null)
                {
                    strInfo += line;
                }
                oResult = g_clsSDRCCA.GetType().InvokeMember("SOF_EncodeP7EnvelopedData",
                     System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { strInfo, strData });
                cipherText = oResult.ToString();

            }
            else
            {
                // Without a file, the call falls back to the exchange certificate exported for
                // ClientID, so the data is enveloped to the current user.
                ExRet = g_clsSDRCCA.GetType().InvokeMember("SOF_ExportExChangeUserCert",
                  System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { ClientID });
                oResult = g_clsSDRCCA.GetType().InvokeMember("SOF_EncodeP7EnvelopedData",
                     System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { ExRet.ToString(), strData });
                cipherText = oResult.ToString();
            }
            return cipherText;
        }

        public override string GetDecryptSK(string strData)
        {
            // Sets encoding mode 2 before SOF_DecodeP7EnvelopedData.
            g_clsSDRCCA.GetType().InvokeMember("SOF_SetEncodingMode", System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { 2 });
            Object ret = g_clsSDRCCA.GetType().InvokeMember("SOF_DecodeP7EnvelopedData",
                System.Reflection.BindingFlags.InvokeMethod, null, g_clsSDRCCA, new Object[] { ClientID, strData });
            return ret.ToString();
        }

        public override StringBuilder EpClientJS4JS()
        {
            return new StringBuilder();
        }

        /// <summary>
        /// This hook and the ones after it return an empty string whatever their arguments.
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

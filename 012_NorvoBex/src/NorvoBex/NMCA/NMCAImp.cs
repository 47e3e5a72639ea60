/*
 * Puts an ActiveX security control behind the CommonCA interface. CAInit creates the form that
 * hosts the control and stores the form and the control in static fields, so CAInit must run
 * before any certificate call. CAClose disposes the form. Most certificate calls first read the
 * certificate's CN through GetCertDN2 and build a "CN=" selector from it. After signing or
 * encrypting, they reopen that certificate with a third argument of 1. Several server-side members
 * only return empty results.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace NorvoBex.NMCA
{
    class NMCAImp : CommonCA 
    {
        /// <summary>
        /// GetProgID returns this array itself, not a copy, so a caller that changes an element
        /// changes it for later calls.
        /// </summary>
        private string[] ProgIDS = { "Foxit.FoxitReaderSDKCtrl.3", "OCXTOCHEN.OcxToChenCtrl.1" };

        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        /// <summary>
        /// Because these fields are static, every NMCAImp instance shares one form and one control,
        /// and each CAInit replaces both.
        /// </summary>
        static AxAXSECURITYLib.AxAXSecurity axAXSecurity1 = null;
        static NMCAFrm frm = null;

        public override int CAInit(int CAType)
        {
            try
            {
                frm = new NMCAFrm();
                axAXSecurity1 = frm.axAXSecurity1;
                return 1;
                
            }
            catch (Exception ex)
            {
                // On failure the error is shown to the user and 0 is returned; if the form
                // constructor throws, the earlier field values stay in place.
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {

            // The control's boolean result is mapped to 1 or 0.
            return axAXSecurity1.OpenCert(0, "", 1) ? 1 : 0;
        }

        public override void CAClose()
        {
            if (frm != null)
            {
                frm.Dispose();

                frm = null;
            }
        }
         
        public string GetCertDN2(string WhichDN)
        {
            //该方法获取通用名
            string certDN = axAXSecurity1.GetCertInfo(1, "");
            // The string from GetCertInfo with selector 1 is passed with WhichDN to
            // GetSubjectUnit, which picks out the requested part.
            return GetSubjectUnit(certDN, WhichDN);
        }

        public override string GetCertSN()
        {

            string szCertDN = "CN=" + GetCertDN2("CN=");
            // The result of OpenCert is ignored, so the serial comes from whatever certificate the
            // control has open.
            axAXSecurity1.OpenCert(1, szCertDN, 1);
            return axAXSecurity1.GetCertInfo(2, "");

        }

        public override string GetCertUnitName()
        {
            return GetCertDN2("CN=");
        }

        public override string GetCertValidDate()
        {
            return axAXSecurity1.GetCertEndDate();
        }

        public override string GetCertDN(string WhichDN)
        {
            // WhichDN is ignored, and the same fixed issuer string is always returned.
            return "CN = NMG Certificate Authority Center,O = NMG CA,C = CN";
        }

        public override string GetCertConext()
        {
            return axAXSecurity1.GetCertInfo(5, "");
        }

        public override string SignData(string strData, short nDigest)
        {
            string certDN = "CN=" + GetCertDN2("CN=");
            axAXSecurity1.SetSignerCert(1, certDN);
            string result = axAXSecurity1.SignString(strData, false);
            // The certificate is reopened with argument 1 after signing, the same argument the
            // other calls end with.
            axAXSecurity1.OpenCert(1, certDN, 1);

            return result;
        }

        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            string STR = "";
            bool verifyResult = false;
            // Only intSerVerify equal to 1 passes true as the third verify argument; strCer,
            // nDigest, strAddress and intPort are not used.
            if (intSerVerify == 1)
            {
                verifyResult = axAXSecurity1.VerifyString(StrDs, false, true, strOrgData);

            }
            else
            {
                verifyResult = axAXSecurity1.VerifyString(StrDs, false, false, strOrgData);
            }

            // The result is "1" on success and an empty string otherwise.
            if (verifyResult) STR = "1";

            return STR;
        }

        public override string GetCertEncrypt()
        {
            string szEncCertDN = "CN=" + GetCertDN2("CN=");
            // If opening with argument 2 fails, "" is returned and the certificate is not
            // reopened.
            if (axAXSecurity1.OpenCert(1, szEncCertDN, 2))
            {
                string result = axAXSecurity1.GetCertInfo(5, "");
                axAXSecurity1.OpenCert(1, szEncCertDN, 1);
                return result;
            }
            return "";
        }

        /// <summary>
        /// 加密传过来的数据的时候需使用服务器CA证书
        /// </summary>
        /// <param name="strData">要被加密的数据</param>
        /// <param name="strCertPath">要通过哪个证书来加密</param>
        /// <returns></returns>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            if (System.IO.File.Exists(strCertPath))
            {
                string base64Encode = ComFunction.GetCertContent(strCertPath);
                // Earlier encoding certificates are cleared first, so only the certificate from
                // this file is used to encrypt.
                axAXSecurity1.RemoveAllCertEncodes();
                axAXSecurity1.AddCertEncode(base64Encode);
                return axAXSecurity1.PubKeyEncryptString(strData);

            }
            //其他情况使用以往方式
            else
            {
                // Without a certificate file, the current certificate's CN is added as the
                // recipient.
                string szEncCertDN = "CN=" + GetCertDN2("CN=");
                axAXSecurity1.AddRecipientCert(1, szEncCertDN);
                return axAXSecurity1.EncryptString(strData);
            }
        }


        public override string GetDecryptSK(string strData)
        {
            return axAXSecurity1.DecryptString(strData); ;
        }

        /// <summary>
        /// These members return empty results: an empty builder or "".
        /// </summary>
        public override StringBuilder EpClientJS4JS()
        {
            StringBuilder strBuilder = new StringBuilder();
            
            return strBuilder;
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

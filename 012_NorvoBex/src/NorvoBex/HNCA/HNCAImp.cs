/*
 * Implements the CommonCA operations on top of the AxHncaCtrl wrapper. CAInit builds a Form1 and
 * keeps its control; the other methods call that control directly, so they throw
 * NullReferenceException unless CAInit succeeded and CAClose has not run. Most certificate readers
 * first select a certificate with SetCert type "SC", GetCertEncrypt uses "EC", and fields are then
 * read with GetCertInfo numeric info codes. Control status codes are mapped to 1 and 0, or to "1"
 * and "0" as strings.
 */
using System;
using System.Windows;
using System.Runtime.InteropServices.ComTypes;
using AxHncaCtrlLib;
using System.Text;
namespace NorvoBex.HNCA
{
    class HNCAImp : CommonCA
    {
        public AxHncaCtrlLib.AxHncaCtrl axHncaCtrl1 = null;

        /// <summary>
        /// Returned as-is by GetProgID, in the declared order.
        /// </summary>
        private string[] ProgIDS = new string[] { "HWPOSTIL.HWPostilCtrl.1", "HNCACTRL.HncaCtrlCtrl.1" };


        public override string[] GetProgID()
        {
            return ProgIDS;
        }

        public override int CAInit(int CAType)
        {
            try
            {
                // The form is constructed but never shown; its InitializeComponent creates the
                // control, and only the control reference is kept.
                Form1 f = new Form1();

                axHncaCtrl1 = f.axHncaCtrl1;
                return 1;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        public override void CAClose()
        {
            axHncaCtrl1 = null;
        }

        /// <summary>
        /// Picks choose type 1, then selects an "SC" certificate with every filter empty, and maps
        /// the control's 0 to 1 and any other value, or an exception, to 0.
        /// </summary>
        public override int CertInit(int CertType, String szSignCert, String szEncCert)
        {
     
            try
            {
                axHncaCtrl1.SetCertChooseType(1);
                int res = axHncaCtrl1.SetCert("SC", "", "", "", "", "");
                if (res == 0)
                {
                    return 1;
                }
                else { return 0; }
             
            }
            catch (Exception e)
            {
                return 0;
            }
        }



        public override string GetCertSN()
        {
            axHncaCtrl1.SetCert("SC", "", "", "", "", "");
            // Reads info type 2 from the certificate just selected with "SC".
            return axHncaCtrl1.GetCertInfo(2, "");
        }
        public override String GetCertUnitName()
        {
            axHncaCtrl1.SetCert("SC", "", "", "", "", "");
            string Name = axHncaCtrl1.GetCertInfo(0, "");
            // Takes the text between the first "CN=" and ",O="; for "CN=Unit,O=Org" the start is
            // 0+3=3, ",O=" is at 7, and the length is 7-3=4, giving "Unit". Without ",O=" the
            // length is negative and Substring throws ArgumentOutOfRangeException.
            return Name.Substring(Name.IndexOf("CN=") + 3, Name.IndexOf(",O=") - (Name.IndexOf("CN=") + 3));
        }

        public override string GetCertValidDate()
        {
            // No SetCert call comes first, so the value depends on whichever certificate the
            // control already has selected.
            return axHncaCtrl1.GetCertInfo(6, "");
        }
        public override string GetCertDN(String WhichDN)
        {
            return "CN = HNCA O = HNCA L = ZZ S = HN C = CN" ;
        }

        public override string GetCertConext()
        {
            axHncaCtrl1.SetCert("SC", "", "", "", "", "");
            // Info type 8 of the "SC" certificate; GetEncryptSK uses the same code when it falls
            // back to encrypting to this certificate.
            return axHncaCtrl1.GetCertInfo(8, "");
        }

        public override string SignData(string strData, Int16 nDigest)
        {
            int rr = axHncaCtrl1.SetCert("SC", "", "", "", "", "");
            // A negative SetCert result shows a message box saying certificate initialization
            // failed and yields an empty string instead of a signature.
            if (rr < 0)
            {
                System.Windows.Forms.MessageBox.Show("初始化证书失败！");
                return "";
            }
            // Detached signature with an empty distinguished name; ToString returns the same
            // string, and a null result would throw NullReferenceException.
            string strDs = axHncaCtrl1.DetachSign("", strData);
            return strDs.ToString();

        }

        public override string DataVerify(string strOrgData, string strCer, string StrDs, Int16 nDigest, string strAddress, Int16 intPort, Int16 intSerVerify)
        {
            try
            {
                //验证签名
             
                int a = axHncaCtrl1.VerifyDetachedSign(StrDs, strOrgData);
                // The control's 0 means the detached signature verified and becomes "1"; any other
                // code, or any exception, becomes "0".
                if (a == 0)
                    return "1";
                else 
                    return "0";
            }
            catch
            {
                return "0";
            }
        }

        //获取加密证书****************************************
        public override String GetCertEncrypt()
        {
            axHncaCtrl1.SetCert("EC", "", "", "", "", "");
            return axHncaCtrl1.GetCertInfo(8, "");
        }

        /// <summary>
        /// With an existing file, the PEM markers and CR/LF characters are stripped, leaving the
        /// base64 body: "-----BEGIN CERTIFICATE-----\r\nMIIB\r\n-----END CERTIFICATE-----" becomes
        /// "MIIB". Otherwise it encrypts to the "SC" certificate's info type 8 and returns "" when
        /// SetCert is negative.
        /// </summary>
        public override String GetEncryptSK(string strData, string strCertPath)
        {
            String strCert;
            if (System.IO.File.Exists(strCertPath))
            {
                strCert = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                strCert = strCert.Replace("\r", "");
                strCert = strCert.Replace("\n", "");
      
                return axHncaCtrl1.EncryptEnvelop(strData, strCert);
            }
            else
            {
                int aa = axHncaCtrl1.SetCert("SC", "", "", "", "", "");
                if (aa < 0)
                {
                    return "";
                }
                string strCert2 = axHncaCtrl1.GetCertInfo(8, "");
                return axHncaCtrl1.EncryptEnvelop(strData, strCert2);

            }
        }

        public override string GetDecryptSK(string strData)
        {
            // No certificate is selected here; decryption uses whatever state the control
            // currently holds.
            return axHncaCtrl1.DecryptEnvelop(strData);
        }


        public override StringBuilder EpClientJS4JS()
        {
            StringBuilder s = new StringBuilder();


            return s;
        }

        public override string GetServerCer()
        {
            return "";
        }

        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds)
        {
            return "";
        }

        public override string SignDataOnServer(string strData, Int16 nDigest)
        {
            return "";
        }

        public override string GetRandomData(Int32 length)
        {
            return "";
        }
    }

}

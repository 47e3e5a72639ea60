/*
 * Implements the CommonCA operations on top of the AxJITDSign control. CAInit must run first: it
 * builds a Form1 and keeps that form's control, and the other methods dereference it. Calls after
 * CAClose or a failed CAInit therefore throw NullReferenceException, unless caught as CertInit
 * does. Most methods first call SetCert with "SC", "DC" or "EC" and continue only when it returns
 * 0. They then read certificate fields through GetCertInfo, or sign, verify, or encrypt and
 * decrypt envelopes. Failures come back as an empty string, "0" or 0.
 */
using System;
using System.Text;
using AxJITDSIGNLib.QUAVINO;
using NorvoBex;
using NorvoBex.SDLYCA;

namespace NorvoBex.SDLYCA {
    class SDLYCAImp : CommonCA {
        //CA dll组件
        public AxJITDSIGNLib.QUAVINO.AxJITDSign axJITDSign1;
        /// <summary>
        /// GetProgID returns this array by reference, so a caller that edits it changes what later
        /// calls see.
        /// </summary>
        private string[] ProgIDS = new string[] { "Foxit.FoxitReaderSDKCtrl.3", "JITDSIGN.JITDSignCtrl.1" };

        public override string[] GetProgID() {
            return ProgIDS;
        }

        //CA组件初始化
        public override int CAInit(int CAType) {
            try {
                // Only the control is kept. It remains a child of the new form, which is not shown
                // here.
                Form1 form = new Form1();
                this.axJITDSign1 = form.axJITDSign1;
                return 1;
            }
            catch (Exception e) {
                return 0;
            }
        }

        //CA组件关闭
        public override void CAClose() {
            // Only drops the reference; neither the form nor the control is disposed here, and any
            // later call needs CAInit again.
            axJITDSign1 = null;
        }

        //InitCert证书初始化
        public override int CertInit(int CertType, string szSignCert, string szEncCert) {
            try {
                // Sets the choose type before the first SetCert. Later methods call SetCert again
                // without resetting it.
                axJITDSign1.SetCertChooseType(1);
                if (0 == axJITDSign1.SetCert("SC", "", "", "", "", "")) {
                    return 1;
                } else
                    return 0;
            }
            catch (Exception e) {
                return 0;
            }
        }

        //返回证书的序列号
        public override string GetCertSN() {
            // Reselects "SC" on every call instead of relying on the selection made in CertInit.
            if (0 == axJITDSign1.SetCert("SC", "", "", "", "", "")) {
                return axJITDSign1.GetCertInfo("SC", 2, "");
            }
            else
                return "";
        }

        //返回持有方名称
        public override string GetCertUnitName() {
            if (0 == axJITDSign1.SetCert("SC", "", "", "", "", "")) {
                // Returns everything after the first "CN=". For example, "O=Org, CN=Unit" gives
                // IndexOf 7, so the substring starts at 10 and yields "Unit". GetCertInfo is
                // called twice, once for the search and once for the cut.
                return axJITDSign1.GetCertInfo("SC", 0, "").Substring(axJITDSign1.GetCertInfo("SC", 0, "").IndexOf("CN=") + 3);
            }
            else
                return "";
        }

        //返回证书的失效日期
        public override string GetCertValidDate() {
            if (0 == axJITDSign1.SetCert("SC", "", "", "", "", "")) {
                return axJITDSign1.GetCertInfo("SC", 6, "");
            }
            else
                return "";
        }

        //返回固定的根证书DN
        public override string GetCertDN(string WhichDN) {
            return "CN = SDCA Root Authority C = CN";
        }

        //返回证书的BASE64编码
        public override string GetCertConext() {
            if (0 == axJITDSign1.SetCert("SC", "", "", "", "", "")) {
                return axJITDSign1.GetCertInfo("SC", 8, "");
            }
            else
                return "";
        }

        //返回分离签名值
        public override string SignData(string strData, short nDigest) {
            if (0 == axJITDSign1.SetCert("SC", "", "", "", "", "")) {
                return axJITDSign1.DetachSign("", strData);
            }
            else
                return "";
        }

        //验证签名值
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify) {
            // StrDs is the signature and strOrgData the original data, passed in the order
            // VerifyDetachedSign takes them.
            if (0 == axJITDSign1.VerifyDetachedSign(StrDs, strOrgData)) {
                return "1";
            }
            else
                return "0";
        }

        //返回加密证书的BASE64编码
        public override string GetCertEncrypt() {
            if (0 == axJITDSign1.SetCert("DC", "", "", "", "", "")) {
                return axJITDSign1.GetCertInfo("DC", 8, "");
            }
            else
                return "";
        }

        public override string GetEncryptSK(string strData, string strCertPath) {
            // When a certificate file exists, the encryption target comes from the file; otherwise
            // it comes from the locally selected "DC" certificate.
            if (System.IO.File.Exists(strCertPath)) {
                // Strips the PEM header, footer, CR and LF to leave only the base64 body. For
                // example, "-----BEGIN CERTIFICATE-----\r\nMIIB\r\nAB==\r\n-----END
                // CERTIFICATE-----" becomes "MIIBAB==".
                string s2 = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "");
                string s3 = s2.Replace("-----END CERTIFICATE-----", "");
                string s4 = s3.Replace("\r", "");
                string s5 = s4.Replace("\n", "");
                // Loads that body as the "EC" certificate, which EncryptEnvelop then uses with an
                // empty DN.
                axJITDSign1.SetCert("EC", "", "", "", "", s5);
                return axJITDSign1.EncryptEnvelop("", strData);
            }
            else {
                if (0 == axJITDSign1.SetCert("DC", "", "", "", "", "")) {
                    // Copies the "DC" certificate's info type 8 value, the same value
                    // GetCertEncrypt returns, into "EC". The envelope is then made for the locally
                    // selected certificate.
                    string s1 = axJITDSign1.GetCertInfo("DC", 8, "");
                    axJITDSign1.SetCert("EC", "", "", "", "", s1);
                    return axJITDSign1.EncryptEnvelop("", strData);
                }
                else {
                    return "";
                }
            }
        }

        public override string GetDecryptSK(string strData) {
            // Selects "DC" before decrypting; a nonzero status returns an empty string at once.
            if (0 != axJITDSign1.SetCert("DC", "", "", "", "", "")) {
                return "";
            }
            int i = axJITDSign1.DecryptEnvelop(strData);
            // DecryptEnvelop reports 0 on success, and GetData then reads back what the control
            // holds.
            if (i == 0) {
                return axJITDSign1.GetData();
            }
            else
                return "";
        }

        public override System.Text.StringBuilder EpClientJS4JS() {
            return new StringBuilder();
        }

        public override string GetServerCer() {
            return "";
        }

        public override string DataVerifyOnServer2(string OrgDate, string Cer, string Ds) {
            return "";
        }

        public override string SignDataOnServer(string strData, short nDigest) {
            return "";
        }

        public override string GetRandomData(int length) {
            return "";
        }
    }
}

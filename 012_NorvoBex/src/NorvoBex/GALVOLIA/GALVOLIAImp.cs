/*
 * Adapts a token-backed certificate COM component to the CommonCA interface, calling every member
 * late-bound through InvokeMember, so no interop types are needed. CAInit must run first to create
 * the instance held in GDCACom; CertInit then opens a token session through Login, and the
 * certificate getters, signing and envelope methods all work on that session. The two
 * CreateLastTBFile methods write the XML bid file: header fields first, then the source file as
 * Base64 (3DES-encrypted under a random session key in the encrypted variant), then signatures,
 * certificates, the sealed key and timestamp-salted hashes. The encrypted variant checks its own
 * output before it returns "1".
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Reflection;
using NorvoBex;
using NorvoBex.GALVOLIA.form;
namespace NorvoBex.GALVOLIA
{
    class GALVOLIAImp:CommonCA
    {
        /// <summary>
        /// ProgIDs reported to callers through GetProgID; the COM object itself is created from a
        /// CLSID in CAInit, not from these.
        /// </summary>
        private string[] ProgIDS = { "XSPDFCOMSDKEP.ActiveXCtrl.1", "OCXTOCHEN.OcxToChenCtrl.1" };

        /// <summary>
        /// Late-bound COM instance that every token call goes through. It stays null until CAInit
        /// succeeds, so calling any other method before that throws a NullReferenceException.
        /// </summary>
        private object GDCACom = null;
        /// <summary>
        /// Static, so it is shared by all instances. Login skips a fresh login only when this is 1
        /// and the component reports a live session; CAClose resets it to 0.
        /// </summary>
        private static int flag = 0;


        public override string[] GetProgID()
        {
            return ProgIDS;

        }

        /// <summary>
        /// Returns 1 when the COM object is created and 0 otherwise, showing the exception message
        /// in a message box. CAType does not change which component is loaded.
        /// </summary>
        public override int CAInit(int CAType)
        {
            try
            {
                Type type = Type.GetTypeFromCLSID(new Guid("2B1D668B-A0D5-492F-8430-04E663D095FB"));
                GDCACom = Activator.CreateInstance(type);
                return 1;
            }
            catch (Exception exception1)
            {
                Exception exception = exception1;
                System.Windows.Forms.MessageBox.Show(exception.Message);
                return 0;
            }
        }

        /// <summary>
        /// Drops the reference to the COM object without calling GDCA_Finalize. A new CAInit is
        /// needed before any other call.
        /// </summary>
        public override void CAClose()
        {
            GDCACom = null;
            flag = 0;
        }

        public override int CertInit(int CertType, string szSignCert, string szEncCert)
        {
            try
            {
                if (Login(0))
                {
                    // Every component call is followed by GetError, because the calls return their
                    // data rather than a status. A non-zero error at any step ends the method with
                    // 1.
                    object objid = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
                    object obj2 = GDCACom.GetType().InvokeMember("GetError", BindingFlags.InvokeMethod, null, GDCACom, null);
                    if (Convert.ToInt32(obj2) != 0)
                    {
                        return 1;
                    }
                    object obj3 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { objid, 2, "2.5.29.35", 0 });
                    obj2 = GDCACom.GetType().InvokeMember("GetError", BindingFlags.InvokeMethod, null, GDCACom, null);
                    if (Convert.ToInt32(obj2) != 0)
                    {
                        return 1;
                    }
                    object obj4 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj3 });
                    obj2 = GDCACom.GetType().InvokeMember("GetError", BindingFlags.InvokeMethod, null, GDCACom, null);
                    if (Convert.ToInt32(obj2) != 0)
                    {
                        return 1;
                    }
                    object obj6;
                    object obj7;
                    // First known identifier: the result depends only on whether reading each of
                    // two OID values raised an error. Example: the first read fails → 4; the first
                    // succeeds and the second fails → 2; both succeed → 3.
                    if (obj4.ToString().Equals("MBaAFHdDCRA/Pz/STHsHPz9URg=="))
                    {
                        obj6 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { objid, 2, "0.6.3.1040.39", 0 });
                        int num1 = Convert.ToInt32(GDCACom.GetType().InvokeMember("GetError", BindingFlags.InvokeMethod, null, GDCACom, null));
                        obj7 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { objid, 2, "0.6.3.1040.50", 0 });
                        int num2 = Convert.ToInt32(GDCACom.GetType().InvokeMember("GetError", BindingFlags.InvokeMethod, null, GDCACom, null));
                        if (num1 != 0)
                        {
                            return 4;
                        }
                        if ((num1 == 0) && (num2 != 0))
                        {
                            return 2;
                        }
                        if ((num1 == 0) && (num2 == 0))
                        {
                            return 3;
                        }
                    }
                    // Second known identifier: the certificate info text is split on '\n' and
                    // fields 5 and 3 decide the result. An empty field 5 gives 2, field 3 equal to
                    // "示范单位" gives 4, and anything else gives 3. A text with fewer than six lines
                    // throws, and the catch turns that into 1.
                    if (obj4.ToString().Equals("MBaAFC0JQ4L5SldqP7B197Or1PncwW8="))
                    {
                        obj6 = GDCACom.GetType().InvokeMember("GDCA_GetCertificateInfo", BindingFlags.InvokeMethod, null, GDCACom, new object[] { objid, 7 });
                        string[] strArray = obj6.ToString().Split(new char[] { '\n' });
                        if (strArray[5].ToString() == "")
                        {
                            return 2;
                        }
                        if (strArray[3].ToString() == "示范单位")
                        {
                            return 4;
                        }
                        return 3;
                    }
                }
                // Also reached when the identifier matches neither known value, or the first
                // branch falls through all three checks.
                return 1;
            }
            catch (Exception exception1)
            {
                Exception exception = exception1;
                System.Windows.Forms.MessageBox.Show(exception.Message);
                return 1;
            }
        }

        /// <summary>
        /// Returns true once a token session exists. It reuses a live session when flag is 1;
        /// otherwise it finalizes, detects and sets the device type, initializes the component,
        /// asks for the PIN through frmPassWord and logs in. Each failure path finalizes again, so
        /// the component is never left half-initialized.
        /// </summary>
        public bool Login(int type)
        {
            if (flag == 1)
            {
                object obj1 = GDCACom.GetType().InvokeMember("GDCA_isLogin", BindingFlags.InvokeMethod, null, GDCACom, new object[] { 2 });
                if (Convert.ToInt32(obj1) == 0)
                {
                    return true;
                }
            }
            // Finalizing before initializing clears any earlier session, so repeated logins start
            // from a known state.
            GDCACom.GetType().InvokeMember("GDCA_Finalize", BindingFlags.InvokeMethod, null, GDCACom, new object[0]);
            // A negative device type means no token was found; the user is asked to check that the
            // key is plugged in.
            object obj2 = GDCACom.GetType().InvokeMember("GDCA_GetDevicType", BindingFlags.InvokeMethod, null, GDCACom, new object[0]);
            if (Convert.ToInt32(obj2) < 0)
            {
                System.Windows.Forms.MessageBox.Show("请检查锁是否插好!");
                return false;
            }
            object obj3 = GDCACom.GetType().InvokeMember("GDCA_SetDeviceType", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj2 });
            obj3 = GDCACom.GetType().InvokeMember("GDCA_Initialize", BindingFlags.InvokeMethod, null, GDCACom, new object[0]);
            object obj4 = GDCACom.GetType().InvokeMember("GetError", BindingFlags.InvokeMethod, null, GDCACom, new object[0]);
            if (Convert.ToInt32(obj4) != 0)
            {
                GDCACom.GetType().InvokeMember("GDCA_Finalize", BindingFlags.InvokeMethod, null, GDCACom, new object[0]);
                return false;
            }
            frmPassWord word1 = new frmPassWord();
            word1.ShowDialog();
            string text1 = word1.passText;
            // The PIN entered in the dialog is passed as is; a cancelled dialog passes whatever
            // passText holds. Only a result whose text is "0" counts as success.
            object obj5 = GDCACom.GetType().InvokeMember("GDCA_Login", BindingFlags.InvokeMethod, null, GDCACom, new object[] { 2, text1 });
            if (obj5.ToString() == "0")
            {
                return true;
            }
            // On a wrong PIN the session is finalized before the error message, so the next Login
            // starts from scratch.
            GDCACom.GetType().InvokeMember("GDCA_Finalize", BindingFlags.InvokeMethod, null, GDCACom, new object[0]);
            System.Windows.Forms.MessageBox.Show("密码错误！");
            return false;
        }

        /// <summary>
        /// Serial number of the signing certificate, taken from certificate info item 3. Like the
        /// other getters, this assumes CAInit ran and a login is active.
        /// </summary>
        public override string GetCertSN()
        {
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object obj2 = GDCACom.GetType().InvokeMember("GDCA_GetCertificateInfo", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 3 });
            return obj2.ToString();
        }

        public override string GetCertUnitName()
        {
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object obj2 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 1, "2.5.4.10", 0 });
            return obj2.ToString();
        }

        /// <summary>
        /// Uses the encryption certificate, not the signing one. It cuts 9 characters starting at
        /// index 14 of info item 6 and joins them as 5, 2 and 2 characters with '-'. Example:
        /// "abcdefghi" → "abcde-fg-hi". A shorter info string throws ArgumentOutOfRangeException.
        /// </summary>
        public override string GetCertValidDate()
        {
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
            object obj2 = GDCACom.GetType().InvokeMember("GDCA_GetCertificateInfo", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 6 });
            string text1 = obj2.ToString().Substring(14, 9);
            return string.Concat(new object[] { text1.Substring(0, 5), '-', text1.Substring(5, 2), '-', text1.Substring(7, 2) });
        }

        /// <summary>
        /// Returns one fixed DN whatever WhichDN says, and never queries the token.
        /// </summary>
        public override string GetCertDN(string WhichDN)
        {
            return "C=CN S=Guangdong L=Guangzhou O=GDCA Certificate Authority OU=Guangdong Certificate Authority CN=GDCA Guangdong Certificate Authority";
        }

        /// <summary>
        /// Returns the signing certificate content read from its label; it is written as
        /// TBRPublicKey and later parsed as an X509Certificate2.
        /// </summary>
        public override string GetCertConext()
        {
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            return obj1.ToString();
        }

        /// <summary>
        /// Base64-encodes the data through the component, then makes a PKCS#7 signature with the
        /// signing label and certificate. nDigest is not passed on, so the algorithm is fixed by
        /// the constant 4 in the call.
        /// </summary>
        public override string SignData(string strData, short nDigest)
        {
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object obj2 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, GDCACom, new object[] { strData });
            object obj3 = GDCACom.GetType().InvokeMember("GDCA_Pkcs7Sign", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 4, obj1, obj2 });
            return obj3.ToString();
        }

        /// <summary>
        /// Returns "1" only when the PKCS#7 verification returns content that Base64-decodes to
        /// exactly strOrgData. Any exception, including a failed verification that throws, gives
        /// "0".
        /// </summary>
        public override string DataVerify(string strOrgData, string strCer, string StrDs, short nDigest, string strAddress, short intPort, short intSerVerify)
        {
            try
            {
                // Only strCer and StrDs reach the component; the server address, port and digest
                // arguments do not affect the result.
                object obj1 = GDCACom.GetType().InvokeMember("GDCA_Pkcs7Verify", BindingFlags.InvokeMethod, null, GDCACom, new object[] { strCer, StrDs });
                string text1 = GDCACom.GetType().InvokeMember("GDCA_Base64Decode", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1 }).ToString();
                if (text1.Equals(strOrgData))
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
        /// Encryption certificate content, read from its own label; CreateLastTBFile compares it
        /// with CertContent.txt and with the signing certificate's subject.
        /// </summary>
        public override string GetCertEncrypt()
        {
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });
            return obj1.ToString();
        }

        /// <summary>
        /// Seals strData in a PKCS#7 envelope. When strCertPath names an existing file, that
        /// certificate is the recipient; otherwise, including for "" or null (File.Exists returns
        /// false for both), the token's own encryption certificate is used.
        /// </summary>
        public override string GetEncryptSK(string strData, string strCertPath)
        {
            if (System.IO.File.Exists(strCertPath))
            {
                // Strips the PEM markers and line breaks so the component gets one continuous
                // Base64 certificate string.
                string text2 = System.IO.File.ReadAllText(strCertPath).Replace("-----BEGIN CERTIFICATE-----", "").Replace("-----END CERTIFICATE-----", "");
                text2 = text2.Replace("\r", "");
                text2 = text2.Replace("\n", "");
                object obj2 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, GDCACom, new object[] { strData });
                return GDCACom.GetType().InvokeMember("GDCA_SealPkcs7Envelope", BindingFlags.InvokeMethod, null, GDCACom, new object[] { text2, 0x65, obj2 }).ToString();
            }
            else
            {
                object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 8 });

                object obj3 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, GDCACom, new object[] { strData });
                return GDCACom.GetType().InvokeMember("GDCA_SealPkcs7Envelope", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 0x65, obj3 }).ToString();
            }
        }

        /// <summary>
        /// Opens an envelope with the token's encryption key. It can only undo a layer sealed to
        /// the token's certificate, which is why CreateLastTBFile round-trips only the outer layer.
        /// </summary>
        public override string GetDecryptSK(string strData)
        {
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_OpenPkcs7Envelope", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_ENC", 5, strData });
            return obj1.ToString();
        }

        /// <summary>
        /// Writes the bid file without encrypting the content: the source file is Base64-encoded
        /// into Cryptograph and DigitalEnvelope stays empty. Otherwise it writes the same fields in
        /// the same order as CreateLastTBFile, minus the two extra hash nodes, and it does no
        /// self-check. Returns "1" on success, "0" on failure.
        /// </summary>
        public override string CreateLastTBFileNoEnCryt(string strOrgFilePath, string strTBFilePath, string strCertPath, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string FileType, string strSoftVersion)
        {
            try
            {
                string text1 = string.Format("准备打开要创建的投标文件", new object[0]);
                ShowLog(text1);
                // The .tmp file receives exactly the Cryptograph bytes, so Ehash can later be
                // computed over the encoded content alone, separate from the surrounding XML.
                string text2 = strTBFilePath + ".tmp";
                System.IO.FileStream stream1 = System.IO.File.Open(strTBFilePath, FileMode.Create, FileAccess.Write);
                System.IO.FileStream stream2 = System.IO.File.Open(text2, FileMode.Create, FileAccess.Write);
                ShowLog("准备写入头部");
                WriteFileStr(stream1, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
                WriteFileStr(stream1, "<TBFile xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n");
                WriteXMLNode(stream1, "UseZBFileGuid", TBFileGuid);
                WriteXMLNode(stream1, "FileGLGuid", FileGLGuid);
                ShowLog("准备写入Key标识");
                // An empty service ID means the certificate's identifier matched neither known
                // value; both streams are closed before returning, and the partly written bid file
                // stays on disk.
                text1 = GetGDCAServiceId();
                if (text1 == "")
                {
                    ShowLog("*****生成投标文件失败*****");
                    stream1.Close();
                    stream2.Close();
                    return "0";
                }
                WriteXMLNode(stream1, "KeyServiceId", text1);
                WriteXMLNode(stream1, "UserIdentifier", GetCertSN());
                text1 = string.Format("准备写入原始投标文件加密内容Cryptograph", new object[0]);
                ShowLog(text1);
                WriteFileStr(stream1, "<Cryptograph>");
                // 0x300 (768) bytes are read per pass. 768 is a multiple of 3, so Base64 of each
                // chunk carries no padding mid-stream and the chunks join into one valid string.
                // The 1200-byte output buffer holds the 1024 characters that 768 bytes encode to.
                int num1 = 0x309;
                byte[] buffer1 = new byte[num1];
                byte[] buffer2 = new byte[0x4b0];
                int num2 = 0;
                int num3 = 0;
                long num4 = new System.IO.FileInfo(strOrgFilePath).Length;
                System.IO.FileStream stream3 = System.IO.File.Open(strOrgFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                do
                {
                    num2 = stream3.Read(buffer1, 0, 0x300);
                    if (num2 == 0)
                    {
                        break;
                    }
                    num3 += num2;
                    // Base64Enc returns the number of encoded bytes, and that count is what both
                    // streams receive.
                    num2 = ComFunction.Base64Enc(buffer1, buffer2, num2);
                    stream1.Write(buffer2, 0, num2);
                    stream2.Write(buffer2, 0, num2);
                }
                while (num3 < num4);
                // The temp stream is closed before HashFile reads it; the main stream stays open
                // for the remaining nodes.
                stream3.Close();
                stream2.Close();
                WriteFileStr(stream1, "</Cryptograph>\r\n");
                text1 = string.Format("准备写入原始投标文件数字签名TBFileDigitalSignal", new object[0]);
                ShowLog(text1);
                // The signature covers the original plaintext file, so a reader verifies it after
                // decrypting or decoding Cryptograph.
                string text3 = SignFile(strOrgFilePath, nDigest);
                WriteXMLNode(stream1, "TBFileDigitalSignal", text3);
                string text4 = ComFunction.GetCertContent(strCertPath);
                WriteXMLNode(stream1, "ZBREncryptPublicKey", text4);
                string text5 = GetCertEncrypt();
                WriteXMLNode(stream1, "TBREncryptPublicKey", text5);
                string text6 = GetCertConext();
                WriteXMLNode(stream1, "TBRPublicKey", text6);
                WriteXMLNode(stream1, "DigitalEnvelope", "");
                WriteXMLNode(stream1, "BiaoDuanNo", strBiaoDuanNo);
                WriteXMLNode(stream1, "BiaoDuanName", strBiaoDuanName);
                string text7 = GetCertUnitName();
                WriteXMLNode(stream1, "UnitName", text7);
                string text8 = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                WriteXMLNode(stream1, "CreateData", text8);
                text1 = GetCurrentMachineKey();
                WriteXMLNode(stream1, "MachineKey", GetCurrentMachineKey());
                // The hash uses the machine key from the first call, not the second call written
                // just above. It is salted with the CreateData timestamp, so the stored value
                // changes with every file.
                text1 = text8 + text1;
                text1 = ComFunction.HashString(text1);
                WriteXMLNode(stream1, "MachineKeyHash", text1);
                WriteXMLNode(stream1, "Version", strVersion);
                text1 = text8 + strVersion;
                text1 = ComFunction.HashString(text1);
                WriteXMLNode(stream1, "VersionHash", text1);
                // The temp file is deleted right after hashing; an exception before this line
                // leaves it behind.
                string text9 = HashFile(text2);
                System.IO.File.Delete(text2);
                WriteXMLNode(stream1, "Ehash", text9);
                WriteXMLNode(stream1, "SoftName", "示例软件");
                // CheckNo ties together the content hash, signature, section number and name, and
                // unit name, then encrypts the joined string with a fixed key string.
                string text10 = text9 + "_" + text3 + "_" + strBiaoDuanNo + "_" + strBiaoDuanName + "_" + text7 + "_CHECKNO_KEY_PLACEHOLDER";
                string text11 = EncryptStr("CHECKNO_KEY_PLACEHOLDER", text10);
                WriteXMLNode(stream1, "CheckNo", text11);
                WriteXMLNode(stream1, "FileType", FileType);
                WriteXMLNode(stream1, "SoftVersion", strSoftVersion);
                text1 = text8 + FileType + strSoftVersion;
                text1 = ComFunction.HashString(text1);
                WriteXMLNode(stream1, "SoftVersionHash", text1);
                WriteFileStr(stream1, "</TBFile>");
                stream1.Flush();
                stream1.Close();
                ShowLog("加密后投标文件已生成");
                return "1";
            }
            catch (Exception exception1)
            {
                Exception exception = exception1;
                ShowLog("*****生成投标文件失败, 出现异常*****\r\n" + exception.StackTrace + exception.ToString());
            }
            return "0";
        }

        /// <summary>
        /// Writes the encrypted bid file. It makes a 128-character random session key, seals it
        /// according to intCryptType, encrypts the source file with 3DES derived from it, and
        /// writes the XML fields. It then checks the result: the certificate against
        /// CertContent.txt, matching subjects for the signing and encryption certificates, and a
        /// decrypt-and-verify round trip. Returns "1" only if every check passes.
        /// </summary>
        public override string CreateLastTBFile(string strOrgFilePath, string strTBFilePath, string strCertPath, int intCryptType, short nDigest, string TBFileGuid, string FileGLGuid, string strBiaoDuanNo, string strBiaoDuanName, string strVersion, string strSoftVersion, string strFileType)
        {
            string text1 = "";
            byte[] buffer1;
            byte[] buffer2;
            try
            {
                ShowLog("函数：CreateLastTBFile,DLL:NorvoBex");
                ShowLog("准备判断文件是否有效");
                // Returns "0" before any file is touched when either path is null or empty, or
                // when nDigest is outside 0..1.
                if ((string.IsNullOrEmpty(strOrgFilePath)) || (string.IsNullOrEmpty(strTBFilePath)))
                {
                    return "0";
                }
                ShowLog("准备判断nDigest是否有效");
                if ((nDigest < 0) || (nDigest > 1))
                {
                    return "0";
                }
                ShowLog("准备生成原始SK");
                // Four GUIDs without dashes give 4 × 32 = 128 hex characters. This key is both
                // sealed into DigitalEnvelope and hashed into the 3DES key.
                string text13 = Guid.NewGuid().ToString().Replace("-", "") + Guid.NewGuid().ToString().Replace("-", "") + Guid.NewGuid().ToString().Replace("-", "") + Guid.NewGuid().ToString().Replace("-", "");

                ShowLog("准备生成加密后SK");
                string text14 = "";
                intCryptType = (short)intCryptType;
                // -1 seals the key to the certificate at strCertPath, or to the token certificate
                // when no such file exists; 0 hands the whole job to the unencrypted writer. Any
                // value other than -1, 0, 1 or 2 leaves text14 empty, so the method returns "0".
                if (intCryptType == -1)
                {
                    ShowLog("采用招标人证书1重加密");
                    text14 = GetEncryptSK(text13, strCertPath);
                }
                else
                {
                    if (intCryptType == 0)
                    {
                        return CreateLastTBFileNoEnCryt(strOrgFilePath, strTBFilePath, strCertPath, nDigest, TBFileGuid, FileGLGuid, strBiaoDuanNo, strBiaoDuanName, strVersion, strFileType, strSoftVersion);
                    }
                    // Single sealing to the token certificate, checked right away by opening the
                    // envelope and comparing it with the raw key.
                    if (intCryptType == 1)
                    {
                        ShowLog("采用投标人锁1重加密");
                        text14 = GetEncryptSK(text13, "");
                        ShowLog("准备进行对一次加密SK后的数据进行解密");
                        string text16 = GetDecryptSK(text14);
                        if (text16 != text13)
                        {
                            ShowLog("解密后数据与源数据不一致，生成投标文件失败");
                            return "0";
                        }
                    }
                    else if (intCryptType == 2)
                    {
                        // Double sealing: first to the given certificate, then that envelope is
                        // sealed again to the token certificate. Only the outer layer can be
                        // opened locally, so the check compares it with the first-layer envelope
                        // text18, not with the raw key.
                        ShowLog("采用先招标人加密，然后投标人加密 的2重方式");
                        string text17 = strCertPath;
                        ShowLog("招标人证书：" + strCertPath);
                        string text18 = text14 = GetEncryptSK(text13, text17);
                        ShowLog("第一次加密sk后的数据：" + text14);
                        text14 = GetEncryptSK(text14, null);
                        ShowLog("第二次加密sk后的数据：" + text14);
                        ShowLog("准备进行对第二次加密SK后的数据进行解密");
                        string text19 = GetDecryptSK(text14);
                        ShowLog("对第二次加密SK后的数据进行解密后的数据：" + text19);
                        if (text19 != text18)
                        {
                            ShowLog("解密后数据与源数据不一致，生成投标文件失败");
                            return "0";
                        }
                    }
                }
                // Catches a sealing step that returned nothing, as well as an unrecognised
                // intCryptType.
                if (string.IsNullOrEmpty(text14))
                {
                    ShowLog("if ((strEncryptSK == NULL) || (strlen(strEncryptSK) == 0))");
                    return "0";
                }
                text1 = string.Format("准备打开要创建的投标文件", new object[0]);
                ShowLog(text1);
                text1 = string.Format("准备打开要创建的投标文件", new object[0]);
                ShowLog(text1);
                // An existing bid file is deleted first, so a locked file fails here with a log
                // entry and "0" before any output is opened.
                if (System.IO.File.Exists(strTBFilePath))
                {
                    ShowLog("投标文件存在，先删除！");
                    try
                    {
                        System.IO.File.Delete(strTBFilePath);
                    }
                    catch (Exception exception5)
                    {
                        Exception exception = exception5;
                        ShowLog("删除失败");
                        ShowLog("生成投标文件失败" + exception.Message);
                        return "0";
                    }
                }
                string text21 = strTBFilePath + ".tmp";
                System.IO.FileStream stream1 = System.IO.File.Open(strTBFilePath, FileMode.Create, FileAccess.Write);
                System.IO.FileStream stream2 = System.IO.File.Open(text21, FileMode.Create, FileAccess.Write);
                ShowLog("准备写入头部");
                WriteFileStr(stream1, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
                WriteFileStr(stream1, "<TBFile xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n");
                WriteXMLNode(stream1, "UseZBFileGuid", TBFileGuid);
                WriteXMLNode(stream1, "FileGLGuid", FileGLGuid);
                ShowLog("准备写入Key标识");
                text1 = GetGDCAServiceId();
                if (text1 == "")
                {
                    ShowLog("*****生成投标文件失败*****");
                    stream1.Close();
                    stream2.Close();
                    return "0";
                }
                WriteXMLNode(stream1, "KeyServiceId", text1);
                WriteXMLNode(stream1, "UserIdentifier", GetCertSN());
                text1 = string.Format("准备写入原始投标文件加密内容Cryptograph", new object[0]);
                ShowLog(text1);
                WriteFileStr(stream1, "<Cryptograph>");
                IntPtr ptr1 = IntPtr.Zero;
                ShowLog("准备连接缺省的CSP");
                // Tries progressively weaker ways to get a CSP handle: the default keyset, a new
                // keyset, the machine keyset, a verify-only context, then a DH Schannel provider.
                // Results are not checked afterwards, so if every attempt fails ptr1 stays zero.
                if (!CryptAcquireContext(ref ptr1, null, null, PROV_RSA_SCHANNEL, 0))
                {
                    if (!CryptAcquireContext(ref ptr1, null, null, PROV_RSA_SCHANNEL, CRYPT_NEWKEYSET))
                    {
                        if (!CryptAcquireContext(ref ptr1, null, null, PROV_RSA_SCHANNEL, CRYPT_MACHINE_KEYSET))
                        {
                            if (!CryptAcquireContext(ref ptr1, null, null, PROV_RSA_SCHANNEL, CRYPT_VERIFYCONTEXT))
                            {
                                CryptAcquireContext(ref ptr1, null, null, PROV_DH_SCHANNEL, CRYPT_VERIFYCONTEXT);
                            }
                        }
                    }
                }
                ShowLog("准备从散列表派生密钥");
                IntPtr ptr2 = IntPtr.Zero;
                IntPtr ptr3 = IntPtr.Zero;
                // The 3DES key is derived from a SHA-1 hash of the session key text, so
                // DecryptFile can rebuild the same key from text13 alone.
                CryptCreateHash(ptr1, CALG_SHA1, 0, 0, ref ptr2);
                // The 128-byte buffer is filled exactly by the 128 ASCII characters of text13, so
                // the whole buffer is hashed with no trailing zeros.
                byte[] buffer3 = new byte[0x80];
                int num7 = 0;
                while (num7 < text13.Length)
                {
                    buffer3[num7] = (byte)text13[num7];
                    num7++;
                }
                CryptHashData(ptr2, buffer3, (uint)buffer3.Length, 0);
                CryptDeriveKey(ptr1, CALG_3DES, ptr2, 0, ref ptr3);
                CryptDestroyHash(ptr2);
                // The input buffer is 777 bytes for 768-byte reads. 768 is a multiple of the
                // 8-byte 3DES block, so middle chunks encrypt without growth, and the final call
                // can add up to 8 bytes of padding (776 bytes), which still fits.
                int num11 = 0x309;
                buffer1 = new byte[num11];
                buffer2 = new byte[0x4b0];
                int num12 = 0;
                int num14 = 0;
                long num15 = new System.IO.FileInfo(strOrgFilePath).Length;
                System.IO.FileStream stream4 = System.IO.File.Open(strOrgFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                do
                {
                    // An empty source file breaks out at once, without a final CryptEncrypt call,
                    // and leaves Cryptograph empty.
                    num12 = stream4.Read(buffer1, 0, 0x300);
                    if (num12 == 0)
                    {
                        break;
                    }
                    num14 += num12;
                    // Only the chunk that brings the running total to the file length is encrypted
                    // with final = true, which adds the padding. num12 is updated in place to the
                    // ciphertext length before encoding.
                    if (num14 < num15)
                    {
                        CryptEncrypt(ptr3, IntPtr.Zero, false, 0, buffer1, ref num12, num11);
                    }
                    else
                    {
                        CryptEncrypt(ptr3, IntPtr.Zero, true, 0, buffer1, ref num12, num11);
                    }
                    num12 = ComFunction.Base64Enc(buffer1, buffer2, num12);
                    stream1.Write(buffer2, 0, num12);
                    stream2.Write(buffer2, 0, num12);
                }
                while (num14 < num15);
                stream4.Close();
                stream2.Close();
                // Key and context are released only after the whole file is encrypted, because the
                // 3DES key carries chaining state between calls.
                if (ptr3 != IntPtr.Zero)
                {
                    CryptDestroyKey(ptr3);
                }
                if (ptr1 != IntPtr.Zero)
                {
                    CryptReleaseContext(ptr1, 0);
                }
                WriteFileStr(stream1, "</Cryptograph>\r\n");
                text1 = string.Format("准备写入原始投标文件数字签名TBFileDigitalSignal", new object[0]);
                ShowLog(text1);
                string text22 = SignFile(strOrgFilePath, nDigest);
                WriteXMLNode(stream1, "TBFileDigitalSignal", text22);
                // The extra hash nodes over the signature and the envelope exist only in this
                // variant; CreateLastTBFileNoEnCryt writes neither.
                WriteXMLNode(stream1, "ETBFileDigitalSignalHash", ComFunction.HashString(text22));
                string text23 = ComFunction.GetCertContent(strCertPath);
                WriteXMLNode(stream1, "ZBREncryptPublicKey", text23);
                string text24 = GetCertEncrypt();
                WriteXMLNode(stream1, "TBREncryptPublicKey", text24);
                string text25 = GetCertConext();
                WriteXMLNode(stream1, "TBRPublicKey", text25);
                // The sealed session key produced by the chosen intCryptType branch; the reader
                // needs it to recover text13 and rebuild the 3DES key.
                WriteXMLNode(stream1, "DigitalEnvelope", text14);
                WriteXMLNode(stream1, "EDigitalEnvelopeHash", ComFunction.HashString(text14));
                WriteXMLNode(stream1, "BiaoDuanNo", strBiaoDuanNo);
                WriteXMLNode(stream1, "BiaoDuanName", strBiaoDuanName);
                string text26 = GetCertUnitName();
                WriteXMLNode(stream1, "UnitName", text26);
                string text27 = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                WriteXMLNode(stream1, "CreateData", text27);
                text1 = GetCurrentMachineKey();
                WriteXMLNode(stream1, "MachineKey", GetCurrentMachineKey());
                text1 = text27 + text1;
                text1 = ComFunction.HashString(text1);
                WriteXMLNode(stream1, "MachineKeyHash", text1);
                WriteXMLNode(stream1, "Version", strVersion);
                text1 = text27 + strVersion;
                text1 = ComFunction.HashString(text1);
                WriteXMLNode(stream1, "VersionHash", text1);
                // Ehash covers the Base64 ciphertext mirrored in the .tmp file, not the plaintext.
                string text28 = HashFile(text21);
                System.IO.File.Delete(text21);
                WriteXMLNode(stream1, "Ehash", text28);
                WriteXMLNode(stream1, "SoftName", "示例软件");
                string text29 = text28 + "_" + text22 + "_" + strBiaoDuanNo + "_" + strBiaoDuanName + "_" + text26 + "_CHECKNO_KEY_PLACEHOLDER";
                string text30 = EncryptStr("CHECKNO_KEY_PLACEHOLDER", text29);
                WriteXMLNode(stream1, "CheckNo", text30);
                WriteXMLNode(stream1, "FileType", strFileType);
                WriteXMLNode(stream1, "SoftVersion", strSoftVersion);
                text1 = text27 + strFileType + strSoftVersion;
                text1 = ComFunction.HashString(text1);
                WriteXMLNode(stream1, "SoftVersionHash", text1);
                WriteFileStr(stream1, "</TBFile>");
                stream1.Flush();
                stream1.Close();
                ShowLog("加密后投标文件已生成, 准备验证");
                text1 = string.Format("准备验证证书内容是否一致！", new object[0]);
                ShowLog(text1);
                // If CertContent.txt exists under the application folder, its exact text must
                // equal the token's encryption certificate content; otherwise the check is
                // skipped. A read error also yields "0".
                try
                {
                    string text32 = System.Windows.Forms.Application.StartupPath + "\\NorvoBex\\CertContent.txt";
                    ShowLog("文件路径：" + text32);
                    if (System.IO.File.Exists(text32))
                    {
                        ShowLog("需要验证，准备开始验证");
                        string t = System.IO.File.ReadAllText(text32);
                        if (text24 != t)
                        {
                            ShowLog("证书内容不一致，生成投标文件失败！");
                            return "0";
                        }
                    }
                    else
                    {
                        ShowLog("文件不存在，不需要验证！");
                    }
                }
                catch (Exception exception6)
                {
                    Exception exception2 = exception6;
                    ShowLog("异常：");
                    ShowLog("在验证证书内容一致性的过程中出现异常，生成投标文件失败！" + exception2.Message);
                    return "0";
                }
                ShowLog("准备验证记录的签名证书与加密证书是否是同一把锁中的。");
                // Both certificate texts come from the token labels read earlier. Parsing them and
                // comparing Subject strings confirms the signing and encryption certificates
                // belong together; a parse failure gives "0".
                string text33 = text25;
                string text34 = text24;
                string text35 = "";
                string text36 = "";
                try
                {
                    ShowLog("strSignCertContent" + text33);
                    byte[] buffer4 = Encoding.Default.GetBytes(text33);
                    X509Certificate2 certificate1 = new X509Certificate2(buffer4);
                    text35 = certificate1.Subject;
                    byte[] buffer5 = Encoding.Default.GetBytes(text34);
                    X509Certificate2 certificate2 = new X509Certificate2(buffer5);
                    text36 = certificate2.Subject;
                    if (text35 != text36)
                    {
                        ShowLog("记录的签名证书与加密证书不是同一把锁中的，生成投标文件失败。");
                        return "0";
                    }
                }
                catch (Exception)
                {
                    ShowLog("在验证记录的签名证书与加密证书是否是同一把锁中的的过程中出现异常，生成投标文件失败！");
                    return "0";
                }
                ShowLog("准备解密投标文件");
                // Decrypts the new bid file with the plain session key into a .DEC file, then
                // verifies the stored signature against that output with the signing certificate.
                // "1" is returned only when both succeed.
                string text37 = strTBFilePath + ".DEC";
                if (DecryptFile(strTBFilePath, text37, text13, null))
                {
                    ShowLog("准备对解密后的投标文件验签");
                    string text38 = FileVerify(text37, text25, text22, nDigest, null, 0, 1);
                    if (text38 == "1")
                    {
                        System.IO.File.Delete(text37);
                        text1 = string.Format("验证成功,生成投标文件成功", new object[0]);
                        ShowLog(text1);
                        return "1";
                    }
                }
                // Reached when decryption fails or verification does not return "1". File.Delete
                // raises no error when the .DEC file was never created.
                System.IO.File.Delete(text37);
                ShowLog("验证失败");
                ShowLog("生成投标文件失败");
            }
            catch (Exception exception8)
            {
                Exception exception4 = exception8;
                ShowLog("*****生成投标文件失败, 出现异常*****\r\n" + exception4.StackTrace + exception4.ToString());
            }
            return "0";
        }

        /// <summary>
        /// Builds the KeyServiceId written into both bid file variants, using the same two encoded
        /// identifiers as CertInit. It returns "" when the signing certificate matches neither, and
        /// both writers treat that as failure.
        /// </summary>
        public string GetGDCAServiceId()
        {
            ShowLog("准备调用GetGDCAServiceId");
            string text1 = "";
            object obj1 = GDCACom.GetType().InvokeMember("GDCA_ReadLabel", BindingFlags.InvokeMethod, null, GDCACom, new object[] { "LAB_USERCERT_SIG", 7 });
            object obj2 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 2, "2.5.29.35", 0 });
            object obj3 = GDCACom.GetType().InvokeMember("GDCA_Base64Encode", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj2 });
            // First identifier: the ID is the text of two OID values joined directly.
            if (obj3.ToString().Equals("MBaAFHdDCRA/Pz/STHsHPz9URg=="))
            {
                ShowLog("==========================> 海关或是质量监督局密钥");
                object obj4 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 2, "1.2.86.21.1.1", 0 });
                object obj5 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 2, "1.2.86.21.1.3", 0 });
                text1 = obj4.ToString() + obj5.ToString();
            }
            // Second identifier: an OID value is preferred, and the certificate serial number
            // (info item 3) is used when that value is null or empty.
            if (obj3.ToString().Equals("MBaAFC0JQ4L5SldqP7B197Or1PncwW8="))
            {
                ShowLog("==========================> 第二类颁发机构的密钥");
                object obj6 = GDCACom.GetType().InvokeMember("GDCA_GetCertificateInfo", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 3 });
                object obj7 = GDCACom.GetType().InvokeMember("GDCA_GetInfoByOID", BindingFlags.InvokeMethod, null, GDCACom, new object[] { obj1, 2, "1.3.6.1.4.1.18760.1.12.11", 0 });
                if ((obj7 != null) && (obj7.ToString() != ""))
                {
                    string text2 = obj7.ToString();
                    // Drops the first two characters of the OID value. Example: "ab1234" → "1234".
                    text1 = text2.Substring(2, text2.Length - 2);
                }
                else
                {
                    text1 = obj6.ToString();
                }
            }
            return text1;
        }

        /// <summary>
        /// These overrides return empty results and never touch the token.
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

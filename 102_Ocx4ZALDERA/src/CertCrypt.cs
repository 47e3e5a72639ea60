/*
 * Encrypts and decrypts strings and files with X.509 certificates for COM callers. Short strings
 * are RSA-encrypted directly with a certificate's public key, and longer strings in 100-byte RSA
 * blocks. Envelope strings and files use a random symmetric key that is itself encrypted for the
 * certificate. Decryption finds the matching private-key certificate in the local store by
 * comparing public key bytes. File work is driven by XML request documents: DE_Encrypt writes the
 * file, then DE_GetHead yields the envelope, De_DecryptHead turns it into a key, and
 * De_DecryptBody uses that key to restore the plaintext.
 */
using System;
using WWBCommon;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

namespace Ocx4ZALDERA
{
    /// <summary>
    /// The Guid and ProgId register this class for COM, so callers reach every method below through
    /// ICertCrypt by that ProgId.
    /// </summary>
    [Guid("A9F70754-101F-4D3A-ABD8-F2DF3710F68E")]
    [ProgId("Ocx4ZALDERA.CertCrypt")]
    public class CertCrypt:ActiveXControl,ICertCrypt
    {
        /// <summary>
        /// Name of the root element that every XML request must have; the Head, Data and added
        /// Response nodes all sit under it.
        /// </summary>
        const string DocHead = "JR_XML";
        /// <summary>
        /// Marker written first in each file header and again as the last 8 bytes of the file;
        /// readers reject any file or header whose marker differs.
        /// </summary>
        const Int64 jrDigitalEnvelopFlag = 651061599502881354L;
        /// <summary>
        /// Leading marker of CertEncryptBigStr output; CertDecryptBigStr returns null when the
        /// first Int64 is not this value.
        /// </summary>
        const Int64 jrCertEncryptBigStrFlag = 1443421355524772426L;
        /// <summary>
        /// Leading marker of DEEncryptStr output, checked by DEDecryptStr before it reads any
        /// field.
        /// </summary>
        const Int64 jrDigitalEnvelopStrFlag = 1515478949562700362L;

        /// <summary>
        /// Key passed to MyCrypt to encrypt the file header in DE_Encrypt and to decrypt it in
        /// DE_GetHead and De_DecryptBody, so all three must use the same value.
        /// </summary>
        const string myDesKey = "HEADER_DES_KEY_PLACEHOLDER";

        /// <summary>
        /// Base64 certificate used for the optional inner envelope; DE_Encrypt encrypts the session
        /// key with it and also stores it in the header, where DE_GetHead returns it as InnerCert.
        /// </summary>
        const string CstInnerCert = "MIID0TCCArmgAwIBAgIKYRULsgAAAAAFujANBgkqhkiG9w0BAQUFADATMREwDwYDVQQDEwhKUkNBMjAwMTAeFw0xMjA1MTQwNjU0NDVaFw0yMjA1MTQwNzA0NDVaMDIxCzAJBgNVBAYTAkNOMSMwIQYDVQQDDBrmlbDlrZfkv6HlsIHkuJPnlKgyMDEyMDUxNDCBnzANBgkqhkiG9w0BAQEFAAOBjQAwgYkCgYEA0AcszjQXzzjhEX+fy1mE7rgqPYBL/Fnv+bWsq6Fa4OrmqQjA8Pzo2Gs9muUQ3Xd/KD+HoGB+lLReHBz06P3j1TG/q75TlpLbFQBFM7icvmSPaTS/EgvDcJaTuan3UFqy3QwPtpRARD/tliHXo6Ad2LRt/tcp6oqZih2UDNDpoR0CAwEAAaOCAYowggGGMA4GA1UdDwEB/wQEAwIE8DBEBgkqhkiG9w0BCQ8ENzA1MA4GCCqGSIb3DQMCAgIAgDAOBggqhkiG9w0DBAICAIAwBwYFKw4DAgcwCgYIKoZIhvcNAwcwHQYDVR0OBBYEFLhyeJdcyEwp/OAar62Q3y4Z5u65MBMGA1UdJQQMMAoGCCsGAQUFBwMCMB8GA1UdIwQYMBaAFOOxJxtdP4HcZnNaobvK5Wkp21U0MFsGA1UdHwRUMFIwUKBOoEyGI2h0dHA6Ly9qcmNhL0NlcnRFbnJvbGwvSlJDQTIwMDEuY3JshiVmaWxlOi8vXFxKUkNBXENlcnRFbnJvbGxcSlJDQTIwMDEuY3JsMHwGCCsGAQUFBwEBBHAwbjA0BggrBgEFBQcwAoYoaHR0cDovL2pyY2EvQ2VydEVucm9sbC9KUkNBX0pSQ0EyMDAxLmNydDA2BggrBgEFBQcwAoYqZmlsZTovL1xcSlJDQVxDZXJ0RW5yb2xsXEpSQ0FfSlJDQTIwMDEuY3J0MA0GCSqGSIb3DQEBBQUAA4IBAQAAiaSwyjNXWuzv2xjOexbykI6IAK/Xnx1FUy+PrAyAXaeHBWGnUWwNbOVAja7AV+YSEV/rpM/ed1cWtBBjrPrxc6UoRLV8KD1BsKui5XPaBpU5HdH1ZMYjnt+wQt2AycYxuOzIhxqKGE7N+2lxUV7PIjCakeCy5ZxpqPeQ2G/9O+08FeBAzhtlx/JZ+wnBy7QOtWRUzBIWgUKtw7Y2nbh7zaLaUpBJR7Bt97worG6PeuWcwn/ECe9Hj8hQSwkMBefRwsTh6Uf0v5jJ6ZPxMq7E+H5A7j3cDiMtIhb8bi0CvToT0vhoDl9N09C0NTNFtgJJ3kg6iTooZoUt0DiNq/5Y";
        /// <summary>
        /// 数字证书加密字符串
        /// </summary>
        /// <param name="sCert">证书公钥署名</param>
        /// <param name="sOri">普通字符串</param>
        /// <returns>使用sCert加密sOri,得到的文本以Base64编码</returns>
        public string CertEncryptStr(string sCert, string sOri)
        {
            // sCert must be Base64 DER; a malformed string throws here before any encryption
            // happens.
            byte[] d = Convert.FromBase64String(sCert);
            X509Certificate2 cert = new X509Certificate2(d);
            RSACryptoServiceProvider r = (RSACryptoServiceProvider)cert.PublicKey.Key;
            byte[] plaintext = System.Text.Encoding.Default.GetBytes(sOri);
            // false selects PKCS#1 v1.5 padding, so the input must be shorter than the key modulus
            // by at least 11 bytes; longer text throws, and CertEncryptBigStr exists for that
            // case.
            byte[] ciphertext = r.Encrypt(plaintext, false);
            // Each call gives different ciphertext for the same text because v1.5 padding is
            // random, and the output length always equals the key size.
            return Convert.ToBase64String(ciphertext);
        }

     
        /// <summary>
        /// 根据公钥查找对应的私钥证书
        /// </summary>
        public X509Certificate2 FindMyCertByPubKey(String cert)
        {
            // Only the public key bytes of the passed certificate matter; issuer, serial and
            // validity are not compared.
            byte[] d = Convert.FromBase64String(cert);
            X509Certificate2 cp = new X509Certificate2(d);
            byte[] pub = cp.GetPublicKey();
            // The parameterless X509Store opens the current user's personal store, so only
            // certificates installed there can match.
            X509Store store = new X509Store();
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2 cert2;
            byte[] pub2;
            bool blnFound;
            foreach (X509Certificate2 tempLoopVar_cert2 in store.Certificates)
            {
                cert2 = tempLoopVar_cert2;
                pub2 = cert2.GetPublicKey();
                // Assume a match, then clear the flag on the first length or byte difference.
                blnFound = true;
                if (pub.Length != pub2.Length)
                    blnFound = false;
                else
                {
                    for (int i = 0; i < pub2.Length; i++)
                    {
                        if (pub2[i] != pub[i])
                        {
                            blnFound = false;
                            break;
                        }
                    }
                }
                // The first certificate in store order whose key bytes are equal is returned, even
                // if another one also matches.
                if (blnFound == true)
                {
                    store.Close();
                    return cert2;
                }
            }
            // Null tells every decrypt method below that no local certificate holds this public
            // key, and they all return null on it.
            store.Close();
            return null;
        }

        /// <summary>
        /// 解密密文字符串
        /// </summary>
        /// <param name="sCert">加密者的证书公钥</param>
        public string CertDecryptStr(string sCert, string sResult)
        {
            // sCert is the encrypting certificate; its private-key twin must be in the store or
            // the method returns null.
            X509Certificate2 cert = FindMyCertByPubKey(sCert);
            if (cert == null)
                return null;

            byte[] cipherText = Convert.FromBase64String(sResult);
            RSACryptoServiceProvider r = (RSACryptoServiceProvider)cert.PrivateKey;
            byte[] plaintext = r.Decrypt(cipherText, false);
            // Encoding.Default is the system ANSI code page, matching CertEncryptStr; text that
            // code page cannot hold does not survive the round trip.
            return System.Text.Encoding.Default.GetString(plaintext);
        }

        public string CertEncryptBigStr(string sCert, string sOri)
        {
            // The layout written here is the Int64 marker followed by one array per 100-byte RSA
            // block, all Base64-encoded at the end.
            byte[] d = Convert.FromBase64String(sCert);
            X509Certificate2 cert = new X509Certificate2(d);
            RSACryptoServiceProvider r = (RSACryptoServiceProvider)cert.PublicKey.Key;//因为rsa加密文字有长度限制，所以大于100字的需要分开加密
            MyByteWriter brw = new MyByteWriter();
            brw.WriteInt64(jrCertEncryptBigStrFlag);

            byte[] bstr = System.Text.Encoding.Default.GetBytes(sOri);
            int allLen = bstr.Length;
            // Ceiling division: for 250 bytes, cnt = (250 + 99) / 100 = 3 blocks of 100, 100 and
            // 50 bytes; empty text gives cnt 0 and output holding only the marker.
            int cnt = (allLen + 100 - 1) / 100;
            for (int i = 0; i < cnt; i++)
            {
                int n = 100;
                // Only the last block may be shorter; for 250 bytes, i = 2 gives n = 250 − 200 =
                // 50.
                if (i == cnt - 1)
                    n = allLen - i * 100;
                byte[] plaintext = new byte[n];
                for (int j = 0; j < n; j++)
                    plaintext[j] = bstr[j + i * 100];
                byte[] ciphertext = r.Encrypt(plaintext, false);
                // WriteArray keeps each ciphertext as its own entry, so the reader can decrypt
                // block by block without knowing the key size.
                brw.WriteArray(ciphertext);
            }
            return Convert.ToBase64String(brw.Value());
        }
        public string CertDecryptBigStr(string sCert, string sResult)
        {
            X509Certificate2 cert = FindMyCertByPubKey(sCert);
            if (cert == null)
                return null;

            RSACryptoServiceProvider r = (RSACryptoServiceProvider)cert.PrivateKey;
            // Sized from the Base64 length, which is always larger than the plaintext, since each
            // RSA block is longer than its 100 or fewer input bytes and Base64 grows data by 4/3.
            byte[] result = new byte[sResult.Length];
            byte[] d = Convert.FromBase64String(sResult);
            MyByteReader brr = new MyByteReader(d);
            // Too short to hold a marker, or a wrong marker, returns null rather than throwing.
            if (brr.CanReadInt64() == false)
                return null;
            Int64 flag;
            flag = brr.ReadInt64();
            if (flag != jrCertEncryptBigStrFlag)
                return null;

            int allLen = 0;
            // Blocks are decrypted in the order written and copied one after another, with allLen
            // as the write offset into result.
            while (brr.EOF() == false)
            {
                byte[] ssss = brr.ReadArray();
                byte[] plaintext = r.Decrypt(ssss, false);
                int l = plaintext.Length;
                for (int i = 0; i < l; i++)
                    result[allLen + i] = plaintext[i];
                allLen += l;
            }
            // Only the allLen filled bytes are decoded; the rest of the oversized buffer is
            // ignored.
            return System.Text.Encoding.Default.GetString(result, 0, allLen);
        }

        /// <summary>
        /// 数字证书加密字符串
        /// </summary>
        /// <param name="sCert">证书公钥署名</param>
        /// <param name="sOri">普通字符串</param>
        /// <returns>使用sCert加密sOri,得到的文本以Base64编码</returns>
        public string DEEncryptStr(string sCert, string sOri)
        {
            byte[] d = Convert.FromBase64String(sCert);
            X509Certificate2 cert = new X509Certificate2(d);
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cert.PublicKey.Key;
            RandomNumberGenerator r = RandomNumberGenerator.Create();
            // 100 random bytes encode to 136 Base64 characters, so Substring(0, 117) always has
            // enough to take; the symmetric key is this text, not the raw bytes.
            byte[] key = new byte[100];
            r.GetBytes(key);
            string strKey = Convert.ToBase64String(key);
            strKey = strKey.Substring(0, 117);
            // The key text is wrapped for sCert by MyCertCommon; only the holder of the matching
            // private key can use the envelope.
            string sEnvelop = MyCertCommon.CertEncryptData(strKey, sCert);
            MyByteWriter bw = new MyByteWriter();
            // The payload order is marker, certificate, envelope, ciphertext; DEDecryptStr reads
            // the fields back in that exact order.
            bw.WriteInt64(jrDigitalEnvelopStrFlag);
            bw.WriteString(sCert);
            bw.WriteString(sEnvelop);
            string plaintext = MyCrypt.Encrypt(sOri, strKey);
            bw.WriteString(plaintext);
            return Convert.ToBase64String(bw.Value());
        }
        public string DEDecryptStr(string sResult)
        {
            byte[] t = Convert.FromBase64String(sResult);
            MyByteReader br = new MyByteReader(t);
            if (br.CanReadInt64() == false)
                return null;
            Int64 flag = br.ReadInt64();
            if (flag != jrDigitalEnvelopStrFlag)
                return null;
            String sCert;
            sCert = br.ReadString();
            String sEnvelop;
            sEnvelop = br.ReadString();
            String sDEData;
            sDEData = br.ReadString();

            // The lookup acts as a gate: with no local certificate sharing sCert's public key,
            // null is returned before the envelope is opened.
            X509Certificate2 cert_a = FindMyCertByPubKey(sCert);
            if (cert_a == null)
                return null;
            RSACryptoServiceProvider rsa_a = (RSACryptoServiceProvider)cert_a.PrivateKey;
            String strKey = MyCertCommon.CertDecryptData(sEnvelop, sCert);
            // An empty or null unwrapped key means the envelope could not be opened, so null is
            // returned instead of decrypting with an unusable key.
            if (strKey == null || strKey == "")
                return null;

            String sOri;
            sOri = MyCrypt.Decrypt(sDEData, strKey);
            return sOri;
        }


        public string DE_Encrypt(String sXml)
        {
            try
            {
                XmlDocument myXmlDocument = new XmlDocument();
                // Setting XmlResolver to null keeps LoadXml from fetching external DTDs or
                // entities named in the request.
                myXmlDocument.XmlResolver = null;
                myXmlDocument.LoadXml(sXml);
                XmlNode MessageXmlNode = myXmlDocument.SelectSingleNode(DocHead);
                XmlNode MyHeadXmlNode = MessageXmlNode.SelectSingleNode("Head");
                XmlNode sOperName = MyHeadXmlNode.SelectSingleNode("OperName");
                // Each method checks OperName against its own name, so a request meant for another
                // operation gets the generic error result.
                if (sOperName.InnerText != "DE_Encrypt")
                    return MyCommon.MyXmlReturn(2147549183L, "函数调用出现异常");

                XmlNode MyBodyXmlNode = MessageXmlNode.SelectSingleNode("Data");
                XmlNode sCertData = MyBodyXmlNode.SelectSingleNode("CertData");
                string sCert = sCertData.InnerText;
                XmlNode sPlaintextFilepath = MyBodyXmlNode.SelectSingleNode("PlaintextFilepath");
                string Plaintextfile = sPlaintextFilepath.InnerText;
                XmlNode sCipherFilepath = MyBodyXmlNode.SelectSingleNode("CipherFilepath");
                string Cipherfile = sCipherFilepath.InnerText;
                XmlNode sAddi = MyBodyXmlNode.SelectSingleNode("sAddi");
                string strAddi = sAddi.InnerText;
                XmlNode sNeedInnerEnvelope = MyBodyXmlNode.SelectSingleNode("NeedInnerEnvelope");
                // Flags arrive as text and only the exact value "1" counts as true.
                bool blnNeedInnerEnvelope = (sNeedInnerEnvelope.InnerText == "1");
                XmlNode sInnerEnvelopePWD = MyBodyXmlNode.SelectSingleNode("InnerEnvelopePWD");
                string sInnerEnvelopePWD_Value = sInnerEnvelopePWD.InnerText;
                XmlNode sbShowProgress = MyBodyXmlNode.SelectSingleNode("bShowProgress");
                bool blnShow = (sbShowProgress.InnerText == "1");

                RandomNumberGenerator r = RandomNumberGenerator.Create();
                byte[] key = new byte[100];
                r.GetBytes(key);
                string strKey = Convert.ToBase64String(key);
                // Same key derivation as DEEncryptStr: 100 random bytes, Base64 to 136 characters,
                // first 117 kept.
                strKey = strKey.Substring(0, 117);

                // An empty envelope means wrapping the key for sCert failed, and the method stops
                // before creating the cipher file.
                string sEnvelop = MyCertCommon.CertEncryptData(strKey, sCert);
                if ("" == sEnvelop)
                    return MyCommon.MyXmlReturn(-1, "制作信封失败!");

                FileStream fsp = new FileStream(Plaintextfile, FileMode.Open);
                // FileMode.Create truncates any existing cipher file, so a failure after this
                // point leaves a partial file behind.
                FileStream fsc = new FileStream(Cipherfile, FileMode.Create);

                Int64 allLen = fsp.Length;
                Int64 writeLen;
                // Body chunks are 1048576 bytes (1 MiB); a 2.5 MiB file gives cnt = 3, and an
                // empty file gives cnt 0, writing no body bytes.
                Int64 cnt = (allLen + 1048576 - 1) / 1048576;

                // The header is built in memory and written after the body because it must record
                // each chunk's ciphertext length, known only once that chunk is encrypted.
                MyWriter bw = new MyWriter();
                bw.WriteInt64(jrDigitalEnvelopFlag);
                bw.WriteString(sEnvelop);
                bw.WriteBoolean(blnNeedInnerEnvelope);

                if (blnNeedInnerEnvelope)
                {
                    // The session key is wrapped a second time for the embedded certificate, and
                    // that envelope is then encrypted with the caller's password, giving a second
                    // way to recover the key.
                    string sInnerEnvelop = MyCertCommon.CertEncryptData(strKey, CstInnerCert);
                    sInnerEnvelop = MyCrypt.Encrypt(sInnerEnvelop, sInnerEnvelopePWD_Value);
                    bw.WriteString(sInnerEnvelop);
                    bw.WriteString(CstInnerCert);
                }

                bw.WriteString(sCert);
                // Count and per-chunk lengths come last in the header; De_DecryptBody skips the
                // earlier fields to reach them.
                bw.WriteInteger(Convert.ToInt32(cnt));

                Stream fsp2 = fsp;
                Stream fsc2 = fsc;
                for (int i = 0; i < cnt; i++)
                {
                    writeLen = 0;
                    // Each call encrypts up to one chunk from the current read position onward and
                    // reports the ciphertext bytes written in writeLen.
                    MyCrypt.Encrypt(ref fsp2, 1048576, ref fsc2, ref writeLen, strKey);
                    bw.WriteInteger(Convert.ToInt32(writeLen));
                }
                fsp.Close();


                byte[] ttmp = System.Text.Encoding.Default.GetBytes(bw.Value());
                // The serialized header is encrypted with myDesKey and appended right after the
                // body.
                byte[] t2 = MyCrypt.Encrypt(ttmp, myDesKey);
                fsc.Write(t2, 0, t2.Length);

                // The caller's sAddi tag follows the header unencrypted, so DE_GetHead can return
                // it as plain text.
                byte[] ttmp1 = System.Text.Encoding.Default.GetBytes(strAddi);
                fsc.Write(ttmp1, 0, ttmp1.Length);

                int m = t2.Length;
                int n = ttmp1.Length;
                // The trailer is header length (4 bytes), tag length (4 bytes), then the 8-byte
                // marker: 16 bytes in BitConverter's machine byte order, read back from the file
                // end.
                byte[] tt0 = BitConverter.GetBytes(n);
                byte[] tt1 = BitConverter.GetBytes(m);
                byte[] tt2 = BitConverter.GetBytes(jrDigitalEnvelopFlag);
                fsc.Write(tt1, 0, tt1.Length);
                fsc.Write(tt0, 0, tt0.Length);
                fsc.Write(tt2, 0, tt2.Length);
                fsc.Close();

                // On success the request document itself is returned with a Response holding Code
                // 0 and an empty Errmsg appended under the root.
                XmlElement ResponseXmlNode = myXmlDocument.CreateElement("Response");
                XmlElement CodeXmlNode = myXmlDocument.CreateElement("Code");
                XmlElement ErrmsgXmlNode = myXmlDocument.CreateElement("Errmsg");

                CodeXmlNode.InnerText = "0";

                ResponseXmlNode.AppendChild(CodeXmlNode);
                ResponseXmlNode.AppendChild(ErrmsgXmlNode);

                MessageXmlNode.AppendChild(ResponseXmlNode);

                System.IO.StringWriter sw = new System.IO.StringWriter();
                System.Xml.XmlTextWriter xw = new System.Xml.XmlTextWriter(sw);
                myXmlDocument.WriteTo(xw);
                xw.Flush();
                string ss = sw.GetStringBuilder().ToString();
                sw.Close();
                xw.Close();
                return ss;
            }
            catch (Exception e_e)
            {
                // Any exception, including missing request nodes or file errors, becomes an error
                // result carrying the exception message; the streams opened above are not closed
                // on this path.
                return MyCommon.MyXmlReturn(2147549183L, e_e.Message);
            }
        }
        /// <summary>
        /// Reads the envelope data without any private key, so the caller can see which certificate
        /// it needs. Unlike DE_Encrypt there is no try/catch, so malformed requests or files throw
        /// to the caller.
        /// </summary>
        public string DE_GetHead(string data)
        {
            XmlDocument myXmlDocument = new XmlDocument();
            myXmlDocument.XmlResolver = null;
            myXmlDocument.LoadXml(data);
            XmlNode MessageXmlNode = myXmlDocument.SelectSingleNode(DocHead);
            XmlNode MyHeadXmlNode = MessageXmlNode.SelectSingleNode("Head");
            XmlNode sOperName = MyHeadXmlNode.SelectSingleNode("OperName");
            if (sOperName.InnerText != "DE_GetHead")
                return MyCommon.MyXmlReturn(2147549183L, "函数调用出现异常");
            XmlNode MyBodyXmlNode = MessageXmlNode.SelectSingleNode("Data");


            XmlNode sCipherFilepath = MyBodyXmlNode.SelectSingleNode("CipherFilepath");
            string cfile = sCipherFilepath.InnerText;

            FileStream fsc = new FileStream(cfile, FileMode.Open, FileAccess.Read);
            // Anything shorter than the 16-byte trailer cannot be a cipher file.
            if (fsc.Length < 16)
            {
                fsc.Close();
                return MyCommon.MyXmlReturn(-1, "不是合格的加密文件!");
            }
            Int32 all = 16;
            byte[] xxx = new byte[all];

            fsc.Seek(fsc.Length - all, SeekOrigin.Begin);
            fsc.Read(xxx, 0, all);

            // Bytes 8–15 of the trailer hold the marker; bytes 0–3 are the header length and 4–7
            // the tag length, as DE_Encrypt wrote them.
            Int64 a2 = BitConverter.ToInt64(xxx, 8);
            if (a2 != jrDigitalEnvelopFlag)
            {
                fsc.Close();
                return MyCommon.MyXmlReturn(-2, "不是合格的加密文件!");
            }

            Int32 l_1 = BitConverter.ToInt32(xxx, 0);
            Int32 l_2 = BitConverter.ToInt32(xxx, 4);

            byte[] tag = new byte[l_2];

            // Sections are found from the end: with a 3000-byte body, 400-byte header and 10-byte
            // tag, the length is 3426, the tag starts at 3400 and the header at 3000.
            fsc.Seek(fsc.Length - all - l_2, SeekOrigin.Begin);
            fsc.Read(tag, 0, l_2);
            string stag = System.Text.Encoding.Default.GetString(tag);


            byte[] c = new byte[l_1];
            fsc.Seek(fsc.Length - all - l_2 - l_1, SeekOrigin.Begin);
            fsc.Read(c, 0, l_1);

            fsc.Close();

            byte[] t = MyCrypt.Decrypt(c, myDesKey);
            string tt = System.Text.Encoding.Default.GetString(t);

            // The decrypted header is checked for the marker a second time, which catches a wrong
            // myDesKey or a damaged header.
            MyReader br = new MyReader(tt);

            Int64 flag = br.ReadInt64();
            if (flag != jrDigitalEnvelopFlag)
                return MyCommon.MyXmlReturn(-3, "不是合格的加密文件!");

            string sEnvelop = br.ReadString();
            bool blnNeedInnerEnvelope = br.ReadBoolean();

            string sInnerEnvelop = "", sInnerCert = "";
            // Inner envelope fields exist only when the flag was set; otherwise empty strings are
            // returned in their elements.
            if (blnNeedInnerEnvelope)
            {
                sInnerEnvelop = br.ReadString();
                sInnerCert = br.ReadString();
            }
            // Reading stops after the certificate; chunk lengths are left to De_DecryptBody.
            string sCert = br.ReadString();


            XmlElement ResponseXmlNode = myXmlDocument.CreateElement("Response");
            XmlElement CodeXmlNode = myXmlDocument.CreateElement("Code");
            XmlElement ErrmsgXmlNode = myXmlDocument.CreateElement("Errmsg");

            XmlElement EnvelopXmlNode = myXmlDocument.CreateElement("Envelop");
            XmlElement CertXmlNode = myXmlDocument.CreateElement("Cert");
            XmlElement InnerEnvelopXmlNode = myXmlDocument.CreateElement("InnerEnvelop");
            XmlElement InnerCertXmlNode = myXmlDocument.CreateElement("InnerCert");
            XmlElement sAddiXmlNode = myXmlDocument.CreateElement("sAddi");

            CodeXmlNode.InnerText = "0";

            ResponseXmlNode.AppendChild(CodeXmlNode);
            ResponseXmlNode.AppendChild(ErrmsgXmlNode);

            // The Envelop and Cert returned here are what De_DecryptHead expects in its Data node
            // under the same element names.
            EnvelopXmlNode.InnerText = sEnvelop;
            CertXmlNode.InnerText = sCert;
            sAddiXmlNode.InnerText = stag;
            InnerEnvelopXmlNode.InnerText = sInnerEnvelop;
            InnerCertXmlNode.InnerText = sInnerCert;

            ResponseXmlNode.AppendChild(EnvelopXmlNode);
            ResponseXmlNode.AppendChild(CertXmlNode);
            ResponseXmlNode.AppendChild(InnerEnvelopXmlNode);
            ResponseXmlNode.AppendChild(InnerCertXmlNode);

            ResponseXmlNode.AppendChild(sAddiXmlNode);

            MessageXmlNode.AppendChild(ResponseXmlNode);

            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.XmlWriter xw = new System.Xml.XmlTextWriter(sw);
            myXmlDocument.WriteTo(xw);
            string ss = sw.GetStringBuilder().ToString();
            sw.Close();
            xw.Close();
            return ss;
        }


        public string De_DecryptHead(string data)
        {
            XmlDocument myXmlDocument = new XmlDocument();
            myXmlDocument.XmlResolver = null;
            myXmlDocument.LoadXml(data);
            XmlNode MessageXmlNode = myXmlDocument.SelectSingleNode(DocHead);
            XmlNode MyHeadXmlNode = MessageXmlNode.SelectSingleNode("Head");
            XmlNode sOperName = MyHeadXmlNode.SelectSingleNode("OperName");
            if (sOperName.InnerText != "De_DecryptHead")
                return MyCommon.MyXmlReturn(2147549183L, "函数调用出现异常");

            XmlNode MyBodyXmlNode = MessageXmlNode.SelectSingleNode("Data");

            XmlNode sEnvelopNode = MyBodyXmlNode.SelectSingleNode("Envelop");
            string sEnvelop = sEnvelopNode.InnerText;
            XmlNode sCertNode = MyBodyXmlNode.SelectSingleNode("Cert");
            string sCert = sCertNode.InnerText;

            // MyCertCommon opens the envelope with the private key matching sCert; the result is
            // returned as PWD whatever it is, with Code still 0.
            string strKey = MyCertCommon.CertDecryptData(sEnvelop, sCert);


            XmlElement ResponseXmlNode = myXmlDocument.CreateElement("Response");
            XmlElement CodeXmlNode = myXmlDocument.CreateElement("Code");
            XmlElement ErrmsgXmlNode = myXmlDocument.CreateElement("Errmsg");
            XmlElement PWDXmlNode = myXmlDocument.CreateElement("PWD");

            CodeXmlNode.InnerText = "0";

            ResponseXmlNode.AppendChild(CodeXmlNode);
            ResponseXmlNode.AppendChild(ErrmsgXmlNode);

            // PWD is the session key text that De_DecryptBody takes in its own PWD element.
            PWDXmlNode.InnerText = strKey;
            ResponseXmlNode.AppendChild(PWDXmlNode);
            MessageXmlNode.AppendChild(ResponseXmlNode);

            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.XmlWriter xw = new System.Xml.XmlTextWriter(sw);
            myXmlDocument.WriteTo(xw);
            string ss = sw.GetStringBuilder().ToString();
            sw.Close();
            xw.Close();
            return ss;
        }
        public string De_DecryptBody(string data)
        {
            XmlDocument myXmlDocument = new XmlDocument();
            myXmlDocument.XmlResolver = null;
            myXmlDocument.LoadXml(data);
            XmlNode MessageXmlNode = myXmlDocument.SelectSingleNode(DocHead);
            XmlNode MyHeadXmlNode = MessageXmlNode.SelectSingleNode("Head");
            XmlNode sOperName = MyHeadXmlNode.SelectSingleNode("OperName");
            if (sOperName.InnerText != "De_DecryptBody")
                return MyCommon.MyXmlReturn(2147549183L, "函数调用出现异常");

            XmlNode MyBodyXmlNode = MessageXmlNode.SelectSingleNode("Data");

            XmlNode sCipherFilepathNode = MyBodyXmlNode.SelectSingleNode("CipherFilepath");
            string sCipherFile = sCipherFilepathNode.InnerText;
            XmlNode sPlaintextFilepathNode = MyBodyXmlNode.SelectSingleNode("PlaintextFilepath");
            string sPlaintextFile = sPlaintextFilepathNode.InnerText;
            XmlNode sPWD = MyBodyXmlNode.SelectSingleNode("PWD");
            // The caller supplies the key, normally the PWD from De_DecryptHead; this method does
            // not touch certificates.
            string strKey = sPWD.InnerText;
            XmlNode sbShowProgressNode = MyBodyXmlNode.SelectSingleNode("bShowProgress");
            bool blnShown = (sbShowProgressNode.InnerText == "1");

            FileStream fsc = null;
            fsc = new FileStream(sCipherFile, FileMode.Open);
            if (fsc.Length < 16)
            {
                fsc.Close();
                return MyCommon.MyXmlReturn(-1, "不是合格的加密文件!");
            }
            Int32 all = 16;
            byte[] xxx = new byte[all];
            fsc.Seek(fsc.Length - all, SeekOrigin.Begin);
            fsc.Read(xxx, 0, all);
            Int64 a2 = BitConverter.ToInt64(xxx, 8);
            if (a2 != jrDigitalEnvelopFlag)
            {
                fsc.Close();
                return MyCommon.MyXmlReturn(-2, "不是合格的加密文件!");
            }
            Int32 l_1 = BitConverter.ToInt32(xxx, 0);
            Int32 l_2 = BitConverter.ToInt32(xxx, 4);
            byte[] c = new byte[l_1];
            // The header is located from the trailer exactly as in DE_GetHead, because the chunk
            // lengths are only stored there.
            fsc.Seek(fsc.Length - all - l_2 - l_1, SeekOrigin.Begin);
            fsc.Read(c, 0, l_1);
            byte[] t = MyCrypt.Decrypt(c, myDesKey);
            string tt = System.Text.Encoding.Default.GetString(t);

            MyReader br = new MyReader(tt);

            Int64 flag = br.ReadInt64();
            if (flag != jrDigitalEnvelopFlag)
            {
                fsc.Close();
                return MyCommon.MyXmlReturn(-3, "不是合格的加密文件!");
            }

            // The envelope, inner fields and certificate are read only to move the reader forward
            // to the chunk count.
            string sEnvelop = br.ReadString();
            bool blnNeedInnerEnvelope = br.ReadBoolean();
            string sInnerEnvelop = "", sInnerCert = "";
            if (blnNeedInnerEnvelope)
            {
                sInnerEnvelop = br.ReadString();
                sInnerCert = br.ReadString();
            }
            string sCert = br.ReadString();
            int HHH = br.ReadInteger();

            string sOpenFile;
            sOpenFile = sPlaintextFile;
            // FileMode.Create overwrites any existing plaintext file at that path.
            FileStream fso = new FileStream(sOpenFile, FileMode.Create);
            Stream fsc2 = fso;
            Stream fsp2 = fsc;


            int outlen = 0;
            int innn = 1048576;
            byte[] outData = new byte[innn];
            // The body starts at offset 0, since DE_Encrypt wrote the chunks before the header.
            fsc.Seek(0, SeekOrigin.Begin);
            for (int i = 0; i < HHH; i++)
            {
                // Each stored length tells MyCrypt how many ciphertext bytes belong to this chunk,
                // so consecutive calls stay aligned with chunk boundaries.
                outlen = br.ReadInteger();
                MyCrypt.Decrypt(ref fsp2, Convert.ToInt64(outlen), ref fsc2, strKey);
            }
            fsc.Close();
            fso.Close();

            // As in the other operations, success appends a Response with Code 0 to the request
            // and returns the whole document.
            XmlElement ResponseXmlNode = myXmlDocument.CreateElement("Response");
            XmlElement CodeXmlNode = myXmlDocument.CreateElement("Code");
            XmlElement ErrmsgXmlNode = myXmlDocument.CreateElement("Errmsg");

            CodeXmlNode.InnerText = "0";

            ResponseXmlNode.AppendChild(CodeXmlNode);
            ResponseXmlNode.AppendChild(ErrmsgXmlNode);

            MessageXmlNode.AppendChild(ResponseXmlNode);

            System.IO.StringWriter sw = new System.IO.StringWriter();
            System.Xml.XmlWriter xw = new System.Xml.XmlTextWriter(sw);
            myXmlDocument.WriteTo(xw);
            string ss = sw.GetStringBuilder().ToString();
            sw.Close();
            xw.Close();
            return ss;
        }
    }
}

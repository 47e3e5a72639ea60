/*
 * Selects certificates from the current user's personal store, describes them as an XML string,
 * and encrypts or decrypts short text with RSA certificate keys. GetMyCertInfo is the main path:
 * it walks the store, drops certificates without a private key, and filters the rest through
 * CheckCert by kind constant. GetCertInfo then writes one numbered element per remaining
 * certificate, and the Count attribute is stamped last. MySplitStrByReturn_Equit turns subject and
 * issuer names into name/value pairs that both GetCertInfo and CheckCert match against.
 * CertEncryptData needs only a base64 certificate, while CertDecryptData must find a store
 * certificate with the same public key to reach its private key.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.IO;

namespace Ocx4ZALDERA
{
    public class MyCertCommon
    {
        /// <summary>
        /// Kind values are opaque identifiers compared by exact string equality in GetMyCertInfo;
        /// any other string matches no branch and yields a listing with Count="0".
        /// </summary>
        public const string sCertKindAll = "FD70F29C-3787-4918-9284-B493127E72F0";
        public const string sCertKindSig = "22C956B4-37A5-430e-9BCC-157D1AB93071";
        public const string sCertKindEncry = "8984C439-3508-4904-9218-C6328AD1CD3C";

        public const string sCertKindJRRASig = "8DDC4D55-7B3B-4271-AEB6-6B57F3A01768";
        public const string sCertKindJRRAEncrypt = "8207BB6E-42BD-4CE6-97FB-94BCD781B56A";
        public const string sCertKindJRCA2001 = "ECB6783E-98DE-42F6-ABB3-B9000AE402B6";

        /// <summary>
        /// Splits on CR, LF and commas, then keeps only pieces with exactly one '=', trimming name
        /// and value. For "CN=Test, OU=Unit" it yields (CN,Test) and (OU,Unit). A value that itself
        /// holds a comma is cut at that comma, a piece with no '=' or with several is dropped, and
        /// repeated names are all kept in order.
        /// </summary>
        public static List<CStrPair> MySplitStrByReturn_Equit(string sOri)
        {
            List<CStrPair> lRes = new List<CStrPair>();
            char[] ss = { '\r', '\n', ',' };
            string[] tt = sOri.Split(ss);
            char[] s = { '=' };
            foreach (string t in tt)
            {
                string[] u = t.Split(s);
                if (u.Length == 2)
                {
                    CStrPair item = new CStrPair();
                    item.name = u[0].Trim();
                    item.value = u[1].Trim();
                    lRes.Add(item);
                }
            }
            return lRes;
        }
        /// <summary>
        /// Writes three groups under eleCert: a property element with the fields CertInfo reads
        /// back, subject and issuer lists with one child per name pair, and an extensions element.
        /// Child order does not matter to the reader, but element names do, because
        /// AssignXmlToMyCertInfo looks each one up by name. It always returns true; any failure
        /// surfaces as an exception.
        /// </summary>
        public static bool GetCertInfo(X509Certificate2 pCert, ref XmlDocument doc, ref XmlElement eleCert)
        {
            List<CStrPair> lSubject = MySplitStrByReturn_Equit(pCert.Subject);
            List<CStrPair> lIssuer = MySplitStrByReturn_Equit(pCert.Issuer);

            XmlElement eleProperty = doc.CreateElement("常用属性");
            eleCert.AppendChild(eleProperty);

            XmlElement eleSNO = doc.CreateElement("证书序列号");
            eleSNO.InnerText = pCert.SerialNumber;
            eleProperty.AppendChild(eleSNO);


            // The first CN pair of the subject wins; with no CN the element is written empty.
            XmlElement eleCN = doc.CreateElement("使用者");
            foreach (CStrPair item in lSubject)
            {
                if (item.name == "CN")
                {
                    eleCN.InnerText = item.value;
                    break;
                }
            }
            eleProperty.AppendChild(eleCN);
            XmlElement eleSN = doc.CreateElement("使用者SN");
            foreach (CStrPair item in lSubject)
            {
                // Either SERIALNUMBER or SN is accepted here, while CheckCert looks only for
                // SERIALNUMBER.
                if (item.name == "SERIALNUMBER" || item.name == "SN")
                {
                    eleSN.InnerText = item.value;
                    break;
                }
            }
            eleProperty.AppendChild(eleSN);

            XmlElement eleData = doc.CreateElement("证书内容");
            // RawData is the whole encoded certificate, so this base64 text can be passed back to
            // FindMyCertByPubKey or CertEncryptData.
            eleData.InnerText = Convert.ToBase64String(pCert.RawData);
            eleProperty.AppendChild(eleData);

            XmlElement eleBefore = doc.CreateElement("有效期始");
            eleBefore.InnerText = WWBCommon.MyCommon.DateTimeToStr(pCert.NotBefore);
            eleProperty.AppendChild(eleBefore);

            XmlElement eleAfter = doc.CreateElement("有效期止");
            eleAfter.InnerText = WWBCommon.MyCommon.DateTimeToStr(pCert.NotAfter);
            eleProperty.AppendChild(eleAfter);

            XmlElement elePub = doc.CreateElement("公钥");
            elePub.InnerText = pCert.PublicKey.EncodedKeyValue.Format(true);
            eleProperty.AppendChild(elePub);

            string keyid = "";
            // The key ID is the trimmed, formatted text of the first extension with this OID.
            foreach (X509Extension ext in pCert.Extensions)
            {
                if (ext.Oid.Value == "2.5.29.14")
                {
                    string str = ext.Format(false);
                    keyid = str.Trim();
                    break;
                }
            }
            if (keyid == "")
            {
                //老的证书找不到，就用MD5算出来
                System.Security.Cryptography.MD5CryptoServiceProvider c = new System.Security.Cryptography.MD5CryptoServiceProvider();
                // With no such extension, the key ID is the base64 of the MD5 of the public key
                // bytes: 16 bytes encode to 24 characters. Key IDs in one listing can therefore
                // come in two different text forms.
                keyid = Convert.ToBase64String(c.ComputeHash(pCert.PublicKey.EncodedKeyValue.RawData));
                c = null;
            }
            XmlElement eleKeyID = doc.CreateElement("KeyID");
            eleKeyID.InnerText = keyid;
            eleProperty.AppendChild(eleKeyID);

            // This issuer element inside the property element holds only the issuer CN and is the
            // one CertInfo reads; the same name appears again further down as a sibling list of
            // all issuer pairs.
            XmlElement eleIssuer = doc.CreateElement("颁发者");
            foreach (CStrPair item in lIssuer)
            {
                if (item.name == "CN")
                {
                    eleIssuer.InnerText = item.value;
                    break;
                }
            }
            eleProperty.AppendChild(eleIssuer);
            foreach (X509Extension ext in pCert.Extensions)
            {
                if (ext.Oid.Value == "2.5.29.31")
                {
                    string str = ext.Format(false);
                    // Everything after the last "URL=" up to the end of the formatted text becomes
                    // the CRL value. When the marker is absent no CRL element is written, and only
                    // the first extension with this OID is examined.
                    int start = str.LastIndexOf("URL=");
                    if (start != -1)
                    {
                        start += 4;
                        string crl = str.Substring(start);
                        XmlElement eleCRL = doc.CreateElement("CRL");
                        eleCRL.InnerText = crl;
                        eleProperty.AppendChild(eleCRL);
                    }
                    break;
                }
            }

            XmlElement eleCNList = doc.CreateElement("主题");
            foreach (CStrPair item in lSubject)
            {
                // Name keys become element names, so a key that is not a valid XML name, such as
                // one starting with a digit, makes CreateElement throw.
                XmlElement eleSubjectItem = doc.CreateElement(item.name);
                eleSubjectItem.InnerText = item.value;
                eleCNList.AppendChild(eleSubjectItem);
            }
            eleCert.AppendChild(eleCNList);

            XmlElement eleIssuerList = doc.CreateElement("颁发者");
            foreach (CStrPair item in lIssuer)
            {
                XmlElement eleSubjectItem = doc.CreateElement(item.name);
                eleSubjectItem.InnerText = item.value;
                eleIssuerList.AppendChild(eleSubjectItem);
            }
            eleCert.AppendChild(eleIssuerList);


            XmlElement eleExts = doc.CreateElement("扩展属性");
            eleCert.AppendChild(eleExts);
            foreach (X509Extension ext in pCert.Extensions)
            {
                XmlElement eleExt = doc.CreateElement("Ext");
                // Every extension is recorded here, including those summarized above, with its
                // formatted text in the value attribute.
                eleExt.SetAttribute("FriendlyName", ext.Oid.FriendlyName);
                eleExt.SetAttribute("Oid", ext.Oid.Value);
                eleExt.SetAttribute("value", ext.Format(false));
                eleExts.AppendChild(eleExt);
            }
            return true;
        }
        /// <summary>
        /// Decodes the base64 certificate, then returns the first certificate in the current user's
        /// personal store (what the parameterless X509Store opens) whose public key bytes match
        /// exactly. Lengths are compared first, then the bytes one by one. Returns null when
        /// nothing matches, and the store is closed on both paths.
        /// </summary>
        public static X509Certificate2 FindMyCertByPubKey(string cert)
        {
            byte[] b64Data = Convert.FromBase64String(cert);
            X509Certificate2 pCert = new X509Certificate2(b64Data);
            byte[] pub = pCert.GetPublicKey();

            X509Store store = new X509Store();
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 item in store.Certificates)
            {
                byte[] ii = item.GetPublicKey();
                bool ss = true;
                if (pub.Length != ii.Length)
                    ss = false;
                else
                {
                    for (int jj = 0; jj < ii.Length; jj++)
                    {
                        if (ii[jj] != pub[jj])
                        {
                            ss = false;
                            break;
                        }
                    }
                }
                if (ss == true)
                {
                    store.Close();
                    return item;
                }
            }
            store.Close();
            return null;
        }
        public static string CertEncryptData(string data, string cert)
        {
            byte[] b = Convert.FromBase64String(cert);
            X509Certificate2 pCert = new X509Certificate2(b);
            // The cast assumes an RSA key and throws InvalidCastException for other key types.
            System.Security.Cryptography.RSACryptoServiceProvider rrp = (System.Security.Cryptography.RSACryptoServiceProvider)pCert.PublicKey.Key;
            // Encoding.Default is the system ANSI code page; CertDecryptData decodes with the same
            // encoding, so text round-trips when both ends share that code page.
            byte[] unEncryptData = System.Text.Encoding.Default.GetBytes(data);
            // False selects PKCS#1 v1.5 padding, which limits input to the key size in bytes minus
            // 11. With a 2048-bit key that is 245 bytes, and longer input throws a
            // CryptographicException.
            byte[] encryptData = rrp.Encrypt(unEncryptData, false);
            return Convert.ToBase64String(encryptData);
        }
        /// <summary>
        /// Returns null when no store certificate shares the given certificate's public key.
        /// Otherwise it decrypts the base64 ciphertext with that certificate's private key, using
        /// the same padding as CertEncryptData.
        /// </summary>
        public static string CertDecryptData(string data, string cert)
        {
            //1.在当前本机上找到对应的证书
            X509Certificate2 cer = FindMyCertByPubKey(cert);
            if (cer == null)
                return null;
            //2.对密文进行解密
            byte[] encryptData = Convert.FromBase64String(data);
            System.Security.Cryptography.RSACryptoServiceProvider rrp = (System.Security.Cryptography.RSACryptoServiceProvider)cer.PrivateKey;
            byte[] unEncryptData = rrp.Decrypt(encryptData, false);
            return System.Text.Encoding.Default.GetString(unEncryptData);
        }
        /// <summary>
        /// Each true flag adds a requirement, and the certificate passes only if all requested ones
        /// hold. For sCertKindJRRASig, GetMyCertInfo passes (true, true, false, false):
        /// digital-signature usage plus the subject and issuer tests.
        /// </summary>
        public static bool CheckCert(X509Certificate2 pCert, bool bOnlySignCert,bool bOnlyJRRACert, bool bOnlyJr2001, bool bOnlyCryptCert)
        {
            foreach (X509Extension ext in pCert.Extensions)
            {
                // Usage is checked only when the key usage extension is present, so a certificate
                // without it passes both usage filters. The encryption filter tests
                // DataEncipherment.
                if (ext.Oid.Value == "2.5.29.15")
                {
                    X509KeyUsageExtension kc = (X509KeyUsageExtension)ext;
                    bool bSign = ((kc.KeyUsages & X509KeyUsageFlags.DigitalSignature) == X509KeyUsageFlags.DigitalSignature);
                    bool bEncry = ((kc.KeyUsages & X509KeyUsageFlags.DataEncipherment) == X509KeyUsageFlags.DataEncipherment);
                    if (bOnlySignCert == true && bSign == false)
                        return false;
                    if (bOnlyCryptCert == true && bEncry == false)
                        return false;
                    break;
                }
            }

            string sSubject = pCert.Subject;
            List<CStrPair> lSubject = MySplitStrByReturn_Equit(sSubject);

            string sIssuer = pCert.Issuer;
            List<CStrPair> lIssuer = MySplitStrByReturn_Equit(sIssuer);

            if (bOnlyJRRACert)
            {
                bool bJrra = false;
                bool bJrra2 = false;
                bool bJrra3 = false;
                string sJRRA = "O=北京金润方舟软件科技有限公司";
                string sJRRA2 = "O=北京金润方舟科技股份有限公司";
                string sGDF = "OU=GDF";
                // The subject must contain one of the three hard-coded name=value pairs exactly,
                // after the trimming done while splitting; the comparison is case-sensitive.
                foreach (CStrPair item in lSubject)
                {
                    string sName = item.name + "=" + item.value;
                    if (sName == sJRRA)
                        bJrra = true;
                    if (sName == sJRRA2)
                        bJrra2 = true;
                    if (sName == sGDF)
                        bJrra3 = true;
                }
                if (bJrra == false && bJrra2 == false && bJrra3 == false)
                    return false;
                bool b1 = false;
                bool b2 = false;
                bool b3 = false;
                string s1 = "CN=iTruschina CN Enterprise Individual Subscriber CA";
                string s2 = "CN=ZALDERA CA";
                string s3 = "CN=CQCCA";
                // The issuer must then carry one of the three hard-coded CN values.
                foreach (CStrPair item in lIssuer)
                {
                    string sName = item.name + "=" + item.value;
                    if (sName == s1) b1 = true;
                    if (sName == s2) b2 = true;
                    if (sName == s3) b3 = true;
                }
                if (b1 == false
                    && b2 == false
                    && b3 == false)
                    return false;
                // Certificates from the second or third issuer also need a SERIALNUMBER entry in
                // the subject; those from the first issuer do not.
                if (b2 == true
                    || b3 == true)
                {
                    string se = "SERIALNUMBER";
                    bool b4 = false;
                    foreach (CStrPair item in lSubject)
                    {
                        if (item.name == se) b4 = true;
                    }
                    if (!b4)
                        return false;
                }
            }
            // This test is independent of the ones above: the issuer must contain the fourth
            // hard-coded CN.
            if (bOnlyJr2001)
            {
                string s4 = "CN=JRCA2001";
                bool b5 = false;
                foreach (CStrPair item in lIssuer)
                {
                    string sName = item.name + "=" + item.value;
                    if (sName == s4) b5 = true;
                }
                if (!b5)
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the XML that CertInfo reads: declaration, root, Certs, then one element per
        /// selected certificate. For a store of five certificates where two have private keys and
        /// pass the filter, the result holds Cert0 and Cert1 with Count="2".
        /// </summary>
        public static string GetMyCertInfo(string kind)
        {
            XmlDocument doc = new XmlDocument();
            XmlDeclaration dec = doc.CreateXmlDeclaration("1.0", "GB18030", null);
            doc.AppendChild(dec);
            XmlElement eleRoot = doc.CreateElement("JR_XML"); ;
            doc.AppendChild(eleRoot);
            XmlElement eleCerts = doc.CreateElement("Certs");
            eleRoot.AppendChild(eleCerts);
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            int iOpIndex = 0;
            foreach (X509Certificate2 pCert in store.Certificates)
            {
                if (pCert.HasPrivateKey == false)
                    continue;
                // The empty branch means sCertKindAll applies no filter beyond the private-key
                // test.
                if (kind == sCertKindAll)
                {
                }
                else if (kind == sCertKindSig)
                {
                    if (CheckCert(pCert, true, false, false,false) == false)
                        continue;
                }
                else if (kind == sCertKindEncry)
                {
                    if (CheckCert(pCert, false, false, false, true) == false)
                        continue;
                }
                else if (kind == sCertKindJRRAEncrypt)
                {
                    if (CheckCert(pCert,false, true, false, true) == false)
                        continue;
                }
                else if (kind == sCertKindJRRASig)
                {
                    if (CheckCert(pCert,true, true, false, false) == false)
                        continue;
                }
                else if (kind == sCertKindJRCA2001)
                {
                    if (CheckCert(pCert,false, false, true, false) == false)
                        continue;
                }
                else
                {
                    continue;
                }
                // iOpIndex grows only for kept certificates, so element names stay contiguous from
                // Cert0, which AssignXmlToMyCertInfo relies on.
                XmlElement eleCert = doc.CreateElement("Cert" + iOpIndex.ToString());
                GetCertInfo(pCert, ref doc, ref eleCert);
                eleCerts.AppendChild(eleCert);
                ++iOpIndex;
            }
            store.Close();
            // Count is set after the loop, once the final number of kept certificates is known.
            eleCerts.SetAttribute("Count", iOpIndex.ToString());
            StringWriter sw = new StringWriter();
            XmlTextWriter xw = new XmlTextWriter(sw);
            doc.WriteTo(xw);
            xw.Flush();
            string strInfo = sw.GetStringBuilder().ToString();
            sw.Close();
            xw.Close();
            return strInfo;
        }
    }
}

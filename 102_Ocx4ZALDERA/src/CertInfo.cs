/*
 * Exposes the current user's signing and encryption certificates to COM callers through
 * index-based string getters. GetSignCertCount and GetCryptCertCount each fetch an XML listing
 * from MyCertCommon.GetMyCertInfo, parse it with AssignXmlToMyCertInfo into FSignCert or
 * FCryptCert, and return the number of entries. The field getters then read from that cached list.
 * A count method must therefore run before its getters, and every count call rebuilds the cache,
 * so indices kept from an earlier call may point at different certificates afterwards. Before any
 * count call, or for an index out of range, each getter returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using WWBCommon;
using System.Runtime.InteropServices;

namespace Ocx4ZALDERA
{
    /// <summary>
    /// The ProgId and Guid are the COM identity script hosts use to create this control, so
    /// changing either stops existing callers from finding it.
    /// </summary>
    [ProgId("Ocx4ZALDERA.CertInfo"), Guid("0D4854E9-F3A5-4486-9295-CC2252F6908B")]
    public class CertInfo:ActiveXControl,ICertInfo
    {
        /// <summary>
        /// One parsed certificate, with every field kept as the text read from the XML; CRL is an
        /// empty string when the listing carried no CRL element for it.
        /// </summary>
        private struct MyCertInfo
        {
            public string CertSerialNO;
            public string CertCompanyName;
            public string CertData;
            public string NotBefore;
            public string NotAfter;
            public string KeyID;
            public string CRL;
            public string Issuer;
        }

        /// <summary>
        /// Cache for the signing getters, filled only by GetSignCertCount; FCryptCert plays the
        /// same role for the encryption getters.
        /// </summary>
        private List<MyCertInfo> FSignCert = new List<MyCertInfo>();
        private List<MyCertInfo> FCryptCert = new List<MyCertInfo>();

        /// <summary>
        /// Returns the XML that GetMyCertInfo builds for the sCertKindJRRASig filter: certificates
        /// with a private key that pass CheckCert's digital-signature test and its subject and
        /// issuer tests.
        /// </summary>
        public string GetSignCertInfo(string Kind)
        {
            return MyCertCommon.GetMyCertInfo(MyCertCommon.sCertKindJRRASig);
        }
        /// <summary>
        /// Clears lCert and refills it from the layout GetMyCertInfo writes: root, then Certs with
        /// a Count attribute, then Cert0 up to Cert(Count-1), each holding a property element whose
        /// child names come from GetCertInfo. Every child except CRL is required; if one is
        /// missing, SelectSingleNode returns null, the InnerText access throws, and lCert is left
        /// partly filled. For Count="2" it reads Cert0 and Cert1 and returns 2.
        /// </summary>
        private int AssignXmlToMyCertInfo(string xml, ref List<MyCertInfo> lCert)
        {
            lCert.Clear();
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNode eleRoot = doc.SelectSingleNode("JR_XML");
            XmlNode eleCerts = eleRoot.SelectSingleNode("Certs");
            XmlAttribute attrCount = (XmlAttribute)eleCerts.Attributes["Count"];
            string scount = attrCount.Value;
            // int.Parse throws on a non-numeric value, and a missing attribute fails one line
            // earlier; a Count of 0 skips the loop and returns 0 with an empty list.
            int count = int.Parse(scount);
            for (int i = 0; i < count; i++)
            {
                XmlNode eleCert = eleCerts.SelectSingleNode("Cert" + i.ToString());
                XmlNode eleProperty = eleCert.SelectSingleNode("常用属性");
                MyCertInfo cert = new MyCertInfo();
                cert.CertCompanyName = eleProperty.SelectSingleNode("使用者").InnerText;
                cert.CertData = eleProperty.SelectSingleNode("证书内容").InnerText;
                cert.CertSerialNO = eleProperty.SelectSingleNode("证书序列号").InnerText;
                XmlNode eleCRL = eleProperty.SelectSingleNode("CRL");
                // The null check is needed because GetCertInfo adds a CRL element only when it
                // finds a location in the extension text.
                cert.CRL = eleCRL == null ? "" : eleCRL.InnerText;
                cert.Issuer = eleProperty.SelectSingleNode("颁发者").InnerText;
                cert.KeyID = eleProperty.SelectSingleNode("KeyID").InnerText;
                cert.NotAfter = eleProperty.SelectSingleNode("有效期止").InnerText;
                cert.NotBefore = eleProperty.SelectSingleNode("有效期始").InnerText;
                lCert.Add(cert);
            }
            // Returns the parsed attribute rather than lCert.Count; the two agree whenever the
            // loop completes.
            return count;
        }
        public int GetSignCertCount(string Kind)
        {
            // Each call queries the store again and replaces FSignCert, so the getters see the
            // latest listing.
            return AssignXmlToMyCertInfo(GetSignCertInfo(Kind), ref FSignCert);
        }
        public string GetSignCertSerialNO(int CertNO)
        {
            // Rejects negative and too-large indices, including every index while the cache is
            // still empty; every other getter uses the same guard on its own list.
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].CertSerialNO;
        }
        public string GetSignCertCompanyName(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].CertCompanyName;
        }

        public string GetSignCertData(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].CertData;
        }
        public string GetSignCertNotBefore(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].NotBefore;
        }
        public string GetSignCertNotAfter(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].NotAfter;
        }
        public string GetSignCertKeyID(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].KeyID;
        }
        public string GetSignCertCRL(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].CRL;
        }
        public string GetSignCertIssuer(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FSignCert.Count)
                return "";
            return FSignCert[CertNO].Issuer;
        }
        public string GetCryptCertInfo(string Kind)
        {
            // Same as GetSignCertInfo but with the sCertKindJRRAEncrypt filter, which requires
            // data-encipherment usage instead of digital signature.
            return MyCertCommon.GetMyCertInfo(MyCertCommon.sCertKindJRRAEncrypt);
        }
        public int GetCryptCertCount(string Kind)
        {
            return AssignXmlToMyCertInfo(GetCryptCertInfo(Kind), ref FCryptCert);
        }
        public string GetCryptCertSerialNO(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].CertSerialNO;
        }
        public string GetCryptCertCompanyName(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].CertCompanyName;
        }

        public string GetCryptCertData(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].CertData;
        }
        public string GetCryptCertNotBefore(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].NotBefore;
        }
        public string GetCryptCertNotAfter(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].NotAfter;
        }
        public string GetCryptCertKeyID(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].KeyID;
        }
        public string GetCryptCertCRL(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].CRL;
        }
        public string GetCryptCertIssuer(int CertNO)
        {
            if (CertNO < 0 || CertNO >= FCryptCert.Count)
                return "";
            return FCryptCert[CertNO].Issuer;
        }
    }
}

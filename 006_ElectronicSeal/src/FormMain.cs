using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using VerifyStamp;

namespace ElectronicSeal
{
    /// <summary>
    /// Written from its callers (phElectronicSeal; both halves name it without the VerifyStamp namespace): reads the signatures of a sealed PDF.
    /// messList gets one P7Mess per signature (its PKCS#7 and whether it still covers its part of the file);
    /// plainHash is the signed digest of the last signature (its messageDigest attribute, Base64); imgseal the
    /// seal picture of the last signature (Base64). The callers use it as a reader only; it shows no window.
    /// </summary>
    public class FormMain
    {
        public List<P7Mess> messList = new List<P7Mess>();
        public string plainHash = "";
        public string imgseal = "";
        private readonly string fileName;
        private readonly string sealType;

        public FormMain(string fileName) : this(fileName, "") { }

        public FormMain(string fileName, string sealType)
        {
            this.fileName = fileName;
            this.sealType = sealType;
        }

        public void getSignDate(string fileName, int businessType, List<P7Mess> list)
        {
            PdfReader r = new PdfReader(fileName);
            try
            {
                AcroFields af = r.AcroFields;
                foreach (string name in af.GetSignatureNames())
                {
                    PdfDictionary sig = af.GetSignatureDictionary(name);
                    PdfString contents = sig == null ? null : sig.GetAsString(PdfName.Contents);
                    if (contents == null) continue;
                    byte[] p7 = contents.GetOriginalBytes();
                    bool whole;
                    try { whole = af.VerifySignature(name).Verify(); }
                    catch (Exception) { whole = false; }
                    P7Mess m = new P7Mess(Convert.ToBase64String(p7), whole ? "完整" : "不完整");
                    messList.Add(m);
                    if (list != null && !ReferenceEquals(list, messList)) list.Add(m);
                    plainHash = MessageDigest(p7);
                    string img = SealImage(r, af, name);
                    if (img != "") imgseal = img;
                }
            }
            finally
            {
                r.Close();
            }
        }

        public int getSealNum(string fileName)
        {
            PdfReader r = new PdfReader(fileName);
            try { return r.AcroFields.GetSignatureNames().Count; }
            finally { r.Close(); }
        }

        public string getSealImg(string fileName, string sealtype)
        {
            PdfReader r = new PdfReader(fileName);
            try
            {
                AcroFields af = r.AcroFields;
                string img = "";
                foreach (string name in af.GetSignatureNames())
                {
                    string i = SealImage(r, af, name);
                    if (i != "") img = i;
                }
                return img;
            }
            finally { r.Close(); }
        }

        private static string MessageDigest(byte[] p7)
        {
            try
            {
                // the /Contents string is padded with zeros after the DER
                Asn1Object o = new Asn1InputStream(p7).ReadObject();
                CmsSignedData cms = new CmsSignedData(o.GetEncoded());
                foreach (SignerInformation si in cms.GetSignerInfos().GetSigners())
                {
                    if (si.SignedAttributes == null) continue;
                    Org.BouncyCastle.Asn1.Cms.Attribute a = si.SignedAttributes[CmsAttributes.MessageDigest];
                    if (a != null)
                        return Convert.ToBase64String(Asn1OctetString.GetInstance(a.AttrValues[0]).GetOctets());
                }
            }
            catch (Exception) { }
            return "";
        }

        // the first image in the appearance of the signature's widget
        private static string SealImage(PdfReader r, AcroFields af, string name)
        {
            AcroFields.Item item = af.GetFieldItem(name);
            if (item == null || item.Size == 0) return "";
            PdfDictionary widget = item.GetWidget(0);
            PdfDictionary ap = widget == null ? null : widget.GetAsDict(PdfName.Ap);
            PdfObject n = ap == null ? null : PdfReader.GetPdfObject(ap.Get(PdfName.N));
            return FindImage(n as PdfDictionary, 0);
        }

        private static string FindImage(PdfDictionary xobj, int depth)
        {
            if (xobj == null || depth > 8) return "";
            PdfDictionary res = xobj.GetAsDict(PdfName.Resources);
            PdfDictionary xobjs = res == null ? null : res.GetAsDict(PdfName.Xobject);
            if (xobjs == null) return "";
            foreach (PdfName key in xobjs.Keys)
            {
                PdfObject o = PdfReader.GetPdfObject(xobjs.Get(key));
                PrStream s = o as PrStream;
                if (s == null) continue;
                if (PdfName.Image.Equals(s.GetAsName(PdfName.Subtype)))
                    return Convert.ToBase64String(PdfReader.GetStreamBytesRaw(s));
                string inner = FindImage(s, depth + 1);
                if (inner != "") return inner;
            }
            return "";
        }
    }
}

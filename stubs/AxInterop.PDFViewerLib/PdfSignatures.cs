// Part of the stand-in for the PDF viewer/signing ActiveX control (see AxAxPDFViewer.cs): the PDF work behind it,
// handed on to iTextSharp.LGPLv2.Core and BouncyCastle. A signature is an incremental update that draws the seal
// image and holds a signature dictionary: /ByteRange, /Contents (the external signer's signature value over the
// hash of the byte range, as a DER OCTET STRING), /Cert (the signer's certificate, when the program gave one),
// /HashAlg (the hash the control sent) and /M. The format is the stand-in's own (no CMS is built): it is checked by
// this control, not by other PDF readers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Encodings;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PDFViewerLib;

namespace AxPDFViewerLib
{
    /// <summary>Where one piece of a seal goes: the image's box on a page (points, page coordinates) and, for a piece
    /// of a cross-page seal, the part of it that shows.</summary>
    internal class SealPlacement
    {
        public int Page;
        public float X, Y, Width, Height;
        public Rectangle Clip;

        public Rectangle Shown => Clip ?? new Rectangle(X, Y, X + Width, Y + Height);
    }

    internal static class PdfSignatures
    {
        /// <summary>Room kept in the file for the signature value.</summary>
        private const int ContentsSize = 8192;
        private static readonly PdfName HashAlgKey = new PdfName("HashAlg");

        public static Image SealImage(string base64)
        {
            if (base64.Contains("base64,")) base64 = base64.Substring(base64.IndexOf("base64,") + "base64,".Length);
            return Image.GetInstance(Convert.FromBase64String(base64));
        }

        /// <summary>Appends a signed revision that draws the seal at each placement (the first is the signature's
        /// widget). signHash gets the Base64 hash of the signed bytes and returns the Base64 signature value; when it
        /// returns none, nothing is signed and null is returned.</summary>
        public static byte[] Sign(byte[] pdf, IList<SealPlacement> places, Image seal, string hashAlg, byte[] cert, Func<string, string> signHash)
        {
            PdfReader reader = new PdfReader(pdf);
            MemoryStream output = new MemoryStream();
            PdfStamper stamper = PdfStamper.CreateSignature(reader, output, '\0', null, true);
            foreach (SealPlacement p in places.Skip(1))
            {
                PdfContentByte over = stamper.GetOverContent(p.Page);
                over.SaveState();
                Rectangle clip = p.Shown;
                over.Rectangle(clip.Left, clip.Bottom, clip.Width, clip.Height);
                over.Clip();
                over.NewPath();
                over.AddImage(seal, p.Width, 0, 0, p.Height, p.X, p.Y);
                over.RestoreState();
            }
            SealPlacement first = places[0];
            Rectangle widget = first.Shown;
            PdfSignatureAppearance sap = stamper.SignatureAppearance;
            sap.SetVisibleSignature(widget, first.Page, null);
            sap.SignDate = DateTime.Now;
            sap.Acro6Layers = true;
            sap.GetLayer(2).AddImage(seal, first.Width, 0, 0, first.Height, first.X - widget.Left, first.Y - widget.Bottom);

            PdfSignature dic = new PdfSignature(PdfName.AdobePpklite, new PdfName("AxPDFViewer.StandIn"));
            dic.Date = new PdfDate(sap.SignDate);
            dic.Put(HashAlgKey, new PdfName(hashAlg));
            if (cert != null)
            {
                dic.Cert = cert;
                dic.Name = SubjectCN(new X509CertificateParser().ReadCertificate(cert));
            }
            sap.CryptoDictionary = dic;
            System.util.NullValueDictionary<PdfName, int> exclusion = new System.util.NullValueDictionary<PdfName, int>();
            exclusion[PdfName.Contents] = ContentsSize * 2 + 2;
            sap.PreClose(exclusion);

            byte[] hash;
            using (MemoryStream signedBytes = new MemoryStream())
            {
                // the range stream ends with -1 (not 0), so it is read by hand
                Stream range = sap.RangeStream;
                byte[] buffer = new byte[8192];
                for (int n; (n = range.Read(buffer, 0, buffer.Length)) > 0;) signedBytes.Write(buffer, 0, n);
                hash = DigestUtilities.CalculateDigest(hashAlg, signedBytes.ToArray());
            }
            string signature = signHash(Convert.ToBase64String(hash));
            byte[] contents = new byte[ContentsSize];
            if (!string.IsNullOrEmpty(signature))
            {
                byte[] value = new DerOctetString(Convert.FromBase64String(signature)).GetEncoded();
                Array.Copy(value, contents, value.Length);
            }
            PdfDictionary update = new PdfDictionary();
            update.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
            sap.Close(update);
            return string.IsNullOrEmpty(signature) ? null : output.ToArray();
        }

        public static List<string> Names(PdfReader reader)
        {
            return reader.AcroFields.GetSignatureNames().ToList();
        }

        /// <summary>The boxes of the signatures' widgets on a page.</summary>
        public static List<Rectangle> SealBoxes(PdfReader reader, int page)
        {
            List<Rectangle> boxes = new List<Rectangle>();
            foreach (string name in Names(reader))
            {
                float[] pos = reader.AcroFields.GetFieldPositions(name);
                for (int i = 0; pos != null && i + 4 < pos.Length; i += 5)
                {
                    if ((int)pos[i] == page) boxes.Add(new Rectangle(pos[i + 1], pos[i + 2], pos[i + 3], pos[i + 4]));
                }
            }
            return boxes;
        }

        /// <summary>Checks signature number index (in signing order): the hash of its byte range against the value
        /// under its certificate's public key. The stand-in has no list of trusted roots, so the certificate is
        /// checked only for its validity at the signing time.</summary>
        public static PDFSignature Verify(byte[] pdf, int index)
        {
            PdfReader reader = new PdfReader(pdf);
            List<string> names = Names(reader);
            if (index < 0 || index >= names.Count) return new PDFSignature();
            PdfDictionary dic = reader.AcroFields.GetSignatureDictionary(names[index]);
            PdfString m = dic.GetAsString(PdfName.M);
            DateTime signTime = m == null ? DateTime.MinValue : PdfDate.Decode(m.ToString());
            string time = m == null ? "" : signTime.ToString("yyyy-MM-dd HH:mm:ss");
            Dictionary<string, string> info = new Dictionary<string, string>();
            PdfString certString = dic.GetAsString(PdfName.Cert);
            short timestampStatus = TimestampStatus(reader, pdf, names, index);
            if (certString == null) return new PDFSignature(-1, -1, time, info, timestampStatus);
            X509Certificate cert = new X509CertificateParser().ReadCertificate(certString.GetOriginalBytes());
            AsymmetricKeyParameter key = cert.GetPublicKey();
            info["SubjectCN"] = SubjectCN(cert);
            info["SubjectDN"] = cert.SubjectDN.ToString();
            info["IssuerDN"] = cert.IssuerDN.ToString();
            info["SerialNumber"] = cert.SerialNumber.ToString(16);
            info["ValidFrom"] = cert.NotBefore.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
            info["ValidTo"] = cert.NotAfter.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");
            info["CertAlgorithm"] = key is RsaKeyParameters ? "RSA" : "SM2";
            info["CertContent"] = Convert.ToBase64String(cert.GetEncoded());
            short certStatus = (short)(cert.IsValid(signTime.ToUniversalTime()) ? 0 : 1);

            PdfArray range = dic.GetAsArray(PdfName.Byterange);
            int[] r = range.ArrayList.Select(o => ((PdfNumber)o).IntValue).ToArray();
            if (r.Length != 4 || r[0] != 0 || r[2] + r[3] > pdf.Length) return new PDFSignature(2, certStatus, time, info, timestampStatus);
            byte[] signed = new byte[r[1] + r[3]];
            Array.Copy(pdf, r[0], signed, 0, r[1]);
            Array.Copy(pdf, r[2], signed, r[1], r[3]);
            string hashAlg = PdfName.DecodeName(dic.GetAsName(HashAlgKey).ToString());
            byte[] hash = DigestUtilities.CalculateDigest(hashAlg, signed);
            bool valid;
            try
            {
                byte[] value = ((Asn1OctetString)new Asn1InputStream(dic.GetAsString(PdfName.Contents).GetOriginalBytes()).ReadObject()).GetOctets();
                valid = SignsHash(key, hash, value);
            }
            catch (Exception)
            {
                valid = false;
            }
            return new PDFSignature((short)(valid ? 0 : 1), certStatus, time, info, timestampStatus);
        }

        /// <summary>The time stamp over signature number index: the first document time stamp (an RFC 3161 token,
        /// /SubFilter /ETSI.RFC3161) signed after it. -1 when there is none; 0 when the token's message imprint is the
        /// hash of the bytes it covers and its signer's certificate was valid at the stamped time; 1 otherwise.</summary>
        private static short TimestampStatus(PdfReader reader, byte[] pdf, List<string> names, int index)
        {
            for (int i = index + 1; i < names.Count; i++)
            {
                PdfDictionary dic = reader.AcroFields.GetSignatureDictionary(names[i]);
                if (!new PdfName("ETSI.RFC3161").Equals(dic.GetAsName(PdfName.Subfilter))) continue;
                try
                {
                    Org.BouncyCastle.Tsp.TimeStampToken token = new Org.BouncyCastle.Tsp.TimeStampToken(
                        new Org.BouncyCastle.Cms.CmsSignedData(dic.GetAsString(PdfName.Contents).GetOriginalBytes()));
                    int[] r = dic.GetAsArray(PdfName.Byterange).ArrayList.Select(o => ((PdfNumber)o).IntValue).ToArray();
                    byte[] covered = pdf.Skip(r[0]).Take(r[1]).Concat(pdf.Skip(r[2]).Take(r[3])).ToArray();
                    byte[] hash = DigestUtilities.CalculateDigest(token.TimeStampInfo.MessageImprintAlgOid, covered);
                    X509Certificate tsa = token.GetCertificates().EnumerateMatches(token.SignerID).Cast<X509Certificate>().FirstOrDefault();
                    bool valid = hash.SequenceEqual(token.TimeStampInfo.GetMessageImprintDigest()) && tsa != null
                        && tsa.IsValid(token.TimeStampInfo.GenTime);
                    if (valid) token.Validate(tsa);
                    return (short)(valid ? 0 : 1);
                }
                catch (Exception)
                {
                    return 1;
                }
            }
            return -1;
        }

        /// <summary>Whether value is a signature of the hash under key: an RSA value may sign the hash as it is or a
        /// digest of it (the DigestInfo inside tells which digest); an SM2 value signs it with SM3.</summary>
        private static bool SignsHash(AsymmetricKeyParameter key, byte[] hash, byte[] value)
        {
            if (key is RsaKeyParameters)
            {
                Pkcs1Encoding rsa = new Pkcs1Encoding(new RsaEngine());
                rsa.Init(false, key);
                DigestInfo digestInfo = DigestInfo.GetInstance(Asn1Object.FromByteArray(rsa.ProcessBlock(value, 0, value.Length)));
                byte[] digest = digestInfo.GetDigest();
                return digest.SequenceEqual(hash)
                    || digest.SequenceEqual(DigestUtilities.CalculateDigest(digestInfo.AlgorithmID.Algorithm, hash));
            }
            ISigner signer = SignerUtilities.GetSigner("SM3WITHSM2");
            signer.Init(false, key);
            signer.BlockUpdate(hash, 0, hash.Length);
            return signer.VerifySignature(value);
        }

        /// <summary>The file as it was before its last signature's revision, or null when it holds none.</summary>
        public static byte[] WithoutLastSignature(byte[] pdf)
        {
            PdfReader reader = new PdfReader(pdf);
            List<string> names = Names(reader);
            if (names.Count == 0) return null;
            PdfArray range = reader.AcroFields.GetSignatureDictionary(names[names.Count - 1]).GetAsArray(PdfName.Byterange);
            int contentsAt = ((PdfNumber)range[1]).IntValue;
            byte[] eof = System.Text.Encoding.ASCII.GetBytes("%%EOF");
            for (int i = contentsAt - eof.Length; i >= 0; i--)
            {
                int k = 0;
                while (k < eof.Length && pdf[i + k] == eof[k]) k++;
                if (k < eof.Length) continue;
                int end = i + eof.Length;
                if (end < pdf.Length && pdf[end] == '\r') end++;
                if (end < pdf.Length && pdf[end] == '\n') end++;
                return pdf.Take(end).ToArray();
            }
            return null;
        }

        /// <summary>The places where keyword stands, page by page (the corners from the page's lower left).</summary>
        public static List<FindResult> Find(byte[] pdf, string keyword, StringComparison comparison)
        {
            List<FindResult> found = new List<FindResult>();
            using (UglyToad.PdfPig.PdfDocument doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
            {
                foreach (UglyToad.PdfPig.Content.Page page in doc.GetPages())
                {
                    IReadOnlyList<UglyToad.PdfPig.Content.Letter> letters = page.Letters;
                    System.Text.StringBuilder text = new System.Text.StringBuilder();
                    List<int> owner = new List<int>();
                    for (int i = 0; i < letters.Count; i++)
                    {
                        text.Append(letters[i].Value);
                        owner.AddRange(Enumerable.Repeat(i, letters[i].Value.Length));
                    }
                    string all = text.ToString();
                    for (int at = all.IndexOf(keyword, comparison); at >= 0; at = all.IndexOf(keyword, at + keyword.Length, comparison))
                    {
                        var hit = Enumerable.Range(owner[at], owner[at + keyword.Length - 1] - owner[at] + 1).Select(i => letters[i].GlyphRectangle).ToList();
                        double left = page.MediaBox.Bounds.Left, bottom = page.MediaBox.Bounds.Bottom;
                        found.Add(new FindResult
                        {
                            pageNo = page.Number,
                            x0 = (float)(hit.Min(r => r.Left) - left),
                            y0 = (float)(hit.Min(r => r.Bottom) - bottom)
                        });
                    }
                }
            }
            return found;
        }

        private static string SubjectCN(X509Certificate cert)
        {
            return cert.SubjectDN.GetValueList(X509Name.CN).Cast<object>().Select(o => o.ToString()).FirstOrDefault() ?? cert.SubjectDN.ToString();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.util;
using Org.BouncyCastle.Asn1.GM;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using SelveMex.selvemex.bean;
using SelveMex.selvemex.bean.req;
using SelveMex.selvemex.bean.sign.impl;
using SelveMex.selvemex.exception;
using SelveMex.selvemex.utils;
using UglyToad.PdfPig;
using PdfDocument = UglyToad.PdfPig.PdfDocument;

namespace SelveMex.selvemex.api
{
    /// <summary>
    /// The signing API the host calls: keyword positions, sealing a PDF with a signature made
    /// outside (over PDFMergeUtil.degist4PDFSign), checking signatures and seals, logging.
    /// </summary>
    public static class SelveMexApi
    {
        public enum LogLevel
        {
            Debug,
            Info,
            Warn,
            Error
        }

        private static readonly object logLock = new object();

        /// <summary>
        /// Appends one line to log\SelveMex_yyyyMMdd.log under the application folder; a failing
        /// write is ignored.
        /// </summary>
        public static void WriteLog(LogLevel level, string message)
        {
            try
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
                Directory.CreateDirectory(dir);
                lock (logLock)
                {
                    File.AppendAllText(Path.Combine(dir, "SelveMex_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + level + " " + message + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks that signed (Base64) is signCert's (Base64 DER) signature of the text org, with
        /// the algorithm the certificate itself is signed with: SM3withSM2 for SM2 certificates.
        /// </summary>
        public static bool verifySign(string org, string signCert, string signed)
        {
            X509Certificate cert = new X509CertificateParser().ReadCertificate(Convert.FromBase64String(signCert));
            ISigner signer;
            if (cert.GetPublicKey() is ECPublicKeyParameters ec && cert.SigAlgOid == GMObjectIdentifiers.sm2sign_with_sm3.Id)
            {
                signer = new SM2Signer();
                signer.Init(false, ec);
            }
            else
            {
                signer = SignerUtilities.GetSigner(cert.SigAlgName);
                signer.Init(false, cert.GetPublicKey());
            }
            byte[] data = Encoding.UTF8.GetBytes(org);
            signer.BlockUpdate(data, 0, data.Length);
            return signer.VerifySignature(Convert.FromBase64String(signed));
        }

        public static string getKeyWordPositions(string pdfPath, string[] keys)
        {
            return getKeyWordPositions(pdfPath, keys, null);
        }

        /// <summary>The same search with the keys in a list (088 PreSmartSignShowCtl's seal places).</summary>
        public static string getKeyWordPositions(string pdfPath, List<string> keys)
        {
            return getKeyWordPositions(pdfPath, keys.ToArray(), null);
        }

        /// <summary>The same search with the keys in a list (CheckBSManage's sign checks).</summary>
        public static string getKeyWordPositions(string pdfPath, List<string> keys, List<PageRange> pageRanges)
        {
            return getKeyWordPositions(pdfPath, keys.ToArray(), pageRanges);
        }

        /// <summary>
        /// Where each key stands, as JSON {"rectangles":[{"keyword":…,"rects":[{"page","x","y",
        /// "width","height"}]}]}: x and y are the key's lower left corner, width and height the
        /// page's size; only the pages of pageRanges are searched when it is given.
        /// </summary>
        public static string getKeyWordPositions(string pdfPath, string[] keys, List<PageRange> pageRanges)
        {
            var rectangles = new List<object>();
            using (PdfDocument doc = PdfDocument.Open(File.ReadAllBytes(pdfPath)))
            {
                foreach (string key in keys)
                {
                    var rects = new List<object>();
                    for (int page = 1; page <= doc.NumberOfPages; page++)
                    {
                        if (pageRanges != null && !pageRanges.Any(r => r.Contains(page)))
                            continue;
                        foreach (KeyFindUtil.KeyRect r in KeyFindUtil.matchPage(doc, page, key))
                            rects.Add(new { page = r.page, x = r.x, y = r.y, width = r.pageWidth, height = r.pageHeight });
                    }
                    rectangles.Add(new { keyword = key, rects });
                }
            }
            return JsonConvert.SerializeObject(new { rectangles });
        }

        /// <summary>
        /// Seals a PDF: the seal image of each position is drawn on its page (position.x/y is the
        /// image's lower left corner), and signData, signcert and dicExtInfo are kept with the
        /// seals. The original bytes stay as they were (the seals are an appended revision), so
        /// signData, made over them, can be checked later (verifyValidOfPDFSeal). Returns the
        /// sealed file, opened for reading from its start.
        /// </summary>
        public static FileStream pdfSignInfoByPosWithFileStream(string pdfpath, string signData, string signcert,
            List<MultiPageWithUnfxiedPosSignReq.Position> positions, Dictionary<string, object> dicExtInfo)
        {
            byte[] original = File.ReadAllBytes(pdfpath);
            string output = Path.Combine(Path.GetTempPath(), SelveMex.selvemex.service.ItextService.getSignName() + ".pdf");
            PdfReader reader = new PdfReader(original);
            using (FileStream fs = new FileStream(output, FileMode.Create))
            {
                PdfStamper stamper = new PdfStamper(reader, fs, '\0', true);
                foreach (var position in positions)
                {
                    if (position.page < 1 || position.page > reader.NumberOfPages)
                        throw new SelveMexException("签章页码超出范围:" + position.page);
                    if (string.IsNullOrEmpty(position.signimg))
                        continue;
                    iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(Convert.FromBase64String(position.signimg));
                    if (position.imgwidth > 0 && position.imgheight > 0)
                        image.ScaleAbsolute(position.imgwidth, position.imgheight);
                    image.SetAbsolutePosition(position.x, position.y);
                    stamper.GetOverContent(position.page).AddImage(image);
                }
                var record = new Dictionary<string, object>
                {
                    { "SignData", signData },
                    { "SignCert", signcert ?? "" },
                    { "Length", original.Length },
                    { "Positions", positions.Select(p => new { p.page, p.x, p.y, p.imgwidth, p.imgheight }) },
                    { "ExtInfo", dicExtInfo ?? new Dictionary<string, object>() }
                };
                var info = new NullValueDictionary<string, string>();
                info[SealKey + (reader.Info.Keys.Count(k => k.StartsWith(SealKey)) + 1)] = JsonConvert.SerializeObject(record);
                stamper.MoreInfo = info;
                stamper.Close();
            }
            return new FileStream(output, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Each seal is kept as a document-information entry SelveMexSeal1, SelveMexSeal2, … (JSON).
        /// </summary>
        private const string SealKey = "SelveMexSeal";

        /// <summary>
        /// The signatures and seals of a PDF as JSON (a list of SignatureInfo): the signature
        /// fields, then each seal pdfSignInfoByPosWithFileStream added, checked against the SHA-256
        /// or SM3 digest of the bytes it was made over (the digest as Base64 text is what was signed).
        /// </summary>
        public static string verifyValidOfPDFSeal(string pdfpath)
        {
            byte[] file = File.ReadAllBytes(pdfpath);
            PdfReader reader = new PdfReader(file);
            try
            {
                List<SignatureInfo> result = SignUtil.listSignatures(reader);
                var sealKeys = reader.Info.Keys.Where(k => k.StartsWith(SealKey)).OrderBy(k => int.Parse(k.Substring(SealKey.Length))).ToList();
                for (int i = 0; i < sealKeys.Count; i++)
                {
                    JObject seal = JObject.Parse(reader.Info[sealKeys[i]]);
                    string signData = (string)seal["SignData"];
                    string signCert = (string)seal["SignCert"];
                    int length = (int)seal["Length"];
                    var ext = seal["ExtInfo"].ToObject<Dictionary<string, object>>();
                    SignatureInfo info = new SignatureInfo { signid = "seal" + (i + 1) };
                    info.pos = seal["Positions"].ToString(Formatting.None);
                    info.ext["reason"] = ext.ContainsKey("reason") ? Convert.ToString(ext["reason"]) : "";
                    info.ext["region"] = ext.ContainsKey("region") ? Convert.ToString(ext["region"]) : "";
                    byte[] signedPart = file.Take(length).ToArray();
                    try
                    {
                        X509Certificate cert = new X509CertificateParser().ReadCertificate(Convert.FromBase64String(signCert));
                        info.cert = new SignatureInfo.CertInfo
                        {
                            signer = PdfPkcs7.GetSubjectFields(cert).GetField("CN"),
                            issuer = cert.IssuerDN.ToString(),
                            sn = cert.SerialNumber.ToString(16),
                            notbefore = cert.NotBefore.ToString("yyyy-MM-dd HH:mm:ss"),
                            notafter = cert.NotAfter.ToString("yyyy-MM-dd HH:mm:ss"),
                            cert = signCert
                        };
                        string method = cert.SigAlgOid == GMObjectIdentifiers.sm2sign_with_sm3.Id ? "SM3" : "SHA256";
                        info.valid = verifySign(Convert.ToBase64String(PDFMergeUtil.degist4PDFSign(signedPart, method)), signCert, signData);
                    }
                    catch (Exception e)
                    {
                        info.valid = false;
                        info.cert = info.cert ?? new SignatureInfo.CertInfo { signer = "" };
                        WriteLog(LogLevel.Error, "verify seal" + (i + 1) + ": " + e.Message);
                    }
                    result.Add(info);
                }
                return JsonConvert.SerializeObject(result);
            }
            finally
            {
                reader.Close();
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using SelveMex.selvemex.bean.sign.impl;

namespace SelveMex.selvemex.utils
{
    public class SignUtil
    {
        /// <summary>
        /// Certificate chain of the local signing key, used when a request names no user. No
        /// local key is read in this build, so it stays empty.
        /// </summary>
        public static X509Certificate2[] chain = new X509Certificate2[0];

        /// <summary>
        /// Checks every signature field of the PDF and returns the list as JSON (SignatureInfo).
        /// </summary>
        public static string verifyPDF(PdfReader reader)
        {
            return JsonConvert.SerializeObject(listSignatures(reader));
        }

        public static List<SignatureInfo> listSignatures(PdfReader reader)
        {
            List<SignatureInfo> result = new List<SignatureInfo>();
            AcroFields fields = reader.AcroFields;
            foreach (string name in fields.GetSignatureNames())
            {
                SignatureInfo info = new SignatureInfo { signid = name };
                PdfDictionary sig = fields.GetSignatureDictionary(name);
                info.ext["reason"] = sig.GetAsString(PdfName.Reason)?.ToUnicodeString() ?? "";
                info.ext["region"] = sig.GetAsString(PdfName.Location)?.ToUnicodeString() ?? "";
                var where = fields.GetFieldPositions(name);
                if (where != null && where.Length >= 5)
                {
                    info.page = (int)where[0];
                    info.pos = string.Join(",", where[1], where[2], where[3] - where[1], where[4] - where[2]);
                }
                try
                {
                    PdfPkcs7 pkcs7 = fields.VerifySignature(name);
                    info.valid = pkcs7.Verify() && fields.SignatureCoversWholeDocument(name);
                    var cert = pkcs7.SigningCertificate;
                    info.cert = new SignatureInfo.CertInfo
                    {
                        signer = PdfPkcs7.GetSubjectFields(cert).GetField("CN"),
                        issuer = cert.IssuerDN.ToString(),
                        sn = cert.SerialNumber.ToString(16),
                        notbefore = cert.NotBefore.ToString("yyyy-MM-dd HH:mm:ss"),
                        notafter = cert.NotAfter.ToString("yyyy-MM-dd HH:mm:ss"),
                        cert = Convert.ToBase64String(cert.GetEncoded())
                    };
                }
                catch (Exception e)
                {
                    info.valid = false;
                    info.cert = new SignatureInfo.CertInfo { signer = "" };
                    SelveMex.selvemex.api.SelveMexApi.WriteLog(SelveMex.selvemex.api.SelveMexApi.LogLevel.Error, "verify " + name + ": " + e.Message);
                }
                result.Add(info);
            }
            return result;
        }
    }
}

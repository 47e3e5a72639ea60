using System.Security.Cryptography;
using Org.BouncyCastle.Crypto.Digests;
using SelveMex.selvemex.exception;

namespace SelveMex.selvemex.utils
{
    public class PDFMergeUtil
    {
        /// <summary>
        /// Digest of the PDF as it is before sealing, with the method named (SDF: "SM3", "SHA1",
        /// "SHA256", case ignored). The seals pdfSignInfoByPosWithFileStream adds are appended
        /// after these bytes, so the digest stays that of the document's first part.
        /// </summary>
        public static byte[] degist4PDFSign(byte[] pdf, string hashMethod)
        {
            switch ((hashMethod ?? "").ToUpperInvariant())
            {
                case "SM3":
                    SM3Digest sm3 = new SM3Digest();
                    sm3.BlockUpdate(pdf, 0, pdf.Length);
                    byte[] hash = new byte[sm3.GetDigestSize()];
                    sm3.DoFinal(hash, 0);
                    return hash;
                case "SHA1":
                    using (var sha1 = SHA1.Create()) return sha1.ComputeHash(pdf);
                case "SHA256":
                    using (var sha256 = SHA256.Create()) return sha256.ComputeHash(pdf);
                default:
                    throw new SelveMexException("不支持的摘要算法:" + hashMethod);
            }
        }
    }
}

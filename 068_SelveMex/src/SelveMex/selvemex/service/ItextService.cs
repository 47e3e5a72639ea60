/*
 * Opens a PdfReader over a PDF given as bytes, Base64 text or a local path, choosing the source
 * kind from an enum or from a Pdf bean's type string.
 */
using SelveMex.selvemex.utils;
using System;
using iTextSharp.text.pdf;

namespace SelveMex.selvemex.service
{
    public class ItextService
    {
        public static PdfReader analyzeSource(SourceType type,object src)
        {
            PdfReader pdfReader = null;
            switch (type)
            {
                case SourceType.URL:
                    break;
                case SourceType.BYTE:
                    pdfReader = new PdfReader((byte[])src);
                    break;
                case SourceType.BASE64:
                    pdfReader = new PdfReader(SelveMex.selvemex.utils.Base64Util.decode((string)src));
                    break;
                case SourceType.LOCAL:
                    pdfReader = new PdfReader((string)src);
                    break;
                default:
                    throw new Exception("未知类型！");
            }
            return pdfReader;
        }


        public static PdfReader analyzeSource(SelveMex.selvemex.bean.Pdf pdf, byte[] file)
        {
            PdfReader reader = null;
            String type = pdf.type;
            String src = pdf.src;
            // Only the exact lowercase "byte" reads the passed bytes; src is then ignored.
            if (("byte").Equals(type))
            {
                reader = analyzeSource(SourceType.BYTE, file);
            }
            else
            {
                if (src.StartsWith("epfile://"))
                {
                    // 兼容老版本之前
                    reader = analyzeSource(SourceType.LOCAL, src.Replace("epfile://", ""));
                }
                else
                {
                    // The type is upper-cased and parsed, so "base64" selects BASE64; a name
                    // outside the enum makes Enum.Parse throw.
                    reader = analyzeSource((SourceType)Enum.Parse(typeof(SourceType), type.ToUpper()), src);
                }
            }
            return reader;
        }

        public enum SourceType
        {
            URL,
            BASE64,
            BYTE,
            LOCAL
        }

        public static string getSignName() {
            // A fresh GUID per call keeps names distinct, for example "sign_" followed by 36 GUID
            // characters.
            return "sign_" + Guid.NewGuid().ToString();
        }
    }
}

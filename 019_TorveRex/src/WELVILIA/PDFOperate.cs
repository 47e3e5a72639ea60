// WELVILIA.PDFOperate, the PDF helper 019's DJMergeFile calls after merging the bid's
// PDFs (the WELVILIA library is in no part; only this class of it is named). Written from that caller:
// MergeWithWater lays the watermark picture under every page of destFile and, when asked, stamps the
// page numbers; false with ErrorMessage set when the file cannot be processed. Uses the served
// iTextSharp.LGPLv2.Core, as TorveRex.Bizlogic.Common.MergePdfFiles does.
using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace WELVILIA
{
    public class PDFOperate
    {
        private string errorFile = "";

        /// <summary>Why the last call failed ("" when it did not).</summary>
        public string ErrorMessage { get; private set; } = "";

        /// <summary>The file the last call failed on.</summary>
        public string GetErrorFilePath()
        {
            return errorFile;
        }

        /// <summary>
        /// Watermarks destFile in place with the picture jpgPath (centred under each page) and stamps
        /// "n / total" at the foot of each page when showPageNum. The links of the file are kept
        /// (isNeedLink); the title is not drawn.
        /// </summary>
        public bool MergeWithWater(string destFile, bool isNeedLink, bool showPageNum, string title, string jpgPath)
        {
            string source = destFile + ".water";
            try
            {
                File.Copy(destFile, source, true);
                PdfReader reader = new PdfReader(source);
                using (FileStream fs = new FileStream(destFile, FileMode.Create))
                {
                    PdfStamper stamper = new PdfStamper(reader, fs);
                    Image picture = Image.GetInstance(jpgPath);
                    BaseFont font = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, BaseFont.NOT_EMBEDDED);
                    for (int i = 1; i <= reader.NumberOfPages; i++)
                    {
                        Rectangle size = reader.GetPageSizeWithRotation(i);
                        picture.SetAbsolutePosition((size.Width - picture.Width) / 2, (size.Height - picture.Height) / 2);
                        stamper.GetUnderContent(i).AddImage(picture);
                        if (showPageNum)
                        {
                            PdfContentByte over = stamper.GetOverContent(i);
                            over.BeginText();
                            over.SetFontAndSize(font, 9);
                            over.ShowTextAligned(Element.ALIGN_CENTER, i + " / " + reader.NumberOfPages, size.Width / 2, 20, 0);
                            over.EndText();
                        }
                    }
                    stamper.Close();
                }
                reader.Close();
                File.Delete(source);
                ErrorMessage = "";
                return true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                errorFile = destFile;
                if (File.Exists(source))
                {
                    File.Copy(source, destFile, true);
                    File.Delete(source);
                }
                return false;
            }
        }
    }
}

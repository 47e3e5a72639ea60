// Written for TorveRex.Bizlogic: the file-conversion proxy (file → PDF, picture and Word
// compression) the module forms call; each method returns "" on success, else the error text.
// Written from the callers. PDF files are copied and pictures (one or several, separated by ';')
// are laid one per page into a PDF here; Word, Excel and HTML files need the office conversion
// program, which is not in the repository, so for them the error text says so. Word compression
// needs the same program.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace TorveRex.Bizlogic.Common
{
    public class ZtbFileExternalProxy
    {
        static readonly string[] ImageExts = { ".jpg", ".jpeg", ".png", ".bmp", ".gif", ".tif", ".tiff" };

        /// <summary>Error text for a file kind no converter here handles.</summary>
        public const string NoConverter = "未找到文件转换程序，无法将该文件转换为PDF：";

        /// <summary>
        /// Converts sourceFile (or several pictures separated by ';') into pdfFile. The other
        /// arguments are the options of the office conversion program (blank pages, removing the
        /// old file, picture text, tips code, timeout).
        /// </summary>
        public string ConvertFile2PDF(string sourceFile, string pdfFile, bool isKongbai = true, bool delOldFile = true, bool isImg2Text = false, bool showTips = false, string msgCode = "W001", int timeout = 6000, bool isServiceCheck = false, bool keepLinks = false)
        {
            try
            {
                string[] files = (sourceFile ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (files.Length == 0 || files.Any(f => !File.Exists(f)))
                {
                    return "文件不存在：" + sourceFile;
                }
                if (files.Length == 1 && Path.GetExtension(files[0]).Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                {
                    if (!string.Equals(Path.GetFullPath(files[0]), Path.GetFullPath(pdfFile), StringComparison.OrdinalIgnoreCase))
                    {
                        File.Copy(files[0], pdfFile, true);
                    }
                    return "";
                }
                if (files.All(f => ImageExts.Contains(Path.GetExtension(f).ToLowerInvariant())))
                {
                    ImagesToPdf(files, pdfFile);
                    return "";
                }
                return NoConverter + sourceFile;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("文件转换PDF出错：" + sourceFile, ex);
                return ex.Message;
            }
        }

        /// <summary>ConvertFile2PDF without the notice about links in the document.</summary>
        public string ConvertFile2PDFWithoutLinkNotice(string sourceFile, string pdfFile)
        {
            return ConvertFile2PDF(sourceFile, pdfFile);
        }

        static void ImagesToPdf(string[] files, string pdfFile)
        {
            using (FileStream fs = new FileStream(pdfFile, FileMode.Create, FileAccess.Write))
            {
                iTextSharp.text.Document doc = new iTextSharp.text.Document(iTextSharp.text.PageSize.A4, 0, 0, 0, 0);
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                foreach (string f in files)
                {
                    iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(File.ReadAllBytes(f));
                    img.ScaleToFit(doc.PageSize.Width, doc.PageSize.Height);
                    img.Alignment = iTextSharp.text.Element.ALIGN_CENTER;
                    doc.NewPage();
                    doc.Add(img);
                }
                doc.Close();
            }
        }

        /// <summary>
        /// Compresses a picture into outFile as JPEG; size is the wanted quality in percent when it is
        /// a number (else 75). The other arguments are the options of the office program's modes.
        /// </summary>
        public string DoCompressPic(string inFile, string outFile, string mode, string size, string rate, bool keepSize, string ratio, bool delOld)
        {
            try
            {
                long quality;
                if (!long.TryParse((size ?? "").Trim().TrimEnd('%'), out quality) || quality <= 0 || quality > 100)
                {
                    quality = 75;
                }
                ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                using (EncoderParameters ps = new EncoderParameters(1))
                using (Image img = Image.FromFile(inFile))
                {
                    ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                    img.Save(outFile, jpeg, ps);
                }
                return "";
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("图片压缩出错：" + inFile, ex);
                return ex.Message;
            }
        }

        /// <summary>Word compression: done by the office conversion program, which is not in the repository.</summary>
        public string DoCompressWord(string inFile, string outFile, string mode, string size, string quality, bool delOld, string dpi, bool keepSize)
        {
            return NoConverter + inFile;
        }
    }
}

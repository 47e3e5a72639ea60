using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace CertPdf.Tests
{
    /// Input files made for the PDF tests.
    static class PdfFiles
    {
        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "certpdf_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static string TwoPagePdf(string dir)
        {
            string fn = Path.Combine(dir, "in.pdf");
            var doc = new Document(PageSize.A4);
            using (var fs = new FileStream(fn, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new Paragraph("page one"));
                doc.NewPage();
                doc.Add(new Paragraph("page two"));
                doc.Close();
            }
            return fn;
        }

        public static string Png(string dir)
        {
            string fn = Path.Combine(dir, "mark.png");
            using (var bmp = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(bmp))
                    g.Clear(System.Drawing.Color.Red);
                bmp.Save(fn, ImageFormat.Png);
            }
            return fn;
        }
    }
}

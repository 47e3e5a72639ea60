using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using Xunit;

namespace TorveRexPro.Tests
{
    /// <summary>
    /// The PDF tools' work, through the helpers their forms call: frmSeperatePDF splits by a page range
    /// (OperatePDF.SeperatePDF), frmConvertPDF2Pics/frmWatermarkSet stamp a picture watermark
    /// (WatermarkHelper.InsertImageWatermark), frmPDFWatermark takes the pictures out again
    /// (OperatePDF.ProcOne4XObject); PicsConvertForm makes pictures into a PDF (PicConvert).
    /// </summary>
    public class PdfToolTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "PdfTool-" + Guid.NewGuid().ToString("N"));

        public PdfToolTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>A PDF of that many A4 pages, each with a line of text.</summary>
        string MakePdf(string name, int pages)
        {
            string path = Path.Combine(dir, name);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                Document document = new Document(PageSize.A4);
                PdfWriter.GetInstance(document, fs);
                document.Open();
                for (int i = 1; i <= pages; i++)
                {
                    if (i > 1) document.NewPage();
                    document.Add(new Paragraph("page " + i));
                }
                document.Close();
            }
            return path;
        }

        static int Pages(string path)
        {
            PdfReader reader = new PdfReader(path);
            int n = reader.NumberOfPages;
            reader.Close();
            return n;
        }

        /// <summary>The number of picture objects each page uses.</summary>
        static int[] PicturesPerPage(string path)
        {
            PdfReader reader = new PdfReader(path);
            int[] counts = new int[reader.NumberOfPages];
            for (int i = 1; i <= reader.NumberOfPages; i++)
            {
                PdfDictionary resources = (PdfDictionary)PdfReader.GetPdfObject(reader.GetPageN(i).Get(PdfName.Resources));
                PdfDictionary xobjects = resources == null ? null : (PdfDictionary)PdfReader.GetPdfObject(resources.Get(PdfName.Xobject));
                if (xobjects == null) continue;
                foreach (PdfName key in xobjects.Keys)
                {
                    PdfDictionary xobject = (PdfDictionary)PdfReader.GetPdfObject(xobjects.Get(key));
                    if (xobject != null && PdfName.Image.Equals(xobject.GetAsName(PdfName.Subtype))) counts[i - 1]++;
                }
            }
            reader.Close();
            return counts;
        }

        [Fact]
        public void Split_TakesThePageRange_ClippedToTheDocument()
        {
            string pdf = MakePdf("bid.pdf", 3);
            string outDir = Path.Combine(dir, "out");
            Directory.CreateDirectory(outDir);

            OperatePDF.SeperatePDF(pdf, outDir, 2, 5);
            OperatePDF.SeperatePDF(pdf, outDir, 3, 3);

            Assert.Equal(2, Pages(Path.Combine(outDir, "Page2-3bid.pdf")));
            Assert.Equal(1, Pages(Path.Combine(outDir, "Page3bid.pdf")));
            Assert.Equal(3, OperatePDF.GetPDFPages(pdf));
        }

        [Fact]
        public void PicturesToPdf_APagePerPicture_FittedToTheConfiguredSize()
        {
            string[] pictures = { Path.Combine(dir, "wide.png"), Path.Combine(dir, "tall.png") };
            using (Bitmap wide = new Bitmap(400, 200)) wide.Save(pictures[0], ImageFormat.Png);
            using (Bitmap tall = new Bitmap(100, 300)) tall.Save(pictures[1], ImageFormat.Png);
            string pdf = Path.Combine(dir, "pics.pdf");

            new Alvorio.QB.ZLGLPicConvert.PicConvert().ConvertToPDF(pictures, dir, 200, 200, pdf);

            PdfReader reader = new PdfReader(pdf);
            Assert.Equal(2, reader.NumberOfPages);
            Assert.Equal(200f, reader.GetPageSize(1).Width);
            Assert.Equal(100f, reader.GetPageSize(1).Height);
            Assert.Equal(67f, reader.GetPageSize(2).Width);
            Assert.Equal(200f, reader.GetPageSize(2).Height);
            reader.Close();
        }

        [Fact]
        public void PictureWatermark_IsStampedOnEveryPage_AndRemovingPicturesTakesItOut()
        {
            string pdf = MakePdf("bid.pdf", 2);
            string picture = Path.Combine(dir, "mark.png");
            using (Bitmap bitmap = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(System.Drawing.Color.Red);
                bitmap.Save(picture, ImageFormat.Png);
            }
            string marked = Path.Combine(dir, "marked.pdf");
            string cleaned = Path.Combine(dir, "cleaned.pdf");

            WatermarkHelper.InsertImageWatermark(pdf, marked, picture, 45, 0.3f);
            Assert.True(OperatePDF.ProcOne4XObject(marked, cleaned));

            Assert.Equal(new[] { 0, 0 }, PicturesPerPage(pdf));
            Assert.All(PicturesPerPage(marked), n => Assert.True(n > 0));
            Assert.Equal(new[] { 0, 0 }, PicturesPerPage(cleaned));
            Assert.Equal(2, Pages(cleaned));
        }
    }
}

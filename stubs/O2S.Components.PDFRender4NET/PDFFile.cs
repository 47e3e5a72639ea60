// Stand-in for O2S.Components.PDFRender4NET.PDFFile (a PDF renderer). The file is opened and its
// pages counted and sized through PdfPig; GetPageImage gives a blank white page of the page's size
// at the asked resolution, as no renderer is here.
using System;
using System.Drawing;
using UglyToad.PdfPig;

namespace O2S.Components.PDFRender4NET
{
    public class PDFFile : IDisposable
    {
        private PdfDocument document;

        private PDFFile(PdfDocument document)
        {
            this.document = document;
        }

        public static PDFFile Open(string fileName)
        {
            return new PDFFile(PdfDocument.Open(fileName));
        }

        public int PageCount
        {
            get { return document.NumberOfPages; }
        }

        /// <summary>pageIndex is 0-based; dpi is dots per inch (a PDF point is 1/72 inch).</summary>
        public Bitmap GetPageImage(int pageIndex, float dpi)
        {
            var page = document.GetPage(pageIndex + 1);
            int width = Math.Max(1, (int)(page.Width * dpi / 72));
            int height = Math.Max(1, (int)(page.Height * dpi / 72));
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
            }
            return bitmap;
        }

        public void Dispose()
        {
            if (document != null)
            {
                document.Dispose();
                document = null;
            }
        }
    }
}

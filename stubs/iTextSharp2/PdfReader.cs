// Stand-in for iText 5's iTextSharp.text.pdf.PdfReader (here under iTextSharp2): opens the file
// through PdfPig and gives its page count; the parser classes read the pages from it.
using System;
using UglyToad.PdfPig;

namespace iTextSharp2.text.pdf
{
    public class PdfReader : IDisposable
    {
        internal PdfDocument Document { get; private set; }

        public PdfReader(string filename)
        {
            Document = PdfDocument.Open(filename);
        }

        public int NumberOfPages
        {
            get { return Document.NumberOfPages; }
        }

        public void Close()
        {
            Document.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }
}

// Stand-in for iText 5's iTextSharp.text.pdf.parser (not in the served 4.1.6 port): PdfTextExtractor,
// the extraction strategies and the image render callback types. Page text comes from PdfPig, reading the
// bytes of the served PdfReader's file, in content-stream order with line breaks where the lines change, as
// SimpleTextExtractionStrategy gives it.
namespace iTextSharp.text.pdf.parser
{
    // Inside the namespace block, so that Image and PdfDocument are System.Drawing's and PdfPig's, not
    // iTextSharp.text's and iTextSharp.text.pdf's.
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;
    using UglyToad.PdfPig;
    using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

    public interface ITextExtractionStrategy
    {
        string GetResultantText();
    }

    public class SimpleTextExtractionStrategy : ITextExtractionStrategy
    {
        internal string Text = "";

        public virtual string GetResultantText()
        {
            return Text;
        }
    }

    public static class PdfTextExtractor
    {
        /// <summary>Each reader's file, opened by PdfPig once and kept while the reader lives.</summary>
        private static readonly ConditionalWeakTable<PdfReader, PdfDocument> documents =
            new ConditionalWeakTable<PdfReader, PdfDocument>();

        /// <summary>pageNumber is 1-based, as in iText.</summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            PdfDocument document = documents.GetValue(reader, OpenDocument);
            string text = ContentOrderTextExtractor.GetText(document.GetPage(pageNumber));
            SimpleTextExtractionStrategy simple = strategy as SimpleTextExtractionStrategy;
            if (simple != null)
            {
                simple.Text = text;
            }
            return strategy.GetResultantText();
        }

        private static PdfDocument OpenDocument(PdfReader reader)
        {
            RandomAccessFileOrArray file = reader.SafeFile;
            file.ReOpen();
            file.Seek(0);
            byte[] bytes = new byte[file.Length];
            file.ReadFully(bytes);
            return PdfDocument.Open(bytes);
        }
    }

    /// <summary>An image met while a page is parsed: the encoded image bytes (no parse here hands one out).</summary>
    public class ImageRenderInfo
    {
        private readonly byte[] imageBytes;

        public PdfImageObject GetImage()
        {
            return new PdfImageObject(imageBytes);
        }
    }

    public class PdfImageObject
    {
        private readonly byte[] imageBytes;

        public PdfImageObject(byte[] imageBytes)
        {
            this.imageBytes = imageBytes;
        }

        public Image GetDrawingImage()
        {
            return Image.FromStream(new MemoryStream(imageBytes));
        }
    }
}

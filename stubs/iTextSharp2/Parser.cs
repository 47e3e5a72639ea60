// Stand-in for iText 5's iTextSharp.text.pdf.parser (here under iTextSharp2): PdfTextExtractor,
// the extraction strategies and the image render callback types. Page text comes from PdfPig, in
// content-stream order with line breaks where the lines change, as SimpleTextExtractionStrategy gives it.
using System.Drawing;
using System.IO;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;

namespace iTextSharp2.text.pdf.parser
{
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
        /// <summary>pageNumber is 1-based, as in iText.</summary>
        public static string GetTextFromPage(PdfReader reader, int pageNumber, ITextExtractionStrategy strategy)
        {
            string text = ContentOrderTextExtractor.GetText(reader.Document.GetPage(pageNumber));
            SimpleTextExtractionStrategy simple = strategy as SimpleTextExtractionStrategy;
            if (simple != null)
            {
                simple.Text = text;
            }
            return strategy.GetResultantText();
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

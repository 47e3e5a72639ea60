/*
 * Describes one run of text with its position, width, font size and font name; paragraphs keep
 * these in their Fragments list.
 */
namespace Alvorio.Ztb.PdfToMd.Models
{
    public class TextFragment
    {
        public string Text { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Width { get; set; }
        public double FontSize { get; set; }
        public string FontName { get; set; }
    }
}

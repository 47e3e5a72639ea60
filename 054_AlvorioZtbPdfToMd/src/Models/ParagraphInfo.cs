/*
 * Describes one paragraph: whether it is a heading, body text or a list, its text, order, box on
 * the page, font, and the positioned text fragments it holds.
 */
using System.Collections.Generic;

namespace Alvorio.Ztb.PdfToMd.Models
{
    public enum ParagraphType
    {
        Heading,
        Text,
        List
    }

    public class ParagraphInfo
    {
        public string Id { get; set; }
        public ParagraphType Type { get; set; }
        public string Content { get; set; }
        public int Order { get; set; }
        public BoundingBox BoundingBox { get; set; }
        public FontInfo Font { get; set; }
        public List<TextFragment> Fragments { get; set; } = new List<TextFragment>();
    }
}

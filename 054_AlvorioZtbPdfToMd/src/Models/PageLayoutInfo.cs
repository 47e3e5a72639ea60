/*
 * Collects what was found on one page: its number and size, separate lists of paragraphs, tables,
 * images and text boxes, and LayoutElements, which holds those kinds together in one list.
 */
using System.Collections.Generic;

namespace Alvorio.Ztb.PdfToMd.Models
{
    public class PageLayoutInfo
    {
        public int PageNumber { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public List<ParagraphInfo> Paragraphs { get; set; } = new List<ParagraphInfo>();
        public List<TableInfo> Tables { get; set; } = new List<TableInfo>();
        public List<ImageInfo> Images { get; set; } = new List<ImageInfo>();
        public List<TextBoxInfo> TextBoxes { get; set; } = new List<TextBoxInfo>();
        public List<LayoutElement> LayoutElements { get; set; } = new List<LayoutElement>();
    }
}

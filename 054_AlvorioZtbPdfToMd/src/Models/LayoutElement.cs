/*
 * Tags a paragraph, table, image or text box with its kind and a Y position, so mixed page
 * elements can sit in one list; ElementType tells which of the four payload properties applies.
 */
namespace Alvorio.Ztb.PdfToMd.Models
{
    public enum LayoutElementType
    {
        Paragraph,
        Table,
        Image,
        TextBox
    }

    public class LayoutElement
    {
        public LayoutElementType ElementType { get; set; }
        public double Y { get; set; }
        public ParagraphInfo Paragraph { get; set; }
        public TableInfo Table { get; set; }
        public ImageInfo Image { get; set; }
        public TextBoxInfo TextBox { get; set; }
    }
}

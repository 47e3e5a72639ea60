/*
 * Describes a text box: its id, order, text, box on the page, and width and height.
 */
namespace Alvorio.Ztb.PdfToMd.Models
{
    public class TextBoxInfo
    {
        public string Id { get; set; }
        public int Order { get; set; }
        public string Content { get; set; }
        public BoundingBox BoundingBox { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }
}

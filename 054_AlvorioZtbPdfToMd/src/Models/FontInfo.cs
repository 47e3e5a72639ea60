/*
 * Describes a text font by its name, size and bold and italic flags.
 */
namespace Alvorio.Ztb.PdfToMd.Models
{
    public class FontInfo
    {
        public string Name { get; set; }
        public double Size { get; set; }
        public bool IsBold { get; set; }
        public bool IsItalic { get; set; }
    }
}

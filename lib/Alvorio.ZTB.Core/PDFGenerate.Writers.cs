using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.ZTB.Core
{
    // Members of PDFGenerate that the remaining 104 section writers call.
    public partial class PDFGenerate
    {
        /// <summary>Cell alignments (the Element.ALIGN_* values).</summary>
        public const int ALIGN_LEFT = Element.ALIGN_LEFT;
        public const int ALIGN_CENTER = Element.ALIGN_CENTER;

        /// <summary>A one-cell entry with the given alignment (see AddToCell2(text, hAlign, style, rowspan, colspan)).</summary>
        public PdfPCell AddToCell2(string text, int hAlign, string style)
        {
            return AddToCell2(text, hAlign, style, 1, 1);
        }

        /// <summary>The page-number text the table page events print: {0} the page, {1} the pages.</summary>
        public static string PageInfoCurPageFormat = "第{0}页 共{1}页";

        /// <summary>The tenderer (招标人) the cover prints; the driver sets it, blank until then.</summary>
        public static string ConstructionName = "";

        public static string GetConstructionName()
        {
            return ConstructionName;
        }

        public static string GetChineseFont_Hei()
        {
            return "黑体";
        }

        /// <summary>The named font in a System.Drawing style (its Bold/Italic/Underline/Strikeout bits are iText's).</summary>
        public Font SetFont(string fontName, float size, System.Drawing.FontStyle style)
        {
            return SetFont(fontName, size, (int)style);
        }

        /// <summary>The default font (宋体) in the given colour, as the writers that pass a colour set it.</summary>
        public Font SetFont(BaseColor color, float size, int style = Font.NORMAL)
        {
            Font f = SetFont(DefaultFont, size, style);
            f.Color = color;
            return f;
        }
    }
}

using iTextSharp.text;

namespace Alvorio.ZTB.Core
{
    // Members of PDFGenerate that the remaining 104 section writers call.
    public partial class PDFGenerate
    {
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

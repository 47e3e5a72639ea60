namespace ElvaLio
{
    /// <summary>Font names the writers pass to PDFGenerate.SetFont (see PDFGenerate.GetBaseFont).</summary>
    public class FontType
    {
        public const string BODY = "宋体";
        public const string SimSun = "宋体";
        public const string BOLD = "黑体";
        public const string Bold = "黑体";
        public const string HZST = "华文宋体";
        public const string FangSong = "仿宋";
    }
}

namespace PdfReports
{
    /// <summary>The font names under the name these writers use.</summary>
    internal class FontType : ElvaLio.FontType { }
}

namespace GALVEVAN
{
    /// <summary>Font names of these writers (see PDFGenerate.GetBaseFont).</summary>
    internal static class ZBZCS
    {
        public const string song9 = "宋体";
        public const string song9_b = "宋体";
    }
}

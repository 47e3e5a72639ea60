namespace Alvorio.ZTB.Core
{
    /// <summary>The font of the sheets written from Excel data (宋体, see PDFGenerate.GetBaseFont).</summary>
    public static class ExcelPdfParser
    {
        public static string strFont = PDFGenerate.DefaultFont;
    }
}

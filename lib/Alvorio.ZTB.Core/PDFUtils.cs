namespace Alvorio.ZTB.Core
{
    /// <summary>Font names for PDFGenerate.SetFont.</summary>
    public static class PDFUtils
    {
        /// <summary>The Asian Song font built into iText (STSong-Light).</summary>
        public const string STSongFont = "STSong-Light";
    }
}

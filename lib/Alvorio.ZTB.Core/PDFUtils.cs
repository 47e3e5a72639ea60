namespace Alvorio.ZTB.Core
{
    /// <summary>Font names for PDFGenerate.SetFont.</summary>
    public static class PDFUtils
    {
        /// <summary>The Asian Song font built into iText (STSong-Light).</summary>
        public const string STSongFont = "STSong-Light";
    }

    /// <summary>Paragraph alignments for PDFGenerate.CreateParagraph.</summary>
    public static class PDFAlign
    {
        public const int HALIGN_CENTER = iTextSharp.text.Element.ALIGN_CENTER;
    }
}

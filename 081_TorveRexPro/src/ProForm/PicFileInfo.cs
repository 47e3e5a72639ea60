// Own code written for the build: the picture entry of frmConvertPics2PDF and PdfOutSetForm (written from those
// callers, like its siblings MergeFileInfo and WaterFileInfo).
namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// One picture chosen for conversion, and the PDF made from it.
    /// </summary>
    public class PicFileInfo
    {
        public string FileName { get; set; }

        public string FilePath { get; set; }

        /// <summary>
        /// Path of the PDF converted from the picture; null until it is converted.
        /// </summary>
        public string ConverPDFPath { get; set; }
    }
}

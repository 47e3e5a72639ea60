/*
 * Holds the page width and height of a PdfCommon document, with a vertical offset set to 0, row
 * counters and heights, and an automatic wrap flag.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    [System.Reflection.Obfuscation]
    partial class PositionInfo
    {
        public float Height { get; set; }
        public float Width { get; set; }
        public int offsetY { get; set; }
        public int rownum { get; set; }
        public int rowheight { get; set; }
        public int rowcount { get; set; }

        public bool isAutoWarpUp { get; set; }

        public PositionInfo(PdfCommon pdfCommon)
        {
            Width = pdfCommon.document.PageSize.Width;
            Height = pdfCommon.document.PageSize.Height;
            offsetY = 0;
        }
    }
}

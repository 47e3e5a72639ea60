/*
 * Holds page size and layout state for PDF output; the constructor copies width and height from
 * the writer's document page size and sets the vertical offset to zero.
 */
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    using PdfWriting;

    internal partial class PositionInfo
    {
        private float height;

        private float width;

        private int offsetYValue;

        private int rownumValue;

        private int rowheightValue;

        private int rowcountValue;

        private bool isAutoWarpUpValue;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionInfo(PdfReportWriter pdfCommon)
        {
            this.Width = pdfCommon.PdfDocument.PageSize.Width;
            this.Height = pdfCommon.PdfDocument.PageSize.Height;
            this.offsetY = 0;
        }
    }
}

using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    using PdfWriting;

    /// <summary>
    /// Tracks the page size and the vertical placement state while content is written to one page.
    /// </summary>
    internal class PositionInfo
    {
        private float height;

        private float width;

        /// <summary>
        /// Integer, while page sizes are float, so positions built from it are whole units. Starts
        /// at zero, set in the constructor.
        /// </summary>
        private int offsetYValue;

        private int rownumValue;

        private int rowheightValue;

        private int rowcountValue;

        private bool isAutoWarpUpValue;

        public float Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.height = value; }
        }

        public float Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.width; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.width = value; }
        }

        /// <summary>
        /// Lower-case public names are kept as they are, since callers refer to them by these
        /// names.
        /// </summary>
        public int offsetY
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.offsetYValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.offsetYValue = value; }
        }

        public int rownum
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rownumValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rownumValue = value; }
        }

        public int rowheight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rowheightValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rowheightValue = value; }
        }

        public int rowcount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.rowcountValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.rowcountValue = value; }
        }

        public bool isAutoWarpUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.isAutoWarpUpValue; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.isAutoWarpUpValue = value; }
        }

        /// <summary>
        /// Reads the size from the writer's current document page, so a writer whose PdfDocument is
        /// null throws here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PositionInfo(PdfReportWriter pdfCommon)
        {
            // Copies the page size at construction only; a later page-size change in the document
            // is not reflected.
            this.Width = pdfCommon.PdfDocument.PageSize.Width;
            this.Height = pdfCommon.PdfDocument.PageSize.Height;
            // Resets the offset so placement starts at zero on this page. The row fields and the
            // wrap flag keep their defaults of zero and false.
            this.offsetY = 0;
        }
    }
}

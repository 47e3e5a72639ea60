using iTextSharp.text.pdf;

namespace PdfReports
{
    /// <summary>
    /// The wrapped-text helper the renamed writers call as PmbdkMpup7 and PrintLabel (content byte, text, characters per
    /// line, x, y, line step); the piece that declared it is not in the repo. It is PdfReports2's
    /// ReportPdfWriter.WriteWrappedTextLines, which the same pages call in their PdfReports2 form.
    /// </summary>
    partial class ReportPdfWriter
    {
        private static void PmbdkMpup7(PdfContentByte cb, string content, int charlength, float x, float y, int zhs)
        {
            PdfReports2.ReportPdfWriter.WriteWrappedTextLines(cb, content, charlength, x, y, zhs);
        }

        private static void PrintLabel(PdfContentByte cb, string content, int charlength, float x, float y, int zhs)
        {
            PdfReports2.ReportPdfWriter.WriteWrappedTextLines(cb, content, charlength, x, y, zhs);
        }

        private sealed partial class ExcludedCodeMatcher
        {
            /// <summary>The record Matches compares against, as in IncludedCodeMatcher (the piece declaring it is not in the repo).</summary>
            public DataBaseInterFace.Model.QingBiaoData targetRecord;
        }
    }
}

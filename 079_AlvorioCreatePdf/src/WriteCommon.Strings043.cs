namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Hidden strings: the string pool fields under which 043's project-summary writer (PdfReports2/ReportPdfWriter.WriteSummaryChapter2.cs)
    /// reads its DicData keys and texts. The pool is not in the repo; nothing is decoded, each field holds its own name.
    /// </summary>
    public static partial class WriteCommon
    {
        internal static readonly string item002 = "item002";
        internal static readonly string item004 = "item004";
        internal static readonly string item021 = "item021";
        internal static readonly string item024 = "item024";
        internal static readonly string item028 = "item028";
        internal static readonly string item031 = "item031";
        internal static readonly string item042 = "item042";
    }
}

using System;
using Alvorio.CreatePdf;

/// <summary>
/// The string extension forms 043's report writers call (not in the repo; written from their callers):
/// text.StartsWithEx(prefix), a culture-free StartsWith (053's DataImport.StringExtensions has the same form);
/// text.ConvertToFl(), WriteCommon.ConvertToFl's extension form. In the global namespace: the callers sit in
/// several namespaces (Alvorio.CreatePdf, PdfReports2, ReportExport) and import none in common.
/// </summary>
internal static class ReportStringExtensions
{
    public static bool StartsWithEx(this string s, string value)
    {
        return s != null && value != null && s.StartsWith(value, StringComparison.Ordinal);
    }

    public static string ConvertToFl(this string str)
    {
        return WriteCommon.ConvertToFl(str);
    }
}

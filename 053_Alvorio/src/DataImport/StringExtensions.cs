using System;

namespace DataImport
{
    /// <summary>The string helper XmlDataImporter calls (not in the repo): a culture-free StartsWith.</summary>
    internal static class StringExtensions
    {
        public static bool StartsWithEx(this string s, string value)
        {
            return s != null && value != null && s.StartsWith(value, StringComparison.Ordinal);
        }
    }
}

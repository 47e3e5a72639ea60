namespace PdfReports
{
    partial class PdfReportWriter
    {
        private sealed partial class PredicateCache
        {
            /// <summary>
            /// The one instance whose predicate methods the writers pass to Where/First (PredicateCache.Instance.IsX);
            /// the piece that declared it is not in the repo.
            /// </summary>
            internal static readonly PredicateCache Instance = new PredicateCache();
        }
    }
}

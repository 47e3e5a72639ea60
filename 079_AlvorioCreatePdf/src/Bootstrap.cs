namespace Core
{
    /// <summary>
    /// The start-up hook 043's obfuscated classes (DelegateBinding.DelegateBinder, PdfReports.PdfReportWriter) call
    /// from their constructors before anything else (not in the repo). It readies the obfuscator's run-time helpers
    /// (string table, delegate tokens); those are not in the repo and nothing is decoded here, so it does nothing.
    /// </summary>
    internal static class Bootstrap
    {
        public static void Initialize()
        {
        }
    }
}

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// Button captions of the message box (missing own string resource: each returns its key as text).
    /// </summary>
    internal static class UIStrings
    {
        internal const string MS_Confirm = nameof(MS_Confirm);
        internal const string MS_Cancel = nameof(MS_Cancel);
        internal const string M_YES = nameof(M_YES);
        internal const string M_NO = nameof(M_NO);
    }
}

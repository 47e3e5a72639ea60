namespace AlvorioWinLib.Common
{
    /// <summary>
    /// Button captions of the message box (missing own string resource; written from the names).
    /// </summary>
    internal static class UIStrings
    {
        internal const string MS_Confirm = "确定";
        internal const string MS_Cancel = "取消";
        internal const string M_YES = "是";
        internal const string M_NO = "否";
    }
}

namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// Shared texts of the drop-downs. CHOOSE is the placeholder put at index 0 of a list (081's
    /// CtrChooseFileNew project types), so SelectedIndex 0 means nothing is chosen (text chosen).
    /// </summary>
    public static class CommonStr
    {
        public const string CHOOSE = "请选择";
    }
}

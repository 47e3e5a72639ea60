// Own code written for the build: the application's operating mode, which views read to pick their province's
// titles and columns (065 RcjHzView_Hun). Nothing in the code sets it.
namespace Alvorio.WPF.Common
{
    /// <summary>Operating modes; values chosen, each distinct.</summary>
    public enum EnumOpmode
    {
        standard = 0,
        hun = 1
    }

    public static class AppStateInfo
    {
        public static EnumOpmode OpmodeType { get; set; }
    }
}

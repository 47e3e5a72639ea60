namespace KSvgTydSsEcH4xBY51
{
    /// <summary>
    /// The hidden-strings table the controls read their texts from. Its strings are not in the
    /// repository and are not decoded: each lookup returns its key as text.
    /// </summary>
    internal static class RuQ2t5OKh2xBFPck3x
    {
        internal static string SM4uxkpcme(int id)
        {
            return id.ToString();
        }
    }
}

namespace zloptPT3E1ZQIvUcYA
{
    /// <summary>
    /// Start-up hook the controls' constructors call first; there is nothing to prepare here.
    /// </summary>
    internal static class f0MY0Vse9wKYPkDriQ
    {
        internal static void UM4qyAgzOuyI3()
        {
        }
    }
}

namespace TalreNex.XDUI.Resources
{
    /// <summary>
    /// Text resources whose names are hidden; the texts are not in the repository, so each returns
    /// its name.
    /// </summary>
    public static class XDResource
    {
        public static string FrmContainer_SignBottomBar_f0De0l87Ev2n6RMF8E { get { return "FrmContainer_SignBottomBar_f0De0l87Ev2n6RMF8E"; } }
        public static string FrmContainer_SignBottomBar_Pn4v8rIGSZLWFQn3Rl { get { return "FrmContainer_SignBottomBar_Pn4v8rIGSZLWFQn3Rl"; } }
    }
}

// The region names and template codes 031's BiaoShuInfoConfirm (BiaoShuInfoConfirm.BillTable.cs) compares the
// project with (namespace TorveRex.UI.DQAJDZ, which its using line names). The callers compare
// TBContext.DQInfo with a region's name, and UseZBTempCode with a template code.
namespace TorveRex.UI.DQAJDZ
{
    /// <summary>Regions by name (only the names are read; the values are chosen).</summary>
    public enum DQInfo
    {
        DQAnJi,
        DQAnJiNew,
        DQCangNan,
        DQRuiAn,
    }

    /// <summary>Template codes of the 安吉 standard tenders (chosen: each code is its constant's name).</summary>
    public static class ProjectPathHandle
    {
        public const string AJBZJTFB = "AJBZJTFB";
        public const string AJBZSLFB = "AJBZSLFB";
        public const string AJBZXEFB = "AJBZXEFB";
    }
}

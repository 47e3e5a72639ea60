// Written for TorveRex.Bizlogic: the project file types KuaiTouHelper looks files up by (the
// FileType, or for ECONZB the FileCatalog, of TBFiles). The values are chosen (no part gives them):
// they differ from each other and from the types the parts use ("0", "99", "333").
namespace TorveRex.Bizlogic.EntityPro
{
    public class TBProjectInfo
    {
        public static class fileType
        {
            /// <summary>The tender's electronic bill (EWB) file.</summary>
            public const string EWBPath = "EWB";
            /// <summary>The economic part of the tender (经济标招标文件).</summary>
            public const string ECONZB = "ECONZB";
        }
    }
}

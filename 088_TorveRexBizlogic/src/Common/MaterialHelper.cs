// Written for TorveRex.Bizlogic: the names of the member-material table NetZiLiao that 061's
// SelectZiLiaoInfo orders and matches by (NetZiLiao's code column is CLBM, its name CLMC, as the other queries read them).
namespace TorveRex.Bizlogic
{
    public static class MaterialHelper
    {
        /// <summary>The material code column of NetZiLiao.</summary>
        public const string MaterialNumberColumn = "CLBM";
    }
}

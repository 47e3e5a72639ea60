// Own code written for the build: the cloud archive's auto-pricing (自动组价存档) check that a province
// plug-in overrides (065's AutoZj_CunDang_Hun, which accepts every pricing method).
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View.Cloud
{
    public class AutoZj_CunDang
    {
        /// <summary>
        /// Whether a project of this pricing method can be archived for auto-pricing: the archive prices bill
        /// items, so the bill methods (清单计价) are accepted and quota pricing (定额计价) is not.
        /// </summary>
        public virtual bool IsJjff(EnumJJFF jjff)
        {
            return jjff != EnumJJFF.定额计价 && jjff != EnumJJFF.SD17定额计价;
        }
    }
}

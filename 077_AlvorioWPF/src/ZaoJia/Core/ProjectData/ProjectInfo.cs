// Own code written for the build: the project's current quota data that 089's pricing-procedure helper reads
// (the fee groups selected for its procedure); no part holds it. Written from that caller.
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public static class ProjectInfo
    {
        public static QuotaInfo CurrQuota { get; set; } = new QuotaInfo();
    }

    /// <summary>The quota the project is priced on.</summary>
    public class QuotaInfo
    {
        /// <summary>The pricing procedure's fee groups selected for the project.</summary>
        public List<ZaoJia_Flz_Jjcx> SelectedJjFlz { get; set; } = new List<ZaoJia_Flz_Jjcx>();
    }
}

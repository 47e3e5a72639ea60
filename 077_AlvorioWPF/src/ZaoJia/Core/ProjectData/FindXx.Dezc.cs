// Own code written for the build: the quota material a find request carries, as 086's settlement sheet
// (YssViewModel_Jssh) reads it; no part holds it.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    public partial class FindXx
    {
        /// <summary>The quota material the user picked in the find window; null when the request carries none.</summary>
        public ZaoJia_GC_Dezc Dezc;
    }
}

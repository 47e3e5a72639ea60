// Own code written for the build: the unit-summary service that 044's multi-unit part summary
// (PartSumGzhzMultiViewModel) asks for the summary rows (单位工程汇总) of the open projects.
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel
{
    public class DwzbService
    {
        private static readonly DwzbService instance = new DwzbService();

        public static DwzbService GetInstance()
        {
            return instance;
        }

        /// <summary>The unit-summary rows of every unit project of the open projects, project by project.</summary>
        public List<ZaoJia_GC_Dwhz> GetDwhzList()
        {
            return GlobalZaoJia.AllGcs
                .Where(gc => gc.dwgc_data != null && gc.dwgc_data.gGchz != null && gc.dwgc_data.gGchz.gDicDwhz != null)
                .SelectMany(gc => gc.dwgc_data.gGchz.gDicDwhz.OfType<ZaoJia_GC_Dwhz>())
                .ToList();
        }
    }
}

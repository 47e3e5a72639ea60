// Own code written for the build: the data services 046's Csfy07YlViewModel reads and writes the open unit
// project's fee rows through (ServiceFactory.DdlServices.GetZhys, ZhysServices.GetByID/Update) and the template
// refresh it calls after a replacement (TemplateUtils.UpdRemovedUnitName); no part holds them. The rows are the
// open project's (ProjectData.ZaoJia_GC_Zhys); a unit project's rows are those carrying its two keys (the
// property's dzqxxf / dwgcqx as the row's dzxf / dwgcqx: chosen, the callers pass them in that order).
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Common.Service
{
    public static class ServiceFactory
    {
        public static DdlService DdlServices { get; } = new DdlService();
        public static ZhysService ZhysServices { get; } = new ZhysService();

        internal static IEnumerable<ZaoJia_GC_Zhys> UnitRows(string dzqxxf, string dwgcqx)
        {
            return ProjectData.ZaoJia_GC_Zhys.Where(z => z != null && z.dzxf == dzqxxf && z.dwgcqx == dwgcqx);
        }
    }

    public class DdlService
    {
        /// <summary>The fee rows of one unit project.</summary>
        public List<ZaoJia_GC_Zhys> GetZhys(string dzqxxf, string dwgcqx)
        {
            return ServiceFactory.UnitRows(dzqxxf, dwgcqx).ToList();
        }
    }

    public class ZhysService
    {
        /// <summary>The unit project's fee row with that item code, or null.</summary>
        public ZaoJia_GC_Zhys GetByID(string dzqxxf, string dwgcqx, string dzm)
        {
            return ServiceFactory.UnitRows(dzqxxf, dwgcqx).FirstOrDefault(z => z.dzm == dzm);
        }

        /// <summary>Stores the row in place of the project's row with the same keys; a row not stored is left out.</summary>
        public void Update(ZaoJia_GC_Zhys info)
        {
            var rows = ProjectData.ZaoJia_GC_Zhys;
            int i = rows.FindIndex(z => z != null && z.dzxf == info.dzxf && z.dwgcqx == info.dwgcqx && z.dzm == info.dzm);
            if (i >= 0)
                rows[i] = info;
        }
    }

    public static class TemplateUtils
    {
        /// <summary>
        /// After a data replacement: the unit project's rows that still name the replaced price code (debm) take the
        /// code the replacement wrote (the last of updated).
        /// </summary>
        public static void UpdRemovedUnitName(string dzxf, string dwgcqx, List<string> updated, string debm)
        {
            if (updated == null || updated.Count == 0)
                return;
            string code = updated[updated.Count - 1];
            foreach (var z in ServiceFactory.UnitRows(dzxf, dwgcqx))
                if (z.debm == debm)
                    z.debm = code;
        }
    }
}

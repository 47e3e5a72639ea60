// Own code written for the build: the quotation data layer the search dialog (044 SearchViewModel) asks for the
// units it offers; no part holds it. The units are the user's common units (用户设置 常用单位列表).
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public class BaoJiaDal
    {
        public List<UnitRow> GetUnits_List()
        {
            var set = GlobalZaoJia.gSet;
            var units = set != null && set.UserEvdebex != null ? set.UserEvdebex.CommonUnitList : null;
            return units == null ? new List<UnitRow>() : units.Select(u => new UnitRow { UnitName = u.Name }).ToList();
        }

        public class UnitRow
        {
            public string UnitName { get; set; }
        }
    }
}

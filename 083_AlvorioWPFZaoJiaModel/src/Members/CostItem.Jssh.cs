// Own code written for the build: what 086's settlement sheet (YssViewModel_Jssh) reads of a budget row, of a quota
// material and of a unit project, and the sheet's sort of rows by their number; no part holds them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem
    {
        /// <summary>The row's kind (清单类别): 1 and 7 are numbered bill rows, a 4 row takes the number of the 5 row it is linked to.</summary>
        public int Qdlb { get; set; }
        /// <summary>The row's feature text (特征信息); a kind-5 row holds here the ID of the kind-4 row it is linked to.</summary>
        public string Tzxx { get; set; }
        /// <summary>The row's numeric id.</summary>
        public int ID { get; set; }
    }

    public partial class ZaoJia_GC_Dezc
    {
        /// <summary>The material's first shown value (its kind), which names the query run on it.</summary>
        public string Show0 { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The unit project's name: its Mc.</summary>
        public string Name { get { return Mc; } set { Mc = value; } }
    }

    /// <summary>The order of a sheet's rows by their number (序号).</summary>
    public static class DevideTreeysRelation
    {
        /// <summary>Puts items, in the places they hold among all the sheet's rows, in the order of their numbers
        /// (a number that reads as one goes by its value, before any that does not); returns them in that order.</summary>
        public static List<CostItem> GetLstItemsByXh(ObservableCollection<CostItem> all, Dwgc_Data db, List<CostItem> items, XmProject_Data xmsDb, string gcName)
        {
            List<int> places = items.Select(o => all.IndexOf(o)).Where(i => i >= 0).OrderBy(i => i).ToList();
            List<CostItem> sorted = items.Where(o => all.Contains(o)).OrderBy(o => o, Comparer<CostItem>.Create(CompareXh)).ToList();
            List<CostItem> order = all.ToList();
            for (int i = 0; i < places.Count; i++)
                order[places[i]] = sorted[i];
            for (int k = 0; k < order.Count; k++)
            {
                int from = all.IndexOf(order[k]);
                if (from != k)
                    all.Move(from, k);
            }
            return sorted;
        }

        private static int CompareXh(CostItem a, CostItem b)
        {
            decimal x, y;
            bool nx = decimal.TryParse(a.Xh, out x), ny = decimal.TryParse(b.Xh, out y);
            if (nx && ny)
                return x.CompareTo(y);
            if (nx != ny)
                return nx ? -1 : 1;
            return string.CompareOrdinal(a.Xh, b.Xh);
        }
    }
}

// Own code written for the build: the members that 044's ReQzdyViewModel (the quota-list definition recovery:
// 一键清空/一键添加) reads on the rows of a project, from that view model's own uses.
// A definition row (ZaoJia_GC_ReQzdy) carries Flag (1 work items, 2 labour/material/machine items), its label Bh
// and PJ, the packed block numbers (Helper.GetMemolistFromPJ). Work items (ActionRecord) are numbered by the pair
// (De1, De2); resource rows (CostLineItem) point at their work item by CpZbID = De1 * 10000 + De2, or by (Deh, Dh).
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_ReQzdy
    {
        /// <summary>1: work items; 2: labour, material and machine items; null or 0: old data.</summary>
        public int? Flag { get; set; }
        public string Bh { get; set; }
        /// <summary>The block numbers, as text (read by Helper.GetMemolistFromPJ).</summary>
        public string PJ { get; set; }
    }

    public partial class XmProject_Data
    {
        /// <summary>The project's work items (定额/措施 rows).</summary>
        public List<ActionRecord> GC_Dezc { get; set; } = new List<ActionRecord>();
        /// <summary>The project's labour/material/machine summary rows.</summary>
        public List<CostLineItem> GC_RcjHz { get; set; } = new List<CostLineItem>();
    }

    public partial class ActionRecord
    {
        /// <summary>null: not defined; 0: restored; 1: defined; 3: with NewFlag "Y", a new-style item.</summary>
        public int? Flag { get; set; }
        public string NewFlag { get; set; }
        public int De1 { get; set; }
        public int De2 { get; set; }
        public int? LbID { get; set; }
        public int Sdxh { get; set; }
        public int ParentID { get; set; }
    }

    public partial class CostLineItem
    {
        public int UnitType { get; set; }
        public int? Flag { get; set; }
        public int? CjID { get; set; }
        public int NoType { get; set; }
        /// <summary>The work item the row belongs to: De1 * 10000 + De2.</summary>
        public int CpZbID { get; set; }
        public int Deh { get; set; }
        public int Dh { get; set; }
        public int Sdxh { get; set; }
        public int ParentID { get; set; }
        public int? SortSuperior { get; set; }
        public string Cj2Mc { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The model of the unit (ModelEnum).</summary>
        public int ValueModel { get; set; }
        /// <summary>The kind of project, the Flag its template rows carry.</summary>
        public ModelEnum GclxType { get; set; }
    }

    /// <summary>Kinds of summary rows. Values chosen.</summary>
    public enum DwBasicEnum { rcj = 1 }

    /// <summary>Models of a unit. Values chosen.</summary>
    public enum ModelEnum { ys = 1 }

    public static class Data_Property
    {
        /// <summary>The NewFlag that marks an item of the budget model (chosen, as ReQzdyViewModel's "Y").</summary>
        public const string YSModelFlag = "Y";
    }

    public static class Helper
    {
        /// <summary>The block numbers held in a PJ text, separated by commas (chosen); empty when there are none.</summary>
        public static List<int> GetMemolistFromPJ(string pj)
        {
            List<int> list = new List<int>();
            if (string.IsNullOrEmpty(pj))
                return list;
            foreach (string s in pj.Split(','))
            {
                int v;
                if (int.TryParse(s.Trim(), out v))
                    list.Add(v);
            }
            return list;
        }
    }

    public static class CQSRCJAndQDJH
    {
        /// <summary>The (item, type) pairs of the quota lists defined for the link to the quantity program.</summary>
        public static List<System.Tuple<int, int>> QDJHIDS { get; } = new List<System.Tuple<int, int>>();
    }
}

// Own code written for the build: the members of the bill rows that 065's import step DataToGc_Hun.LoadExcelQd_Hun
// reads and resets; no part holds them. Only the members it uses.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class Dwgc_Data
    {
        /// <summary>The unit work's pricing-procedure data (its JjcxInfo), where its lists stand.</summary>
        public Data_Jjcx CurrProject { get { return JjcxInfo; } }
    }

    public partial class Data_Jjcx
    {
        /// <summary>The pricing-procedure lists (gJjcxList); empty when none is loaded.</summary>
        public IEnumerable<ZaoJia_GC_JjcxList> ListJjcx { get { return (IEnumerable<ZaoJia_GC_JjcxList>)gJjcxList ?? Enumerable.Empty<ZaoJia_GC_JjcxList>(); } }
    }

    public partial class ZaoJia_GC_JjcxList
    {
        /// <summary>The section number (分部编号); 0 for a list at the top.</summary>
        public int FENBUBH { get; set; }
        /// <summary>The bill rows of the list's feature sheet (特征单).</summary>
        public List<CostItem3> TzZhys { get; set; }
        /// <summary>The bill grid that shows this list, set by its view; a dynamic because the grid's class stands
        /// in the province part, which the model cannot name.</summary>
        public dynamic FgQD { get; set; }
    }

    public partial class CostItem3
    {
        public Guid ID { get; set; }
        /// <summary>The row's pricing procedure; null for a row imported without one.</summary>
        public ZaoJia_GC_JjcxList JjcxList { get; set; }
        /// <summary>The bill's resource rows (清单人材机).</summary>
        public List<ResourceListItem> ListQdRcj { get; set; } = new List<ResourceListItem>();
        /// <summary>The per-item resource rows (人材机分离).</summary>
        public List<ZaoJia_GC_PerRCJ> ListPerRcj { get; set; } = new List<ZaoJia_GC_PerRCJ>();
        /// <summary>The main-material rows (主材费) and the other-material rows (其他材料费) under this row.</summary>
        public List<CostItem3> ZcfList { get; set; } = new List<CostItem3>();
        public List<CostItem3> ZlfList { get; set; } = new List<CostItem3>();
        /// <summary>The bill item's serial code (工程量清单流水号).</summary>
        public string f_gclxlsh { get; set; }
        public string ProjectName { get; set; }

        /// <summary>Checks the imported rows against this one (查综合已有数据); nothing shows what it changes, so it
        /// leaves the list as it is.</summary>
        public void ChaZhgyData(ref List<dynamic> rows, bool clear)
        {
        }
    }

    public partial class ResourceListItem
    {
        public Guid ID { get; set; }
        public decimal Ywzy { get; set; }
        public decimal Ywzy3 { get; set; }
        public decimal Je1 { get; set; }
        public decimal Gcl { get; set; }
        public string Je { get; set; }
        public string Jstjsm { get; set; }
        public string Sl { get; set; }
        /// <summary>The bill row holding this resource row.</summary>
        public CostItem3 parent { get; set; }
        /// <summary>The labour shares: professional labour (专业人工费) and material-handling labour (材料人工费).</summary>
        public decimal Zyrgf { get; set; }
        public decimal Cllrgf { get; set; }
    }

    public partial class ZaoJia_GC_PerRCJ
    {
        public Guid ID { get; set; }
        public CostItem3 parent { get; set; }
        public string f_gclxlsh { get; set; }
        public decimal Ywzy { get; set; }
        public string Jsgz { get; set; }
        /// <summary>The labour quota (人工定额) and the material-handling labour (人材料工费), as text.</summary>
        public string Rcjquota { get; set; }
        public string Rjcllgrgf { get; set; }
    }
}

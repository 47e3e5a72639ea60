// Own code written for the build: the columns of the project's labour/material/machine summary table
// (ZaoJia_GC_RcjHz) that 089's price-lock window (LockRcjView) reads, groups and writes back (no part holds them).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_RcjHz
    {
        /// <summary>The unit project (its EntityId) the row belongs to.</summary>
        public string ProjectID { get; set; }
        /// <summary>"0" for a plain row; anything else marks a composite (组合分析) row.</summary>
        public string Iszhfx { get; set; }
        public string Islock_RcjType { get; set; }
        public bool Islock_DJ { get; set; }
        public bool Islock_HL { get; set; }
        public bool Islock_RcjPrice { get; set; }
        public string LockFieldName { get; set; }
        public string LockFieldNameDJ { get; set; }
        public string LockFieldNameHL { get; set; }
        public int RcjXH { get; set; }
        public string ConstructLevel { get; set; }
        public string ZiYaunLX { get; set; }
        public string RID { get; set; }
        public string GuiGe { get; set; }
        public string RcjName { get; set; }
        public string RcjUnit { get; set; }
        public decimal DingE { get; set; }
        public decimal ZhYS { get; set; }
        public string RcjType { get; set; }
        public decimal ZanDingPrice { get; set; }
        public decimal MarketPrice { get; set; }
        public string ZLJType { get; set; }
        public string ZLJExpress { get; set; }
        public decimal ZLJSL { get; set; }
        public decimal MarketPriceHJ { get; set; }
        public decimal YSJHJ { get; set; }
        public decimal RefPrice { get; set; }
        public string Export { get; set; }
        public string YNValue { get; set; }
        public string CYValue { get; set; }
        public string RefCALC { get; set; }
        public string Calc_Option { get; set; }
        public string ConstructLevelLook { get; set; }
        public string DetailType { get; set; }
        public string CalcFeild { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The unit project's id as the project database keys its rows (ProjectID): its GcGuid.</summary>
        public string EntityId { get { return GcGuid; } set { GcGuid = value; } }
    }
}

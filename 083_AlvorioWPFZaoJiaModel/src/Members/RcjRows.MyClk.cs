// Own code written for the build: what 044's "add to my materials" view model (AddToMyClkViewModel) reads of a
// material summary line (CostLineItem) and writes into a library material line (ZaoJia_De_RcjMx). Where the line
// already holds the value under another name (名称 Mc, 编号 Bh, 单位 Dw, 备注 Bz, the project's GcGuid), the new name
// reads and writes that member.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostLineItem
    {
        public string DwName { get { return Dw; } set { Dw = value; } }
        public string ReName { get { return Mc; } set { Mc = value; } }
        public string RcjCode { get { return Bh; } set { Bh = value; } }
        public string Remark { get { return Bz; } set { Bz = value; } }
        /// <summary>The line's price (单价).</summary>
        public decimal Price { get; set; }
        /// <summary>The line's quantity (含量).</summary>
        public decimal AddValue { get; set; }
        /// <summary>The line's kind flag (人材机标志).</summary>
        public string RcjFlag { get; set; }
        public string RcjGuid { get; set; }
        /// <summary>The line's type (人材机类别).</summary>
        public string ReType { get; set; }
    }

    public partial class ZaoJia_De_RcjMx
    {
        public decimal AddValue { get; set; }
        public string DwName { get; set; }
        /// <summary>The factor from the line's unit to the base unit.</summary>
        public decimal DwToBase { get; set; }
        public string Gg { get; set; }
        public decimal Price { get; set; }
        /// <summary>The project the line was added from.</summary>
        public string PropertyGuid { get; set; }
        public string RcjCode { get; set; }
        /// <summary>The line's cost (quantity × price).</summary>
        public decimal RcjCost { get; set; }
        public string RcjFlag { get; set; }
        public string RcjGuid { get; set; }
        public string RcjName { get; set; }
        public string RcjType { get; set; }
        public string Remark { get; set; }
    }

    public partial class ZaoJia_Property
    {
        public string PropertyGuid { get { return GcGuid; } set { GcGuid = value; } }
    }

    public partial class Clk_RcjHz
    {
        /// <summary>The id that tells the mix lines (配比) apart.</summary>
        public string UniqueGuid { get; set; }
    }
}

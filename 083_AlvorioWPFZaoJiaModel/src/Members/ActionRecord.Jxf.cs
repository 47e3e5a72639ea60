// Own code written for the build: what 044's machinery-fee statistics (JxfTJViewModel) reads of a quota line
// (ActionRecord) and writes into a summary line (CostLineItem): the line's resource and kind, its material and
// equipment prices and counts, and which counts apply.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ActionRecord
    {
        /// <summary>The resource the line is priced on.</summary>
        public string Cjz { get; set; }
        public string Spfbcjz { get; set; }
        /// <summary>The line's kind (材料, 设备 …).</summary>
        public string Bz { get; set; }
        /// <summary>The material and the equipment price of the line.</summary>
        public decimal JxjCldj { get; set; }
        public decimal JxjSbdj { get; set; }
        /// <summary>How each price kind of the line is counted.</summary>
        public EnumRcjEqual yijiagecailiao { get; set; }
        public EnumRcjEqual erjiaogecailiao { get; set; }
        public EnumRcjEqual sanjiaogecailiao { get; set; }
        public EnumRcjEqual erjiaogeshebei { get; set; }
        /// <summary>Which counts apply: the standard's (IsCailiao/IsShebei) and the ones filled in (…F).</summary>
        public bool IsCailiao { get; set; }
        public bool IsCailiaoF { get; set; }
        public bool IsShebei { get; set; }
        public bool IsShebeiF { get; set; }
        public decimal gc_ShebeiNum { get; set; }
        public decimal gc_ShebeiFNum { get; set; }
        public decimal gc_CailiaoNum { get; set; }
        public decimal gc_CailiaoFNum { get; set; }
        /// <summary>The standard's equipment and material subtotals and fees.</summary>
        public decimal bzsbxj { get; set; }
        public decimal bzsbf { get; set; }
        public decimal bzclxj { get; set; }
        public decimal bzclf { get; set; }
    }

    public partial class CostLineItem
    {
        /// <summary>The resource of a statistics line, its kind, its quantity (小计) and its amount (合计).</summary>
        public string RCJ { get; set; }
        public string RCJlxName { get; set; }
        public decimal RCJxiaoji { get; set; }
        public decimal RCJheji { get; set; }
    }
}

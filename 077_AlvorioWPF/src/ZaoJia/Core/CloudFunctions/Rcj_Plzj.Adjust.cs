// Own code written for the build: the members of a batch price adjustment row that its first step
// (089 Rcjhz/PlZj/AdjustPrice_PlZj) reads and writes; no part holds them. Written from that caller: the
// types follow its arithmetic (prices, quantities and totals are decimals, ids and flags ints).
namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    public partial class Rcj_Plzj
    {
        /// <summary>The row's id: 0 for the bill item itself, negative for the summary rows (-3, -4).</summary>
        public int Id { get; set; }
        /// <summary>The id of the quota (定额) the row belongs to.</summary>
        public int DecompId { get; set; }
        public int GclId { get; set; }
        /// <summary>The id of the row it is linked to (a main material's own material row).</summary>
        public int YunsFlag { get; set; }
        public int SourceFeeId { get; set; }
        public string SourceGSID { get; set; }
        /// <summary>The fee kind (人工费, 材料费, 主材费, 管理费, 利润, 总价 …).</summary>
        public string ResourceTypeContent { get; set; }
        public string ResourceTypeCode { get; set; }
        /// <summary>The cost item the row counts to (利润, 安全文明施工措施费 …).</summary>
        public string Zjlx { get; set; }
        /// <summary>The price state (定额定价, 定额市价, 市场信息价, 市价).</summary>
        public string FeeState { get; set; }
        public string CalSjy { get; set; }
        /// <summary>"1" for a management-fee row that counts to the management fee.</summary>
        public string IsJqGljg { get; set; }
        public string UpdateAFter { get; set; }
        public string LinkType { get; set; }
        public string ChildNature { get; set; }
        public bool IsNationDetailZzsbqx { get; set; }
        public int IsCanKezhe { get; set; }
        public int IsDjgf { get; set; }
        public int From281 { get; set; }
        public int CanRevised { get; set; }
        public int Flag { get; set; }
        /// <summary>The fixed (定价) and the market (市价) price.</summary>
        public decimal Dj { get; set; }
        public decimal Sj { get; set; }
        public decimal Cll { get; set; }
        /// <summary>The depreciation: market less fixed price.</summary>
        public decimal Setsbf { get; set; }
        /// <summary>The quota's work content quantity (定额工作内容含量).</summary>
        public decimal AdjustAllia { get; set; }
        /// <summary>The enterprise work content quantity (企业工作内容含量).</summary>
        public decimal Source_Content_Gclgcl { get; set; }
        public decimal Source_Content_Qdgchl { get; set; }
        public decimal Private_Gcl { get; set; }
        public decimal Zczsl { get; set; }
        public decimal Old_Zcf { get; set; }
        public decimal Adjusted_A { get; set; }
        public decimal Adjusted_D { get; set; }
        public decimal ZhDivDx { get; set; }
        /// <summary>The line total.</summary>
        public decimal Hj { get; set; }
        public decimal TravelHj { get; set; }
    }
}

/*
 * Plain data holder for one classified row of cost figures, with no behaviour of its own, so
 * callers set and read each property directly. Every amount is a decimal, which keeps exact
 * base-10 digits for money instead of binary rounding. Estimated and final adjustment values sit
 * side by side as separate properties. Unset strings stay null and unset amounts stay zero.
 */
namespace Alvorio.WPF.ZaoJia.Model
{
    public class GdzyZhlcInfo
    {
        /// <summary>
        /// Integer code, unlike every other numeric property here, which is decimal.
        /// </summary>
        public int Fldm { get; set; }

        public decimal Cs { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string Mc { get; set; }

        /// <summary>
        /// 人工调价预估值（元）
        /// </summary>
        public decimal Rgtf { get; set; }

        /// <summary>
        /// 机械调价预估值（元）
        /// </summary>
        public decimal Jxtf { get; set; }

        public decimal Qcyt { get; set; }

        /// <summary>
        /// 人工调费（最终值）
        /// </summary>
        public decimal Rgsf { get; set; }

        /// <summary>
        /// 机械调费（最终值）
        /// </summary>
        public decimal Jxsf { get; set; }

        public decimal Gjlm { get; set; }

        public decimal Qtlm { get; set; }

        /// <summary>
        /// Gzw1 through Gzw33, and Gzw11, are separate decimals with no shared total or check in
        /// this class.
        /// </summary>
        public decimal Gzw1 { get; set; }

        public decimal Gzw2 { get; set; }

        public decimal Gzw31 { get; set; }

        public decimal Gzw32 { get; set; }

        public decimal Gzw33 { get; set; }

        public decimal Jsfzdq { get; set; }

        /// <summary>
        /// 税点（最终值）
        /// </summary>
        public decimal Sd { get; set; }

        /// <summary>
        /// 工程价格系数（最终值）
        /// </summary>
        public decimal Gcjgjg { get; set; }

        /// <summary>
        /// 工程价格系数（最终值）
        /// </summary>
        public decimal Gcjgjg1 { get; set; }

        /// <summary>
        /// Bqf and Bqf1 are independent values, and nothing here keeps them in step.
        /// </summary>
        public decimal Bqf { get; set; }

        public decimal Bqf1 { get; set; }

        public decimal Gzw11 { get; set; }

        /// <summary>
        /// 税外（最终值）
        /// </summary>
        public decimal Sw { get; set; }

        public decimal Gsgl { get; set; }

        public decimal Ptgl { get; set; }

        public decimal Dwjgl { get; set; }

        public decimal Xxby { get; set; }

        public decimal Ndjf { get; set; }

        /// <summary>
        /// 分类标注
        /// </summary>
        public string Flbz { get; set; }

        /// <summary>
        /// 操作状态
        /// </summary>
        public string Czzt { get; set; }
    }
}

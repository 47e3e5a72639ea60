/*
 * Holds one row of data as plain auto-properties: six boolean flags, code, name, specification and
 * unit text, a decimal quantity with two amounts, and integer category and production fields with
 * supplier, origin and remark text. The setters only store values; nothing here raises change
 * notification or checks one field against another.
 */
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    public class GetFromCLData : ModelBase
    {
        #region 是否暂估  是否减高 是否甲扑
        public bool IsPrimary
        {
            get;
            set;
        }
        public bool IsFinished
        {
            get;
            set;
        }
        public bool IsPriority
        {
            get;
            set;
        }
        #endregion
        #region 是否自用乘率定额  是否材扣转嵌  是否暂设图制
        public bool IsRawMaterial
        {
            get;
            set;
        }
        public bool IsCetz
        {
            get;
            set;
        }
        public bool IsStockAdjusted
        {
            get;
            set;
        }
        #endregion

        #region 编号  名称  规格 单位 数量  单价 小计
        public string Code
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string Specification
        {
            get;
            set;
        }
        public string Unit
        {
            get;
            set;
        }
        /// <summary>
        /// Quantity, SecondAmount and LineAmount are stored independently; no product or sum is
        /// derived from them here.
        /// </summary>
        public decimal Quantity
        {
            get;
            set;
        }
        public decimal SecondAmount
        {
            get;
            set;
        }
        public decimal LineAmount
        {
            get;
            set;
        }
        #endregion
        #region 工料合计用
        /// <summary>
        /// CategoryId and CategoryDetailId are set separately; nothing here ties a detail id to its
        /// category.
        /// </summary>
        public int CategoryId
        {
            get;
            set;
        }
        public int CategoryDetailId { get; set; }
        public int ProductionFlag { get; set; }
        public string Supplier { get; set; }
        public string Origin { get; set; }
        public string Remark
        {
            get;
            set;
        }
        #endregion
    }
}

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// 定额查询变量信息
    /// </summary>
    public class Calc_Dezc
    {
        /// <summary>
        /// 批办定额查询对象
        /// </summary>
        private CostItem pbParent;
        /// <summary>
        /// 定额合计
        /// </summary>
        private decimal deHj;
        /// <summary>
        /// 下合计
        /// </summary>
        private decimal xHj;
        /// <summary>
        /// 甲下的合计
        /// </summary>
        private decimal jxsHj;
        /// <summary>
        /// 费用类别
        /// </summary>
        public int RcjLb = 0;
        /// <summary>
        /// 费用类别明细
        /// </summary>
        public int RcjLbMx;
        /// <summary>
        /// 定额查询对象
        /// </summary>
        public CostItem3 DeParent { get; set; }
        /// <summary>
        /// 批办定额查询对象
        /// </summary>
        public CostItem PbParent { get; set; }
        /// <summary>
        /// 定额合计
        /// </summary>
        public decimal DeHj { get; set; }
        /// <summary>
        /// 下合计
        /// </summary>
        public decimal XHj { get; set; }
        /// <summary>
        /// 甲下的合计
        /// </summary>
        public decimal JxsHj { get; set; }
   }
}

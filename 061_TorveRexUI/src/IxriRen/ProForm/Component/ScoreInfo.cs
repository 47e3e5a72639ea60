/*
 * Row data for the score grid, one record per entry; the grid's price cell editor writes the
 * parsed value into Price.
 */
using TorveRex.UI.IxriRen.ProForm.Component;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen.ProForm.Component
{
    public class ScoreInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Xh { get; set; }
        /// <summary>
        /// 标段名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 有效投标报价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 综合得分
        /// </summary>
        public decimal Score { get; set; }


        public string RowGuid { get; set; }

        public decimal ReferencePrice { get; set; }

        /// <summary>
        /// Held as a string, unlike the decimal price and score fields.
        /// </summary>
        public string DeviationRate { get; set; }

    }
}

using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>
    /// 概预算项目预算变量
    /// </summary>
    public class Calc_Zhys
    {
        /// <summary>
        /// 取费ID
        /// </summary>
        private int qfid = 0;
        /// <summary>
        /// 预算ID
        /// </summary>
        private int ysid = 0;
        /// <summary>
        /// 措施费率
        /// </summary>
        private decimal clf;
        /// <summary>
        /// 质量等级取费标准
        /// </summary>
        private decimal zhdjQd;
        /// <summary>
        /// 取费ID
        /// </summary>
        public int Qfid { get; set; }
        /// <summary>
        /// 预算ID
        /// </summary>
        public int Ysid { get; set; }
        /// <summary>
        /// 措施费率
        /// </summary>
        public decimal Clf { get; set; }
        /// <summary>
        /// 质量等级取费标准
        /// </summary>
        public decimal ZhdjQd { get; set; }
    }
}

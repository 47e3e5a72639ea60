using Caliburn.Micro;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 单位工程系数调整项
    /// </summary>
    public class BlockChangeInfo : ModelBase
    {
        /// <summary>
        /// 原系数文本
        /// </summary>
        public string lblOldBlF { get; set; }

        /// <summary>
        /// 原管理费系数
        /// </summary>
        public string lblOldBlA { get; set; }

        /// <summary>
        /// 新系数文本
        /// </summary>
        public double NewBlockValueF { get; set; } = 0;

        /// <summary>
        /// 管理费系数值
        /// </summary>
        public double txtNewBlA { get; set; } = 0;

        /// <summary>
        /// 是否当前定额下的单位工程
        /// </summary>
        public bool IsCurQd { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string txtHeader { get; set; }
    }
}

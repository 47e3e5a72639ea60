/*
 * Wraps a single CostItem3 in TargetZhys, which stays null until assigned.
 */
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 关闭无效的扩展名列表
    /// </summary>
    public class InvalidateMbgj
    {
        public CostItem3 TargetZhys { get; set; }

    }
}

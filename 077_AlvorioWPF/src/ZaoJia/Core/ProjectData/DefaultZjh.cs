using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.ProjectData
{
    /// <summary>
    /// 默认造价库
    /// </summary>
    public class DefaultZjh
    {
        /// <summary>
        /// 清单添加时，默认的费用编码
        /// </summary>
        public static string QdTreeCode = "10109";
        /// <summary>
        /// 人材机汇总某种类型下默认的树节点
        /// </summary>
        public static string RcjTreeFlbhDefault = "0_06_11_5";

        /// <summary>
        /// 人材机汇总【配比】某种类型下默认的树节点
        /// </summary>
        public static string PbTreeFlbhDefault = "0_06_12_0";
    }
}

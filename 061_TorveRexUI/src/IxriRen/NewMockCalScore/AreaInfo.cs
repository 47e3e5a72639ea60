using System.Collections.Generic;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 区域信息
    /// </summary>
    public class AreaInfo
    {
        /// <summary>
        /// 区域名称
        /// </summary>
        public string AreaName { get; set; }
        /// <summary>
        /// 区域编号
        /// </summary>
        public string AreaCode { get; set; }
        /// <summary>
        /// 评标办法
        /// </summary>
        public HashSet<PBBFInfo> PBBFList { get; set; }
    }
    /// <summary>
    /// 评标办法信息
    /// </summary>
    public class PBBFInfo
    {
        /// <summary>
        /// 评标办法
        /// </summary>
        public string PBBFName { get; set; }
        /// <summary>
        /// 评标办法代码
        /// </summary>
        public string PBBFCode { get; set; }

        /// <summary>
        /// 基准值计算方法
        /// </summary>
        public HashSet<BaseReference> ReferenceList { get; set; }
        /// <summary>
        /// 扣分计算方法
        /// </summary>
        public HashSet<BaseDeduct> DeductList { get; set; }
    }
}

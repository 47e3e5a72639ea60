using System.Collections.Generic;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 基准值计算方法
    /// </summary>
    public abstract class BaseReference : BaseCalMethod
    {
        /// <summary>
        /// 计算基准值
        /// </summary>
        /// <param name="scoreList"></param>
        /// <param name="referenceValue"></param>
        /// <returns></returns>
        public abstract bool CalReferenceValue(List<ScoreInfo> scoreList, out decimal referenceValue);
    }
}

using System.Collections.Generic;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 减分计算方法
    /// </summary>
    public abstract class BaseDeduct : BaseCalMethod
    {
        /// <summary>
        /// 计算投标人评标价之外的分项得分
        /// </summary>
        /// <param name="scoreList"></param>
        /// <param name="referenceValue"></param>
        /// <param name="totalScore"></param>
        /// <returns></returns>
        public abstract void CalScore(List<ScoreInfo> scoreList, decimal referenceValue, decimal totalScore = 100);
    }
}

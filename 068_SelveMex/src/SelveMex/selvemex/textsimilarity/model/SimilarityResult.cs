namespace SelveMex.selvemex.textsimilarity.model
{
    /// <summary>
    /// 文本相似性计算结果
    /// </summary>
    public class SimilarityResult
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int pageNumber { get; set; }

        /// <summary>
        /// 相似性分数
        /// </summary>
        public double similarity { get; set; }

        /// <summary>
        /// 是否存在该页完全匹配目标字符串
        /// </summary>
        public bool isFullyContained { get; set; }
    }
}

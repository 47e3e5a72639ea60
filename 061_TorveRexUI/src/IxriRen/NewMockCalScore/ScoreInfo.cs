namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// One supplier row in the mock scoring grid. Price is nullable so a supplier can be listed
    /// without a quote, while Score is a plain decimal that reads as 0 until it is set.
    /// </summary>
    public class ScoreInfo
    {
        /// <summary>
        /// 序号
        /// </summary>
        public int Xh { get; set; }

        /// <summary>
        /// 供应商名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 报价
        /// </summary>
        public decimal? Price { get; set; }

        /// <summary>
        /// 分数
        /// </summary>
        public decimal Score { get; set; }

        /// <summary>
        /// DeviationRate is kept as text, so any arithmetic on it must parse it first.
        /// </summary>
        public string RowGuid { get; set; }
        /// <summary>
        /// 参考价
        /// </summary>
        public decimal ReferencePrice { get; set; }
        /// <summary>
        /// 偏差率
        /// </summary>
        public string DeviationRate { get; set; }
        /// <summary>
        /// 勾选
        /// </summary>
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// Count together with a MinPrice to MaxPrice range, used as input for randomly generated
    /// quotes.
    /// </summary>
    public class RandomParm
    {
        public int Count { get; set; }
        public decimal MaxPrice { get; set; }
        public decimal MinPrice { get; set; }
    }
}

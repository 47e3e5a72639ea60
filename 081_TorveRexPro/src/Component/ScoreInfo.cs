namespace TorveRex.Pro.Component
{
    /// <summary>
    /// One row of the score table, holding price, score and a per-row GUID.
    /// </summary>
    public class ScoreInfo
    {
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool CheckBox { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int Xh { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 分数
        /// </summary>
        public decimal Score { get; set; }
        /// <summary>
        /// 行GUID
        /// </summary>
        public string RowGuid { get; set; }
    }
}

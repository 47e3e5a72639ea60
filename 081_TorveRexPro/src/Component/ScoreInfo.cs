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

        // Missing members: MNCalScore binds its grid to the columns "CHK", "BDMC" and "BUTTONS",
        // which it builds from this type's properties.
        /// <summary>
        /// 选中（表格复选列）
        /// </summary>
        public bool CHK { get; set; }
        /// <summary>
        /// 标段名称
        /// </summary>
        public string BDMC { get; set; }
        /// <summary>
        /// 操作列的键
        /// </summary>
        public string BUTTONS { get; set; }
    }
}

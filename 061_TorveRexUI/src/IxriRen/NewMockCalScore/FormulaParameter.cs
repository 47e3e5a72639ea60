using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 基准价公式参数
    /// </summary>
    public class FormulaParameter
    {
        /// <summary>
        /// MinValue and MaxValue are only stored here. Nothing shown enforces them on Value.
        /// </summary>
        private decimal _minValue;

        /// <summary>
        /// 参数名称
        /// </summary>
        public string ParmName { get; set; }

        /// <summary>
        /// 参数说明
        /// </summary>
        public string ParmDescription { get; set; }

        /// <summary>
        /// 参数单位
        /// </summary>
        public string ParmUnit { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// 最大值
        /// </summary>
        private decimal _maxValue = new decimal(999999999999);

        /// <summary>
        /// 最大值
        /// </summary>
        public decimal MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public decimal MinValue
        {
            get { return _minValue; }
            set { _minValue = value; }
        }
    }
}

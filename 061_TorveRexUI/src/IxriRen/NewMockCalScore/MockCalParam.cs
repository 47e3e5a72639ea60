/*
 * Holds one scoring setup: the area and method codes plus the chosen benchmark and deduction
 * objects.
 */
namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    /// <summary>
    /// 模拟计算参数实体
    /// </summary>
    public class MockCalParam
    {
        public string AreaCode { get; set; }

        public string PBBFCode { get; set; }

        public BaseReference ReferenceMethod { get; set; }

        public BaseDeduct DeductMethod { get; set; }

        /// <summary>
        /// This default matches the default total that CalScore takes.
        /// </summary>
        public decimal TotalScore { get; set; } = 100;
    }
}

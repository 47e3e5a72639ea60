namespace Alvorio.ZTBIntelligentEvaluation.ZTBEnum
{
    /// <summary>
    /// The bill-check tool's hand-over kinds (written from 009's callers): which document a bill
    /// check is made for.
    /// </summary>
    public class QingBiaoBridge
    {
        public enum BridgeProcForMF
        {
            /// <summary>Bill check of the tender bill.</summary>
            清标,
            /// <summary>Evaluation of a bid bill.</summary>
            评标,
            /// <summary>The control-price (maximum price) bill.</summary>
            最高限价文件
        }
    }
}

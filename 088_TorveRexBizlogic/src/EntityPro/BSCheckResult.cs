/*
 * Holds one bidder's check results: fixed fields for the named checks, plus a dictionary of
 * further results keyed by string.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放检查结果
    /// </summary>
    public class BSCheckResult
    {
        public string TBDW;

        public string UnitOrgNum;

        public CheckResult PDFLink;

        public CheckResult PDFSign;

        public CheckResult TBFileForm;

        public CheckResult TBPriceCheck;

        public CheckResult TBNameCheck;

        public System.Collections.Generic.Dictionary<string, CheckResult> Result;

        /// <summary>
        /// Only Result is created here, so it starts empty rather than null; the other fields keep
        /// their default values until set.
        /// </summary>
        public BSCheckResult()
        {
            this.Result = new System.Collections.Generic.Dictionary<string, CheckResult>();
        }
    }
}

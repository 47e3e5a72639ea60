// Written for TorveRex.Bizlogic (CheckBSManage, continued): what 081's bill-check result
// panels read of the running check.
namespace TorveRex.Bizlogic.CheckBS
{
    public partial class CheckBSManage
    {
        /// <summary>The bidder of the bid being checked (the panels list it first among the companies).</summary>
        public string LTempCompanyName
        {
            get { return TBContext == null || TBContext.BSCheckProResult == null ? "" : TBContext.BSCheckProResult.TBDW; }
        }
    }
}

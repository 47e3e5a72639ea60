// The member 052's technical-check result label (CheckResultLabel) sets on 081's
// TechCheckResult, which it opens for a failed check point: the checked document's output file name
// (CheckTechForm.outFileName). The result list itself comes from the check database, as in 081.
namespace TorveRex.Pro.ProForm.QingBiao
{
    public partial class TechCheckResult
    {
        public string outFileName;
    }
}

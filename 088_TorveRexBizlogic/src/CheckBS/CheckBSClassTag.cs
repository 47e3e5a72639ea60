// Written for TorveRex.Bizlogic: the tags of the check titles (the Tag of a title of the
// check tree, Properties.Resources.CheckBS) that CheckBSClass.CreateInstance maps to a check class.
// Nothing gives their values: they are chosen to agree with the callers. The economic, qualification,
// modality, responsiveness and KZJ tags are those CheckBSManage.ResetCheckTitles keeps for the file
// kinds Econ, Qualification, Modality, Responsiveness and KZJCheck; the tech tag is the one 052's
// technical check reads (TechCheckConst.TechFilterCode) and ResetCheckTitles keeps for TechContent;
// the other tag is the one 061's OtherCheckClass looks its items up under.
namespace TorveRex.Bizlogic.CheckBS
{
    public static class CheckBSClassTag
    {
        public const string EconCheck = "-1";
        public const string QualificationCheck = "1";
        public const string ModalityCheck = "Modality";
        public const string ResponsivenessCheck = "Responsiveness";
        public const string KZJCheck = "FinancialBid";
        public const string TechCheck = "TechApp";
        public const string OtherCheck = "OtherCheck";
    }
}

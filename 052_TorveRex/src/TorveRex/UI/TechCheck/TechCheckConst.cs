// The constants of the technical-bid check (CheckTechForm). Values follow the callers:
// check codes of one row are joined with ConnecterCode and split again on ConnecterChar (",", per the
// comment at CheckTechForm's SetCheckResult); a row's picTag starts as "false" (TechCheckControl.Init)
// and becomes ErrorTag or WarmTag; the new checklist interface is the ".anbiaoformat" template; the
// tech check items are the check title tagged "TechApp".
namespace TorveRex.UI.TechCheck
{
    public static class TechCheckConst
    {
        public const string ConnecterCode = ",";
        public const char ConnecterChar = ',';
        public const string ErrorTag = "error";
        public const string WarmTag = "warm";
        public const string FileFormatName = ".anbiaoformat";
        public const string TechFilterCode = "TechApp";
        public const string SuggestCorrect = " 项检查，建议修改后再上传。";
        public const string SuggestCorrectOptimize = " 项检查，建议优化后再上传。";
        public const string SuggestCorrectMsg = " 项检查，请查看检查结果。";
    }
}

// Own code no part holds: the attachment (client type) codes of the tender files, written from the
// callers in 011. J070, J080, J076, J040 and J043 are the codes 011's DB_JudgeDecrypted itself tells
// apart for these files (and resolves J070/J080 for government procurement too); the two codes
// 011 only compares against (资审申请文件, 网上招投标投标文件) are not named anywhere and are
// placeholders of the same form.
namespace AlvorioBid_Constant.Params
{
    public class JSGC_GlobalParams
    {
        public const string SF_招标文件 = "J070";
        public const string SF_补充招标文件 = "J080";
        public const string SF_最高限价 = "J076";
        public const string SF_资审文件 = "J040";
        public const string SF_资审澄清文件 = "J043";
        public const string SF_资审申请文件 = "J041";
        public const string SF_网上招投标投标文件 = "J090";
    }

    public class ZFCG_GlobalParams
    {
        public const string SF_招标文件 = "J070";
        public const string SF_补充招标文件 = "J080";
    }
}

// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
public static class N_ConstString
{
    public const string ActiveSheet = "ActiveSheet";
    public const string F3_A = "F3_A";
    public const string F3_A_3_ATTR = "F3_A_3_ATTR";
    public const string F3_B_H = "F3_B_H";
    public const string F3_B_H_ATTR = "F3_B_H_ATTR";
    public const string F3_B_G_ATTR = "F3_B_G_ATTR";
    public const string F3_B_A_ATTR = "F3_B_A_ATTR";
    public const string F3_B_I_ATTR = "F3_B_I_ATTR";
    public const string yyyyMMdd_chinese = "yyyyMMdd_chinese";
    public const string F3_B_C_ATTR = "F3_B_C_ATTR";
    public const string zbGgxx = "zbGgxx";
    public const string fileBH = "fileBH";
    public const string projectName = "projectName";
    public const string sectionName = "sectionName";
    public const string TenderOffer = "TenderOffer";
    public const string tenderName = "tenderName";
    public const string daibiaoren = "daibiaoren";
    public const string tenderDate = "tenderDate";
    public const string soldanor = "soldanor";
    public const string shuben = "shuben";
    public const string hehei = "黑体";
    public const string Xh = "Xh";
    public const string csxm = "csxm";
    public const string je = "je";
    public const string csxm_Chinese = "csxm_Chinese";
    public const string empty = "empty";
    public const string dwgcbh = "dwgcbh";
    public const string dwgcmc = "dwgcmc";
    public const string csxm_xpath = "csxm_xpath";
    public const string csxm_node1 = "csxm_node1";
    public const string xh = "xh";
    public const string flxm = "flxm";
    public const string zj = "zj";
    public const string bz = "bz";
    public const string qtxm_Chinese = "qtxm_Chinese";
    public const string qtxm_xpath = "qtxm_xpath";
    public const string one = "one";
}

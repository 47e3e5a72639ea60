// Constant holders that 043's pieces of GetReportData_FJ and CreatePdf name (from their own namespace) and that are
// not in the repo: DicData keys and texts of their tables. Nothing gives their values: each is chosen as its member's
// name (the form DicDataKey's keys take), Constant.IsSpace as the one space its callers put between a number and a name.
namespace Alvorio.CreatePdf
{
    internal static class TitleNode
    {
        public const string HJ_BreakHouse = "HJ_BreakHouse";
        public const string HJ_RippingHouse = "HJ_RippingHouse";
        public const string JEType = "JEType";
        public const string Je = "Je";
        public const string Num = "Num";
        public const string ProjectCode = "ProjectCode";
        public const string ProjectName = "ProjectName";
        public const string SaveProjectCode = "SaveProjectCode";
        public const string SaveProjectName = "SaveProjectName";
        public const string ZGJ = "ZGJ";
    }

    internal static class Constant
    {
        public const string IsSpace = " ";
        public const string REPORT_MATERIAL_KEY_SB = "REPORT_MATERIAL_KEY_SB";
        public const string REPORT_PROJECT_SELVALUE_BHSJBHSXMJE = "REPORT_PROJECT_SELVALUE_BHSJBHSXMJE";
        public const string REPORT_PROJECT_SELVALUE_DJ = "REPORT_PROJECT_SELVALUE_DJ";
        public const string REPORT_PROJECT_SELVALUE_DW = "REPORT_PROJECT_SELVALUE_DW";
        public const string REPORT_PROJECT_SELVALUE_HBJGF = "REPORT_PROJECT_SELVALUE_HBJGF";
        public const string REPORT_PROJECT_SELVALUE_HJ = "REPORT_PROJECT_SELVALUE_HJ";
        public const string REPORT_PROJECT_SELVALUE_JBHSXMJE = "REPORT_PROJECT_SELVALUE_JBHSXMJE";
        public const string REPORT_PROJECT_SELVALUE_MC = "REPORT_PROJECT_SELVALUE_MC";
        public const string REPORT_PROJECT_SELVALUE_SL = "REPORT_PROJECT_SELVALUE_SL";
        public const string REPORT_PROJECT_SELVALUE_TH = "REPORT_PROJECT_SELVALUE_TH";
        public const string REPORT_PROJECT_SELVALUE_TYPE = "REPORT_PROJECT_SELVALUE_TYPE";
        public const string REPORT_PROJECT_SELVALUE_XH = "REPORT_PROJECT_SELVALUE_XH";
        public const string REPORT_TITLE_HJ = "REPORT_TITLE_HJ";
        public const string REPORT_TITLE_JBHSXMJE = "REPORT_TITLE_JBHSXMJE";
        public const string REPORT_TITLE_QTJE = "REPORT_TITLE_QTJE";
        public const string jsdw = "jsdw";
        public const string xmmctitle = "xmmctitle";
    }

    internal static class CreatePdfConstant
    {
        public const string ZHQD = "ZHQD";
    }

    internal static class QTZDGSField
    {
        public const string FBFX_DWGCHJDGS = "FBFX_DWGCHJDGS";
        public const string FBFX_GLF = "FBFX_GLF";
    }

    internal static class Qding_Constant
    {
        public const string DGC_D = "DGC_D";
        public const string QTXM = "QTXM";
        public const string QTXM_NO_BF = "QTXM_NO_BF";
    }

    internal static class A_fgznString
    {
        public const string Hj = "Hj";
        public const string Jsgcjzmj = "Jsgcjzmj";
        public const string Mc = "Mc";
        public const string Qzdg = "Qzdg";
        public const string Xh = "Xh";
    }

    internal static class A_zygczgString
    {
        public const string Bz = "Bz";
        public const string Hj = "Hj";
        public const string Jsgcjzmj = "Jsgcjzmj";
        public const string Mc = "Mc";
        public const string Qzdg = "Qzdg";
        public const string Tzlx = "Tzlx";
        public const string Xh = "Xh";
    }

    internal static class StaticData
    {
        internal static class FJ
        {
            public const string ZH_CLF = "ZH_CLF";
            public const string ZH_DJ = "ZH_DJ";
            public const string ZH_GLF = "ZH_GLF";
            public const string ZH_JXF = "ZH_JXF";
            public const string ZH_LR = "ZH_LR";
            public const string ZH_RGF = "ZH_RGF";
            public const string ZH_SL = "ZH_SL";
        }
        internal static class FJ_ZHDJ
        {
            public const string FULLTEXTSUFFIX = "FULLTEXTSUFFIX";
            public const string FULLTEXTTITLE = "FULLTEXTTITLE";
        }
        public const string GC_TYPE = "GC_TYPE";
        internal static class PUBLIC_CODE
        {
            public const string ZH_BH = "ZH_BH";
            public const string ZH_CONTENTNAME = "ZH_CONTENTNAME";
            public const string ZH_MC = "ZH_MC";
            public const string ZH_XH = "ZH_XH";
        }
    }

    /// <summary>Record fields by name: the writers read DicData under each member's name (ToString()).</summary>
    // The numbers (the writers also key rows by (int)FieldName.X) are chosen: the declaration order.
    internal enum FieldName
    {
        A4, CSXMId, Dy, Jsjc, SfZgMxCdt, SfbhlCdt, ZgcbCdt, 一, 不参与费率, 二, 分部分项工程, 分部分项工程与单价措施项目清单计价合计, 单位, 只取费, 可替代, 名称, 安全文明施工费, 序号, 序号1, 序号2, 序号3, 总计, 措施项目, 数量, 是, 暂估单价, 税金, 绩效考核前金额, 计费基础, 费率, 金额
    }
}

// Constants of the writers that use them (no part holds the class): written from their callers.
// Each value was chosen: the member's own name (an XML element/attribute, a key or a label),
// or, for a font the writers pass to PDFGenerate.SetFont, the font its name says (宋体 otherwise);
// every use agrees with it and no two siblings share one.
namespace PdfReports2
{
    public static class StringName
    {
        public const string C1小写序号 = "C1小写序号";
        public const string H分部分项名称 = "H分部分项名称";
        public const string C2计量单位 = "C2计量单位";
        public const string C2数量 = "C2数量";
        public const string C6综合单价 = "C6综合单价";
        public const string C6合价 = "C6合价";
        public const string T突出显示的K100 = "T突出显示的K100";
        public const string DansanBiao = "DansanBiao";
        public const string TanchuangFkx = "TanchuangFkx";
        public const string Kuohaobiao = "Kuohaobiao";
        public const string ZShuzufanwei = "ZShuzufanwei";
        public const string Xm1 = "Xm1";
        public const string Xm2 = "Xm2";
        public const string Xm3 = "Xm3";
        public const string H3 = "H3";
        public const string CKHe_计正式 = "CKHe_计正式";
        public const string Une_1 = "Une_1";
        public const string Une_2 = "Une_2";
        public const string ZiJi = "ZiJi";
        public const string ZongJi = "ZongJi";
        public const string C2序号 = "C2序号";
        public const string T投标人WB = "T投标人WB";
        public const string T投BGSZ = "T投BGSZ";
        public const string Lianxiduiji = "Lianxiduiji";
        public const string T双方签章K100 = "T双方签章K100";
        public const string T补充_投标函 = "T补充_投标函";
        public const string T投标函汇总表 = "T投标函汇总表";
        public const string XMGy = "XMGy";
        public const string C序号 = "C序号";
        public const string Xmmc = "Xmmc";
        public const string Dw = "Dw";
        public const string Sl = "Sl";
        public const string KHdj = "KHdj";
        public const string K金额 = "K金额";
        public const string B部总价 = "B部总价";
        public const string T总价合计 = "T总价合计";
    }
}

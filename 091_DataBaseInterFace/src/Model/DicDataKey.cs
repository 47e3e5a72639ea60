/*
 * Holds the string keys under which QingBiaoData stores raw values in DicData and caches parsed
 * numbers in DicDecData. Its typed getters index by these constants, so each value here must match
 * the key under which the data was stored. The default dictionary comparer is case-sensitive, so
 * "Sl" and "SL" would be different entries.
 */
namespace DataBaseInterFace.Model
{
    public class DicDataKey
    {
        public const string BH = "Bh";
        public const string XH = "Xh";
        public const string DJ = "Dj";
        public const string RGF = "Rgf";
        public const string CLF = "Clf";
        public const string JXF = "Jxf";
        public const string ZGJ = "Zgj";
        public const string HJ = "Hj";
        public const string XXJ = "Xxj";
        public const string JSJC = "Jsjc";
        public const string GLF = "Glf";
        public const string LR = "Lr";
        public const string GLFLR = "GlfLr";
        public const string FXF = "Fxf";
        public const string FCF = "Fcf";
        public const string ZCF = "Zcf";
        public const string SBF = "Sbf";
        public const string AZF = "Azf";
        public const string SBFHJ = "Sbfhj";
        public const string AZFHJ = "Azfhj";
        public const string RLDLFJC = "Rldlfjc";
        public const string ZHF = "Zhf";
        public const string RGJJ = "Rgjj";
        public const string FCJJ = "Fcjj";
        public const string ZCJJ = "Zcjj";
        public const string SBJJ = "Sbjj";
        public const string JXJJ = "Jxjj";
        public const string CLJJ = "Cljj";
        public const string FY = "Fy";
        public const string SJ = "Sj";
        public const string GF = "Gf";
        public const string MC = "Mc";
        public const string DW = "Dw";
        public const string SL = "Sl";
        /// <summary>
        /// CYNONEX holds "Sl_Qd", which QingBiaoData.Sl_Qd reads; unlike the other constants, its
        /// name does not spell out its value.
        /// </summary>
        public const string CYNONEX = "Sl_Qd";
        public const string ZJCS = "Zjcs";
        public const string DEHJ = "Dehj";
        public const string DEJ = "Dej";
        /// <summary>
        /// QingBiaoData.Fl reads the literal "Fl" rather than this constant, so the two strings
        /// must stay equal.
        /// </summary>
        public const string FL = "Fl";
        public const string JS = "Js";

        /// <summary>
        /// 总部费率
        /// </summary>
        public const string ZBFL = "ZbFl";

        /// <summary>
        /// 管理费率
        /// </summary>
        public const string GLFFL = "GlfFl";

        /// <summary>
        /// 利润费率
        /// </summary>
        public const string LRFL = "LrFl";

        /// <summary>
        /// 定额消耗
        /// </summary>
        public const string DESL = "DeSl";

        /// <summary>
        /// 限额价
        /// </summary>
        public const string XHJ = "XHj";
    }
}

// Own code written for the build: the tool's names of check groups and checks (QingBiaoResult_Bsjc). The
// check-group values are the ItemFrom values 009's settings and result readers use (BS_JC, QD, db); the
// others were chosen (nothing shows them), each distinct.
namespace QBTool.Common
{
    public static class QBInitDefault
    {
        /// <summary>The submission checks (报送检查), read from the result database's BS_JC tables.</summary>
        public const string DQ_Local_Check = "BS_JC";
        /// <summary>The bill checks (清标检查).</summary>
        public const string DQ_QingB_Check = "QD";
        /// <summary>The tender and bid checks kept in the result database.</summary>
        public const string DQ_ZTB_Check = "db";
        /// <summary>Tag of the responsiveness item (chosen).</summary>
        public const string DQ_ZTB_Check_XYX = "ztbCheckXYX";
        /// <summary>The quick bill check's name (chosen).</summary>
        public const string QingBiaoCheck_Quick = "快速清标";
        /// <summary>The bid-characteristics check's name (chosen).</summary>
        public const string QingBiaoCheck_Tbtz = "投标特征检查";
    }

    /// <summary>The result table of the submitted bill's rule check (chosen name), which the result view counts.</summary>
    public static class QingBizConfig
    {
        public static readonly QingBizDate gDate = new QingBizDate();
    }

    public class QingBizDate
    {
        public readonly QingBizQdgz gQdgz = new QingBizQdgz();
    }

    public class QingBizQdgz
    {
        public string checkRult_NoOk = "BS_JC_QingDanRuleCheck";
    }

    /// <summary>A project type offered in the first step (its JSON Key and Value).</summary>
    public class ProjectType
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}

// What 088's DQCheckItemHelper and DQCheckSearchItemHelper (built in this assembly) name from their
// own assembly TorveRex.Bizlogic, which this one cannot reference (TorveRex.Bizlogic references it):
// the log and the two check-list resources (a plain default area: the bill-accord check point, shown
// for every area ("All", GetShowQBCheckPoint's fallback), and its query, "default" being
// GetBsjcSql's fallback area; no new/old database, unpacking or XSD entries). Internal,
// so TorveRex.Bizlogic's own public classes of these names stay the only ones others see.
namespace TorveRex.Bizlogic
{
    internal static class Golobal
    {
        public static readonly log4net.ILog Log = log4net.LogManager.GetLogger("TorveRex");
    }
}

namespace TorveRex.Bizlogic.Properties
{
    internal static class Resources
    {
        /// <summary>The regions' check items: the default area's bill-accord check.</summary>
        public static string DQCheckItem { get { return "<Data><qybh qybh=\"All\"><Module Xh=\"1\" Mc=\"清单符合性检查\" IsVisibility=\"true\" Table=\"BS_JC_QingDanAccordCheck\" ItemFrom=\"BS_JC\" /></qybh></Data>"; } }

        /// <summary>The regions' check queries: the default area's bill-accord query.</summary>
        public static string DQCheckSearchItem { get { return "<SearchSql><CheckSql><Old><ZbCheck><ZbCheckItem Xh=\"1\" Mc=\"清单符合性检查\" IsVisibility=\"true\" Table=\"BS_JC_QingDanAccordCheck\" XiaQu=\"default\">select * from BS_JC_QingDanAccordCheck</ZbCheckItem></ZbCheck></Old></CheckSql></SearchSql>"; } }
    }
}

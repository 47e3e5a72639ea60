// What 088's DQCheckItemHelper and DQCheckSearchItemHelper (built in this assembly) name from their
// own assembly TorveRex.Bizlogic, which this one cannot reference (TorveRex.Bizlogic references it):
// the log and the two check-list resources (the same empty lists as TorveRex.Bizlogic's). Internal,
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
        /// <summary>The regions' check items (none listed).</summary>
        public static string DQCheckItem { get { return "<Data></Data>"; } }

        /// <summary>The regions' check queries (none listed).</summary>
        public static string DQCheckSearchItem { get { return "<SearchSql></SearchSql>"; } }
    }
}

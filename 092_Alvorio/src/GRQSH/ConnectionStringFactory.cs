// Written from its caller DatabaseOperate.GetConnectionString, which calls it
// only when the configuration has a rewriteDataAccessSection: that section (key/value pairs,
// declared with NameValueSectionHandler) gives the connection string for a name; a name it does
// not list keeps its connectionStrings entry.
using System.Collections.Specialized;
using System.Configuration;

namespace GRQSH.Moebius.DataAccess
{
    public class ConnectionStringFactory
    {
        public static string GetConnectionString(string connectionStringName)
        {
            NameValueCollection section = ConfigurationManager.GetSection("rewriteDataAccessSection") as NameValueCollection;
            if (section != null && section[connectionStringName] != null)
                return section[connectionStringName];
            return ConfigurationManager.ConnectionStrings[connectionStringName].ConnectionString;
        }
    }
}

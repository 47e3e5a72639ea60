/*
 * Gives connection strings and the base database name. A session value stored under a name
 * overrides that name; otherwise the name itself is returned. BaseDBName reads the configured
 * connection string and pulls out its Database value with a regex.
 */
using System.Web;
using System.Configuration;
using System.Text.RegularExpressions;

namespace Alvorio.PingBiao.QingBiao
{
    /// <summary>
    /// 数据库连接类
    /// </summary>
    class Conn
    {
        public static string GetConnectionString(string ConnectionStringName) {
            string result = "";
            if (HttpContext.Current.Session[ConnectionStringName] != null) {
                result = HttpContext.Current.Session[ConnectionStringName].ToString();
            } else {
                result = ConnectionStringName;
            }
            return result;
        }

        /// <summary>
        /// 基础库数据库名
        /// </summary>
        public static string BaseDBName
        {
            get
            {
                string DBName = "";
                string sConnectionString = ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString;
                // The value must end with a semicolon: "Server=s;Database=Mis;" yields "Mis", but
                // a trailing "Database=Mis" does not match.
                Regex regex = new Regex("Database=(?<name>[^;]*);", RegexOptions.IgnoreCase | RegexOptions.Multiline | RegexOptions.Singleline);
                Match m = regex.Match(sConnectionString);
                if (m.Groups.Count > 0)
                {
                    // Without a match this Value is empty, so an empty name is returned.
                    DBName = m.Groups["name"].Value;
                }
                return DBName;
            }
        }
    }
}

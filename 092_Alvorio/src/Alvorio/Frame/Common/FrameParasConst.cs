// Written from its caller ApplicationOperate: the framework's run-mode switches,
// read once from appSettings under their own names ("1" turns a switch on), and the provider
// factory name DatabaseOperate compares against for SQL Server.
using System.Configuration;

namespace Alvorio.Frame.Common
{
    /// <summary>
    /// 框架参数常量
    /// </summary>
    public class FrameParasConst
    {
        /// <summary>
        /// 是否分布式部署(配置缓存从数据库读取)
        /// </summary>
        public static readonly bool IS_USING_DISTRIBUTING_PROGRAM = ConfigurationManager.AppSettings["IS_USING_DISTRIBUTING_PROGRAM"] == "1";

        /// <summary>
        /// 是否私有云部署
        /// </summary>
        public static readonly bool PRIVATE_CLOUD = ConfigurationManager.AppSettings["PRIVATE_CLOUD"] == "1";

        /// <summary>
        /// SQL Server 数据提供程序工厂名
        /// </summary>
        public const string SQLSERVER_PROVIDER = "System.Data.SqlClient.SqlClientFactory";
    }
}

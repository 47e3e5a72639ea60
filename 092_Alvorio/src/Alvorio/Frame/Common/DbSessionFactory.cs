// Written from its caller ApplicationOperate: the connectionStrings name of the
// central database that holds frame_config.
namespace Alvorio.Frame.Common
{
    public class DbSessionFactory
    {
        /// <summary>
        /// 中心数据库连接名
        /// </summary>
        public const string DBCENTERORACLE = "DBCENTERORACLE";
    }
}

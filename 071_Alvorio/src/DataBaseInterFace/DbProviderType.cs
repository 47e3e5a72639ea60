using System.Data.Common;
using System.Data.SqlClient;

namespace DataBaseInterFace
{
    /// <summary>
    /// The underlying type is byte, so values must stay within 0 to 255. Each member's number is
    /// saved to configuration files, so existing numbers must never change or be reused.
    /// </summary>
    public enum DbProviderType : byte
    {
        // key 用不重复数字,用于保存到配置文件中的枚举
        Null=0,
        /// <summary>
        /// SqlServer数据库
        /// </summary>
        SqlServer = 1,
        /// <summary>
        /// Mysql数据库
        /// </summary>
        MySql = 2,
        /// <summary>
        /// SQLite数据库                     
        /// </summary>
        SQLite = 3,
        /// <summary>
        /// 内存SQLite 临时数据库                   
        /// </summary>
        SQLite_Mem = 4,
        /// <summary>
        /// Oracle数据库 EntityFramework V6.1.3.1 初步测试可用;
        /// </summary>
        Oracle = 5,
        /// <summary>
        /// 达梦数据库 EntityFramework V7.11.2.1 初步测试可用
        /// </summary>
        DM = 6,
        /// <summary>
        /// 金仓数据库 EntityFramework V8.2.5 基本测试可用
        /// </summary>
        KingBase = 7,
        /// <summary>
        /// 神通数据库
        /// </summary>
        Oscar = 8,
        /// <summary>
        /// 盖斯数据库
        /// </summary>
        GaussDB = 9,
        /// <summary>
        /// 瀚高数据库
        /// </summary>
        Highgo = 10,
    }

}

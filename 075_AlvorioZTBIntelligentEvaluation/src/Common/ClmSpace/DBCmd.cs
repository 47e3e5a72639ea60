/*
 * Enumerations for the supported database providers and the four data command kinds;
 * IBaseDBEntity.GetSqlCommand takes a DBCmdType to pick its statement.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Common.ClmSpace
{
    /// <summary>
    /// 数据库类型
    /// </summary>
    public enum ProviderType
    {
        SqlClient,  //SqlServer数据库
        OracleClient, //Oracel数据库
        Access2007,  //Access2007
        Sqlite   //使用system.data.sqlite.dll驱动
    }

    public  enum DBCmdType
    {
        Select,
        Insert,
        Update,
        Delete
    }
}

/*
 * Stores and reads rows of binary content in Sys_XmlInfo, keyed by RowGuid. Insert writes one row
 * from its arguments, GetContent returns only the content bytes, and Select returns the full
 * matching rows as a DataView. Each method opens its own Database through Conn and uses CmdSwitch
 * to pick between the @ and : parameter forms.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.Common;
using Alvorio.MisBizLogic2;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// DB_Sys_XmlInfo 的摘要说明
    /// </summary>
    public class DB_Sys_XmlInfo
    {
        #region 增
        /// <summary>
        /// 新增
        /// </summary>
        public void Insert(string RowGuid, string FileCode,
            string FileName, byte[] XmlContent, string OperateUserName, DateTime OperateDate)
        {
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Both forms list the same columns in the same order, and parameters are added by bare
            // name so they match either prefix.
            string sql = DatabaseSettings.CmdSwitch("INSERT INTO Sys_XmlInfo" +
                         "(OperateUserName,OperateDate,RowGuid,FileName,FileCode,XmlContent)" +
                         " VALUES(@OperateUserName,@OperateDate,@RowGuid,@FileName,@FileCode,@XmlContent) ",
                         "INSERT INTO Sys_XmlInfo" +
                         "(OperateUserName,OperateDate,RowGuid,FileName,FileCode,XmlContent)" +
                         " VALUES(:OperateUserName,:OperateDate,:RowGuid,:FileName,:FileCode,:XmlContent)");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(sql_cmd, "RowGuid", DbType.String, RowGuid);
            db.AddInParameter(sql_cmd, "FileCode", DbType.String, FileCode);
            db.AddInParameter(sql_cmd, "FileName", DbType.String, FileName);
            // XmlContent is sent as DbType.Binary, so callers pass already-encoded bytes and they
            // are stored as given.
            db.AddInParameter(sql_cmd, "XmlContent", DbType.Binary, XmlContent);
            db.AddInParameter(sql_cmd, "OperateUserName", DbType.String, OperateUserName);
            db.AddInParameter(sql_cmd, "OperateDate", DbType.DateTime, OperateDate);
            db.ExecuteNonQuery(sql_cmd);
        }
        #endregion 增

        #region 查

        /// <summary>
        /// 获取内容
        /// </summary>
        public byte[] GetContent(string RowGuid)
        {
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("SELECT  XmlContent FROM Sys_XmlInfo WHERE  RowGuid=@RowGuid ", "SELECT XmlContent FROM Sys_XmlInfo WHERE  RowGuid=:RowGuid ");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(sql_cmd, "RowGuid", DbType.String, RowGuid);
            // ExecuteScalar returns the first column of the first row: null when no row matches
            // and DBNull when the column is null. Both cases become a null return, so callers must
            // check for null. If several rows share the RowGuid, only the first row's content is
            // returned.
            object obj = db.ExecuteScalar(sql_cmd);
            if (obj != null && obj != DBNull.Value)
            {
                return (byte[])obj;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataView Select(string RowGuid)
        {
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("SELECT * FROM Sys_XmlInfo WHERE  RowGuid=@RowGuid ", "SELECT * FROM Sys_XmlInfo WHERE  RowGuid=:RowGuid ");
            DbCommand sql_cmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(sql_cmd, "RowGuid", DbType.String, RowGuid);
            // Returns every column of the matching rows; an unknown RowGuid gives an empty view
            // rather than null.
            return db.ExecuteDataView(sql_cmd);
        }
        #endregion 查



    }
}

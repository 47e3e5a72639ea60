/*
 * Writes and reads the settlement and reconciliation log in CaiWu_JieSuanDzLog, one row per
 * RowGuid. InsertDuiZhangGuid creates a row holding only its guid and date. The update methods
 * then fill either the reconciliation columns or the settlement columns of that row, and
 * SelectDuiZhangInfo finds the guids logged for a given day. The updates match by RowGuid, so they
 * change nothing unless the insert for that guid has run first. Each method runs a single
 * statement, with no shared transaction and no instance state.
 */
using System;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Alvorio.MisBizLogic2;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// Db_结算对账日志处理类。
    /// </summary>
    public class DB_CaiWu_JieSuanDzLog
    {
        /// <summary>
        /// 插入，只提供如下的字段进行插入：RowGuid,DuiZhangDate
        /// </summary>
        /// <param name="RowGuid">RowGuid(uniqueidentifier)</param>
        /// <param name="DuiZhangDate">DuiZhangDate(Datetime)</param>
        public void InsertDuiZhangGuid(string RowGuid, DateTime DuiZhangDate)
        {
            // Each call builds its own Database from the named connection string, so the insert
            // commits on its own.
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // CmdSwitch picks the @-parameter or colon-parameter form of the same statement. Both
            // write only RowGuid and DuiZhangDate and leave every other column to whatever the
            // table supplies.
            string sql = DatabaseSettings.CmdSwitch("INSERT INTO CaiWu_JieSuanDzLog(RowGuid,DuiZhangDate) VALUES(@RowGuid,@DuiZhangDate) ",
                "INSERT INTO CaiWu_JieSuanDzLog(RowGuid,DuiZhangDate) VALUES(:RowGuid,:DuiZhangDate)");
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            // The guid is bound as text, so callers supply its string form, and later updates must
            // pass the same text to find the row.
            db.AddInParameter(command, "RowGuid", System.Data.DbType.String, RowGuid);
            db.AddInParameter(command, "DuiZhangDate", System.Data.DbType.DateTime, DuiZhangDate);
            db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// 按主键更新全部字段
        /// </summary>
        /// <param name="ZhiFuMoney">ZhiFuMoney(money)</param>
        /// <param name="ZhiFuCount">ZhiFuCount(int)</param>
        /// <param name="DZBankAMoney">DZBankAMoney(money)</param>
        /// <param name="DZBankBMoney">DZBankBMoney(money)</param>
        /// <param name="DZBankCMoney">DZBankCMoney(money)</param>
        /// <param name="DZBankDMoney">DZBankDMoney(money)</param>
        /// <param name="DuiZhangMoney">DuiZhangMoney(money)</param>
        /// <param name="DuiZhangUser">DuiZhangUser(nvarchar)</param>
        /// <param name="DuiZhangResult">DuiZhangResult(Char)</param>
        /// <param name="DuiZhangInfo">DuiZhangInfo(ntext)</param>
        /// <param name="DuiZhangDate">DuiZhangDate(Datetime)</param>
        /// <param name="DuiZhangCount">DuiZhangCount(int)</param>
        public void UpdateDuiZhangInfo(string RowGuid, decimal ZhiFuMoney, int ZhiFuCount, decimal DZBankAMoney, decimal DZBankBMoney, decimal DZBankCMoney, decimal DZBankDMoney, decimal DuiZhangMoney, string DuiZhangUser, string DuiZhangResult, string DuiZhangInfo, DateTime DuiZhangDate, int DuiZhangCount)
        {
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Sets all twelve reconciliation-side columns. These include ZhiFuMoney and
            // ZhiFuCount, which UpdateJieSuanInfo also writes, so whichever method runs last
            // decides those two values. DuiZhangDate is overwritten too, which changes the day
            // under which SelectDuiZhangInfo finds the row.
            string sql = DatabaseSettings.CmdSwitch("UPDATE CaiWu_JieSuanDzLog SET ZhiFuMoney=@ZhiFuMoney, ZhiFuCount=@ZhiFuCount,DZBankAMoney=@DZBankAMoney,DZBankBMoney=@DZBankBMoney,DZBankCMoney=@DZBankCMoney,DZBankDMoney=@DZBankDMoney,DuiZhangMoney=@DuiZhangMoney,DuiZhangUser=@DuiZhangUser,DuiZhangResult=@DuiZhangResult,DuiZhangInfo=@DuiZhangInfo,DuiZhangDate=@DuiZhangDate,DuiZhangCount=@DuiZhangCount WHERE  RowGuid=@RowGuid ",
              "UPDATE CaiWu_JieSuanDzLog SET ZhiFuMoney=:ZhiFuMoney, ZhiFuCount=:ZhiFuCount,DZBankAMoney=:DZBankAMoney,DZBankBMoney=:DZBankBMoney,DZBankCMoney=:DZBankCMoney,DZBankDMoney=:DZBankDMoney,DuiZhangMoney=:DuiZhangMoney,DuiZhangUser=:DuiZhangUser,DuiZhangResult=:DuiZhangResult,DuiZhangInfo=:DuiZhangInfo,DuiZhangDate=:DuiZhangDate,DuiZhangCount=:DuiZhangCount WHERE  RowGuid=:RowGuid ");
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "ZhiFuMoney", System.Data.DbType.Decimal, ZhiFuMoney);
            db.AddInParameter(command, "ZhiFuCount", System.Data.DbType.Int32, ZhiFuCount);
            db.AddInParameter(command, "DZBankAMoney", System.Data.DbType.Decimal, DZBankAMoney);
            db.AddInParameter(command, "DZBankBMoney", System.Data.DbType.Decimal, DZBankBMoney);
            db.AddInParameter(command, "DZBankCMoney", System.Data.DbType.Decimal, DZBankCMoney);
            db.AddInParameter(command, "DZBankDMoney", System.Data.DbType.Decimal, DZBankDMoney);
            db.AddInParameter(command, "DuiZhangMoney", System.Data.DbType.Decimal, DuiZhangMoney);
            db.AddInParameter(command, "DuiZhangUser", System.Data.DbType.String, DuiZhangUser);
            db.AddInParameter(command, "DuiZhangResult", System.Data.DbType.String, DuiZhangResult);
            db.AddInParameter(command, "DuiZhangInfo", System.Data.DbType.String, DuiZhangInfo);
            db.AddInParameter(command, "DuiZhangDate", System.Data.DbType.DateTime, DuiZhangDate);
            db.AddInParameter(command, "DuiZhangCount", System.Data.DbType.Int32, DuiZhangCount);
            // RowGuid is the only filter, and the affected-row count from ExecuteNonQuery is not
            // returned, so callers cannot tell whether a row matched.
            db.AddInParameter(command, "RowGuid", System.Data.DbType.String, RowGuid);
            db.ExecuteNonQuery(command);
        }

        /// <summary>
        /// 按主键更新全部字段
        /// </summary>
        /// <param name="ZhiFuMoney">ZhiFuMoney(money)</param>
        /// <param name="ZhiFuCount">ZhiFuCount(int)</param>
        /// <param name="JSBankAMoney">JSBankAMoney(money)</param>
        /// <param name="JSBankBMoney">JSBankBMoney(money)</param>
        /// <param name="JSBankCMoney">JSBankCMoney(money)</param>
        /// <param name="JSBankDMoney">JSBankDMoney(money)</param>
        /// <param name="JieSuanMoney">JieSuanMoney(money)</param>
        /// <param name="JieSuanUser">JieSuanUser(nchar)</param>
        /// <param name="JieSuanResult">JieSuanResult(char)</param>
        /// <param name="JieSuanInfo">JieSuanInfo(ntext)</param>
        /// <param name="JieSuanDate">JieSuanDate(datetime)</param>
        /// <param name="JieSuanCount">JieSuanCount(int)</param>
        public void UpdateJieSuanInfo(string RowGuid, decimal ZhiFuMoney, int ZhiFuCount, decimal JSBankAMoney, decimal JSBankBMoney, decimal JSBankCMoney, decimal JSBankDMoney, decimal JieSuanMoney, string JieSuanUser, string JieSuanResult, string JieSuanInfo, DateTime JieSuanDate, int JieSuanCount)
        {
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Writes the settlement-side columns plus the shared ZhiFuMoney and ZhiFuCount; the
            // DZBank and DuiZhang columns keep their stored values.
            string sql = DatabaseSettings.CmdSwitch("UPDATE CaiWu_JieSuanDzLog SET ZhiFuMoney=@ZhiFuMoney, ZhiFuCount=@ZhiFuCount,JSBankAMoney=@JSBankAMoney,JSBankBMoney=@JSBankBMoney,JSBankCMoney=@JSBankCMoney,JSBankDMoney=@JSBankDMoney, JieSuanResult=@JieSuanResult,JieSuanDate=@JieSuanDate,JieSuanUser=@JieSuanUser,JieSuanInfo=@JieSuanInfo,JieSuanMoney=@JieSuanMoney,JieSuanCount=@JieSuanCount WHERE  RowGuid=@RowGuid ",
                "UPDATE CaiWu_JieSuanDzLog SET ZhiFuMoney=:ZhiFuMoney, ZhiFuCount=:ZhiFuCount,JSBankAMoney=:JSBankAMoney,JSBankBMoney=:JSBankBMoney,JSBankCMoney=:JSBankCMoney,JSBankDMoney=:JSBankDMoney, JieSuanResult=:JieSuanResult,JieSuanDate=:JieSuanDate,JieSuanUser=:JieSuanUser,JieSuanInfo=:JieSuanInfo,JieSuanMoney=:JieSuanMoney,JieSuanCount=:JieSuanCount WHERE  RowGuid=:RowGuid ");
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "ZhiFuMoney", System.Data.DbType.Decimal, ZhiFuMoney);
            db.AddInParameter(command, "ZhiFuCount", System.Data.DbType.Int32, ZhiFuCount);
            db.AddInParameter(command, "JSBankAMoney", System.Data.DbType.Decimal, JSBankAMoney);
            db.AddInParameter(command, "JSBankBMoney", System.Data.DbType.Decimal, JSBankBMoney);
            db.AddInParameter(command, "JSBankCMoney", System.Data.DbType.Decimal, JSBankCMoney);
            db.AddInParameter(command, "JSBankDMoney", System.Data.DbType.Decimal, JSBankDMoney);
            db.AddInParameter(command, "JieSuanResult", System.Data.DbType.String, JieSuanResult);
            db.AddInParameter(command, "JieSuanDate", System.Data.DbType.DateTime, JieSuanDate);
            db.AddInParameter(command, "JieSuanUser", System.Data.DbType.String, JieSuanUser);
            db.AddInParameter(command, "JieSuanInfo", System.Data.DbType.String, JieSuanInfo);
            db.AddInParameter(command, "JieSuanMoney", System.Data.DbType.Decimal, JieSuanMoney);
            db.AddInParameter(command, "JieSuanCount", System.Data.DbType.Int32, JieSuanCount);
            db.AddInParameter(command, "RowGuid", System.Data.DbType.String, RowGuid); 
            db.ExecuteNonQuery(command);
        }
        //这个接口是提供给任务管理的，应该说临时增加性质，由于查询接口不支持返回字段为参数的情况，所以提供了这个方法。以后所有的更新操作需要区分时考虑任务管理的情况
        public void UpdateJieSuanInfo(string RowGuid, decimal ZhiFuMoney, int ZhiFuCount, decimal JSBankAMoney, decimal JSBankBMoney, decimal JSBankCMoney, decimal JSBankDMoney, decimal JieSuanMoney)
        {

            // Builds the statement as text through the DB helper: the numbers are written with
            // ToString, and the guid has its quotes doubled. JieSuanResult is fixed to '1', while
            // JieSuanUser, JieSuanInfo, JieSuanDate and JieSuanCount keep their stored values.
            DB.ExecuteNonQuery("update CaiWu_JieSuanDzLog set ZhiFuMoney=" + ZhiFuMoney.ToString() + ", ZhiFuCount=" + ZhiFuCount.ToString() + ",JSBankAMoney=" + JSBankAMoney.ToString() + ",JSBankBMoney=" + JSBankBMoney.ToString() + ",JSBankCMoney=" + JSBankCMoney.ToString() + ",JSBankDMoney=" + JSBankDMoney.ToString() + ",JieSuanMoney=" + JieSuanMoney.ToString() + ",JieSuanResult='1'  WHERE  RowGuid='" + (RowGuid ?? "").Replace("'", "''") + "'");
        }

        public DataView SelectDuiZhangInfo(DateTime DuiZhangDate)
        {
            Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // Matches rows whose DuiZhangDate falls on the same calendar day as the argument,
            // ignoring the time. In the @ form, datediff in days is 0 for a stored 23:59 and an
            // argument of 00:01 on the same day. The colon form compares both dates cut down to
            // yyyy-mm-dd text.
            string sql = DatabaseSettings.CmdSwitch("SELECT RowGuid FROM CaiWu_JieSuanDzLog where datediff(dd,DuiZhangDate,@DuiZhangDate)=0  ",
                "SELECT RowGuid FROM CaiWu_JieSuanDzLog where datediff('day',to_char(DuiZhangDate,'yyyy-mm-dd'),to_char(:DuiZhangDate,'yyyy-mm-dd'))=0 ");
            System.Data.Common.DbCommand command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "DuiZhangDate", System.Data.DbType.DateTime, DuiZhangDate);
            // The view holds only the RowGuid column, one row per log entry on that day, and is
            // empty when there are none.
            return db.ExecuteDataView(command);
        }
    }

}

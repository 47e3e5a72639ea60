/*
 * Finds, deletes and resolves rows of ZHGL_ScanFileSingle, which link a TaskCode to SingleGuid
 * values that each carry an encrypted SQL condition. Select loads the rows for one TaskCode.
 * GetFinalTaskCode runs each row's condition in turn and swaps the TaskCode for the first
 * SingleGuid whose condition counts more than zero. The two delete methods first call
 * DB_ZHGL_ScanFile.Delete_ScanFileAndTask and then remove the single rows with their own commands.
 * Each method opens its own Database, with no shared state or transaction between calls.
 */
namespace Alvorio.ZtbMis.Bizlogic.Sys
{

    /// <summary>
    /// DB 数据操作类
    /// </summary>
    public class DB_ZHGL_ScanFileSingle
    {

        /// <summary>
        /// 数据查询
        /// </summary>
        public System.Data.DataView Select(string TaskCode)
        {
            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(Alvorio.MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // CmdSwitch gets the same query in two spellings, with @ placeholders and with :
            // placeholders, and returns the one that is run. There is no ORDER BY, so rows come
            // back in whatever order the database returns them.
            string sql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("SELECT  BelongXiaQuCode,OperateUserName,OperateDate,Row_ID,YearFlag,RowGuid,TaskCode,SingleGuid,SQLValue,XiaQuCode,Sort,Remark FROM ZHGL_ScanFileSingle WHERE  TaskCode=@TaskCode ",
                                                                "SELECT BelongXiaQuCode,OperateUserName,OperateDate,Row_ID,YearFlag,RowGuid,TaskCode,SingleGuid,SQLValue,XiaQuCode,Sort,Remark FROM ZHGL_ScanFileSingle WHERE  TaskCode=:TaskCode ");
            System.Data.Common.DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "TaskCode", System.Data.DbType.String, TaskCode);
            return db.ExecuteDataView(dbcmd);
        }

        /// <summary>
        /// 数据删除
        /// </summary>
        public void Delete(string SingleGuid)
        {
            // This call runs before the single row is deleted, as a separate command. If the later
            // DELETE fails, its effect is not undone.
            DB_ZHGL_ScanFile file = new DB_ZHGL_ScanFile();
            file.Delete_ScanFileAndTask(SingleGuid);
 

            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(Alvorio.MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string sql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("DELETE FROM ZHGL_ScanFileSingle WHERE  SingleGuid=@SingleGuid ",
                                                                "DELETE FROM ZHGL_ScanFileSingle WHERE  SingleGuid=:SingleGuid ");
            System.Data.Common.DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "SingleGuid", System.Data.DbType.String, SingleGuid);
             db.ExecuteNonQuery(dbcmd);
        }

        /// <summary>
        /// Deletes every single row of one task together with the linked ZHGL_ScanFileAndTask rows,
        /// after first calling Delete_ScanFileAndTask with the TaskCode itself.
        /// </summary>
        public void DeleteByTaskCode(string TaskCode)
        {
            DB_ZHGL_ScanFile file = new DB_ZHGL_ScanFile();
            file.Delete_ScanFileAndTask(TaskCode);


            Microsoft.Practices.EnterpriseLibrary.Data.Database db = Microsoft.Practices.EnterpriseLibrary.Data.DatabaseFactory.CreateDatabase(Alvorio.MisBizLogic2.Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            // The ZHGL_ScanFileAndTask delete must come first, because its subquery reads
            // SingleGuid from the rows that the second statement removes. The Oracle variant wraps
            // both statements in begin…end so they run as one block.
            string sql = Microsoft.Practices.EnterpriseLibrary.Data.Configuration.DatabaseSettings.CmdSwitch("DELETE FROM ZHGL_ScanFileAndTask WHERE TaskCode IN (Select SingleGuid From ZHGL_ScanFileSingle Where TaskCode=@TaskCode);DELETE FROM ZHGL_ScanFileSingle WHERE  TaskCode=@TaskCode ",
                                                                "begin  DELETE FROM ZHGL_ScanFileAndTask WHERE TaskCode IN (Select SingleGuid From ZHGL_ScanFileSingle Where TaskCode=:TaskCode);DELETE FROM ZHGL_ScanFileSingle WHERE  TaskCode=:TaskCode; end; ");
            System.Data.Common.DbCommand dbcmd = db.GetSqlStringCommand(sql);
            db.AddInParameter(dbcmd, "TaskCode", System.Data.DbType.String, TaskCode);
            db.ExecuteNonQuery(dbcmd);
        }

        /// <summary>
        /// 比对返回最终的TaskCode
        /// </summary>
        /// <param name="TaskCode"></param>
        /// <returns></returns>
        public string GetFinalTaskCode(string ClientGuid, string TaskCode,string ProjectGuid,string BiaoDuanGuid)
        {
            // For example, with rows A (empty SqlValue), B (condition returns 0) and C (condition
            // returns 2), A is skipped, B is passed over and C's SingleGuid is returned. With no
            // rows, or with no condition above zero, the input TaskCode comes back unchanged.
            System.Data.DataView dv = new DB_ZHGL_ScanFileSingle().Select(TaskCode);
            if (dv.Count > 0)
            {
                string sql;
                string reTaskCode = TaskCode;
                foreach (System.Data.DataRowView drv in dv)
                {
                    // The column is selected as SQLValue. DataRowView finds it under "SqlValue"
                    // because column lookup ignores case when the name is unique.
                    if (string.IsNullOrEmpty(drv["SqlValue"].ToString()))
                        continue;
                    sql = Alvorio.Frame.Bizlogic.common.Decrypt(drv["SqlValue"].ToString(), "FlowWork");
                    // The placeholders are text replacements, not bound parameters, so quotes are
                    // doubled first. A null argument makes EscapeSqlValue return null, and
                    // string.Replace with a null replacement removes the placeholder.
                    sql = sql.Replace("@BiaoDuanGuid", EscapeSqlValue(BiaoDuanGuid)).Replace("@ProjectGuid", EscapeSqlValue(ProjectGuid)).Replace("@ClientGuid", EscapeSqlValue(ClientGuid));
                    try
                    {
                        // The first row whose scalar result is above zero wins. Later rows are not
                        // run.
                        int iRet = Alvorio.MisBizLogic2.DB.ExecuteToInt(sql);
                        if (iRet > 0)
                        {
                            reTaskCode = drv["SingleGuid"].ToString();
                            break;
                        }
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                }
                return reTaskCode;
            }
            else
            {
                return TaskCode;
            }
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside a quoted SQL literal, e.g. a'b
            // becomes a''b. Null passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}

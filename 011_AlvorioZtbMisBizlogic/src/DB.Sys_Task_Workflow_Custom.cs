/*
 * Writes and removes rows of Sys_Task_Workflow_Custom, which ties a workflow task to a process for
 * one XiaQuCode and carries its own IsEnabled flag. Each method opens its own Database from the
 * configured connection name. It passes a SQL Server text with @ parameters and an Oracle text
 * with : parameters to CmdSwitch and runs the returned statement at once, so the instance keeps no
 * state between calls.
 */
using System;
using System.Data;
using System.Data.Common;
using Alvorio.Frame.Common;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;


namespace Alvorio.ZtbMis.Bizlogic
{
    public class DB_Sys_Task_Workflow_Custom
    {

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(string RowGuid, string TaskGuid, string ProcessGuid, string XiaQuCode, int IsEnabled)
        {
            // The caller supplies RowGuid. No check is made here for an existing row with the same
            // TaskGuid and XiaQuCode, so calling this twice stores two rows, and Select_Custom in
            // DB_Sys_Task_Workflow would then list that task twice.
            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("INSERT INTO Sys_Task_Workflow_Custom(RowGuid,TaskGuid,ProcessGuid,XiaQuCode,IsEnabled) VALUES(@RowGuid,@TaskGuid,@ProcessGuid,@XiaQuCode,@IsEnabled) ", "INSERT INTO Sys_Task_Workflow_Custom(RowGuid,TaskGuid,ProcessGuid,XiaQuCode,IsEnabled) VALUES(:RowGuid,:TaskGuid,:ProcessGuid,:XiaQuCode,:IsEnabled) ");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "RowGuid", DbType.String, RowGuid);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            da.AddInParameter(dc, "ProcessGuid", DbType.String, ProcessGuid);
            da.AddInParameter(dc, "XiaQuCode", DbType.String, XiaQuCode);
            da.AddInParameter(dc, "IsEnabled", DbType.Int32, IsEnabled);
            da.ExecuteNonQuery(dc);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public void Delete(string TaskGuid,string XiaQuCode)
        {

            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            // Removes only one area's customisation, since both TaskGuid and XiaQuCode must match.
            // When no row matches, nothing changes and no error is raised.
            string SQL = DatabaseSettings.CmdSwitch("DELETE FROM Sys_Task_Workflow_Custom WHERE  TaskGuid=@TaskGuid AND XiaQuCode=@XiaQuCode ", "DELETE FROM Sys_Task_Workflow_Custom WHERE  TaskGuid=:TaskGuid AND XiaQuCode=:XiaQuCode ");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            da.AddInParameter(dc, "XiaQuCode", DbType.String, XiaQuCode);
            da.ExecuteNonQuery(dc);
        }
        /// <summary>
        /// Removes a task's customisations for every XiaQuCode. DB_Sys_Task_Workflow.Delete calls
        /// this before deleting the task row itself.
        /// </summary>
        public void Delete(string TaskGuid)
        {

            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("DELETE FROM Sys_Task_Workflow_Custom WHERE  TaskGuid=@TaskGuid", "DELETE FROM Sys_Task_Workflow_Custom WHERE  TaskGuid=:TaskGuid");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            da.ExecuteNonQuery(dc);
        }



    }
}

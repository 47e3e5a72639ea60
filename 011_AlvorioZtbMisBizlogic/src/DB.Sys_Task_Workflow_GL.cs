/*
 * Manages workflow task definitions in Sys_Task_Workflow: insert, full update, an enable switch, a
 * cascading delete, a lookup of one row into a Detail object, and two filtered listings. Every
 * method opens its own Database from the configured connection name. Each hands a SQL Server text
 * (@ parameters) and an Oracle text (: parameters) to CmdSwitch, which returns the text that runs.
 * Select_Common joins Workflow_Process to add ProcessName. Select_Custom joins
 * Sys_Task_Workflow_Custom, the table written by DB_Sys_Task_Workflow_Custom, to show per-area
 * overrides. Delete clears rows in related tables before removing the task itself.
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
    /// <summary>
    /// DAO数据访问层
    /// </summary>
    public class DB_Sys_Task_Workflow
    {

        /// <summary>
        /// Holds one Sys_Task_Workflow row plus ProcessName from the Workflow_Process join, as
        /// GetDetail fills it.
        /// </summary>
        [Serializable]
        public class Detail_Sys_Task_Workflow
        {
            #region Model
            /// <summary>
            /// Backing fields. The string fields stay null and the int fields stay 0 for any column
            /// GetDetail finds NULL, and for all of them when no row matches.
            /// </summary>
            private string _TaskGuid;
            private string _TaskCode;
            private string _TaskDesc;
            private string _ProcessGuid;
            private string _ProjectJiaoYiType;
            private int _IsEnabled;
            private int _Sort;
            private string _ProcessName;
            public string TaskGuid
            {
                set { _TaskGuid = value; }
                get { return _TaskGuid; }
            }
            /// <summary>
            /// 流程节点编码，应该是系统中定义的，不随着版本变化。
            /// </summary>
            public string TaskCode
            {
                set { _TaskCode = value; }
                get { return _TaskCode; }
            }
            /// <summary>
            /// 流程节点
            /// </summary>
            public string TaskDesc
            {
                set { _TaskDesc = value; }
                get { return _TaskDesc; }
            }
            /// <summary>
            /// 流程标识
            /// </summary>
            public string ProcessGuid
            {
                set { _ProcessGuid = value; }
                get { return _ProcessGuid; }
            }
            /// <summary>
            /// 业务类型，即项目分类信息，如基础设施施工项目
            /// </summary>
            public string ProjectJiaoYiType
            {
                set { _ProjectJiaoYiType = value; }
                get { return _ProjectJiaoYiType; }
            }
            /// <summary>
            /// 是否启用，1-启用，0-不启用。默认为启用
            /// </summary>
            public int IsEnabled
            {
                set { _IsEnabled = value; }
                get { return _IsEnabled; }
            }
            /// <summary>
            /// 项目进度，用于流程引擎，根据此排序来找到当前节点位置。
            /// </summary>
            public int Sort
            {
                set { _Sort = value; }
                get { return _Sort; }
            }
            /// <summary>
            /// Not a Sys_Task_Workflow column. GetDetail takes it from the left-joined
            /// Workflow_Process and leaves it null when no process matches ProcessGuid.
            /// </summary>
            public string ProcessName
            {
                set { _ProcessName = value; }
                get { return _ProcessName; }
            }
            #endregion Model

        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public void Insert(string TaskGuid, string TaskCode, string TaskDesc, string ProcessGuid, string ProjectJiaoYiType, int IsEnabled, int Sort)
        {
            // TaskGuid comes from the caller and is not generated here. No check is made for an
            // existing row with that TaskGuid.
            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("INSERT INTO Sys_Task_Workflow(TaskGuid,TaskCode,TaskDesc,ProcessGuid,ProjectJiaoYiType,IsEnabled,Sort) VALUES(@TaskGuid,@TaskCode,@TaskDesc,@ProcessGuid,@ProjectJiaoYiType,@IsEnabled,@Sort)", "INSERT INTO Sys_Task_Workflow(TaskGuid,TaskCode,TaskDesc,ProcessGuid,ProjectJiaoYiType,IsEnabled,Sort) VALUES(:TaskGuid,:TaskCode,:TaskDesc,:ProcessGuid,:ProjectJiaoYiType,:IsEnabled,:Sort)");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            da.AddInParameter(dc, "TaskCode", DbType.String, TaskCode);
            da.AddInParameter(dc, "TaskDesc", DbType.String, TaskDesc);
            da.AddInParameter(dc, "ProcessGuid", DbType.String, ProcessGuid);
            da.AddInParameter(dc, "ProjectJiaoYiType", DbType.String, ProjectJiaoYiType);
            da.AddInParameter(dc, "IsEnabled", DbType.Int32, IsEnabled);
            da.AddInParameter(dc, "Sort", DbType.Int32, Sort);
            da.ExecuteNonQuery(dc);
        }


        //查询通用节点定义
        public DataView Select_Common(string TaskCode, string ProjectJiaoYiType)
        {
            // WHERE 1=1 lets each optional filter be appended with a leading and. The two strings
            // are built side by side so that both dialects get the same filters in the same order.
            // The left join keeps tasks whose ProcessGuid has no Workflow_Process row, with
            // ProcessName null.
            string SQL = "SELECT  a.*,b.ProcessName FROM Sys_Task_Workflow a left join Workflow_Process b on a.ProcessGuid=b.ProcessGuid  WHERE  1=1 ";
            string SQL2 = SQL;
            // A null or empty ProjectJiaoYiType adds no filter, so tasks of every type are
            // returned.
            if (!string.IsNullOrEmpty(ProjectJiaoYiType))
            {
                SQL += " and a.ProjectJiaoYiType=@ProjectJiaoYiType";
                SQL2 += " and a.ProjectJiaoYiType=:ProjectJiaoYiType";
            }
            if (!string.IsNullOrEmpty(TaskCode))
            {
                // This is a substring match, because the parameter is wrapped in % wildcards. For
                // example, TaskCode "01" matches stored codes such as "A01" and "0123".
                SQL += " and a.TaskCode like '%'+ @TaskCode +'%'";
                SQL2 += " and a.TaskCode like '%'+ :TaskCode +'%'";
            }
            // The highest Sort comes first, and rows with equal Sort have no fixed order between
            // them.
            SQL += " Order By Sort Desc";
            SQL2 += " Order By Sort Desc";
            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string CmdSQL = DatabaseSettings.CmdSwitch(SQL, SQL2);
            DbCommand dc = da.GetSqlStringCommand(CmdSQL);
            // Both parameters are bound whether or not their filter was appended above.
            da.AddInParameter(dc, "TaskCode", DbType.String, TaskCode);
            da.AddInParameter(dc, "ProjectJiaoYiType", DbType.String, ProjectJiaoYiType);
            return da.ExecuteDataView(dc);

        }
        //查询针对行政区划，定制的节点
        public DataView Select_Custom(string TaskCode, string ProjectJiaoYiType, string XiaQuCode)
        {

            // The XiaQuCode test sits in the join condition rather than the WHERE, so every task
            // is kept. It is joined to any custom rows for that area, or appears once with null b
            // columns, and isnull then reports the requested code. For example, with XiaQuCode
            // "X1", a task customised only for "X2" still appears, with RowGuid and
            // CustomProcessGuid null and XiaQuCode "X1".
            string SQL = "select a.*,b.RowGuid,b.ProcessGuid as CustomProcessGuid,b.IsEnabled,isnull(b.XiaQuCode,@XiaQuCode) as XiaQuCode from Sys_Task_Workflow a left join Sys_Task_Workflow_Custom b on a.TaskGuid=b.TaskGuid and b.XiaQuCode=@XiaQuCode     WHERE  1=1 ";
            string SQL2 = "select a.*,b.RowGuid,b.ProcessGuid as CustomProcessGuid,b.IsEnabled,nvl(b.XiaQuCode,:XiaQuCode) as XiaQuCode from Sys_Task_Workflow a left join Sys_Task_Workflow_Custom b on a.TaskGuid=b.TaskGuid and b.XiaQuCode=:XiaQuCode     WHERE  1=1 ";
            if (!string.IsNullOrEmpty(ProjectJiaoYiType))
            {
                SQL += " and a.ProjectJiaoYiType=@ProjectJiaoYiType";
                SQL2 += " and a.ProjectJiaoYiType=:ProjectJiaoYiType";
            }
            if (!string.IsNullOrEmpty(XiaQuCode))
            {
                // In the SQL Server text this condition holds for every row the join produced,
                // since b.XiaQuCode is either null (replaced by the code) or already equal to it.
                // The Oracle text compares b.XiaQuCode directly, which keeps only tasks that have
                // a custom row for the code.
                SQL += " and isnull(b.XiaQuCode,@XiaQuCode)=@XiaQuCode";
                SQL2 += " and b.XiaQuCode=:XiaQuCode";
            }
            if (!string.IsNullOrEmpty(TaskCode))
            {
                SQL += " and a.TaskCode like '%'+ @TaskCode +'%'";
                SQL2 += " and a.TaskCode like '%'+ :TaskCode +'%'";
            }

            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string CmdSQL = DatabaseSettings.CmdSwitch(SQL, SQL2);
            DbCommand dc = da.GetSqlStringCommand(CmdSQL);
            da.AddInParameter(dc, "TaskCode", DbType.String, TaskCode);
            da.AddInParameter(dc, "ProjectJiaoYiType", DbType.String, ProjectJiaoYiType);
            da.AddInParameter(dc, "XiaQuCode", DbType.String, XiaQuCode);
            return da.ExecuteDataView(dc);



        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string TaskGuid,string TaskCode)
        {

            // Only an exact empty string triggers the lookup, so a null TaskCode is passed on as
            // null. When no row has that TaskGuid, ExecuteScalar yields null and Convert.ToString
            // turns it into an empty string.
            if (TaskCode=="")
            {
                Database taskDb = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
                DbCommand taskCmd = taskDb.GetSqlStringCommand(DatabaseSettings.CmdSwitch("Select TaskCode From Sys_Task_Workflow Where TaskGuid=@TaskGuid", "Select TaskCode From Sys_Task_Workflow Where TaskGuid=:TaskGuid"));
                taskDb.AddInParameter(taskCmd, "TaskGuid", DbType.String, TaskGuid);
                TaskCode = Convert.ToString(taskDb.ExecuteScalar(taskCmd));

            }
            // Rows that refer to the task are removed before the task row. First DeleteByTaskCode
            // runs with the code, then the participator and custom rows are deleted by TaskGuid.
            // Each call runs its own command, so an exception stops the sequence with the earlier
            // deletes already done.
            new Alvorio.ZtbMis.Bizlogic.Sys.DB_ZHGL_ScanFileSingle().DeleteByTaskCode(TaskCode);
            new DB_Sys_Task_Workflow_Participator().DeleteByTaskGuid(TaskGuid);
            new DB_Sys_Task_Workflow_Custom().Delete(TaskGuid);
            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("DELETE FROM Sys_Task_Workflow WHERE  TaskGuid=@TaskGuid ", "DELETE FROM Sys_Task_Workflow WHERE  TaskGuid=:TaskGuid ");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            da.ExecuteNonQuery(dc);
        }

        /// <summary>
        /// 启用或禁用
        /// </summary>
        public static void UpdateEnabled(string TaskGuid,int IsEnabled)
        {

            // Changes only IsEnabled, leaving the other columns untouched, along with the
            // Sys_Task_Workflow_Custom rows that carry their own IsEnabled. An unknown TaskGuid
            // updates nothing.
            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("UPDATE Sys_Task_Workflow SET IsEnabled=@IsEnabled WHERE  TaskGuid=@TaskGuid ", "UPDATE Sys_Task_Workflow SET IsEnabled=:IsEnabled WHERE  TaskGuid=:TaskGuid ");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "IsEnabled", DbType.Int32, IsEnabled);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            da.ExecuteNonQuery(dc);



        }

        /// <summary>
        /// 获得数据详情
        /// </summary>
        public DB_Sys_Task_Workflow.Detail_Sys_Task_Workflow GetDetail(string TaskGuid)
        {
            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("SELECT  a.*,b.ProcessName FROM Sys_Task_Workflow a left join Workflow_Process b on a.ProcessGuid=b.ProcessGuid where  a.TaskGuid=@TaskGuid ", "SELECT  a.*,b.ProcessName FROM Sys_Task_Workflow a left join Workflow_Process b on a.ProcessGuid=b.ProcessGuid WHERE  a.TaskGuid=:TaskGuid ");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            // The model is created before reading, so a TaskGuid with no row still returns an
            // object, with every property at its default, instead of null. A null TaskGuid on the
            // result is how a missing row shows.
            DB_Sys_Task_Workflow.Detail_Sys_Task_Workflow Model = new DB_Sys_Task_Workflow.Detail_Sys_Task_Workflow();
            using (IDataReader dr = da.ExecuteReader(dc))
            {
                // Only the first row is read. TaskGuid is the sole filter, and any further rows
                // are ignored.
                if (dr.Read())
                {
                    // Each column is copied only when it is not NULL, so a NULL leaves its
                    // property at null or 0.
                    if (!Convert.IsDBNull(dr["TaskGuid"]))
                    {
                        Model.TaskGuid = Convert.ToString(dr["TaskGuid"]);
                    }
                    if (!Convert.IsDBNull(dr["TaskCode"]))
                    {
                        Model.TaskCode = Convert.ToString(dr["TaskCode"]);
                    }
                    if (!Convert.IsDBNull(dr["TaskDesc"]))
                    {
                        Model.TaskDesc = Convert.ToString(dr["TaskDesc"]);
                    }
                    if (!Convert.IsDBNull(dr["ProcessGuid"]))
                    {
                        Model.ProcessGuid = Convert.ToString(dr["ProcessGuid"]);
                    }
                    if (!Convert.IsDBNull(dr["ProjectJiaoYiType"]))
                    {
                        Model.ProjectJiaoYiType = Convert.ToString(dr["ProjectJiaoYiType"]);
                    }
                    if (!Convert.IsDBNull(dr["IsEnabled"]))
                    {
                        Model.IsEnabled = Convert.ToInt32(dr["IsEnabled"]);
                    }
                    if (!Convert.IsDBNull(dr["Sort"]))
                    {
                        Model.Sort = Convert.ToInt32(dr["Sort"]);
                    }
                    if (!Convert.IsDBNull(dr["ProcessName"]))
                    {
                        Model.ProcessName = Convert.ToString(dr["ProcessName"]);
                    }

                }
            }
            return Model;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(string TaskGuid, string TaskCode, string TaskDesc, string ProcessGuid, string ProjectJiaoYiType, int IsEnabled, int Sort)
        {

            // Overwrites every column except TaskGuid, the key, so callers pass the current value
            // of any field they do not mean to change, such as the existing Sort. When no row
            // matches TaskGuid, nothing changes.
            Database da = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("UPDATE Sys_Task_Workflow SET TaskCode=@TaskCode,TaskDesc=@TaskDesc,ProcessGuid=@ProcessGuid,ProjectJiaoYiType=@ProjectJiaoYiType,IsEnabled=@IsEnabled,Sort=@Sort WHERE  TaskGuid=@TaskGuid ", "UPDATE Sys_Task_Workflow SET TaskCode=:TaskCode,TaskDesc=:TaskDesc,ProcessGuid=:ProcessGuid,ProjectJiaoYiType=:ProjectJiaoYiType,IsEnabled=:IsEnabled,Sort=:Sort WHERE  TaskGuid=:TaskGuid ");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "TaskCode", DbType.String, TaskCode);
            da.AddInParameter(dc, "TaskDesc", DbType.String, TaskDesc);
            da.AddInParameter(dc, "ProcessGuid", DbType.String, ProcessGuid);
            da.AddInParameter(dc, "ProjectJiaoYiType", DbType.String, ProjectJiaoYiType);
            da.AddInParameter(dc, "IsEnabled", DbType.Int32, IsEnabled);
            da.AddInParameter(dc, "Sort", DbType.Int32, Sort);
            da.AddInParameter(dc, "TaskGuid", DbType.String, TaskGuid);
            da.ExecuteNonQuery(dc);
        }




    }
}

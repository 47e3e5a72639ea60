// Own code no part holds (the workflow engine's business library), written from 011's calls: the
// engine's codes, records and tables (Workflow_PV_Instance, Workflow_WorkItem,
// Workflow_Transition_Instance, Workflow_PVI_MisTableRow) on the AlvorioMis_ConnectionString
// database.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Alvorio.MisBizLogic2;
using Alvorio.Workflow.Bizlogic.Entity;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Workflow.Bizlogic
{
    public class CodeDictionary
    {
        public enum TrueOrFalse { False = 0, True = 1 }

        /// <summary>What a participator entry names.</summary>
        public enum ParticipatorType { UserGuid = 1, RoleGuid = 2 }

        public enum WorkItemStatus { Finished = 2, Agented = 3, Finished_Flow = 4, Finished_Stop = 5 }

        public enum ProcessInstanceStatus { Running = 1, Suspended = 2, Stopped = 3 }
    }

    internal static class WorkflowDb
    {
        /// <summary>Runs SQL whose @-named parameters are given in pairs (name, value).</summary>
        internal static Database Open(string sql, out DbCommand cmd, params string[] pairs)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            for (int i = 0; i < pairs.Length; i += 2)
                sql = sql.Replace("@" + pairs[i], p + pairs[i]);
            cmd = db.GetSqlStringCommand(sql);
            for (int i = 0; i < pairs.Length; i += 2)
                db.AddInParameter(cmd, p + pairs[i], DbType.String, pairs[i + 1]);
            return db;
        }

        internal static DataView Select(string sql, params string[] pairs)
        {
            DbCommand cmd;
            Database db = Open(sql, out cmd, pairs);
            return db.ExecuteDataView(cmd);
        }

        internal static void Execute(string sql, params string[] pairs)
        {
            DbCommand cmd;
            Database db = Open(sql, out cmd, pairs);
            db.ExecuteNonQuery(cmd);
        }
    }

    public class DB_Workflow_Transition_Instance
    {
        /// <summary>The transitions of the process instance that lead into the activity instance.</summary>
        public DataView Select_by_TgtActInstGuid(string ProcessVersionInstanceGuid, string TgtActInstGuid)
        {
            return WorkflowDb.Select("SELECT * FROM Workflow_Transition_Instance WHERE ProcessVersionInstanceGuid=@PVIGuid AND TgtActInstGuid=@TgtActInstGuid",
                "PVIGuid", ProcessVersionInstanceGuid, "TgtActInstGuid", TgtActInstGuid);
        }
    }

    public class DB_Workflow_WorkItem
    {
        /// <summary>The handled work items of an activity instance.</summary>
        public DataView Select_Handler_Of_ActivityInsance(string ProcessVersionInstanceGuid, string ActivityInstanceGuid)
        {
            return WorkflowDb.Select("SELECT * FROM Workflow_WorkItem WHERE ProcessVersionInstanceGuid=@PVIGuid AND ActivityInstanceGuid=@AIGuid AND OperationDate IS NOT NULL",
                "PVIGuid", ProcessVersionInstanceGuid, "AIGuid", ActivityInstanceGuid);
        }

        /// <summary>The work items of an activity instance that were finished (by the handler or an agent), latest first.</summary>
        public DataView Select_Finished_WorkItem(string ProcessVersionInstanceGuid, string ActivityInstanceGuid)
        {
            DataView dv = WorkflowDb.Select("SELECT * FROM Workflow_WorkItem WHERE ProcessVersionInstanceGuid=@PVIGuid AND ActivityInstanceGuid=@AIGuid AND Status IN ("
                + (int)CodeDictionary.WorkItemStatus.Finished + "," + (int)CodeDictionary.WorkItemStatus.Agented + ")",
                "PVIGuid", ProcessVersionInstanceGuid, "AIGuid", ActivityInstanceGuid);
            dv.Sort = "OperationDate desc";
            return dv;
        }
    }

    public class DB_Workflow_PVI
    {
        /// <summary>The process instance (status Running when it is not found).</summary>
        public E_PV_Instance ProcessVersion_Instance_Detail(string ProcessVersionInstanceGuid)
        {
            DataView dv = WorkflowDb.Select("SELECT * FROM Workflow_PV_Instance WHERE ProcessVersionInstanceGuid=@PVIGuid", "PVIGuid", ProcessVersionInstanceGuid);
            E_PV_Instance pvi = new E_PV_Instance { ProcessVersionInstanceGuid = ProcessVersionInstanceGuid, Status = CodeDictionary.ProcessInstanceStatus.Running };
            if (dv.Count > 0 && dv[0]["Status"] != DBNull.Value)
                pvi.Status = (CodeDictionary.ProcessInstanceStatus)Convert.ToInt32(dv[0]["Status"]);
            return pvi;
        }
    }

    public class PublicFunction
    {
        /// <summary>Deletes a process instance with its work items, transitions and business-row link; Message tells what was done.</summary>
        public static void ProcessVersionInstance_Delete(string ProcessVersionInstanceGuid, ref string Message)
        {
            WorkflowDb.Execute("DELETE FROM Workflow_WorkItem WHERE ProcessVersionInstanceGuid=@PVIGuid", "PVIGuid", ProcessVersionInstanceGuid);
            WorkflowDb.Execute("DELETE FROM Workflow_Transition_Instance WHERE ProcessVersionInstanceGuid=@PVIGuid", "PVIGuid", ProcessVersionInstanceGuid);
            WorkflowDb.Execute("DELETE FROM Workflow_PVI_MisTableRow WHERE PVIGuid=@PVIGuid", "PVIGuid", ProcessVersionInstanceGuid);
            WorkflowDb.Execute("DELETE FROM Workflow_PV_Instance WHERE ProcessVersionInstanceGuid=@PVIGuid", "PVIGuid", ProcessVersionInstanceGuid);
            Message = "流程实例已删除";
        }
    }

    public class Tools
    {
        /// <summary>The entries without repeats, in first-seen order.</summary>
        public static string[] RemoveDup(string[] values)
        {
            List<string> result = new List<string>();
            foreach (string value in values)
                if (!result.Contains(value)) result.Add(value);
            return result.ToArray();
        }
    }
}

namespace Alvorio.Workflow.Bizlogic.Entity
{
    public class E_WorkItem
    {
        public string WorkItemGuid = "";
        public string ProcessVersionInstanceGuid = "";
        public string ActivityInstanceGuid = "";
        public string Transactor = "";
        public DateTime OperationDate;
        public string Opinion = "";
        public CodeDictionary.WorkItemStatus Status;
    }

    public class E_Activity_Instance
    {
        public string ActivityInstanceGuid = "";
        /// <summary>Whether the activity instance was reached by sending work back.</summary>
        public CodeDictionary.TrueOrFalse RollBackTag;
    }

    public class E_PV_Instance
    {
        public string ProcessVersionInstanceGuid = "";
        public CodeDictionary.ProcessInstanceStatus Status;
    }
}

namespace Alvorio.Workflow.Bizlogic.Extra
{
    /// <summary>The users the workflow names (frame users).</summary>
    public class WorkFlow_User
    {
        public Alvorio.Frame.UserManage2.Entity.E_Frame_User GetDetailByUserGuid(string UserGuid)
        {
            return new Alvorio.Frame.UserManage2.User2().GetDetailByUserGuid(UserGuid);
        }
    }
}

/*
 * Reads and writes rows of the Sys_Task_Workflow_Participator table, whose columns tie a process,
 * task, activity and XiaQuCode to one participator. Each public method builds its own Database
 * from the AlvorioMis_ConnectionString name. It passes its statement to DatabaseSettings.CmdSwitch
 * in both @-parameter and :-parameter syntax, binds values as named parameters and runs the
 * statement, so calls share no connection or state. Insert creates rows keyed by a caller-supplied
 * RowGuid, which GetDetail, Delete and UpdateBelongDept then address. Select and DeleteByTaskGuid
 * work on groups of rows.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using MisBiz = Alvorio.MisBizLogic2;
using Alvorio.Frame.Common;

namespace Alvorio.ZtbMis.Bizlogic
{
	/// <summary>
	/// Data access for Sys_Task_Workflow_Participator rows; every method opens its database from
	/// the AlvorioMis_ConnectionString setting.
	/// </summary>
	public class DB_Sys_Task_Workflow_Participator
	{
        /// <summary>
        /// Returns the rows whose ActivityGuid, TaskGuid and XiaQuCode all equal the arguments, as
        /// the default view of the first result table. A null argument is bound as the empty
        /// string, so it matches only rows storing '' in that column and never NULL ones; for
        /// example Select(null, "t1", "x") finds rows with ActivityGuid='' and TaskGuid='t1'.
        /// </summary>
        public DataView Select(string ActivityGuid, string TaskGuid, string XiaQuCode)
        {
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("Select * from Sys_Task_Workflow_Participator where ActivityGuid=@ActivityGuid and TaskGuid=@TaskGuid and XiaQuCode=@XiaQuCode", "Select * from Sys_Task_Workflow_Participator where ActivityGuid=:ActivityGuid and TaskGuid=:TaskGuid and XiaQuCode=:XiaQuCode");
            DbCommand DbComm = db.GetSqlStringCommand(sql);
            db.AddInParameter(DbComm, "ActivityGuid", DbType.String, ActivityGuid ?? "");
            db.AddInParameter(DbComm, "TaskGuid", DbType.String, TaskGuid ?? "");
            db.AddInParameter(DbComm, "XiaQuCode", DbType.String, XiaQuCode ?? "");
            return db.ExecuteDataSet(DbComm).Tables[0].DefaultView;
        }
        /// <summary>
        /// Deletes the row or rows with the given RowGuid. A null id is bound as '' and so removes
        /// only rows stored with an empty RowGuid. The affected count is ignored, so an unmatched
        /// id raises no error.
        /// </summary>
        public void Delete(string RowGuid)
        {
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("Delete from Sys_Task_Workflow_Participator where RowGuid=@RowGuid", "Delete from Sys_Task_Workflow_Participator where RowGuid=:RowGuid");
            DbCommand DbComm = db.GetSqlStringCommand(sql);
            db.AddInParameter(DbComm, "RowGuid", DbType.String, RowGuid ?? "");
            db.ExecuteNonQuery(DbComm);
        }
        /// <summary>
        /// Removes every participator row of one task, whatever its activity or XiaQuCode. Null is
        /// bound as '' in the same way as in Delete.
        /// </summary>
        public void DeleteByTaskGuid(string TaskGuid)
        {
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string sql = DatabaseSettings.CmdSwitch("Delete from Sys_Task_Workflow_Participator where TaskGuid=@TaskGuid", "Delete from Sys_Task_Workflow_Participator where TaskGuid=:TaskGuid");
            DbCommand DbComm = db.GetSqlStringCommand(sql);
            db.AddInParameter(DbComm, "TaskGuid", DbType.String, TaskGuid ?? "");
            db.ExecuteNonQuery(DbComm);
        }

        /// <summary>
        /// Serializable property bag holding one table row as GetDetail fills it. Every property is
        /// a plain get/set over its backing field with no checks. Int fields default to 0 and
        /// strings to null.
        /// </summary>
        [Serializable()]
        public class Detail_Sys_Task_Workflow_Participator
		{
			public Detail_Sys_Task_Workflow_Participator() {}
			
			private int _Row_ID;
			public int Row_ID
			{
				get { return _Row_ID;}
				set { _Row_ID = value;}
			}
						
			private string _ProcessGuid;
			public string ProcessGuid
			{
				get { return _ProcessGuid;}
				set { _ProcessGuid = value;}
			}
						
			private string _TaskGuid;
			public string TaskGuid
			{
				get { return _TaskGuid;}
				set { _TaskGuid = value;}
			}
						
			private string _XiaQuCode;
			public string XiaQuCode
			{
				get { return _XiaQuCode;}
				set { _XiaQuCode = value;}
			}
						
			private string _ParticipatorGuid;
			public string ParticipatorGuid
			{
				get { return _ParticipatorGuid;}
				set { _ParticipatorGuid = value;}
			}
						
			private string _ActivityGuid;
			public string ActivityGuid
			{
				get { return _ActivityGuid;}
				set { _ActivityGuid = value;}
			}
						
			private string _ParticipatorName;
			public string ParticipatorName
			{
				get { return _ParticipatorName;}
				set { _ParticipatorName = value;}
			}
						
			private int _Type;
			public int Type
			{
				get { return _Type;}
				set { _Type = value;}
			}
						
			private string _BelongDept;
			public string BelongDept
			{
				get { return _BelongDept;}
				set { _BelongDept = value;}
			}
						
			private string _RowGuid;
			public string RowGuid
			{
				get { return _RowGuid;}
				set { _RowGuid = value;}
			}

            private string _ProcessVersionGuid;
            public string ProcessVersionGuid
            {
                get { return _ProcessVersionGuid; }
                set { _ProcessVersionGuid = value; }
            }

        }
		/// <summary>
		/// Copies the first row matching RowGuid into a new Detail object, skipping DBNull columns
		/// so they keep their defaults (0 or null). When no row matches, it still returns an empty
		/// object rather than null, so callers test a field such as RowGuid to see whether the row
		/// exists. Unlike Select, a null RowGuid is bound unchanged.
		/// </summary>
		public Detail_Sys_Task_Workflow_Participator GetDetail(string RowGuid) 
		{
			Database database  =  DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
			string cmdString  =  DatabaseSettings.CmdSwitch("SELECT * FROM Sys_Task_Workflow_Participator WHERE  RowGuid=@RowGuid ","SELECT * FROM Sys_Task_Workflow_Participator WHERE  RowGuid=:RowGuid ");
			DbCommand dbCommand = database.GetSqlStringCommand(cmdString);
				
			database.AddInParameter(dbCommand, "RowGuid", DbType.String, RowGuid);
				
			Detail_Sys_Task_Workflow_Participator objDetail = new Detail_Sys_Task_Workflow_Participator();
            // The using block disposes the reader even when a conversion below throws.
            using (IDataReader dr = database.ExecuteReader(dbCommand))
			{
				// Read is called once, so if several rows share the RowGuid only the first one
				// returned is copied.
				if (dr.Read()){
					if (!Convert.IsDBNull(dr["Row_ID"]))
					{
						objDetail.Row_ID = Convert.ToInt32(dr["Row_ID"]);
					}

					if (!Convert.IsDBNull(dr["ProcessGuid"]))
					{
						objDetail.ProcessGuid = Convert.ToString(dr["ProcessGuid"]);
					}

					if (!Convert.IsDBNull(dr["TaskGuid"]))
					{
						objDetail.TaskGuid = Convert.ToString(dr["TaskGuid"]);
					}

					if (!Convert.IsDBNull(dr["XiaQuCode"]))
					{
						objDetail.XiaQuCode = Convert.ToString(dr["XiaQuCode"]);
					}

					if (!Convert.IsDBNull(dr["ParticipatorGuid"]))
					{
						objDetail.ParticipatorGuid = Convert.ToString(dr["ParticipatorGuid"]);
					}

					if (!Convert.IsDBNull(dr["ActivityGuid"]))
					{
						objDetail.ActivityGuid = Convert.ToString(dr["ActivityGuid"]);
					}

					if (!Convert.IsDBNull(dr["ParticipatorName"]))
					{
						objDetail.ParticipatorName = Convert.ToString(dr["ParticipatorName"]);
					}

					if (!Convert.IsDBNull(dr["Type"]))
					{
						objDetail.Type = Convert.ToInt32(dr["Type"]);
					}

					if (!Convert.IsDBNull(dr["BelongDept"]))
					{
						objDetail.BelongDept = Convert.ToString(dr["BelongDept"]);
					}

					if (!Convert.IsDBNull(dr["RowGuid"]))
					{
						objDetail.RowGuid = Convert.ToString(dr["RowGuid"]);
					}

				}

			}
			return objDetail;
		}
        /// <summary>
        /// Sets BelongDept on the row with the given RowGuid; this is the only method here that
        /// writes that column, since Insert leaves it out. The affected-row count is discarded, so
        /// an unknown RowGuid changes nothing and raises no error.
        /// </summary>
        public void UpdateBelongDept(string RowGuid,string BelongDept)
        {
            Database db = DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
            string strSql = DatabaseSettings.CmdSwitch("UPDATE Sys_Task_Workflow_Participator SET BelongDept=@BelongDept WHERE  RowGuid=@RowGuid ", "UPDATE Sys_Task_Workflow_Participator SET BelongDept=:BelongDept WHERE  RowGuid=:RowGuid ");
            DbCommand DbComm = db.GetSqlStringCommand(strSql);
            db.AddInParameter(DbComm, "BelongDept", DbType.String, BelongDept);
            db.AddInParameter(DbComm, "RowGuid", DbType.String, RowGuid);
            db.ExecuteNonQuery(DbComm);
        }
		/// <summary>
		/// Adds one row from the arguments, binding values, null ones included, as given. Row_ID
		/// and BelongDept are not in the column list, so they take whatever the table supplies, and
		/// BelongDept can be set later through UpdateBelongDept. Reusing a RowGuid makes Delete
		/// remove both rows while GetDetail sees only one.
		/// </summary>
		public void Insert(string ProcessGuid, string TaskGuid, string XiaQuCode, string ParticipatorGuid, string ActivityGuid, string ParticipatorName, int Type, string RowGuid,string ProcessVersionGuid) 
		{
			Database db  =  DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName("AlvorioMis_ConnectionString"));
			string strSql  =  DatabaseSettings.CmdSwitch("INSERT INTO Sys_Task_Workflow_Participator(ProcessGuid,TaskGuid,XiaQuCode,ParticipatorGuid,ActivityGuid,ParticipatorName,Type,RowGuid,ProcessVersionGuid) VALUES(@ProcessGuid,@TaskGuid,@XiaQuCode,@ParticipatorGuid,@ActivityGuid,@ParticipatorName,@Type,@RowGuid,@ProcessVersionGuid) ","INSERT INTO Sys_Task_Workflow_Participator(ProcessGuid,TaskGuid,XiaQuCode,ParticipatorGuid,ActivityGuid,ParticipatorName,Type,RowGuid,ProcessVersionGuid) VALUES(:ProcessGuid,:TaskGuid,:XiaQuCode,:ParticipatorGuid,:ActivityGuid,:ParticipatorName,:Type,:RowGuid,:ProcessVersionGuid) ");
			DbCommand DbComm  =  db.GetSqlStringCommand(strSql);
			db.AddInParameter(DbComm, "ProcessGuid", DbType.String, ProcessGuid);
            db.AddInParameter(DbComm, "ProcessVersionGuid", DbType.String, ProcessVersionGuid);
			db.AddInParameter(DbComm, "TaskGuid", DbType.String, TaskGuid);
			db.AddInParameter(DbComm, "XiaQuCode", DbType.String, XiaQuCode);
			db.AddInParameter(DbComm, "ParticipatorGuid", DbType.String, ParticipatorGuid);
			db.AddInParameter(DbComm, "ActivityGuid", DbType.String, ActivityGuid);
			db.AddInParameter(DbComm, "ParticipatorName", DbType.String, ParticipatorName);
			db.AddInParameter(DbComm, "Type", DbType.Int32, Type);
			db.AddInParameter(DbComm, "RowGuid", DbType.String, RowGuid);
            db.ExecuteNonQuery(DbComm);
		}
	}
}

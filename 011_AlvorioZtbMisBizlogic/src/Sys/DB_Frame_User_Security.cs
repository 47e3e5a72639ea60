/*
 * Keeps one frame_user_security row per user, holding a lock time and a last password change time.
 * Each method builds a Database from Frame_ConnectionString and picks the @ or : parameter prefix
 * depending on whether the provider factory is the Oracle client factory. LockUser stamps the
 * current time. CheckIsLock treats the user as locked while that stamp falls within the
 * Frame_LockMinute window, or within the same calendar day when no window is configured.
 * UnlockUser moves the stamp back just far enough that the matching rule no longer holds.
 * CheckIsNeedUpdatePassWord compares the last change time against PasswordExpiryDate days, and
 * reading it can insert or fill that time.
 */
using System;
using System.Data;
using System.Data.Common;
using Alvorio.Common;
using Alvorio.Frame.Common.Entity;
using Alvorio.Frame.UserManage2.DAO.DB;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.Frame.Common;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
	/// <summary>
	/// Desc:DB_Frame_User_Security
	/// </summary>
	public class DB_Frame_User_Security : Alvorio_DA_Base
	{
		/// <summary>
		/// 判断用户是否被锁定
		/// </summary>
		/// <param name="UserGuid">用户Guid</param>
		/// <returns></returns>
		public bool CheckIsLock(string UserGuid)
		{

			Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));
			string cmdText = "";

           string minutStr= Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("Frame_LockMinute");
            if (string.IsNullOrEmpty(minutStr))
            {
                // Without a configured window, a lock lasts for the rest of the day. The parameter
                // is today's date with no time, so a lock from yesterday fails the >= test.
                cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "Select * from frame_user_security where UserGuid=@UserGuid and locktime>=@locktime" : "Select * from frame_user_security where UserGuid=:UserGuid and locktime>=:locktime";
                DbCommand cmd = database.GetSqlStringCommand(cmdText);
                database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
                database.AddInParameter(cmd, "locktime", System.Data.DbType.Date, DateTime.Now.ToShortDateString());
                return database.ExecuteDataView(cmd).Count > 0;
            }
            else {
                // A non-numeric Frame_LockMinute makes Convert throw here.
                int lockMinute = Convert.ToInt32(minutStr);
                // The user is locked while locktime plus N minutes is at or after now; Oracle adds
                // N/(24*60) of a day. With N = 30 and a lock at 10:00, a check at 10:20 finds the
                // user locked and a check at 10:31 does not.
                cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "Select * from frame_user_security where UserGuid=@UserGuid and DATEADD(MINUTE," + lockMinute + ", locktime)>=@locktime" : "Select * from frame_user_security where UserGuid=:UserGuid and locktime+ " + lockMinute + "/(24*60)>=:locktime";
                DbCommand cmd = database.GetSqlStringCommand(cmdText);
                database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
                database.AddInParameter(cmd, "locktime", System.Data.DbType.DateTime, DateTime.Now);
                return database.ExecuteDataView(cmd).Count > 0;
            }
			
		}
		/// <summary>
		/// 锁定用户
		/// </summary>
		/// <param name="UserGuid">用户Guid</param>
		/// <returns></returns>
		public void LockUser(string UserGuid)
		{
			Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));
			string cmdText = "";
			// An existing row is updated rather than a second row being inserted, so CheckIsExist
			// must run before the command text is chosen.
			if (CheckIsExist(UserGuid))
			{
				cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "update frame_user_security set locktime=@locktime where UserGuid=@UserGuid" : "update frame_user_security set locktime=:locktime where UserGuid=:UserGuid";
			}
			else
			{
				cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "insert into frame_user_security(UserGuid,locktime) values(@UserGuid,@locktime) " : "insert into frame_user_security(UserGuid,locktime) values(:UserGuid,:locktime) ";
			}
			DbCommand cmd = database.GetSqlStringCommand(cmdText);
			database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
            database.AddInParameter(cmd, "locktime", System.Data.DbType.DateTime, DateTime.Now);
			database.ExecuteNonQuery(cmd);
		}
		/// <summary>
		/// 解锁用户
		/// </summary>
		/// <param name="UserGuid">用户Guid</param>
		/// <returns></returns>
		public void UnlockUser(string UserGuid)
		{
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));

            string sTime = Alvorio.Frame.Bizlogic.Frame_Config.GetConfigValue("Frame_LockMinute");
            if (string.IsNullOrEmpty(sTime))
            {
                string cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "update frame_user_security set locktime=@locktime where UserGuid=@UserGuid" : "update frame_user_security set locktime=:locktime where UserGuid=:UserGuid";
                DbCommand cmd = database.GetSqlStringCommand(cmdText);
                database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
                // Setting the lock time to yesterday's date puts it before today's date, so the
                // day rule in CheckIsLock stops matching.
                database.AddInParameter(cmd, "locktime", System.Data.DbType.Date, DateTime.Now.AddDays(-1).ToShortDateString());
                database.ExecuteNonQuery(cmd);
            }
            else {
                string cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "update frame_user_security set locktime=@locktime where UserGuid=@UserGuid" : "update frame_user_security set locktime=:locktime where UserGuid=:UserGuid";
                DbCommand cmd = database.GetSqlStringCommand(cmdText);
                database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
                // Moving the lock time back N minutes makes locktime plus N equal the unlock
                // moment, which is already past by the time of any later check. The method only
                // updates, so a user with no row stays without one.
                database.AddInParameter(cmd, "locktime", System.Data.DbType.DateTime, DateTime.Now.AddMinutes(-Convert.ToInt32(sTime)));
                database.ExecuteNonQuery(cmd);
            }

            
		}

        /// <summary>
		/// 判断是否存在锁
		/// </summary>
		/// <param name="UserGuid">用户Guid</param>
		/// <returns></returns>
		private bool CheckIsExist(string UserGuid)
		{
			return this.SelectUser(UserGuid).Count > 0;
		}
        /// <summary>
        /// Returns every column of the user's row; it is shared by CheckIsExist and
        /// CheckLastPassWordUpdateTime.
        /// </summary>
        private DataView SelectUser(string UserGuid)
		{
			Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));
			string cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "Select * from frame_user_security where UserGuid=@UserGuid" : "Select * from frame_user_security where UserGuid=:UserGuid";
			DbCommand cmd = database.GetSqlStringCommand(cmdText);
			database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
			return database.ExecuteDataView(cmd);
		}

        public DateTime CheckLastPassWordUpdateTime(string UserGuid)
        {
            DataView dv = SelectUser(UserGuid);
            // A stored, non-empty time is returned unchanged.
            if (dv.Count > 0 && !string.IsNullOrEmpty(Convert.ToString(dv[0]["LastUpdatePasswordTime"])))
                return Convert.ToDateTime(dv[0]["LastUpdatePasswordTime"]);
            else
            {
                // Otherwise the current time is stored and returned, so expiry counts from this
                // first check. A missing row is inserted with only UserGuid and this time, and an
                // existing row with an empty value is updated.
                DateTime dt = DateTime.Now;
                Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));
                string cmdText = "";
                if (dv.Count == 0)
                {
                    cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "insert into frame_user_security(UserGuid,LastUpdatePasswordTime) values(@UserGuid,@LastUpdatePasswordTime) " : "insert into frame_user_security(UserGuid,LastUpdatePasswordTime) values(:UserGuid,:LastUpdatePasswordTime) ";

                }
                else
                {
                    cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "update frame_user_security set LastUpdatePasswordTime=@LastUpdatePasswordTime where UserGuid=@UserGuid" : "update frame_user_security set LastUpdatePasswordTime=:LastUpdatePasswordTime where UserGuid=:UserGuid";
                }
                DbCommand cmd = database.GetSqlStringCommand(cmdText);
                database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
                database.AddInParameter(cmd, "LastUpdatePasswordTime", System.Data.DbType.DateTime,dt);
                database.ExecuteNonQuery(cmd);
                return dt;
            }
        }

        /// <summary>
        /// Update only: a user with no row is unaffected until CheckLastPassWordUpdateTime creates
        /// one.
        /// </summary>
        public void UpdateLastPassWordUpdateTime(string UserGuid)
        {
            Database database = DatabaseFactory.CreateDatabase(Conn.GetConnectionStringName("Frame_ConnectionString"));
            string cmdText = database.DbProviderFactory.ToString() != "System.Data.OracleClient.OracleClientFactory" ? "update frame_user_security set LastUpdatePasswordTime=@LastUpdatePasswordTime where UserGuid=@UserGuid" : "update frame_user_security set LastUpdatePasswordTime=:LastUpdatePasswordTime where UserGuid=:UserGuid";
            DbCommand cmd = database.GetSqlStringCommand(cmdText);
            database.AddInParameter(cmd, "UserGuid", System.Data.DbType.String, UserGuid);
            database.AddInParameter(cmd, "LastUpdatePasswordTime", System.Data.DbType.DateTime, DateTime.Now);
            database.ExecuteNonQuery(cmd);

        }

        public bool CheckIsNeedUpdatePassWord(string UserGuid)
        {
            // PasswordExpiryDate is a number of days read through Functions.IntNull with default
            // "0"; a value of 0 or less turns expiry off.
            int pwDate =Functions.IntNull( ApplicationOperate.GetConfigValueByName("PasswordExpiryDate","0"));
            if (pwDate > 0)
            {
                // This call can write the current time for a user with no recorded change. With 90
                // days configured, a last change 100 days ago returns true and one 30 days ago
                // returns false.
                if (CheckLastPassWordUpdateTime(UserGuid).AddDays(pwDate) < DateTime.Now)
                    return true;
                else
                    return false;
            }
            return false;
        }
    }
}

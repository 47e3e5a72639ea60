/*
 * Reads and writes user records, user-role links and per-user extended details through the
 * Enterprise Library data block. Each method stands alone: it creates a Database, takes the SQL
 * text that DatabaseSettings.CmdSwitch returns from an @-parameter form and a :-parameter form of
 * the same statement, binds its arguments as parameters and runs one command. Nothing is cached
 * between calls. Nothing here rolls back an earlier call when a later one fails, so inserting a
 * user and then linking roles are independent steps. Is_Exists differs from the rest: it builds
 * its SQL as a string and runs it through a separate helper. Get_ExtendInfo_Detail copies one
 * Frame_User_ExtendInfo row into the nested Detail_Frame_User_ExtendInfo holder.
 */
using System;
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Data;
using System.Data.SqlClient;

 


namespace Alvorio.ZtbMis.Bizlogic.Sys
{
	/// <summary>
	/// Data access for users, their roles and extended details. Every method builds its own
	/// Database from configuration, so calls share no connection or transaction. Role and
	/// user-delete methods use the Frame_ConnectionString entry; the rest use the
	/// AlvorioMis_ConnectionString name.
	/// </summary>
	public class DB_User
	{	

		/// <summary>
		/// Looks up a role by its exact name and returns the RoleGuid from the first row of the
		/// view. An unknown name gives the empty string rather than null. A row whose RoleGuid is
		/// DBNull also gives the empty string, because DBNull.ToString returns it, so callers
		/// cannot tell those two cases apart.
		/// </summary>
		public String getRoleGuid(string RoleName)
		{
			// If the configuration has no Frame_ConnectionString entry, the indexer returns null
			// and reading ConnectionString throws NullReferenceException before any SQL runs; the
			// same holds in every method that reads this entry.
			Database  database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
			// Both texts are the same query: the first marks parameters with @, the second with :.
			// CmdSwitch's return is what gets executed, so any change to a statement in this class
			// must be made in both strings.
			string strSql = DatabaseSettings.CmdSwitch("SELECT  RoleGuid FROM Frame_Role WHERE  RoleName=@RoleName ", "SELECT RoleGuid FROM Frame_Role WHERE  RoleName=:RoleName ");
			
			DbCommand sql_command = database.GetSqlStringCommand(strSql);
			
			 // The parameter name is given without @ or :, so the same AddInParameter call serves
			 // whichever SQL form was chosen.
			 database.AddInParameter(sql_command,"RoleName", DbType.String,RoleName );
			
			// All matching rows are loaded; if several roles share a name, only the first one
			// below is used, and which one that is depends on the order the database returns.
			DataView dt = database.ExecuteDataView(sql_command);
			

			if (dt.Count>0)
			{
				return dt[0]["RoleGuid"].ToString();
			}
			else
			{
				return "";
			}
		}
		/// <summary>
		/// 插入用户的角色
		/// </summary>
		/// <param name="UserGuid"></param>
		/// <param name="RoleGuid"></param>
		public void InsertUserRoleRelation(string UserGuid,string RoleGuid, DateTime UpDateTime)
		{
			Database  database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
			// No check for an existing link is made, so calling this twice with the same pair
			// either adds a second row or fails, depending on the table's constraints.
			string strSql = DatabaseSettings.CmdSwitch("INSERT INTO Frame_UserRoleRelation(UserGuid,RoleGuid,UpDateTime) VALUES(@UserGuid,@RoleGuid,@UpDateTime) ", "INSERT INTO Frame_UserRoleRelation(UserGuid,RoleGuid,UpDateTime) VALUES(:UserGuid,:RoleGuid,:UpDateTime)");
			DbCommand sql_command = database.GetSqlStringCommand(strSql);
			
			database.AddInParameter(sql_command,"UserGuid", DbType.String,UserGuid );
			database.AddInParameter(sql_command,"RoleGuid", DbType.String,RoleGuid );
			// UpDateTime comes from the caller rather than the database clock, so every link
			// inserted in one batch can carry the same caller-chosen time.
			database.AddInParameter(sql_command,"UpDateTime", DbType.DateTime,UpDateTime );
			
			database.ExecuteNonQuery(sql_command);
			
		}

		/// <summary>
		/// Removes only the Frame_User row; the user's Frame_UserRoleRelation links (see
		/// DeleteRelation) and Frame_User_ExtendInfo row are not touched by this statement. A
		/// UserGuid that matches nothing deletes nothing and raises no error, because the
		/// affected-row count is discarded.
		/// </summary>
		public void DeleteFromUser(string UserGuid)
		{
			Database  database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
			string strSql = DatabaseSettings.CmdSwitch("DELETE FROM Frame_User WHERE  UserGuid=@UserGuid ", "DELETE FROM Frame_User WHERE  UserGuid=:UserGuid ");
			
			DbCommand sql_command = database.GetSqlStringCommand(strSql);
			
			 database.AddInParameter(sql_command,"UserGuid", DbType.String,UserGuid );
			
			database.ExecuteNonQuery(sql_command);
		}

        /// <summary>
        /// Reports whether at least one Frame_User row has this LoginID. The query goes through
        /// Alvorio.MisBizLogic2.DB instead of a Database created in this class.
        /// </summary>
        public bool Is_Exists(string LoginID)
        {
            // Each single quote is doubled so it stays inside the literal: a'b becomes 'a''b'. A
            // null LoginID is turned into the empty string, so the query then counts rows whose
            // LoginID equals ''.
            string strSql = "Select Count(1) From Frame_User Where LoginID = '" + (LoginID ?? "").Replace("'", "''") + "'";
            int int_result = Alvorio.MisBizLogic2.DB.ExecuteToInt(strSql);

            // A count of 2 or more, that is, duplicate login IDs, still returns true.
            if (int_result >= 1) return true;
            else return false;
        }

		/// <summary>
		/// 删除用户角色的关系
		/// </summary>
		/// <param name="UserGuid"></param>
		public void DeleteRelation(string UserGuid, string RoleGuid)
		{
			Database  database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
			// Both keys must match, so this removes one user-role link, or every duplicate of that
			// same pair, and leaves the user's other roles in place.
			string strSql = DatabaseSettings.CmdSwitch("DELETE FROM Frame_UserRoleRelation WHERE  UserGuid=@UserGuid AND RoleGuid=@RoleGuid ", "DELETE FROM Frame_UserRoleRelation WHERE  UserGuid=:UserGuid AND RoleGuid=:RoleGuid ");
			
			DbCommand sql_command = database.GetSqlStringCommand(strSql);
			
			 database.AddInParameter(sql_command,"UserGuid", DbType.String,UserGuid );
			 database.AddInParameter(sql_command,"RoleGuid", DbType.String,RoleGuid );
			
			database.ExecuteNonQuery(sql_command);
		}

		public void UpdateDisplayName(string UserGuid, string DisplayName)
		{
			Database  database = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
            // Rewrites DisplayName in Frame_User only. Zero matched rows is not reported, because
            // ExecuteNonQuery's affected-row count is discarded.
            string strSql = DatabaseSettings.CmdSwitch("UPDATE Frame_User SET DisplayName=@DisplayName WHERE  UserGuid=@UserGuid ", "UPDATE Frame_User SET DisplayName=:DisplayName WHERE  UserGuid=:UserGuid ");
			
			DbCommand sql_command = database.GetSqlStringCommand(strSql);
			
			 database.AddInParameter(sql_command,"DisplayName", DbType.String,DisplayName );
			 database.AddInParameter(sql_command,"UserGuid", DbType.String,UserGuid );
			
			database.ExecuteNonQuery(sql_command);
		}

        public void Update_Des(string UserGuid, string Description)
        {
            // This and the following methods resolve the connection by the name
            // AlvorioMis_ConnectionString. They do not read
            // ConnectionStrings["Frame_ConnectionString"] as the methods above do.
            Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
            string strSql = DatabaseSettings.CmdSwitch("UPDATE Frame_User SET Description=@Description WHERE  UserGuid=@UserGuid ", "UPDATE Frame_User SET Description=:Description WHERE  UserGuid=:UserGuid ");

            DbCommand sql_command = database.GetSqlStringCommand(strSql);

            database.AddInParameter(sql_command, "Description", DbType.String, Description);
            database.AddInParameter(sql_command, "UserGuid", DbType.String, UserGuid);

            database.ExecuteNonQuery(sql_command);
        }

		/// <summary>
		/// Inserts a user row without a Password value, so the stored Password is whatever the
		/// table gives an omitted column. Duplicate LoginIDs are not checked here; Is_Exists is the
		/// separate query for that.
		/// </summary>
		public void InsertUser(string UserGuid,string OUGuid,string LoginID,string DisplayName,string Description)
		{
			Database  database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
			string strSql = DatabaseSettings.CmdSwitch("INSERT INTO Frame_User(UserGuid,LoginID,OUGuid,DisplayName,Description,IsEnabled) VALUES(@UserGuid,@LoginID,@OUGuid,@DisplayName,@Description,@IsEnabled) ", "INSERT INTO Frame_User(UserGuid,LoginID,OUGuid,DisplayName,Description,IsEnabled) VALUES(:UserGuid,:LoginID,:OUGuid,:DisplayName,:Description,:IsEnabled)");

			DbCommand sql_command = database.GetSqlStringCommand(strSql);

			database.AddInParameter(sql_command,"UserGuid", DbType.String,UserGuid );
			database.AddInParameter(sql_command,"LoginID", DbType.String,LoginID );
			database.AddInParameter(sql_command,"OUGuid", DbType.String,OUGuid );
			database.AddInParameter(sql_command,"DisplayName", DbType.String,DisplayName );
			database.AddInParameter(sql_command,"Description", DbType.String,Description );
			// IsEnabled is bound as DbType.String with the fixed value "1" for every inserted
			// user; no argument controls it.
			database.AddInParameter(sql_command,"IsEnabled", DbType.String,"1" );
			
			database.ExecuteNonQuery(sql_command);
		}

        /// <summary>
        /// Both overloads take only strings, so they are told apart by count: five arguments select
        /// the overload without Password and six select this one. Here Password sits between
        /// LoginID and DisplayName, so a misplaced argument still compiles. The password is written
        /// exactly as passed; this method does not transform it.
        /// </summary>
        public void InsertUser(string UserGuid, string OUGuid, string LoginID, string Password, string DisplayName, string Description)
        {
            Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
            string strSql = DatabaseSettings.CmdSwitch("INSERT INTO Frame_User(UserGuid,LoginID,OUGuid,Password,DisplayName,Description,IsEnabled) VALUES(@UserGuid,@LoginID,@OUGuid,@Password,@DisplayName,@Description,@IsEnabled) ", "INSERT INTO Frame_User(UserGuid,LoginID,OUGuid,Password,DisplayName,Description,IsEnabled) VALUES(:UserGuid,:LoginID,:OUGuid,:Password,:DisplayName,:Description,:IsEnabled)");

            DbCommand sql_command = database.GetSqlStringCommand(strSql);

            database.AddInParameter(sql_command, "UserGuid", DbType.String, UserGuid);
            database.AddInParameter(sql_command, "LoginID", DbType.String, LoginID);
            database.AddInParameter(sql_command, "OUGuid", DbType.String, OUGuid);
            database.AddInParameter(sql_command, "Password", DbType.String, Password);
            database.AddInParameter(sql_command, "DisplayName", DbType.String, DisplayName);
            database.AddInParameter(sql_command, "Description", DbType.String, Description);
            database.AddInParameter(sql_command, "IsEnabled", DbType.String, "1");

            database.ExecuteNonQuery(sql_command);
        }


        /// <summary>
        /// Updates Frame_User_ExtendInfo, not Frame_User. If the user has no extended-info row,
        /// nothing changes and no error is raised, since this method never inserts one.
        /// </summary>
        public void Update_IsSend(string UserGuid, string IsSendToProvince)
        {
            Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
            string strSql = DatabaseSettings.CmdSwitch("UPDATE Frame_User_ExtendInfo SET IsSendToProvince=@IsSendToProvince WHERE  UserGuid=@UserGuid ", "UPDATE Frame_User_ExtendInfo SET IsSendToProvince=:IsSendToProvince WHERE  UserGuid=:UserGuid ");

            DbCommand sql_command = database.GetSqlStringCommand(strSql);

            database.AddInParameter(sql_command, "IsSendToProvince", DbType.String, IsSendToProvince);
            database.AddInParameter(sql_command, "UserGuid", DbType.String, UserGuid);

            database.ExecuteNonQuery(sql_command);
        }

        /// <summary>
        /// Overwrites Province_RoleGuids with the whole string passed. Nothing is merged with the
        /// stored value, so callers must pass the full intended value. As with Update_IsSend, a
        /// user without an extended-info row is left unchanged.
        /// </summary>
        public void Update_Roles(string UserGuid, string Province_RoleGuids)
        {
            Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
            string strSql = DatabaseSettings.CmdSwitch("UPDATE Frame_User_ExtendInfo SET Province_RoleGuids=@Province_RoleGuids WHERE  UserGuid=@UserGuid ", "UPDATE Frame_User_ExtendInfo SET Province_RoleGuids=:Province_RoleGuids WHERE  UserGuid=:UserGuid ");

            DbCommand sql_command = database.GetSqlStringCommand(strSql);

            database.AddInParameter(sql_command, "Province_RoleGuids", DbType.String, Province_RoleGuids);
            database.AddInParameter(sql_command, "UserGuid", DbType.String, UserGuid);

            database.ExecuteNonQuery(sql_command);
        }

        /// <summary>
        /// Returns a DataView with at most one OUGuid. It comes from an OU whose OUCode begins with
        /// the same four characters as the argument and whose extended info has IsInDependence =
        /// '1'. An empty view means no OU matched.
        /// </summary>
        public System.Data.DataView Select_Top1DepdentOUGuid(string OUCode)
        {
            Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
            // Neither form has ORDER BY, so when several OUs qualify, the one returned is
            // whichever row the database yields first. The second form wraps the join in a
            // subquery and keeps rownum=1 to limit the result to one row.
            string strSql = DatabaseSettings.CmdSwitch("SELECT  top 1 a.OUGuid FROM Frame_OU a INNER JOIN Frame_OU_ExtendInfo b on a.OUGuid = b.OUGuid WHERE  left(OUCode,4) = @OUCodePrefix and  IsInDependence = '1' ", "SELECT * from (select a.OUGuid FROM Frame_OU a INNER JOIN Frame_OU_ExtendInfo b on a.OUGuid = b.OUGuid WHERE  left(OUCode,4) = :OUCodePrefix and  IsInDependence = '1') where rownum=1");

            DbCommand sql_command = database.GetSqlStringCommand(strSql);

            // Only the first four characters are bound: OUCode "32010105" gives "3201". A null
            // OUCode throws NullReferenceException here, and one shorter than four characters
            // throws ArgumentOutOfRangeException, both before the query runs.
            database.AddInParameter(sql_command, "OUCodePrefix", DbType.String, OUCode.Substring(0, 4));

            return database.ExecuteDataView(sql_command);
       
        }

        #region 数据库字典
        /// <summary>
        /// 用户信息扩展表
        /// </summary>
        [Serializable()]
        public class Detail_Frame_User_ExtendInfo
        {

            #region 字段变量
            /// <summary>
            /// Fields start at their defaults (null, 0, DateTime.MinValue). Get_ExtendInfo_Detail
            /// overwrites only those whose column is not DBNull, so a default value means either a
            /// null column or that no row was found.
            /// </summary>
            private string _UserGuid;
            /// <summary>
            /// A value type, so a missing birthday reads as DateTime.MinValue rather than null.
            /// </summary>
            private System.DateTime _birthday;
            private string _QQNumber;
            private string _MSNNumber;
            /// <summary>
            /// The property stores and hands out this same array reference, so a change made
            /// through any holder of the array shows up here too.
            /// </summary>
            private byte[] _picContent;
            private string _picContentType;
            private string _PostalAddress;
            private string _PostalCode;
            private string _IdentityCardNum;
            private int _Row_ID;
            /// <summary>
            /// An int filled by Convert.ToInt32, so the column must hold something convertible to
            /// an integer.
            /// </summary>
            private int _isDisable;
            private string _NTX_EXTNumber;
            private string _NTX_Password;
            private string _ePassSerial;
            private string _ePassGUID;
            private string _ePassPwd;
            private string _ePassRnd;
            private string _AD_Account;
            private string _USBKEY;
            private string _LoginIP;
            private string _ShortMobile;
            private string _Province_RoleGuids;
            private string _IsSendToProvince;
            #endregion

            #region 构造函数
            public Detail_Frame_User_ExtendInfo()
            {
            }
            #endregion

            #region 字段属性
            public string UserGuid
            {
                set
                { this._UserGuid = value; }
                get { return _UserGuid; }
            }
            public System.DateTime birthday
            {
                set
                { this._birthday = value; }
                get { return _birthday; }
            }
            public string QQNumber
            {
                set
                { this._QQNumber = value; }
                get { return _QQNumber; }
            }
            public string MSNNumber
            {
                set
                { this._MSNNumber = value; }
                get { return _MSNNumber; }
            }
            public byte[] picContent
            {
                set
                { this._picContent = value; }
                get { return _picContent; }
            }
            public string picContentType
            {
                set
                { this._picContentType = value; }
                get { return _picContentType; }
            }
            public string PostalAddress
            {
                set
                { this._PostalAddress = value; }
                get { return _PostalAddress; }
            }
            public string PostalCode
            {
                set
                { this._PostalCode = value; }
                get { return _PostalCode; }
            }
            public string IdentityCardNum
            {
                set
                { this._IdentityCardNum = value; }
                get { return _IdentityCardNum; }
            }
            public int Row_ID
            {
                set
                { this._Row_ID = value; }
                get { return _Row_ID; }
            }
            public int isDisable
            {
                set
                { this._isDisable = value; }
                get { return _isDisable; }
            }
            public string NTX_EXTNumber
            {
                set
                { this._NTX_EXTNumber = value; }
                get { return _NTX_EXTNumber; }
            }
            public string NTX_Password
            {
                set
                { this._NTX_Password = value; }
                get { return _NTX_Password; }
            }
            public string ePassSerial
            {
                set
                { this._ePassSerial = value; }
                get { return _ePassSerial; }
            }
            public string ePassGUID
            {
                set
                { this._ePassGUID = value; }
                get { return _ePassGUID; }
            }
            public string ePassPwd
            {
                set
                { this._ePassPwd = value; }
                get { return _ePassPwd; }
            }
            public string ePassRnd
            {
                set
                { this._ePassRnd = value; }
                get { return _ePassRnd; }
            }
            public string AD_Account
            {
                set
                { this._AD_Account = value; }
                get { return _AD_Account; }
            }
            public string USBKEY
            {
                set
                { this._USBKEY = value; }
                get { return _USBKEY; }
            }
            public string LoginIP
            {
                set
                { this._LoginIP = value; }
                get { return _LoginIP; }
            }
            public string ShortMobile
            {
                set
                { this._ShortMobile = value; }
                get { return _ShortMobile; }
            }

            public string Province_RoleGuids
            {
                set
                { this._Province_RoleGuids = value; }
                get { return _Province_RoleGuids; }
            }

            public string IsSendToProvince
            {
                set
                { this._IsSendToProvince = value; }
                get { return _IsSendToProvince; }
            }
            #endregion

        }
        #endregion
        /// <summary>
        /// Reads the Frame_User_ExtendInfo row for UserGuid and returns it as a
        /// Detail_Frame_User_ExtendInfo. The result is never null. The WHERE clause only matches a
        /// non-null UserGuid, so a returned UserGuid that is still null means no row was found.
        /// </summary>
        public DB_User.Detail_Frame_User_ExtendInfo Get_ExtendInfo_Detail(string UserGuid)
        {
            Database database = DatabaseFactory.CreateDatabase("AlvorioMis_ConnectionString");
            string strSql = DatabaseSettings.CmdSwitch("SELECT * FROM Frame_User_ExtendInfo WHERE  UserGuid=@UserGuid ", "SELECT * FROM Frame_User_ExtendInfo WHERE  UserGuid=:UserGuid ");

            DbCommand sql_command = database.GetSqlStringCommand(strSql);

            database.AddInParameter(sql_command, "UserGuid", DbType.String, UserGuid);

            DB_User.Detail_Frame_User_ExtendInfo result = new DB_User.Detail_Frame_User_ExtendInfo();
            // The using block disposes the reader when copying ends, including when a conversion
            // throws partway through.
            using (IDataReader dataReader = database.ExecuteReader(sql_command))
            {
                // Only the first row is read; any further rows with the same UserGuid are ignored.
                if (dataReader.Read())
                {
                    // Columns are read by name from SELECT *, so every name below must exist in
                    // the table or the reader's indexer throws. DBNull columns are skipped and
                    // keep their defaults.
                    if (!Convert.IsDBNull(dataReader["UserGuid"]))
                    {
                        result.UserGuid = Convert.ToString(dataReader["UserGuid"]);
                    }
                    if (!Convert.IsDBNull(dataReader["birthday"]))
                    {
                        result.birthday = Convert.ToDateTime(dataReader["birthday"]);
                    }
                    if (!Convert.IsDBNull(dataReader["QQNumber"]))
                    {
                        result.QQNumber = Convert.ToString(dataReader["QQNumber"]);
                    }
                    if (!Convert.IsDBNull(dataReader["MSNNumber"]))
                    {
                        result.MSNNumber = Convert.ToString(dataReader["MSNNumber"]);
                    }
                    if (!Convert.IsDBNull(dataReader["picContent"]))
                    {
                        // This is a cast, not a conversion: the column must come back as a byte
                        // array or InvalidCastException is thrown.
                        result.picContent = (byte[])dataReader["picContent"];
                    }
                    if (!Convert.IsDBNull(dataReader["picContentType"]))
                    {
                        result.picContentType = Convert.ToString(dataReader["picContentType"]);
                    }
                    if (!Convert.IsDBNull(dataReader["PostalAddress"]))
                    {
                        result.PostalAddress = Convert.ToString(dataReader["PostalAddress"]);
                    }
                    if (!Convert.IsDBNull(dataReader["PostalCode"]))
                    {
                        result.PostalCode = Convert.ToString(dataReader["PostalCode"]);
                    }
                    if (!Convert.IsDBNull(dataReader["IdentityCardNum"]))
                    {
                        result.IdentityCardNum = Convert.ToString(dataReader["IdentityCardNum"]);
                    }
                    if (!Convert.IsDBNull(dataReader["Row_ID"]))
                    {
                        result.Row_ID = Convert.ToInt32(dataReader["Row_ID"]);
                    }
                    if (!Convert.IsDBNull(dataReader["isDisable"]))
                    {
                        // Convert.ToInt32 also accepts decimal or numeric-string values such as
                        // "1"; a non-numeric string throws FormatException.
                        result.isDisable = Convert.ToInt32(dataReader["isDisable"]);
                    }
                    if (!Convert.IsDBNull(dataReader["NTX_EXTNumber"]))
                    {
                        result.NTX_EXTNumber = Convert.ToString(dataReader["NTX_EXTNumber"]);
                    }
                    if (!Convert.IsDBNull(dataReader["NTX_Password"]))
                    {
                        result.NTX_Password = Convert.ToString(dataReader["NTX_Password"]);
                    }
                    if (!Convert.IsDBNull(dataReader["ePassSerial"]))
                    {
                        result.ePassSerial = Convert.ToString(dataReader["ePassSerial"]);
                    }
                    if (!Convert.IsDBNull(dataReader["ePassGUID"]))
                    {
                        result.ePassGUID = Convert.ToString(dataReader["ePassGUID"]);
                    }
                    if (!Convert.IsDBNull(dataReader["ePassPwd"]))
                    {
                        result.ePassPwd = Convert.ToString(dataReader["ePassPwd"]);
                    }
                    if (!Convert.IsDBNull(dataReader["ePassRnd"]))
                    {
                        result.ePassRnd = Convert.ToString(dataReader["ePassRnd"]);
                    }
                    if (!Convert.IsDBNull(dataReader["AD_Account"]))
                    {
                        result.AD_Account = Convert.ToString(dataReader["AD_Account"]);
                    }
                    if (!Convert.IsDBNull(dataReader["USBKEY"]))
                    {
                        result.USBKEY = Convert.ToString(dataReader["USBKEY"]);
                    }
                    if (!Convert.IsDBNull(dataReader["LoginIP"]))
                    {
                        result.LoginIP = Convert.ToString(dataReader["LoginIP"]);
                    }
                    if (!Convert.IsDBNull(dataReader["ShortMobile"]))
                    {
                        result.ShortMobile = Convert.ToString(dataReader["ShortMobile"]);
                    }
                    if (!Convert.IsDBNull(dataReader["Province_RoleGuids"]))
                    {
                        result.Province_RoleGuids = Convert.ToString(dataReader["Province_RoleGuids"]);
                    }
                    if (!Convert.IsDBNull(dataReader["IsSendToProvince"]))
                    {
                        result.IsSendToProvince = Convert.ToString(dataReader["IsSendToProvince"]);
                    }
                }
            }
            return result;
        }
	}
}

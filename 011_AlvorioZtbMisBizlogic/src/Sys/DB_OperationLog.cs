/*
 * Writes operation-log entries either to a MongoDB collection or to the Sys_OperationLog SQL
 * table; IsUseMongoDB reads the LogType app setting on every call and picks the store. The writer
 * overloads differ in two ways. User details are either passed in, looked up in user tables by
 * UserGuid, or read from the current HTTP session. The SQL insert either runs on a caller's open
 * SqlConnection and SqlTransaction, or on a Database the method creates through the Enterprise
 * Library factory. Some overloads can pass the entity or command through BranoViaEncrypt before
 * writing, and MoveLog2His moves every row from Sys_OperationLog into Sys_OperationLog_History.
 */
using Alvorio.Frame.Common;
using Alvorio.MisBizLogic2;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.ZtbMis.Bizlogic.Sys;
using System.Configuration;
using System.Web;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using System;
using System.Data;
using System.Data.Common;

using System.Data.SqlClient;
namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public class DB_OperationLog
    {
        /// <summary>
        /// Serves as the MongoDB collection name and also as the key passed to BranoViaEncrypt, so
        /// renaming it changes both where entries go and how they are encrypted.
        /// </summary>
        public const string MongoDBCollectionName_Sys_OperationLog = "Sys_OperationLog";
        #region CRUD
        /// <summary>
        /// 添加一条临时日志
        /// </summary>
        /// <param name="OperateStep"></param>
        /// <param name="OperateContent"></param> 
        public static void Debug(string OperateStep, string OperateContent)
        {
            // A null OperateContent throws NullReferenceException here, before anything is
            // written. Longer text is cut to its first 2000 UTF-16 characters, so a 2500-character
            // message keeps characters 0 through 1999 and drops the remaining 500.
            if (OperateContent.Length > 2000)
            {
                OperateContent = OperateContent.Substring(0, 2000);
            }

            // The statement is built as literal text. Each single quote is doubled, so O'Neil is
            // sent as 'O''Neil', and a null OperateStep becomes an empty string. Only two columns
            // are named, so every other column gets whatever the table supplies. IsUseMongoDB is
            // never consulted, so this row goes to SQL even when LogType is mongodb.
            DB.ExecuteNonQuery("INSERT INTO Sys_OperationLog(OperateStep,OperateContent) VALUES('" + (OperateStep ?? "").Replace("'", "''") + "','" + OperateContent.Replace("'", "''") + "')");
        }
        /// <summary>
        /// 添加操作日志
        /// </summary>
        public static void AddNewOperLog(string ProjectGuid,string OrgGuid, string SubSystemCode, string FromIP, string OperateType, string UserType, string OperateContent, string OperateUserName, string XiaQuCode, string ProjectName, SqlConnection con, SqlTransaction trans)
        {
            // The Mongo branch ignores con and trans, so a rollback of the caller's transaction
            // does not remove the document; only the SQL branch takes part in that transaction.
            // This overload does not shorten OperateContent on either branch.
            if (IsUseMongoDB())
            {    
                // The constructor gets false in both overloads that receive OperateUserName from
                // their caller. The property assignments that follow run after construction, so
                // they replace anything the constructor put in those properties.
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog(false);
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.XiaQuCode = XiaQuCode;
                oEntity.ProjectName = ProjectName;
                oEntity.UserType = UserType;
                oEntity.FromIP = FromIP;
                oEntity.OrgGuid = OrgGuid;
                oEntity.OperateUserName = OperateUserName;
                // The collection name doubles as the encryption key name elsewhere in this class,
                // so the same constant ties the Mongo collection to BranoViaEncrypt.
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                // The command runs on the caller's connection, which must already be open. This
                // method neither opens nor closes it, and the using block disposes only the
                // command. Most columns are bound as NVarChar(50); OperateContent is
                // NVarChar(2000).
                using (var cmd = new SqlCommand("INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,OperateUserName,OperateTime,RowGuid,ProjectName) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_OrgGuid,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_OperateUserName,@m_OperateTime,@m_RowGuid,@m_ProjectName)", con))
                {
                    // SqlCommand refuses to execute on a connection with a pending local
                    // transaction unless Transaction is set to it. Setting it also makes the row
                    // commit or roll back together with the caller's other work.
                    cmd.Transaction = trans;
                    cmd.Parameters.Add(new SqlParameter("@m_ProjectGuid", SqlDbType.NVarChar, 50)).Value = ProjectGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_XiaQuCode", SqlDbType.NVarChar, 50)).Value = XiaQuCode;
                    cmd.Parameters.Add(new SqlParameter("@m_OrgGuid", SqlDbType.NVarChar, 50)).Value = OrgGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_SubSystemCode", SqlDbType.NVarChar, 50)).Value = SubSystemCode;
                    cmd.Parameters.Add(new SqlParameter("@m_FromIP", SqlDbType.NVarChar, 50)).Value = FromIP;
                    cmd.Parameters.Add(new SqlParameter("@m_UserType", SqlDbType.NVarChar, 50)).Value = UserType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateType", SqlDbType.NVarChar, 50)).Value = OperateType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateContent", SqlDbType.NVarChar, 2000)).Value = OperateContent;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateUserName", SqlDbType.NVarChar, 50)).Value = OperateUserName;
                    // OperateTime is the local clock of the process at the moment of the call.
                    // RowGuid is a new GUID string in the default hyphenated 36-character form, so
                    // two identical calls still produce rows with different RowGuid values.
                    cmd.Parameters.Add(new SqlParameter("@m_OperateTime", SqlDbType.DateTime)).Value = DateTime.Now;
                    cmd.Parameters.Add(new SqlParameter("@m_RowGuid", SqlDbType.NVarChar, 50)).Value = Guid.NewGuid().ToString();
                    cmd.Parameters.Add(new SqlParameter("@m_ProjectName", SqlDbType.NVarChar, 50)).Value = ProjectName;
                    // Any SqlException from the insert propagates to the caller untouched, and the
                    // caller is then responsible for rolling back trans.
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// 添加一条客户端对操作设置
        /// </summary>
        public void AddUserConfig(string UserConfigGuid,string BelongUserGuid,string ConfigName,string ConfigValue,string ConfigGuid)
        {
            // An instance method that uses no instance state. It opens a dedicated connection from
            // the Frame_ConnectionString entry rather than the AlvorioMis connection used by the
            // log writers. The cast requires the factory to return a SqlConnection; any other
            // connection type throws InvalidCastException.
            Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
            SqlConnection con = (SqlConnection)db.CreateConnection();
            string sql = "INSERT INTO Frame_UserConfig(UserConfigGuid,BelongUserGuid,ConfigName,ConfigValue,ConfigGuid) VALUES(@m_UserConfigGuid,@m_BelongUserGuid,@m_ConfigName,@m_ConfigValue,@m_ConfigGuid)";
            SqlCommand cmd = new SqlCommand(sql, con);
            con.Open();
            // All five values, including ConfigValue, are declared NVarChar(50).
            cmd.Parameters.Add(new SqlParameter("@m_UserConfigGuid", SqlDbType.NVarChar, 50)).Value = UserConfigGuid;
            cmd.Parameters.Add(new SqlParameter("@m_BelongUserGuid", SqlDbType.NVarChar, 50)).Value = BelongUserGuid;
            cmd.Parameters.Add(new SqlParameter("@m_ConfigName", SqlDbType.NVarChar, 50)).Value = ConfigName;
            cmd.Parameters.Add(new SqlParameter("@m_ConfigValue", SqlDbType.NVarChar, 50)).Value = ConfigValue;
            cmd.Parameters.Add(new SqlParameter("@m_ConfigGuid", SqlDbType.NVarChar, 50)).Value = ConfigGuid;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                throw exc;
            }
            cmd.Dispose();
            con.Close();
            con.Dispose();
        }
        /// <summary>
        /// 删除客户端对应的操作设置
        /// </summary>
        public void DeleteUserConfig(string BelongUserGuid)
        {
            Database db= DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
            SqlConnection con = (SqlConnection)db.CreateConnection();
            // Deletes every Frame_UserConfig row owned by the given BelongUserGuid, so zero, one
            // or many entries may disappear; the affected row count is not returned.
            string sql = "DELETE FROM Frame_UserConfig WHERE  BelongUserGuid=@m_BelongUserGuid ";
            SqlCommand cmd = new SqlCommand(sql, con);
            con.Open();
            cmd.Parameters.Add(new SqlParameter("@m_BelongUserGuid", SqlDbType.NVarChar, 50)).Value = BelongUserGuid;
            try
            {
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // Failures reach the caller as a plain Exception whose message is the original
                // exception's full ToString text, including type and stack trace. A caller
                // catching SqlException specifically will not match it.
                throw new Exception(exc.ToString());
            }
            cmd.Dispose();
            con.Close();
            con.Dispose();
        }
        /// <summary>
        /// 添加操作日志
        /// </summary>
        public static void AddNewOperLog_NoTran(string ProjectGuid, string OrgGuid, string SubSystemCode, string FromIP, string OperateType, string UserType, string OperateContent, string OperateUserName, string XiaQuCode, string ProjectName)
        {
            // Unlike the transactional AddNewOperLog, this overload shortens OperateContent before
            // choosing a store, so both MongoDB and SQL receive at most 2000 characters. A null
            // content throws here.
            if (OperateContent.Length > 2000)
            {
                OperateContent = OperateContent.Substring(0, 2000);
            }

            // The Mongo branch sets the same ten fields as the transactional overload and ignores
            // the Enterprise Library path entirely.
            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog(false);
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.XiaQuCode = XiaQuCode;
                oEntity.ProjectName = ProjectName;
                oEntity.UserType = UserType;
                oEntity.FromIP = FromIP;
                oEntity.OrgGuid = OrgGuid;
                oEntity.OperateUserName = OperateUserName;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                // A new Database is created on each call from the AlvorioMis_ConnectionString
                // value that Conn.GetConnectionString returns. Database.ExecuteNonQuery opens and
                // closes its own connection for the single command, so no SqlTransaction from a
                // caller is involved.
                Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                // CmdSwitch receives two spellings of the same INSERT: one with @-prefixed
                // placeholders, one with colon-prefixed placeholders. The string it returns
                // becomes the command text. The parameters added below are named without any
                // prefix.
                string strSql = DatabaseSettings.CmdSwitch("INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,OperateUserName,OperateTime,RowGuid,ProjectName) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_OrgGuid,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_OperateUserName,@m_OperateTime,@m_RowGuid,@m_ProjectName)", "INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,OperateUserName,OperateTime,RowGuid,ProjectName) VALUES(:m_ProjectGuid,:m_XiaQuCode,:m_OrgGuid,:m_SubSystemCode,:m_FromIP,:m_UserType,:m_OperateType,:m_OperateContent,:m_OperateUserName,:m_OperateTime,:m_RowGuid,:m_ProjectName)");
                DbCommand cmd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmd, "m_ProjectGuid", DbType.String, ProjectGuid);
                db.AddInParameter(cmd, "m_XiaQuCode", DbType.String, XiaQuCode);
                db.AddInParameter(cmd, "m_OrgGuid", DbType.String, OrgGuid);
                db.AddInParameter(cmd, "m_SubSystemCode", DbType.String, SubSystemCode);
                db.AddInParameter(cmd, "m_FromIP", DbType.String, FromIP);
                db.AddInParameter(cmd, "m_UserType", DbType.String, UserType);
                db.AddInParameter(cmd, "m_OperateType", DbType.String, OperateType);
                db.AddInParameter(cmd, "m_OperateContent", DbType.String, OperateContent);
                db.AddInParameter(cmd, "m_OperateUserName", DbType.String, OperateUserName);
                // As in the transactional overloads, the timestamp is taken at call time and
                // RowGuid is freshly generated for each row.
                db.AddInParameter(cmd, "m_OperateTime", DbType.DateTime, DateTime.Now);
                db.AddInParameter(cmd, "m_RowGuid", DbType.String, Guid.NewGuid().ToString());
                db.AddInParameter(cmd, "m_ProjectName", DbType.String, ProjectName);
                try
                {
                    db.ExecuteNonQuery(cmd);
                }
                catch (Exception exc)
                {
                    throw exc;
                }
            }
        }
        /// <summary>
        /// 添加操作日志
        /// </summary>
        public static void AddNewOperNewLog(string ProjectGuid, string OrgGuid, string SubSystemCode, string FromIP, string OperateType, string UserType, string OperateContent, string UserGuid, string XiaQuCode, string ProjectName,string OperateStep, SqlConnection con, SqlTransaction trans)
        {
            // This overload differs from AddNewOperLog in how it resolves the user. The Mongo
            // document is built from UserType and UserGuid through the two-argument constructor.
            // The SQL branch looks up the display name and unit itself before inserting.
            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog(UserType, UserGuid);
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.XiaQuCode = XiaQuCode;
                oEntity.ProjectName = ProjectName;
                oEntity.FromIP = FromIP;
                oEntity.OrgGuid = OrgGuid;
                oEntity.OperateStep = OperateStep;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                // Both values start empty. If UserType is neither "1" nor "2", or no row matches
                // the UserGuid, the row is still inserted with blank OperateUserName and
                // OperateUnit.
                string OperateUnit = "", OperateUserName = "";
                DataView dv;
                // Convert.ToString(1) is just "1", so this is an exact, ordinal string comparison.
                // A value of "01" or " 1" does not match and keeps the empty defaults.
                if (UserType == Convert.ToString(1))
                {//会员

                    // Member details are read from huiyuan_user through DB.ExecuteDataView with no
                    // connection-string argument. The UserGuid is spliced into the text with
                    // quotes doubled, and a null UserGuid is turned into an empty string. The
                    // query does not use con or trans.
                    dv = DB.ExecuteDataView(" select sbr_unitname,displayname from huiyuan_user where UserGuid = '" + (UserGuid ?? "").Replace("'", "''") + "' ");
                    if (dv.Count > 0)
                    {
                        // Only the first row is used if several match. ToString on a DBNull column
                        // value gives an empty string, so a null displayname is logged as blank.
                        OperateUserName = dv[0]["displayname"].ToString();
                        OperateUnit = dv[0]["sbr_unitname"].ToString();
                    }

                }
                else if (UserType == Convert.ToString(2))
                {//后台user
                    // The second argument points this query at the Frame_ConnectionString
                    // database, where Frame_User and Frame_OU are read. Because of the inner join,
                    // a user whose OuGuid has no Frame_OU row returns nothing and leaves both
                    // names empty.
                    dv = DB.ExecuteDataView(" select Frame_User.displayname,Frame_OU.OuName from Frame_User inner join Frame_OU on Frame_User.OuGuid = Frame_OU.OuGuid and Frame_User.UserGuid = '" + (UserGuid ?? "").Replace("'", "''") + "' ", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
                    if (dv.Count > 0)
                    {
                        OperateUserName = dv[0]["displayname"].ToString();
                        OperateUnit = dv[0]["OuName"].ToString();
                    }

                }
                // This INSERT has fifteen columns, adding UserGuid, OperateUnit and OperateStep to
                // the AddNewOperLog list. OperateUnit is bound at size 300 and the other short
                // fields at 50.
                using (var cmd = new SqlCommand("INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,ProjectName,OperateStep) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_OrgGuid,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_UserGuid,@m_OperateUserName,@m_OperateUnit,@m_OperateTime,@m_RowGuid,@m_ProjectName,@m_OperateStep)", con))
                {
                    cmd.Transaction = trans;
                    cmd.Parameters.Add(new SqlParameter("@m_ProjectGuid", SqlDbType.NVarChar, 50)).Value = ProjectGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_XiaQuCode", SqlDbType.NVarChar, 50)).Value = XiaQuCode;
                    cmd.Parameters.Add(new SqlParameter("@m_OrgGuid", SqlDbType.NVarChar, 50)).Value = OrgGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_SubSystemCode", SqlDbType.NVarChar, 50)).Value = SubSystemCode;
                    cmd.Parameters.Add(new SqlParameter("@m_FromIP", SqlDbType.NVarChar, 50)).Value = FromIP;
                    cmd.Parameters.Add(new SqlParameter("@m_UserType", SqlDbType.NVarChar, 50)).Value = UserType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateType", SqlDbType.NVarChar, 50)).Value = OperateType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateContent", SqlDbType.NVarChar, 2000)).Value = OperateContent;
                    cmd.Parameters.Add(new SqlParameter("@m_UserGuid", SqlDbType.NVarChar, 50)).Value = UserGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateUserName", SqlDbType.NVarChar, 50)).Value = OperateUserName;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateUnit", SqlDbType.NVarChar, 300)).Value = OperateUnit;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateTime", SqlDbType.DateTime)).Value = DateTime.Now;
                    cmd.Parameters.Add(new SqlParameter("@m_RowGuid", SqlDbType.NVarChar, 50)).Value = Guid.NewGuid().ToString();
                    cmd.Parameters.Add(new SqlParameter("@m_ProjectName", SqlDbType.NVarChar, 50)).Value = ProjectName;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateStep", SqlDbType.NVarChar, 50)).Value = OperateStep;
                    // The looked-up names are read before this insert, outside trans, so the row
                    // holds the names as they were at lookup time even if the caller's transaction
                    // changes them.
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Non-transactional twin of AddNewOperNewLog. It builds the same Mongo document and runs
        /// the same two user lookups, but it shortens content first and sends the SQL row through
        /// its own Database instead of a caller's SqlConnection.
        /// </summary>
        public static void AddNewOperNewLog_NoTran(string ProjectGuid, string OrgGuid, string SubSystemCode, string FromIP, string OperateType, string UserType, string OperateContent, string UserGuid, string XiaQuCode, string ProjectName, string OperateStep)
        {
            // A null OperateContent throws here; content over 2000 characters is cut before either
            // store sees it.
            if (OperateContent.Length > 2000)
            {
                OperateContent = OperateContent.Substring(0, 2000);
            }

            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog(UserType, UserGuid);
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.XiaQuCode = XiaQuCode;
                oEntity.ProjectName = ProjectName;
                oEntity.FromIP = FromIP;
                oEntity.OrgGuid = OrgGuid;
                oEntity.OperateStep = OperateStep;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                string OperateUnit = "", OperateUserName = "";
                DataView dv;
                if (UserType == Convert.ToString(1))
                {//会员

                    dv = DB.ExecuteDataView(" select sbr_unitname,displayname from huiyuan_user where UserGuid = '" + (UserGuid ?? "").Replace("'", "''") + "' ");
                    if (dv.Count > 0)
                    {
                        OperateUserName = dv[0]["displayname"].ToString();
                        OperateUnit = dv[0]["sbr_unitname"].ToString();
                    }
                }
                else if (UserType == Convert.ToString(2))
                {//后台user
                    dv = DB.ExecuteDataView(" select Frame_User.displayname,Frame_OU.OuName from Frame_User inner join Frame_OU on Frame_User.OuGuid = Frame_OU.OuGuid and Frame_User.UserGuid = '" + (UserGuid ?? "").Replace("'", "''") + "' ", ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
                    if (dv.Count > 0)
                    {
                        OperateUserName = dv[0]["displayname"].ToString();
                        OperateUnit = dv[0]["OuName"].ToString();
                    }
                }
                // The lookups above have already run by this point, so a failing lookup throws
                // before any Database is created or any row is written.
                Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                string strSql = DatabaseSettings.CmdSwitch("INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,ProjectName,OperateStep) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_OrgGuid,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_UserGuid,@m_OperateUserName,@m_OperateUnit,@m_OperateTime,@m_RowGuid,@m_ProjectName,@m_OperateStep)",
                                                           "INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,ProjectName,OperateStep) VALUES(:m_ProjectGuid,:m_XiaQuCode,:m_OrgGuid,:m_SubSystemCode,:m_FromIP,:m_UserType,:m_OperateType,:m_OperateContent,:m_UserGuid,:m_OperateUserName,:m_OperateUnit,:m_OperateTime,:m_RowGuid,:m_ProjectName,:m_OperateStep)");
                DbCommand cmd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmd, "m_ProjectGuid", DbType.String, ProjectGuid);
                db.AddInParameter(cmd, "m_XiaQuCode", DbType.String, XiaQuCode);
                db.AddInParameter(cmd, "m_OrgGuid", DbType.String, OrgGuid);
                db.AddInParameter(cmd, "m_SubSystemCode", DbType.String, SubSystemCode);
                db.AddInParameter(cmd, "m_FromIP", DbType.String, FromIP);
                db.AddInParameter(cmd, "m_UserType", DbType.String, UserType);
                db.AddInParameter(cmd, "m_OperateType", DbType.String, OperateType);
                db.AddInParameter(cmd, "m_OperateContent", DbType.String, OperateContent);
                db.AddInParameter(cmd, "m_UserGuid", DbType.String, UserGuid);
                db.AddInParameter(cmd, "m_OperateUserName", DbType.String, OperateUserName);
                db.AddInParameter(cmd, "m_OperateUnit", DbType.String, OperateUnit);
                db.AddInParameter(cmd, "m_OperateTime", DbType.DateTime, DateTime.Now);
                db.AddInParameter(cmd, "m_RowGuid", DbType.String, Guid.NewGuid().ToString());
                db.AddInParameter(cmd, "m_ProjectName", DbType.String, ProjectName);
                db.AddInParameter(cmd, "m_OperateStep", DbType.String, OperateStep);
                db.ExecuteNonQuery(cmd);    
            }
        }
        /// <summary>
        /// Logs a row whose user type and GUID come from the caller. For members, the name and unit
        /// come from the current session instead of a table lookup. This overload neither accepts
        /// nor writes ProjectName and OrgGuid.
        /// </summary>
        public static void Sys_OperationLog_Add(string ProjectGuid, string SubSystemCode, string FromIP, string OperateType, string UserType, string OperateContent, string UserGuid, string XiaQuCode, string OperateStep, SqlConnection con, SqlTransaction trans)
        {
            // The Mongo branch sets seven fields on top of what the two-argument constructor
            // derives. Content length is not checked on either branch.
            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog(UserType, UserGuid);
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.XiaQuCode = XiaQuCode;
                oEntity.FromIP = FromIP;
                oEntity.OperateStep = OperateStep;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                string OperateUnit = "", OperateUserName = "";

                if (UserType == Convert.ToString(1))
                {//会员
                    // Outside a request, HttpContext.Current is null and both values fall back to
                    // empty strings. Inside a request they come from the DisplayName and
                    // DanWeiName session keys, and Convert.ToString turns a missing key into an
                    // empty string.
                    OperateUserName = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DisplayName"]) : "";
                    OperateUnit = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DanWeiName"]) : "";
                }
                else if (UserType == Convert.ToString(2))
                {//后台user
                    // Unlike AddNewOperNewLog, this back-office lookup passes no second argument
                    // to DB.ExecuteDataView. Convert.ToString is used on the columns, so DBNull
                    // values also become empty strings.
                    DataView dv = DB.ExecuteDataView(" select Frame_User.displayname,Frame_OU.OuName from Frame_User inner join Frame_OU on Frame_User.OuGuid = Frame_OU.OuGuid and Frame_User.UserGuid = '" + (UserGuid ?? "").Replace("'", "''") + "' ");
                    if (dv.Count > 0)
                    {
                        OperateUserName = Convert.ToString(dv[0]["displayname"]);
                        OperateUnit = Convert.ToString(dv[0]["OuName"]);
                    }
                }
                // Thirteen columns, leaving out OrgGuid and ProjectName. The command joins the
                // caller's transaction the same way as AddNewOperLog, so con must be open and
                // trans must belong to it.
                using (var cmd = new SqlCommand("INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_UserGuid,@m_OperateUserName,@m_OperateUnit,@m_OperateTime,@m_RowGuid,@m_OperateStep)", con))
                {
                    cmd.Transaction = trans;
                    cmd.Parameters.Add(new SqlParameter("@m_ProjectGuid", SqlDbType.NVarChar, 50)).Value = ProjectGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_XiaQuCode", SqlDbType.NVarChar, 50)).Value = XiaQuCode;
                    cmd.Parameters.Add(new SqlParameter("@m_SubSystemCode", SqlDbType.NVarChar, 50)).Value = SubSystemCode;
                    cmd.Parameters.Add(new SqlParameter("@m_FromIP", SqlDbType.NVarChar, 50)).Value = FromIP;
                    cmd.Parameters.Add(new SqlParameter("@m_UserType", SqlDbType.NVarChar, 50)).Value = UserType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateType", SqlDbType.NVarChar, 50)).Value = OperateType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateContent", SqlDbType.NVarChar, 2000)).Value = OperateContent;
                    cmd.Parameters.Add(new SqlParameter("@m_UserGuid", SqlDbType.NVarChar, 50)).Value = UserGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateUserName", SqlDbType.NVarChar, 50)).Value = OperateUserName;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateUnit", SqlDbType.NVarChar, 300)).Value = OperateUnit;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateTime", SqlDbType.DateTime)).Value = DateTime.Now;
                    cmd.Parameters.Add(new SqlParameter("@m_RowGuid", SqlDbType.NVarChar, 50)).Value = Guid.NewGuid().ToString();
                    cmd.Parameters.Add(new SqlParameter("@m_OperateStep", SqlDbType.NVarChar, 50)).Value = OperateStep;
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// Overload without connection arguments. It shortens content, then either inserts the
        /// Mongo document or creates its own Database for the SQL insert.
        /// </summary>
        public static void AddNewOperLog(string ProjectGuid, string OrgGuid, string SubSystemCode, string FromIP, string OperateType, string UserType, string OperateContent, string OperateUserName, string XiaQuCode, string ProjectName)
        {
            if (OperateContent.Length > 2000)
            {
                OperateContent = OperateContent.Substring(0, 2000);
            }

            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog(false);
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.XiaQuCode = XiaQuCode;
                oEntity.ProjectName = ProjectName;
                oEntity.OperateUserName = OperateUserName;
                oEntity.UserType = UserType;
                oEntity.FromIP = FromIP;
                oEntity.OrgGuid = OrgGuid;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                string strSql = @"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,OperateUserName,OperateTime,RowGuid,ProjectName) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_OrgGuid,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_OperateUserName,@m_OperateTime,@m_RowGuid,@m_ProjectName)";
                // The colon form is made by replacing every @ in the statement, so
                // "@m_ProjectGuid" becomes ":m_ProjectGuid". This only produces a valid statement
                // because no table or column name here contains @. Any literal @ added to the text
                // would be rewritten too.
                string str = DatabaseSettings.CmdSwitch(strSql, strSql.Replace("@", ":"));
                DbCommand cmd = db.GetSqlStringCommand(str);
                db.AddInParameter(cmd, "m_ProjectGuid", DbType.String, ProjectGuid);
                db.AddInParameter(cmd, "m_XiaQuCode", DbType.String, XiaQuCode);
                db.AddInParameter(cmd, "m_OrgGuid", DbType.String, OrgGuid);
                db.AddInParameter(cmd, "m_SubSystemCode", DbType.String, SubSystemCode);
                db.AddInParameter(cmd, "m_FromIP", DbType.String, FromIP);
                db.AddInParameter(cmd, "m_UserType", DbType.String, UserType);
                db.AddInParameter(cmd, "m_OperateType", DbType.String, OperateType);
                db.AddInParameter(cmd, "m_OperateContent", DbType.String, OperateContent);
                db.AddInParameter(cmd, "m_OperateUserName", DbType.String, OperateUserName);
                db.AddInParameter(cmd, "m_OperateTime", DbType.DateTime, DateTime.Now);
                db.AddInParameter(cmd, "m_RowGuid", DbType.String, Guid.NewGuid().ToString());
                db.AddInParameter(cmd, "m_ProjectName", DbType.String, ProjectName);
                db.ExecuteNonQuery(cmd);
            }
        }
        /// <summary>
        /// Logs using only five caller values. The other SQL columns are filled from the current
        /// HTTP session, DB_AllowTo.IsZBB() and ContextHelper.GetOUCode().
        /// </summary>
        public static void Sys_OperationLog_Add_NoTran(string ProjectGuid, string SubSystemCode, string OperateType, string OperateContent, string OperateStep)
        {

            // A null OperateContent throws NullReferenceException here before the store is chosen.
            if (OperateContent.Length > 2000)
            {
                OperateContent = OperateContent.Substring(0, 2000);
            }

            if (IsUseMongoDB())
            {
                // The parameterless constructor is used, and none of the session values computed
                // in the SQL branch are copied onto the document. A Mongo entry therefore holds
                // the five arguments plus whatever the constructor fills in.
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog();
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.OperateStep = OperateStep;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                // Each session-backed value becomes an empty string when there is no HTTP context
                // or the session key is missing. UserType is always "1" or "2", decided by
                // DB_AllowTo.IsZBB(), so exactly one of the two branches below runs.
                string OperateUnit = ""
                    , OperateUserName = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DisplayName"]) : ""
                    , FromIP = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["IpAddress"]) : ""
                    , UserType = DB_AllowTo.IsZBB() ? Convert.ToString(2) : Convert.ToString(1)//会员
                    , UserGuid = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["UserGuid"]) : ""
                    , XiaQuCode = Convert.ToString(ContextHelper.GetOUCode());

                // In the member case the unit name comes from the DanWeiName session key, not from
                // a table lookup.
                if (UserType == Convert.ToString(1))
                {//会员
                    OperateUnit = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DanWeiName"]) : "";
                }
                else if (UserType == Convert.ToString(2))
                {//后台user
                    // The user-management lookup is skipped when UserGuid is empty, leaving
                    // OperateUnit blank. Otherwise the unit is the OUName of BelongOU, when
                    // BelongOU is not null.
                    Alvorio.Frame.UserManage2.Entity.E_Frame_OU _OU = !string.IsNullOrEmpty(UserGuid) ? new Alvorio.Frame.UserManage2.User2().GetDetailByUserGuid(UserGuid).BelongOU : null;
                    if (_OU!=null)OperateUnit = _OU.OUName;
                }
                // Creates a Database per call and chooses the statement through CmdSwitch, as
                // AddNewOperLog_NoTran does, with the same thirteen-column layout as
                // Sys_OperationLog_Add.
                Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                string strSql = DatabaseSettings.CmdSwitch(@"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_UserGuid,@m_OperateUserName,@m_OperateUnit,@m_OperateTime,@m_RowGuid,@m_OperateStep)",
                                                           @"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep) VALUES(:m_ProjectGuid,:m_XiaQuCode,:m_SubSystemCode,:m_FromIP,:m_UserType,:m_OperateType,:m_OperateContent,:m_UserGuid,:m_OperateUserName,:m_OperateUnit,:m_OperateTime,:m_RowGuid,:m_OperateStep)");
                DbCommand cmd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmd, "m_ProjectGuid", DbType.String, ProjectGuid);
                db.AddInParameter(cmd, "m_XiaQuCode", DbType.String, XiaQuCode);
                db.AddInParameter(cmd, "m_SubSystemCode", DbType.String, SubSystemCode);
                db.AddInParameter(cmd, "m_FromIP", DbType.String, FromIP);
                db.AddInParameter(cmd, "m_UserType", DbType.String, UserType);
                db.AddInParameter(cmd, "m_OperateType", DbType.String, OperateType);
                db.AddInParameter(cmd, "m_OperateContent", DbType.String, OperateContent);
                db.AddInParameter(cmd, "m_UserGuid", DbType.String, UserGuid);
                db.AddInParameter(cmd, "m_OperateUserName", DbType.String, OperateUserName);
                db.AddInParameter(cmd, "m_OperateUnit", DbType.String, OperateUnit);
                db.AddInParameter(cmd, "m_OperateTime", DbType.DateTime, DateTime.Now);
                db.AddInParameter(cmd, "m_RowGuid", DbType.String, Guid.NewGuid().ToString());
                db.AddInParameter(cmd, "m_OperateStep", DbType.String, OperateStep);
                db.ExecuteNonQuery(cmd);
            }
        }
        /// <summary>
        /// Transactional counterpart of the five-argument Sys_OperationLog_Add_NoTran. It resolves
        /// identity from the session the same way, but the INSERT runs on the caller's open
        /// connection inside trans, and OperateContent is not shortened.
        /// </summary>
        public static void Sys_OperationLog_Add(string ProjectGuid, string SubSystemCode, string OperateType, string OperateContent, string OperateStep, SqlConnection con, SqlTransaction trans)
        {
            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog();
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.OperateStep = OperateStep;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                // Same session-derived defaults as the non-transactional overload. The two
                // HttpContext checks and DB_AllowTo.IsZBB() run before any database work.
                string OperateUnit = ""
                , OperateUserName = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DisplayName"]) : ""
                , FromIP = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["IpAddress"]) : ""
                , UserType = DB_AllowTo.IsZBB() ? Convert.ToString(2) : Convert.ToString(1)//会员
                , UserGuid = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["UserGuid"]) : ""
                , XiaQuCode = Convert.ToString(ContextHelper.GetOUCode());

                if (UserType == Convert.ToString(1))
                {//会员
                    OperateUnit = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DanWeiName"]) : "";
                }
                else if (UserType == Convert.ToString(2))
                {//后台user
                    Alvorio.Frame.UserManage2.Entity.E_Frame_OU _OU = !string.IsNullOrEmpty(UserGuid) ? new Alvorio.Frame.UserManage2.User2().GetDetailByUserGuid(UserGuid).BelongOU : null;
                    if (_OU != null) OperateUnit = _OU.OUName;
                }
                string strSql = DatabaseSettings.CmdSwitch(@"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep) VALUES(@m_ProjectGuid,@m_XiaQuCode,@m_SubSystemCode,@m_FromIP,@m_UserType,@m_OperateType,@m_OperateContent,@m_UserGuid,@m_OperateUserName,@m_OperateUnit,@m_OperateTime,@m_RowGuid,@m_OperateStep)",
                                                           @"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep) VALUES(:m_ProjectGuid,:m_XiaQuCode,:m_SubSystemCode,:m_FromIP,:m_UserType,:m_OperateType,:m_OperateContent,:m_UserGuid,:m_OperateUserName,@m_OperateUnit,:m_OperateTime,:m_RowGuid,:m_OperateStep)");
                using (var cmd = new SqlCommand(strSql, con))
                {
                    cmd.Transaction = trans;
                    cmd.Parameters.Add(new SqlParameter("@m_ProjectGuid", SqlDbType.NVarChar, 50)).Value = ProjectGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_XiaQuCode", SqlDbType.NVarChar, 50)).Value = XiaQuCode;
                    cmd.Parameters.Add(new SqlParameter("@m_SubSystemCode", SqlDbType.NVarChar, 50)).Value = SubSystemCode;
                    cmd.Parameters.Add(new SqlParameter("@m_FromIP", SqlDbType.NVarChar, 50)).Value = FromIP;
                    cmd.Parameters.Add(new SqlParameter("@m_UserType", SqlDbType.NVarChar, 50)).Value = UserType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateType", SqlDbType.NVarChar, 50)).Value = OperateType;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateContent", SqlDbType.NVarChar, 2000)).Value = OperateContent;
                    cmd.Parameters.Add(new SqlParameter("@m_UserGuid", SqlDbType.NVarChar, 50)).Value = UserGuid;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateUserName", SqlDbType.NVarChar, 50)).Value = OperateUserName;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateUnit", SqlDbType.NVarChar, 300)).Value = OperateUnit;
                    cmd.Parameters.Add(new SqlParameter("@m_OperateTime", SqlDbType.DateTime)).Value = DateTime.Now;
                    cmd.Parameters.Add(new SqlParameter("@m_RowGuid", SqlDbType.NVarChar, 50)).Value = Guid.NewGuid().ToString();
                    cmd.Parameters.Add(new SqlParameter("@m_OperateStep", SqlDbType.NVarChar, 50)).Value = OperateStep;
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// 历史日志表
        /// </summary>
        public static void MoveLog2His()
        {
            // On SQL Server, one batched command performs the whole move. Otherwise two separate
            // commands run. Both paths move every row, because neither statement has a WHERE
            // clause.
            if (new DBAccessBaseType().IsSQLServer)
            {
                System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
                // Triggers on both tables are disabled for the move and re-enabled at the end of
                // the same batch, so insert or delete triggers do not fire for archived rows. The
                // INSERT and SELECT lists are identical, so each column lands in the same-named
                // target column; adding a column means editing both lists.
                sbSql.Append(" Alter table  Sys_OperationLog_History disable trigger all; ");
                sbSql.Append(" Alter table  Sys_OperationLog disable trigger all; ");
                sbSql.Append(" INSERT INTO Sys_OperationLog_History ");
                sbSql.Append(" (ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,BelongXiaQuCode, ");
                sbSql.Append(" OperateUserName,OperateDate,YearFlag,RowGuid,ProjectName,OperateTime,OperateStep,UserGuid,OperateUnit,IsDecrypted,SafeLevel) ");
                sbSql.Append(" SELECT  ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,BelongXiaQuCode, ");
                sbSql.Append("  OperateUserName,OperateDate,YearFlag,RowGuid,ProjectName,OperateTime,OperateStep,UserGuid,OperateUnit,IsDecrypted,SafeLevel FROM    Sys_OperationLog ");
                // The delete comes after the copy within one batch, so rows are removed only after
                // INSERT … SELECT has run. Reversing the two statements would discard the log
                // instead of archiving it.
                sbSql.Append(" delete from Sys_OperationLog; ");
                sbSql.Append(" Alter table  Sys_OperationLog_History enable trigger all; ");
                sbSql.Append(" Alter table  Sys_OperationLog enable trigger all; ");
                DB.ExecuteNonQuery(sbSql.ToString());
            }
            else
            {
                // Here the copy and the delete are two separate calls, and triggers stay enabled.
                // If the first call throws, the delete never runs and Sys_OperationLog keeps its
                // rows.
                DB.ExecuteNonQuery(@"
                 INSERT INTO Sys_OperationLog_History 
                (ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,BelongXiaQuCode,
                OperateUserName,OperateDate,YearFlag,RowGuid,ProjectName,OperateTime,OperateStep,UserGuid,OperateUnit,IsDecrypted,SafeLevel) 
                 SELECT  ProjectGuid,XiaQuCode,OrgGuid,SubSystemCode,FromIP,UserType,OperateType,OperateContent,BelongXiaQuCode,
                 OperateUserName,OperateDate,YearFlag,RowGuid,ProjectName,OperateTime,OperateStep,UserGuid,OperateUnit,IsDecrypted,SafeLevel 
                 FROM    Sys_OperationLog"); 

                DB.ExecuteNonQuery(@" delete from Sys_OperationLog");
            }

        }
        #endregion
        public static bool IsUseNewLog = true;
        /// <summary>
        /// 是否使用mongodb
        /// </summary>
        public static bool IsUseMongoDB()
        {
            // Only the exact, case-sensitive value "mongodb" selects MongoDB. A missing key,
            // "MongoDB" or any other value selects the SQL table. Nothing is cached, so every log
            // call reads the setting again.
            return (ConfigurationManager.AppSettings["LogType"] != null && ConfigurationManager.AppSettings["LogType"] == "mongodb");
        }


        /// <summary>
        /// 添加操作日志
        /// </summary>
        public static void Sys_OperationLog_Add_NoTran(string ProjectGuid, string SubSystemCode, string OperateType, string OperateContent, string OperateStep,string SafeLevel,bool NeedEncrypt=false)
        {

            // With NeedEncrypt left false, this behaves like the five-argument overload, plus the
            // SafeLevel column and document field.
            if (OperateContent.Length > 2000)
            {
                OperateContent = OperateContent.Substring(0, 2000);
            }

            // Only this branch sets SafeLevel on the document. The transactional SafeLevel
            // overload leaves it unset.
            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog();
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.OperateStep = OperateStep;
                oEntity.SafeLevel = SafeLevel;
                if(NeedEncrypt)
                {
                    // Encrypts the document before InsertOne, passing the collection name,
                    // ProjectGuid and the sub-system enum. Enum.Parse is case-sensitive and also
                    // accepts numeric strings, so SubSystemCode must be a member name or a number.
                    // Anything else throws ArgumentException, and null throws
                    // ArgumentNullException, before anything is inserted.
                    BranoViaEncrypt.Instance.EncryEntity(MongoDBCollectionName_Sys_OperationLog, oEntity, ProjectGuid, (AlvorioBid_Constant.Enums.ClsEnum.SubSysName)Enum.Parse(typeof(AlvorioBid_Constant.Enums.ClsEnum.SubSysName), SubSystemCode));
                }
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                string OperateUnit = ""
                   , OperateUserName = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DisplayName"]) : ""
                   , FromIP = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["IpAddress"]) : ""
                   , UserType = DB_AllowTo.IsZBB() ? Convert.ToString(2) : Convert.ToString(1)//会员
                   , UserGuid = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["UserGuid"]) : ""
                   , XiaQuCode = Convert.ToString(ContextHelper.GetOUCode());

                if (UserType == Convert.ToString(1))
                {//会员
                    OperateUnit = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DanWeiName"]) : "";
                }
                else if (UserType == Convert.ToString(2))
                {//后台user
                    Alvorio.Frame.UserManage2.Entity.E_Frame_OU _OU = !string.IsNullOrEmpty(UserGuid) ? new Alvorio.Frame.UserManage2.User2().GetDetailByUserGuid(UserGuid).BelongOU : null;
                    if (_OU != null) OperateUnit = _OU.OUName;
                }
                Database db = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
                // These placeholders drop the m_ prefix used by the older overloads. The parameter
                // names added below must use the same bare names, such as ProjectGuid for
                // @ProjectGuid or :ProjectGuid.
                string strSql = DatabaseSettings.CmdSwitch(@"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep,SafeLevel) VALUES(@ProjectGuid,@XiaQuCode,@SubSystemCode,@FromIP,@UserType,@OperateType,@OperateContent,@UserGuid,@OperateUserName,@OperateUnit,@OperateTime,@RowGuid,@OperateStep,@SafeLevel)",
                                                         @"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep,SafeLevel) VALUES(:ProjectGuid,:XiaQuCode,:SubSystemCode,:FromIP,:UserType,:OperateType,:OperateContent,:UserGuid,:OperateUserName,:OperateUnit,:OperateTime,:RowGuid,:OperateStep,:SafeLevel)");
                DbCommand cmd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmd, "ProjectGuid", DbType.String, ProjectGuid);
                db.AddInParameter(cmd, "XiaQuCode", DbType.String, XiaQuCode);
                db.AddInParameter(cmd, "SubSystemCode", DbType.String, SubSystemCode);
                db.AddInParameter(cmd, "FromIP", DbType.String, FromIP);
                db.AddInParameter(cmd, "UserType", DbType.String, UserType);
                db.AddInParameter(cmd, "OperateType", DbType.String, OperateType);
                db.AddInParameter(cmd, "OperateContent", DbType.String, OperateContent);
                db.AddInParameter(cmd, "UserGuid", DbType.String, UserGuid);
                db.AddInParameter(cmd, "OperateUserName", DbType.String, OperateUserName);
                db.AddInParameter(cmd, "OperateUnit", DbType.String, OperateUnit);
                db.AddInParameter(cmd, "OperateTime", DbType.DateTime, DateTime.Now);
                db.AddInParameter(cmd, "RowGuid", DbType.String, Guid.NewGuid().ToString());
                db.AddInParameter(cmd, "OperateStep", DbType.String, OperateStep);
                db.AddInParameter(cmd, "SafeLevel", DbType.String, SafeLevel);
                try
                {
                    // The command is encrypted after all fourteen parameters are bound and before
                    // execution, so encryption sees every value. An Enum.Parse failure goes
                    // through the catch below, is rethrown, and no row is written.
                    if (NeedEncrypt)
                    {
                        BranoViaEncrypt.Instance.EncryCommand(MongoDBCollectionName_Sys_OperationLog,cmd, ProjectGuid, (AlvorioBid_Constant.Enums.ClsEnum.SubSysName)Enum.Parse(typeof(AlvorioBid_Constant.Enums.ClsEnum.SubSysName), SubSystemCode));
                    }
                    db.ExecuteNonQuery(cmd);
                }
                catch (Exception exc)
                {

                    throw exc;
                }
            }
        }
        /// <summary>
        /// Transactional counterpart with SafeLevel and optional encryption. On the Mongo branch
        /// SafeLevel is not set and NeedEncrypt has no effect; only the SQL command can be
        /// encrypted.
        /// </summary>
        public static void Sys_OperationLog_Add(string ProjectGuid, string SubSystemCode, string OperateType, string OperateContent, string OperateStep, string SafeLevel, SqlConnection con, SqlTransaction trans, bool NeedEncrypt = false)
        {
            // OperateContent is not shortened on either branch of this overload.
            if (IsUseMongoDB())
            {
                LogEntity.Entity_Sys_OperationLog oEntity = new LogEntity.Entity_Sys_OperationLog();
                oEntity.ProjectGuid = ProjectGuid;
                oEntity.SubSystemCode = SubSystemCode;
                oEntity.OperateType = OperateType;
                oEntity.OperateContent = OperateContent;
                oEntity.OperateStep = OperateStep;
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, oEntity);
            }
            else
            {
                string OperateUnit = ""
                 , OperateUserName = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DisplayName"]) : ""
                 , FromIP = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["IpAddress"]) : ""
                 , UserType = DB_AllowTo.IsZBB() ? Convert.ToString(2) : Convert.ToString(1)//会员
                 , UserGuid = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["UserGuid"]) : ""
                 , XiaQuCode = Convert.ToString(ContextHelper.GetOUCode());

                if (UserType == Convert.ToString(1))
                {//会员
                    OperateUnit = HttpContext.Current != null ? Convert.ToString(HttpContext.Current.Session["DanWeiName"]) : "";
                }
                else if (UserType == Convert.ToString(2))
                {//后台user                    
                    // No emptiness check on UserGuid guards this lookup, so GetDetailByUserGuid
                    // receives whatever the session provided, including an empty string outside a
                    // request.
                    Alvorio.Frame.UserManage2.Entity.E_Frame_OU _OU = new Alvorio.Frame.UserManage2.User2().GetDetailByUserGuid(UserGuid).BelongOU;
                    if (_OU != null) OperateUnit = _OU.OUName;
                }
                string strSql = DatabaseSettings.CmdSwitch(@"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep,SafeLevel) VALUES(@ProjectGuid,@XiaQuCode,@SubSystemCode,@FromIP,@UserType,@OperateType,@OperateContent,@UserGuid,@OperateUserName,@OperateUnit,@OperateTime,@RowGuid,@OperateStep,@SafeLevel)",
                                                           @"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep,SafeLevel) VALUES(:ProjectGuid,:XiaQuCode,:SubSystemCode,:FromIP,:UserType,:OperateType,:OperateContent,:UserGuid,:OperateUserName,:OperateUnit,:OperateTime,:RowGuid,:OperateStep,:SafeLevel)");
                // The parameters below are named without the @ sign. They correspond to the
                // placeholder names in the @ form of the statement.
                using (var cmd = new SqlCommand(strSql, con))
                {
                    cmd.Transaction = trans;
                    cmd.Parameters.Add(new SqlParameter("ProjectGuid", SqlDbType.NVarChar, 50)).Value = ProjectGuid;
                    cmd.Parameters.Add(new SqlParameter("XiaQuCode", SqlDbType.NVarChar, 50)).Value = XiaQuCode;
                    cmd.Parameters.Add(new SqlParameter("SubSystemCode", SqlDbType.NVarChar, 50)).Value = SubSystemCode;
                    cmd.Parameters.Add(new SqlParameter("FromIP", SqlDbType.NVarChar, 50)).Value = FromIP;
                    cmd.Parameters.Add(new SqlParameter("UserType", SqlDbType.NVarChar, 50)).Value = UserType;
                    cmd.Parameters.Add(new SqlParameter("OperateType", SqlDbType.NVarChar, 50)).Value = OperateType;
                    cmd.Parameters.Add(new SqlParameter("OperateContent", SqlDbType.NVarChar, 2000)).Value = OperateContent;
                    cmd.Parameters.Add(new SqlParameter("UserGuid", SqlDbType.NVarChar, 50)).Value = UserGuid;
                    cmd.Parameters.Add(new SqlParameter("OperateUserName", SqlDbType.NVarChar, 50)).Value = OperateUserName;
                    cmd.Parameters.Add(new SqlParameter("OperateUnit", SqlDbType.NVarChar, 300)).Value = OperateUnit;
                    cmd.Parameters.Add(new SqlParameter("OperateTime", SqlDbType.DateTime)).Value = DateTime.Now;
                    cmd.Parameters.Add(new SqlParameter("RowGuid", SqlDbType.NVarChar, 50)).Value = Guid.NewGuid().ToString();
                    cmd.Parameters.Add(new SqlParameter("OperateStep", SqlDbType.NVarChar, 50)).Value = OperateStep;
                    cmd.Parameters.Add(new SqlParameter("SafeLevel", SqlDbType.NVarChar, 50)).Value = SafeLevel;
                    // Encrypts after all parameters are added and before execution, so every bound
                    // value is available to BranoViaEncrypt.
                    if (NeedEncrypt)
                    {
                        BranoViaEncrypt.Instance.EncryCommand(MongoDBCollectionName_Sys_OperationLog,cmd, ProjectGuid, (AlvorioBid_Constant.Enums.ClsEnum.SubSysName)Enum.Parse(typeof(AlvorioBid_Constant.Enums.ClsEnum.SubSysName), SubSystemCode));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }
        /// <summary>
        /// 添加操作日志
        /// </summary>
        public static void Sys_OperationLog_Add_NoTran(LogEntity.Entity_Sys_OperationLog _Entity_Sys_OperationLog,bool NeedEncrypt=false)
        {
            // Shortens the entity's own field before any encryption, so the 2000 characters
            // are counted on the plain text. Only the SQL branch shortens it.
            if (!IsUseMongoDB() && _Entity_Sys_OperationLog.OperateContent.Length > 2000)
            {
                _Entity_Sys_OperationLog.OperateContent = _Entity_Sys_OperationLog.OperateContent.Substring(0, 2000);
            }
            // Encryption happens before the store is chosen, so it covers both stores. The SQL
            // parameters are read from the entity after this call, so whatever EncryEntity changes
            // on the entity is what gets written.
            if (NeedEncrypt)
            {
                // SubSystemCode on the entity must parse as a SubSysName member name or number, or
                // this call throws before either insert.
                BranoViaEncrypt.Instance.EncryEntity(MongoDBCollectionName_Sys_OperationLog,_Entity_Sys_OperationLog, _Entity_Sys_OperationLog.ProjectGuid, (AlvorioBid_Constant.Enums.ClsEnum.SubSysName)Enum.Parse(typeof(AlvorioBid_Constant.Enums.ClsEnum.SubSysName), _Entity_Sys_OperationLog.SubSystemCode));
            }
            // IsUseMongoDB is read a second time here. A Mongo document is inserted as it stands
            // after encryption, without the 2000-character cut.
            if (IsUseMongoDB())
            {
                MongoDBOperate.InsertOne<LogEntity.Entity_Sys_OperationLog>(MongoDBCollectionName_Sys_OperationLog, _Entity_Sys_OperationLog);
            }
            else
            {
                
                // The connection string is read directly from the connectionStrings section, not
                // through Conn.GetConnectionString as in the other non-transactional writers. If
                // the AlvorioMis_ConnectionString entry is missing, the indexer returns null and
                // this line throws NullReferenceException.
                Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"].ConnectionString);

                string strSql = DatabaseSettings.CmdSwitch(@"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep,ProjectName,SafeLevel,OrgGuid) VALUES(@ProjectGuid,@XiaQuCode,@SubSystemCode,@FromIP,@UserType,@OperateType,@OperateContent,@UserGuid,@OperateUserName,@OperateUnit,@OperateTime,@RowGuid,@OperateStep,@ProjectName,@SafeLevel,@OrgGuid)",
                                                          @"INSERT INTO Sys_OperationLog(ProjectGuid,XiaQuCode,SubSystemCode,FromIP,UserType,OperateType,OperateContent,UserGuid,OperateUserName,OperateUnit,OperateTime,RowGuid,OperateStep,ProjectName,SafeLevel,OrgGuid) VALUES(:ProjectGuid,:XiaQuCode,:SubSystemCode,:FromIP,:UserType,:OperateType,:OperateContent,:UserGuid,:OperateUserName,:OperateUnit,:OperateTime,:RowGuid,:OperateStep,:ProjectName,:SafeLevel,:OrgGuid)");
                DbCommand cmd = db.GetSqlStringCommand(strSql);
                db.AddInParameter(cmd, "ProjectGuid", DbType.String, _Entity_Sys_OperationLog.ProjectGuid);
                db.AddInParameter(cmd, "XiaQuCode", DbType.String, _Entity_Sys_OperationLog.XiaQuCode);
                db.AddInParameter(cmd, "SubSystemCode", DbType.String, _Entity_Sys_OperationLog.SubSystemCode);
                db.AddInParameter(cmd, "FromIP", DbType.String, _Entity_Sys_OperationLog.FromIP);
                db.AddInParameter(cmd, "UserType", DbType.String, _Entity_Sys_OperationLog.UserType);
                db.AddInParameter(cmd, "OperateType", DbType.String, _Entity_Sys_OperationLog.OperateType);
                db.AddInParameter(cmd, "OperateContent", DbType.String, _Entity_Sys_OperationLog.OperateContent);
                db.AddInParameter(cmd, "UserGuid", DbType.String, _Entity_Sys_OperationLog.UserGuid);
                db.AddInParameter(cmd, "OperateUserName", DbType.String, _Entity_Sys_OperationLog.OperateUserName);
                db.AddInParameter(cmd, "OperateUnit", DbType.String, _Entity_Sys_OperationLog.OperateUnit);
                // OperateTime is taken from the entity rather than DateTime.Now, so the stored
                // timestamp is whatever the entity holds. RowGuid is still generated fresh for
                // each insert.
                db.AddInParameter(cmd, "OperateTime", DbType.DateTime, _Entity_Sys_OperationLog.OperateTime);
                db.AddInParameter(cmd, "RowGuid", DbType.String, Guid.NewGuid().ToString());
                db.AddInParameter(cmd, "OperateStep", DbType.String, _Entity_Sys_OperationLog.OperateStep);
                db.AddInParameter(cmd, "ProjectName", DbType.String, _Entity_Sys_OperationLog.ProjectName);
                db.AddInParameter(cmd, "SafeLevel", DbType.String, _Entity_Sys_OperationLog.SafeLevel);
                db.AddInParameter(cmd, "OrgGuid", DbType.String, _Entity_Sys_OperationLog.OrgGuid);
                try
                {
                    db.ExecuteNonQuery(cmd);
                }
                catch (Exception exc)
                {

                    throw exc;
                }
              
            }
        }

        /// <summary>
        /// 记录页面无权限访问
        /// </summary>
        public static void logPageNoRights()
        {
            // Needs a live request: HttpContext.Current is dereferenced without a null check, so
            // calling this outside a request throws NullReferenceException.
            LogEntity.Entity_Sys_OperationLog Entity_Sys_OperationLog = new LogEntity.Entity_Sys_OperationLog();
            Entity_Sys_OperationLog.ProjectGuid = "";
            // The requested path and query are stored in ProjectName, since no project applies.
            // For a request to /a/b.aspx?id=3, both ProjectName and the end of OperateContent hold
            // "/a/b.aspx?id=3".
            Entity_Sys_OperationLog.ProjectName = HttpContext.Current.Request.Url.PathAndQuery;
            Entity_Sys_OperationLog.SubSystemCode = "";
            // OperateType is the fixed string "6" for these entries, whereas the other writers
            // take OperateType from their callers.
            Entity_Sys_OperationLog.OperateType = Convert.ToString(6);
            Entity_Sys_OperationLog.OperateContent = "尝试访问无权限页面" + HttpContext.Current.Request.Url.PathAndQuery;
            Entity_Sys_OperationLog.OperateStep = "页面无权限访问";
            // Uses the entity overload with NeedEncrypt left false. The store is picked by
            // IsUseMongoDB, and the Enum.Parse step, which would throw on the empty SubSystemCode
            // set above, never runs.
            DB_OperationLog.Sys_OperationLog_Add_NoTran(Entity_Sys_OperationLog);
        }
    }
}

/*
 * Reads and records a user's login time in the Frame_OnlineUser table, which holds one row per
 * user keyed by UserGuid. Both static methods open a Database from the configured connection. Each
 * passes a SQL Server text (@ parameters, GETDATE) and an Oracle text (: parameters, sysdate) to
 * CmdSwitch and runs the text it returns. SetLoginTime writes the row that GetLastLoginTime reads.
 * Because SetLoginTime sets LastLoginTime to now whether it inserts or updates, a read after it
 * returns the time just written, not the one before it.
 */
using System;
using System.Data;
using System.Data.Common;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;

namespace Alvorio.ZtbMis.Bizlogic
{
    public class DB_Frame_OnlineUser
    {
        public DB_Frame_OnlineUser()
        {
        }
        #region   Frame_OnlineUser
        /// <summary>
        /// Returns lastlogintime from the first matching row as a string, or an empty string when
        /// no row exists. A NULL column also comes back empty, because Convert.ToString turns
        /// DBNull into an empty string. A stored datetime is formatted with the current culture, so
        /// the text's layout depends on the server's settings.
        /// </summary>
        public static string GetLastLoginTime(string UserGuid)
        {
            Database da = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));
            string SQL = DatabaseSettings.CmdSwitch("SELECT  lastlogintime from Frame_OnlineUser WHERE  userguid=@userguid ", "SELECT  lastlogintime from Frame_OnlineUser WHERE  userguid=:userguid ");
            DbCommand dc = da.GetSqlStringCommand(SQL);
            da.AddInParameter(dc, "userguid", DbType.String, UserGuid);

            DataView dv = da.ExecuteDataView(dc);
            if (dv.Count > 0)
            {
                return Convert.ToString(dv[0]["lastlogintime"]);
            }
            else return "";
        }


        //  存在：update，不存在：insert 
        public static void SetLoginTime(string UserGuid)
        {
            Database da = DatabaseFactory.CreateDatabase(Conn.GetConnectionString("AlvorioMis_ConnectionString"));


            DbCommand dc;
            // Each text does the existence check and the write in one batch. A new user gets an
            // insert with IsOnline 1 and both times set to now, and an existing user gets an
            // update. string.Format puts the LastLoginTime assignment into the {0} slot of the
            // UPDATE, so the SQL Server update becomes SET
            // UpdateTime=GETDATE(),IsOnline=1,LastLoginTime=GETDATE().
            string SQL = DatabaseSettings.CmdSwitch(string.Format(@"IF NOT EXISTS(SELECT UserGuid FROM Frame_OnlineUser WHERE UserGuid=@UserGuid)
                    BEGIN
                    INSERT INTO Frame_OnlineUser
                            ( UserGuid ,
                              UpdateTime ,
                              
                              IsOnline ,
                              LastLoginTime 
                            )
                    VALUES  ( @UserGuid , -- UserGuid - nvarchar(50)
                              GETDATE() , -- UpdateTime - datetime
                           
                              1 , -- IsOnline - int
                              GETDATE()  -- LastLoginTime - datetime
                              
                            )
                    END
                    ELSE
                    BEGIN
                    UPDATE Frame_OnlineUser SET UpdateTime=GETDATE(),IsOnline=1{0} WHERE UserGuid=@UserGuid
                    END", ",LastLoginTime=GETDATE()"),
                       string.Format(@"declare IsExist number;
                    BEGIN
                    SELECT COUNT(*) INTO IsExist FROM Frame_OnlineUser WHERE UserGuid=:UserGuid;
                    IF (IsExist=0) then
                    INSERT INTO Frame_OnlineUser
                            ( UserGuid ,
                              UpdateTime ,
                         
                              IsOnline ,
                              LastLoginTime 
                            )
                    VALUES  ( :UserGuid , -- UserGuid - nvarchar(50)
                              sysdate , -- UpdateTime - datetime
                              
                              1 , -- IsOnline - int
                              sysdate -- LastLoginTime - datetime
                              
                            );
                    ELSE
                    UPDATE Frame_OnlineUser SET UpdateTime=sysdate,IsOnline=1{0} WHERE UserGuid=:UserGuid;
                    END IF;
                    end;", ",LastLoginTime=sysdate")
                      );

            dc = da.GetSqlStringCommand(SQL);
            // One parameter, bound by name, serves every place the text names UserGuid, both in
            // the check and in the insert or update.
            da.AddInParameter(dc, "UserGuid", DbType.String, UserGuid);

            da.ExecuteNonQuery(dc);



        }



        #endregion
    }
}

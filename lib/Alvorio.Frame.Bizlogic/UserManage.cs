// Own code no part holds (the frame's business layer), written from 011's calls: users and their
// roles on the frame database (Frame_User, Frame_UserRoleRelation).
using System;
using System.Data;
using System.Data.Common;
using Alvorio.Frame.Entity;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Frame.Entity
{
    public class Detail_Frame_User
    {
        public string UserGuid = "";
        public string DisplayName = "";
        public string OUGuid = "";
    }
}

namespace Alvorio.Frame.Bizlogic.UserManage
{
    internal static class FrameUserDb
    {
        internal static DataView Select(string sql, string name, string value)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("Frame_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand(sql.Replace("@" + name, p + name));
            db.AddInParameter(cmd, p + name, DbType.String, value);
            return db.ExecuteDataView(cmd);
        }
    }

    public class User
    {
        public bool is_Exit_ByGuid(string UserGuid)
        {
            return FrameUserDb.Select("SELECT UserGuid FROM Frame_User WHERE UserGuid=@UserGuid", "UserGuid", UserGuid).Count > 0;
        }

        public Detail_Frame_User GetDetailByUserGuid(string UserGuid)
        {
            DataView dv = FrameUserDb.Select("SELECT * FROM Frame_User WHERE UserGuid=@UserGuid", "UserGuid", UserGuid);
            Detail_Frame_User user = new Detail_Frame_User { UserGuid = UserGuid ?? "" };
            if (dv.Count > 0)
            {
                user.DisplayName = Convert.ToString(dv[0]["DisplayName"]);
                user.OUGuid = Convert.ToString(dv[0]["OUGuid"]);
            }
            return user;
        }
    }

    public class UserRoleRelation
    {
        /// <summary>The users (column userGuid) having the role.</summary>
        public DataView Select_User_RoleGuid(string RoleGuid)
        {
            return FrameUserDb.Select("SELECT UserGuid AS userGuid FROM Frame_UserRoleRelation WHERE RoleGuid=@RoleGuid", "RoleGuid", RoleGuid);
        }

        /// <summary>Whether the user has the role of that name.</summary>
        public bool IsExit_User_RoleName(string UserGuid, string RoleName)
        {
            return new Alvorio.Frame.UserManage2.UserRoleRelation2().IsExit_User_RoleName(UserGuid, RoleName);
        }
    }
}

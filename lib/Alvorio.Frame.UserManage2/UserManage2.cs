// Own code no part holds (the frame's user management), written from 011's calls: users
// (Frame_User), departments (Frame_OU), roles (Frame_Role, Frame_UserRoleRelation) on the
// Frame_ConnectionString database, and the signed-in user's session.
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using Alvorio.Frame.UserManage2.Entity;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Frame.UserManage2.Entity
{
    public class E_Frame_OU
    {
        public string OUGuid = "";
        public string OUName = "";
        public string OUCode = "";
    }

    public class E_Frame_User
    {
        public string UserGuid = "";
        public string LoginID = "";
        public string DisplayName = "";
        public string OUGuid = "";
        public string OUName = "";
        /// <summary>The user's department (null when it has none).</summary>
        public E_Frame_OU BelongOU;
    }
}

namespace Alvorio.Frame.UserManage2
{
    internal static class FrameDb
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

    public class OU2
    {
        /// <summary>The department (empty values when there is none).</summary>
        public E_Frame_OU GetDetail(string OUGuid)
        {
            DataView dv = FrameDb.Select("SELECT * FROM Frame_OU WHERE OUGuid=@OUGuid", "OUGuid", OUGuid);
            E_Frame_OU ou = new E_Frame_OU { OUGuid = OUGuid ?? "" };
            if (dv.Count > 0)
            {
                ou.OUName = Convert.ToString(dv[0]["OUName"]);
                ou.OUCode = Convert.ToString(dv[0]["OUCode"]);
            }
            return ou;
        }
    }

    public class User2
    {
        /// <summary>The user (empty values, no department, when there is none).</summary>
        public E_Frame_User GetDetailByUserGuid(string UserGuid)
        {
            DataView dv = FrameDb.Select("SELECT * FROM Frame_User WHERE UserGuid=@UserGuid", "UserGuid", UserGuid);
            E_Frame_User user = new E_Frame_User { UserGuid = UserGuid ?? "" };
            if (dv.Count > 0)
            {
                user.LoginID = Convert.ToString(dv[0]["LoginID"]);
                user.DisplayName = Convert.ToString(dv[0]["DisplayName"]);
                user.OUGuid = Convert.ToString(dv[0]["OUGuid"]);
                user.BelongOU = new OU2().GetDetail(user.OUGuid);
                user.OUName = user.BelongOU.OUName;
            }
            return user;
        }
    }

    public class UserRoleRelation2
    {
        /// <summary>Whether the user has the role of that name.</summary>
        public bool IsExit_User_RoleName(string UserGuid, string RoleName)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("Frame_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT COUNT(1) FROM Frame_UserRoleRelation a INNER JOIN Frame_Role b ON a.RoleGuid=b.RoleGuid WHERE a.UserGuid=" + p + "UserGuid AND b.RoleName=" + p + "RoleName");
            db.AddInParameter(cmd, p + "UserGuid", DbType.String, UserGuid);
            db.AddInParameter(cmd, p + "RoleName", DbType.String, RoleName);
            return Convert.ToInt32(db.ExecuteScalar(cmd)) > 0;
        }
    }

    /// <summary>The signed-in user's session.</summary>
    public class SessionOperate
    {
        /// <summary>Whether the signed-in user is in the administrators' role (adminGroup).</summary>
        public static bool IsAdmin
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null || context.Session == null || context.Session["UserGuid"] == null) return false;
                return new UserRoleRelation2().IsExit_User_RoleName(Convert.ToString(context.Session["UserGuid"]), "adminGroup");
            }
        }
    }
}

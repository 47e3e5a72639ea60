/*
 * Holds one operation-log record that is stored in MongoDB, which is why it has the ObjectId key
 * and BSON date option. The parameterless constructor fills user, IP, unit and region fields from
 * the current web request's session through doInit. The two-argument constructor does not touch
 * the session; it looks up the user's name and unit in SQL tables keyed by user type and guid. The
 * bool constructor lets a caller skip initialization entirely. String fields start as "" so unset
 * values are stored as empty strings rather than null; OperateContent has no such default and
 * stays null unless set.
 */
using MongoDB.Bson.Serialization.Attributes;
using Alvorio.ZtbMis.Bizlogic.Sys;
using Alvorio.Frame.UserManage2;
using Alvorio.ZtbMis.Bizlogic.Common;
using MongoDB.Bson;
using System;
using System.Data;
using System.Web;


namespace Alvorio.ZtbMis.Bizlogic.LogEntity
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public class Entity_Sys_OperationLog
    {
        /// <summary>
        /// Mongodb唯一标识
        /// </summary>
        public ObjectId _id { get; set; }
        /// <summary>
        /// 组织机构代码
        /// </summary>
        public string OrgGuid { get { return _OrgGuid; } set { _OrgGuid = value; } }
        private string _OrgGuid = "";

        /// <summary>
        /// 工程代码
        /// </summary>
        public string ProjectGuid { get { return _ProjectGuid; } set { _ProjectGuid = value; } }
        private string _ProjectGuid = "";

        /// <summary>
        /// 工程名称
        /// </summary>
        public string ProjectName { get { return _ProjectName; } set { _ProjectName = value; } }
        private string _ProjectName = "";

        /// <summary>
        /// 行政区划
        /// </summary>
        public string XiaQuCode { get { return _XiaQuCode; } set { _XiaQuCode = value; } }
        private string _XiaQuCode = "";

        /// <summary>
        /// 业务系统代码
        /// </summary>
        public string SubSystemCode { get { return _SubSystemCode; } set { _SubSystemCode = value; } }
        private string _SubSystemCode = "";

        /// <summary>
        /// 请求来源IP
        /// </summary>
        public string FromIP { get { return _FromIP; } set { _FromIP = value; } }
        private string _FromIP = "";

        /// <summary>
        /// 操作用户类型
        /// </summary>
        public string UserType { get { return _UserType; } set { _UserType = value; } }
        private string _UserType = "";

        /// <summary>
        /// 操作类型
        /// </summary>
        public string OperateType { get { return _OperateType; } set { _OperateType = value; } }
        private string _OperateType = "";

        /// <summary>
        /// 操作内容
        /// </summary>
        public string OperateContent { get; set; }

        /// <summary>
        /// 操作用户
        /// </summary>
        public string OperateUserName { get { return _OperateUserName; } set { _OperateUserName = value; } }
        private string _OperateUserName = "";

        /// <summary>
        /// 操作时间
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonDateTimeOptions(Kind = System.DateTimeKind.Local)]
        public System.DateTime OperateTime { get { return _OperateTime; } set { _OperateTime = value; } }
        /// <summary>
        /// Defaults to the moment of construction. With Kind = Local, the driver converts the
        /// stored value back to local time when the record is read.
        /// </summary>
        private System.DateTime _OperateTime = System.DateTime.Now;

        /// <summary>
        /// 操作步骤
        /// </summary>
        public string OperateStep { get { return _OperateStep; } set { _OperateStep = value; } }
        private string _OperateStep = "";

        /// <summary>
        /// 操作用户的GUID
        /// </summary>
        public string UserGuid { get { return _UserGuid; } set { _UserGuid = value; } }
        private string _UserGuid = "";

        /// <summary>
        /// 操作用户的单位
        /// </summary>
        public string OperateUnit { get { return _OperateUnit; } set { _OperateUnit = value; } }
        private string _OperateUnit = "";

        /// <summary>
        /// 安全级别
        /// </summary>
        public string SafeLevel { get { return _SafeLevel; } set { _SafeLevel = value; } }
        private string _SafeLevel = "";

        /// <summary>
        /// 预留
        /// </summary>
        public bool IsScan { get { return false; } set { } }


        /// <summary>
        /// Always runs doInit, so building a log entry inside a web request reads the session
        /// immediately.
        /// </summary>
        public Entity_Sys_OperationLog()
        {
            doInit();
        }

        private void doInit()
        {
            // Outside a request, such as on a background thread or in a desktop client, only
            // OperateUserName is set; every other field keeps its "" default.
            if (System.Web.HttpContext.Current == null)
            {
                OperateUserName = "来自单机版客户端操作";
            }
            else
            {
                // Any exception during the session or user lookups is swallowed. Fields assigned
                // before the failing line keep their values and the rest stay "", so the order of
                // these assignments decides what survives a failure.
                try
                {
                    OperateUserName = Convert.ToString(HttpContext.Current.Session["DisplayName"]);
                    FromIP = Convert.ToString(HttpContext.Current.Session["IpAddress"]);
                    // The user type is "2" when DB_AllowTo.IsZBB() is true and "1" otherwise; the
                    // branches below compare against exactly these strings.
                    UserType = DB_AllowTo.IsZBB() ? Convert.ToString(2) : Convert.ToString(1);
                    UserGuid = Convert.ToString(HttpContext.Current.Session["UserGuid"]);
                    XiaQuCode = Convert.ToString(ContextHelper.GetOUCode());
                    // For type "1", the unit name comes straight from the session. For type "2",
                    // it comes from the organisation unit the user belongs to, found by UserGuid.
                    if (UserType == Convert.ToString(1))
                    {
                        OperateUnit = Convert.ToString(HttpContext.Current.Session["DanWeiName"]);
                    }
                    else if (UserType == Convert.ToString(2))
                    {
                        Alvorio.Frame.UserManage2.Entity.E_Frame_OU ouTmp = new User2().GetDetailByUserGuid(UserGuid).BelongOU;
                        // When the user has no organisation unit, OperateUnit stays "". Any
                        // exception from the lookup falls into the catch below.
                        if (ouTmp != null) OperateUnit = ouTmp.OUName;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal; for
            // example ab'c becomes ab''c. A null value passes through as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 如果是在 HttpContext WebRequest 之外被调用
        /// </summary>
        /// <param name="UserType">"2" "1"</param>
        /// <param name="UserGuid">客户user guid 专家user guid</param>
        public Entity_Sys_OperationLog(string UserType, string UserGuid)
        {
            // This constructor does not call doInit, so FromIP, XiaQuCode and the other
            // session-derived fields stay "", while OperateTime is still the construction time.
            this.UserType = UserType;
            this.UserGuid = UserGuid;
            DataView dv;
            // Any UserType other than "1" or "2" runs no query and leaves name and unit as "".
            if (UserType == Convert.ToString(1))
            {
                // Uses the default connection. Only the first matching row is read; with no row,
                // name and unit stay "".
                dv = Alvorio.MisBizLogic2.DB.ExecuteDataView(" select sbr_unitname,displayname from huiyuan_user where UserGuid = '" + SqlSafe(UserGuid) + "' ");
                if (dv.Count > 0)
                {
                    this.OperateUserName = dv[0]["displayname"].ToString();
                    this.OperateUnit = dv[0]["sbr_unitname"].ToString();
                }
            }
            else if (UserType == Convert.ToString(2))
            {
                // Uses the Frame_ConnectionString entry from the configuration file. The user
                // filter sits in the inner-join condition, which for an inner join has the same
                // effect as a WHERE clause.
                dv = Alvorio.MisBizLogic2.DB.ExecuteDataView(" select Frame_User.displayname,Frame_OU.OuName from Frame_User inner join Frame_OU on Frame_User.OuGuid = Frame_OU.OuGuid and Frame_User.UserGuid = '" + SqlSafe(UserGuid) + "' ", System.Configuration.ConfigurationManager.ConnectionStrings["Frame_ConnectionString"].ConnectionString);
                if (dv.Count > 0)
                {
                    this.OperateUserName = dv[0]["displayname"].ToString();
                    this.OperateUnit = dv[0]["OuName"].ToString();
                }
            }

        }
        /// <summary>
        /// Passing false skips doInit, so no session access happens and every field keeps its
        /// default.
        /// </summary>
        public Entity_Sys_OperationLog(bool IsNeedInit)
        {
            if (IsNeedInit) doInit();
        }


    }

}

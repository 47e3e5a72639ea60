// Own code no part holds (the frame's business layer), written from 011's calls: the signed-in
// user's details, attachment storage databases, working days and the online document preview link.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Alvorio.Frame.Common;
using Alvorio.Frame.UserManage2;
using Alvorio.Frame.UserManage2.Entity;

namespace Alvorio.Frame.Bizlogic.SessionOperate
{
    /// <summary>The signed-in user (Session["UserGuid"]).</summary>
    public static class UserDetail
    {
        private static E_Frame_User Current
        {
            get
            {
                HttpContext context = HttpContext.Current;
                string userGuid = context != null && context.Session != null ? Convert.ToString(context.Session["UserGuid"]) : "";
                return new User2().GetDetailByUserGuid(userGuid);
            }
        }

        public static string DisplayName { get { return Current.DisplayName; } }
    }

    /// <summary>The signed-in user's department.</summary>
    public static class OUDetail
    {
        public static string OUCode
        {
            get
            {
                HttpContext context = HttpContext.Current;
                string ouGuid = context != null && context.Session != null ? Convert.ToString(context.Session["OuGuid"]) : "";
                return new OU2().GetDetail(ouGuid).OUCode;
            }
        }
    }
}

namespace Alvorio.Frame.Bizlogic.AttachStorageInfo
{
    using System.Data.Common;
    using Alvorio.MisBizLogic2;
    using Microsoft.Practices.EnterpriseLibrary.Data;

    /// <summary>One attachment storage database (Frame_AttachConfig).</summary>
    public class Detail_Frame_AttachConfig
    {
        public string Attach_ConnectionStringName = "";
        public string Attach_ConnectionString = "";
    }

    /// <summary>
    /// The databases attachments are stored in (Frame_AttachConfig on the frame database:
    /// Attach_ConnectionStringName, Attach_ConnectionString, IsCurrent = '1' for the one new
    /// attachments go to).
    /// </summary>
    public class DB_Frame_AttachConfig
    {
        public Detail_Frame_AttachConfig GetDetail(string Attach_ConnectionStringName)
        {
            Database db = Conn.CreateDatabase(Conn.GetConnectionString("Frame_ConnectionString"));
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM Frame_AttachConfig WHERE Attach_ConnectionStringName=" + p + "Name");
            db.AddInParameter(cmd, p + "Name", DbType.String, Attach_ConnectionStringName);
            DataView dv = db.ExecuteDataView(cmd);
            return dv.Count > 0 ? Detail(dv[0]) : new Detail_Frame_AttachConfig { Attach_ConnectionStringName = Attach_ConnectionStringName ?? "" };
        }

        /// <summary>The current storage database; both outs are "" when none is set.</summary>
        public void GetCurrentAttachConnectionString(out string Attach_ConnectionStringName, out string Attach_ConnectionString)
        {
            DataView dv = Alvorio.MisBizLogic2.DB.ExecuteDataView("SELECT * FROM Frame_AttachConfig WHERE IsCurrent='1'", Alvorio.MisBizLogic2.Conn.GetConnectionString("Frame_ConnectionString"));
            Detail_Frame_AttachConfig detail = dv.Count > 0 ? Detail(dv[0]) : new Detail_Frame_AttachConfig();
            Attach_ConnectionStringName = detail.Attach_ConnectionStringName;
            Attach_ConnectionString = detail.Attach_ConnectionString;
        }

        private static Detail_Frame_AttachConfig Detail(DataRowView row)
        {
            return new Detail_Frame_AttachConfig
            {
                Attach_ConnectionStringName = Convert.ToString(row["Attach_ConnectionStringName"]),
                Attach_ConnectionString = Convert.ToString(row["Attach_ConnectionString"])
            };
        }
    }
}

namespace Alvorio.Frame.Bizlogic.WorkingDay
{
    public class DB_WorkingDay
    {
        /// <summary>The moment Days working days (Monday to Friday) after From, as text.</summary>
        public string GetNextDays(DateTime From, int Days)
        {
            DateTime day = From;
            int left = Days;
            while (left > 0)
            {
                day = day.AddDays(1);
                if (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday) left--;
            }
            return day.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

namespace Alvorio.Frame.Bizlogic
{
    /// <summary>Links to the online document preview service (frame setting "OfficeWeb365Url").</summary>
    public class OfficeWeb365Util
    {
        /// <summary>
        /// The preview link: the service address with furl = this site's attachment download
        /// address for the parameters, and the file-name parameters; "" when no service is set.
        /// </summary>
        public static string generateUrl(Dictionary<string, string> paramDic, Dictionary<string, string> filenameDic)
        {
            string service = ApplicationOperate.GetConfigValueByName("OfficeWeb365Url", "");
            if (string.IsNullOrEmpty(service)) return "";
            string download = ApplicationOperate.GetConfigValueByName("OfficeWeb365FileUrl", "");
            List<string> query = new List<string>();
            foreach (KeyValuePair<string, string> pair in paramDic)
                query.Add(pair.Key + "=" + HttpUtility.UrlEncode(pair.Value));
            string url = service + (service.Contains("?") ? "&" : "?") + "furl=" + HttpUtility.UrlEncode(download + (download.Contains("?") ? "&" : "?") + string.Join("&", query.ToArray()));
            foreach (KeyValuePair<string, string> pair in filenameDic)
                url += "&" + pair.Key + "=" + HttpUtility.UrlEncode(pair.Value);
            return url;
        }
    }
}

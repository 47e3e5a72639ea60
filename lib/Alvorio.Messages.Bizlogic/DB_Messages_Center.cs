// Own code no part holds (the message centre's business library), written from 011's calls: the
// to-do items ("wait handles") of users, in Messages_Center on the Messages_ConnectionString database
// (AlvorioMis_ConnectionString when that entry is missing).
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Alvorio.MisBizLogic2;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Messages.Bizlogic
{
    public class DB_Messages_Center
    {
        private static Database CreateDatabase()
        {
            string name = ConfigurationManager.ConnectionStrings["Messages_ConnectionString"] != null ? "Messages_ConnectionString" : "AlvorioMis_ConnectionString";
            return Conn.CreateDatabase(Conn.GetConnectionString(name));
        }

        public void WaitHandle_Insert(string MessageItemGuid, string Title, string MessageType, string ToUserGuid, string ToDisplayName,
            string FromUserGuid, string FromDisplayName, string Content, string HandleUrl, string ToOUGuid, string FromOUGuid,
            int IsShow, string Remark1, string Remark2, string Remark3)
        {
            WaitHandle_Insert(MessageItemGuid, Title, MessageType, ToUserGuid, ToDisplayName, FromUserGuid, FromDisplayName, Content, HandleUrl, ToOUGuid, FromOUGuid, IsShow, Remark1, Remark2, Remark3, "", DateTime.Now, "");
        }

        public void WaitHandle_Insert(string MessageItemGuid, string Title, string MessageType, string ToUserGuid, string ToDisplayName,
            string FromUserGuid, string FromDisplayName, string Content, string HandleUrl, string ToOUGuid, string FromOUGuid,
            int IsShow, string Remark1, string Remark2, string Remark3, DateTime GenerateDate)
        {
            WaitHandle_Insert(MessageItemGuid, Title, MessageType, ToUserGuid, ToDisplayName, FromUserGuid, FromDisplayName, Content, HandleUrl, ToOUGuid, FromOUGuid, IsShow, Remark1, Remark2, Remark3, "", GenerateDate, "");
        }

        /// <summary>Adds a to-do item for the user (not yet handled).</summary>
        public void WaitHandle_Insert(string MessageItemGuid, string Title, string MessageType, string ToUserGuid, string ToDisplayName,
            string FromUserGuid, string FromDisplayName, string Content, string HandleUrl, string ToOUGuid, string FromOUGuid,
            int IsShow, string Remark1, string Remark2, string Remark3, string Remark4, DateTime GenerateDate, string PVIGuid)
        {
            Database db = CreateDatabase();
            string p = Conn.ParameterMarker(db);
            string[] names = { "MessageItemGuid", "Title", "MessageType", "ToUserGuid", "ToDisplayName", "FromUserGuid", "FromDisplayName", "Content", "HandleUrl", "ToOUGuid", "FromOUGuid", "IsShow", "Remark1", "Remark2", "Remark3", "Remark4", "GenerateDate", "PVIGuid", "IsHandled" };
            object[] values = { MessageItemGuid, Title, MessageType, ToUserGuid, ToDisplayName, FromUserGuid, FromDisplayName, Content, HandleUrl, ToOUGuid, FromOUGuid, IsShow, Remark1, Remark2, Remark3, Remark4, GenerateDate, PVIGuid, 0 };
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO Messages_Center(" + string.Join(",", names) + ") VALUES(" + p + string.Join("," + p, names) + ")");
            for (int i = 0; i < names.Length; i++)
                db.AddInParameter(cmd, p + names[i], values[i] is DateTime ? DbType.DateTime : values[i] is int ? DbType.Int32 : DbType.String, values[i]);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>Marks the to-do item handled at that time.</summary>
        public void WaitHandle_UpdateHandle(string MessageItemGuid, DateTime HandleDate)
        {
            Database db = CreateDatabase();
            string p = Conn.ParameterMarker(db);
            DbCommand cmd = db.GetSqlStringCommand("UPDATE Messages_Center SET IsHandled=1,HandleDate=" + p + "HandleDate WHERE MessageItemGuid=" + p + "MessageItemGuid");
            db.AddInParameter(cmd, p + "HandleDate", DbType.DateTime, HandleDate);
            db.AddInParameter(cmd, p + "MessageItemGuid", DbType.String, MessageItemGuid);
            db.ExecuteNonQuery(cmd);
        }
    }
}

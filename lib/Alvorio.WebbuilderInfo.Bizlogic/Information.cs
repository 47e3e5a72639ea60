// Own code no part holds (the WebBuilder CMS business library), written from 011's calls: the
// information items (WebDB_Information), their placing in categories (WebDB_Info_InCategory) and the
// other tables 011 names, on the CMS database.
using System;
using System.Data;
using System.Data.Common;
using Alvorio.WebbuilderInfo.Bizlogic.Category;
using Alvorio.WebbuilderInfo.Bizlogic.DataBase;

namespace Alvorio.WebbuilderInfo.Bizlogic.Information
{
    public class Detail_Info
    {
        public string InfoID = "";
        public string Title = "";
        public string CategoryNum = "";
    }

    /// <summary>Information status codes.</summary>
    public enum WebDBInfoStatusCode
    {
        公告未发布 = 0,
        公告已发布 = 3
    }

    public class DB_Information : WebBuilderDBBase
    {
        public DB_Information()
        {
        }

        public DB_Information(string siteGuid)
            : base(siteGuid)
        {
        }

        /// <summary>Adds an information item with all its fields.</summary>
        public void Information_Insert(string InfoID, string InfoContent, DateTime StartDate, DateTime EndDate, string Title, string UrlName,
            DateTime InfoDate, DateTime PubInWebDate, string Author, string ZhuanZai, string TitleSize, string TitleColor, bool IsShowTitle,
            int OrderNum, int ClickTimes, string strComment, string UserGuid, bool FeedBack, bool IsHtml, string TemplateUrl,
            string SecondTitle, string InfoType, string TitleType, string fwdw, string fwwh, string ztc, DateTime fwrq,
            DateTime OperateDate, bool IsTop, string InfoA, string InfoB)
        {
            string[] names = { "InfoID", "InfoContent", "StartDate", "EndDate", "Title", "UrlName", "InfoDate", "PubInWebDate", "Author", "ZhuanZai",
                "TitleSize", "TitleColor", "IsShowTitle", "OrderNum", "ClickTimes", "strComment", "UserGuid", "FeedBack", "IsHtml", "TemplateUrl",
                "SecondTitle", "InfoType", "TitleType", "fwdw", "fwwh", "ztc", "fwrq", "OperateDate", "IsTop", "InfoA", "InfoB" };
            object[] values = { InfoID, InfoContent, StartDate, EndDate, Title, UrlName, InfoDate, PubInWebDate, Author, ZhuanZai,
                TitleSize, TitleColor, IsShowTitle ? 1 : 0, OrderNum, ClickTimes, strComment, UserGuid, FeedBack ? 1 : 0, IsHtml ? 1 : 0, TemplateUrl,
                SecondTitle, InfoType, TitleType, fwdw, fwwh, ztc, fwrq, OperateDate, IsTop ? 1 : 0, InfoA, InfoB };
            string p = Marker;
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO WebDB_Information(" + string.Join(",", names) + ") VALUES(" + p + string.Join("," + p, names) + ")");
            for (int i = 0; i < names.Length; i++)
                db.AddInParameter(cmd, p + names[i], values[i] is DateTime ? DbType.DateTime : values[i] is int ? DbType.Int32 : DbType.String, values[i]);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>The latest item in the category, or null.</summary>
        public Detail_Info SelectLastInfo(string CategoryNum)
        {
            string p = Marker;
            DbCommand cmd = db.GetSqlStringCommand("SELECT a.InfoID,a.Title FROM WebDB_Information a INNER JOIN WebDB_Info_InCategory b ON a.InfoID=b.InfoID WHERE b.CategoryNum=" + p + "CategoryNum ORDER BY a.InfoDate DESC");
            db.AddInParameter(cmd, p + "CategoryNum", DbType.String, CategoryNum);
            DataView dv = db.ExecuteDataView(cmd);
            if (dv.Count == 0) return null;
            return new Detail_Info { InfoID = Convert.ToString(dv[0]["InfoID"]), Title = Convert.ToString(dv[0]["Title"]), CategoryNum = CategoryNum };
        }
    }

    public class DB_Info_InCategory : WebBuilderDBBase
    {
        public DB_Info_InCategory()
        {
        }

        public DB_Info_InCategory(string siteGuid)
            : base(siteGuid)
        {
        }

        public void Info_InCategory_Insert(string InfoID, string CategoryGuid, string CategoryNum, int InfoStatusCode, string ActivityGuid)
        {
            string p = Marker;
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO WebDB_Info_InCategory(InfoID,CategoryGuid,CategoryNum,InfoStatusCode,ActivityGuid) VALUES(" + p + "InfoID," + p + "CategoryGuid," + p + "CategoryNum," + p + "InfoStatusCode," + p + "ActivityGuid)");
            db.AddInParameter(cmd, p + "InfoID", DbType.String, InfoID);
            db.AddInParameter(cmd, p + "CategoryGuid", DbType.String, CategoryGuid);
            db.AddInParameter(cmd, p + "CategoryNum", DbType.String, CategoryNum);
            db.AddInParameter(cmd, p + "InfoStatusCode", DbType.Int32, InfoStatusCode);
            db.AddInParameter(cmd, p + "ActivityGuid", DbType.String, ActivityGuid);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>Places the item in the category as published (the title is the item's, kept in its own table).</summary>
        public void AddCategory(string InfoID, Detail_WebDB_Category Category, string Title)
        {
            Info_InCategory_Insert(InfoID, Category.CategoryGuid, Category.CategoryNum, (int)WebDBInfoStatusCode.公告已发布, "");
        }

        public void Info_InCategory_Delete(string InfoID)
        {
            string p = Marker;
            DbCommand cmd = db.GetSqlStringCommand("DELETE FROM WebDB_Info_InCategory WHERE InfoID=" + p + "InfoID");
            db.AddInParameter(cmd, p + "InfoID", DbType.String, InfoID);
            db.ExecuteNonQuery(cmd);
        }
    }

    public class DB_Info_Upfiles : WebBuilderDBBase
    {
        public DB_Info_Upfiles()
        {
        }

        public DB_Info_Upfiles(string siteGuid)
            : base(siteGuid)
        {
        }
    }

    public class DB_Info_InContent : WebBuilderDBBase
    {
        public DB_Info_InContent()
        {
        }

        public DB_Info_InContent(string siteGuid)
            : base(siteGuid)
        {
        }
    }

    public class DB_Info_FeedBack : WebBuilderDBBase
    {
        public DB_Info_FeedBack()
        {
        }

        public DB_Info_FeedBack(string siteGuid)
            : base(siteGuid)
        {
        }
    }
}

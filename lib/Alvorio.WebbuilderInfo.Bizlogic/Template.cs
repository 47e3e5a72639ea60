// Own code no part holds (the WebBuilder CMS business library), written from 011's calls: the list
// of cached pages to drop (WebDB_NeedRemoveCache.CacheName), and dropping them from the web cache.
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using Alvorio.WebbuilderInfo.Bizlogic.DataBase;

namespace Alvorio.WebbuilderInfo.Bizlogic.Template
{
    public class DB_NeedRemoveCache : WebBuilderDBBase
    {
        public DB_NeedRemoveCache()
        {
        }

        public DB_NeedRemoveCache(string siteGuid)
            : base(siteGuid)
        {
        }

        /// <summary>Queues the cached page of that name to be dropped.</summary>
        public void Insert(string CacheName)
        {
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO WebDB_NeedRemoveCache(CacheName) VALUES(" + Marker + "CacheName)");
            db.AddInParameter(cmd, Marker + "CacheName", DbType.String, CacheName);
            db.ExecuteNonQuery(cmd);
        }

        /// <summary>Queues the category's cached page ("Category_" + its number).</summary>
        public void AddCategoryCacheForCategoryNum(string CategoryNum)
        {
            Insert("Category_" + CategoryNum);
        }

        /// <summary>Queues the item's cached page ("Info_" + its id).</summary>
        public void AddInfoIDCache(string InfoID)
        {
            Insert("Info_" + InfoID);
        }

        /// <summary>Queues the cached pages of every category the item is in.</summary>
        public void AddCategoryCache(string InfoID)
        {
            DbCommand cmd = db.GetSqlStringCommand("SELECT CategoryNum FROM WebDB_Info_InCategory WHERE InfoID=" + Marker + "InfoID");
            db.AddInParameter(cmd, Marker + "InfoID", DbType.String, InfoID);
            foreach (DataRowView row in db.ExecuteDataView(cmd))
                AddCategoryCacheForCategoryNum(Convert.ToString(row["CategoryNum"]));
        }

        /// <summary>Drops every queued page from the web cache and empties the queue.</summary>
        public bool Process()
        {
            DataView dv = db.ExecuteDataView(db.GetSqlStringCommand("SELECT DISTINCT CacheName FROM WebDB_NeedRemoveCache"));
            foreach (DataRowView row in dv)
            {
                string name = Convert.ToString(row["CacheName"]);
                HttpRuntime.Cache.Remove(name);
                DbCommand cmd = db.GetSqlStringCommand("DELETE FROM WebDB_NeedRemoveCache WHERE CacheName=" + Marker + "CacheName");
                db.AddInParameter(cmd, Marker + "CacheName", DbType.String, name);
                db.ExecuteNonQuery(cmd);
            }
            return true;
        }

        public static bool ProcessNeedRemoveCacheToHtml()
        {
            return new DB_NeedRemoveCache().Process();
        }

        public static bool ProcessNeedRemoveCacheToHtml(string siteGuid)
        {
            return new DB_NeedRemoveCache(siteGuid).Process();
        }
    }
}

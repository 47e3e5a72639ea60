/*
 * Records cache names to be removed later. AddRemoveCache writes a single name to
 * WebDB_NeedRemoveCache. The AddNeedRemoveCache overloads go through DB_NeedRemoveCache instead:
 * they first record "Home", then add each category number from a '|'-separated list taken from the
 * NeedRemoveCacheCates setting or from the argument.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;
using Alvorio.Frame.Common;
using WBBiz = Alvorio.WebbuilderInfo.Bizlogic;
using MisBiz = Alvorio.MisBizLogic2;
using Alvorio.WebbuilderInfo.Bizlogic.Category;
using Alvorio.WebbuilderInfo.Bizlogic.Template;

namespace Alvorio.ZtbMis.Bizlogic.Web
{
	public class DB_WebDB_NeedRemoveCache
	{
        public void AddRemoveCache(string Type)
        {
            // CreateDatabase is given the ConnectionString value of the
            // Webbuilder_ConnectionString entry in the connection strings section.
            Database db = DatabaseFactory.CreateDatabase(ConfigurationManager.ConnectionStrings["Webbuilder_ConnectionString"].ConnectionString);
            string strSql = DatabaseSettings.CmdSwitch("INSERT INTO WebDB_NeedRemoveCache(CacheName) VALUES(@m_Name)", 
                "INSERT INTO WebDB_NeedRemoveCache(CacheName) VALUES(:m_Name)");
            DbCommand DbComm = db.GetSqlStringCommand(strSql);
            db.AddInParameter(DbComm, "m_Name", DbType.String, Type);
            try
            {
                db.ExecuteNonQuery(DbComm);
            }
            catch (Exception ex)
            {
                // The new exception carries the original's full ToString text, stack trace
                // included, as its message, but does not keep the original as InnerException.
                throw new Exception(ex.ToString());
            }
        }

        public void AddNeedRemoveCache()
        {
            Detail_WebDB_Category DetailCategory = new Detail_WebDB_Category();
            DB_NeedRemoveCache NeedRemovecache = new DB_NeedRemoveCache();
            NeedRemovecache.Insert("Home");
            // Empty entries from doubled or trailing separators are skipped: "001||002|" adds 001
            // and 002.
            string[] SnapChl = ApplicationOperate.GetConfigValueByName("NeedRemoveCacheCates").Split('|');
            for (int i = 0; i < SnapChl.Length; i++)
            {
                if (SnapChl[i] != "")
                {
                    NeedRemovecache.AddCategoryCacheForCategoryNum(SnapChl[i]);
                }
            }
        }

        public void AddNeedRemoveCache(string CategoryNum)
        {
            Detail_WebDB_Category DetailCategory = new Detail_WebDB_Category();
            DB_NeedRemoveCache NeedRemovecache = new DB_NeedRemoveCache();
            NeedRemovecache.Insert("Home");
            // A null CategoryNum throws NullReferenceException here, after "Home" has already been
            // recorded.
            string[] SnapChl = CategoryNum.Split('|');
            for (int i = 0; i < SnapChl.Length; i++)
            {
                if (SnapChl[i] != "")
                {
                    NeedRemovecache.AddCategoryCacheForCategoryNum(SnapChl[i]);
                }
            }
        }
	}
}

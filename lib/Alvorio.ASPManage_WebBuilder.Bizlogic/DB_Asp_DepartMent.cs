// Own code no part holds (the site-management (ASPManage) WebBuilder library), written from 011's
// calls: the sites, kept as departments (Asp_DepartMent: OUGuid, OUName, IsMainSite = '1' for the
// main site) on the WebBuilder_ConnectionString database.
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ASPManage_WebBuilder.Bizlogic
{
    public class Detail_Asp_DepartMent
    {
        public string OUGuid = "";
        public string OUName = "";
    }

    public class DB_Asp_DepartMent
    {
        /// <summary>The main site (empty values when none is marked).</summary>
        public Detail_Asp_DepartMent GetMainSiteDetail()
        {
            Database db = DatabaseFactory.CreateDatabase("WebBuilder_ConnectionString");
            DataView dv = db.ExecuteDataView(db.GetSqlStringCommand("SELECT OUGuid,OUName FROM Asp_DepartMent WHERE IsMainSite='1'"));
            Detail_Asp_DepartMent site = new Detail_Asp_DepartMent();
            if (dv.Count > 0)
            {
                site.OUGuid = Convert.ToString(dv[0]["OUGuid"]);
                site.OUName = Convert.ToString(dv[0]["OUName"]);
            }
            return site;
        }
    }
}

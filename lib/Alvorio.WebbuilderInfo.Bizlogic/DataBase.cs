// Own code no part holds (the WebBuilder CMS business library), written from 011's calls: the base
// of its data classes. The CMS database is the WebBuilder_ConnectionString entry (a site may keep
// its own: the entry named "WebBuilder_ConnectionString_" + its site guid, when configured).
using System.Configuration;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.WebbuilderInfo.Bizlogic.DataBase
{
    public class WebBuilderDBBase
    {
        protected Database db;
        protected string SiteGuid = "";
        /// <summary>The connection string of the CMS database.</summary>
        protected string ConnectionString;

        public WebBuilderDBBase()
            : this("")
        {
        }

        public WebBuilderDBBase(string siteGuid)
        {
            SiteGuid = siteGuid ?? "";
            db = DatabaseFactory.CreateDatabase(GetConnectionStringName(SiteGuid));
            ConnectionString = db.ConnectionString;
        }

        /// <summary>The parameter marker of the CMS database's provider.</summary>
        protected string Marker
        {
            get { return Alvorio.MisBizLogic2.Conn.ParameterMarker(db); }
        }

        /// <summary>The connectionStrings name of a site's CMS database.</summary>
        public static string GetConnectionStringName(string siteGuid)
        {
            if (!string.IsNullOrEmpty(siteGuid) && ConfigurationManager.ConnectionStrings["WebBuilder_ConnectionString_" + siteGuid] != null)
                return "WebBuilder_ConnectionString_" + siteGuid;
            return "WebBuilder_ConnectionString";
        }
    }
}

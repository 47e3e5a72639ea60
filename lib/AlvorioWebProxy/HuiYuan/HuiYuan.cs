// Own code no part holds (the proxy to the membership (HuiYuan) service), written from 011's calls:
// the login records of members, looked up by one of their key fields in the membership tables of
// the AlvorioMis_ConnectionString database.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace AlvorioWebProxy.HuiYuanInfo
{
    /// <summary>The membership service contract.</summary>
    public interface HuiYuanInfo
    {
        /// <summary>The member users whose FieldName (UserGuid or DanWeiGuid) is FieldValue.</summary>
        DataSet GetLoginInfo(string FieldName, string FieldValue);
    }
}

namespace AlvorioWebProxy.HuiYuan
{
    public class DynHuiYuanService : AlvorioWebProxy.HuiYuanInfo.HuiYuanInfo
    {
        public DataSet GetLoginInfo(string FieldName, string FieldValue)
        {
            if (FieldName != "UserGuid" && FieldName != "DanWeiGuid")
                throw new ArgumentException("FieldName");
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["AlvorioMis_ConnectionString"];
            Database db = DatabaseFactory.CreateDatabase(settings.ConnectionString, string.IsNullOrEmpty(settings.ProviderName) ? "System.Data.SqlClient" : settings.ProviderName);
            string marker = db.DbProviderFactory.GetType().Name.IndexOf("Oracle", StringComparison.OrdinalIgnoreCase) >= 0 ? ":" : "@";
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM HuiYuan_User WHERE " + FieldName + "=" + marker + "FieldValue");
            db.AddInParameter(cmd, marker + "FieldValue", DbType.String, FieldValue);
            return db.ExecuteDataSet(cmd);
        }
    }
}

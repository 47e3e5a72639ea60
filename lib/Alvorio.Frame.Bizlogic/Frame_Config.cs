// Own code no part holds (the frame's configuration table, frame_config: K_Name / O_Value / O_Memo),
// written from 011's calls. Reads go through Alvorio.Frame.Common's cached ApplicationOperate;
// writes go to the table on the frame database.
using System;
using System.Data;
using System.Data.Common;
using Alvorio.Frame.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.Frame.Bizlogic
{
    public class Frame_Config
    {
        /// <summary>One configuration entry.</summary>
        public class ConfigDetail
        {
            public string ConfigGuid;
            public string ConfigName;
            public string ConfigValue;
            public string ConfigMemo;
        }

        public static string GetConfigValue(string ConfigName)
        {
            return GetConfigValue(ConfigName, "");
        }

        public static string GetConfigValue(string ConfigName, string DefaultValue)
        {
            return ApplicationOperate.GetConfigValueByName(ConfigName, DefaultValue);
        }

        private static Database CreateDatabase()
        {
            return DatabaseFactory.CreateDatabase(DatabaseOperate.GetConnectionStringName(DbSessionFactory.DBCENTERORACLE));
        }

        private static string Marker(Database db)
        {
            return db.DbProviderFactory.GetType().Name.IndexOf("Oracle", StringComparison.OrdinalIgnoreCase) >= 0 ? ":" : "@";
        }

        /// <summary>The entry of that name (empty values when there is none).</summary>
        public ConfigDetail GetDetail(string ConfigName)
        {
            Database db = CreateDatabase();
            string p = Marker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT * FROM frame_config WHERE K_Name=" + p + "K_Name");
            db.AddInParameter(cmd, p + "K_Name", DbType.String, ConfigName);
            DataView dv = db.ExecuteDataView(cmd);
            ConfigDetail detail = new ConfigDetail { ConfigName = ConfigName, ConfigValue = "", ConfigMemo = "", ConfigGuid = "" };
            if (dv.Count > 0)
            {
                detail.ConfigValue = Convert.ToString(dv[0]["O_Value"]);
                detail.ConfigMemo = Convert.ToString(dv[0]["O_Memo"]);
                if (dv.Table.Columns.Contains("RowGuid")) detail.ConfigGuid = Convert.ToString(dv[0]["RowGuid"]);
            }
            return detail;
        }

        public bool CheckConfigNameIsExist(string ConfigName)
        {
            Database db = CreateDatabase();
            string p = Marker(db);
            DbCommand cmd = db.GetSqlStringCommand("SELECT COUNT(1) FROM frame_config WHERE K_Name=" + p + "K_Name");
            db.AddInParameter(cmd, p + "K_Name", DbType.String, ConfigName);
            return Convert.ToInt32(db.ExecuteScalar(cmd)) > 0;
        }

        /// <summary>Adds an entry, then reloads the configuration cache.</summary>
        public void Insert(string RowGuid, string ConfigName, string ConfigValue, string ConfigMemo)
        {
            Database db = CreateDatabase();
            string p = Marker(db);
            DbCommand cmd = db.GetSqlStringCommand("INSERT INTO frame_config(RowGuid,K_Name,O_Value,O_Memo) VALUES(" + p + "RowGuid," + p + "K_Name," + p + "O_Value," + p + "O_Memo)");
            db.AddInParameter(cmd, p + "RowGuid", DbType.String, RowGuid);
            db.AddInParameter(cmd, p + "K_Name", DbType.String, ConfigName);
            db.AddInParameter(cmd, p + "O_Value", DbType.String, ConfigValue);
            db.AddInParameter(cmd, p + "O_Memo", DbType.String, ConfigMemo);
            db.ExecuteNonQuery(cmd);
            ApplicationOperate.InitConfigInfo();
        }
    }
}

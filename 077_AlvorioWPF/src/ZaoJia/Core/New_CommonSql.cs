// Own code written for the build: the SQL reading that 044's XjzmHuansuanViewModel does on the unit project's SQLite
// file, which no part holds: the provider the project databases use, the quota-item query of a specialty, and a list
// of rows read by that query (columns set the properties of the same name, through 073's DBHelper).
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core
{
    /// <summary>The database settings of the project files.</summary>
    public static class DataBaseConfig
    {
        /// <summary>The project files are SQLite databases.</summary>
        public const string DbProvider = "System.Data.SQLite";
    }

    /// <summary>The SQL the pages run on the project's tables.</summary>
    public static class New_CommonSql
    {
        /// <summary>The table of the quota items (定额子目) (name chosen).</summary>
        public const string DezcTable = "ZaoJia_GC_Dezc";

        /// <summary>The values of the query built last on this thread, which GetListBySql binds as parameters.</summary>
        [ThreadStatic]
        internal static SQLiteParameter[] LastParameters;

        /// <summary>The given columns of the quota items of one specialty (the specialty bound as @specialty_id).</summary>
        public static string SQL_Dezc_Select(int specialtyId, string fields)
        {
            LastParameters = new[] { new SQLiteParameter("@specialty_id", specialtyId) };
            return "select " + fields + " from " + DezcTable + " where specialty_id = @specialty_id";
        }
    }

    public partial class CommonFunctions
    {
        /// <summary>The rows the query reads from the SQLite file at dbPath, as objects of T.</summary>
        public RangeObservableCollection<T> GetListBySql<T>(string dbPath, string provider, string sql) where T : new()
        {
            SQLiteParameter[] parameters = sql.Contains("@") ? New_CommonSql.LastParameters : null;
            return new RangeObservableCollection<T>(new DBHelper(dbPath).GetList(typeof(T), sql, null, parameters ?? new SQLiteParameter[0]).Cast<T>());
        }
    }
}

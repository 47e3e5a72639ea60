// Own code written for the build: what 044's project-statistics loader (XmtjYLFunc's ProjectTreeViewModel) reads, which
// no part holds: the statistics tables of the open project (XMTJ: the log and its rows, in the project's
// ProjectInfo.db), the column places of the statistics row (ProjectTable200), the edition switch, the warning type and
// the null-safe conversions.
using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Reflection;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.BLL.CommonBLL
{
    /// <summary>The column places of a statistics row (table ProjectTable200): Content1-100 first, then Num1-100 (places chosen).</summary>
    public enum ProjectTable200
    {
        Content6 = 5,
        Content48 = 47,
        Num18 = 117,
        Num19 = 118,
        Num20 = 119,
        Num26 = 125,
        Num27 = 126,
        Num28 = 127,
        Num29 = 128
    }

    /// <summary>The program's editions.</summary>
    public enum AppFlagEnum
    {
        WPF,
        WPF_Anhui
    }

    public static class SysSet
    {
        /// <summary>The edition the program runs as (the general one unless set).</summary>
        public static AppFlagEnum AppFlag { get; set; } = AppFlagEnum.WPF;
    }

    public static class ZaoJiaSystemCommon
    {
        /// <summary>The ending of a warning row's statistics code (value chosen).</summary>
        public const string WarningType = "_YJ";

        /// <summary>The folder name that exports of units are written under (value chosen).</summary>
        public const string TAG_TEMP_EXPORT = "TempExport";
    }

    /// <summary>Conversions that read DBNull and null as empty.</summary>
    public static class ConvertNull
    {
        public static string ToString(object value)
        {
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static string NullToString(object value)
        {
            return ToString(value);
        }

        public static decimal NullToDecimal(object value)
        {
            decimal d;
            return decimal.TryParse(ToString(value), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        /// <summary>Sets the model's writable public properties from the row's columns of the same name.</summary>
        public static void SetModelFromDataRow(object model, DataRow row)
        {
            foreach (DataColumn col in row.Table.Columns)
            {
                PropertyInfo p = model.GetType().GetProperty(col.ColumnName, BindingFlags.Public | BindingFlags.Instance);
                if (p == null || !p.CanWrite || row[col] == DBNull.Value)
                    continue;
                Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                try
                {
                    p.SetValue(model, t == typeof(string) ? ToString(row[col]) : Convert.ChangeType(row[col], t, CultureInfo.InvariantCulture), null);
                }
                catch (Exception)
                {
                    // a value that does not convert leaves the property as it was
                }
            }
        }
    }

    /// <summary>The project's statistics (项目统计) tables in its ProjectInfo.db: the log (XmtjLog: logId, xmGuid) and the
    /// statistics rows (ProjectTable200, each with the logId it belongs to).</summary>
    public static class XMTJ
    {
        private static DBHelper Db(XmProject_Data xm, out bool exists)
        {
            string path = ProjectManager.Instance.projectItem.ProjectDbFile;
            exists = File.Exists(path);
            return exists ? new DBHelper(path) : null;
        }

        /// <summary>The log entries of the project.</summary>
        public static DataTable GetlogId(XmProject_Data xm)
        {
            bool exists;
            DBHelper db = Db(xm, out exists);
            if (!exists || !db.TabExist("XmtjLog"))
                return new DataTable();
            var dt = db.GetDataTable("select * from XmtjLog");
            return dt;
        }

        /// <summary>The statistics rows of the logged entries.</summary>
        public static DataTable GetSjWarden(XmProject_Data xm, DataTable logs)
        {
            bool exists;
            DBHelper db = Db(xm, out exists);
            var result = new DataTable();
            if (!exists || !db.TabExist("ProjectTable200") || !logs.Columns.Contains("logId"))
                return result;
            DataTable all = db.GetDataTable("select * from ProjectTable200");
            result = all.Clone();
            foreach (DataRow log in logs.Rows)
                foreach (DataRow r in all.Select("logId = '" + Convert.ToString(log["logId"]).Replace("'", "''") + "'"))
                    result.ImportRow(r);
            return result;
        }
    }
}

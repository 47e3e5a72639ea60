using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using PdfWriterDialog;

namespace DataAccess
{
    /// <summary>
    /// Runs the writers' queries against the report database the cache holds open (GlobalCache.Conn,
    /// the Access file the writer set up). The SQL is the callers' own.
    /// </summary>
    internal static class ReportDb
    {
        internal static DataTable Table(GlobalCache cache, string sql)
        {
            OleDbConnection conn = cache.Conn;
            bool opened = false;
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
                opened = true;
            }
            try
            {
                DataTable dt = new DataTable();
                using (OleDbDataAdapter adapter = new OleDbDataAdapter(sql, conn))
                {
                    adapter.Fill(dt);
                }
                return dt;
            }
            finally
            {
                if (opened) conn.Close();
            }
        }

        /// <summary>The first column of the first row as text; "" when there is no row.</summary>
        internal static string Value(GlobalCache cache, string sql)
        {
            DataTable dt = Table(cache, sql);
            if (dt.Rows.Count == 0 || dt.Columns.Count == 0) return "";
            return Convert.ToString(dt.Rows[0][0]);
        }

        /// <summary>A number with two decimals; blank or non-numeric text is returned as given.</summary>
        internal static string Two(string value)
        {
            decimal d;
            if (string.IsNullOrEmpty(value) || !decimal.TryParse(value.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out d)) return value;
            return Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString("F2", CultureInfo.InvariantCulture);
        }
    }

    public class ReportQueries
    {
        public static DataTable GetFromCacheByKey(GlobalCache cache, string key) { return cache.GetTable(key); }
        /// <summary>The rows of a query as an XML node: one child element per row, its columns as attributes.</summary>
        public static System.Xml.XmlNode GetXmlNode(GlobalCache cache, string sql)
        {
            DataTable dt = ReportDb.Table(cache, sql);
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            System.Xml.XmlElement rows = doc.CreateElement("Rows");
            doc.AppendChild(rows);
            foreach (DataRow r in dt.Rows)
            {
                System.Xml.XmlElement row = doc.CreateElement("Row");
                foreach (DataColumn c in dt.Columns) row.SetAttribute(System.Xml.XmlConvert.EncodeLocalName(c.ColumnName), Convert.ToString(r[c]));
                rows.AppendChild(row);
            }
            return rows;
        }
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable GetTableEng(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable ExecuteQuery(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable ExcuteDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static string GetComputePrice(GlobalCache cache, string sql) { return ReportDb.Value(cache, sql); }
        /// <summary>The node of the bid XML at the path.</summary>
        public static System.Xml.XmlNode SelectNode(GlobalCache cache, string xpath) { return cache.ReadNode(xpath); }
        public static string GetValue(GlobalCache cache, string sql) { return ReportDb.Value(cache, sql); }
        public static DataTable QueryTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        /// <summary>An amount as the tables print it: two decimals.</summary>
        public static string FormatValue(string value) { return ReportDb.Two(value); }
    }

    public class DataQueries
    {
        public static DataTable getDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        /// <summary>A value the driver put into the cache by key (see GlobalCache.GetValue).</summary>
        public static string GetValue(GlobalCache cache, string key) { return cache.GetValue(key); }
        public static string GetCacheValue(GlobalCache cache, string key) { return cache.GetValue(key); }
        /// <summary>The first node of the bid XML at an XPath.</summary>
        public static System.Xml.XmlNode selectNode(GlobalCache cache, string xpath) { return cache.ReadNode(xpath); }
        public static System.Xml.XmlNode getXMLByPath(GlobalCache cache, string xpath) { return cache.ReadNode(xpath); }
        /// <summary>A yes/no flag ("1"/"true" or "0"/"false") as 是/否; other text as given.</summary>
        public static string YesNoToStr(string flag)
        {
            string f = (flag ?? "").Trim().ToLowerInvariant();
            if (f == "1" || f == "true" || f == "y" || f == "yes") return "是";
            if (f == "0" || f == "false" || f == "n" || f == "no") return "否";
            return flag;
        }
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable GetTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable QueryTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable SelectSql(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static string GetScalar(GlobalCache cache, string sql) { return ReportDb.Value(cache, sql); }
    }

    public class DataQuery
    {
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable ExecuteDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static string GetString(GlobalCache cache, string sql) { return ReportDb.Value(cache, sql); }
    }

    public class DataTableQuery
    {
        public static System.Xml.XmlNode SelectNode(GlobalCache cache, string xpath) { return cache.ReadNode(xpath); }
        public static DataTable ReadDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static string GetValue(GlobalCache cache, string sql) { return ReportDb.Value(cache, sql); }
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
    }

    public class DataAccessHelper
    {
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static DataTable ExecuteDataset1(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static string GetValue(GlobalCache cache, string sql) { return ReportDb.Value(cache, sql); }
    }

    public class ReportDataAccess
    {
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static string GetValue(GlobalCache cache, string sql) { return ReportDb.Value(cache, sql); }
    }

    public class DatabaseQuery
    {
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
    }
}

namespace DataAccess
{
    public class QueryHelper
    {
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
        public static System.Xml.XmlNode SelectNode(GlobalCache cache, string xpath) { return cache.ReadNode(xpath); }
        public static DataTable ExecuteDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
    }

    public class DataQueryService
    {
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
    }

    public class DrawingDataAccess
    {
        public static DataTable GetDataTable(GlobalCache cache, string sql) { return ReportDb.Table(cache, sql); }
    }
}

namespace ElvaLio
{
    /// <summary>Query helpers of the ElvaLio writers (see DataAccess.ReportDb).</summary>
    public static class Common
    {
        public static DataTable GetDataTable(PdfWriterDialog.GlobalCache cache, string sql) { return DataAccess.ReportDb.Table(cache, sql); }
        public static string GetDataValue(PdfWriterDialog.GlobalCache cache, string sql) { return DataAccess.ReportDb.Value(cache, sql); }
        /// <summary>An amount with two decimals.</summary>
        public static string ConvertF2(string value) { return DataAccess.ReportDb.Two(value); }
    }
}

namespace ElvaLio
{
    /// <summary>The query helpers under the name the ElvaLio writers import (see DataAccess).</summary>
    public class ReportQueries : DataAccess.ReportQueries { }
    public class DataQueries : DataAccess.DataQueries { }
    public class DatabaseQuery : DataAccess.DatabaseQuery { }
    public class DataQuery : DataAccess.DataQuery { }
}

// The writers below call the same query helpers by class names of their own namespaces.
namespace ContractReports { internal class DataQuery : DataAccess.DataQuery { } }
namespace SummaryReports { internal class DataQuery : DataAccess.DataQuery { } }
namespace Reports { internal class DataQuery : DataAccess.DataQuery { } }
namespace App.Reports.Detail { internal class DataQuery : DataAccess.DataQuery { } }
namespace PdfReporting { internal class DataQuery : DataAccess.DataQuery { } }
namespace PdfCoverReports { internal class ReportDataAccess : DataAccess.ReportDataAccess { } }
namespace PdfDetailReports { internal class ReportDataAccess : DataAccess.ReportDataAccess { } }
namespace PdfItemReports { internal class ReportDataAccess : DataAccess.ReportDataAccess { } }
namespace PdfReportGeneration { internal class DataQueries : DataAccess.DataQueries { } }
namespace PdfReports { internal class DataQueries : DataAccess.DataQueries { } }
namespace PdfCoverPages { internal class DataQueries : DataAccess.DataQueries { } }
namespace PdfDetailReports { internal class DataQueries : DataAccess.DataQueries { } }
namespace PdfReports { internal class ReportDataAccess : DataAccess.ReportDataAccess { } }
namespace PdfReportSections { internal class DataQueryService : DataAccess.DataQueryService { } }
namespace PdfReports5 { internal class DataQueryService : DataAccess.DataQueryService { } }

namespace App.Reporting
{
    /// <summary>The report database queries under the name the App.Reporting writers use (see DataAccess.ReportDb).</summary>
    internal static class DataAccess
    {
        public static DataTable GetDataTable(PdfWriterDialog.GlobalCache cache, string sql) { return global::DataAccess.ReportDb.Table(cache, sql); }
        public static string GetValue(PdfWriterDialog.GlobalCache cache, string sql) { return global::DataAccess.ReportDb.Value(cache, sql); }
    }
}

/// <summary>The budget writers' query (see DataAccess.ReportDb).</summary>
internal static class BudgetQueries
{
    public static DataTable GetDataTable(PdfWriterDialog.GlobalCache cache, string sql) { return DataAccess.ReportDb.Table(cache, sql); }
}

/// <summary>Queries and cached values of the settlement writers.</summary>
internal static class CacheQuery
{
    public static DataTable ReadTable(PdfWriterDialog.GlobalCache cache, string sql) { return DataAccess.ReportDb.Table(cache, sql); }
    /// <summary>A value of the current bid section by key (see GlobalCache.GetValue).</summary>
    public static string GetCurrentSegmentValue(PdfWriterDialog.GlobalCache cache, string key) { return cache.GetValue(key); }
    /// <summary>A table the driver put into the cache by key (see GlobalCache.GetTable).</summary>
    public static DataTable GetFileDataTable(PdfWriterDialog.GlobalCache cache, string key) { return cache.GetTable(key); }
}

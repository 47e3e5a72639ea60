// Own code written for the build: the data layer the new-unit window (AddDw_GarneTia) reads, written from its
// calls (no part holds it): the open project's code, name, total and template (Data.xmDataInfo), the user's
// JSON settings (Data.JsonSetList), the cached pricing-procedure values (Context.JJCXSave), the fee list
// (util.GetGldjList), queries on the project database (DBManager, over 073's SQLite DBHelper), the operation
// log, and the number conversion AsDouble.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common.Helpers;
using Alvorio.WPF.ZaoJia.Model;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.ViewModel.Class
{
    /// <summary>The open project's values the new-unit window shows and sets.</summary>
    public class XmInfo : ModelBase
    {
        public string Xmid { get; set; }
        public string Xmbh { get; set; }
        public string Gcmc { get; set; }
        /// <summary>The project total (工程造价).</summary>
        public string Gczj { get; set; }
        /// <summary>The value status (产值状态).</summary>
        public string Czzt { get; set; }
        /// <summary>The template id.</summary>
        public string Mbid { get; set; }
        /// <summary>The classification marker (防混编).</summary>
        public string Flbz { get; set; }
    }

    public class XmDataInfo
    {
        public XmInfo XmData { get; set; } = new XmInfo();
    }

    /// <summary>The user's JSON settings files.</summary>
    public class JsonSetList
    {
        /// <summary>The settings in the file; empty settings when there is no file.</summary>
        public SetClass JsonSet(string path)
        {
            if (!File.Exists(path))
                return new SetClass();
            return JsonConvert.DeserializeObject<SetClass>(File.ReadAllText(path)) ?? new SetClass();
        }
    }

    public static class Data
    {
        public static XmDataInfo xmDataInfo { get; set; } = new XmDataInfo();
        public static JsonSetList JsonSetList { get; } = new JsonSetList();
        /// <summary>The user logged in; names the user's settings file.</summary>
        public static string LoginID { get; set; } = "";
        /// <summary>The project database (SQLite file) the queries run on; set by whoever opens the project.</summary>
        public static string DbPath { get; set; }
    }

    public class SetClass
    {
        /// <summary>How the pricing-procedure categories are shown.</summary>
        public List<JjcxFl> JjcxSet_Fl { get; set; } = new List<JjcxFl>();
    }

    /// <summary>The display setting of one pricing-procedure category.</summary>
    public class JjcxFl
    {
        /// <summary>The category mark it applies to.</summary>
        public string flbz { get; set; }
        /// <summary>The name it is shown under.</summary>
        public string dwmc { get; set; }
        /// <summary>Whether it is shown ("是").</summary>
        public string isxs { get; set; } = "";
    }

    /// <summary>One entry of the fee list (管理单价): a name, its amount and its kind.</summary>
    public class GldjSetInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public int Type { get; set; }
    }

    /// <summary>A cached amount: its value, the value shown and the value-status value.</summary>
    public class JjcxValue
    {
        public string Value { get; set; }
        public string View { get; set; }
        public string CzValue { get; set; }
    }

    public class JjcxSave
    {
        /// <summary>The company amounts of the last pricing procedure made.</summary>
        public JjcxValue Company { get; set; } = new JjcxValue();
    }

    public static class Context
    {
        public static JjcxSave JJCXSave { get; } = new JjcxSave();
    }

    /// <summary>Queries on the project database (Data.DbPath); "{0}"… in the SQL take the arguments, bound as parameters.</summary>
    public static class DBManager
    {
        static DBHelper Db
        {
            get
            {
                if (string.IsNullOrEmpty(Data.DbPath))
                    throw new InvalidOperationException("没有打开的项目数据库");
                return new DBHelper(Data.DbPath);
            }
        }

        static string Bind(string sql, object[] args, out SQLiteParameter[] parameters)
        {
            parameters = args.Select((a, i) => new SQLiteParameter("@p" + i, a ?? DBNull.Value)).ToArray();
            // A placeholder the caller quotes ('{0}') stands for the value: the parameter takes the quotes' place.
            sql = System.Text.RegularExpressions.Regex.Replace(sql, @"'\{(\d+)\}'", "{$1}");
            return string.Format(sql, parameters.Select(p => (object)p.ParameterName).ToArray());
        }

        public static List<T> Query<T>(string sql, params object[] args)
        {
            SQLiteParameter[] parameters;
            string text = Bind(sql, args, out parameters);
            return Db.GetList(typeof(T), text, null, parameters).Cast<T>().ToList();
        }

        public static T QueryValue<T>(string sql, params object[] args)
        {
            SQLiteParameter[] parameters;
            string text = Bind(sql, args, out parameters);
            object o = Db.ExecuteScalar_Text(text, parameters);
            return o == null ? default(T) : (T)Convert.ChangeType(o, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    public static class util
    {
        /// <summary>The project's fee list: its fee rows (zaojia_gc_gldj) in their order.</summary>
        public static List<GldjSetInfo> GetGldjList(string xmid)
        {
            return DBManager.Query<GldjSetInfo>("select * from zaojia_gc_gldj where xmid={0}", xmid);
        }
    }

    /// <summary>The user's operation log: a line per operation in the program's log (GlobalZaoJia.WriteLog).</summary>
    public static class OperationLogHelper
    {
        public static void ToLog(string module, string operation, string detail)
        {
            GlobalZaoJia.WriteLog(module + "\t" + operation + "\t" + detail);
        }
    }

    public static class ConvertExtensions
    {
        /// <summary>The value as a number; 0 when empty or not a number (044's ValObjToDouble).</summary>
        public static double AsDouble(this object value)
        {
            return Alvorio.WPF.ZaoJia.ProjectPage.Views.Ribbon.Tools.ValueExtension.ValObjToDouble(value);
        }
    }
}

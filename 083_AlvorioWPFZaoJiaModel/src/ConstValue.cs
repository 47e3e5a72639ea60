// Own code written for the build: the project database as 089's price-lock window (LockRcjView) reaches it (no part
// holds it). LinqToSqlCore is the open project's ProjectInfo.db (the SQLite file beside its other tables, through
// DBHelper); ProjectDatabase reads its ZaoJia_GC_RcjHz table; ConstValue.constValue hands out a unit project's
// summary rows and the parameters a window is given.
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using Alvorio.WPF.ZaoJia.Common.Helpers;

namespace Alvorio.WPF.ZaoJia.Model
{
    public static class ConstValue
    {
        public static readonly ConstValueData constValue = new ConstValueData();

        /// <summary>The open project's database.</summary>
        public static ProjectDatabase ProjectDatabase
        {
            get { return new ProjectDatabase(LinqToSqlCore.GetDataBase()); }
        }
    }

    public class ConstValueData
    {
        private readonly ConditionalWeakTable<object, Hashtable> windowParameters = new ConditionalWeakTable<object, Hashtable>();

        /// <summary>The labour/material/machine summary rows (人材机汇总) of the unit project.</summary>
        public IEnumerable<ZaoJia_GC_RcjHz> GetRenCaiJiHuiZong(string projectId)
        {
            return LinqToSqlCore.GetDataBase().Query<ZaoJia_GC_RcjHz>("ZaoJia_GC_RcjHz",
                "select * from ZaoJia_GC_RcjHz where ProjectID=@ProjectID", new SQLiteParameter("@ProjectID", projectId));
        }

        /// <summary>The parameters handed to the window: one table per window, made empty on the first ask, which the
        /// opener fills and the window reads.</summary>
        public Hashtable GetWindowParameter(object window)
        {
            return windowParameters.GetValue(window, w => new Hashtable());
        }
    }

    public class ProjectDatabase
    {
        private readonly LinqToSqlCore db;

        public ProjectDatabase(LinqToSqlCore db)
        {
            this.db = db;
        }

        public IEnumerable<ZaoJia_GC_RcjHz> ZaoJia_GC_RcjHz
        {
            get { return db.Query<ZaoJia_GC_RcjHz>("ZaoJia_GC_RcjHz", "select * from ZaoJia_GC_RcjHz"); }
        }
    }

    public class LinqToSqlCore
    {
        private readonly DBHelper db;

        private LinqToSqlCore(string path)
        {
            db = new DBHelper(path);
        }

        /// <summary>The open project's ProjectInfo.db (in ProjectManager's DBPath folder).</summary>
        public static LinqToSqlCore GetDataBase()
        {
            return new LinqToSqlCore(ProjectManager.Instance.projectItem.ProjectDbFile);
        }

        public int ExecuteNonQuery(string sql)
        {
            return db.ExecuteNonQuery(sql);
        }

        /// <summary>The rows of the query; none when the project has no such table yet.</summary>
        public List<T> Query<T>(string table, string sql, params SQLiteParameter[] parameters)
        {
            if (!db.TabExist(table))
                return new List<T>();
            return db.GetList(typeof(T), sql, table, parameters).Cast<T>().ToList();
        }
    }
}

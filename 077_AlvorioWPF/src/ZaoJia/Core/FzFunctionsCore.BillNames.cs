// Own code written for the build: the auxiliary functions' bill-name adjustment pieces that 089's
// ZhysSelectWindow calls (one instance per major, the name events, the material name classes, the own rows of a
// set of sections, the quantity model's local database) and the tree search ASTreeAction; no part holds them.
// Written from that caller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvorio.WPF.ZaoJia.Model;
using OpenProject = Alvorio.WPF.ZaoJia.Model.ProjectData;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class FzFunctionsCore
    {
        private static readonly Dictionary<string, FzFunctionsCore> instances = new Dictionary<string, FzFunctionsCore>();

        public delegate void DispNameHandle(List<ZaoJia_GC_Zhys> zhys);

        /// <summary>Bill quantities are to be counted for these sections.</summary>
        public event DispNameHandle dispQdQmc;
        /// <summary>The dialog is to switch to counting by the main quota's sub-quotas for these sections.</summary>
        public event DispNameHandle dispLdQmc;
        /// <summary>Bill quantities are to be counted by material class for these sections.</summary>
        public event DispNameHandle mhgQmc;

        /// <summary>The material name classes of the major.</summary>
        public List<ZaoJia_McCls> McClsList { get; } = new List<ZaoJia_McCls>();

        /// <summary>The quantity model's local database.</summary>
        public XlinkLocalDb XlinkModelLocalDb { get; } = new XlinkLocalDb();

        /// <summary>The functions of a major (one instance per major guid).</summary>
        public static FzFunctionsCore GetInstance(string dxzyGuid)
        {
            return GetInstance<FzFunctionsCore>(dxzyGuid);
        }

        protected static T GetInstance<T>(string dxzyGuid) where T : FzFunctionsCore, new()
        {
            string key = typeof(T).FullName + "|" + (dxzyGuid ?? "");
            FzFunctionsCore f;
            if (!instances.TryGetValue(key, out f))
                instances[key] = f = new T();
            return (T)f;
        }

        public List<ZaoJia_McCls> GetMcListClsNull(Func<ZaoJia_McCls, bool> match)
        {
            return McClsList.Where(match).ToList();
        }

        /// <summary>Puts the own rows of the sections' quotas into rows; both modes list the same rows (the dialog's mode
        /// decides which switch it edits).</summary>
        public void Get_ZcQQdMc_Data(List<ZaoJia_GC_Zhys> zhys, List<ZaoJia_GC_Dezc_Own> rows, bool byMainQuota)
        {
            var guids = new HashSet<string>(zhys.Select(z => z.GUID));
            rows.AddRange(OpenProject.ZaoJia_GC_Dezc_Own.Where(o => guids.Contains(o.ZHYS_GUID)));
        }

        /// <summary>Adjusts the bill names of the section a quota row belongs to by material class.</summary>
        public void procClsmc(string dezcGuid)
        {
            var own = OpenProject.ZaoJia_GC_Dezc_Own.FirstOrDefault(o => o.GUID == dezcGuid);
            if (own == null) return;
            var zhys = OpenProject.ZaoJia_GC_Zhys.Where(z => z.GUID == own.ZHYS_GUID).ToList();
            if (zhys.Count > 0)
                mhgQmc?.Invoke(zhys);
        }
    }

    /// <summary>The quantity model's local SQLite database (DbPath); with no database nothing is updated.</summary>
    public class XlinkLocalDb
    {
        public string DbPath { get; set; }

        public int UpdateForSql(string sql)
        {
            if (string.IsNullOrEmpty(DbPath) || !File.Exists(DbPath))
                return 0;
            return new Alvorio.WPF.ZaoJia.Common.Helpers.DBHelper(DbPath).ExecuteNonQuery(sql);
        }
    }

    /// <summary>Searches a project's tree.</summary>
    public class ASTreeAction
    {
        /// <summary>The first quota of the open project's tables that matches (the project given is the open one).</summary>
        public T ModelSearchForCode<T>(ZaoJia_Property project, Func<T, bool> match) where T : class
        {
            if (typeof(T) == typeof(ZaoJia_GC_Dezc))
                return OpenProject.ZaoJia_GC_Dezc.Cast<T>().FirstOrDefault(match);
            if (typeof(T) == typeof(ZaoJia_GC_Zhys))
                return OpenProject.ZaoJia_GC_Zhys.Cast<T>().FirstOrDefault(match);
            return null;
        }
    }
}

// Stand-in written for the build: the local model database of the cloud records (schema rows, their control
// values, unit projects and fee-rate rows) that 065's SetRates reads and updates. The cloud service that
// fills it is not rebuilt: this keeps the tables in memory, per opened model, and the reads and updates work on them.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Alvorio.Provice.ZenbeNo.View.Jjcx;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Common
{
    public class IdentifyHelper
    {
        /// <summary>A new 38-character identifier: a GUID in braces.</summary>
        public string Generate38()
        {
            return Guid.NewGuid().ToString("B").ToUpperInvariant();
        }
    }

    public class CloudCrud<T>
    {
        private readonly List<T> rows = new List<T>();

        public List<T> Retrieve(Func<T, bool> where) { return rows.Where(where).ToList(); }

        /// <summary>Removes the rows the filter picks; answers how many.</summary>
        public int Delete(Func<T, bool> where) { return rows.RemoveAll(o => where(o)); }

        /// <summary>Stores the rows; the ones not held yet are added.</summary>
        public void Update(IEnumerable<T> items)
        {
            foreach (T o in items)
                if (!rows.Contains(o)) rows.Add(o);
        }
    }

    public class XmMdlObjDB
    {
        public CloudCrud<ZaoJia_Schema> SchemaCRUD { get; } = new CloudCrud<ZaoJia_Schema>();
        public CloudCrud<ZaoJia_Control> ContorlCRUD { get; } = new CloudCrud<ZaoJia_Control>();
        public CloudCrud<ZaoJia_Property> DwgcCRUD { get; } = new CloudCrud<ZaoJia_Property>();
        public CloudCrud<Fltz_Hun> FltzCRUD { get; } = new CloudCrud<Fltz_Hun>();
    }

    public class XmMdlObj
    {
        private readonly Dictionary<string, XmMdlObjDB> dbs = new Dictionary<string, XmMdlObjDB>();

        /// <summary>Opens the model database mdl (made empty the first time) as WpfHelper.XmMdlObjDB and runs done on it.</summary>
        public void DirectlyForceOpenDB(string mdl, Action<bool, string, object, object> done)
        {
            string key = mdl ?? string.Empty;
            XmMdlObjDB db;
            if (!dbs.TryGetValue(key, out db))
                dbs[key] = db = new XmMdlObjDB();
            WpfHelper.XmMdlObjDB = db;
            done(true, null, null, null);
        }
    }

    public static class WpfHelper
    {
        public static XmMdlObj CurdXmMdlObj { get; } = new XmMdlObj();

        /// <summary>The model database opened last.</summary>
        public static XmMdlObjDB XmMdlObjDB { get; set; } = new XmMdlObjDB();
    }

    /// <summary>Reads the unit projects (单位工程) of the model database.</summary>
    public class Dwgc_Operator
    {
        public ObservableCollection<ZaoJia_Property> GetList(ZaoJia_Property scheMa, Func<ZaoJia_Property, bool> filter)
        {
            return new ObservableCollection<ZaoJia_Property>(WpfHelper.XmMdlObjDB.DwgcCRUD.Retrieve(filter ?? (o => true)));
        }
    }
}

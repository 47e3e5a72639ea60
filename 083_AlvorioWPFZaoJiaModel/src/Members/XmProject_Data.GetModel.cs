// Own code written for the build: the project's record tables as the province's tender-info view model reads and
// saves them (065 UpdateZbInfoViewModel_Hun: curXm.GetModel.Query<GcRecordSummary>(null), Query<AssessmentRecord>,
// Update), and the two record flags it reads; no part holds them. Records are kept per type, in insertion order,
// and saved with the project.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class XmProject_Data
    {
        ProjectRecords _records;

        public ProjectRecords GetModel
        {
            get { return _records ?? (_records = new ProjectRecords()); }
        }
    }

    [Serializable]
    public class ProjectRecords
    {
        readonly Dictionary<Type, List<object>> tables = new Dictionary<Type, List<object>>();

        List<object> Table(Type t)
        {
            List<object> rows;
            if (!tables.TryGetValue(t, out rows))
                tables[t] = rows = new List<object>();
            return rows;
        }

        /// <summary>The records of type T that match where (all when where is null).</summary>
        public List<T> Query<T>(Func<T, bool> where)
        {
            var rows = Table(typeof(T)).Cast<T>();
            return (where == null ? rows : rows.Where(where)).ToList();
        }

        /// <summary>Saves the record: it stays in (or joins) its type's table.</summary>
        public void Update<T>(T record)
        {
            var rows = Table(typeof(T));
            if (!rows.Contains(record))
                rows.Add(record);
        }
    }

    public partial class ResourceSummary
    {
        /// <summary>The summary is of a bid whose prices are indexed (价格指数): its check tree has fewer sheets.</summary>
        public bool bIsJwj { get; set; }
    }

    public partial class CostItem3
    {
        /// <summary>The record was changed by the tender update (应用变更) and is to be saved when the view closes.</summary>
        public bool bYyBgFlag { get; set; }
    }
}

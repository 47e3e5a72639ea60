// Own code written for the build: the layer/component filter model that 044's TreeFilterControlViewModel
// keeps and builds (no part holds it), written from that view model's uses: the criteria a tree filter
// status holds, the statistics row they are tested on, and the builder that turns them into one test.
using System;
using System.Collections.Generic;
using System.Linq;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial interface IFilterStatus
    {
        /// <summary>The layers the status lets through (null when it holds no layer choice).</summary>
        List<string> Layers { get; }
    }

    public partial interface IFilter
    {
        /// <summary>The test a statistics row must pass; null lets every row through.</summary>
        Func<object, bool> Components { get; set; }
    }

    public partial class TreeFilterStatus
    {
        public List<string> Components { get; private set; } = new List<string>();
        public List<DirectionVector> InVects { get; private set; } = new List<DirectionVector>();
        public List<DirectionVector> OutVects { get; private set; } = new List<DirectionVector>();
        public List<string> Materials { get; private set; } = new List<string>();
        public List<string> Layers { get; set; } = new List<string>();
        public TreeCustomFilter Custom { get; set; }

        /// <summary>Empties every criterion and drops the custom one.</summary>
        public void Clear()
        {
            Components.Clear();
            InVects.Clear();
            OutVects.Clear();
            Materials.Clear();
            Layers.Clear();
            Custom = null;
        }
    }

    public partial class ListFilterStatus
    {
        /// <summary>The layer names switched on.</summary>
        public List<string> Layers
        {
            get { return DicLayerNameStatus == null ? null : DicLayerNameStatus.Where(p => p.Value).Select(p => p.Key).ToList(); }
        }
    }

    public partial class ListFilter
    {
        public Func<object, bool> Components { get; set; }
    }

    public partial class TreeFilter
    {
        public Func<object, bool> Components { get; set; }
    }

    /// <summary>The filter a tree filter run builds.</summary>
    public class ZaoJiaFilter : IFilter
    {
        private readonly List<string> lstGroupNumber = new List<string>();

        public IList<string> LstGroupNumber { get { return lstGroupNumber; } }

        /// <summary>Chosen: a plain filter, as ListFilter is (FilterTypeEnum has no tree value).</summary>
        public int FilterType { get { return (int)FilterTypeEnum.ListFilter; } }

        public Func<object, bool> Components { get; set; }
    }

    /// <summary>A user-written criterion of a tree filter.</summary>
    [Serializable]
    public class TreeCustomFilter
    {
        public List<string> Condition { get; private set; } = new List<string>();
    }

    /// <summary>A direction (of a component's inward or outward face).</summary>
    [Serializable]
    public class DirectionVector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    /// <summary>A row of the quantity statistics as the tree filter tests it.</summary>
    public class TreeStatisticsFilter
    {
        public List<string> Components { get; set; } = new List<string>();
        public List<DirectionVector> InVects { get; set; } = new List<DirectionVector>();
        public List<DirectionVector> OutVects { get; set; } = new List<DirectionVector>();
        public List<string> Materials { get; set; } = new List<string>();
        public List<string> Layers { get; set; } = new List<string>();
    }

    /// <summary>The comparisons the filter builder makes between a row's values and the chosen ones.</summary>
    public class BaseDataFilterHelper
    {
        /// <summary>Two directions match when they point the same way (compared as unit vectors).</summary>
        public static bool VectorFilterHandle(DirectionVector value, DirectionVector chosen)
        {
            if (value == null || chosen == null)
                return false;
            double a = Math.Sqrt(value.X * value.X + value.Y * value.Y + value.Z * value.Z);
            double b = Math.Sqrt(chosen.X * chosen.X + chosen.Y * chosen.Y + chosen.Z * chosen.Z);
            if (a == 0 || b == 0)
                return a == b;
            const double eps = 1e-6;
            return Math.Abs(value.X / a - chosen.X / b) < eps && Math.Abs(value.Y / a - chosen.Y / b) < eps && Math.Abs(value.Z / a - chosen.Z / b) < eps;
        }

        /// <summary>Whether a row's text value meets a chosen one under the comparison op names; the base
        /// helper compares the texts for equality.</summary>
        public virtual bool Match(string value, string chosen, string op)
        {
            return string.Equals(value, chosen);
        }
    }

    /// <summary>
    /// Joins criteria on a row's value lists into one test: a criterion with no chosen values lets every row
    /// through, else a row passes when one of its values matches a chosen one.
    /// </summary>
    public class FilterBuilder<THelper> where THelper : BaseDataFilterHelper, new()
    {
        private readonly THelper helper = new THelper();
        private readonly List<Func<object, bool>> criteria = new List<Func<object, bool>>();

        public FilterBuilder<THelper> And<T>(Func<T, List<string>> selector, List<string> values, string op)
        {
            criteria.Add(o => values.Count == 0 || (selector((T)o) ?? new List<string>()).Any(v => values.Any(c => helper.Match(v, c, op))));
            return this;
        }

        public FilterBuilder<THelper> And<T>(Func<T, List<DirectionVector>> selector, List<DirectionVector> values, Func<DirectionVector, DirectionVector, bool> handle)
        {
            criteria.Add(o => values.Count == 0 || (selector((T)o) ?? new List<DirectionVector>()).Any(v => values.Any(c => handle(v, c))));
            return this;
        }

        /// <summary>The test a row passes when it passes the given one (if any) and every criterion.</summary>
        public Func<object, bool> Build(Func<object, bool> existing)
        {
            List<Func<object, bool>> all = criteria.ToList();
            return o => (existing == null || existing(o)) && all.All(c => c(o));
        }
    }
}

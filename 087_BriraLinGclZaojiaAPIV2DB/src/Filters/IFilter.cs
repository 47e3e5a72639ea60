// Own code written for the build: the filter contracts and the filters QuantityManager builds and matches.
using System;
using System.Collections.Generic;
using System.Linq;
using BriraLin.GclZaojiaAPIV2.DB.Enum;
using BriraLin.GclZaojiaAPIV2.DB.QuantityCombination;

namespace BriraLin.GclZaojiaAPIV2.DB.Filters
{
    public interface IFilter
    {
        FilterType FilterType { get; }
    }

    /// <summary>
    /// The state of one kind of filter: the filters queued so far (by name) and, per filter, the key value
    /// it was queued with.
    /// </summary>
    public interface IFilterStatus
    {
        FilterType FilterType { get; }
        ICollection<string> FilterNames { get; }
        void AddToQueue(IFilter filter);
        void AddToQueue(IFilter filter, object key);
        /// <summary>Adds to result the combinations this status holds that pass the filter (all, for null).</summary>
        void GetQuantityCombinations(IList<IQuantityCombination> result, IFilter filter);
    }

    /// <summary>A filter on one combination key (category, diameter, material...): its name joins the key values.</summary>
    public class KeyFilter : IFilter
    {
        public KeyFilter(FilterType filterType, object[] keys)
        {
            FilterType = filterType;
            Keys = keys ?? new object[0];
        }

        public FilterType FilterType { get; }
        public object[] Keys { get; }
        public string Name { get { return string.Join("|", Keys.Select(k => Convert.ToString(k))); } }
    }

    /// <summary>Combinations on one floor (by name).</summary>
    public class DongCengFilter : IFilter
    {
        public FilterType FilterType { get { return FilterType.DongCeng; } }
        public string Name { get; set; }
    }

    /// <summary>Combinations of one workset (by id).</summary>
    public class WorksetFilter : IFilter
    {
        public FilterType FilterType { get { return FilterType.Workset; } }
        public Guid Guid { get; set; }
    }

    public static class FilterExtensions
    {
        public static FilterType GetFilterType(this IFilter filter)
        {
            return filter.FilterType;
        }

        /// <summary>The name filters are told apart by: the type and, for a key filter, its keys.</summary>
        public static string GetName(this IFilter filter)
        {
            var keyFilter = filter as KeyFilter;
            return keyFilter == null ? filter.FilterType.ToString() : filter.FilterType + ":" + keyFilter.Name;
        }

        /// <summary>The filter of this type on the given key values.</summary>
        public static IFilter ToFilter(this FilterType filterType, params object[] keys)
        {
            return new KeyFilter(filterType, keys);
        }
    }

    /// <summary>The status kept for a keyed filter type: the queued filters and their keys, in order.</summary>
    public abstract class QueueFilterStatus : IFilterStatus
    {
        private readonly List<IFilter> _filters = new List<IFilter>();
        private readonly Dictionary<string, object> _keys = new Dictionary<string, object>();
        private readonly List<string> _names = new List<string>();

        public abstract FilterType FilterType { get; }
        public ICollection<string> FilterNames { get { return _names; } }
        public IList<IFilter> Filters { get { return _filters; } }

        public void AddToQueue(IFilter filter)
        {
            AddToQueue(filter, null);
        }

        public void AddToQueue(IFilter filter, object key)
        {
            var name = filter.GetName();
            if (!_names.Contains(name))
            {
                _names.Add(name);
                _filters.Add(filter);
            }
            _keys[name] = key;
        }

        /// <summary>A status holds filters, not combinations: it adds none.</summary>
        public void GetQuantityCombinations(IList<IQuantityCombination> result, IFilter filter)
        {
        }

        /// <summary>Puts the filters whose first key is one of the names first, in that order.</summary>
        public void SortByLayer(IEnumerable<string> layerNames)
        {
            var order = layerNames.ToList();
            var sorted = _filters.OrderBy(f =>
            {
                var kf = f as KeyFilter;
                var i = kf != null && kf.Keys.Length > 0 ? order.IndexOf(Convert.ToString(kf.Keys[0])) : -1;
                return i < 0 ? int.MaxValue : i;
            }).ToList();
            _filters.Clear();
            _filters.AddRange(sorted);
            _names.Clear();
            _names.AddRange(sorted.Select(f => f.GetName()));
        }
    }

    /// <summary>Status of the Category filters (layers).</summary>
    public class LayerFilterStatus : QueueFilterStatus
    {
        public override FilterType FilterType { get { return FilterType.Category; } }
    }

    /// <summary>Status of the CategoryAndFamily filters (reinforcement by layer).</summary>
    public class GangjinLayerFilterStatus : QueueFilterStatus
    {
        public override FilterType FilterType { get { return FilterType.CategoryAndFamily; } }
    }

    /// <summary>Status of the GangJin filters (diameter in formwork).</summary>
    public class DInFormworkFilterStatus : QueueFilterStatus
    {
        public override FilterType FilterType { get { return FilterType.GangJin; } }
    }

    /// <summary>Status of the Diameter filters.</summary>
    public class DiameterFilterStatus : QueueFilterStatus
    {
        public override FilterType FilterType { get { return FilterType.Diameter; } }
    }
}

// Own code written for the build: the members QuantityManager calls on the filter statuses
// (the other halves of TreeFilterStatus and ListFilterStatus, whose first halves stand in the part).
using System.Collections.Generic;
using System.Linq;
using BriraLin.GclZaojiaAPIV2.DB.Enum;
using BriraLin.GclZaojiaAPIV2.DB.QuantityCombination;

namespace BriraLin.GclZaojiaAPIV2.DB.Filters
{
    public partial class TreeFilterStatus
    {
        private Dictionary<FilterType, IFilterStatus> _statuses;

        private Dictionary<FilterType, IFilterStatus> Statuses
        {
            get { return _statuses ?? (_statuses = new Dictionary<FilterType, IFilterStatus>()); }
        }

        /// <summary>The status kept for each filter type so far.</summary>
        public IEnumerable<IFilterStatus> Values { get { return Statuses.Values; } }

        /// <summary>The status of the type, made on first use.</summary>
        public T GetFilterStatus<T>(FilterType filterType) where T : IFilterStatus, new()
        {
            IFilterStatus status;
            if (!Statuses.TryGetValue(filterType, out status))
            {
                status = new T();
                Statuses[filterType] = status;
            }
            return (T)status;
        }

        public void SortFilterStatusByLayer(IEnumerable<string> layerNames)
        {
            var list = layerNames.ToList();
            foreach (var status in Values.OfType<QueueFilterStatus>())
                status.SortByLayer(list);
        }

        public ICollection<string> FilterNames { get { return Values.SelectMany(s => s.FilterNames).ToList(); } }
        public void AddToQueue(IFilter filter) { }
        public void AddToQueue(IFilter filter, object key) { }
        public void GetQuantityCombinations(IList<IQuantityCombination> result, IFilter filter)
        {
            foreach (var status in Values)
                status.GetQuantityCombinations(result, filter);
        }
    }

    public partial class ListFilterStatus
    {
        public ICollection<string> FilterNames { get { return new List<string>(); } }
        public void AddToQueue(IFilter filter) { }
        public void AddToQueue(IFilter filter, object key) { }
        public void GetQuantityCombinations(IList<IQuantityCombination> result, IFilter filter) { }
    }
}

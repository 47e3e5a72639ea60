/*
 * Maps layer names, component names, component numbers and group numbers to bool flags in four
 * dictionaries, mirroring ListFilter's four lists.
 */
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV2.DB.Enum;

namespace BriraLin.GclZaojiaAPIV2.DB.Filters
{
    public partial class ListFilterStatus : IFilterStatus
    {
        /// <summary>
        /// Reports the same ListFilter tag as ListFilter itself.
        /// </summary>
        public FilterType FilterType
        {
            get
            {
                return FilterType.ListFilter;
            }
        }

        public IDictionary<string, bool> LayerNameStatus { get; private set; }
        public IDictionary<string, bool> ComponentNameStatus { get; private set; }
        public IDictionary<string, bool> ComponentNumberStatus { get; private set; }
        public IDictionary<string, bool> GroupNumberStatus { get; private set; }
    }
}

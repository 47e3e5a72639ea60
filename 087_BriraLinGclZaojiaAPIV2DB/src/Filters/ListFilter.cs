/*
 * Holds a flat filter as four separate string lists, with no link between a layer and its
 * component names or numbers.
 */
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV2.DB.Enum;

namespace BriraLin.GclZaojiaAPIV2.DB.Filters
{
    public class ListFilter : IFilter
    {
        /// <summary>
        /// Fixed to ListFilter, so code holding an IFilter can tell which shape it has.
        /// </summary>
        public FilterType FilterType
        {
            get
            {
                return FilterType.ListFilter;
            }
        }

        public IList<string> LayerNames { get; private set; }
        public IList<string> ComponentNames { get; private set; }
        public IList<string> ComponentNumbers { get; private set; }
        public IList<string> GroupNumbers { get; private set; }
    }
}

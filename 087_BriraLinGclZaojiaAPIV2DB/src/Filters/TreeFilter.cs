/*
 * Holds a nested filter where component names sit under their layer, unlike ListFilter's flat
 * lists, plus a flat group-number list.
 */
using System.Collections.Generic;
using BriraLin.GclZaojiaAPIV2.DB.Enum;

namespace BriraLin.GclZaojiaAPIV2.DB.Filters
{
    public class TreeFilter : IFilter
    {
        /// <summary>
        /// Tagged TreeFilter so IFilter users can tell it from the list form.
        /// </summary>
        public FilterType FilterType
        {
            get
            {
                return FilterType.TreeFilter;
            }
        }

        public IDictionary<
            string ,// 图层名
            IDictionary<
                string ,// 构建名
                IList<string>// 构建编号
            >
        > ComponentFilter { get; private set; }

        public IList<string> GroupNumbers { get; private set; }
    }
}

/*
 * Describes a hierarchical filter that selects components through two levels of string keys ending
 * in string lists, and keeps group numbers as a separate flat list.
 */
namespace BriraLin.GclZaojiaAPIV3.DB.Filters
{
    public class TreeFilter : IFilter
    {
        public BriraLin.GclZaojiaAPIV3.DB.Enum.FilterType FilterType { get; }
        public System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, System.Collections.Generic.IList<string>>> ComponentFilter { get; private set; }
        public System.Collections.Generic.IList<string> GroupNumbers { get; private set; }
        public TreeFilter() 
        {
        }
    }
}

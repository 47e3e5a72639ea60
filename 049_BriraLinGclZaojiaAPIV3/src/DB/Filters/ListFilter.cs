/*
 * Holds a list-style filter as four separate groups of string criteria (layer names, component
 * names, component numbers and group numbers), together with the filter type that IFilter
 * requires.
 */
namespace BriraLin.GclZaojiaAPIV3.DB.Filters
{
    public class ListFilter : IFilter
    {
        public BriraLin.GclZaojiaAPIV3.DB.Enum.FilterType FilterType { get; }
        public System.Collections.Generic.IList<string> LayerNames { get; private set; }
        public System.Collections.Generic.IList<string> ComponentNames { get; private set; }
        public System.Collections.Generic.IList<string> ComponentNumbers { get; private set; }
        public System.Collections.Generic.IList<string> GroupNumbers { get; private set; }
        public ListFilter() 
        {
        }
    }
}

/*
 * Records an on/off flag for each string in each criterion group of a list filter, keyed by that
 * string, plus the filter type that IFilter requires.
 */
namespace BriraLin.GclZaojiaAPIV3.DB.Filters
{
    public class ListFilterStatus : IFilterStatus
    {
        public BriraLin.GclZaojiaAPIV3.DB.Enum.FilterType FilterType { get; }
        /// <summary>
        /// Each key is a layer name, and its bool is that name's status.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, bool> LayerNameStatus { get; private set; }
        public System.Collections.Generic.IDictionary<string, bool> ComponentNameStatus { get; private set; }
        public System.Collections.Generic.IDictionary<string, bool> ComponentNumberStatus { get; private set; }
        public System.Collections.Generic.IDictionary<string, bool> GroupNumberStatus { get; private set; }
        public ListFilterStatus() 
        {
        }
    }
}

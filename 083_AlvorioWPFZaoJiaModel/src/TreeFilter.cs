/*
 * Filter for tree selection that reports its kind as the integer of FilterEnum.TreeSelect and
 * exposes a nested string map and a string list, which only the class itself can replace.
 */
using System.Collections;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class TreeFilter:IFilter
    {
        public TreeFilter()
	    {
	    }
        public int FilterType
        {
            // The value is the same for every instance.
            get { return (int)FilterEnum.TreeSelect; }
        }
        private IDictionary<string, IDictionary<string, IList<string>>> dicComponentFilter;
        /// <summary>
        /// Maps each outer key to an inner map, whose keys each hold a list of strings.
        /// </summary>
        public IDictionary<string, IDictionary<string, IList<string>>> DicComponentFilter
        {
            get { return dicComponentFilter; }
            private set { dicComponentFilter = value; }
        }
        private IList<string> lstGroupNumber;
        public IList<string> LstGroupNumber
        {
            get { return lstGroupNumber; }
            private set { lstGroupNumber = value; }
        }
    }
}

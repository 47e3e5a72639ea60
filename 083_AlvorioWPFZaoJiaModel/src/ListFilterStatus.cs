/*
 * Maps each layer name, component name, component number and group number to a flag, as an
 * IFilterStatus tagged with the list-status type code.
 */
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ListFilterStatus : IFilterStatus
    {
        public int FilterType { get { return (int)FilterTypeEnum.ListStatus; } }
        /// <summary>
        /// Private setters let only this class replace the dictionaries, and each key holds a
        /// single bool.
        /// </summary>
        public IDictionary<string, bool> DicLayerNameStatus { get; private set; }
        public IDictionary<string, bool> DicComponentNameStatus { get; private set; }
        public IDictionary<string, bool> DicComponentNumberStatus { get; private set; }
        public IDictionary<string, bool> DicGroupNumberStatus { get; private set; }
    }
}

/*
 * Holds four string lists for layer names, component names, component numbers and group numbers,
 * as an IFilter tagged with the list-filter type code.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ListFilter : IFilter
    {
        /// <summary>
        /// Returns the enum value cast to int, so callers compare filter kinds as plain integers.
        /// </summary>
        public int FilterType { get { return (int)FilterTypeEnum.ListFilter; } }

        public IList<String> LstLayerName { get; private set; }
        public IList<String> LstComponentName { get; private set; }
        public IList<String> LstComponentNumber { get; private set; }
        public IList<String> LstGroupNumber { get; private set; }
       
    }
}

/*
 * Serializable filter status holding a three-level nested map of names to flags, plus a flat map
 * of group-number flags.
 */
using System;
using System.Collections.Generic;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Model
{
    [Serializable]
    public partial class TreeFilterStatus : IFilterStatus
    {
        public int FilterType { get { return (int)FilterTypeEnum.ListFilter; } }
        /// <summary>
        /// Three string keys in turn lead to one bool, as in DicStatus[a][b][c].
        /// </summary>
        public IDictionary<String, IDictionary<String, IDictionary<String, Boolean>>> DicStatus { get; private set; }
        public IDictionary<String, Boolean> DicGroupNumberStatus { get; private set; }
    }
}

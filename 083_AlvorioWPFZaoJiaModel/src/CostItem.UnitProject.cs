// Own code written for the build: what 044's measure-fee apportionment (CsflViewModel.CurrentGC) reads of a
// budget-sheet row: its id under the name Guid (the row's GUID) and the unit project it belongs to.
using System;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem
    {
        /// <summary>The row's id: the same value as GUID.</summary>
        public string Guid { get { return GUID; } set { GUID = value; } }

        [NonSerialized]
        private ZaoJia_Property _curGc;

        /// <summary>The unit project the row belongs to; set by whoever loads the row.</summary>
        public ZaoJia_Property CurGc { get { return _curGc; } set { _curGc = value; } }
    }
}

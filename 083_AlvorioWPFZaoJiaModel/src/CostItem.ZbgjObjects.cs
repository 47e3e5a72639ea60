// Own code written for the build: a resource category (工程资源类别) as 044's SearchAndReplaceViewModel searches it
// (no part holds these members): its category number and its entries by code, name and unit price, each entry
// holding those texts and the mark a search sets.
using System;
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem
    {
        /// <summary>The category's number: 1 labour, 2 material, 3 building, 4 machinery, 5 municipal, 6 installation, 7 other, 8 tunnel.</summary>
        public int objectType { get; set; }
        public List<ZbgjObject> OBJECTBH { get; set; } = new List<ZbgjObject>();
        public List<ZbgjObject> OBJECTMC { get; set; } = new List<ZbgjObject>();
        public List<ZbgjObject> OBJECTDJ { get; set; } = new List<ZbgjObject>();
    }

    /// <summary>An entry of a resource category: its standard code, name and unit price (as text); Search marks a find.</summary>
    [Serializable]
    public class ZbgjObject : ModelBase
    {
        public string _zbgj_BIAOZHUNBH { get; set; } = string.Empty;
        public string _zbgj_MINGCHENG { get; set; } = string.Empty;
        public string _zbgj_DANJIA { get; set; } = string.Empty;
        public bool Search { get; set; }
    }
}

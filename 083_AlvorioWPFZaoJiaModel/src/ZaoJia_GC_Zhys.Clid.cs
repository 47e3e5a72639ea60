// Own code written for the build: what 046's Csfy09XsViewModel reads of a budget row (its quota code and its
// measure-fee category) and of the unit project (its budget rows, which ZaoJia_Property.Child holds).
using System.Collections.Generic;

namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zhys
    {
        public string Clid { get; set; }
        /// <summary>The measure-fee category (措施费用类别): 0 none, else the installation category + 1.</summary>
        public int Csfylb { get; set; }
    }

    public partial class ZaoJia_Property
    {
        public List<ZaoJia_GC_Zhys> ZaoJia_GC_Zhys
        {
            get { return Child; }
        }
    }
}

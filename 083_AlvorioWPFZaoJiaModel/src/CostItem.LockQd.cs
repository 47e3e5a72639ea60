// Own code written for the build: what the locked-bill view (089 LockQdView, 065 LockQdView_Hun) reads of the bill
// rows and unit works: whether a row's composite price is locked, and a unit work's codes and name.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class CostItem
    {
        /// <summary>The row's composite price (综合单价) is locked.</summary>
        public bool ZHYS_ISLOCK { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The code of the unit (单位) the unit work belongs to.</summary>
        public string DwCode { get; set; }

        /// <summary>The unit work's own code.</summary>
        public string GcCode { get; set; }

        /// <summary>The unit work's name (Mc).</summary>
        public string ProjectName { get { return Mc; } }
    }
}

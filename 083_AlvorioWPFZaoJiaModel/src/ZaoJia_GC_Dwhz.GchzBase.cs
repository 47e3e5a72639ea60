// Own code written for the build: the summary-row members 044's GchzBase (the unit-summary base) reads and
// sets, and the row types it tells apart. Only the members it uses.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Dwhz
    {
        /// <summary>The unit name (the unit project's name, DWGCMC).</summary>
        public string Dwmc
        {
            get { return DWGCMC; }
            set { DWGCMC = value; }
        }

        /// <summary>The unit number.</summary>
        public string Dwbh { get; set; }

        /// <summary>The fee number (FyBh).</summary>
        public string Fybh
        {
            get { return FyBh; }
            set { FyBh = value; }
        }

        /// <summary>"0" while the tree row is folded.</summary>
        public string Expanded { get; set; }

        /// <summary>The row's own tree number and its parent's.</summary>
        public string Ggbh { get; set; }
        public string ParentID { get; set; }

        /// <summary>The row's order number and the largest order number its calculation reaches (numbers kept
        /// as text).</summary>
        public string Ggxh { get; set; }
        public string MaxJsxh { get; set; }

        /// <summary>The fee category's name and number (as a calculation method).</summary>
        public string FeiYongLbMc { get; set; }
        public string FeiYongLbZjbh { get; set; }

        /// <summary>The row type (an EnumRowType name).</summary>
        public string RowType_Id { get; set; }

        public DwhzFlag DwhzFlag { get; set; }
    }

    public partial class ZaoJia_GC_QfblTree
    {
        /// <summary>The parent's number ("-1000" and "-999" mark top rows).</summary>
        public string ParentID { get; set; }

        /// <summary>The category's name and number.</summary>
        public string QybMc { get; set; }
        public string Qybh { get; set; }
    }

    /// <summary>Summary row types; the value is the number in the name (chosen).</summary>
    public enum EnumRowType
    {
        _3_分部汇总 = 3,
        _4_项目总价 = 4
    }
}

// Own code written for the build: the two amounts of a budget row that 046's CompDjView (compare
// against the control price, 控制价) grades: the row's amount and the amount it is compared with.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zhys
    {
        /// <summary>The row's amount (金额).</summary>
        public decimal Je { get; set; }
        /// <summary>The amount the row's amount is graded against; zero gives no grade.</summary>
        public decimal Tzj { get; set; }
    }
}

// Own code written for the build: what 086's pricing-procedure comparison (JjcxCompareView) reads: a budget row's
// cost totals and procedure count (ZaoJia_GC_Zhys), the procedure rows of a project (ZaoJia_GC_Jjcx) and the rows
// the comparison shows (FuZhu_Jjcx): the cost total (Gczjhj) and the parts the comparison lists beside it.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zhys
    {
        public decimal Gczjhj { get; set; }
        public decimal Rgfhj { get; set; }
        public decimal Farhj { get; set; }
        public decimal Sbf { get; set; }
        public decimal Zzf { get; set; }
        public decimal Ghf { get; set; }
        public decimal Aqwmf { get; set; }
        /// <summary>How many procedure rows (计价程序) the row has.</summary>
        public int Zlws { get; set; }
    }

    /// <summary>A pricing-procedure row (计价程序) of a project: its group number, its kind (1 the group's total, 2 its breakdown), its name and totals.</summary>
    [System.Serializable]
    public partial class ZaoJia_GC_Jjcx : ModelBase
    {
        public string Jjczh { get; set; }
        public int JjczType { get; set; }
        public string Jjczmc { get; set; }
        public decimal Gczjhj { get; set; }
        public decimal Rgfhj { get; set; }
        public decimal Farhj { get; set; }
        public decimal Sbf { get; set; }
        public decimal Zzf { get; set; }
        public decimal Ghf { get; set; }
        public decimal Aqwmf { get; set; }
    }

    /// <summary>A row of the pricing-procedure comparison grid.</summary>
    public partial class FuZhu_Jjcx : ModelBase
    {
        public string Jjczmc { get; set; }
        public decimal Gczjhj { get; set; }
        public decimal Rgfhj { get; set; }
        public decimal Farhj { get; set; }
        public decimal Sbf { get; set; }
        public decimal Zzf { get; set; }
        public decimal Ghf { get; set; }
        public decimal Aqwmf { get; set; }
    }
}

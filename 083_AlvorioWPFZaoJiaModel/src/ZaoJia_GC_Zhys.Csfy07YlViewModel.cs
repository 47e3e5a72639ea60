// Own code written for the build: the fee-row fields 046's Csfy07YlViewModel reads and copies (CopyZhys, ToggleItem)
// and the unit-project keys its data services match rows on; no part holds them. Types were chosen from the names
// (codes as text, amounts as decimal, xh a sequence number): the callers only copy and compare them.
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zhys
    {
        // keys of the row: its item code, sequence, unit project (dzxf + dwgcqx), quantity section and price code
        public string dzm { get; set; }
        public int xh { get; set; }
        public string dzxf { get; set; }
        public string dwgcqx { get; set; }
        public string gclqx { get; set; }
        public string debm { get; set; }
        // the fields CopyZhys copies
        public string dkdzs { get; set; }
        public string dkdzm { get; set; }
        public string bgth { get; set; }
        public string dkxh { get; set; }
        public string jsdwh { get; set; }
        public decimal sbf { get; set; }
        public decimal hj { get; set; }
        public decimal ljsl { get; set; }
        public decimal rgf { get; set; }
        public decimal clf { get; set; }
        public decimal glf { get; set; }
        public decimal zcf { get; set; }
        public decimal qtf { get; set; }
        public decimal lrf { get; set; }
        public decimal sf { get; set; }
        public decimal gljg { get; set; }
        public string gsid { get; set; }
        public string gsid2 { get; set; }
        public string xzid { get; set; }
        public decimal eljl { get; set; }
        /// <summary>The row's kind; "4" and "8" rows are not offered by the fee add-on list.</summary>
        public string dzlb { get; set; }
        public string gclb { get; set; }
        public string jsff { get; set; }
        public string kglbm { get; set; }
        public decimal dqxs { get; set; }
        public string zyfl { get; set; }
        public string addmethod { get; set; }
        public decimal sjrcb { get; set; }
        public decimal sjcljcb { get; set; }
        public decimal sjrgjs { get; set; }
        public decimal sjcljjs { get; set; }
        public decimal jrhj { get; set; }
        public decimal cljrhj { get; set; }
        public decimal qtfz { get; set; }
        public decimal zjf1 { get; set; }
        public decimal zjf2 { get; set; }
        public decimal zjf3 { get; set; }
        public decimal zjf4 { get; set; }
        public decimal zjf5 { get; set; }
        public decimal zjf6 { get; set; }
        public decimal qyf { get; set; }
        public decimal xyjrf { get; set; }
        public decimal js { get; set; }
        public string gsjsbj { get; set; }
        public string csjl { get; set; }
        public string csfw { get; set; }
    }

    public partial class ZaoJia_Property
    {
        /// <summary>The unit project's keys its fee rows carry (as their dzxf and dwgcqx).</summary>
        public string dzqxxf { get; set; }
        public string dwgcqx { get; set; }
    }
}

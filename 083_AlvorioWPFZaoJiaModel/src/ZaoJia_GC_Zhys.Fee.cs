// Own code written for the build: the fee-row members that 046's Azfy09XsViewModel reads on ZaoJia_GC_Zhys
// (CompareZhys: pid, did, code_de, code; Chk_Tx: type, name, tformula — type "2" marks a formula row).
namespace Alvorio.WPF.ZaoJia.Model
{
    public partial class ZaoJia_GC_Zhys
    {
        public int pid { get; set; }
        public int did { get; set; }
        public string code_de { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        /// <summary>"2": the row's value is its formula tformula.</summary>
        public string type { get; set; }
        public string tformula { get; set; }
    }
}

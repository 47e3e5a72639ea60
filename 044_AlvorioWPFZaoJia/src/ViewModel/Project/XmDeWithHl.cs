using Alvorio.WPF.ZaoJia.Model;
namespace Alvorio.WPF.ZaoJia.ViewModel.Project
{
    /// <summary>
    /// Holds one cost item together with the rate it is changed by.
    /// </summary>
    public partial class XmDeWithHl
    {
        //定额
        public CostItem GcSummary { get; set; }
        //换量
        public decimal Rate { get; set; }
        //选择套户型信息字符串表示【仅对同额换量生效】
        public string strXm { get; set; }
    }
}

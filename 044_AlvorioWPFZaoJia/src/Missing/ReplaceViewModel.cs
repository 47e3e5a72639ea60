// The view model 089's replacement window (Rcjhz/DipReplaceView, class ReplaceView) creates. The class stands in
// Rcjhz/RcjHz.cs, which stays out of the build (see the project file): this built copy holds its state, as there;
// its load and replace steps (LoadData, ReplaceGcRcj, ReplaceDekRcj) read another version's rows and stay there.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 人材机汇总
    /// </summary>
    public class ReplaceViewModel : ModelBase
    {
        //工程信息
        public XmProject_Data XmData { get; set; }
        //单位工程
        public ZaoJia_Property Dwgc { get; set; }
        public string strSM { get; set; }
        public string strBh { get; set; } = string.Empty;

        public CostLineItem SelRcj { get; set; }

        public ReplaceXX ReXX { get; set; }
    }
}

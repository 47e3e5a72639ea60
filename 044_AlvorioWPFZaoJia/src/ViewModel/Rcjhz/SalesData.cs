// The chart rows of the project page (XmPageViewModel.DonutChart) and the summary lines of the labour/material/
// machine page (RcjHzViewModel). The same classes stand in Rcjhz/RcjHz.cs, which stays out of the build (see the
// project file); these are the built copies. Nothing fills those lists or reads a row, so the rows hold no members.
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 人材机汇总
    /// </summary>
    public class RcjHzMx
    {
    }

    /// <summary>
    /// 销售数据模型层，用于主视图进行数据展示
    /// </summary>
    public class SalesData : ModelBase
    {
    }
}

// The chart rows of the project page (XmPageViewModel.DonutChart) and the summary lines of the labour/material/
// machine page (RcjHzViewModel). The same classes stand in Rcjhz/RcjHz.cs, which stays out of the build (see the
// project file); these are the built copies.
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
    /// <summary>
    /// 人材机汇总
    /// </summary>
    public class RcjHzMx
    {
        /// <summary>
        /// 名称 如:其他机械费
        /// </summary>
        public string XmMc { get; set; }
        /// <summary>
        /// 合计汇总数量 如：其他机械费 1851.13 
        /// </summary>
        public decimal Sl { get; set; }
    }

    /// <summary>
    /// 销售数据模型层，用于主视图进行数据展示
    /// </summary>
    public class SalesData : ModelBase
    {
        private double amount;
        /// <summary>
        /// 数量
        /// </summary>
        public double Amount
        {
            get { return amount; }
            set { amount = value; }
        }

        private ObservableCollection<SalesData> childData;

        /// <summary>
        /// 子集数据
        /// </summary>
        public ObservableCollection<SalesData> ChildData
        {
            get { return childData; }
            set { childData = value; }
        }
    }
}

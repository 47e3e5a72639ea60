// The chart rows of the project page (XmPageViewModel.DonutChart). The same class stands in Rcjhz/RcjHz.cs, which
// stays out of the build (see the project file); this is the built copy.
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.ViewModel.Rcjhz
{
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

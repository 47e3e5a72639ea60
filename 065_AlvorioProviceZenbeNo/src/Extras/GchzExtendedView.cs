using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ViewModel.ZaoJia.Gchz;
using Alvorio.WPF.ZaoJia.Common;
using System.Windows;
using C1.WPF.FlexGrid.CellFactories;
using System.Windows.Threading;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ViewModel.ZaoJia.Jjcx;
using System.Windows.Controls.Primitives;
using Alvorio.WPF.ZaoJia.Extension.Reports;
using Alvorio.WPF.ZaoJia.Wbjj;
using ActiproSoftware.Windows.Extensions;

namespace Extras
{
	/// <summary>
	/// 工程汇总报表
	/// </summary>
	internal class GchzExtendedView : Alvorio.WPF.ZaoJia.View.CostGroup.GchzView
    {
    }
}

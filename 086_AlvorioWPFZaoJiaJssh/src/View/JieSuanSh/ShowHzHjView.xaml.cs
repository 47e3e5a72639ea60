/*
 * Shows a summary or total view of a ZaoJia_GC_Zhys list, and only builds its view model and close
 * handler when the list is not null. The two radio buttons store 0 or 1 in the global iHjPcHjLbl
 * and reformat the grid. The constructor reads that global, so the last choice carries over to the
 * next window.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
namespace Alvorio.WPF.ZaoJia.Jssh.View.JieSuanSh
{
	/// <summary>
	/// ShowHzHjView.xaml 的交互逻辑
	/// </summary>
	public partial class ShowHzHjView : Window
	{
		private ShowHzHjViewModel _vm;

		public ShowHzHjView(ObservableCollection<ZaoJia_GC_Zhys> LstZhys)
		{
			InitializeComponent();
			if (LstZhys != null)
			{
				Closed += Window_Closed;
				int value = AlvorioVsto.gxj.iHjPcHjLbl;
				_vm = new ShowHzHjViewModel(this, LstZhys, value);
			}
		}

		private void Window_Closed(object sender, EventArgs e)
		{
			// A null NewSyndm takes the else branch, so IsQrjjsh becomes true for both true and
			// null.
			bool? flag = _vm.NewSyndm;
			if (flag == false)
			{
				AlvorioVsto.gxj.IsQrjjsh = false;
			}
			else
			{
				AlvorioVsto.gxj.IsQrjjsh = true;
			}
			AlvorioVsto.gxj.sfSpf = false;
		}

		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			base.Close();
		}

		private void rdbShowHj_Checked(object sender, RoutedEventArgs e)
		{
			// With a null list no view model was built, so nothing can be refreshed here.
			if (_vm == null)
			{
				return;
			}
			AlvorioVsto.gxj.iHjPcHjLbl = 0;
			// The label refresh runs before the grid is reformatted, and both read the newly
			// stored mode.
			_vm.ShowPcHjLable();
			FlexGridDals.InitHzHjGridFormat(fgHzHj, AlvorioVsto.gxj.iHjPcHjLbl, _vm.currentGCZhysSort);
		}

		private void rdbShowHz_Checked(object sender, RoutedEventArgs e)
		{
			if (_vm == null)
			{
				return;
			}
			AlvorioVsto.gxj.iHjPcHjLbl = 1;
			_vm.ShowPcHjLable();
			FlexGridDals.InitHzHjGridFormat(fgHzHj, AlvorioVsto.gxj.iHjPcHjLbl, _vm.currentGCZhysSort);
		}
	}
}

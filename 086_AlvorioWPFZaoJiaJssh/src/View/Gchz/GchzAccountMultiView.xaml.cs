/*
 * Hosts a grouped account view in several FlexGrids, backed by a GchzMultiViewModel that exists
 * only after CreateVm runs, so handlers that use _vm depend on that call coming first. CreateVm
 * sets the shared static logic space to Pure and then builds the view model from the enum passed
 * to the constructor, which defaults to Jsgch. SetReadOnly locks the summary grid, hides its
 * SFSHOW column when present, collapses its menu and removes the context menus of the other two
 * grids. The toolbar button opens a popup and, once it closes, lists quantities for the selected
 * group.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Check;
using Alvorio.WPF.ZaoJia.Dal.Control;
using Alvorio.WPF.ZaoJia.Jssh.ViewModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using Interface;
namespace Alvorio.WPF.ZaoJia.Jssh.View.Gchz
{
	/// <summary>
	/// GchzAccountMultiView.xaml 的交互逻辑
	/// </summary>
	public partial class GchzAccountMultiView : UserControl, IView, IMvvmData, IDisposable, IMessage, IViewReadOnly
	{
		private string _tagGuid;

		private GchzMultiViewModel _vm;

		private EnumJssh _enumJssh;

		public string tagGuid
		{
			get
			{
				return _tagGuid;
			}
			set
			{
				_tagGuid = value;
			}
		}

		public GchzAccountMultiView(EnumJssh _jssh = EnumJssh.Jsgch)
		{
			_enumJssh = _jssh;
			InitializeComponent();
		}

		public virtual void CreateVm()
		{
			// The value is written to a static on AbstractViewModel, so it applies to every view
			// model in the process, not only to this one.
			AbstractViewModel.LogicSpace = EnumDalSpace.Pure;
			_vm = new GchzMultiViewModel(this, _enumJssh);
		}

		public virtual bool ReceiveMessage(Tuple<string, object> args)
		{
			return true;
		}

		public void SetReadOnly()
		{
			fgDwhz.IsReadOnly = true;
			Column col = fgDwhz.Columns.FirstOrDefault(c => c.ColumnName == "SFSHOW");
			if (col != null)
			{
				col.Visible = false;
			}
			DwhzMenu.Visibility = System.Windows.Visibility.Collapsed;
			fgFl.ContextMenu = null;
			fgFy.ContextMenu = null;
		}

		/// <summary>
		/// Only grid editing is restored; the SFSHOW column, the collapsed menu and the removed
		/// context menus stay as SetReadOnly left them.
		/// </summary>
		public void CancelReadOnly()
		{
			fgDwhz.IsReadOnly = false;
		}

		private void C1ToolbarButton_Click(object sender, RoutedEventArgs e)
		{
			DwhzPopView dwhzPopView = new DwhzPopView(this, AlvorioVsto.ShowPopMode.Multi);
			dwhzPopView.Owner = Window.GetWindow(this);
			dwhzPopView.ShowDialog();
			// ShowDialog blocks, so the group check runs only after the popup is closed; a null
			// result means no group node is selected.
			VmOrTreeNodeData vmOrTreeNodeData = _vm.CheckSelectGroup();
			if (vmOrTreeNodeData == null)
			{
				MessageTools.ShowMsgInfo("请先选择分组节点");
			}
			else
			{
				MessageTools.ShowMessageBoxWithEm(vmOrTreeNodeData.spDias.lstOutOfCacheSl, "未分包工程数量清单：", earlyAction: null, lateAction: null);
			}
		}

		private void fgFy_DoubleClick(object sender, MouseButtonEventArgs e)
		{
			_vm.EditFylbNode();
		}

		public void Dispose()
		{
		}
	}
}

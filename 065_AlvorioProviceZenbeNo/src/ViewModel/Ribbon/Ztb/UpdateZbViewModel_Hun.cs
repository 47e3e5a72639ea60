using System;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.View.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.Common;
using System.IO;
using System.Windows;
using Alvorio.Provice.ZenbeNo.View.Ribbon.Ztb;
using Alvorio.WPF.ZaoJia.Core;
using C1.WPF.FlexGrid;

namespace Alvorio.Provice.ZenbeNo.ViewModel.Ribbon.Ztb
{
	public class UpdateZbViewModel_Hun : ModelBase, IDisposable
	{
		private XmProject_Data curXmData;

		public ObservableCollection<CostTreeItem> GcTableList
		{
			get;
			set;
		}

		public CostTreeItem SelectedGcTable
		{
			get;
			set;
		}

		public ObservableCollection<ZtbTree> SelectedZbList
		{
			get;
			set;
		}

		public ZtbTree SelZbFile
		{
			get;
			set;
		}

		public UpdateZbViewModel_Hun(XmProject_Data _curXm)
		{
			this.curXmData = _curXm;
		}

		public void Dispose()
		{
		}

		public void btnSelZB()
		{
			ZbLibView view = new ZbLibView();
			// A fresh list on every open, so the dialog never shows the previous pick.
			this.SelectedZbList = new ObservableCollection<ZtbTree>();
			view.zbTrees.ItemsSource = this.SelectedZbList;
			ControlHelper.showDialog(view, 0, false, null);
		}

		public void fgGc_DoubleClick()
		{
			// The selection is read from the editor in the currently selected tab; if that tab is
			// not an EditView, this throws. With nothing selected the handler does nothing.
			this.SelZbFile = (view_Root.Instance.lstView[view_Root.Instance.Sel_Tab_Index] as EditView).zbSel.SelectedItem as ZtbTree;
			if (this.SelZbFile == null)
			{
				return;
			}
			// Source is AppPath\ztbs\<Attribute>\<Attribute>.xml; the copy is named by Eleval, not
			// Attribute, inside the project's folder under ZTB. A copy made by an earlier pick is
			// overwritten, so the same template can be picked again.
			File.Copy(FileHelper.AppPath() + "ztbs\\" + this.SelZbFile.Attribute + "\\" + this.SelZbFile.Attribute + ".xml", FileHelper.AppPath() + "ZTB\\026" + this.curXmData.SJXM["项目主键"].Value + "\\" + this.SelZbFile.Eleval + ".xml", true);
			this.LoadFromXml(this.SelZbFile.Attribute);
		}

		public bool IsQualifiedMs { get; set; }

		public string ValueSgwj { get; set; } = "";

		public void BtnOk()
		{
		}

		public void CloseView()
		{
			(view_Root.Instance.lstView[view_Root.Instance.Sel_Tab_Index] as EditView).mub.Close();
		}

		public void LoadFromXml(string strFile)
		{
		}

		public void recZbToFileFromXml(Window view)
		{
		}

		public void LoadFromXml_20JJ(string strFile)
		{
		}

		public void WriteZbToFileLegacy(Window view)
		{
		}
	}
}

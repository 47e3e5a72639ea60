/*
 * Defines a WPF user control that implements IView, IMvvmData and IDisposable and routes its
 * XAML-wired events to virtual handlers. The constructor builds the visual tree, calls CreateVm,
 * and only then subscribes UserControl_Loaded, so the view-model hook runs before any Loaded event
 * can fire. In this class every handler body is empty, so behaviour comes only from overrides in
 * derived views. Public fields for a GcxxData, a GcxxAutoData, a list of XtSet_Gcxx and three
 * strings are left for those overrides to share.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.DbDatas;
using System.Collections.ObjectModel;
using ActiproSoftware.Windows.Controls.PropertyGrid;

namespace Alvorio.WPF.ZaoJia.View.Process
{
	/// <summary>
	/// GcxxView.xaml 的交互逻辑
	/// </summary>
	public partial class GcxxView : UserControl, IView, IMvvmData, IDisposable
	{

		/// <summary>
		/// 基础信息的构造方法
		/// </summary>
		public GcxxView()
		{
			// InitializeComponent must come first so that named XAML elements exist before
			// CreateVm or any override touches them.
			this.InitializeComponent();
			// Because CreateVm is virtual and called from this constructor, a derived override
			// runs before the derived class's own constructor body.
			CreateVm();

			this.Loaded += new RoutedEventHandler(this.UserControl_Loaded);
		}

		#region :IView 成员

		/// <summary>
		/// The getter always returns null and the setter discards its value, so a caller that sets
		/// a GUID reads back null.
		/// </summary>
		public string tagGuid
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		#endregion

		public virtual void CreateVm()
		{
		}

		protected virtual void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// 在自定义控件属性值变化时的处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void pgXmGcxx_PropertyChanged(object sender, PropertyDataAccessorChangedRoutedEventArgs e)
		{
		}

		/// <summary>
		/// 自定义项目配置修改前
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void pgXmGcxx_PropertyChanging(object sender, PropertyDataAccessorChangingRoutedEventArgs e)
		{
		}

		/// <summary>
		/// These strings are never assigned in this class and stay null until other code sets them.
		/// </summary>
		public string Oldstr;
		public string Newstr;
		public string ChangeName;

		/// <summary>
		/// 属性项失去焦点事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void pgXmGcxx_LostFocus(object sender, RoutedEventArgs e)
		{
		}

		public Alvorio.WPF.ZaoJia.Model.DbDatas.GcxxData GcxxRecord;

		protected virtual void PropertyAutoFill(string changeName)
		{
		}

		/// <summary>
		/// 项目信息获取焦点事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void pgXmGcxx_GotFocus(object sender, RoutedEventArgs e)
		{
		}

		protected virtual void Button_Click(object sender, RoutedEventArgs e)
		{

		}

		protected virtual void BtnResetPrecison_Click(object sender, RoutedEventArgs e)
		{
		}

		protected virtual void BtnApplyPrecison_Click(object sender, RoutedEventArgs e)
		{

		}

		protected virtual void ShowZsm()
		{


		}

		/// <summary>
		/// 按钮单击事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void Button_Click_1(object sender, RoutedEventArgs e)
		{

		}

		public List<XtSet_Gcxx> GcxxBmList;

		protected virtual void GcxxManage(ObservableCollection<string> lststring, string value, string bm)
		{

		}

		/// <summary>
		/// ComboBox获取焦点事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void ComboBox_GotFocus(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// 日期控件获取焦点事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void DateTimeEditBox_GotFocus(object sender, RoutedEventArgs e)
		{

		}

		/// <summary>
		/// ComboBox下拉展开事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected virtual void ComboBox_DropDownOpened(object sender, EventArgs e)
		{

		}

		protected virtual void ComboBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{

		}

		/// <summary>
		/// Unlike the other handlers, this one is private and non-virtual, so a derived view cannot
		/// override it.
		/// </summary>
		private void PgGcxx_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
		{

		}

		/// <summary>
		/// 换专业
		/// </summary>
		protected virtual void ChangeZY()
		{
		}

		/// <summary>
		/// Returns true for any argument, null included, without examining it.
		/// </summary>
		protected virtual bool DealZY(ZaoJia_Property dwgc)
		{

			return true;
		}

		#region IDisposable 成员

		/// <summary>
		/// Releases nothing and does not detach the Loaded handler added in the constructor.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion

		public Alvorio.WPF.ZaoJia.Model.DbDatas.GcxxAutoData AutoData;
	}
}

/*
 * Builds a GchzViewModel from tagGuid and the chosen accounting mode, makes it the DataContext,
 * and binds its two tree sources to the fgDwhz and fgFylb grids. CreateVm must run after tagGuid
 * is set, and the update button runs it again to reload. A DelIndex message removes a row from
 * fgFl by index, and the read-only and Dispose members do nothing.
 */
using System;
using Alvorio.WPF.ZaoJia.View;
using Alvorio.WPF.ZaoJia.ViewModel.Gchz;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Common;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Model.ViewModel;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Model.Methods;
using Alvorio.WPF.ZaoJia.Assert;
using Alvorio.WPF.ZaoJia.Jssh.View.Gchz;
using System.Windows;
using System.Windows.Controls;
using ActiproSoftware.Windows.Controls.Docking;
using C1.WPF;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Interface.Interfaces;
using System.Windows.Input;
using Alvorio.WPF.ZaoJia.Common.XMLFile;
using Alvorio.WPF.ZaoJia.Common.Methods;
using Alvorio.WPF.ZaoJia.Common.ExcelFile;
using Alvorio.WPF.ZaoJia.Common.Maths;
using Alvorio.WPF.ZaoJia.Model.Dialog;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;

namespace Alvorio.WPF.ZaoJia.Jssh.View.Gchz
{
    /// <summary>
    /// GchzAccountView.xaml 的交互逻辑
    /// </summary>
    public partial class GchzAccountView : UserControl, Alvorio.WPF.ZaoJia.Interface.IView, Alvorio.WPF.ZaoJia.Interface.IMvvmData, IDisposable, Alvorio.WPF.ZaoJia.Interface.IMessage, Alvorio.WPF.ZaoJia.Core.IViewReadOnly
    {
        private string rowSelectGUID = "";
        private GchzViewModel m_GchzViewModel;
        /// <summary>
        /// Set once by the constructor, with 工程核算 as the default, and passed to every view model
        /// that CreateVm builds.
        /// </summary>
        private EnumJssh m_enumJssh;

        /// <summary>
        /// Read by CreateVm to build the view model, so it must be assigned first.
        /// </summary>
        public string tagGuid { get; set; }

        /// <param name="_jssh"></param>
        public GchzAccountView(EnumJssh _jssh = EnumJssh.工程核算)
        {
            InitializeComponent();
            //设置私有变量
            this.m_enumJssh = _jssh;
        }

        /// <summary>
        /// CreateVm
        /// </summary>
        public virtual void CreateVm()
        {
            // Each call replaces the previous view model and DataContext; grids rebound below then
            // show the new sources.
            m_GchzViewModel = new GchzViewModel(tagGuid, m_enumJssh);
            this.DataContext = m_GchzViewModel;
            //绑定其他数据。
            fgDwhz.ItemsSource = this.m_GchzViewModel.UITreeSource_Dwhz;//绑定树形结构。
            fgFylb.ItemsSource = this.m_GchzViewModel.UITreeSource_Fylb;
        }

        /// <summary>
        /// 接受信息
        /// </summary>
        /// <param name="args">Tuple<string,object>:thing,content</param>
        /// <returns></returns>
        public bool ReceiveMessage(Tuple<string, object> args)
        {
            string thing = args.Item1;
            object content = args.Item2;
            switch (thing)
            {
                case MessageType.DelIndex:
                    // Convert.ToInt64 turns a null content into 0 and throws on non-numeric text;
                    // only the grid row goes, not the data behind it.
                    this.fgFl.RemoveRow(Convert.ToInt64(content));//只是删除了UI上的东西。
                    break;
            }
            // Returns true for every message, including types this view does not handle.
            return true;
        }

        #region IViewReadOnly 成员
        public void SetReadOnly()
        {
        }
        public void CancelReadOnly()
        {
        }
        #endregion

        private void C1ToolbarButton_Click(object sender, RoutedEventArgs e)
        {
            // m_GchzViewModel is only assigned in CreateVm, so that must have run before this
            // button is clicked.
            this.fgDwhzBefore.ItemsSource = this.m_GchzViewModel.UIDatasource;
        }
        private void fgFy_DoubleClick(object sender, MouseButtonEventArgs e)
        {
        }
        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            //重新从起始行加载最新的数据。
            CreateVm();

            this.fgDwhz.ItemsSource = this.m_GchzViewModel.UITreeSource_Dwhz;//绑定树形结构。
            this.fgFylb.ItemsSource = this.m_GchzViewModel.UITreeSource_Fylb;
        }
        private void Kzjxs_Click(object sender, RoutedEventArgs e)
        {
        }
        #region IDisposable 成员
        public void Dispose()
        {
        }
        #endregion IDisposable 成员
    }
}

/*
 * A dialog that loads a tree into fgMyCLTree and shows a node's entries in fgMyRcj when that node
 * is double-clicked. On confirm, it hands every tag of yunzjepc's condition row to fgMyRcj, then
 * closes. Whatever closes the window, the Closed handler resets that condition row.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.Common.Extensions;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Yunzj.WPF.DsyCommon;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// AddToMyClkView.xaml 的交互逻辑
    /// </summary>
    public partial class AddToMyClkView : Window, IView, IMvvmData, IDisposable
    {
        string _tagGuid;
        public string tagGuid { get => _tagGuid; set => _tagGuid = value; }
        private AddToMyClkViewModel vm;
        public AddToMyClkView(ObservableCollection<ZaoJia_GC_RcjHz> rcjhz)
        {
            InitializeComponent();
            //初始化树形目录上的机械树形结构
            fgMyCLTree.LoadTreeStructForAddToMyClkView("#");
            //树形节点初始化双击显示具体的材料机械
            fgMyCLTree.MouseDoubleClick += fgMyCLTree_DoubleClick;

            // Runs on every close, whether from the confirm button, the exit button or the window
            // frame.
            this.Closed += (s, e) =>
            {
                yunzjepc.ResetConditionRow();
            };
            this.IsVisibleChanged += Window_IsVisibleChanged;
            //确定
            btnSave.Click += btnSave_Click;
            //退出
            btnExit.Click += btnExit_Click;
        }

        public void CreateVm()
        {
            this.DataContext = vm;
        }

        public void Dispose()
        {
            this.DataContext = null;
            vm = null;
        }

        private void fgMyCLTree_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click that hits no cell does nothing.
            SArow sa = fgMyCLTree.GetMystericalCell(e);
            if (sa == null) return;

            // The cast throws unless sender is a FindXxFlexGrid; the constructor attaches this
            // handler only to fgMyCLTree.
            FindXxFlexGrid fx = (FindXxFlexGrid)sender;

            if (fx.treeView.SelectedItem == null) return;

            string guid = (fx.treeView.SelectedItem as FXTreeStruc).nGuid;

            //显示选中的材料机械列表
            this.fgMyRcj.ShowSelectByCLBLClassGuid(guid);

        }

        #region "保存"
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Without a condition row there are no tags to add, so the user is told and the window
            // stays open.
            if (this.yunzjepc.ConditionRow == null)
            {
                MyMessageBox.Show("请输入调价材料机械"); return;
            }

            // One call per tag, all with the same label and a null third argument: two tags give
            // two calls and then a single close.
            foreach (string tag in yunzjepc.ConditionRow.Tag as List<string>)
            {
                fgMyRcj.JCRcjAndYcRcj("AddToMyClkView添加到自己的材料机械库中去", tag, null);
            }



            this.Close();
        }
        #endregion

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

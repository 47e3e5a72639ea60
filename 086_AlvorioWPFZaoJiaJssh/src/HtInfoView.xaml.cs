/*
 * Builds a user control whose constructor wires button, popup, grid click and row-loading events
 * and then renames the fgHtGc grid according to the qdlb argument. Values 0 to 4 each give a
 * distinct name. Only value 1 also stores the grid in MainModel.XCTag. Any other value leaves the
 * name from XAML in place. The argument is also kept in the qdlb1 field.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.View;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core.Controls;
using Alvorio.WPF.ZaoJia.Core.Forms;
using Alvorio.WPF.ZaoJia.Interface;
using C1.WPF.FlexGrid;
using System;
using System.Windows.Input;
using System.Windows;

namespace Alvorio.WPF.ZaoJia.Jssh
{
    /// <summary>
    /// HtInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class HtInfoView : UserControl, Interface.IView, Interface.IMvvmData, System.IDisposable
    {
        public string tagGuid { get; set; }
        int qdlb1;
        bool intt = false;
        /// <summary>
        /// Handlers are attached before InitializeView and CreateVm run; fgHtGc's
        /// MouseLeftButtonDown handler is attached last, after the switch.
        /// </summary>
        public HtInfoView(int qdlb)
        {
            this.InitializeComponent();
            popHtgcButton.Click += popButton_Click;
            popHtgcButton.PopupOpening += popButton_PopupOpening;
            fgGc.DoubleClick += fgGc_DoubleClick;
            fgGc.LoadingRows += fgGc_LoadingRows;
            fgGc.LoadedRows += fgGc_LoadedRows;


            InitializeView();


            CreateVm();
            // qdlb1 stores the argument as a field; the switch below reads the parameter itself.
            qdlb1 = qdlb;

            // Each case gives fgHtGc its own Name; for example, qdlb 3 names it fgHtGcSHJssCJZGl.
            switch (qdlb)
            {
                case 0:                    //气泡拆分显示
                    fgHtGc.Name = "fgHtGcZs";
                    break;
                case 1:                    //气泡合同工程
                    fgHtGc.Name = "fgHtGc";
                    // MainModel.XCTag is shared, so each later view built with qdlb 1 replaces the
                    // grid stored by an earlier one.
                    MainModel.XCTag = fgHtGc;
                    break;
                case 2:                    //拆分控件调用
                    fgHtGc.Name = "fgHtGcCFJssCJZGl";
                    break;
                case 3:                    //审核
                    fgHtGc.Name = "fgHtGcSHJssCJZGl";
                    break;
                case 4:                    //审定
                    fgHtGc.Name = "fgHtGcSDJssCJZGl";
                    break;


            }

            fgHtGc.MouseLeftButtonDown += FgHtDinge_Click;

        }
        private void HtInfoView_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public void CreateVm()
        {

        }
        public void Dispose()
        {

        }

        private void Image_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        #region 导出菜单
        private void popButton_Click(object sender, ActiproSoftware.Windows.Controls.Ribbon.Controls.ExecuteRoutedEventArgs e)
        {
        }
        private void popButton_PopupOpening(object sender, ActiproSoftware.Windows.CancelRoutedEventArgs e)
        {
        }


        #endregion
        #region MyRegion
        private void fgGc_DoubleClick(object sender, MouseButtonEventArgs e)
        {
        }
        #endregion



        private void FgHtDinge_Click(object sender, MouseButtonEventArgs e)
        {
        }

        private void InitializeView()
        {
        }
    }
}

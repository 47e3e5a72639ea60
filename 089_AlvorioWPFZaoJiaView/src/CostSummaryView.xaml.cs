/*
 * Backs a modal window that pairs with an MbgjFcHntViewModel: the constructor loads the XAML, sets
 * up the window command buttons and the combo box items under LayoutRoot, then creates the view
 * model and passes it the window itself. OK and Cancel only set DialogResult, which closes the
 * window and reports the choice. Dispose releases the view model, but first asks the user to
 * confirm when its Undone count is above zero.
 */
using Alvorio.WPF.ZaoJia.Control;
using Alvorio.WPF.ZaoJia.ControlSDK;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Biz;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.Data;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.wpfVm;
using Alvorio.WPF.ZaoJia.Core.工价;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using x = Alvorio.WPF.ZaoJia.Core.Biz.BSJgzx_zdy;
using Alvorio.WPF.ZaoJia.ControlAssitence;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// 编辑质量要求
    /// </summary>
    public partial class CostSummaryView : Window, IView
    {
        private string _tagGuid;
        private MbgjFcHntViewModel _viewModel;

        #region 添加/编辑视图指定的ViewModel
        /// <summary>
        /// 绑定时使用的Tag
        /// </summary>
        public string tagGuid
        {
            get
            {
                return this._tagGuid;
            }
            set
            {
                this._tagGuid = value;
            }
        }
        /// <summary>
        /// 创建视图指定的ViewModel
        /// </summary>
        public void CreateVm()
        {
            // The view model gets this window and then runs its own CreateVm; Dispose reads
            // _viewModel.Undone, so CreateVm must run before Dispose is called.
            _viewModel = new MbgjFcHntViewModel(this);
            _viewModel.CreateVm();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            // When Undone is above zero the user is asked first, with Yes as the default button;
            // answering No leaves the view model set and not disposed.
            if (_viewModel.Undone > 0)
            {
                if (MessageBox.Show("是否关闭本窗口？放弃所有修改！", "关闭窗口", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
                {
                    _viewModel.Dispose();
                    _viewModel = null;
                }
            }
            else
            {
                _viewModel.Dispose();
                _viewModel = null;
            }
        }



        #endregion

        public CostSummaryView(Alvorio.WPF.ZaoJia.Model.ZaoJia_GC_Zhys Mbgj)
        {
            InitializeComponent();
            #region 保存窗体重设按钮工具条按钮状态代码区域

            this.InitWindowCommandButtons();
            #endregion

            // LayoutRoot exists only after InitializeComponent, so the combo box items under it
            // are filled after that call and before the view model is created.
            Alvorio.WPF.ZaoJia.ControlSDK.GridControl.InitComboxItems(this.LayoutRoot);
            this.CreateVm();
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK returns true, so a caller testing DialogResult can tell OK from Cancel.
            this.DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Assigning DialogResult closes a window opened with ShowDialog, and false tells the
            // caller the edit was cancelled.
            this.DialogResult = false;
        }
    }
}

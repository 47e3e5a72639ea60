/*
 * Backs a modal window built from two values, Bh and Ysid, which are stored on the window before
 * its OtherAzfyHzViewModel is created with the window passed in. OK and Cancel report the result
 * through DialogResult. Dispose hands clean-up to the view model, but first asks the user to
 * confirm when its ChangeCount is above zero.
 */
using Alvorio.WPF.ZaoJia.ControlSDK;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.Data;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.wpfVm;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Core.Biz;
using Alvorio.WPF.ZaoJia.Core.工价;
using Alvorio.WPF.ZaoJia.ControlAssitence;

namespace Alvorio.WPF.ZaoJia.View
{
    public partial class OtherAzfyHzView : Window, IView
    { 
        private string _tagGuid;
        private string Bh;
        private int Ysid;
        private OtherAzfyHzViewModel _viewModel;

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
            _viewModel = new OtherAzfyHzViewModel(this);
            _viewModel.CreateVm();
        }
        /// <summary>
        /// 釋放資源
        /// </summary>
        public void Dispose()
        {
            // A positive ChangeCount brings up a Yes/No prompt with Yes as the default; only Yes
            // disposes and clears _viewModel, while No leaves it as it is.
            if (_viewModel.ChangeCount > 0)
            {
                if (MessageBox.Show("是否關閉本窗口？放棄所有修改！", "關閉窗口", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.Yes) == MessageBoxResult.Yes)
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

        public OtherAzfyHzView(string Bh, int Ysid)
        {
            InitializeComponent();

            // Both fields are assigned before CreateVm, so they already hold the caller's values
            // while the view model is being built.
            this.Bh = Bh;
            this.Ysid = Ysid;
            this.CreateVm();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // OK returns true, so the caller can tell OK from Cancel by DialogResult.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false closes the dialog and makes ShowDialog return false.
            this.DialogResult = false;
        }
    }
}

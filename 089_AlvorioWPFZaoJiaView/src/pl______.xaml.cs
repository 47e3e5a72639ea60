/*
 * Backs a modal editing window around a grid, fg_zhys, whose PlEditZhdjViewModel is built from the
 * window and the Qdlb value given to the constructor. A menu handler turns the chosen color into a
 * #aarrggbb string and passes it to the view model's SetFontColor. A right click first makes the
 * clicked row the only selected row. OK runs the view model's CalcFygl before closing with
 * DialogResult true. Dispose asks for confirmation before releasing the view model when
 * ChangeCount is above zero.
 */
using Alvorio.WPF.ZaoJia.ControlAssitence;
using Alvorio.WPF.ZaoJia.ControlSDK;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.Core.Biz;
using Alvorio.WPF.ZaoJia.Core.Common;
using Alvorio.WPF.ZaoJia.Core.Data;
using Alvorio.WPF.ZaoJia.Core.Model;
using Alvorio.WPF.ZaoJia.Core.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.Core.wpfVm;
using Alvorio.WPF.ZaoJia.Core.工价;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.Model.UndoRedos;
using Alvorio.WPF.ZaoJia.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// PlEditZhdjView.xaml 的交互逻辑
    /// </summary>
    public partial class PlEditZhdjView : Window, IView
    {
        private string _tagGuid;
        private PlEditZhdjViewModel _viewModel;
        private int _qdlb;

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
            _viewModel = new PlEditZhdjViewModel(this, _qdlb);
            _viewModel.CreateVm();
        }
        /// <summary>
        /// 释放资源
        /// </summary>
        public void Dispose()
        {
            if (_viewModel.ChangeCount > 0)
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

        public PlEditZhdjView(int Qdlb)
        {
            // _qdlb is stored before InitializeComponent and CreateVm because CreateVm passes it
            // to the view model's constructor; assigning it later would hand over 0.
            _qdlb = Qdlb;

            InitializeComponent();

            #region 保存窗体重设按钮工具条按钮状态代码区域
            // When AppVersion is the string "0", the size from the XAML is multiplied by
            // Core.App.WindowScale; for example, 600 by 400 with a scale of 1.25 becomes 750 by
            // 500.
            if (SysConfig.ZjConfig.AppVersion == "0")
            {
                this.Height *= Core.App.WindowScale;
                this.Width *= Core.App.WindowScale;
            }
            this.InitWindowCommandButtons();
            #endregion
            this.CreateVm();
        }

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mef = sender as MenuItem;
            Color c;
            string strcolor;
            // The item headed 自定义 opens a Windows Forms color picker; cancelling the picker leaves
            // the font color unchanged.
            if (mef.Header.ToString() == "自定义")
            {
                System.Windows.Forms.ColorDialog colorDlg = new System.Windows.Forms.ColorDialog();
                c = new Color();
                if (colorDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {

                    c = Color.FromArgb(colorDlg.Color.A, colorDlg.Color.R, colorDlg.Color.G, colorDlg.Color.B);
                    // Each channel becomes two lowercase hex digits in A, R, G, B order, so opaque
                    // pure red gives #ffff0000.
                    strcolor = "#" + c.A.ToString("x2") + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
                    _viewModel.SetFontColor(strcolor);
                }
            }
            else
            {
                // Every other item's header must be text that ColorConverter can parse, such as
                // Red, which converts to the same #ffff0000 form.
                c = (Color)(ColorConverter.ConvertFromString(((MenuItem)sender).Header.ToString()));
                strcolor = "#" + c.A.ToString("x2") + c.R.ToString("x2") + c.G.ToString("x2") + c.B.ToString("x2");
                _viewModel.SetFontColor(strcolor);
            }
        }

        /// <summary>
        /// 右键菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fg_zhys_MouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Point mouseposition = e.GetPosition(fg_zhys);
            // Only a row index above zero replaces the selection with that single row; otherwise
            // the selection stays as it was.
            var dep = fg_zhys.HitTest(mouseposition).Row; //鼠標指向的行號
            if (dep > 0)
            {
                fg_zhys.SelectedRows.Clear();
                fg_zhys.SelectedRows.Add(fg_zhys.Rows[dep]);
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // CalcFygl runs while the window is still open, because setting DialogResult on the
            // next line closes it.
            _viewModel.CalcFygl();
            this.DialogResult = true;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}

/*
 * Code-behind for a window whose fgFile grid edits the view model's YzjInfos list. OK first asks
 * the user to confirm, then commits the pending grid edit. If an entry marked Changed with the
 * fixed GJZ key points to an existing file, it starts YzfwHelper.UploadDwppAsync with the first
 * entry's FilePath and that file's path. It then calls viewModel.Save, while Cancel discards the
 * pending grid edit.
 */
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Common.Methods;
using Alvorio.WPF.ZaoJia.ExtensionCore.YunZhiJia;
using Alvorio.WPF.ZaoJia.ViewModel.Ribbon.Config;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Ribbon.Config.View
{
    /// <summary>
    /// UploadYzjInfoView.xaml 的交互逻辑
    /// </summary>
    public partial class UploadYzjInfoView : Window
    {
        #region 属性定义

        #region 窗体ViewModel
        private UploadYzjInfoViewModel viewModel = new UploadYzjInfoViewModel();
        #endregion

        private bool isChanged;
        #endregion

        public UploadYzjInfoView()
        {
            InitializeComponent();
            try
            {
                AlvorioWorkMethod.SetGridDefault(fgFile);
            }
            catch (Exception ex)
            {
                MessageBox.Show("初始化失败：" + ex.Message);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
        }

        private void OK(object sender, RoutedEventArgs e)
        {
            try
            {
                var result = CommonMethod.ShowOKQuestion("是否确认修改打印内容");
                if (result == MessageBoxResult.OK)
                {
                    // Committing first lets the in-progress cell value reach YzjInfos before
                    // Changed and FilePath are read.
                    AlvorioWorkMethod.FgCommitEdit(fgFile);
                    // First throws on an empty YzjInfos; the exception is caught and shown, and
                    // nothing is saved.
                    var first = viewModel.YzjInfos.First();

                    var file = viewModel.YzjInfos.Where(q => q.Changed && q.GJZ == "items_20250313144617980471").FirstOrDefault();
                    if (file != null && File.Exists(file.FilePath))
                    {
                        // The returned task is not awaited, so Save runs without waiting for the
                        // upload.
                        YzfwHelper.UploadDwppAsync(first.FilePath, file.FilePath);
                    }
                    viewModel.Save();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Cancel(object sender, RoutedEventArgs e)
        {
            // Only the grid edit is cancelled; the window stays open and nothing is saved.
            AlvorioWorkMethod.FgCancelEdit(fgFile);
        } 
    }
}

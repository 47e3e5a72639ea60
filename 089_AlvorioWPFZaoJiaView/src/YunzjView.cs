/*
 * Hosts a C1 tab control and a file-upload hyperlink. Choosing the fourth tab asks the
 * DataContext's view model to run "LoadYFMain". Clicking the hyperlink opens a modal file-picker
 * window built from the hyperlink's URI. Once the user has chosen a file, that URI is replaced by
 * the chosen file.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Interface;
using Alvorio.WPF.ZaoJia.Model;
using ViewModel;
using Alvorio.WPF.ZaoJia.ExtensionCore;


namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// YunzjView.xaml 的交互逻辑
    /// </summary>
    public partial class YunzjView : UserControl, IView, IMvvmData, IDisposable
    {
        private string job;
        /// <summary>
        /// 驾驶舱标识
        /// </summary>
        private int jsc;
        /// <summary>
        /// Unlike the grid-backed tags in the other views, this property stores the value in job,
        /// so setting it overwrites the Qdlb text kept by the constructor.
        /// </summary>
        public string tagGuid
        {
            get
            {
                return job;
            }
            set
            {
                job = value;
            }
        }

        public YunzjView(int _Qdlb)
        {
            this.InitializeComponent();
            this.job = _Qdlb.ToString();
            this.CreateVm();
        }

        public void CreateVm()
        {
        }
        public void Dispose()
        {
        }
        #region "事件"
        private void tabQdGl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var tab = (sender as C1.WPF.C1TabControl);
            // Index 3 is the fourth tab. The DataContext must implement IView, or the call below
            // throws.
            if (tab.SelectedIndex == 3)
            {
                (this.DataContext as IView).VM.LM("LoadYFMain");
            }
        }


        /// <summary>
        ///  文件上传--点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            // The hyperlink's AbsoluteUri is the base for every path. A base U gives the table key
            // U4, the save path U2.dat and the image sources U2.dat and U1.dat.
            BusinessView VBussiness = new BusinessView();
            VBussiness.HideNewAndDelBtn();
            BusinessViewModel VMBussiness = new BusinessViewModel();
            VBussiness.DataContext = VMBussiness;
            // FormInit runs before the LM calls that select the file table and set the save path.
            VMBussiness.FormInit();
            VMBussiness.LM("SelectFilesTable", (sender as Hyperlink).NavigateUri.AbsoluteUri+ "4");
            VMBussiness.LM("SetSavePath", (sender as Hyperlink).NavigateUri.AbsoluteUri + "2.dat");
            ImageView image = new ImageView((sender as Hyperlink).NavigateUri.AbsoluteUri + "2.dat", (sender as Hyperlink).NavigateUri.AbsoluteUri + "1.dat");
            image.Width = 50;
            image.Height = 50;
            image.Stretch = Stretch.Fill;
            // Runs when the user confirms a selection. An empty selection shows a message and
            // keeps the old URI. Otherwise the hyperlink points to the chosen file, the image
            // reloads from it, and yqfjs is refreshed from "GetFilesNum1".
            VMBussiness.SelectViewOnclickEvent = delegate (object obj, RoutedEventArgs e1)
            {
                // The handler captures sender, so it updates the same hyperlink that opened the
                // dialog.
                Hyperlink _cell = sender as Hyperlink;
                var file = VBussiness.GotCheckFiles() ;
                if (file == "")
                {
                    MessageBox.Show("未选择文件！");
                    return;
                }
                // The Uri constructor throws if the returned text is not a valid absolute URI or
                // path.
                _cell.NavigateUri = new Uri(file);
                image.ChangeImage(_cell.NavigateUri.AbsoluteUri);
                VMBussiness.yqfjs = VMBussiness.LM("GetFilesNum1");
            };
            // Leaves the select button available but hides or disables other module buttons, so
            // the picker is used only for choosing files.
            VBussiness.ButtonSelectClick.Visibility = Visibility.Visible;
            VBussiness.ModuleView.footplbtn.Visibility = Visibility.Hidden;
            VBussiness.ModuleView.btn4.Visibility = Visibility.Hidden;
            VBussiness.ModuleView.btn1.IsEnabled = false;
            VBussiness.ModuleView.btab0.Visibility = Visibility.Collapsed;
            VBussiness.ModuleView.leftChkall.Visibility = Visibility.Collapsed;
            VBussiness.ModuleView_Blanket.btn1.Visibility = Visibility.Collapsed;
            VBussiness.ModuleView_Blanket.btn2.Visibility = Visibility.Collapsed;
            VBussiness.ModuleView_Blanket.btn3.Visibility = Visibility.Collapsed;
            VBussiness.ModuleView_Blanket.btn5.Visibility = Visibility.Collapsed;
            VBussiness.ModuleView_Blanket.btn6.Visibility = Visibility.Collapsed;
            Window twin = new Window();
            // Setting the owner keeps the dialog in front of the hosting window, and ShowInTaskbar
            // false keeps it off the taskbar.
            twin.Owner = Window.GetWindow(this);
            twin.ShowInTaskbar = false;
            twin.Content = VBussiness;
            twin.ResizeMode = System.Windows.ResizeMode.NoResize;
            // The dialog is scaled to about 1.17 times the primary screen, limited to the work
            // area so that it stays fully visible.
            twin.Height = Math.Min((1200.00 /1024) * SystemParameters.PrimaryScreenHeight, SystemParameters.WorkArea.Height);
            twin.Width = Math.Min((1200.00 / 1024) * SystemParameters.PrimaryScreenWidth, SystemParameters.WorkArea.Width);
            twin.Title = "上传电子版";
            twin.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // ShowDialog blocks until the window closes, so the selection handler above runs while
            // this call is still waiting.
            twin.ShowDialog();
        }

        #endregion
    }
}

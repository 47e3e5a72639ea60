/*
 * This window shows a FlexGrid, sets fixed column widths once its data arrives and exports the
 * grid to a file the user picks. Closing this window shuts down the whole application. A
 * DisplayView control and an empty DisplayViewModel are also declared here.
 */
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Model;
using Alvorio.WPF.ZaoJia.SV;
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.QingBiao
{
    /// <summary>
    /// WelrimexView.xaml 的交互逻辑
    /// </summary>
    public partial class WelrimexView : Window
    {
        public WelrimexView()
        {
            InitializeComponent();
        }
        private void fg_ItemsSourceChanged(object sender, EventArgs e)
        {
            // The event also fires when the source is cleared, and then there are no columns to
            // size.
            if (fg.ItemsSource == null) return;
            // The widths below assume the bound data produces at least nine columns. The last
            // column is much wider than the others.
            fg.Columns[0].Width = new GridLength(99);
            fg.Columns[1].Width = new GridLength(120);
            fg.Columns[2].Width = new GridLength(90);
            fg.Columns[3].Width = new GridLength(90);
            fg.Columns[4].Width = new GridLength(85);
            fg.Columns[5].Width = new GridLength(90);
            fg.Columns[6].Width = new GridLength(90);
            fg.Columns[7].Width = new GridLength(90);
            fg.Columns[8].Width = new GridLength(760);
        }
        private void Window_Closed(object sender, EventArgs e)
        {
            // Closing this window ends the process, not just the window.
            Application.Current.Shutdown();
        }
        private void ExportExcel_Click(object sender, RoutedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "save file(*.xls) | *.xls";
            // ShowDialog returns a nullable bool, so cancelling (false) or null skips the export.
            if (saveFileDialog.ShowDialog() == true)
            {
                fg.Save(saveFileDialog.FileName, FileFormat.OpenXml);
                // The button is disabled after one successful save.
                ExportExcel.IsEnabled = false;
                MessageBoxX.Show("导出成功！");
            }
        }
        private void fg_ResizedColumn(object sender, CellRangeEventArgs e)
        {
        }
    }
    public partial class DisplayView : UserControl
    {
        public DisplayView()
        {
            InitializeComponent();
        }
    }
    public class DisplayViewModel
    {
    }
}

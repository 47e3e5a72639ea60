/*
 * A page-setting window whose only code behind preselects the first entry of cmbBox once the XAML
 * is built by InitializeComponent. The combo box therefore opens with a default choice instead of
 * no selection.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ExtensionCore;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using C1.WPF.FlexGrid;
using ActiproSoftware.Windows.Controls.Ribbon;
using System.Data.SqlClient;
using Alvorio.WPF.ZaoJia.Print.Views;
using Stimulsoft.Report;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Automation.Peers;
using Alvorio.WPF.ZaoJia.Print.Models;

namespace Alvorio.WPF.ZaoJia.Print.Views
{
    /// <summary>
    /// PageSetView.xaml 的交互逻辑
    /// </summary>
    public partial class PageSetView : Window
    {
        public PageSetView()
        {
            InitializeComponent(); cmbBox.SelectedIndex = 0;
        }
    }
}

/*
 * Dialog for choosing whether statistics are filtered as a tree or as a list. It shows the workset
 * name from the FilterOptions it receives and preselects the radio button that matches its
 * FilterType. OK writes the choice back into that same FilterOptions instance and returns
 * DialogResult true. Cancel returns false and leaves the options unchanged. The caller reads the
 * outcome from the object it passed in.
 */
#pragma warning disable 1591

using ActiproSoftware.Windows.Controls.SyntaxEditor.Commands.Implementation;
using Alvorio.WPF.ZaoJia.Interface;
using Alvorio.WPF.ZaoJia.Model;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Alvorio.WPF.ZaoJia.View
{
    /// <summary>
    /// StatisticsFilterView.xaml 的交互逻辑
    /// </summary>
    public partial class StatisticsFilterView : Window, IView
    {
        string _Guid;
        public string tagGuid
        {
            get => _Guid; set => _Guid = value;
        }
        FilterOptions _option;

        public StatisticsFilterView(FilterOptions option)
        {
            _option = option;
            InitializeComponent();
            this.Owner = MainBase.MainWindow.GetWindow();
            CreateVm();
            TxWorkSetName.Text = option.CurWorkSetName;
            // Any FilterType other than Tree selects the list button.
            if (option.FilterType == FilterType.Tree)
                this.treeRadioButton.IsChecked = true;
            else
                this.listRadioButton.IsChecked = true;
        }
        public void CreateVm()
        {

        }
        public void Dispose()
        {

        }

        private void SelectAll()
        {
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SelectAll();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // List is the fallback, so only a checked tree button produces Tree.
            _option.FilterType = FilterType.List;
            if (this.treeRadioButton.IsChecked.Value == true)
                _option.FilterType = FilterType.Tree;
            // For a window opened with ShowDialog, setting DialogResult closes it and hands that
            // value back to the caller.
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}

/*
 * A window that rounds the number in its editor, stores it on the QzdyViewModel in its DataContext
 * and asks that view model to rebuild its report; two handlers tick or clear every row of the
 * summary grid.
 */
namespace Alvorio.WPF.ZaoJia.View.Rcjhz
{
    using System;
    using System.Windows;
    using Alvorio.WPF.ZaoJia.ViewModel.Rcjhz;
    using ActiproSoftware.Windows.Controls.Editors;
    using C1.WPF.FlexGrid;
    using Alvorio.WPF.ZaoJia.Core;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Alvorio.WPF.ZaoJia.Interface;
    
    /// <summary>
    /// PriceRangeView.xaml 的交互逻辑
    /// </summary>
    public partial class PriceRangeView : Window, IMessage
    {
        public PriceRangeView()
        {
            InitializeComponent();
        }

        #region IMessage 成员

        public bool ReceiveMessage(Tuple<string, object> args)
        {
            // Accepts any message without acting on it.
            return true;
        }

        #endregion

        private void BtnQuit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            QzdyViewModel vm = this.DataContext as QzdyViewModel;
            // Math.Round uses banker's rounding here: with 2 digits, 1.235 becomes 1.24 and 1.225
            // becomes 1.22.
            vm.InPutNxs = Math.Round((double)OldNxsEditor.Value, (int)NumberSetting.NXSReserveDigit) ;
            // The refresh comes after the assignment so the rebuilt report uses the newly rounded
            // value.
            vm.RefreshReport();
        }

        //全选
        private void All_Checked(object sender, RoutedEventArgs e)
        {
            foreach (FlexGridCheckBoxCell checkYW in QdSummaryGrid.Rows)
            {
                checkYW.IsChecked = true;
            }
        }

        //全清
        private void All_Unchecked(object sender, RoutedEventArgs e)
        {
            foreach (FlexGridCheckBoxCell checkYW in QdSummaryGrid.Rows)
            {
                checkYW.IsChecked = false;
            }
        }
    }
}

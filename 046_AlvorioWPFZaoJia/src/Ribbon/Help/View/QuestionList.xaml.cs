/*
 * Code-behind for a window that lists help questions and their "DianZan" records in two grids. The
 * question list comes from the client service the first time the toggle button is checked and is
 * cached in persons. Both combo-box filters start from that full cached list, so picking one
 * filter replaces the other rather than narrowing it. The toggle buttons switch between the
 * question grid, the DianZan grid and the search panel by setting visibility. The two date pickers
 * only check the range and warn; they do not filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Input;
using Alvorio.WPF.ZaoJia.Core;
using Alvorio.WPF.ZaoJia.ViewModel;


namespace Alvorio.WPF.ZaoJia.Ribbon.Help.View
{
    /// <summary>
    /// QuestionList.xaml 的交互逻辑
    /// </summary>
    public partial class QuestionList : Window
    {
        public QuestionList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Holds the full question list, fetched once in ToggleButton_Checked. The filters read
        /// from this list, not from the grid's current items.
        /// </summary>
        List<CoreFunctions.PersonQ> persons = null;
        List<CoreFunctions.PersonQ> persons1 = null;
        /// <summary>
        /// Filled on the first ToggleButton_Click and reused on later clicks.
        /// </summary>
        List<CoreFunctions.DianZanQ> DianZans = null;
        public string question_guid, user_guid;
        private void Fg_SelectionChanged(object sender, MouseButtonEventArgs e)
        {
            
        }

        /// <summary>
        /// Filters questions on the Abuse field. An empty result from SelectedText, such as after
        /// the selection is cleared, shows the full list again.
        /// </summary>
        private void CB_Wtlx_SelectionChanged(object sender, RoutedEventArgs e)
        {
            string wtlx = SelectedText(e, CB_Wtlx.Text);
            if (string.IsNullOrEmpty(wtlx))
            {
                fgQuestion.ItemsSource = persons;
            }
            else
            {
                // Where is lazy, so the grid evaluates the filter against persons whenever it
                // enumerates its source.
                fgQuestion.ItemsSource = persons.Where(T =>T.Abuse == wtlx);
            }
        }

        /// <summary>
        /// Works like the question-type filter but matches question_state.
        /// </summary>
        private void CB_Hfzt_SelectionChanged(object sender, RoutedEventArgs e)
        {
              string hfzt = SelectedText(e, CB_Hfzt.Text);
              if (string.IsNullOrEmpty(hfzt))
            {
                fgQuestion.ItemsSource = persons;
            }
            else
            {
                fgQuestion.ItemsSource = persons.Where(T =>T.question_state == hfzt);
            }
        }

        /// <summary>
        /// Picks the text of the newly selected item. If a ComboBoxItem whose Content is "A" is
        /// added, the result is "A". Events that are not SelectionChangedEventArgs fall back to the
        /// caller's combo Text. An empty AddedItems gives "" and a null Content gives null, and
        /// callers treat both as "no filter".
        /// </summary>
        private static string SelectedText(RoutedEventArgs e, string fallback)
        {
            var args = e as SelectionChangedEventArgs;
            if (args == null) return fallback;
            if (args.AddedItems.Count == 0) return string.Empty;
            object item = args.AddedItems[0];
            object content = item is ContentControl ? ((ContentControl)item).Content : item;
            return content == null ? null : content.ToString();
        }

        /// <summary>
        /// Loads the questions only while persons is null, so checking the button again does not
        /// query the service.
        /// </summary>
        private void ToggleButton_Checked(object sender, EventArgs e)
        {
            if (this.persons == null)
            {
                this.persons = CoreFunctions.GetInstance().GetClientSservice().getAllQuestionService();
                this.fgQuestion.ItemsSource = this.persons;
            }
            
        }
    

        /// <summary>
        /// Runs only when both pickers have text. DateTime.Parse reads each picker's Text in the
        /// current culture. A start date equal to the end date passes, and only a start date later
        /// than the end date shows the warning.
        /// </summary>
        private void Dp_QianDate_SelectedDateChanged(object sender, EventArgs e)
        {
            {
                if (Dp_HouDate.Text == null ||Dp_HouDate.Text =="")
                {
                    return;
               }
	            if (Dp_QianDate.Text == null||Dp_QianDate.Text =="")
                {
                    return;
                }
                if (DateTime.Parse(Dp_QianDate.Text) <= DateTime.Parse(Dp_HouDate.Text))
                {
                    
                }
                else {
                    System.Windows.MessageBox.Show("结束时间必须大于开始时间","提示",MessageBoxButton.OK,MessageBoxImage.Warning); ;
                }
            }
       
        }

        /// <summary>
        /// Repeats the start-versus-end check so that the warning appears whichever picker is
        /// changed last.
        /// </summary>
        private void Dp_HouDate_SelectedDateChanged(object sender, EventArgs e)
        {
               if (Dp_QianDate.Text == null ||Dp_QianDate.Text =="")
                {
                    return;
               }
	           if (Dp_HouDate.Text == null||Dp_HouDate.Text =="")
                {
                    return;
                }
            if(DateTime.Parse(Dp_QianDate.Text) <= DateTime.Parse(Dp_HouDate.Text)){
                    
                }else{
                    System.Windows.MessageBox.Show("结束时间必须大于开始时间","提示",MessageBoxButton.OK,MessageBoxImage.Warning); ;
                }
       
        }

        /// <summary>
        /// Shows the DianZan grid and hides the question grid and the search panel.
        /// </summary>
        private void ToggleButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DianZans == null)
            {
                this.DianZans =  CoreFunctions.GetInstance().GetClientSerivceDian().DianServices();
            }
            this.fgDianZan.ItemsSource = this.DianZans;
            this.fgQuestion.Visibility = Visibility.Collapsed;
              this.fgDianZan.Visibility = Visibility.Visible;
            this.SearchGrid.Visibility = Visibility.Collapsed;

        }

        /// <summary>
        /// Leaving the DianZan view always returns to the question grid.
        /// </summary>
        private void ToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            this.fgQuestion.Visibility = Visibility.Visible;
            this.fgDianZan.Visibility = Visibility.Collapsed;
            this.SearchGrid.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows only the search panel.
        /// </summary>
        private void ToggleButton_Checked_1(object sender, RoutedEventArgs e)
        {
            this.fgQuestion.Visibility = Visibility.Collapsed;
            this.fgDianZan.Visibility = Visibility.Collapsed;
            this.SearchGrid.Visibility = Visibility.Visible;
        }

        private void ToggleButton_Unchecked_1(object sender, RoutedEventArgs e)
        {
            this.fgQuestion.Visibility = Visibility.Visible;
            this.fgDianZan.Visibility = Visibility.Collapsed;
            this.SearchGrid.Visibility = Visibility.Collapsed;
        }
    }
}

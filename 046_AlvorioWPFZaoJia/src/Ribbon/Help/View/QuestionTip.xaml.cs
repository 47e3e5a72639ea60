/*
 * A small draggable pop-up window that shows the count text passed to its constructor. One button
 * opens a new question list window on each click. The other button hides the pop-up instead of
 * closing it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using ActiproSoftware.Windows.Controls.Ribbon.Input;

namespace Alvorio.WPF.ZaoJia.Ribbon.Help.View
{
    /// <summary>
    /// QuestionTip.xaml 的交互逻辑
    /// </summary>
    public partial class QuestionTip : Window
    {
        public QuestionTip(string conut)
        {
            InitializeComponent();
            this.conutlab.Content = conut;
        }

        private void Ckxq_Click(object sender, RoutedEventArgs e)
        {
            QuestionList windows = new QuestionList();
            windows.Show();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// DragMove needs the left button to be held down, which is the case in this handler.
        /// </summary>
        private void Window_Mouse_LeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}

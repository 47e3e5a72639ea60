/*
 * Password window whose constructor takes an XmProject_Data and loads its XAML layout, with OK and
 * Cancel click handlers.
 */
using System.Windows;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Views.Password
{
public partial class SetPassword : Window
{
		public SetPassword(XmProject_Data xm)
		{
			InitializeComponent();
		}
		private void OK_Click(object sender, RoutedEventArgs e)
		{
		}
		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
		}
}
}

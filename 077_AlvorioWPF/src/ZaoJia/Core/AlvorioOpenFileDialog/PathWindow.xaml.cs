/*
 * Shows a window with a tree control whose top level is the single MyFileInfo root passed to the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog
{
	public partial class PathWindow : Window
	{
		public string SavePath;

		public MyFileInfo Root
		{
			get;
			set;
		}

		public PathWindow(MyFileInfo root)
		{
			InitializeComponent();
			Root = root;
			// ItemsSource needs a collection, so the lone root is wrapped in a one-element array.
			tree.ItemsSource = new MyFileInfo[1]
			{
				Root
			};
		}

		private void BtnOK_Click(object sender, RoutedEventArgs e)
		{
		}

		private void BtnCancel_Click(object sender, RoutedEventArgs e)
		{
		}
	}
}

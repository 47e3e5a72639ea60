using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Alvorio.WPF.ZaoJia.Common.Controller.Dialog;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Core.Views.Password
{
	public class InputPassword : Window, System.Windows.Markup.IComponentConnector
	{
		internal PasswordBox txtpass;

		public InputPassword(FileInfo info)
		{
			this.InitializeComponent();
			if (DXMessageBox.IsChinese())
			{
				return;
			}
			this.Title = "Input Your Password ";
		}

		private void OK_Click(object sender, RoutedEventArgs e)
		{
		}

		private void Cancel_Click(object sender, RoutedEventArgs e)
		{
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
		}
	}
}

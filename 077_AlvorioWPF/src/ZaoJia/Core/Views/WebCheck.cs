using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace Alvorio.WPF.ZaoJia.Core.Views
{
	public class WebCheck : Window, IComponentConnector
	{
		public string DisplayName;
		private string action;
		internal Button BtnDL;
		internal TextBox TxtLogin;
		internal PasswordBox TxtPassword;
		internal Hyperlink RegisterLink;
		internal Hyperlink ForgotPasswordLink;

		[DllImport("wininet", EntryPoint = "InternetGetConnectedState")]
		private static extern bool InternetGetConnectedState(out int Desc, int ReservedValue);

		public WebCheck()
		{
			this.InitializeComponent();
			List<string> list = new List<string>
			{
				"www.qq.com",
				"www.sohu.com",
				"www.baidu.com"
			};
			try
			{
				int num;
				if (InternetGetConnectedState(out num, 0))
				{
					using (List<string>.Enumerator enumerator2 = list.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							string item = enumerator2.Current;
							try
							{
								if (new Ping().Send(item).Status == IPStatus.Success)
								{
									return;
								}
							}
							catch (PingException)
							{
							}
						}
					}
				}
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("您未连接到互联网，可能导致无法登录，请检查网络访问条件：");
				sb.AppendLine("电信客户，如果使用天翼宝盒，目前会导致程序无法联网，请关闭宝盒后再登录。");
				sb.AppendLine("如果网络来自光猫，并且启用了IPV6，可能导致程序无法联网，解决方案请找网络人员。");
				sb.AppendLine("如果使用了代理上网，或者使用了第三方防火墙，或者使用了网络管理软件，可能导致程序无法连接。");
				MessageBox.Show(sb.ToString());
			}
			catch (Exception ex)
			{
				ex.ToString();
			}
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
		}

		private void Zczh_Click(object sender, RoutedEventArgs e)
		{
		}

		private void Wjmm_Click(object sender, RoutedEventArgs e)
		{
		}

		private void TxtLogin_GotFocus(object sender, RoutedEventArgs e)
		{
		}

		private void TxtLogin_LostFocus(object sender, RoutedEventArgs e)
		{
		}

		private void DragWindow(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
		}

		private void Button_Click_1(object sender, RoutedEventArgs e)
		{
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
		}
	}
}

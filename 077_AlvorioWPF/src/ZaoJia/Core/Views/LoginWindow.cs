using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Alvorio.WPF.ZaoJia.Common;
using Interface;
using Common;
using System.Threading;
using Alvorio.WPF.ZaoJia.Common.Controller.Dialog;

namespace Alvorio.WPF.ZaoJia.Core.Views
{
	public class LoginWindow : Window, TransParameter, System.Windows.Markup.IComponentConnector
	{
        public T GetParameter<T>(string name)
        {
            return default(T);
        }
        public string Password;
        public System.Xml.XmlNode configNode;
        private string path;
        internal Button BtnDL;
        internal TextBox TxtLogin;
        internal PasswordBox TxtPassword;
        internal Hyperlink RegisterLink;
        internal Hyperlink ForgotPasswordLink;

        [DllImport("wininet", EntryPoint = "InternetGetConnectedState")]
		private static extern bool InternetGetConnectedState(out int Desc, int ReservedValue);

		public LoginWindow()
		{
			this.InitializeComponent();
			try
			{
				int num;
                if (InternetGetConnectedState(out num, 0))
                {
                    try
                    {
                        var req = (HttpWebRequest)WebRequest.Create("https://login-server.example/new/online/webdbconn.asp");
                        req.Timeout = 10000;
                        req.Method = "POST";
                        var rsp = (HttpWebResponse)req.GetResponse();
                        if (rsp != null && rsp.StatusCode == HttpStatusCode.OK)
                        {
                            return;
                        }
                    }
                    catch { }
                    try
                    {
                        var req = (HttpWebRequest)WebRequest.Create("https://www.baidu.com");
                        req.Timeout = 10000;
                        req.Method = "GET";
                        var rsp = (HttpWebResponse)req.GetResponse();
                        if (rsp != null && rsp.StatusCode == HttpStatusCode.OK)
                        {
                            return;
                        }
                    }
                    catch { }
                }
				StringBuilder sb = new StringBuilder();
				sb.AppendLine("您未连接到互联网，可能导致无法登录，请检查网络访问条件：");
				sb.AppendLine("1. 如果网络中使用了代理上网，或者使用了网络管理软件，可能导致不能连通互联网。");
				sb.AppendLine("2. 如果使用了第三方防火墙，应该删除。");
				DXMessageBox.Show(sb.ToString());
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
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
		}
	}
}

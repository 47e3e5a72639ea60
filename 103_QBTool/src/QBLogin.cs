// Own code written for the build: the tool's sign-in window (QBMain opens it when no user is signed in, and
// again to sign in anew). It signs in through 009's login service; the service decides, nothing here passes it.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoService;
using QBTool.Common;

namespace QBTool
{
    public class QBLogin : Window
    {
        private readonly TextBox txtUser = new TextBox { Margin = new Thickness(0, 4, 0, 8) };
        private readonly PasswordBox txtPwd = new PasswordBox { Margin = new Thickness(0, 4, 0, 8) };

        public QBLogin()
        {
            Title = "用户登录";
            Width = 320;
            SizeToContent = SizeToContent.Height;
            ResizeMode = ResizeMode.NoResize;
            StackPanel body = new StackPanel { Margin = new Thickness(16) };
            body.Children.Add(new TextBlock { Text = "用户名" });
            body.Children.Add(txtUser);
            body.Children.Add(new TextBlock { Text = "密码" });
            body.Children.Add(txtPwd);
            Button login = new Button { Content = "登录", IsDefault = true, HorizontalAlignment = HorizontalAlignment.Right, MinWidth = 80 };
            login.Click += (s, e) => Login();
            body.Children.Add(login);
            Content = body;
        }

        private void Login()
        {
            Service_Login service = new Service_Login(new Dictionary<string, object> { { "UserGuid", txtUser.Text }, { "UserPWD", txtPwd.Password } });
            if (service.GetTask().Result && service.loginEntity != null)
            {
                GlobalQingBiao.gUser.LoginID = txtUser.Text;
                GlobalQingBiao.gUser.UserGuid = service.loginEntity.UserGuid;
                GlobalQingBiao.gUser.UserName = service.loginEntity.UserName;
                GlobalQingBiao.gUser.HeadPicUrl = service.loginEntity.HeadPicUrl;
                DialogResult = true;
            }
            else
            {
                new MessageTip("登录失败", string.IsNullOrEmpty(service.ExceptionInfo) ? "用户名或密码错误。" : service.ExceptionInfo, "确定", 3).ShowDialog();
            }
        }
    }

    /// <summary>
    /// The tool's update check (QBMain's 检测更新): asks the version service for the current version and,
    /// when it differs from this program's, starts the updater beside the program with the window's handle
    /// (the updater closes the window through it, see QBMain.WndProc).
    /// </summary>
    public class QBStart
    {
        private readonly string handle;

        public QBStart(string handle)
        {
            this.handle = handle;
        }

        public void DoUpdate(bool showTip)
        {
            Service_GetQBVersion service = new Service_GetQBVersion(new Dictionary<string, object> { { "tabName", "QBTool" } });
            if (!service.GetTask().Result)
                throw new Exception(service.ExceptionInfo);
            string current = typeof(QBStart).Assembly.GetName().Version.ToString();
            if (service.GetVersion() != current)
            {
                // The updater's file name is chosen: nothing in the sources names it.
                System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "QBToolUpdate.exe", handle);
            }
            else if (showTip)
            {
                new MessageTip("检测更新", "当前已是最新版本。", "确定", 1).ShowDialog();
            }
        }
    }
}

/*
 * Collects five identifying fields for the no-lock login mode and checks them with the server
 * through PublicEngine. The window closes with DialogResult true only when a matching user is
 * found whose login count is below three. On success it stores the user ID and package in
 * DataSaveHelper and records the login before closing. A null check result leaves the window open
 * with no message.
 */
using Alvorio.WPF.ZaoJia.Common.Client;
using Alvorio.WPF.ZaoJia.ExtensionCore.Engine;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Core.Dog
{
    /// <summary>
    /// OpenWithOutKey.xaml 的交互逻辑
    /// </summary>
    public partial class OpenWithOutKey : Window
    {
        OtherFunFileDialog of;
        string customerIp;

        /// <summary>
        /// The path argument is not used. customerIp falls back to fixed text if CGetMACAddress
        /// throws, so construction does not fail on that lookup.
        /// </summary>
        public OpenWithOutKey(string path)
        {
            try
            {
                customerIp = IpSetting.CGetMACAddress();

            }
            catch
            {
                customerIp = "未获取到客户端IP";
            }

            InitializeComponent();
        }

        private async void Button_Click_1(object sender, RoutedEventArgs e)
        {
            of = new OtherFunFileDialog();
            if (string.IsNullOrEmpty(txt_keynum.Text) || string.IsNullOrEmpty(txt_name.Text) || string.IsNullOrEmpty(txt_company.Text) || string.IsNullOrEmpty(txt_phone.Text)
                || string.IsNullOrEmpty(txt_reason.Text))
            {
                MessageBox.Show("请完整填写信息");
                return;
            }
            else {
                txt_keynum.Text = txt_keynum.Text.Trim();
                var result = await PublicEngine.Instance.CheckNoLockUser(txt_name.Text, txt_company.Text, txt_phone.Text, txt_keynum.Text, customerIp);
                if (result != null) {
                    var num = await PublicEngine.Instance.GetNoLockNum(result.ID);
                    // The server count is compared against 3: values 0 to 2 go on, and 3 or more
                    // stop here with a message.
                    if (num >= 3)
                    {
                        MessageBox.Show("无锁办公模式最多只能登录3次，您本日已登录次数已超过限制");
                        return;
                    }
                    else
                    {
                        // UID and package are saved before the login is recorded. The result of
                        // AddNoLockUserDayLogin is not checked, and setting DialogResult closes
                        // the modal window.
                        Common.DataSaveHelper.Instance.LoginInfo.UID = result.ID;
                        Common.DataSaveHelper.Instance.SaveNoLockPackage(result.GID);
                        var res = await PublicEngine.Instance.AddNoLockUserDayLogin(result.ID, customerIp, Common.DataSaveHelper.Instance.InnerVersion);
                        this.DialogResult = true;
                    }
                }
                

            }

        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}

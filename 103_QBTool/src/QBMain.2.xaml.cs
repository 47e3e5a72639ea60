/*
 * Main window of the tool: it wires up the first step panel, handles login and account balance
 * display, and serves the title-bar and menu actions. The constructor shows the area-selection
 * step, registers an assembly resolver and clears old cache folders. When the window has loaded, a
 * login dialog appears if no user is held in GlobalQingBiao.gUser, and the balances are then
 * fetched. Recharge builds a link whose user id and server timestamp are triple-DES encrypted and
 * then URL-encoded by the local UrlEncode helper. Check-update hooks WndProc into the window so
 * that a close message during an update ends the process.
 */
using ActiproSoftware.Windows.Controls;
using ActiproSoftware.Windows.Controls.Ribbon;
using ActiproSoftware.Windows.Controls.Ribbon.Controls;
using Alvorio.KF11b.Bizlogic;
using Alvorio.KF11b.Bizlogic.Util;
using QBTool.Bizlogic.QingBiaoCommon;
using QBTool.Bizlogic.QingBiaoHelper;
using QBTool.Bizlogic.QingBiaoModel;
using QBTool.Bizlogic.QingBiaoService;
using QBTool.Common;
using QBTool.UserControls.QingBiaoResult;
using QBTool.UserControls.QingBiaoStep;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;

namespace QBTool
{
    /// <summary>
    /// QBMain.xaml 的交互逻辑
    /// </summary>
    public partial class QBMain : System.Windows.Window
    {
        public QBMain()
        {
            InitializeComponent();

            // Registered once per window so that every later load request for Newtonsoft.Json,
            // whatever version it asks for, is answered from the application's base directory.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Assemblyneedresolve);

            imgQBStep1.Visibility = Visibility.Visible;
            //第一步默认显示选择区域
            ChooseArea chooseArea1 = new ChooseArea(this);
            grid_ChooseArea.Children.Add(chooseArea1);
            // Runs on every window construction; its failures are only logged, so startup
            // continues.
            QBMain.ClearCacheFile();
        }
        private System.Reflection.Assembly Assemblyneedresolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.Contains("Newtonsoft.Json"))
            {
                System.Reflection.AssemblyName askedAssembly = new System.Reflection.AssemblyName(args.Name);
                // Returns the file next to the executable whatever version was requested; a
                // missing file throws inside the resolve event.
                return System.Reflection.Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "Newtonsoft.Json.dll");
            }

            // Null lets the runtime's normal failure proceed for every other assembly.
            return null;
        }

        private void QBLoaded(object sender, EventArgs e)
        {
            try
            {
                // A missing "version" setting leaves only the fixed title prefix.
                this.txtTitle.Text = "清标工具 -- " + System.Configuration.ConfigurationManager.AppSettings["version"];

                // The login dialog is modal, so the balance query below waits for it to close.
                // That query runs even if the user dismissed the dialog without logging in.
                if (string.IsNullOrEmpty(GlobalQingBiao.gUser.UserGuid))
                {
                    //弹出登录窗口
                    QBLogin qBLogin = new QBLogin();
                    qBLogin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    qBLogin.Owner = Application.Current.MainWindow;
                    qBLogin.ShowInTaskbar = false;
                    qBLogin.ShowDialog();
                }
                GetUserMoneyInfo();
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("清标界面初始化异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageTip("提示", "界面初始化异常", QBTool.Common.Icon.Close, 2).ShowDialog();
            }
        }

        /// <summary>
        /// 获取账户信息
        /// </summary>
        private void GetUserMoneyInfo()
        {
            string qB = "";
            string xD = "";

            // A failed query leaves both values empty, so the labels show blank rather than stale
            // numbers, while the user name is still shown.
            try
            {
                BridgeInvokeHel bridgeInvokeHel = new BridgeInvokeHel();
                var dt = bridgeInvokeHel.GetUserMoney(GlobalQingBiao.gUser.UserGuid);
                qB = dt.QingBiaoMoney;
                xD = dt.UserMoney;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("获取账户信息失败：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            this.txtUserName.Text = "欢迎 " + GlobalQingBiao.gUser.UserName;
            // Concatenating with "" turns a null value into an empty label instead of throwing.
            this.txtQBB.Text = "" + qB;
            this.txtXDB.Text = "" + xD;
        }


        /// <summary>
        /// 移动窗口
        /// </summary>
        private void TxtTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //移动窗口
            this.DragMove();
        }


        /// <summary>
        /// Form-style percent encoding of a byte range. Spaces become '+' and keep the length
        /// unchanged, while every other byte outside IsSafe becomes three bytes. For example, the
        /// bytes of "a b/" give spaceCount 1 and unsafeCount 1, so the result has 4 + 1*2 = 6
        /// bytes: "a+b%2f". Bytes of 128 and above are never safe and are always escaped.
        /// </summary>
        private static byte[] UrlEncode(byte[] bytes, int offset, int count, bool alwaysCreateNewReturnValue)
        {
            int spaceCount = 0;
            int unsafeCount = 0;

            for (int i = 0; i < count; i++)
            {
                char c = (char)bytes[offset + i];
                if (c == ' ')
                {
                    spaceCount++;
                }
                else if (!IsSafe(c))
                {
                    unsafeCount++;
                }
            }

            // With nothing to change and no copy demanded, the caller gets the same array instance
            // back.
            if (!alwaysCreateNewReturnValue && spaceCount == 0 && unsafeCount == 0)
            {
                return bytes;
            }

            byte[] result = new byte[count + unsafeCount * 2];
            int pos = 0;
            for (int i = 0; i < count; i++)
            {
                byte b = bytes[offset + i];
                char c = (char)b;
                // Space is not in the safe set, so it falls through to the '+' branch rather than
                // being kept.
                if (IsSafe(c))
                {
                    result[pos++] = b;
                }
                else if (c == ' ')
                {
                    result[pos++] = (byte)'+';
                }
                else
                {
                    result[pos++] = (byte)'%';
                    // High nibble first, then low: byte 0x2F gives '2' and then 'f'.
                    result[pos++] = (byte)IntToHex((b >> 4) & 15);
                    result[pos++] = (byte)IntToHex(b & 15);
                }
            }
            return result;
        }

        /// <summary>
        /// Maps 0-15 to a lowercase hex digit; 12 gives 'c'. Values outside that range are not
        /// checked.
        /// </summary>
        public static char IntToHex(int n)
        {
            if (n <= 9)
            {
                return (char)(n + '0');
            }
            return (char)(n - 10 + 'a');
        }
        /// <summary>
        /// Only ASCII letters, digits and the eight listed punctuation marks pass through
        /// unescaped.
        /// </summary>
        public static bool IsSafe(char ch)
        {
            if ((ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') || (ch >= '0' && ch <= '9'))
            {
                return true;
            }

            switch (ch)
            {
                case '!':
                case '\'':
                case '(':
                case ')':
                case '*':
                case '-':
                case '.':
                case '_':
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 充值
        /// </summary>
        private void BtnRecharge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string url = WebSetInfoHelper.GetUrl("recharge_url");
                // If no recharge link is configured, the click does nothing.
                if (string.IsNullOrEmpty(url))
                {
                    return;
                }
                BridgeInvokeHel bridgeInvokeHel = new BridgeInvokeHel();
                string currentTimeStamp = bridgeInvokeHel.GetCurrentTimeStamp();  //获取当前时间戳
                // The timestamp comes from the bridge call rather than the local clock, then it is
                // encrypted with the same key as the user id.
                currentTimeStamp = TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(currentTimeStamp), TripleDES.GetSK192());  //加密时间戳
                var tempBye = Encoding.UTF8.GetBytes(currentTimeStamp);
                // The encrypted text is URL-encoded so that characters outside the safe set
                // survive inside the query string; only ASCII can remain after encoding.
                currentTimeStamp = Encoding.ASCII.GetString(UrlEncode(tempBye, 0, tempBye.Length, false));
                var loginname = TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(GlobalQingBiao.gUser.UserGuid), TripleDES.GetSK192());
                tempBye = Encoding.UTF8.GetBytes(loginname);
                loginname = Encoding.ASCII.GetString(UrlEncode(tempBye, 0, tempBye.Length, false));
                // The configured link must hold placeholder {0} for the encrypted user id and {1}
                // for the encrypted timestamp.
                url = string.Format(url, loginname, currentTimeStamp);
                // Opens the link with the system's default handler.
                System.Diagnostics.Process.Start(url);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("充值异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
                new MessageTip("提示", "充值异常", QBTool.Common.Icon.Close, 2).ShowDialog();
            }
        }


        private void Menu_jszc_Click(object sender, RoutedEventArgs e)
        {
            // Each menu handler closes the popup first so it does not stay open over the dialog or
            // browser.
            btnMenu.IsPopupOpen = false;
            QingBiaoSupport support = new QingBiaoSupport();
            support.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            support.Owner = Application.Current.MainWindow;
            support.ShowInTaskbar = false;
            support.ShowDialog();
        }


        private void Menu_cjwt_Click(object sender, RoutedEventArgs e)
        {
            btnMenu.IsPopupOpen = false;
            string url = WebSetInfoHelper.GetUrl("faq_url");
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            System.Diagnostics.Process.Start(url);
        }

        private void Menu_czsc_Click(object sender, RoutedEventArgs e)
        {
            btnMenu.IsPopupOpen = false;
            string url = WebSetInfoHelper.GetUrl("download_url");
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            System.Diagnostics.Process.Start(url);
        }

        private void Menu_gywm_Click(object sender, RoutedEventArgs e)
        {
            btnMenu.IsPopupOpen = false;
            string url = WebSetInfoHelper.GetUrl("about_url");
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            System.Diagnostics.Process.Start(url);
        }

        private void Menu_zx_Click(object sender, RoutedEventArgs e)
        {
            btnMenu.IsPopupOpen = false;
            // Logging out only blanks the saved values in the ini file beside the executable; the
            // in-memory GlobalQingBiao.gUser is not changed here.
            string filePath = AppDomain.CurrentDomain.BaseDirectory + @"QBTool.ini";

            RWIniHelper.WriteValue("USERINFO", "userguid", "", filePath);
            RWIniHelper.WriteValue("USERINFO", "username", "", filePath);
            RWIniHelper.WriteValue("USERINFO", "token", "UserToken", filePath);
            RWIniHelper.WriteValue("USERINFO", "password", "Password", filePath);
            txtUserName.Text = "";
            txtXDB.Text = "0";
            txtQBB.Text = "0";

            //新弹出登录窗口
            if (!string.IsNullOrEmpty(GlobalQingBiao.gUser.UserGuid))
            {
                QBLogin qBLogin = new QBLogin();
                qBLogin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                qBLogin.Owner = Application.Current.MainWindow;
                qBLogin.ShowInTaskbar = false;
                qBLogin.ShowDialog();
                //以防登陆窗口直接点击X 或进行其他操作
                GetUserMoneyInfo();
            }
        }

        private void Menu_tc_Click(object sender, RoutedEventArgs e)
        {
            ExitClick();
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            ExitClick();
        }


        void ExitClick()
        {
            // Only a confirmed dialog exits; cancelling keeps the window open.
            if (new ConfirmTip("提示", "确定退出清标工具吗?", QBTool.Common.Icon.Question, 0).ShowDialog() == true)
            {
                this.Close();
                // Exit(0) ends the whole process after Close, including any other open windows.
                System.Environment.Exit(0);
            }
        }

        private void BtnMin_Click(object sender, RoutedEventArgs e)
        {
            //最小化
            this.WindowState = WindowState.Minimized;
        }

        private void BtnMenu_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void BtnMenu_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// 检查更新
        /// </summary>
        private void Menu_jcgx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window handle is passed to the updater as a decimal string.
                var hWnd = "" + new WindowInteropHelper(this).Handle;

                var source = PresentationSource.FromVisual(this) as HwndSource;
                // The hook lets WndProc see this window's messages while the update runs.
                source.AddHook(new HwndSourceHook(WndProc));

                var update = new QBStart(hWnd);
                // The true argument is passed on to DoUpdate.
                update.DoUpdate(true);
            }
            catch (Exception)
            {
                // Any failure while hooking or starting the update shows a generic notice and logs
                // nothing.
                new MessageTip("提示", "界面初始化异常", QBTool.Common.Icon.Close, 2).ShowDialog();
            }

        }

        /// <summary>
        /// 拦截消息回掉函数
        /// </summary>
        IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
        {
            switch (msg)
            {
                case 0x0010: //拦截CLOSE消息
                    {
                        // A close whose DialogResult is true passes through; any other close ends
                        // the process immediately.
                        if (DialogResult == true)
                        {              //需要退出软件
                            return hWnd;           //直接返回
                        }
                        else
                        {
                            Environment.Exit(0);
                        }
                    }
                    break;
            }
            // Every other message is left unhandled, because the handled flag is never set.
            return hWnd;
        }


        #region 清理临时文件
        /// <summary>
        /// 清理旧的缓存文件
        /// </summary>
        static void ClearCacheFile()
        {
            // Both folders sit under the executable's startup path and are cleaned on each start.
            try
            {
                //删除180天前的缓存
                QBTool.Bizlogic.QingBiaoCommon.Function.DeleteFile(System.Windows.Forms.Application.StartupPath + @"\pdfFile", 180);

                // The word folder is passed 1 where the pdf folder gets 180, so it is cleared far
                // more aggressively.
                QBTool.Bizlogic.QingBiaoCommon.Function.DeleteFile(System.Windows.Forms.Application.StartupPath + @"\wordFile", 1);
            }
            catch (Exception ex)
            {
                Alvorio.KF11b.Bizlogic.Util.Log.Write2LogFiles("清理临时文件异常：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion
    }

}

/*
 * Main window of the tool: it hosts the first wizard step, makes sure a user is logged in, shows
 * that user's name and two balances, and handles the toolbar and menu actions. The constructor
 * builds the first step and runs the folder cleanup, then Window_ContentRendered shows the login
 * dialog when no user GUID is set, fills the labels through InitUserData and ends the process if
 * configuration setup failed. The recharge button encrypts and URL-encodes the user GUID and a
 * timestamp into a configured URL. The update check hooks this window's message loop so a WM_CLOSE
 * ends the process.
 */
using System;
using System.Linq;
using System.Text;
using System.Configuration;
using System.Reflection;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoService;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QBTool.Common;
using Alvorio.QB.QingBiaoFunction;
using Alvorio.QB.QingBiaoEntity;
using Alvorio.QB.QingBiaoCommon;
using System.Windows.Interop;
using System.Diagnostics;
using Alvorio.ZTBIntelligentEvaluation.Common;

namespace QBTool
{
    /// <summary>
    /// QBMain.xaml 的交互逻辑
    /// </summary>
    public partial class QBMain : Window
    {
        /// <summary>
        /// 关闭窗口消息
        /// </summary>
        private const int WM_CLOSE = 0x0010;

        public QBMain()
        {
            // InitializeComponent must run first, because imgQBStep1 and grid_ChooseArea are not
            // created before it.
            InitializeComponent();

            //强行识别文件路径中的Infragistics.Win.UltraWinTree.v6.2.dll 必须点这个方法，另外防止界面显示问题
            System.AppDomain.CurrentDomain.AssemblyResolve +=new ResolveEventHandler(CurrentDomain_AssemblyResolve); 

            //开始进行加载窗口
            imgQBStep1.Visibility = Visibility.Visible;
            // The step control gets this window as its owner reference, so it is built only after
            // the window is initialised.
            UserControls.QingBiaoStep.ChooseArea grid_ChooseAreatmp = new UserControls.QingBiaoStep.ChooseArea(this);
            // The step control is placed in the grid at construction time, so it exists before the
            // login check in Window_ContentRendered runs.
            grid_ChooseArea.Children.Add(grid_ChooseAreatmp);

            //自动清理系统保留180天的数据
            DeleteFile();
        }

        #region 解决程序集强行识别文件路径中的Infragistics.Win.UltraWinTree.v6.2.dll
        /// <summary>
        /// 解决程序集强行识别文件路径中的Infragistics.Win.UltraWinTree.v6.2.dll 必须点这个方法 会优先加载外部目录的程序集文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // This is a substring match, so a request for any version of this assembly is answered
            // from the same file.
            if (args.Name.Contains("Infragistics.Win.UltraWinTree"))
            {
                AssemblyName asmName = new AssemblyName(args.Name);
                // The requested version is ignored: the file is always loaded from the
                // application's base directory, so that file must ship next to the executable.
                return Assembly.LoadFile(AppDomain.CurrentDomain.BaseDirectory + "Infragistics.Win.UltraWinTree.v6.2.dll");
            }
            // Returning null leaves the load to fail as it would with no handler, for every other
            // assembly.
            return null;
        }
        #endregion

        #region 界面方法
        /// <summary>
        /// 加载窗口
        /// </summary>
        private void Window_ContentRendered(object sender, EventArgs e)
        {
            // ContentRendered fires after the window is first drawn, so the main window is visible
            // behind the login and error dialogs.
            try
            {
                //加载Title数据
                txtTitle.Text = "票易通 - " + ConfigurationManager.AppSettings["system"];

                //进行访问用户登录页面
                if (string.IsNullOrEmpty(GlobalQingBiao.gUser.UserGuid))
                {
                    //加载用户信息
                    QBLogin Win_Login = new QBLogin();
                    // Centring on the owner and hiding from the taskbar makes the modal login look
                    // like part of the main window.
                    Win_Login.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                    Win_Login.Owner = System.Windows.Application.Current.MainWindow;
                    Win_Login.ShowInTaskbar = false;
                    // ShowDialog blocks, so InitUserData below runs only after the login window
                    // has closed.
                    Win_Login.ShowDialog();
                }

                //初始化用户信息数据
                InitUserData();

                //初始化文件读取配置信息文件
                if (!GlobalQingBiao.gPro.IsInitSuccess)
                {
                    //文件初始化错误
                    MessageTip win_MessageTip = new MessageTip("文件读取配置信息初始化错误！", "确认提示", "确定", 2);
                    // The message is modal, so the user must confirm it before the process ends.
                    win_MessageTip.ShowDialog();
                    // Exit ends the process at once, so no later steps of this handler run.
                    Environment.Exit(0);
                }

            }
            catch (Exception ex)
            {
                // Any failure from the title, login or user-data steps is logged and reported, and
                // the window stays open.
                Log.Write2LogFiles("QBMain加载系统信息错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageTip win_MessageTip = new MessageTip("加载页面数据错误！", "确认提示", "确定", 2);
                win_MessageTip.ShowDialog();
            }

        }

        /// <summary>
        /// 初始化用户信息数据
        /// </summary>
        private void InitUserData()
        {
            // These start empty, so if the balance query fails the labels show only their
            // prefixes.
            string QbbAccount = "";
            string XdbAccount = "";

            try
            {
                //用户信息接口
                BridgeInvokeHel win_Bridge = new BridgeInvokeHel();
                // This is a service call keyed by the current user GUID, so it only gives
                // meaningful data after a login has set that GUID.
                UserMoneyEntity win_UserMoney = win_Bridge.GetUserMoney(GlobalQingBiao.gUser.UserGuid);

                // The GUID-keyed service result gives one value to each of the two balance labels.
                QbbAccount = win_UserMoney.QingBiaoMoney;
                XdbAccount = win_UserMoney.UserMoney;
            }
            catch (Exception ex)
            {
                // A failed balance query is only logged: no dialog is shown and the user name is
                // still displayed below.
                Log.Write2LogFiles("QBMain加载查询用户余额信息错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }

            //用户积分
            txtUserName.Text = "用户：" + GlobalQingBiao.gUser.UserName;
            // The two balances are shown as the strings returned by the service, with no number
            // formatting.
            txtQBB.Text = "清标币：" + QbbAccount;
            txtXDB.Text = "信达币：" + XdbAccount;
        }

        /// <summary>
        /// 点击拖动
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by pressing the left button anywhere that
            // passes this event up.
            this.DragMove();
        }

        /// <summary>
        /// 自动清理系统数据
        /// </summary>
        private static void DeleteFile()
        {
            // The four cleanups share one try block, so an exception in one call skips the calls
            // after it.
            try
            {
                // The first folder is passed 180 and the other three are passed 1; the whole call
                // runs in the constructor, on the UI thread.
                Function.DeleteFile(System.Windows.Forms.Application.StartupPath + "\\unreadable-path-1", 180);
                Function.DeleteFile(System.Windows.Forms.Application.StartupPath + "\\unreadable-path-2", 1);
                Function.DeleteFile(System.Windows.Forms.Application.StartupPath + "\\unreadable-path-3", 1);
                Function.DeleteFile(System.Windows.Forms.Application.StartupPath + "\\unreadable-path-4", 1);
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("QBMain清理系统数据错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #endregion

        #region 工具栏事件

        #region 充值
        /// <summary>
        /// Url编码
        /// </summary>
        /// <param name="barray"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <param name="UrlEncoding"></param>
        /// <returns></returns>
        private static byte[] UrlEncode(byte[] barray, int offset, int count, bool UrlEncoding)
        {
            // num counts spaces and num2 counts other unsafe bytes; each byte is read as a single
            // char, so multi-byte UTF-8 input is encoded byte by byte.
            int num = 0;
            int num2 = 0;
            for (int i = 0; i < count; i++)
            {
                char ch = (char)barray[offset + i];
                if (ch == ' ')
                {
                    num++;
                }
                else if (!IsSafe(ch))
                {
                    num2++;
                }
            }
            // When nothing needs escaping and UrlEncoding is false, the input array itself is
            // returned without copying, and offset and count are ignored.
            if (!UrlEncoding && num == 0 && num2 == 0)
            {
                return barray;
            }
            // Each unsafe byte grows from one byte to three, while a space stays one byte as '+',
            // so count + 2 × num2 is exactly the size needed.
            byte[] buffer2 = new byte[count + (num2 * 2)];
            int num3 = 0;
            for (int j = 0; j < count; j++)
            {
                byte num5 = barray[offset + j];
                char ch2 = (char)num5;
                if (IsSafe(ch2))
                {
                    buffer2[num3++] = num5;
                }
                else if (ch2 == ' ')
                {
                    // 0x2b is '+', the form-encoding for a space.
                    buffer2[num3++] = 0x2b;
                }
                else
                {
                    // For the byte 0x2F ('/'): 0x25 '%' is written, then IntToHex(2) gives '2' and
                    // IntToHex(15) gives 'f', producing "%2f" with lowercase hex.
                    buffer2[num3++] = 0x25;
                    buffer2[num3++] = (byte)IntToHex((num5 >> 4) & 15);
                    buffer2[num3++] = (byte)IntToHex(num5 & 15);
                }
            }
            return buffer2;
        }

        /// <summary>
        /// Accepts 0–15; 0–9 map to '0'–'9' and 10–15 map to 'a'–'f'. For example, 11 gives 11 − 10
        /// + 0x61 = 'b'.
        /// </summary>
        public static char IntToHex(int n)
        {
            if (n <= 9)
            {
                return (char)(n + 0x30);
            }
            return (char)((n - 10) + 0x61);
        }

        public static bool IsSafe(char ch)
        {
            // ASCII letters and digits are always left unescaped.
            if ((((ch >= 'a') && (ch <= 'z')) || ((ch >= 'A') && (ch <= 'Z'))) || ((ch >= '0') && (ch <= '9')))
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

                // '+' and ',' break out of the switch and reach the false below, so they are
                // escaped the same way as the default case.
                case '+':
                case ',':
                    break;

                default:
                    return false;
            }
            return false;
        }
        /// <summary>
        /// 充值资金
        /// </summary>
        private void btnRecharge_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The configured value is used as a format string whose {0} and {1} receive the
                // user GUID and the timestamp.
                string strRechargeUrl = WebSetInfoHelper.GetUrl("RechargeUrl"); ;
                //跳转用户充值页面
                if (string.IsNullOrEmpty(strRechargeUrl))
                {
                    //充值跳转网址缺失
                    return;
                }

                //当前时间串
                BridgeInvokeHel win_Bridge = new BridgeInvokeHel();
                // The timestamp comes from the bridge service, not from the local clock.
                string strTimeNow = win_Bridge.GetCurrentTimeStamp();
                //进行加密
                strTimeNow = TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(strTimeNow), TripleDES.GetSK192());
                // The encrypted string is encoded again as UTF-8 bytes so that UrlEncode can
                // escape any '+', '/' or '=' before it goes into the query string.
                byte[] buffer = Encoding.UTF8.GetBytes(strTimeNow);
                //在进行转换
                strTimeNow = Encoding.ASCII.GetString(UrlEncode(buffer, 0, buffer.Length, false));

                //进行userguid加密
                string strUserGuid = TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(GlobalQingBiao.gUser.UserGuid), TripleDES.GetSK192());
                // The user GUID goes through the same encrypt-then-escape steps with the same key
                // as the timestamp.
                buffer = Encoding.UTF8.GetBytes(strUserGuid);
                strUserGuid = Encoding.ASCII.GetString(UrlEncode(buffer, 0, buffer.Length, false));

                // A template without {0} and {1} leaves these values out of the URL, and a
                // malformed template throws FormatException, which is caught below.
                strRechargeUrl = string.Format(strRechargeUrl, strUserGuid, strTimeNow);
                //打开网址
                Process.Start(strRechargeUrl);
            }
            catch (Exception ex)
            {
                // Failures in the timestamp call, encryption, formatting or opening the browser
                // all end up here.
                Log.Write2LogFiles("QBMain充值资金跳转错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageTip win_MessageTip = new MessageTip("充值资金跳转错误！", "提示信息", "确定", 2);
                win_MessageTip.ShowDialog();
            }
        }
        #endregion

        #region 工具栏菜单实现
        /// <summary>
        /// 技术支持
        /// </summary>
        private void Menu_jszc_Click(object sender, RoutedEventArgs e)
        {
            // Each menu handler first closes the dropdown so that it does not stay open over the
            // dialog or the browser.
            this.btnMenu.IsPopupOpen = false;
            // This window is shown modally, owned by the application's main window.
            QBTool.UserControls.QingBiaoResult.QingBiaoSupport Win_QingBiaoSupport = new QBTool.UserControls.QingBiaoResult.QingBiaoSupport();
            Win_QingBiaoSupport.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            Win_QingBiaoSupport.Owner = System.Windows.Application.Current.MainWindow;
            Win_QingBiaoSupport.ShowInTaskbar = false;
            Win_QingBiaoSupport.ShowDialog();
        }

        /// <summary>
        /// 常见问题
        /// </summary>
        private void Menu_cjwt_Click(object sender, RoutedEventArgs e)
        {
            // When the configured URL is missing, the dropdown is closed and nothing else happens.
            this.btnMenu.IsPopupOpen = false;
            //打开常见问题页面
            string strUrl_Question = WebSetInfoHelper.GetUrl("QuestionUrl");
            if (string.IsNullOrEmpty(strUrl_Question))
            {
                return;
            }
            Process.Start(strUrl_Question);

        }

        /// <summary>
        /// 操作视频
        /// </summary>
        private void Menu_czsc_Click(object sender, RoutedEventArgs e)
        {
            // The variable name is reused here for the video URL.
            this.btnMenu.IsPopupOpen = false;
            //打开操作视频页面
            string strUrl_Question = WebSetInfoHelper.GetUrl("VideoUrl");
            if (string.IsNullOrEmpty(strUrl_Question))
            {
                return;
            }
            Process.Start(strUrl_Question);
        }

        /// <summary>
        /// 检测更新
        /// </summary>
        private void Menu_jcgx_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The native window handle is passed to QBStart as a decimal string.
                string strHandle = new WindowInteropHelper(this).Handle.ToString();
                (PresentationSource.FromVisual(this) as HwndSource).AddHook(new HwndSourceHook(WndProc));
                // DoUpdate(true) runs after the hook is added, so a WM_CLOSE posted to this window
                // during the update is already seen by WndProc.
                QBStart Start = new QBStart(strHandle);
                Start.DoUpdate(true);
            }
            catch (Exception ex)
            {
                // A failure to get the handle, add the hook or run the update is logged and shown,
                // and the window stays open.
                Log.Write2LogFiles("QBMain检测更新错误：" + ex.Message + Environment.NewLine + ex.StackTrace);
                MessageTip win_MessageTip = new MessageTip("检测更新错误！", "提示信息", "确定", 2);
                win_MessageTip.ShowDialog();
            }
        }

        /// <summary>
        /// 窗口消息处理 收到关闭消息时退出程序
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // Only WM_CLOSE is checked; handled is never set, so WPF still processes every message
            // as usual.
            if (msg == WM_CLOSE)
            {
                // DialogResult is null when the window was not shown as a dialog, so here any
                // WM_CLOSE ends the process.
                if (DialogResult != true)
                {
                    Environment.Exit(0);
                }
            }
            return hwnd;
        }

        /// <summary>
        /// 关于我们
        /// </summary>
        private void Menu_gywm_Click(object sender, RoutedEventArgs e)
        {
            // A missing URL ends the handler with the dropdown closed.
            this.btnMenu.IsPopupOpen = false;
            string strUrl_AboutMe = WebSetInfoHelper.GetUrl("AboutmeUrl");
            if (string.IsNullOrEmpty(strUrl_AboutMe))
            {
                return;
            }

            Process.Start(strUrl_AboutMe);
        }

        /// <summary>
        /// 重新登录
        /// </summary>
        private void Menu_zx_Click(object sender, RoutedEventArgs e)
        {
            // The account entries are cleared in the INI file under the base directory before the
            // login is shown again.
            this.btnMenu.IsPopupOpen = false;
            //清空配置文件中的账户信息
            string ConfigPath = System.AppDomain.CurrentDomain.BaseDirectory + "Config\\QingbiaoConfig.ini";
            // Company and Result are set to empty, while User and Schedule are set to the
            // not-logged-in text.
            RWIniHelper.WriteValue("QBCompany", "Company", "", ConfigPath);
            RWIniHelper.WriteValue("QBResult", "Result", "", ConfigPath);
            RWIniHelper.WriteValue("QBResult", "User", "未登录", ConfigPath);
            RWIniHelper.WriteValue("QBResult", "Schedule", "未登录", ConfigPath);
            //桌面数据初始化
            txtUserName.Text = "";
            // The labels keep their prefixes so they match the empty state that InitUserData
            // produces on failure.
            txtXDB.Text = "信达币：";
            txtQBB.Text = "清标币：";
            //判断是否登录
            if (!string.IsNullOrEmpty(GlobalQingBiao.gUser.UserGuid))
            {
                //加载用户信息
                QBLogin Win_Login = new QBLogin();
                // The login and the user-data refresh run only while a user GUID is still set on
                // the global user.
                Win_Login.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                Win_Login.Owner = System.Windows.Application.Current.MainWindow;
                Win_Login.ShowInTaskbar = false;
                Win_Login.ShowDialog();
                //初始化用户信息数据
                InitUserData();
            }
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void Menu_tc_Click(object sender, RoutedEventArgs e)
        {
            // The menu item and the title-bar close button both go through the same confirmation.
            Quit();
        }

        /// <summary>
        /// 退出右上角
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Quit();
        }

        private void Quit()
        {
            // Only an explicit confirm gives true; cancelling or closing the prompt returns false
            // or null.
            bool isTrue = new ConfirmTip("是否确定退出清标系统吗?", "确认提示", "确定", 0).ShowDialog() == true;
            if (isTrue)
            {
                this.Close();
                // Exit runs after Close, so the process ends even if other windows are still open.
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// 最小化
        /// </summary>
        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            // Minimising keeps the window and its state; the login and wizard are not reset.
            this.WindowState = WindowState.Minimized;
        }
        #endregion

        #endregion
    }
}

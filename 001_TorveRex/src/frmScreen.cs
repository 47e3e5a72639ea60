/*
 * Drives the start-up splash. The constructor styles it from the theme, Load fills its labels and
 * may start a platform-info thread, and Shown runs the checks in order: disk, updates, install
 * integrity, licence lock and dates, drivers, Word-to-PDF, plug-ins, main form and CA. Shown moves
 * the progress bar at each step. Most failures exit the process, or set DialogResult to Cancel and
 * return; success ends with OK. Worker threads reach the UI through Invoke and BeginInvoke, which
 * works because ReportProgress and the final wait pump messages. WndProc records close requests in
 * ReceiveParm, which Shown checks after each update call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using DSkin.Forms;
using TalreNex;
using TalreNex.Entities;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Base;
using TorveRex.Pro.ProForm;
using TorveRex.Pro.ProForm.Platform;
using AlvorioWinLib.Common;
using DSkin;
using DSkin.Controls;
using DSkin.Core;

namespace TorveRex
{
    public partial class frmScreen : DSkinForm
	{
		/// <summary>
		/// Windows WM_CLOSE message number. WndProc only treats it specially when LParam equals
		/// UpdateExitParam.
		/// </summary>
		private const int WM_CLOSE = 16;
		/// <summary>
		/// LParam value that marks a close request from the updater. WndProc copies it into
		/// ReceiveParm, and frmScreen_Shown stops its sequence after a SoftUpdate call when it
		/// finds it there.
		/// </summary>
		private const int UpdateExitParam = 10424192;
		/// <summary>
		/// Set by GetPlatformInfo in its online branch before the cached platform data is read or
		/// saved, and read by DoSavePrefecture. It stays empty on the offline branch.
		/// </summary>
		private string prefectureJsonPath = "";
		/// <summary>
		/// Delegate types used to marshal calls from the worker threads onto the UI thread with
		/// Invoke or BeginInvoke.
		/// </summary>
		private delegate void ShowFormDel();
		private delegate void ShowMsgDel(string msg);
        /// <summary>
        /// Starts true, and only GetPlatformInfo sets it false, from its own thread, when no
        /// network is found. DoAutoLogin, PostLog and PostHardWare read it as it stands when they
        /// run.
        /// </summary>
        private bool NetConnect = true;
        /// <summary>
        /// Platform-info thread started by ThreadOperation in Load. It stays null unless the tool
        /// is both the new BQ tool and the advanced edition, and frmScreen_Shown waits on it only
        /// when it is non-null.
        /// </summary>
        private Thread tdOperation;
        /// <summary>
        /// Last special close request seen by WndProc, either UpdateExitParam or 1031. It is zero
        /// until one arrives.
        /// </summary>
        private int ReceiveParm;
        public frmScreen()
        {


            // The base splash image is loaded before InitializeComponent, and Image.FromFile
            // throws if the file is missing. The English variant is read relative to
            // Application.StartupPath rather than GetApplicationStartupPath.
            Image img = Image.FromFile(TBContext.Instance.GetApplicationStartupPath() + "\\Icon\\投标.png");
            if (ResourceCulture.GetDefaultLanguageType() == ResourceCulture.LanguageType.English)
            {
                img = Image.FromFile(Application.StartupPath + "\\Icon\\投标_en.png");
            }
            // SetThemeView sets properties on the designer controls, so InitializeComponent has to
            // run first. The image chosen so far is passed in and is replaced only when the theme
            // supplies its own.
            InitializeComponent();
            // Any X that a theme sets for lblAreaName or lblVersion is overwritten by the centring
            // in frmScreen_Load. Only their Y values and other properties survive.
            img = SetThemeView(img);

            this.Text = BasicDB.Instance.ProjectName;
            //图片替换
            this.BackgroundImage = img;
            this.BackgroundImageLayout = ImageLayout.Center;

            //不再通过wm_paint消息进行绘制，而是通过onpaint方法进行绘制
            this.SetStyle(ControlStyles.UserPaint, true);
            //不要去绘制窗体背景，但是这样本图片就会出现闪烁，所有还要2句话结合使用
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            //设置双缓存
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Runs before Shown. It sets icons and label texts and centres the area and version
        /// labels. It starts the platform-info thread last, so that thread works in parallel with
        /// the checks in frmScreen_Shown.
        /// </summary>
        private void frmScreen_Load(object sender, EventArgs e)
        {
            //桌面图标存在，且为专业版，使用桌面图标
            if (TBContext.BasicDB.AdvancedEdition && File.Exists(Application.StartupPath + "\\Icon\\Icon.ico"))
            {
                // The custom Icon.ico is used only for the advanced edition, and only when the
                // file exists. A TaskIcon configured below takes precedence because it is assigned
                // later.
                this.Icon = new Icon(Application.StartupPath + "\\Icon\\Icon.ico");
            }
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("AppIcon")))
            {
                // A non-empty AppIcon setting names a resource image, and when it cannot be
                // resolved the logo box is hidden. With no setting, the logo keeps its designer
                // state.
                Image tempImg = ResourceHelper.getImageFromResource(AppSetting.ConfigGetValue("AppIcon"));
                if (tempImg == null)
                {
                    this.picLogo.Visible = false;
                }
                else
                {
                    this.picLogo.BackgroundImageLayout = ImageLayout.Zoom;
                    this.picLogo.BackgroundImage = tempImg;
                }
            }
            if (!string.IsNullOrEmpty(AppSetting.ConfigGetValue("TaskIcon")))
            {
                Icon tempImg = ResourceHelper.getIconFromResource(AppSetting.ConfigGetValue("TaskIcon"));
                // The type test also rejects null, so an unresolvable TaskIcon leaves the current
                // icon in place.
                if (tempImg is Icon)
                {
                    this.Icon = tempImg;
                }
            }
            this.Invalidate();
            // SysSupport holds support text and a phone number separated by spaces. Line breaks
            // are removed, every space becomes ★, and the first and last pieces go to the two
            // labels. For "A B C" the support label shows A and the phone label shows C; a value
            // with no space shows the same text on both.
            this.lbltechSupport.Text = System.Configuration.ConfigurationManager.AppSettings["SysSupport"];
            this.lbltechSupport.Text = this.lbltechSupport.Text.Replace("\r\n", "").Replace(" ", "★");
            string[] infoarr = this.lbltechSupport.Text.Split('★');
            this.lbltechSupport.Text = infoarr[0];
            this.lblPhone.Text = infoarr[infoarr.Length - 1];

            this.lblPrjName.Text = BasicDB.Instance.ProjectName;
            this.Text = lblPrjName.Text;
            // The tooltip carries the full project name, since the designer lets the label cut
            // long names with an ellipsis.
            this.dSkinToolTip1.SetToolTip(lblPrjName, lblPrjName.Text);
            // T_Area_Name wins when present. Otherwise the area alias is shown with the 版 suffix.
            if (!string.IsNullOrEmpty(BasicDB.Instance.T_Area_Name))
            {
                this.lblAreaName.Text = BasicDB.Instance.T_Area_Name;
            }
            else
            {
                this.lblAreaName.Text = BasicDB.Instance.AreaAliasName + "版";
            }
            this.lblVersion.Text = "V" + BasicDB.Instance.BanBenHao;
            // The area and version labels are centred as one pair, and their widths must already
            // reflect the texts set above. For a 720-wide form, a 100-wide area label and a
            // 40-wide version label, the area label goes to X = (720 - 100 - 40) / 2 = 290 and the
            // version label to 390.
            this.lblAreaName.Location = new Point((this.Width - lblAreaName.Width - lblVersion.Width) / 2, lblAreaName.Location.Y);
            this.lblVersion.Location = new Point(lblAreaName.Location.X + lblAreaName.Width, lblVersion.Location.Y);
            // Theme 1 gives the version label extra padding and grows it by 8 by 4 after it is
            // positioned, so its left edge stays put and it extends to the right.
            if (BasicDB.Instance.ThemeType == "1")
            {
                lblVersion.TextInnerPadding = new Padding(0, 0, 0, 4);
                this.lblVersion.Size = new Size(lblVersion.Width + 8, lblVersion.Height + 4);
                lblVersion.Refresh();
            }
            ResourceCulture.SetUIChanges(this);//界面语言切换  

            // In any open mode other than Normal the splash starts minimized. The start-up
            // sequence in Shown still runs.
            if (TBContext.OpenModel != TBContext.OCType.Normal)
            {
                WindowState = FormWindowState.Minimized;
            }

            // Started at the end of Load so that platform data is fetched while Shown performs its
            // checks. Shown joins this thread before it finishes.
            ThreadOperation();
        }

        /// <summary>
        /// Context shared with every step and handed on to the main form. It must be assigned
        /// before the form loads, because Load and Shown dereference it throughout.
        /// </summary>
        public TBContext TBContext
        {
            get;
            set;
        }
        /// <summary>
        /// Licence check used at start-up; IsStart true enables the near-expiry warning. When a
        /// lock is required it tries Sense4, then Sense5. Without a recognised lock it falls back
        /// to date checks against the build's expiry, the install date, a registry value, a stamp
        /// file and network time. It then checks repository files and, when enabled, the lock's
        /// validity date. It returns false after telling the user why; true lets start-up continue.
        /// </summary>
        internal static bool CheckSoft(bool IsStart, TBContext TBContext)
        {
            bool isSense = false;
            bool needDog = false;
            bool ModNotNull;
            Dictionary<string, string> dogmodule = TBContext.GetSense5Module();
            // ModNotNull is true only when a Sense5 module dictionary exists and has neither a
            // ModuleID nor a Dqbj key. It decides below whether a failed Sense5 read is fatal, and
            // whether the missing-lock message and the validity check run.
            ModNotNull = dogmodule != null && !dogmodule.ContainsKey("ModuleID") && !dogmodule.ContainsKey("Dqbj");
            if (TBContext.IsNeedDog())
            {
                needDog = true;
                string dogNum = "";
                try
                {
                    // If the Sense4 call throws, the user is offered the driver installer.
                    // Accepting starts it and fails the check; declining continues with isSense
                    // false and tries Sense5.
                    isSense = Sense4.GetDogsInfo(ref dogNum, TBContext.GetDogNum());
                }
                catch
                {
                    if (MsgBox.ShowQuestion("软件未检测到加密锁信息，请安装深思锁驱动。"))
                    {
                        System.Diagnostics.Process.Start(Application.StartupPath + "\\深思锁驱动\\InstWiz3.exe");
                        return false;
                    }
                }
                if (!isSense)
                {
                    try
                    {
                        //检测五代锁
                        isSense = Sense5.GetDogsInfo(ref dogNum, dogmodule);
                        // With ModNotNull set, a missing Sense5 lock fails the check at once.
                        // Otherwise the code goes on to the date checks below.
                        if (ModNotNull&&!isSense)
                        {
                            return false;
                        }
                    }
                    catch (System.Exception exx)
                    {
                        // Any Sense5 exception fails the check. Only the missing-algorithm message
                        // gets a specific dialog; all others are just logged.
                        Golobal.Log.Info("五代锁读取失败：" + exx.ToString());
                        if (exx.Message.Contains("未检测到加密锁中相关算码信息"))
                        {
                            MsgBox.ShowInformation("软件未检测到加密锁中相关算码信息,请插入正确的加密锁！");
                        }
                        return false;
                    }
                }
                // With no lock found, the context is marked as not a valid version. DogNum takes
                // whatever the reads left in dogNum, possibly empty.
                if (!isSense)  //检测非二代锁
                {
                    TBContext.IsValidVersion = false;
                }
                TBContext.DogNum = dogNum;
            }

            //安装是否超过有效期
            if (!isSense)
            {
                // Without a lock, the expiry date from GetTime applies; once it has passed, the
                // tips text is shown and start-up stops. DateTime.Parse throws if that text is not
                // a date.
                if (DateTime.Now > DateTime.Parse(TBContext.GetTime()))
                {
                    MsgBox.ShowInformation(TBContext.GetTips());
                    return false;
                }
                //检测计算机系统时间是否小于安装日期
                if (DateTime.Now < new FileInfo(Application.ExecutablePath).CreationTime)
                {
                    // A system clock earlier than the executable's creation time is treated as
                    // rolled back.
                    new MsgTipsForStart(MsgTipsForStart.MsgType.CheckTime).ShowDialog();
                    return false;
                }
                //检测注册表
                RegistryKey rkLocal = Registry.ClassesRoot.OpenSubKey("CLSID", true).OpenSubKey("{BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD}", true);
                // The default value of this CLSID subkey is read as a date. If it does not parse,
                // TryParse leaves DateTime.MinValue and the check passes.
                if (rkLocal != null)
                {
                    DateTime regtime;
                    object objValue = rkLocal.GetValue("");
                    if (objValue != null)
                    {
                        DateTime.TryParse(objValue.ToString(), out regtime);
                        if (DateTime.Now < regtime)
                        {
                            new MsgTipsForStart(MsgTipsForStart.MsgType.CheckTime).ShowDialog();
                            return false;
                        }
                    }
                }

                //检测本地文件系统时间
                string filename = ComFunction.GetWinDir() + "\\" + "BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD.dll".Replace("-", "");
                // The stamp file sits in the Windows folder, named after the same GUID with its
                // hyphens removed. Its text is decoded as a date. A decoding exception deletes the
                // file and writes a fresh stamp with the current time.
                if (File.Exists(filename))
                {
                    string filetime = File.ReadAllText(filename);
                    if (!string.IsNullOrEmpty(filetime))
                    {
                        try
                        {
                            filetime = CryptData.DecodeJson(filetime, "BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD");
                            // This DateTime.Now default does not survive a failed parse, because
                            // TryParse always overwrites its out value with MinValue, which then
                            // passes the check.
                            DateTime lfiletime = DateTime.Now;
                            DateTime.TryParse(filetime, out lfiletime);
                            if (DateTime.Now < lfiletime)
                            {
                                new MsgTipsForStart(MsgTipsForStart.MsgType.CheckTime).ShowDialog();
                                return false;
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Golobal.Log.Error("安装时间读取异常", ex);
                            File.Delete(filename);
                            // The rewritten stamp uses the invariant yyyy-MM-dd HH:mm:ss format
                            // and the same key string as the decoding above, so later runs can
                            // read it back.
                            filetime = CryptData.EncodeJson(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo), "BB6188B8-1C4E-4AF8-A9BA-518D4E4B10AD");
                            File.WriteAllText(filename, filetime);
                        }
                    }
                }
                //检测网络服务器时间
                if (ComFunction.IsNetConnect())
                {
                    // The local clock may lag network time by up to five days. With network time
                    // on the 10th, a local date of the 4th fails (it is before the 5th) and the
                    // 6th passes. On failure the system date is set to network time before
                    // start-up stops.
                    DateTime nettime = ComFunction.DataStandardTime(5);
                    if (DateTime.Now < nettime.AddDays(-5))
                    {
                        new MsgTipsForStart(MsgTipsForStart.MsgType.CheckTime).ShowDialog();
                        ComFunction.SetSysDate(nettime);

                        return false;
                    }
                }
                //提示快过期
                TimeSpan ts = DateTime.Parse(TBContext.GetTime()) - DateTime.Now;
                if (ts.Days < 5 & IsStart)
                {
                    MsgBox.ShowInformation("你的软件版本过低，请尽快更新至最新版本。");
                }
                // A lock was required but not found while ModNotNull is false. The user is told,
                // but start-up continues.
                if (needDog && !ModNotNull)
                {
                    MsgBox.ShowInformation("软件未检测到加密锁,请插入正确的加密锁！");
                }
            }
            //检查仓库文档、源代码文档是否存在
            string strError = ComFunction.GetRepositoryFile();
            if (!string.IsNullOrEmpty(strError))
            {
                MsgBox.ShowInformation(strError);

            }
            //到期提示
            if (TBContext.IsNeedCheckYXQ() && !ModNotNull)
            {
                // Validity-date check, skipped when ModNotNull is set. Sense5 is asked first, and
                // an empty answer ends the check with success. Sense4 is asked only if Sense5
                // throws; an empty Sense4 answer fails with the module's AlertInfo text when
                // present, or a fixed message otherwise.
                string yxq;

                //只读取驱动锁的有效期
                Dictionary<string, string> yxqModule = TBContext.GetSense5Module();
                try
                {
                    yxq = new Sense5().GetProductYXQ(yxqModule);
                    if (string.IsNullOrEmpty(yxq))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Info(ex.ToString());
                    //如果获取失败，再判断四代锁
                    yxq = new Sense4().GetProductYXQ(TBContext.GetDogNum(), false);
                    if (string.IsNullOrEmpty(yxq))
                    {
                        if (yxqModule!=null&&yxqModule.ContainsKey("AlertInfo"))
                        {
                            MsgBox.ShowError(yxqModule["AlertInfo"]);
                        }
                        else
                        {
                            MsgBox.ShowError("该锁不是发行的锁，无法使用，请通过正规渠道购买！");
                        }
                        return false;
                    }
                }
                DateTime yxqri;
                // A date that does not parse becomes MinValue and is reported as expired. With
                // fewer than 30 days left, the count is truncated to whole days: 12.7 days left
                // shows 12.
                DateTime.TryParse(yxq, out yxqri);
                if (yxqri < DateTime.Now)
                {
                    MsgBox.ShowError("软件有效期已过，请立即进行续费！");
                    return false;
                }
                if (yxqri < DateTime.Now.AddDays(30))
                {
                    var time = (int)(yxqri - DateTime.Now).TotalDays;
                    MsgBox.ShowWarning("软件还剩" + time.ToString() + "天过期，请尽快进行续费！");
                }
            }
            return true;
        }


		/// <summary>
		/// Runs the start-up sequence on the UI thread. Each ReportProgress call pumps messages, so
		/// updater close requests and Invoke or BeginInvoke calls from the worker threads are
		/// processed between steps. A step that must stop start-up either ends the process or sets
		/// DialogResult to Cancel and returns.
		/// </summary>
		private void frmScreen_Shown(object sender, EventArgs e)
		{
            // Passing true skips the agreement here for the new BQ tool. For that tool,
            // GetPlatformInfo shows it later from its own thread.
            ShowAgreementPage(true); 
            // Hardware info is posted on a background thread that is never waited for.
            ThreadPostHardWare();
            ReportProgress(5, "检查磁盘空间……");

            CheckDiskSize();
            ReportProgress(10, "检查更新……");
            // SoftUpdate gets this form. A close request from the updater arrives through WndProc
            // as ReceiveParm, and the sequence then simply returns.
            TorveRex.Bizlogic.UpdateThread updateThread = new TorveRex.Bizlogic.UpdateThread();
            updateThread.SoftUpdate("automation", TBContext.Area, this);
            //直接发送EXIT消息关闭自身
            if (ReceiveParm == UpdateExitParam)
            {
                return;
            }
            //检查完整性
            ReportProgress(20, "检查安装完整性……");
            // The install counts as broken when the configured BasicDBVersion and the database's
            // own version are missing or differ. A pending installer named from UPconfig.xml's
            // AppName plus BanBenHao is then run if present; for example, AppName X and version
            // 1.2 give Update_TempFile\X1.2.exe. In both cases the process exits.
            string FinishVersion = ConfigurationManager.AppSettings["BasicDBVersion"];
            string ToolDbVersion = BasicDB.Instance.BasicDBVersion;
            if (string.IsNullOrEmpty(FinishVersion) || string.IsNullOrEmpty(ToolDbVersion) || !FinishVersion.Equals(ToolDbVersion))
            {
                //校验窗口
                //调用更新方法
                string pathSourceFile = Application.StartupPath + "\\SoftUpdate\\";
                string tempFile = pathSourceFile + "Update_TempFile";
                XmlDocument Xml = new XmlDocument();    //创建Xml文档实例
                Xml.Load(pathSourceFile + "UPconfig.xml"); //加载路径文件
                string FileName = Xml.SelectSingleNode("/UpdateConfig/AppName").InnerText; //读取程序名称TagName的值
                tempFile = tempFile + "\\" + FileName + BasicDB.Instance.BanBenHao + ".exe";
                if (System.IO.File.Exists(tempFile))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("投标文件制作软件安装存在问题，将关闭软件重新安装!\r\n安装前，请先关闭杀毒软件！");
                    ComFunction.CallAppExRun(tempFile, "", true);
                    Environment.Exit(0);
                    return;
                }
                else
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("投标文件制作软件安装存在问题，请重新安装软件包!\r\n安装前，请先关闭杀毒软件！");
                    Environment.Exit(0);
                    return;
                }
            }
            else
            {
                // With matching versions a repair pass runs. Its errors are logged and ignored,
                // but a close request from the updater still ends the sequence.
                try
                {
                    updateThread = new TorveRex.Bizlogic.UpdateThread();
                    updateThread.SoftUpdate("autorepair",TBContext.Area, this);
                    //直接发送EXIT消息关闭自身
                    if (ReceiveParm == UpdateExitParam)
                    {
                        return;
                    }
                }
                catch (System.Exception exx)
                {
                    Golobal.Log.Error("检查安装完整性出错："+exx.ToString());
                    //ignore
                }
            }
            ReportProgress(25, "检查字体……");
            ComFunction.InstallFont("FZXKJW.TTF", "方正行楷简体");
            ComFunction.InstallFont("时尚中黑简体.ttf", "时尚中黑简体");
            
            // This step only starts CheckRegFileService's thread, which registers file types and
            // icons in the background without being awaited.
            ReportProgress(28, "检查图标……");

            //检查注册文件服务是否启用
            CheckRegFileService();

            ReportProgress(30, "检查加密锁……");
            // A failed licence check cancels start-up; CheckSoft has already told the user why.
            if (!CheckSoft(true, TBContext))
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            ReportProgress(40, "检查驱动包……");

            // Driver checks apply only when T_Driver_Check is empty. The driver's ini in the
            // Windows folder supplies OcxVersion, and the required version is T_Driver_Version;
            // both are lower-cased and have every v removed.
            string driver = ComFunction.GetWinDir() + "\\" + TBContext.BasicDB.T_Driver_Name;
            string setup = Application.StartupPath + "\\CAControl.exe";
            if (string.IsNullOrEmpty(TBContext.BasicDB.T_Driver_Check))
            {
                if (System.IO.File.Exists(driver))
                {
                    string driverversion = new Ini(driver).GetValue("ServerSetting", "OcxVersion", "").ToString().ToLower();
                    driverversion = driverversion.Replace("v", "");
                    string proOcxVersion = TBContext.BasicDB.T_Driver_Version;
                    proOcxVersion = proOcxVersion.ToLower().Replace("v", "");
                    // new Version needs at least major.minor, so an empty string is read as 0.0
                    // and a single number gets ".0" appended. "V3.2.1" becomes "3.2.1". Parts compare
                    // numerically, so 3.2.1 is lower than 3.10.
                    Version driverver = new Version(driverversion.Contains(".") ? driverversion : (string.IsNullOrEmpty(driverversion) ? "0" : driverversion) + ".0");
                    Version proOcxver = new Version(proOcxVersion);
                    // An outdated driver is replaced by launching CAControl.exe and exiting the
                    // process without waiting. If that installer is absent, the splash hides and
                    // the InstallNewQD dialog takes over before start-up is cancelled.
                    if (driverver < proOcxver)
                    {
                        if (FileOpi.Exists(setup))
                        {
                            //安装最新驱动【CS系统】
                            AlvorioWinLib.Common.MsgBox.ShowWarning("即将为您安装最新驱动，请在安装完成后重新打开制作软件！");
                            (new Process { StartInfo = { FileName = setup } }).Start();
                            Environment.Exit(0);
                        }
                        else
                        {
                            Hide();
                            new InstallNewQD().ShowDialog();
                            DialogResult = DialogResult.Cancel;
                            return;
                        }
                    }
                }
                else
                {
                    // No driver ini at all gives the same choice as above, with InstallQD in place
                    // of InstallNewQD and an extra warning first.
                    if (FileOpi.Exists(setup))
                    {
                        //安装最新驱动【CS系统】
                        AlvorioWinLib.Common.MsgBox.ShowWarning("即将为您安装驱动，请在安装完成后重新打开制作软件！");
                        (new Process { StartInfo = { FileName = setup } }).Start();
                        Environment.Exit(0);
                    }
                    else
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("您的电脑没有安装驱动，请下载安装！");
                        Hide();
                        new InstallQD().ShowDialog();
                        DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            }
            TalreNex.Entities.ThemeEntity.ThemeType = TBContext.BasicDB.ThemeType;
            ReportProgress(50, "检查Word转换PDF功能，请稍候……");
            try
            {
                // CanWord2PDF is reset to false on the UI thread before the probe thread starts,
                // so it reads false until DoCheckWord2PDF finishes. The probe is not awaited here.
                ComFunction.CanWord2PDF = false;
                CheckWord2PDFService();
            }
            catch (Exception)
            {
            }
            ReportProgress(55, "检查驱动CLT功能，请稍候……");
            try
            {
                // The CLT program is restarted only for areas the proxy supports. Any exception is
                // swallowed, so this step never stops start-up.
                TorveRex.Bizlogic.Common.ZtbDetectionProxy dProxy = new ZtbDetectionProxy();
                if (dProxy.IsSupportDetection(BasicDB.Instance.AreaAliasName))
                {
                    dProxy.ReStartCLTExe();
                }
            }
            catch (Exception)
            {
            }
            //加载表单实例信息

            //字符，树结点类型名称，用于查找替换
            ReportProgress(60, "加载插件中……");
            LoadPlugIns();

            ReportProgress(70, "准备签章组件……");
            TBContext.GenControlHtml();
            ReportProgress(80, "准备主窗体……");
            SetMainFormInstance();

            ReportProgress(90, "检查CA相关组件……");
            // CA initialisation also runs only when T_Driver_Check is empty. A NorvoBexException
            // goes to DoDetection, and the sequence returns without setting DialogResult or
            // closing. Other exception types are not caught here.
            if (string.IsNullOrEmpty(TBContext.BasicDB.T_Driver_Check))
            {
                try
                {
                    ZtbCaExternalProxy cp = new ZtbCaExternalProxy();
                    cp.CAInit(TBContext.BasicDB.Bid_CAType);
                }
                catch (TorveRex.Bizlogic.Common.NorvoBexException ex)
                {
                    ComFunction.DoDetection(ex.Message, true);
                    return;
                }
            }
            // Waits for the platform-info thread in 50 ms slices with DoEvents in between, because
            // that thread uses Invoke to show messages on the UI thread. A plain Join would block
            // the UI thread, and those Invoke calls could not complete.
            if (tdOperation!=null)
            {
                ReportProgress(95, "平台信息获取中……");
                while (!tdOperation.Join(50))
                {
                    Application.DoEvents();
                }
            }
            ReportProgress(100, "加载完成");

            // Reached only when every step has passed; the caller sees DialogResult OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The plug-in scan of the start-up (after the licence and driver checks): each Alvorio*.dll of the
        /// program folder and the area folder, its [TBUI] types into TBContext.FormTypelst.
        /// </summary>
        private void LoadPlugIns()
        {
            // Cleared first, so the registry holds only what this scan finds.
            TBContext.FormTypelst.Clear();
            ArrayList arr = new ArrayList();

            //防止复制软件文件夹时不能复制上传文件组件的dll文件导致加载不到
            arr.AddRange(Directory.GetFiles(Application.StartupPath, "*.dll", SearchOption.TopDirectoryOnly));
            // Startup-folder files are added before area-folder files. On a duplicate DisplayType,
            // a later type replaces the earlier one only if its attribute sets ReplaceBZB;
            // otherwise the first registration stays.
            arr.AddRange(Directory.GetFiles(Application.StartupPath + "\\" + TBContext.Area, "*.dll", SearchOption.TopDirectoryOnly));
            int i = 0;
            foreach (string item in arr)
            {
                // Progress rises from 60 by i / 10, with i stepping by 100 / count, rounded. With
                // 20 files the step is 5, giving 60 to 69. From 200 files on, the step rounds to 0
                // and the bar stays at 60. An empty list never reaches the division.
                ReportProgress(60 + i / 10, "加载插件中……");
                i += Convert.ToInt32(100.0 / arr.Count);
                // Only files whose name starts with "Alvorio" are loaded, and
                // AlvorioXSDCheck.dll is always skipped. A DLL that throws on load or on GetTypes
                // is logged and skipped, and the loop continues. (The name is taken with
                // Path.GetFileName: cutting at the last backslash missed it where paths use '/'.)
                if (!item.Contains("AlvorioXSDCheck.dll") && Path.GetFileName(item).StartsWith("Alvorio"))
                {


                    try
                    {
                        foreach (Type tp in Assembly.LoadFrom(item).GetTypes())
                        {
                            //XSDCheckBLL类型和主要表单加载到资源文件
                            if (ComFunction.IsBaseOfType(tp, typeof(BaseForm)) || ComFunction.IsBaseOfType(tp, typeof(IRunner)))
                            {
                                // Only types matched by IsBaseOfType against BaseForm or IRunner
                                // and carrying at least one TBUI attribute are registered, one
                                // entry per attribute's DisplayType.
                                object[] objAttr = tp.GetCustomAttributes(typeof(TBUIAttribute), true);
                                if (objAttr == null || objAttr.Length == 0)
                                {
                                    continue;
                                }
                                foreach (TBUIAttribute type1name in objAttr)
                                {
                                    string key = type1name.DisplayType;
                                    if (!TBContext.FormTypelst.ContainsKey(key))
                                    {
                                        TBContext.FormTypelst.Add(key, tp);
                                    }
                                    else if (type1name.ReplaceBZB)
                                    {
                                        TBContext.FormTypelst[key] = tp;
                                    }
                                }
                            }
                            // LoadThemeType runs only for files that passed the name filter above
                            // and whose name also contains "TorveRex.Resource".
                            if (Path.GetFileName(item).Contains("TorveRex.Resource"))
                            {
                                LoadThemeType(tp);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Golobal.Log.Error("加载dll出错", ex);
                        
                    }
                }
            }
        }

        /// <summary>
        /// Puts the main form in Program.MainForm for the caller. The standard edition gets
        /// frmHome. The advanced edition gets frmHomeTab or frmHomePro depending on IsNewBQTool,
        /// after an automatic login when NeedAutoLogin is set.
        /// </summary>
        private void SetMainFormInstance()
        {
            //是否为专业版
            if (TBContext.BasicDB.AdvancedEdition)
            {
                if (BasicDB.Instance.NeedAutoLogin)
                {
                    DoAutoLogin();
                }
                //是否为新版的检查工具
                if (TBContext.IsNewBQTool)
                {
                    Program.MainForm = new frmHomeTab(TBContext);
                }
                else
                {
                    Program.MainForm = new frmHomePro(TBContext);
                }
            }
            else
            {
                Program.MainForm = new frmHome(TBContext);
            }
        }

        /// <summary>
        /// Marks the saved user as logged in only when every check passes; any failed check simply
        /// returns. It needs the network, a saved Login2 UserInfo entry in uiset.ini, user details
        /// from GetUserDetail and a matching stored password hash. With NeedCheckLogin, a login
        /// state of 2 also blocks it. Exceptions inside the try are logged.
        /// </summary>
        protected void DoAutoLogin()
        {
            //开启自动登录就要走自动登录接口，给App提示
            if (!NetConnect)
            {
                return;
            }
            string value = "";
            string path = AppDomain.CurrentDomain.BaseDirectory + "uiset.ini";
            value = TorveRex.Bizlogic.Helper.RWIniHelper.ReadValue("Login2", "UserInfo", path);
            if (value=="")
            {
                return;
            }
            // The saved JSON is expected to hold userguid, phone and passwordsha keys.
            Dictionary<string, string> dicUserInfo = JSONHelper.DeserializeObject<Dictionary<string, string>>(value);
            string userguid = dicUserInfo["userguid"];
            string phone = dicUserInfo["phone"];
            string passwordsha = dicUserInfo["passwordsha"];
            try
            {
                string tipmsg = "";
                if (!ProLoginHelper.GetUserDetail(userguid, phone, "", ref tipmsg))
                {
                    return;
                }
                // Compares the locally saved hash with the password on AdvanceTBGlobalInfo.gUser
                // after GetUserDetail; a mismatch stops the automatic login.
                if (AdvanceTBGlobalInfo.gUser.Password != passwordsha)
                {
                    return;
                }
                if (BasicDB.Instance.NeedCheckLogin)
                {
                    string state = "";
                    string lastLogutTime = "";
                    ProLoginHelper.CheckLoginStatus(userguid, ref state, ref lastLogutTime);
                    if (state == "2")
                    {
                        return;
                    }
                }
                TBTool_User user = AdvanceTBGlobalInfo.gUser;
                user.CAOrUserLog = "1";//免登录账号免打卡
                user.LoginType = "auto";
                AdvanceTBGlobalInfo.gUser.IsLogin = true;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("frmScreen-DoAutoLogin:" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// 检测Word转pdf服务是否可用
        /// </summary>
        private void CheckWord2PDFService()
        {
            // Runs the probe on its own STA thread, which is not awaited. The result arrives
            // through ComFunction.CanWord2PDF.
            Thread th = new Thread(DoCheckWord2PDF);
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }
        /// <summary>
        /// Counts probe attempts across calls. The repair installer runs only when the first
        /// attempt fails, so at most one retry happens.
        /// </summary>
        int ckeckNum = 0;
        /// <summary>
        /// 检测Word转pdf服务
        /// </summary>
        private void DoCheckWord2PDF()
        {
           
            // Each probe uses fresh GUID file names in the FileTmp folder, so repeated probes
            // never share files. Both files are deleted in finally, even when the probe fails.
            string uid = Guid.NewGuid().ToString();
            string dir = Application.StartupPath + "\\BranoViaFileTool\\FileTmp\\";
            string sourceFile = dir + uid + ".doc";
            string targetFile = dir + uid + ".pdf";
            try
            {
               DirectoryOpi.Exists(dir, true);
                
                ckeckNum++;
                File.WriteAllBytes(sourceFile, TorveRex.Bizlogic.Properties.Resources.EmptyDoc);
                ZtbFileExternalProxy pro = new ZtbFileExternalProxy();
                // Any non-empty string from the conversion is treated as an error message; an
                // empty one means the service works.
                string s = pro.ConvertFile2PDF(sourceFile, targetFile, false, false, false, false, "W001", 3000, true);

                if (!string.IsNullOrEmpty(s))
                {
                    ComFunction.CanWord2PDF = false;
                    Golobal.Log.Error("Word转PDF服务存在异常：" + s);
                }
                else
                {
                    ComFunction.CanWord2PDF = true;
                }

            }
            catch (Exception ex)
            {
                Golobal.Log.Error("Word转PDF服务报错：" + ex.ToString());

            }
            finally
            {
                Golobal.Log.Info("Word转PDF服务第" + ckeckNum.ToString() + "次检测,检测结果为：" + ComFunction.CanWord2PDF.ToString());
                try
                {
                    FileOpi.Delete(sourceFile);
                    FileOpi.Delete(targetFile);
                }
                catch (Exception)
                {

                }
               
            }
            // On the first failure, SaveAsPDF.exe is run quietly and awaited, then the probe runs
            // again. By then ckeckNum is 2, so the retry does not repeat the repair.
            if (ComFunction.CanWord2PDF == false && ckeckNum == 1)
            {
                try
                {
                    Process pro = new Process();
                    string patch = Application.StartupPath + "\\Driver\\SaveAsPDF.exe";
                    pro.StartInfo.FileName = patch; //填写要执行的exe的路径
                    pro.StartInfo.Arguments = " /quiet";
                    pro.Start();
                    pro.WaitForExit();
                    pro.Close();
                    pro.Dispose();
                    DoCheckWord2PDF();//再次检测
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("Word转PDF修复后再次检测：" + ex.ToString());
                }

            }

            //强制要求word转pdf服务可用的项目，不可用时给出提示
            if (TBContext.BasicDB.IsMustOffice && !ComFunction.CanWord2PDF)
            {
                // Projects that require Office show OfficeError when conversion is unavailable.
                // The dialog runs on this probe thread, not on the UI thread.
                OfficeError form = new OfficeError();
                form.ShowDialog();
            }

        }
        /// <summary>
        /// 检测注册文件服务是否可用
        /// </summary>
        private void CheckRegFileService()
        {
            // Same pattern as the Word check: an STA thread that is started and not awaited.
            Thread th = new Thread(DoCheckRegFile);
            th.SetApartmentState(ApartmentState.STA);
            th.Start();
        }
        /// <summary>
        /// 检测注册文件服务
        /// </summary>
        private void DoCheckRegFile()
        {
            try
            {
                // Each icon is looked for two folders above the startup folder first, then in the
                // startup folder's own Icon folder.
                string zb = Application.StartupPath + "\\..\\..\\Icon\\ZB.ico";
                if (!File.Exists(zb))
                {
                    zb = Application.StartupPath + "\\Icon\\ZB.ico";
                }
                string dy = Application.StartupPath + "\\..\\..\\Icon\\DY.ico";
                if (!File.Exists(dy))
                {
                    dy = Application.StartupPath + "\\Icon\\DY.ico";
                }
                string bid = Application.StartupPath + "\\..\\..\\Icon\\BD.ico";
                if (!File.Exists(bid))
                {
                    bid = Application.StartupPath + "\\Icon\\BD.ico";
                }
                string app = Application.StartupPath + "\\..\\..\\Icon\\App.ico";
                if (!File.Exists(app))
                {
                    app = Application.StartupPath + "\\Icon\\App.ico";
                }
                string tb2 = Application.StartupPath + "\\..\\..\\Icon\\TB2.ico";
                if (!File.Exists(tb2))
                {
                    tb2 = Application.StartupPath + "\\Icon\\TB2.ico";
                }
                string tb = Application.StartupPath + "\\..\\..\\Icon\\TB.ico";
                if (!File.Exists(tb))
                {
                    tb = Application.StartupPath + "\\Icon\\TB.ico";
                }
                // Maps a software name to a file suffix for InstallFile. The area's own FileFilter
                // goes in first under the area alias. Then each suffix maps to the names of all
                // rows sharing it, joined by /: rows (.x, A) and (.x, B) give "A/B" mapped to .x.
                // The first entry for a name wins, so a suffix's second row adds nothing.
                Dictionary<string, string> filedic = new Dictionary<string, string>();
                if (!string.IsNullOrEmpty(BasicDB.Instance.FileFilter))
                {
                    filedic.Add(BasicDB.Instance.AreaAliasName, BasicDB.Instance.FileFilter);
                }
                DataView dv = BasicDB.Instance.GetFileSuffixs();
                foreach (DataRowView item in dv)
                {
                    string FileSuffix = item["FileSuffix"].ToString();
                    if (!string.IsNullOrEmpty(FileSuffix))
                    {
                        string SoftWareName = item["SoftWareName"].ToString();
                        // Single quotes are doubled so that the suffix forms a valid RowFilter
                        // string literal. The filter is cleared again after the names are
                        // collected.
                        dv.RowFilter = "FileSuffix ='" + FileSuffix.Replace("'", "''") + "'";
                        List<string> softNameList = new List<string>();
                        foreach (DataRowView item1 in dv)
                        {
                            if (!string.IsNullOrEmpty(item1["SoftWareName"].ToString()) && !softNameList.Contains(item1["SoftWareName"].ToString()))
                            {
                                softNameList.Add(item1["SoftWareName"].ToString());
                            }
                        }
                        if (softNameList.Count > 1)
                        {
                            SoftWareName = "";
                            foreach (string item1 in softNameList)
                            {
                                SoftWareName += item1 + "/";
                            }
                            SoftWareName = SoftWareName.TrimEnd('/');
                        }
                        dv.RowFilter = "";
                        if (!filedic.ContainsKey(SoftWareName))
                        {
                            filedic.Add(SoftWareName, FileSuffix);
                        }
                    }
                }

                ZtbSaveProxy zp = new ZtbSaveProxy();
                zp.InstallFile(filedic, zb, dy, bid, tb2, tb, app);

                // IE emulation is set only when the web view helper is installed. Any exception in
                // this method is logged at Info level and otherwise ignored.
                if (File.Exists(Application.StartupPath + "\\EpWebViewTool\\EpWebViewTool.exe"))
                {
                    ComFunction.SetIEEmulation("EpWebViewTool.exe");
                }

            }
            catch (Exception ex)
            {
                Golobal.Log.Info(ex.Message);
            }


        }
        /// <summary>
        /// 显示协议书界面
        /// </summary>
        private void ShowAgreementPage(bool excludeBq=false)
        {
            // Mode 0 never shows the agreement. Mode 2 shows it until ini.ini has any entry in its
            // StartAgreement section, creating the file with an empty section header first. Every
            // other value shows it each time. excludeBq lets Shown defer the new BQ tool's
            // agreement to GetPlatformInfo.
            if (TBContext.IsNewBQTool == true && excludeBq == true)
            {
                return;
            }

            string filepath = Application.StartupPath + @"\ini.ini";
            if (BasicDB.Instance.ShowAgreement == "0")
            {
                return;
            }
            else if (BasicDB.Instance.ShowAgreement == "2")
            {
                if (!File.Exists(filepath))
                {
                    File.WriteAllText(filepath, "[StartAgreement]");
                }
                Ini iniftp = new Ini(filepath);
                var readlist = iniftp.GetEntryNames("StartAgreement");
                if (readlist != null && readlist.Length > 0)
                {
                    return;
                }
            }
            OpenAgreementPageForm();
        }
        /// <summary>
        /// 检查磁盘
        /// </summary>
        private void CheckDiskSize()
        {
            string SystemPath = Application.StartupPath;
            long FreeSize = ComFunction.GetDiskFreeSize(SystemPath);
            // MinDiskSize defaults to 1 and is compared directly with GetDiskFreeSize's result, so
            // it is in that method's unit; the message calls it G. A non-numeric setting makes
            // Convert.ToInt32 throw. After the clean-up dialog, the space is measured again, and
            // the process exits if it is still short.
            long checkfreesize = string.IsNullOrEmpty(AppSetting.ConfigGetValue("MinDiskSize")) ? 1 : Convert.ToInt32(AppSetting.ConfigGetValue("MinDiskSize"));
            if (FreeSize < checkfreesize)
            {
                DiskClearForm form = new DiskClearForm();
                form.ShowDialog();
                if (ComFunction.GetDiskFreeSize(SystemPath) < checkfreesize)
                {
                    MsgBox.ShowInformation("系统检测到您的" + Path.GetPathRoot(SystemPath) + "盘剩余空间不足" + checkfreesize.ToString() + "G,请先清理磁盘后再启动程序!");
                    Environment.Exit(0);
                }
            }
        }
        /// <summary>
        /// 做日志、获取平台信息操作
        /// </summary>
        private void ThreadOperation()
        {
            // Only the new BQ tool in the advanced edition fetches platform data; for every other
            // case, tdOperation stays null. The thread is a background STA thread, so it does not
            // keep the process alive.
            if (!TBContext.IsNewBQTool || !TBContext.BasicDB.AdvancedEdition)
            {
                return;
            }
            this.tdOperation = new Thread(new ThreadStart(this.PostInfo));
            tdOperation.SetApartmentState(ApartmentState.STA);
            tdOperation.IsBackground = true;
            tdOperation.Start();
        }
        /// <summary>
        /// 提交硬件信息
        /// </summary>
        private void ThreadPostHardWare()
        {
            // The thread is not kept in a field and is never joined. As a background thread, it
            // ends with the process.
            Thread ctdOperation = new Thread(new ThreadStart(this.PostHardWare));
            ctdOperation.SetApartmentState(ApartmentState.STA);
            ctdOperation.IsBackground = true;
            ctdOperation.Start();
        }
        /// <summary>
        /// 获取平台信息
        /// </summary>
        private void PostInfo()
        {
            // Platform info comes first because it may set NetConnect, which PostLog then checks.
            GetPlatformInfo();
            PostLog();
        }
        /// <summary>
        /// 获取平台信息
        /// </summary>
        private void GetPlatformInfo()
        {
            // Fills TBContext.PrefectureInfo and PrefecturePlatformInfo. Offline, both get empty
            // objects and the tool continues with a warning. Online, the server's answer is used
            // and cached, or the cache is used when the server returns nothing. Any exception ends
            // the process after a message.
            if (!TBContext.IsNewBQTool)
            {
                return;
            }
            try
            {
                Dictionary<string, object> tableConfig = new Dictionary<string, object>();
                Service_Platform pfm = new Service_Platform(tableConfig);
                if (!ComFunction.IsNetConnect())
                {
                    NetConnect = false;
                    string path = Application.StartupPath + "\\ini.ini";
                    // Offline, a countdown warning is shown when ini.ini exists and its text is
                    // anything other than exactly "[StartAgreement]". Otherwise the agreement page
                    // is offered instead.
                    if (File.Exists(path) && File.ReadAllText(path)!= "[StartAgreement]")
                    {
                        BeginInvoke(new ShowMsgDel(this.ShowCountDownMsg), "经检测，您当前网络存在问题，不影响投标文件制作，但无法使用VIP相关功能，如需使用VIP功能请确认网络并关闭工具后重新打开！");
                    }else
                    {
                        ShowAgreementPage();
                    }
                    TBContext.PrefectureInfo = new PrefectureInfo();
                    TBContext.PrefecturePlatformInfo = new PrefecturePlatform();
                }
                else
                {
                    //专区信息
                    PrefectureInfo pi = pfm.getprefectureinfo(BasicDB.Instance.ZhQ_Guid);
                    // The cache file lives in the startup folder and is shared by the read below
                    // and DoSavePrefecture.
                    prefectureJsonPath = Application.StartupPath + "\\PrefectureData.log";
                    string prejson = "";

                    if (pi == null)
                    {
                        // Before falling back to the cache, the local clock must be within 120
                        // seconds of SystemHelper's NowTime, or the process exits. Invoke makes
                        // this thread wait until the message is closed.
                        if (Math.Abs((new SystemHelper().NowTime() - DateTime.Now).TotalSeconds) >= 120)
                        {
                            Invoke(new ShowMsgDel(this.ShowMsg), "运行环境存在问题，请先设置您的电脑系统时间！");
                            Environment.Exit(0);
                            return;

                        }

                        try
                        {
                            // The cache is the 3DES-encrypted JSON written by DoSavePrefecture. A
                            // missing file is turned into an exception, so the catch below reports
                            // a broken install and exits.
                            if (File.Exists(prefectureJsonPath))
                            {
                                BeginInvoke(new ShowMsgDel(this.ShowCountDownMsg), "经检测，您当前网络存在问题，即将进入脱机模式！");
                                prejson = File.ReadAllText(prefectureJsonPath);
                                pi = JSONHelper.DeserializeObject<PrefectureInfo>(new AlvorioWinLib.Common.Trip3DES().DecryptString(prejson, "PrefectureJson"));
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        catch
                        {
                            Invoke(new ShowMsgDel(this.ShowMsg), "投标文件制作软件安装存在问题，请重新安装软件包!\r\n安装前，请先关闭杀毒软件！");
                            Environment.Exit(0); 
                            return;
                        }
                    }
                    else
                    {
                        //保存到本地
                        Thread thjk = new Thread(new ThreadStart(this.DoSavePrefecture));
                        // A fresh server answer is saved on a separate STA thread that is not
                        // awaited.
                        thjk.SetApartmentState(ApartmentState.STA);
                        thjk.Start();
                    }


                    TBContext.PrefectureInfo = pi;
                    if (pi == null)
                    {
                        // A null result here, such as a cache that deserializes to null, reaches
                        // the outer catch and exits.
                        throw new Exception();
                    }
                    //获取表名列表
                    TBContext.bqbkList = pfm.GetBqbkinformationList();
                    ShowAgreementPage();

                    //当前平台信息
                    PrefecturePlatform pl = new ProPlatformHistory().GetNowPlatformInfo(pi);
                    // With no current platform, the chooser opens modally on the UI thread through
                    // BeginInvoke, and this thread continues without waiting.
                    if (pl == null)
                    {
                        BeginInvoke(new ShowFormDel(this.ShowPlatformChoosePage));
                    }
                    else
                    {
                        TBContext.PrefecturePlatformInfo = pl;
                    }

                }
            }
            catch (Exception)
            {
                Invoke(new ShowMsgDel(this.ShowMsg), "未获取到专区平台信息！");
                Environment.Exit(0);
                return;
            
            }
           
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        private void PostLog()
        {
            if (!TBContext.IsNewBQTool)
            {
                return;
            }
            // PostLog runs right after GetPlatformInfo on the same thread, so NetConnect has
            // already been settled here.
            if (!NetConnect)
            {
                return;
            }
           // 记录日志
            AccessLogHelper logHelper = new AccessLogHelper();

            logHelper.DoPostLog();
            logHelper.AddToolLog("starttime", DateTime.Now.ToString());
        }
        /// <summary>
        /// 提交硬件信息
        /// </summary>
        private void PostHardWare()
        {
            try
            {
                if (!BasicDB.Instance.PostHardInfo)
                {
                    return;
                }
                if (!NetConnect)
                {
                    return;
                }
                // Hardware info is sent only when the MAC address differs from the one stored
                // under HardwareInfo/Mac in ini.ini. That value is written only after a successful
                // post, so a failed post is retried on the next start.
                string mac = SystemHelper.WMIGetMACString();
                string path = Application.StartupPath + "\\ini.ini";
                if (!File.Exists(path))
                {
                    File.WriteAllText(path, "");

                }

                string oldmac = RWIniHelper.ReadValue("HardwareInfo", "Mac", path);
                if (oldmac == mac)
                {
                    return;
                }
                HardwareInfo hardWareInfo = new HardwareInfo();
                hardWareInfo.ip = SystemHelper.GetSelfIPAddress();
                hardWareInfo.cpuid = SystemHelper.GetCpuID();
                hardWareInfo.diskid = SystemHelper.GetHardDiskID();
                hardWareInfo.os = SystemHelper.GetOSVersion();
                hardWareInfo.cpubit = SystemHelper.GetCpuBit();
                hardWareInfo.epguid = Guid.NewGuid().ToString();
                hardWareInfo.operationdate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                hardWareInfo.toolname = TBContext.GetTitle();
                hardWareInfo.xiaqucode = BasicDB.GetBMByName(TBContext.BasicDB.SoftWareArea);

                Dictionary<string, object> tableConfig = new Dictionary<string, object>();
                Service_Platform pfm = new Service_Platform(tableConfig);
                pfm.PostHardwareInfo(hardWareInfo);

                RWIniHelper.WriteValue("HardwareInfo", "Mac", mac, path);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error(ex);
            }
        }
		/// <summary>
		/// 显示平台选择页
		/// </summary>
		private void ShowPlatformChoosePage()
		{
			PlatformChoosePage form = new PlatformChoosePage();
            form.TBContext = TBContext;
			form.TopMost = true;
            form.panTop.Visible = false;
			form.SourceFlag = "frmScreen";
			form.ShowDialog();
		}

		/// <summary>
		/// 弹出免责协议的窗口
		/// </summary>
		private void OpenAgreementPageForm()
		{
			// From a worker thread, the call is posted to the UI thread with BeginInvoke and
			// returns at once, so the worker goes on without the user's answer. On the UI thread,
			// any result other than Yes ends the process.
			if (base.InvokeRequired)
			{
                ShowFormDel oc = new ShowFormDel(this.OpenAgreementPageForm);
				base.BeginInvoke(oc);
			}
			else
			{
				frmAgree frmAgree = new frmAgree();
                frmAgree.tbContext = TBContext;
                frmAgree.TopMost = true;
				frmAgree.ShowDialog();
				if (frmAgree.DialogResult != DialogResult.Yes)
				{
					Environment.Exit(0);
				}
			}
		}

		private void ShowMsg(string msg)
		{
			MsgBox.ShowInformation(msg);
		}
        /// <summary>
        /// Posted with BeginInvoke from GetPlatformInfo, so the worker is not held while the box
        /// counts down. ShowMsg is used with Invoke where the process exits right after.
        /// </summary>
        private void ShowCountDownMsg(string msg)
        {
            MsgBox.ShowCountDownInformation(msg, null, "提示", 10, DialogResult.OK, "确定", "");
        }
        #region 皮肤更换
        private void LoadThemeConfig(Assembly assembly)
        {
            // ThemeType "3" looks up "TorveRex.Resource.Properties.T3.Resources". A missing
            // ThemeConfig keeps the current config.
            string objStr = new ResourceManager("TorveRex.Resource.Properties.T" + BasicDB.Instance.ThemeType + ".Resources", assembly).GetObject("ThemeConfig") as string;
            if (objStr == null)
            {
                return;
            }
            // The config goes to both TBContext.Instance and the TalreNex theme entity, so both
            // hold the same object.
            TalreNex.Entities.ThemeConfig tempConfig = JSONHelper.DeserializeObject<TalreNex.Entities.ThemeConfig>(objStr);
            TBContext.Instance.ThemeConfig = tempConfig;
            TalreNex.Entities.ThemeEntity.ThemeConfig = tempConfig;
        }
        private void LoadThemeType(Type tp)
        {
            //获取换肤界面
            if (ComFunction.IsBaseOfType(tp, typeof(HomeDeskCtlBase)))
            {
                // A later HomeDeskCtlBase type overwrites an earlier one, so the last one scanned
                // is kept.
                string key = "HomeDeskCtl";
                if (!TBContext.ThemeTypelst.ContainsKey(key))
                {
                    TBContext.ThemeTypelst.Add(key, tp);
                }
                else
                {
                    TBContext.ThemeTypelst[key] = tp;
                }
            }
        }
        /// <summary>
        /// Styles the controls and returns the background image for the splash. When ThemeConfig's
        /// FrmScreen.IsNeed is "1", colours, positions and images come from the config, each with a
        /// fallback. Otherwise the advanced edition gets a default palette (unless ThemeType is
        /// -1), and the ThemeType values listed below override it. An unlisted type keeps what came
        /// before, including the image passed in.
        /// </summary>
        public virtual Image SetThemeView(Image img)
        {
            string ResourcePath = Application.StartupPath + "\\TorveRex.Resource.dll";
            if (File.Exists(ResourcePath))
            {
                // The resource dll is optional; without it, the existing ThemeConfig is used as it
                // is.
                Assembly assembly = Assembly.LoadFrom(ResourcePath);
                LoadThemeConfig(assembly);
            }
            if (TBContext.Instance.ThemeConfig.FrmScreen.IsNeed == "1")
            {
                ThemeScreenProperty thm = TBContext.Instance.ThemeConfig.FrmScreen;
                this.lblProgressMsg.ForeColor = ComFunction.GetThemeConfigColor(thm.ProgFontColor, Color.White);
                // The fallbacks repeat the designer's bar position and size and the project-name
                // position. The progress text is placed 30 px above the bar, wherever the bar
                // lands.
                this.progressBar1.Location = ComFunction.GetThemeConfigPoint(thm.ProgLocation, new Point(205, 318));
                this.progressBar1.Size = ComFunction.GetThemeConfigSize(thm.ProgSize, new Size(310, 5));
                this.progressBar1.ForeImage = ResourceHelper.GetThemeResource("prog_bar", BasicDB.Instance.ThemeType);
                this.progressBar1.BackgroundImageLayout = ImageLayout.Center;
                this.progressBar1.ForeImageDrawMode = DSkin.DirectUI.ForeImageDrawModes.Center;
                this.progressBar1.BackgroundImage = ResourceHelper.GetThemeResource("prog_bkgnd", BasicDB.Instance.ThemeType);
                this.progressBar1.BackColor = Color.Transparent;
                this.progressBar1.DuiBackgroundRender.RenderBorders = false;
                this.lblProgressMsg.Location = new Point(this.progressBar1.Location.X, this.progressBar1.Location.Y - 30);
                this.lblPrjName.Location = ComFunction.GetThemeConfigPoint(thm.PrjNameLocation, new Point(10, 170));
                this.lblPrjName.ForeColor = ComFunction.GetThemeConfigColor(thm.PrjNameFontColor, Color.White);
                this.lbltechSupport.ForeColor = this.lblPhone.ForeColor = ComFunction.GetThemeConfigColor(thm.BottomFontColor, Color.White);
                // The area and version fallbacks are their current positions, and their X values
                // are recomputed in frmScreen_Load anyway.
                this.lblAreaName.Location = ComFunction.GetThemeConfigPoint(thm.AreaLocation, this.lblAreaName.Location);
                this.lblAreaName.ForeColor = ComFunction.GetThemeConfigColor(thm.AreaFontColor, this.lblAreaName.ForeColor);
                this.lblVersion.Location = ComFunction.GetThemeConfigPoint(thm.VersionLocation, this.lblVersion.Location);
                this.lblVersion.ForeColor = ComFunction.GetThemeConfigColor(thm.VersionFontColor, this.lblVersion.ForeColor);
                this.lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("versionBackground", BasicDB.Instance.ThemeType);
                img = ResourceHelper.GetThemeResource("MainBackground", BasicDB.Instance.ThemeType);
            }
            else
            {
                // This palette runs before the switch, so any ThemeType listed there overrides it.
                if (BasicDB.Instance.AdvancedEdition && BasicDB.Instance.ThemeType!="-1")
                {
                    lblProgressMsg.ForeColor = Color.FromArgb(68, 68, 68);
                    lblVersion.ForeColor = Color.FromArgb(13, 126, 229);
                    lblAreaName.ForeColor = lblPrjName.ForeColor = Color.FromArgb(34, 34, 34);
                    lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(119, 178, 192);
                    lblVersion.BackColor = Color.Transparent;
                    lblVersion.DuiBackgroundRender.BorderColor = Color.Transparent;
                    lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                    progressBar1.ForeColors = new[] { Color.FromArgb(13, 126, 229) };
                    progressBar1.BackColor = Color.FromArgb(187, 221, 255);
                    progressBar1.Size = new Size(310, 8);
                    progressBar1.DuiBackgroundRender.Radius = 2;
                    // The pro background replaces the base image only when the file exists; a
                    // theme case below may replace it again.
                    if (File.Exists(TBContext.Instance.GetApplicationStartupPath() + "\\Icon\\投标_Pro.png"))
                    {
                        img = Image.FromFile(TBContext.Instance.GetApplicationStartupPath() + "\\Icon\\投标_Pro.png");
                    }

                }
                switch (BasicDB.Instance.ThemeType)
                {
                    // Theme 1 repeats the pro palette above, then adds its own version background
                    // and main image.
                    case "1":
                        lblProgressMsg.ForeColor = Color.FromArgb(68, 68, 68);
                        lblVersion.ForeColor = Color.FromArgb(13, 126, 229);
                        lblAreaName.ForeColor = lblPrjName.ForeColor = Color.FromArgb(34, 34, 34);
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(119, 178, 192);
                        lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("versionBack", "1");
                        lblVersion.BackColor = Color.Transparent;
                        lblVersion.DuiBackgroundRender.BorderColor = Color.Transparent;
                        lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                        progressBar1.ForeColors = new[] { Color.FromArgb(13, 126, 229) };
                        progressBar1.BackColor = Color.FromArgb(187, 221, 255);
                        progressBar1.Size = new Size(310, 8);
                        progressBar1.DuiBackgroundRender.Radius = 2;
                        img = ResourceHelper.GetThemeResource("MainBackground", "1");
                        break;
                    // Themes 3 to 11 move the project name up to Y 100 and the area and version
                    // labels to Y 160; theme 8 uses 80 and 140, and theme 9 uses 107 and 181. The
                    // X of the area and version labels is left for Load to centre.
                    case "3":
                        lblPrjName.ForeColor = Color.FromArgb(13, 94, 250);
                        lblPrjName.Font = new Font("微软雅黑", 32, FontStyle.Regular, GraphicsUnit.Pixel);
                        lblVersion.ForeColor = lblAreaName.ForeColor = Color.FromArgb(111, 130, 167);
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(154, 171, 203);
                        lblVersion.BackColor = Color.FromArgb(228, 239, 255);
                        lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(201, 219, 255);
                        lblProgressMsg.ForeColor = Color.FromArgb(39, 47, 55);
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                        lblVersion.Location = new Point(lblVersion.Location.X, 160);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 160);
                        progressBar1.ForeColors = new[] { Color.FromArgb(195, 251, 255), Color.FromArgb(63, 163, 255) };
                        progressBar1.BackColor = Color.FromArgb(227, 244, 245);
                        progressBar1.Size = new Size(310, 5);
                        progressBar1.DuiBackgroundRender.Radius = 2;
                        img = ResourceHelper.GetThemeResource("MainBackground", "3");
                        break;
                    case "4":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblProgressMsg.ForeColor = Color.White;
                        lblVersion.ForeColor = Color.FromArgb(205, 186, 156);
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(135, 132, 127);
                        lblVersion.BackColor = Color.FromArgb(23, 21, 21);
                        lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(116, 111, 103);
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                        lblVersion.Location = new Point(lblVersion.Location.X, 160);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 160);
                        progressBar1.ForeColors = new[] { Color.FromArgb(97, 79, 59), Color.FromArgb(218, 184, 133) };
                        progressBar1.BackColor = Color.FromArgb(80, 82, 85);
                        progressBar1.Size = new Size(310, 6);
                        progressBar1.DuiBackgroundRender.Radius = 2;
                        img = ResourceHelper.GetThemeResource("MainBackground", "4");
                        break;
                    case "5":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblProgressMsg.ForeColor = Color.White;
                        lblVersion.ForeColor = Color.FromArgb(238, 205, 255);
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(139, 120, 163);
                        lblVersion.BackColor = Color.Transparent;
                        lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(176, 99, 214);
                        lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("versionBack", BasicDB.Instance.ThemeType);
                        lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                        lblVersion.Location = new Point(lblVersion.Location.X, 160);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 160);
                        progressBar1.ForeColors = new[] { Color.FromArgb(75, 32, 138), Color.FromArgb(212, 111, 255) };
                        progressBar1.BackColor = Color.FromArgb(51, 27, 81);
                        progressBar1.Size = new Size(310, 6);
                        progressBar1.DuiBackgroundRender.Radius = 0;
                        img = ResourceHelper.GetThemeResource("MainBackground", BasicDB.Instance.ThemeType);
                        break;
                    case "7":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblProgressMsg.ForeColor = Color.White;
                        lblVersion.ForeColor = Color.FromArgb(13, 126, 229);
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(157, 185, 247);
                        lblVersion.BackColor = Color.White;
                        lblVersion.DuiBackgroundRender.Radius = 8;
                        lblVersion.DuiBackgroundRender.BorderColor = Color.White;
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                        lblVersion.Location = new Point(lblVersion.Location.X, 160);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 160);
                        progressBar1.BackgroundImage = ResourceHelper.GetThemeResource("prog_bar", BasicDB.Instance.ThemeType);
                        progressBar1.ForeImage = ResourceHelper.GetThemeResource("prog_bkgnd", BasicDB.Instance.ThemeType);
                        progressBar1.Size = new Size(310, 6);
                        img = ResourceHelper.GetThemeResource("MainBackground", BasicDB.Instance.ThemeType);
                        break;
                    case "8":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblProgressMsg.ForeColor = Color.White;
                        lblVersion.ForeColor = Color.White;
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(51, 51, 51);
                        lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("versionBack", BasicDB.Instance.ThemeType);
                        lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                        lblVersion.DuiBackgroundRender.Radius = 8;
                        lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(106, 175, 237);
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 80);
                        lblVersion.Location = new Point(lblVersion.Location.X, 140);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 140);
                        progressBar1.ForeImage = ResourceHelper.GetThemeResource("prog_bar", BasicDB.Instance.ThemeType);
                        progressBar1.BackgroundImage = ResourceHelper.GetThemeResource("prog_bkgnd", BasicDB.Instance.ThemeType);
                        progressBar1.Size = new Size(310, 6);
                        // Themes 8 and 9 move the progress text and the bar together, 30 px apart:
                        // to 230 and 260 here, and to 260 and 290 in theme 9.
                        lblProgressMsg.Location = new Point(progressBar1.Location.X, 230);
                        progressBar1.Location = new Point(progressBar1.Location.X, 260);
                        img = ResourceHelper.GetThemeResource("MainBackground", BasicDB.Instance.ThemeType);
                        break;
                    case "6":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblProgressMsg.ForeColor = Color.White;
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.White;
                        lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("versionBack", BasicDB.Instance.ThemeType);
                        lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                        lblVersion.DuiBackgroundRender.Radius = 8;
                        lblVersion.ForeColor = lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(205, 186, 156);
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                        lblVersion.Location = new Point(lblVersion.Location.X, 160);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 160);
                        progressBar1.ForeImage = ResourceHelper.GetThemeResource("processImg", BasicDB.Instance.ThemeType);
                        progressBar1.BackgroundImage = ResourceHelper.GetThemeResource("processBack", BasicDB.Instance.ThemeType);
                        progressBar1.Size = new Size(310, 6);
                        img = ResourceHelper.GetThemeResource("MainBackground", BasicDB.Instance.ThemeType);
                        break;
                    case "9":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblVersion.ForeColor = Color.FromArgb(255, 255, 177);
                        lblProgressMsg.ForeColor = Color.White;
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(255, 255, 209);
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 107);
                        lblVersion.Location = new Point(lblVersion.Location.X, 181);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 181);
                        progressBar1.ForeImage = ResourceHelper.GetThemeResource("prog_bar", BasicDB.Instance.ThemeType);
                        progressBar1.BackgroundImage = ResourceHelper.GetThemeResource("prog_bkgnd", BasicDB.Instance.ThemeType);
                        progressBar1.Size = new Size(310, 14);
                        progressBar1.BackColor = Color.Transparent;
                        lblProgressMsg.Location = new Point(progressBar1.Location.X, 260);
                        progressBar1.Location = new Point(progressBar1.Location.X, 290);
                        img = ResourceHelper.GetThemeResource("MainBackground", BasicDB.Instance.ThemeType);
                        break;
                    case "10":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblProgressMsg.ForeColor = Color.Black;
                        lblVersion.ForeColor = Color.White;
                        lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("versionBack", BasicDB.Instance.ThemeType);
                        lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                        lblVersion.DuiBackgroundRender.Radius = 8;
                        lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(214, 104, 44);
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                        lblVersion.Location = new Point(lblVersion.Location.X, 160);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 160);
                        progressBar1.BackColor = Color.FromArgb(234, 85, 4);
                        progressBar1.ForeColors = new[] { Color.White };
                        progressBar1.Size = new Size(310, 6);
                        progressBar1.DuiBackgroundRender.Radius = 2;
                        img = ResourceHelper.GetThemeResource("MainBackground", "10");
                        break;
                    case "11":
                        lblPrjName.ForeColor = lblAreaName.ForeColor = lblProgressMsg.ForeColor = Color.Black;
                        lblVersion.ForeColor = Color.White;
                        lblVersion.BackgroundImage = ResourceHelper.GetThemeResource("versionBack", BasicDB.Instance.ThemeType);
                        lblVersion.BackgroundImageLayout = ImageLayout.Stretch;
                        lblVersion.DuiBackgroundRender.Radius = 8;
                        lblVersion.DuiBackgroundRender.BorderColor = Color.FromArgb(104, 14, 14);
                        lblPrjName.Location = new Point(lblPrjName.Location.X, 100);
                        lblVersion.Location = new Point(lblVersion.Location.X, 160);
                        lblAreaName.Location = new Point(lblAreaName.Location.X, 160);
                        progressBar1.BackColor = Color.FromArgb(104, 14, 14);
                        progressBar1.ForeColors = new[] { Color.White };
                        progressBar1.Size = new Size(310, 6);
                        progressBar1.DuiBackgroundRender.Radius = 2;
                        img = ResourceHelper.GetThemeResource("MainBackground", "11");
                        break;
                    case "12":
                        // Theme 12 replaces the centred layout with a title row. Area and version
                        // are hidden, the logo becomes 26 by 26, and the project name sits
                        // left-aligned 30 px to its right. The name fills the remaining width: for
                        // a 720-wide form, 720 - 10 - 26 - 30 = 654.
                        lblVersion.Visible = lblAreaName.Visible = false;
                        lblPrjName.TextAlign = ContentAlignment.MiddleLeft;
                        lblPrjName.Font = new Font("微软雅黑", 14, FontStyle.Bold, GraphicsUnit.Pixel);
                        lblPrjName.Location = new Point(picLogo.Location.X + 30, picLogo.Location.Y);
                        picLogo.Image = ResourceHelper.GetThemeResource("AppIcon", BasicDB.Instance.ThemeType);
                        picLogo.SizeMode = PictureBoxSizeMode.StretchImage;
                        picLogo.Size = new Size(26, 26);
                        lblPrjName.Size = new Size(Width - picLogo.Location.X - picLogo.Width - 30, picLogo.Height);
                        progressBar1.ForeImage = ResourceHelper.GetThemeResource("prog_bar", BasicDB.Instance.ThemeType);
                        progressBar1.BackgroundImage = null;
                        progressBar1.BackColor = Color.Transparent;
                        progressBar1.Size = new Size(635, 18);
                        progressBar1.Location = new Point(42, 355);
                        progressBar1.DuiBackgroundRender.Radius = 4;
                        lblProgressMsg.Location = new Point(40, 335);
                        img = ResourceHelper.GetThemeResource("MainBackground", BasicDB.Instance.ThemeType);
                        lbltechSupport.ForeColor = lblPhone.ForeColor = Color.FromArgb(153, 153, 153);
                        break;

                }
            }

            return img;
        }

        #endregion
        /// <summary>
        /// 更新进度
        /// </summary>
        /// <param name="percentProgress"></param>
        /// <param name="Message"></param>
        private void ReportProgress(int percentProgress, string Message)
        {
            // The bar value is clamped to 0..100, so 120 shows as 100, but PushTBProgressInfo
            // receives the raw value.
            int intPer = 0;
            if (percentProgress < 0)
            {
                intPer = 0;
            }
            else if (percentProgress > 100)
            {
                intPer = 100;
            }
            else
            {
                intPer = percentProgress;
            }
            progressBar1.Value = intPer;
            lblProgressMsg.Text = ResourceCulture.GetString(Message.Replace("……","")) + "……";//替换符号是因为资源文件中忽略符号（此处直接忽略点，从此往后，字符串资源文件不包含……省略号，部分添加点显示即可，如需其他符号，如：1/5，则需要单独添加资源文件）
            lblProgressMsg.Invalidate();
            TBContext.TalmeLiaContext.PushTBProgressInfo(percentProgress, Message);
            // DoEvents repaints the splash and runs queued messages between steps of the Shown
            // sequence. These include WndProc's close handling and Invoke calls from the worker
            // threads.
            Application.DoEvents();
        }
		/// <summary>
		/// Two messages end start-up. WM_CLOSE with UpdateExitParam as LParam records that value in
		/// ReceiveParm and calls Application.Exit, so Shown returns after its SoftUpdate call.
		/// Message 1031 records itself and ends the process at once. Every message, these included,
		/// is then passed to the base handler, whose exceptions are swallowed.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
                case WM_CLOSE:
                    if (m.LParam == (IntPtr)UpdateExitParam)
                    {
                        //更新自动主窗体
                        this.TBContext.TalmeLiaContext.PushTBProgressInfo(100, "开始更新……");
                        Golobal.Log.Info("收到自动更新程序消息关闭窗体。");
                        ReceiveParm = UpdateExitParam;
                        Application.DoEvents();
                        Application.Exit();
                    }
					break;
                case 1031:
                    {
                        //证书助手通知关闭
                        Golobal.Log.Info("收到新点证书助手消息关闭窗体。");
                        ReceiveParm = 1031;
                        Application.DoEvents();
                        Environment.Exit(0);
                    }
                    break;
				default:
					break;
			}
			try
			{
				base.WndProc(ref m);
			}
			catch
			{
				//ignored
			}
		}
        /// <summary>
        /// 保存专区
        /// </summary>
        private void DoSavePrefecture()
        {
            // Writes TBContext.PrefectureInfo as 3DES-encrypted JSON to prefectureJsonPath. The
            // key string must match the one GetPlatformInfo uses to read the cache back.
            string json = JSONHelper.JsonSerializer(TBContext.PrefectureInfo);
            string en = new AlvorioWinLib.Common.Trip3DES().EncryptString(json, "PrefectureJson");

            File.WriteAllText(prefectureJsonPath, en);
        }
    }
}

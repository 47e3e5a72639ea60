/*
 * Runs a local environment check and shows its results in two views, a home page and a check page.
 * The two views are swapped by moving and resizing panels rather than by hiding them. The
 * constructor kills leftover helper processes and registers the remoting IPC channel, so helper
 * processes can push results into the shared static queue ChannelQueue.qMsg. On load, a first
 * helper returns the check-item list as XML, and one row control is drawn per item, plus hidden
 * "_Wrong" copies for a failures section. Each check then launches a second helper on a background
 * thread that polls the queue and posts every result to the UI thread. There the rows, the
 * progress bar and finally the success or repair banner are updated. dt_CheckList must be loaded
 * before any check runs, because GetCheckCount and SetCheckOrFixUserControlsImage read it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using LinkLabel = System.Windows.Forms.LinkLabel;
using DSkin.Controls;
using TorveRex.Bizlogic;
using TorveRex.Detection.Common;
using TorveRex.Detection.Common.Repair;
using MessageObject;
using MessageObject.Helpers;
using Microsoft.Win32;
using log4net;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.global;
using MessageObject.Bizlogic;

namespace TorveRex.Detection.Component
{
    /// <summary>
    /// 检测页面
    /// </summary>
    public class DetectionPage : DSkinUserControl
    {
        /// <summary>
        /// Static, so one channel serves the whole process; StartServer creates and registers it
        /// only while it is still null, because registering a channel of the same name a second
        /// time would throw.
        /// </summary>
        protected static IpcServerChannel channel;
        /// <summary>
        /// Holds the marker string that InitAutoCheck and skBtnMainCk_Click search for with
        /// IndexOf; with the value it is initialised to here, both searches succeed.
        /// </summary>
        private string RunArgs = "#nvoq8npghljftavpo8rv9htbzc#";
        
        /// <summary>
        /// 首页检测区站下面与右侧的宽度
        /// </summary>
        private Size cachePanelBar = new Size(1704, 233);

        /// <summary>
        /// 首页检测区站下面与右侧的宽度
        /// </summary>
        private Size cachePanelSize = new Size(922, 463);

        /// <summary>
        /// 初始化用户控件位置
        /// </summary>
        private Point cachePanelLoaction = new Point(0, 0);

        /// <summary>
        /// 初始化隐藏坐标
        /// </summary>
        private Point hideLoaction = new Point(-10000, -10000);

        /// <summary>
        /// 初始化隐藏大小
        /// </summary>
        private Size hideSize = new Size(0, 0);

        // 检测项IPC启动参数
        private static string CHECKITEM_CONTROL_PREFNAME = "DetectionControlItem";

        /// <summary>
        /// 检测ipc循环阻塞的步长
        /// </summary>
        private int BarStep = 7;

        /// <summary>
        /// IPC启动后的最大循环次数
        /// </summary>
        protected int MAXLISTEN = 600;

        /// <summary>
        /// InitFrm wires DoWork and CompleteWork to this worker and turns on progress reporting and
        /// cancellation, both of which ProcessProgress relies on.
        /// </summary>
        private BackgroundWorker bkWorker = new BackgroundWorker();

        /// <summary>
        /// 是否需要修护
        /// </summary>
        private bool needRepair = false;

        /// <summary>
        /// CAPwd
        /// </summary>
        private string CAPwd = "";

        /// <summary>
        /// 首页可见标志
        /// </summary>
        private bool homePageFlag = true;

        /// <summary>
        /// Counts the result messages applied on the UI thread during one check; MyCheck resets it
        /// to 0 before starting the helper, and SetCheckOrFixUserControlsImage divides it by the
        /// number of check-list rows to drive the progress bar.
        /// </summary>
        private int Int_CurrentCheckStep;

        /// <summary>
        /// 同步线程上下文
        /// </summary>
        private SynchronizationContext m_SyncContext = null;

        /// <summary>
        /// 检测项最终状态集合
        /// </summary>
        private Dictionary<string, IpcMsg> CheckStatusDic = new Dictionary<string, IpcMsg>();

        /// <summary>
        /// 不带证书检测
        /// </summary>
        public bool NoCACheck = false;

        /// <summary>
        /// 带证书检测还是不带证书检测
        /// </summary>
        private string HasChoose = "";

        /// <summary>
        /// 检测总记录数
        /// </summary>
        private int CheckCount = 0;

        /// <summary>
        /// 检测项DataTable
        /// </summary>
        private DataSet dt_CheckList = null;

        /// <summary>
        /// 检测项错误提示信息
        /// </summary>
        private static string Name_Wrong = "_Wrong";

        /// <summary>
        /// 等检测项ready
        /// </summary>
        private bool readyCheckIPC = false;

        /// <summary>
        /// Set back to true after the CA dialog returns Ignore, or returns OK with key type "4".
        /// </summary>
        private bool AllowSelect = true;

        /// <summary>
        /// StartServer runs before InitializeComponent, so an empty product name makes the
        /// constructor throw DeException before any child control exists.
        /// </summary>
        public DetectionPage()
        {
            //杀掉EpointIPCClient.exe进程
            Common.Function.KillProcess();

            // 启动ipc服务，（启动前需先杀死记录信息时的ipc进程
            StartServer();
            InitializeComponent();
            // InitFrm captures SynchronizationContext.Current here on the UI thread; every later
            // m_SyncContext.Post from a worker thread is marshalled back through this context.
            InitFrm();
        }


        /// <summary>
        /// Holds only the most recently started background thread, because InvokeCheckThread and
        /// CheckandStart both overwrite it.
        /// </summary>
        Thread CheckThread;

        /// <summary>
        /// 当前处理的检测结果
        /// </summary>
        private KeyValuePair<string, IpcMsg> CkResult;

        /// <summary>
        /// 修复IE链接
        /// </summary>
        private LinkLabel UpdateIE = new LinkLabel();

        /// <summary>
        /// 下载提示
        /// </summary>
        private Label downloadTips = new Label();

        private void DetectionPage_Load(object sender, EventArgs e)
        {
            // In the designer no IPC helper, registry read or thread is started.
            if (this.DesignMode == true)
            {
                return;
            }
            //控制线程同步
            ThreadPool.QueueUserWorkItem(new WaitCallback(InitUserControls));

            //加载上次检测时间
            LoadRecTime();

            // Needs lblReCheck already positioned by InitializeComponent, because the repair link
            // is placed relative to it.
            InitUpdateIE();
        }

       /// <summary>
       /// 运行参数为ThirdTool时，自动执行检测
       /// </summary>
        private void InitAutoCheck()
        {
            // Runs at the end of InitUserControls, after the rows exist; it passes a null sender,
            // and the click handler still takes the StartNormalCheck path because the marker test
            // is true.
            if (RunArgs.IndexOf("#nvoq8npghljftavpo8rv9htbzc#") > -1)
            {
                skBtnMainCk_Click(null, null);
            }
        }

        private void LoadRecTime()
        {
            // The registry helper returns the stored time as a ready-made string, and it is shown
            // without reformatting.
            string recTime = RegHelper.GetLoadRecTime();
            this.RecCkTimeLabel.Text = recTime;
        }

        private void InitFrm()
        {
            m_SyncContext = SynchronizationContext.Current;
            // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
            // true, and CancellationPending only becomes true when cancellation is supported, so
            // both flags must be set before ProcessProgress runs.
            this.bkWorker.WorkerReportsProgress = true;
            this.bkWorker.WorkerSupportsCancellation = true;
            this.bkWorker.DoWork += new DoWorkEventHandler(this.DoWork);
            this.bkWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CompleteWork);

        }

        /// <summary>
        /// 开启Ipc服务
        /// </summary>
        private static void StartServer()
        {
            // The English product name is used as the IPC channel name, so the helper processes
            // must connect to a channel of this same name.
            string channelName = DetectionContext.Instance.PRODUCT_NAME_EN;
            if (channelName == "")
            {
                // An empty name aborts construction with code "-6"; nothing else in the page is
                // initialised after this point.
                throw new DeException("-6", "检测工具无法正确初始化！");
            }
            // The guard keeps one registration per process even if the page is constructed again;
            // the well-known service type below is still registered on each call.
            if (channel == null)
            {
                channel = new IpcServerChannel(channelName);
                ChannelServices.RegisterChannel(channel, false);
            }
            //注册通道
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(ChannelQueue), "CheckTool", WellKnownObjectMode.Singleton);
        }

        /// <summary>
        /// Lets InitUserControls be re-entered through Control.Invoke when it is first called from
        /// a thread-pool thread.
        /// </summary>
        public delegate void InitUserControlsCallBack(object state);

        /// <summary>
        /// Lets CheckRepairSuccess re-enter itself on the UI thread from the check thread.
        /// </summary>
        private delegate void RepairCallBack();

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="state"></param>
        private void InitUserControls(object state)
        {
            // InitUserControls is queued from Load onto the thread pool, so on first entry it is
            // off the UI thread and must marshal itself over.
            if (this.InvokeRequired)
            {
                //等待创建句柄
                while (!this.IsHandleCreated)
                {
                    // Invoke needs a window handle, so this spins until the handle exists; it
                    // gives up if the control is disposed first, because the handle would never be
                    // created.
                    if (this.Disposing || this.IsDisposed)
                        return;
                }
                InitUserControlsCallBack method = new InitUserControlsCallBack(InitUserControls);
                // Invoke is synchronous, so everything in the else branch, including the polling
                // loop and its Thread.Sleep calls, runs on the UI thread: up to 600 × 100 ms = 60
                // s before the timeout branch.
                this.Invoke(method, new object[] { null });
            }
            else
            {
                //启动IPCServer
                Process obj;

                // Starts the helper process that returns the check-item list; obj receives the
                // Process, which is waited on or killed below.
                IPCHelper.CallIPCServer(out obj, "IpcPlatform_Lender.IPC2PageIpc");


                bool hasKey = true;
                int i = 0;
                // Stops at the first received message or after MAXLISTEN polls, whichever comes
                // first.
                while (hasKey && i < MAXLISTEN)
                {
                    // qMsg is the static queue that the remoting singleton registered in
                    // StartServer fills; it is read directly here, so it may still be null before
                    // any message arrives.
                    Queue<KeyValuePair<string, IpcMsg>> messageQueue = ChannelQueue.qMsg;
                    if (messageQueue != null && messageQueue.Count > 0)
                    {

                        // Takes the first queued message whatever its key and treats its rtnMsg as
                        // the XML of the check list.
                        KeyValuePair<string, IpcMsg> mq = messageQueue.Dequeue();
                        string xml_Check = mq.Value.rtnMsg;
                        // Tables[0] of this DataSet must have the columns checkitemtype,
                        // checkitemclass, checkitemname and checkitemordernum; it stays in
                        // dt_CheckList for progress and count calculations.
                        dt_CheckList = FileOpi.ConvertXMLToDataSet(xml_Check);
                        hasKey = false;
                        // Normal rows are drawn first and failure copies second; the two calls
                        // share one panel, so their add order decides the final docked order.
                        DrawCheckItems(dt_CheckList.Tables[0]);
                        DrawWrongCheckItems(dt_CheckList.Tables[0]);
                    }
                    // The sleep also runs on the pass that found the message, and the loop
                    // condition ends the loop on the next test.
                    Thread.Sleep(100);
                    i++;
                }
                // When the list arrived in time, this waits for the helper to exit before
                // continuing, which keeps the UI thread busy until it does.
                if (i < MAXLISTEN)
                {
                    obj.WaitForExit();
                }
                else
                {

                    if (obj != null && !obj.HasExited)
                    {
                        obj.Kill();
                        // On timeout, the still-running helper is killed and a pair keyed "Ex#" is
                        // posted to the UI context.
                        m_SyncContext.Post(this.SetCheckOrFixUserControlsImage, new KeyValuePair<string, bool>("Ex#", true));
                    }
                }
                // The auto check is attempted whether or not the list arrived.
                this.InitAutoCheck();
            }
        }

        /// <summary>
        /// 动态绘出检测项
        /// </summary>
        /// <param name="dt"></param>
        private void DrawCheckItems(DataTable dt)
        {
            // ToTable(true, ...) yields the distinct checkitemtype values, so exactly one title
            // control is created per type.
            DataTable checkItemsType = dt.DefaultView.ToTable(true, "checkitemtype");
            List<Control> conList = new List<Control>();

            // Layout is suspended while many docked controls are added, so the panel does not
            // re-layout after each Add.
            this.skCheckPage.SuspendLayout();
            this.skPanelCkItems.SuspendLayout();

            this.skPanelCkItems.Padding = new Padding(30, 10, 30, 10);

            foreach (DataRow dr in checkItemsType.Rows)
            {
                TitleUserControl tuser = new TitleUserControl();
                tuser.Dock = DockStyle.Top;
                // The title's Name and GroupName carry the raw type;
                // SetCheckOrFixUserControlsVisible matches on GroupName to show or hide whole
                // groups.
                tuser.Name = "TitleUserControl" + dr["checkitemtype"];
                tuser.GroupName = dr["checkitemtype"].ToString();
                // Type "@1" marks the group whose rows get a manual repair button bound below.
                bool isManualTopTile = dr[0].ToString().Equals("@1") ? true : false;
                // Substring(1) drops the first character of the type for the title text: "@1"
                // becomes "1", and a one-character type such as "5" becomes an empty string.
                tuser.setControlChildLabel(dr[0].ToString().Substring(1));
                tuser.ForeColor = Color.FromArgb(255, 0, 0);

                conList.Add(tuser);

                // Picks this type's rows sorted by checkitemordernum, so the on-screen order
                // follows that column.
                DataRow[] drs = dt.Select("checkitemtype=" + Convert.ToString(dr[0]) + "", "checkitemordernum");
                // The start colour is chosen from the row count's parity so that the last row of
                // every group ends on false: with 3 rows the colours run false, true, false, and
                // with 4 rows true, false, true, false.
                bool changeBackColor = drs.Length % 2 == 0 ? true : false;  //初始背景色判断
                foreach (DataRow sdr in drs)
                {
                    CheckOrFixUserControls coftUser = new CheckOrFixUserControls();

                    // Only the text after the last '.' is kept, because control names must not
                    // contain dots: "A.B.CheckX" becomes "CheckX", and a name with no dot is kept
                    // whole, since LastIndexOf returns -1.
                    string tmpName = sdr["checkitemclass"].ToString();  //去掉命名空间的头部，name属性命名规则不能包含.
                    tmpName = tmpName.Substring(tmpName.LastIndexOf('.') + 1);
                    coftUser.Margin = new Padding(4);
                    // Results are matched to rows by this name, so a result key must equal the
                    // short class name for its row to update.
                    coftUser.Name = CHECKITEM_CONTROL_PREFNAME + tmpName;
                    coftUser.Dock = DockStyle.Top;
                    coftUser.GroupName = dr[0].ToString();

                    coftUser.SetLabel1(sdr["checkitemname"].ToString());

                    coftUser.ChangeBackColor(changeBackColor);

                    if (isManualTopTile)
                    {
                        coftUser.ismanualcheck = true;
                        // Rows in the "@1" group are flagged as manual checks, which makes
                        // SetCheckOrFixUserControlsImage and SetBtnRepairEnable manage their
                        // repair buttons.
                        coftUser.BindRepairClick(tmpName);
                    }
                    conList.Add(coftUser);

                    changeBackColor = !changeBackColor;
                }

            }
            // WinForms docks Top controls in reverse of their collection order, so the last-added
            // control sits nearest the top edge; reversing first keeps each title above its rows.
            conList.Reverse();
            foreach (Control con in conList)
            {
                this.skPanelCkItems.Controls.Add(con);
            }
            // ResumeLayout(false) defers the layout pass until the next layout request instead of
            // running it here.
            this.skPanelCkItems.ResumeLayout(false);
            this.skCheckPage.ResumeLayout(false);
        }
        /// <summary>
        /// 动态绘出错误检测项
        /// </summary>
        /// <param name="dt"></param>
        private void DrawWrongCheckItems(DataTable dt)
        {
            DataTable checkItemsType = dt.DefaultView.ToTable(true, "checkitemtype");
            List<Control> conList = new List<Control>();

            this.skCheckPage.SuspendLayout();
            this.skPanelCkItems.SuspendLayout();


            // A single title heads the whole failures section; it gets no GroupName, unlike the
            // per-type titles.
            TitleUserControl tuser = new TitleUserControl();
            tuser.Dock = DockStyle.Top;
            tuser.Name = "Title_Error";
            tuser.setControlChildLabel("以下检测项异常");
            tuser.ForeColor = Color.FromArgb(255, 0, 0);

            conList.Add(tuser);

            foreach (DataRow dr in checkItemsType.Rows)
            {
                // The manual "@1" group gets no failure copies, so its failures show only on the
                // normal rows.
                if (!dr[0].ToString().Equals("@1"))
                {
                    DataRow[] drs = dt.Select("checkitemtype=" + Convert.ToString(dr[0]) + "", "checkitemordernum");
                    bool changeBackColor = drs.Length % 2 == 0 ? true : false;  //初始背景色判断
                    foreach (DataRow sdr in drs)
                    {
                        CheckOrFixUserControls coftUser = new CheckOrFixUserControls();

                        string tmpName = sdr["checkitemclass"].ToString();  //去掉命名空间的头部，name属性命名规则不能包含.
                        tmpName = tmpName.Substring(tmpName.LastIndexOf('.') + 1);
                        coftUser.Margin = new Padding(4);
                        // The "_Wrong" suffix lets the result handler find the failure copy of a
                        // row by appending Name_Wrong to the same key.
                        coftUser.Name = CHECKITEM_CONTROL_PREFNAME + tmpName + Name_Wrong;
                        // The suffixed GroupName keeps the failure copies out of the visibility
                        // rules that match plain group values such as "3" or "4".
                        coftUser.GroupName = dr[0].ToString() + Name_Wrong;
                        coftUser.Dock = DockStyle.Top;
                        // Copies start hidden; the result handler shows one only when its check
                        // did not return 1.
                        coftUser.Visible = false;

                        coftUser.Label1Color = ColorTranslator.FromHtml("#D91F38");
                        coftUser.SetLabel1(sdr["checkitemname"].ToString());

                        coftUser.ChangeBackColor(changeBackColor);

                        conList.Add(coftUser);

                        changeBackColor = !changeBackColor;
                    }
                }

            }
            conList.Reverse();
            foreach (Control con in conList)
            {
                this.skPanelCkItems.Controls.Add(con);
            }
            this.skPanelCkItems.ResumeLayout(false);
            this.skCheckPage.ResumeLayout(false);
        }
        #region 原来的进度条进程
        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="sender">进度条进程</param>
        /// <param name="e">进度条参数设置事件</param>
        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // ProcessProgress always ends by returning -1, whether it was cancelled or finished.
            e.Result = ProcessProgress(bkWorker, e);
        }

        /// <summary>
        /// 修改进度条上方的2个文案
        /// </summary>
        /// <param name="percent">完成的进度百分比</param>
        private void ChangeAbovePictureBox(int percent)
        {
            // Values above 1000 are capped in the text only; the handler can pass more than 100
            // when more result messages arrive than there are check-list rows.
            this.lblPercent.Text = percent > 1000 ? "1000+" : percent.ToString() + "%";
        }



        /// <summary>
        /// 主方法，返回值为进度条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private int ProcessProgress(object sender, DoWorkEventArgs e)
        {
            // 1001 steps with a 1 ms sleep each; cancellation is tested on every step, and every
            // tenth step goes to FilterCheckRequest.
            for (int i = 0; i <= 1000; i++)
            {
                if (bkWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return -1;
                }
                if (i % 10 == 0)
                {
                    // Only multiples of 10 reach this call, so FilterCheckRequest receives 0, 10,
                    // …, 1000.
                    FilterCheckRequest(i);
                }
                bkWorker.ReportProgress(i);
                Thread.Sleep(1);
            }
            return -1;
        }

        /// <summary>
        /// 根据循环的卡顿监听判断是否和部分检测项远程过程调用同步
        /// </summary>
        /// <param name="i"></param>
        private void FilterCheckRequest(int i)
        {
            // The step is reduced to a tick from 0 to 100 and acts only on multiples of BarStep
            // (7). For example, i = 700 gives tick 70, and 70 % 7 == 0, so the control named
            // "DetectionControlItem10" gets AsyncSetImage(0).
            i = i / 10;
            if (i % BarStep == 0)
            {
                foreach (Control con in this.skPanelCkItems.Controls)
                {
                    // The literal prefix equals CHECKITEM_CONTROL_PREFNAME, so only rows whose
                    // class short name is a plain number can match here.
                    if (con.Name.Equals("DetectionControlItem" + (i / BarStep)))
                    {
                        (con as CheckOrFixUserControls).AsyncSetImage(0);
                    }
                }
            }
        }
        #endregion 
        /// <summary>
        /// 进度条 - 结束
        /// </summary>
        /// <param name="sender">进度条进程</param>
        /// <param name="e">进度条参数设置事件</param>
        public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
        {
            bool isCanceled = e.Cancelled;
        }

        /// <summary>
        /// 一键检测按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skBtnMainCk_Click(object sender, EventArgs e)
        {
            // Group visibility for HasChoose is applied and the logging helper is started before
            // either branch runs.
            skBtnMainCk_Before();

            bool hasKey = RunArgs.IndexOf("#nvoq8npghljftavpo8rv9htbzc#") > -1;
            // The non-short-circuit | evaluates both sides. A real click (non-null sender) or the
            // marker sends control to StartNormalCheck. Otherwise the flag is set and consumed at
            // once below, which starts the check with no CA dialog.
            if ((sender != null) | hasKey)
            {
                StartNormalCheck();
            }
            else
            {
                readyCheckIPC = true;
            }

            // StartNormalCheck also sets this flag after a PIN is entered, and this test then
            // starts the check with that PIN.
            if (readyCheckIPC)
            {
                readyCheckIPC = false;
                // The flag is cleared before use, so a stale value cannot trigger a second check
                // on a later click.
                CheckActive();
            }
        }

        private void StartNormalCheck()
        {
            // Repeats the visibility pass and logging-helper start that the click handler already
            // made.
            skBtnMainCk_Before();

            //key为AKEY 或者NO_CONTROL时直接开启IPC执行检测
            //以后需求检测到CA压根不出现弹窗，如果可以检测到CA，检测项正常填写，如果无法检测到CA，检测项写不检测，证书服务检查不检测（SAAS可以直接点击右侧不检测证书服务按钮）
            //插件检测项正常检测
            if (DetectionContext.Instance.HasControl.Equals("4") || NoCACheck)
            {
                // With HasControl "4" or NoCACheck, the check starts with an empty PIN and no
                // dialog; GetCheckCount then counts with its default Ignore, that is, the types
                // "@1", "5" and "6".
                this.CAPwd = "";
                CheckActive();
                GetCheckCount();
                return;
            }
            CAExistForm frmca = new CAExistForm();
            frmca.StartPosition = FormStartPosition.CenterParent;
            // Modal: the rest of this method waits until the CA dialog closes, and its result
            // selects the branch and, through GetCheckCount, the total shown on the success page.
            DialogResult res = frmca.ShowDialog(this);
            GetCheckCount(res);
            Thread.Sleep(100);
            if (res == DialogResult.Ignore)
            {
                //更正安装插件选项
                if (this.HasChoose.Contains("5"))
                {
                    // Any HasChoose value containing "5" becomes "6", so the repeated visibility
                    // pass below hides group "3".
                    this.HasChoose = "6";
                }
                // "WithoutCa" goes into the helper's Token argument, and NoCACheck makes MyCheck
                // add IsNoCa=1.
                this.CAPwd = "WithoutCa";
                NoCACheck = true;

                skBtnMainCk_Before();

                CheckActive();
                AllowSelect = true;
            }
            else if (res == DialogResult.OK)
            {
                frmca.Dispose();
                // For key type "4" no PIN is asked for, and the check starts at once without a
                // certificate PIN.
                if (DetectionContext.Instance.KeyType == "4")
                {
                    this.CAPwd = "WithoutCa";
                    CheckActive();
                    AllowSelect = true;
                }
                else
                {
                    string pwd = "";
                    InputForm inputfrm = new InputForm();
                    inputfrm.StartPosition = FormStartPosition.CenterParent;
                    // If the PIN dialog is cancelled, readyCheckIPC stays false, so the caller
                    // starts no check.
                    inputfrm.ShowDialog(this);
                    if (inputfrm.DialogResult == DialogResult.OK)
                    {
                        pwd = inputfrm.UserPin;
                        this.CAPwd = pwd;
                        // The check itself is started by skBtnMainCk_Click, which tests this flag
                        // after this method returns.
                        readyCheckIPC = true;
                        inputfrm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 切换到检测界面 & 启动IPC
        /// </summary>
        private void CheckActive()
        {
            //隐藏首页
            this.skMainPage.Size = new Size(0, 0);
            // The home page is moved to the far-off hide point rather than made invisible;
            // ReturnHomePage_Click moves it back.
            this.skMainPage.Location = hideLoaction;

            //打开检测页面
            this.skCheckPage.Location = this.cachePanelLoaction;
            // Fill docking sizes the check page to the control, so the cached home-page sizes are
            // not needed for it.
            this.skCheckPage.Dock = DockStyle.Fill;

            //重新设置进度条的大小
            this.skProBarCk.Size = new Size(this.lblPercent.Location.X - this.skProBarCk.Location.X - 20, this.skProBarCk.Size.Height);
            // Maximum must be 100 because SetCheckOrFixUserControlsImage scales progress by
            // skProBarCk.Maximum and shows the same value as a percent. The width above ends the
            // bar 20 px left of the percent label: with the designer positions, 1541 − 339 − 20 =
            // 1182.
            this.skProBarCk.Maximum = 100;
            this.skProBarCk.Minimum = 0;
            this.skProBarCk.Focus();

            //写入上次检测时间
            RegHelper.SaveRecTime();

            //启动IPC
            DoIPCCheck(null);
            // Re-reads the time that SaveRecTime just wrote, so the label shows the start of this
            // check.
            LoadRecTime();
        }

        private void DoIPCCheck(object state)
        {
            // While the flag is false, ReturnHomePage_Click does nothing; MyCheck sets it back to
            // true when the helper's results are done.
            homePageFlag = false;
            InvokeCheckThread("startCheck");
        }

        /// <summary>
        /// The state passed in goes through to MyCheck as execType; DoIPCCheck always passes
        /// "startCheck".
        /// </summary>
        private void InvokeCheckThread(object state)
        {
            (this.CheckThread = new Thread(() => { this.MyCheck(state); })).IsBackground = true;
            // Background threads do not keep the process alive; STA is set before Start, because
            // the apartment can only be chosen before the thread runs.
            this.CheckThread.SetApartmentState(ApartmentState.STA);
            this.CheckThread.Start();
        }

        /// <summary>
        /// IPC启动后的检测程序
        /// </summary>
        /// <param name="state"></param>
        private void MyCheck(object execType)
        {
            bool hasKey = true;
            int i = 0;
            // Reset here on the worker thread; the posted UI-thread handler increments it for
            // every result it applies.
            Int_CurrentCheckStep = 0;//检测过程中检测到的检测项个数
            Process proc;
            Dictionary<string, IpcMsg> retDict = new Dictionary<string, IpcMsg>();
            // The helper's command line carries the PIN and the no-CA flag, for example "…
            // Token=WithoutCa IsNoCa=1" after the Ignore path, or "… Token= IsNoCa=0" when the PIN
            // is empty.
            IPCHelper.CallIPCServer(out proc, @"IpcPlatform_TorveRex.Detection.IPC2PageIpc Token=" + CAPwd + (this.NoCACheck ? " IsNoCa=1" : " IsNoCa=0"));
            // This loop has no poll cap; it ends only on a true "checkRet_loadCheck" message or
            // when the helper process exits.
            while (hasKey)
            {
                Queue<KeyValuePair<string, IpcMsg>> messageQueue = ChannelQueue.qMsg;
                if (messageQueue != null && messageQueue.Count > 0)
                {

                    // Peek first and dequeue only messages carrying the expected header; a message
                    // with any other header stays at the head, and the loop sleeps and looks
                    // again.
                    var t = messageQueue.Peek();
                    // CkResult is written on this worker thread and read just below when filling
                    // retDict.
                    this.CkResult = t;
                    if (t.Value.msgHead.Equals("#TorveRex%!!!"))
                    {
                        messageQueue.Dequeue();
                    }
                    else
                    {
                        Thread.Sleep(100);
                        continue;
                    }

                    // Post is asynchronous, so the UI update for this message may run after later
                    // messages have already been dequeued here.
                    m_SyncContext.Post(this.SetCheckOrFixUserControlsImage, t);

                    // The final summary message ends polling only when it reports true; it is
                    // still posted, which makes the UI switch to the result page.
                    if (t.Key.Equals("checkRet_loadCheck"))
                    {
                        if (CkResult.Value.IsTrue())
                        {
                            hasKey = false;
                        }
                    }

                    // Remove followed by Add keeps only the latest result per key; a repeated key
                    // overwrites the earlier one.
                    if (retDict.ContainsKey(CkResult.Key))
                    {
                        retDict.Remove(CkResult.Key);
                    }
                    retDict.Add(CkResult.Key, CkResult.Value);

                    
                }

                //异常退出检测
                if (proc.HasExited)
                {
                    // After the helper exits, whatever is left in the queue is drained with the
                    // same header rule, until a true summary message arrives or the queue is
                    // empty.
                    while (messageQueue != null && hasKey != false)
                    {
                        if (messageQueue.Count > 0)
                        {
                            var tmpMsg = messageQueue.Peek();
                            this.CkResult = tmpMsg;
                            if (tmpMsg.Value.msgHead.Equals("#TorveRex%!!!"))
                            {
                                messageQueue.Dequeue();
                            }
                            else
                            {
                                Thread.Sleep(100);
                                continue;
                            }

                            m_SyncContext.Post(this.SetCheckOrFixUserControlsImage, tmpMsg);

                            if (tmpMsg.Key.Equals("checkRet_loadCheck"))
                            {
                                if (CkResult.Value.IsTrue())
                                {
                                    hasKey = false;   //如果都确认进程是死亡的了，把队列数据都处理完，结束循环
                                }
                            }
                            // The indexer overwrites any earlier value for the key, with the same
                            // effect as the Remove/Add pair above.
                            retDict[CkResult.Key] = CkResult.Value;
                        }
                        else
                        {
                            break;
                        }

                        Thread.Sleep(100);
                    }

                    // i is pushed past MAXLISTEN so the kill branch below is taken; because the
                    // process has already exited, neither the kill nor the "Ex#" post happens.
                    i = MAXLISTEN + 1;
                    break;
                }
                Thread.Sleep(100);
            }
            // The report is built from the last value per key, on this worker thread, before the
            // helper is waited on.
            ReportBuilder.BuildReport(retDict);

            // i is still 0 here unless the helper exited first, so a normal finish waits for the
            // helper to exit.
            if (i < MAXLISTEN)
            {
                proc.WaitForExit();
            }
            else
            {
                if (proc != null && !proc.HasExited)
                {
                    proc.Kill();
                    m_SyncContext.Post(this.SetCheckOrFixUserControlsImage, new KeyValuePair<string, bool>("Ex#", true));
                }
            }

            // Manual-check repair buttons stay disabled while the helper runs and are enabled only
            // after it has finished.
            m_SyncContext.Post(this.SetBtnRepairEnable, null);

            //如果执行修复后重新检测，进入检测通过或提示需修护
            if (execType.ToString().Equals("repair"))
            {
                // Runs only when execType is "repair", and checks the row states after the
                // recheck.
                CheckRepairSuccess();
            }
            // Allows a return to the home page again once this check has fully finished.
            homePageFlag = true;

        }


        /// <summary>
        /// 提示用户是否修复成功
        /// </summary>
        private void CheckRepairSuccess()
        {
            // Called from the check thread, so it marshals itself to the UI thread with the same
            // handle wait as InitUserControls.
            if (this.InvokeRequired)
            {
                //等待创建句柄
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                        return;
                }
                RepairCallBack method = new RepairCallBack(CheckRepairSuccess);
                this.Invoke(method);
            }
            else
            {
                try
                {
                    foreach (Control con in this.skPanelCkItems.Controls)
                    {
                        if (con is CheckOrFixUserControls)
                        {
                            // Any row whose CheckJobStatus is 0, hidden failure copies included,
                            // throws so that control jumps to the catch; the success dialog and
                            // SuccessPage(1) are reached only when no row has status 0.
                            if ((con as CheckOrFixUserControls).CheckJobStatus.Equals(0))
                                throw new Exception("has failed repair");
                        }
                    }
                    new AlvorioWinLib.Common.MessageForm(@"修复完成", 2, null, "保证系统稳定运行。", "", "", 0, 0, true).ShowDialog();
                }
                catch (Exception ex)
                {
                    // The failed-repair path sets the info text, logs the exception and returns
                    // before SuccessPage.
                    this.lbCkInfo.Text = "修复完成！";
                    this.lbCkInfo.AutoSize = true;
                    Golobal.Log.Error("Repair End,But Have Error", ex);
                    return;
                }
                // Passing 1 selects the success text used after a repair.
                SuccessPage(1);
            }
        }

        /// <summary>
        /// 设置修复按钮可用
        /// </summary>
        /// <param name="obj"></param>
        private void SetBtnRepairEnable(object obj)
        {
            foreach (Control con in this.skPanelCkItems.Controls)
            {
                if (con is CheckOrFixUserControls)
                {
                    // Only manual-check rows whose repair button is currently visible, meaning
                    // their check did not return 1, are enabled.
                    if ((con as CheckOrFixUserControls).ismanualcheck && (con as CheckOrFixUserControls).GetRepairVisible())
                    {
                        (con as CheckOrFixUserControls).SetRepairEnable(true);
                    }
                }
            }
        }

        /// <summary>
        /// 根据检测结果更新检测项
        /// </summary>
        private void SetCheckOrFixUserControlsImage(object obj)
        {
            // Every posted message counts, including the summary and "Ex#" messages, so the step
            // can exceed the number of check-list rows.
            Int_CurrentCheckStep++;
            KeyValuePair<string, IpcMsg> kvr = (KeyValuePair<string, IpcMsg>)obj;
            // Keeps the latest result per key; ShowRepairTopPage and CountFailedCheck read this
            // dictionary, and only ReturnHomePage_Click clears it.
            CheckStatusDic[kvr.Key] = kvr.Value;
            // Progress is step / rows × Maximum, rounded by Convert.ToInt32 to the nearest even
            // integer on a tie. With 12 rows, step 3 gives 25; with 8 rows, step 1 gives 12.5,
            // which becomes 12; with 15 messages on 12 rows it gives 125.
            int k = Convert.ToInt32((1.0 * Int_CurrentCheckStep) / dt_CheckList.Tables[0].Rows.Count * skProBarCk.Maximum);
            // The bar is capped at Maximum, while the percent label gets the raw value, so it can
            // read above 100%.
            this.skProBarCk.Value = k > this.skProBarCk.Maximum ? skProBarCk.Maximum : k;
            this.ChangeAbovePictureBox(k);

            string key = kvr.Key;
            // The summary message switches the top area to the result page and updates no row.
            if (key == "checkRet_loadCheck")
            {
                ShowRepairTopPage();//程序运行完检测项结果按结果赋值，设置顶部图片和文案
                return;
            }
            else if (key == "Ex#")
            {
                ShowExeptionPage();
                return;
            }
            else
            {
                // Finds the normal row named prefix plus result key; the break below stops at the
                // first match.
                foreach (Control item in skPanelCkItems.Controls) //各检测项结果赋值
                {
                    string t_key = kvr.Key;
                    if (item is CheckOrFixUserControls && item.Name.Equals(CHECKITEM_CONTROL_PREFNAME + t_key))
                    {
                        // Manual-check rows hide their repair button on result 1; otherwise the
                        // button is shown but disabled until SetBtnRepairEnable runs after the
                        // helper ends.
                        if ((item as CheckOrFixUserControls).ismanualcheck)    //判断是不是隔离检查项
                        {
                            // rtnResut is a numeric string; a value that is not numeric makes
                            // Convert.ToInt32 throw FormatException.
                            if (Convert.ToInt32(kvr.Value.rtnResut) == 1)
                            {
                                (item as CheckOrFixUserControls).SetRepairVisible(false);
                            }
                            else
                            {
                                (item as CheckOrFixUserControls).SetRepairEnable(false); //属于隔离检查项且出错，点击按钮不可用(关闭IPC进程结束后设置可用)
                                (item as CheckOrFixUserControls).SetRepairVisible(true);
                            }
                        }
                        (item as CheckOrFixUserControls).CheckJobStatus = Convert.ToInt32(kvr.Value.rtnResut);

                        if (kvr.Value.rtnExtends != null && kvr.Value.rtnExtends.ContainsKey("resValue"))
                        {
                            string resValue = kvr.Value.rtnExtends["resValue"];
                            // The text is split on '@', one leading '&' is dropped from each part,
                            // and the parts are joined with no separator: "a@&b@c" becomes "abc".
                            string[] spl = resValue.Split(new char[] { '@' });
                            resValue = "";
                            foreach (string sp in spl)
                            {
                                if (sp.StartsWith("&"))
                                {
                                    resValue += sp.Substring(1);
                                }
                                else
                                {
                                    resValue += sp;
                                }
                            }
                            (item as CheckOrFixUserControls).SetLabel2(resValue, kvr.Value.rtnResut == "4" ? ColorTranslator.FromHtml("#999999") : ColorTranslator.FromHtml("#D91F38"));
                        }
                        else
                        {
                            (item as CheckOrFixUserControls).SetLabel2("");
                        }

                        // Only the first matching row is updated for this message.
                        break;
                    }

                    // This test runs for every control visited before the matching row; when it
                    // fires, the modal message shows and the loop stops, so that result is not
                    // applied to its row.
                    if (key == "checkRet_CACert" && kvr.Value.rtnMsg.Equals("4"))
                    {
                        new AlvorioWinLib.Common.MessageForm(@"检测异常退出，请重新检测！", 2, null, "保证系统稳定运行。", "", "", 0, 0, true).ShowDialog();
                        break;
                    }
                }

                // Second pass over the failure copies: a copy is shown for any result other than 1
                // and given the same status and detail text as its normal row.
                foreach (Control item in skPanelCkItems.Controls) //隐藏里面的异常项
                {
                    string t_key = kvr.Key;
                    if (item is CheckOrFixUserControls && item.Name.Equals(CHECKITEM_CONTROL_PREFNAME + t_key + Name_Wrong))
                    {
                        item.Visible = true;
                        if (Convert.ToInt32(kvr.Value.rtnResut) == 1)
                        {
                            // A check that passed keeps its failure copy hidden, so the failures
                            // section lists only checks that did not pass.
                            item.Visible = false;//检测ok的项，带*号的也不显示
                        }
                        else
                        {
                            (item as CheckOrFixUserControls).CheckJobStatus = Convert.ToInt32(kvr.Value.rtnResut); //检测不ok的项，不管是否带*号的都显示

                            if (kvr.Value.rtnExtends != null && kvr.Value.rtnExtends.ContainsKey("resValue"))
                            {
                                string resValue = kvr.Value.rtnExtends["resValue"];
                                string[] spl = resValue.Split(new char[] { '@' });
                                resValue = "";
                                foreach (string sp in spl)
                                {
                                    if (sp.StartsWith("&"))
                                    {
                                        resValue += sp.Substring(1);
                                    }
                                    else
                                    {
                                        resValue += sp;
                                    }
                                }
                                (item as CheckOrFixUserControls).SetLabel2(resValue, kvr.Value.rtnResut == "4" ? ColorTranslator.FromHtml("#999999") : ColorTranslator.FromHtml("#D91F38"));
                            }
                            else
                            {
                                (item as CheckOrFixUserControls).SetLabel2("");
                            }
                            break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 设置检测项table的显示与隐藏
        /// </summary>
        private void SetCheckOrFixUserControlsVisible(string checkmode = "")
        {
            // Mode "16" shows only rows of groups "3" and "4" and hides the titles of groups "6"
            // and "@1"; failure copies carry "_Wrong" group names, so they are hidden too.
            if (checkmode == "16")
            {
                foreach (Control item in skPanelCkItems.Controls)
                {
                    if (item is CheckOrFixUserControls)
                    {
                        if ((item as CheckOrFixUserControls).GroupName != "3" && (item as CheckOrFixUserControls).GroupName != "4" && (item as CheckOrFixUserControls).GroupName != "Title_Error")
                            (item as CheckOrFixUserControls).Visible = false;
                        else
                            (item as CheckOrFixUserControls).Visible = true;
                    }
                    else if (item is TitleUserControl)
                    {
                        if ((item as TitleUserControl).GroupName == "_Wrong" || (item as TitleUserControl).GroupName == "6_Wrong" || (item as TitleUserControl).GroupName == "6" || (item as TitleUserControl).GroupName == "@1")
                            (item as TitleUserControl).Visible = false;
                        else
                            (item as TitleUserControl).Visible = true;
                    }
                }
            }
            else if (checkmode == "9")
            {
                // Modes "9" and "5" both hide rows and titles of groups "3" and "4"; "5"
                // additionally makes every other title visible.
                foreach (Control item in skPanelCkItems.Controls)
                {
                    if (item is CheckOrFixUserControls)
                    {
                        if ((item as CheckOrFixUserControls).GroupName == "3" || (item as CheckOrFixUserControls).GroupName == "4")
                            (item as CheckOrFixUserControls).Visible = false;
                    }
                    else if (item is TitleUserControl)
                    {
                        if ((item as TitleUserControl).GroupName == "3" || (item as TitleUserControl).GroupName == "4")
                            (item as TitleUserControl).Visible = false;
                    }
                }
            }
            else if (checkmode == "6")
            {
                // Mode "6" hides group "3" only and shows all other titles.
                foreach (Control item in skPanelCkItems.Controls)
                {
                    if (item is CheckOrFixUserControls)
                    {
                        if ((item as CheckOrFixUserControls).GroupName == "3")
                            (item as CheckOrFixUserControls).Visible = false;
                    }
                    else if (item is TitleUserControl)
                    {
                        if ((item as TitleUserControl).GroupName == "3")
                            (item as TitleUserControl).Visible = false;
                        else
                            (item as TitleUserControl).Visible = true;
                    }
                }
            }
            else if (checkmode == "5")
            {
                foreach (Control item in skPanelCkItems.Controls)
                {
                    if (item is CheckOrFixUserControls)
                    {
                        if ((item as CheckOrFixUserControls).GroupName == "3" || (item as CheckOrFixUserControls).GroupName == "4")
                            (item as CheckOrFixUserControls).Visible = false;
                    }
                    else if (item is TitleUserControl)
                    {
                        if ((item as TitleUserControl).GroupName == "3" || (item as TitleUserControl).GroupName == "4")
                            (item as TitleUserControl).Visible = false;
                        else
                            (item as TitleUserControl).Visible = true;
                    }
                }
            }
            else
            {
                // Any other value, including the initial empty HasChoose, falls into this branch.
                foreach (Control item in skPanelCkItems.Controls)
                {
                    if (item is CheckOrFixUserControls)
                    {
                        if ((item as CheckOrFixUserControls).GroupName == "4")
                        {
                            if (this.NoCACheck)
                                (item as CheckOrFixUserControls).Visible = false;
                            else
                                (item as CheckOrFixUserControls).Visible = true;
                        }

                        if ((item as CheckOrFixUserControls).GroupName == "3" || (item as CheckOrFixUserControls).GroupName == "4")
                            (item as CheckOrFixUserControls).Visible = false;
                        // Group "7" rows and titles are always made visible in this mode.
                        if ((item as CheckOrFixUserControls).GroupName == "7")
                            (item as CheckOrFixUserControls).Visible = true;
                    }
                    else if (item is TitleUserControl)
                    {
                        if ((item as TitleUserControl).GroupName == "4")
                        {
                            if (this.NoCACheck)
                                (item as TitleUserControl).Visible = false;
                            else
                                (item as TitleUserControl).Visible = true;
                        }
                        if ((item as TitleUserControl).GroupName == "3" || (item as TitleUserControl).GroupName == "4")
                            (item as TitleUserControl).Visible = false;
                        if ((item as TitleUserControl).GroupName == "7")
                            (item as TitleUserControl).Visible = true;
                    }
                }
            }

        }

        /// <summary>
        /// 异常退出检测
        /// </summary>
        private void ShowExeptionPage()
        {
            // Forces the repair-page branch, so the failure panel and its failed-count text appear
            // under the error box.
            needRepair = true;
            homePageFlag = true;

            if (needRepair)
            {
                RepairPage();
            }
            else
            {
                SuccessPage(0);
            }

            // Modal, so the top-panel swap below happens only after the user closes the box.
            MsgBox.ShowError("很遗憾，检测过程中发生异常退出，请您重新尝试检测！");

            // The result header takes the top slot at the cached bar size, while the progress
            // header is moved off-screen.
            this.skCkTop.Location = new Point(0, 0);
            this.skCkTop.Dock = DockStyle.Top;
            this.skCkTop.Size = cachePanelBar;
            this.skCkTop.Focus();

            this.skPanelTop.Size = hideSize;
            this.skPanelTop.Location = hideLoaction;
        }

        /// <summary>
        ///  切换到结果页
        /// </summary>
        private void ShowRepairTopPage()
        {
            // Any non-true result requires repair, except the "checkRet_CACert" and "checkRet_DOT"
            // keys. If only those two failed, the success page is shown, although CountFailedCheck
            // still counts them.
            needRepair = false;
            foreach (var item in CheckStatusDic)
            {
                if (!item.Value.IsTrue() && !item.Key.Equals("checkRet_CACert") && !item.Key.Equals("checkRet_DOT"))
                {
                    needRepair = true;
                }
            }
            if (needRepair)
            {
                RepairPage();
            }
            else
            {
                SuccessPage(0);
            }
            // Swaps the progress header for the result header using the same off-screen technique
            // as the page switch; ReturnHomePage_Click restores it.
            this.skCkTop.Location = new Point(0, 0);
            this.skCkTop.Dock = DockStyle.Top;
            this.skCkTop.Size = cachePanelBar;
            this.skCkTop.Focus();

            this.skPanelTop.Size = hideSize;
            this.skPanelTop.Location = hideLoaction;
        }

        /// <summary>
        /// 显示检测结果需修护
        /// </summary>
        private void RepairPage()
        {
            //kill pagetop进程 & ie签名代理进程
            IPCHelper.KillSignPage();

            // panError and panSuccess share the result header, so exactly one of the two is made
            // visible.
            this.panError.Visible = true;
            this.panSuccess.Visible = false;
            this.btnRepair.Text = "马上修护";
            this.lblReCheck.Visible = true;
            this.lbCkInfo.AutoSize = true;

            // The count comes from CheckStatusDic, so it includes failures from keys that did not
            // trigger repair. Three failures give the text with 3 in red.
            if (CountFailedCheck() == 0)
            {
                this.lbCkInfo.Text = "检测完成 - 未发现异常。";
            }
            else
            {
                this.lbCkInfo.Text = "检测完成 – 共发现<font color=\"#D91F38\">" + CountFailedCheck().ToString() + "</font>余项可能出现的异常。";
            }
        }

        /// <summary>
        /// 检测通过页面,需要对参数特别处理
        /// </summary>
        private void SuccessPage(int RepairCount)
        {
            // Clears needRepair, so the next btnRepair click rechecks instead of repairing.
            needRepair = false;
            this.panError.Visible = false;
            this.panSuccess.Visible = true;
            this.btnRepair.Text = "再次检测";
            this.lblReCheck.Visible = false;
            this.lblSuccess.AutoSize = true;
            // A positive count selects the wording used after a repair; both texts show CheckCount
            // as computed by GetCheckCount.
            if (RepairCount > 0)
            {
                this.lblSuccess.Text = "工具共检测了<font color=\"#00C426\">" + CheckCount.ToString() + "</font>大项内容,本机环境稳定运行。<p>如有问题,请联系技术人员进行远程辅助";
            }
            else
            {
                this.lblSuccess.Text = "共完成了<font color=\"#00C426\">" + CheckCount.ToString() + "</font>项检查,本机环境稳定运行。<p>如有问题,请联系技术人员进行远程辅助";

            }
        }

        /// <summary>
        /// 修复环境处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRepair_Click(object sender, EventArgs e)
        {
            if (DetectionContext.Instance.CAType.Equals("FOS_ZJCA_BJCA"))
            {
                // For this CA type, a click while needRepair is set only clears the flag and
                // returns, so the button's next click takes the recheck path.
                if (needRepair == false)
                {

                    ReturnHomePage_Click(null, null);
                    skBtnMainCk_Click(sender, e);
                }
                else
                {
                    needRepair = false;
                    return;
                }
            }
            // Without pending repairs the button acts as "再次检测": it returns home and starts a
            // check, and the non-null sender counts as a user click.
            if (needRepair == false)
            {

                ReturnHomePage_Click(null, null);
                skBtnMainCk_Click(sender, e);
                return;
            }
            // Blocks a return home while the repair tool runs.
            homePageFlag = false;

            this.lbCkInfo.AutoSize = true;
            this.lbCkInfo.Text = "请完成修护...（如果您点击取消按钮，需再次检测）";

            //写修护工具的注册表信息
            IPCHelper.ExecTools_i tool = new IPCHelper.ExecTools_i();
            // The repair tool's registry entries are written before the tool is started.
            tool.DoRepairToolReg();

            string Path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"repairfolder\");
            string versions = DetectionContext.Instance.DriverVersions;
            // With HasControl "4", the driver package named by DriverVersions must already be in
            // repairfolder; the path ends in a backslash, so plain concatenation forms the file
            // path. If the file is missing, only the download tip is shown and the user must click
            // again.
            if (DetectionContext.Instance.HasControl.Equals("4") && !File.Exists(Path + versions))
            {
                skCkTop.Controls.Add(downloadTips);
                downloadTips.Text = "正在下载智能驱动，请稍等...";
                // Looks the label up by the Name "downloadTips" given in InitUpdateIE.
                skCkTop.Controls["downloadTips"].Visible = true;
                return;
            }
            else
            {
                // The area code is looked up from the configured area alias and selects which
                // repair the tool runs.
                string AreaCode = BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.AreaAliasName);

                RepairTool tool2 = new RepairTool();
                tool2.DoRepair(AreaCode);//执行具体的修护
            }
            // With HasControl "4" no CA prompt or recheck follows the repair.
            if (DetectionContext.Instance.HasControl.Equals("4"))
                return;

            // Leftover helper processes are killed before prompting, so the recheck starts without
            // old helpers still running.
            Function.KillProcess();

            CAExistForm frmca = new CAExistForm();
            frmca.StartPosition = FormStartPosition.CenterParent;
            DialogResult res = frmca.ShowDialog();
            if (res == DialogResult.OK)
            {
                frmca.Dispose();
                InputForm inputfrm = new InputForm();
                inputfrm.StartPosition = FormStartPosition.CenterParent;
                DialogResult res2 = inputfrm.ShowDialog();
                if (res2 == DialogResult.OK)
                {
                    CAPwd = inputfrm.UserPin;
                    // Runs only when both the CA dialog and the PIN dialog return OK; the PIN is
                    // stored first so the recheck can use it.
                    ReCheck();
                }
            }


        }

        /// <summary>
        /// 重新检测
        /// </summary>
        private void ReCheck()
        {
            // The flag is set first, because ReturnHomePage_Click does nothing while it is false.
            homePageFlag = true;
            ReturnHomePage_Click(null, null);
            // A null sender still reaches StartNormalCheck when the marker is present, so the CA
            // dialog opens again there.
            skBtnMainCk_Click(null, null);
        }

        private void skBtnMainCk_Before()
        {
            // Visibility for the current HasChoose is applied before every check start.
            SetCheckOrFixUserControlsVisible(this.HasChoose);
            try
            {
                // The logger path is built from the detection folder of the current area code plus
                // "page\wssvnLog.exe".
                string wsspath = Path.Combine(Function.GetDetectionPath(BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.AreaAliasName)), "page\\wssvnLog.exe");
                Process[] wss = System.Diagnostics.Process.GetProcessesByName("wssvnLog");
                // Started only if the file exists and no process named "wssvnLog" is already
                // running, so repeated checks do not spawn duplicates.
                if (File.Exists(wsspath) && wss.Length == 0)
                {
                    System.Diagnostics.Process.Start(wsspath);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, so a check still starts without the logger.
                Golobal.Log.Error("启动wssvnLog出错", e);
            }
        }

        private void lblReCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This link only returns home, and like the button it is ignored while a check is
            // running.
            ReturnHomePage_Click(null, null);
        }
        /// <summary>
        /// 退出检测页面，回到首页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReturnHomePage_Click(object sender, EventArgs e)
        {
            // Ignored while a check or repair is running; otherwise the whole page is reset to its
            // pre-check state.
            if (homePageFlag)
            {
                LoadRecTime();
                // Restores the home panels to the cached position and sizes that CheckActive and
                // the result swap changed.
                this.skPanelTop.Location = this.cachePanelLoaction;
                this.skPanelTop.Size = this.cachePanelBar;

                this.skMainPage.Location = cachePanelLoaction;
                this.skMainPage.Size = cachePanelSize;

                this.skCheckPage.Dock = DockStyle.None;
                this.skCheckPage.Location = this.hideLoaction;

                // Every row goes back to status 2 with empty detail text, and failure copies are
                // hidden again, so the next run starts from a neutral list.
                foreach (Control item in skPanelCkItems.Controls)
                {
                    if (item is CheckOrFixUserControls)
                    {
                        (item as CheckOrFixUserControls).CheckJobStatus = 2;
                        (item as CheckOrFixUserControls).SetLabel2("");

                        bool tmp = (item as CheckOrFixUserControls).Name.Contains(Name_Wrong);
                        if (tmp)
                        {
                            (item as CheckOrFixUserControls).Visible = false;
                        }

                    }
                }
                this.skProBarCk.Value = 0;

                this.skCkTop.Size = hideSize;
                this.skCkTop.Location = hideLoaction;
                this.lblPercent.Text = "---%";
                this.downloadTips.Text = "";
                // NoCACheck is reset so the next check goes through the CA dialog again.
                NoCACheck = false;

                // Clearing the results here is what keeps failures from one run out of the next
                // run's counts.
                CheckStatusDic.Clear();
            }
        }

        /// <summary>
        /// 初始化修护IE链接与下载提示
        /// </summary>
        private void InitUpdateIE()
        {
            this.UpdateIE.Name = "UpdateIELinkLabel";
            this.UpdateIE.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.UpdateIE.LinkColor = System.Drawing.Color.Gray;
            this.UpdateIE.ActiveLinkColor = System.Drawing.Color.Orange;
            this.skCkTop.Controls.Add(this.UpdateIE);
            this.UpdateIE.TextAlign = ContentAlignment.MiddleLeft;
            this.UpdateIE.Text = "看不到检测项？修复";
            this.UpdateIE.AutoSize = true;
            // AutoSize has already sized the link to its text, so its Width places it 5 px left of
            // lblReCheck on the same line.
            this.UpdateIE.Location = new Point(this.lblReCheck.Location.X - this.UpdateIE.Width - 5, this.lblReCheck.Location.Y);
            // Starts hidden; only its click handler is wired here.
            this.UpdateIE.Visible = false;
            this.UpdateIE.Click += new EventHandler(this.UpdateIE_Click);

            // The Name is what btnRepair_Click uses to find this label in skCkTop.Controls.
            this.downloadTips.Name = "downloadTips";
            this.downloadTips.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.downloadTips.TextAlign = ContentAlignment.MiddleLeft;
            this.downloadTips.Text = "正在下载智能驱动，请稍等...";
            this.downloadTips.AutoSize = true;
            // Placed near the middle of the result header: with the designer width, 1704 / 2 − 75
            // = 777, on the same line as the repair link; it is added to the header only when a
            // download is pending.
            this.downloadTips.Location = new Point(skCkTop.Width/2-75, UpdateIE.Location.Y);

        }
        /// <summary>
        /// 修护
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateIE_Click(object sender, EventArgs e)
        {
            // Set first, so the user can still return home while the installer runs.
            homePageFlag = true;
            string ieName = "";
            string windowsVersion = "";
            windowsVersion = Environment.OSVersion.Version.Major.ToString();
            // Major version 5 gets only a message and no installer.
            if (windowsVersion == ""||windowsVersion=="5")
            {
                MsgBox.ShowInformation("windowsXP下暂不支持ie修护，请更新浏览器!");
                return;
            }
            // An empty result, when the WMI query fails, matches neither branch, so nothing
            // happens.
            string s = Distinguish64or32System();
            //根据OS位数和windows版本下载相应ie
            if (s == "32")
            {
                // The installer file name is the last segment of the download URL with ".shtml"
                // replaced by ".exe": "x.shtml" becomes "x.exe".
                ieName =Path.GetFileName(DetectionContext.Instance.Download_UrlIEx86).Replace(".shtml", ".exe"); //修改ie32xp文件名，这不是个好办法
                CheckandStart(ieName);
               

            }
            else if(s == "64")
            {
                ieName = Path.GetFileName(DetectionContext.Instance.Download_UrlIEx64).Replace(".shtml", ".exe"); //修改ie64xp文件名，这不是个好办法
                CheckandStart(ieName);
               
            }
        }
        //检查安装包，若不存在，等待下载，存在，直接启动
        private void CheckandStart(string IEname)
        {
            try
            {
                string Path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"repairfolder\");
                // If the installer is not yet in repairfolder, the download tip is shown and a
                // background thread waits for the file; otherwise the installer starts at once.
                if (!File.Exists(Path + IEname))
                {
                    skCkTop.Controls.Add(downloadTips);
                    (this.CheckThread = new Thread(() => { this.CalculatePercentage(60000000, IEname); })).IsBackground = true;
                    // The waiting thread replaces CheckThread and is a background STA thread, like
                    // the check thread.
                    this.CheckThread.SetApartmentState(ApartmentState.STA);
                    this.CheckThread.Start();

                }
                else
                {
                    System.Diagnostics.Process.Start(Path + IEname);
                }
            }
            catch (Exception ask)
            {
                // Any failure while checking or starting the installer is only logged.
                Golobal.Log.Error("check and start install package error" + ask);
            }
        }
        /// <summary>
        /// 等待安装包出现后启动
        /// </summary>
        /// <param name="filelength"></param>
        /// <param name="filename"></param>
        private void CalculatePercentage(long filelength, string filename)
        {

            string Path = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"repairfolder\");
            // Polls File.Exists with no delay until the file appears; as a background thread it
            // ends with the process if the file never arrives.
            do
            {
            } while (File.Exists(Path + filename) == false);
            System.Diagnostics.Process.Start(Path + filename);
        }
        /// <summary>
        /// 根据OS和win32位数修复相应IE
        /// </summary>
        /// <returns></returns>
        private string Distinguish64or32System()
        {
            try
            {
                string addressWidth = string.Empty;
                // Queries Win32_Processor through WMI on the local CIMV2 namespace for the address
                // width.
                System.Management.ConnectionOptions Conn = new System.Management.ConnectionOptions();
                System.Management.ManagementScope Scope = new System.Management.ManagementScope("\\\\Localhost\\Root\\CIMV2", Conn);
                System.Management.ObjectQuery Query = new System.Management.ObjectQuery("select AddressWidth from Win32_Processor");
                System.Management.ManagementObjectSearcher Searcher = new System.Management.ManagementObjectSearcher(Scope, Query);
                foreach (System.Management.ManagementObject WmiObject in Searcher.Get())
                {
                    // Each processor overwrites the value, so the last one enumerated wins; with
                    // none, the empty string is returned.
                    addressWidth = WmiObject["AddressWidth"].ToString();
                }
                return addressWidth;
            }
            catch
            {
                // Any WMI failure yields an empty string, which the caller treats as neither 32
                // nor 64.
                return string.Empty;
            }
        }

        /// <summary>
        /// 计算检测项失败数量
        /// </summary>
        /// <returns></returns>
        private int CountFailedCheck()
        {
            int i = 0;
            foreach (var item in CheckStatusDic)
            {
                // Every non-true result counts, including the keys that ShowRepairTopPage excludes
                // from the repair decision.
                if (!item.Value.IsTrue())
                    i++;
            }
            return i;
        }

        /// <summary>
        /// 获取检测项总数量
        /// </summary>
        private int GetCheckCount(DialogResult res = DialogResult.Ignore)
        {
            CheckCount = 0;
            List<string> temp = new List<string>();
            // Ignore (the default) counts types "@1", "5" and "6"; OK also counts "4"; any other
            // dialog result leaves the list empty and the count at 0. For rows typed "@1", "@1",
            // "4", "5", "6", "7", Ignore gives 4 and OK gives 5.
            if (res == DialogResult.Ignore)
            {
                temp.AddRange(new string[] { "@1", "5", "6" });
            }
            else if (res == DialogResult.OK)
            {
                temp.AddRange(new string[] { "@1", "4", "5", "6" });
            }

            if (temp.Count > 0)
            {
                // Reads dt_CheckList, so the list must have been loaded by InitUserControls before
                // a check is started.
                foreach (DataRow dr in dt_CheckList.Tables[0].Rows)
                {
                    if (temp.Contains(dr["checkitemtype"].ToString()))
                    {
                        CheckCount++;
                    }
                }
            }
            return CheckCount;
        }

        /// <summary>
        /// 用户控件释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed explicitly here; child controls
            // are disposed by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region 组件设计器生成的代码



       /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 检测项的容纳panel
        /// </summary>
        private DSkin.Controls.DSkinPanel skCheckPage;
        /// <summary>
        /// 检测项滚动条嵌套的带有进度条背景的容纳panel
        /// </summary>
        private DSkin.Controls.DSkinPanel skPanelCkItemsBack;
        /// <summary>
        /// 检测项顶部
        /// </summary>
        private DSkin.Controls.DSkinPanel skPanelTop;
        /// <summary>
        /// 隔离检查项中的修护按钮（主要是隔离Key）
        /// </summary>
        private TalreNex.Controls.BlueButton btnRepair;
        /// <summary>
        /// 结果界面顶部
        /// </summary>
        private DSkin.Controls.DSkinPanel skCkTop;
        /// <summary>
        /// 结果界面：图片：失败或通过
        /// </summary>
        private DSkin.Controls.DSkinPictureBox picBoxCk;
        /// <summary>
        /// 结果界面：小图标：重新检测
        /// </summary>
        private LinkLabel lblReCheck;
        /// <summary>
        /// 检测项加载的滚动panel
        /// </summary>
        private DSkin.Controls.DSkinPanel skPanelCkItems;
        /// <summary>
        /// Failure part of the result header; RepairPage shows it and SuccessPage hides it.
        /// </summary>
        private DSkin.Controls.DSkinPanel panError;
        /// <summary>
        /// Home-page image beside the start button, in the top home panel.
        /// </summary>
        private DSkin.Controls.DSkinPictureBox picBoxWelcome;
        /// <summary>
        /// 一键检测按钮
        /// </summary>
        private TalreNex.Controls.BlueButton skBtnMainCk;
        /// <summary>
        /// 首页panel
        /// </summary>
        private DSkin.Controls.DSkinPanel skMainPage;
        /// <summary>
        /// 上次检测时间title
        /// </summary>
        private System.Windows.Forms.Label lbTimeTitle;
        /// <summary>
        /// 上次检测时间
        /// </summary>
        private System.Windows.Forms.Label RecCkTimeLabel;
        /// <summary>
        /// 结果界面：一段信息提示
        /// </summary>
        private DSkin.Controls.DSkinHtmlLabel lbCkInfo;
        /// <summary>
        /// 结果界面-结果通过-panel容纳
        /// </summary>
        private DSkin.Controls.DSkinPanel panSuccess;
        /// <summary>
        /// 结果界面-结果通过-文字信息
        /// </summary>
        private DSkin.Controls.DSkinHtmlLabel lblSuccess;
        /// <summary>
        /// 结果界面-结果通过-图片
        /// </summary>
        private DSkin.Controls.DSkinPictureBox picSuccess;
        /// <summary>
        /// 首页-上-panel
        /// </summary>
        private DSkin.Controls.DSkinPanel panelTop;
        private System.Windows.Forms.Panel skPanelMiddle;
        /// <summary>
        /// 首页-中-panel
        /// </summary>
        private System.Windows.Forms.Panel panelMiddle;
        /// <summary>
        /// 首页-下-panel
        /// </summary>
        private System.Windows.Forms.Panel panelBottom;
        /// <summary>
        /// 首页检测页面顶部
        /// </summary>
        private DSkin.Controls.DSkinPanel checkPanTop;
        /// <summary>
        /// 检测页面：右侧的百分比数值
        /// </summary>
        private System.Windows.Forms.Label lblPercent;
        /// <summary>
        /// 检测页面：正在检测中...
        /// </summary>
        private System.Windows.Forms.Label lblInfo;
        /// <summary>
        /// 检测页面：进度条
        /// </summary>
        private DSkin.Controls.DSkinProgressBar skProBarCk;
        /// <summary>
        /// 页面切换后，具体检测时，页面大的Gif（时钟动态图）
        /// </summary>
        private DSkin.Controls.DSkinPictureBox picBoxIndetection;
        /// <summary>
        /// 检测页面顶部下方背景面板
        /// </summary>
        private DSkin.Controls.DSkinPanel checkPanBottom;
        /// <summary>
        /// 结果页面顶部上方面板
        /// </summary>
        private DSkin.Controls.DSkinPanel resultPanTop;
        /// <summary>
        /// 结果页面顶部下方背景面板
        /// </summary>
        private DSkin.Controls.DSkinPanel resultPanBottom;
        

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetectionPage));
            this.skCheckPage = new DSkin.Controls.DSkinPanel();
            this.skPanelCkItemsBack = new DSkin.Controls.DSkinPanel();
            this.skPanelCkItems = new DSkin.Controls.DSkinPanel();
            this.skPanelTop = new DSkin.Controls.DSkinPanel();
            this.checkPanBottom = new DSkin.Controls.DSkinPanel();
            this.checkPanTop = new DSkin.Controls.DSkinPanel();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.skProBarCk = new DSkin.Controls.DSkinProgressBar();
            this.picBoxIndetection = new DSkin.Controls.DSkinPictureBox();
            this.skCkTop = new DSkin.Controls.DSkinPanel();
            this.resultPanBottom = new DSkin.Controls.DSkinPanel();
            this.resultPanTop = new DSkin.Controls.DSkinPanel();
            this.btnRepair = new TalreNex.Controls.BlueButton();
            this.panError = new DSkin.Controls.DSkinPanel();
            this.lbCkInfo = new DSkin.Controls.DSkinHtmlLabel();
            this.picBoxCk = new DSkin.Controls.DSkinPictureBox();
            this.lblReCheck = new System.Windows.Forms.LinkLabel();
            this.panSuccess = new DSkin.Controls.DSkinPanel();
            this.lblSuccess = new DSkin.Controls.DSkinHtmlLabel();
            this.picSuccess = new DSkin.Controls.DSkinPictureBox();
            this.skPanelMiddle = new System.Windows.Forms.Panel();
            this.picBoxWelcome = new DSkin.Controls.DSkinPictureBox();
            this.skBtnMainCk = new TalreNex.Controls.BlueButton();
            this.skMainPage = new DSkin.Controls.DSkinPanel();
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.panelTop = new DSkin.Controls.DSkinPanel();
            this.RecCkTimeLabel = new System.Windows.Forms.Label();
            this.lbTimeTitle = new System.Windows.Forms.Label();
            this.skCheckPage.SuspendLayout();
            this.skPanelCkItemsBack.SuspendLayout();
            this.skPanelTop.SuspendLayout();
            this.checkPanTop.SuspendLayout();
            this.skCkTop.SuspendLayout();
            this.resultPanTop.SuspendLayout();
            this.panError.SuspendLayout();
            this.panSuccess.SuspendLayout();
            this.skMainPage.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // skCheckPage
            // 
            this.skCheckPage.BackColor = System.Drawing.Color.White;
            this.skCheckPage.Controls.Add(this.skPanelCkItemsBack);
            this.skCheckPage.Controls.Add(this.skPanelTop);
            this.skCheckPage.Controls.Add(this.skCkTop);
            this.skCheckPage.Location = new System.Drawing.Point(-10000, -10000);
            this.skCheckPage.Name = "skCheckPage";
            this.skCheckPage.RightBottom = ((System.Drawing.Image)(resources.GetObject("skCheckPage.RightBottom")));
            this.skCheckPage.Size = new System.Drawing.Size(1704, 970);
            this.skCheckPage.TabIndex = 0;
            // 
            // skPanelCkItemsBack
            // 
            this.skPanelCkItemsBack.BackColor = System.Drawing.Color.White;
            this.skPanelCkItemsBack.Controls.Add(this.skPanelCkItems);
            this.skPanelCkItemsBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skPanelCkItemsBack.Location = new System.Drawing.Point(0, 208);
            this.skPanelCkItemsBack.Name = "skPanelCkItemsBack";
            this.skPanelCkItemsBack.RightBottom = ((System.Drawing.Image)(resources.GetObject("skPanelCkItemsBack.RightBottom")));
            this.skPanelCkItemsBack.Size = new System.Drawing.Size(1704, 762);
            this.skPanelCkItemsBack.TabIndex = 1;
            // 
            // skPanelCkItems
            // 
            this.skPanelCkItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skPanelCkItems.AutoScroll = true;
            this.skPanelCkItems.BackColor = System.Drawing.Color.White;
            this.skPanelCkItems.Location = new System.Drawing.Point(0, 0);
            this.skPanelCkItems.Name = "skPanelCkItems";
            this.skPanelCkItems.RightBottom = ((System.Drawing.Image)(resources.GetObject("skPanelCkItems.RightBottom")));
            this.skPanelCkItems.Size = new System.Drawing.Size(1704, 752);
            this.skPanelCkItems.TabIndex = 0;
            this.skPanelCkItems.Text = "skPanelCkItems";
            // 
            // skPanelTop
            // 
            this.skPanelTop.BackColor = System.Drawing.Color.White;
            this.skPanelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skPanelTop.Controls.Add(this.checkPanBottom);
            this.skPanelTop.Controls.Add(this.checkPanTop);
            this.skPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.skPanelTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.skPanelTop.Location = new System.Drawing.Point(0, 0);
            this.skPanelTop.Name = "skPanelTop";
            this.skPanelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("skPanelTop.RightBottom")));
            this.skPanelTop.Size = new System.Drawing.Size(1704, 208);
            this.skPanelTop.TabIndex = 0;
            // 
            // checkPanBottom
            // 
            this.checkPanBottom.BackColor = System.Drawing.Color.Transparent;
            this.checkPanBottom.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topmsgbackground;
            this.checkPanBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.checkPanBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkPanBottom.Location = new System.Drawing.Point(0, 150);
            this.checkPanBottom.Name = "checkPanBottom";
            this.checkPanBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("checkPanBottom.RightBottom")));
            this.checkPanBottom.Size = new System.Drawing.Size(1704, 58);
            this.checkPanBottom.TabIndex = 7;
            this.checkPanBottom.Text = "checkPanBottom";
            // 
            // checkPanTop
            // 
            this.checkPanTop.BackColor = System.Drawing.Color.Transparent;
            this.checkPanTop.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topbarbackground;
            this.checkPanTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.checkPanTop.Controls.Add(this.lblPercent);
            this.checkPanTop.Controls.Add(this.lblInfo);
            this.checkPanTop.Controls.Add(this.skProBarCk);
            this.checkPanTop.Controls.Add(this.picBoxIndetection);
            this.checkPanTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkPanTop.Location = new System.Drawing.Point(0, 0);
            this.checkPanTop.Name = "checkPanTop";
            this.checkPanTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("checkPanTop.RightBottom")));
            this.checkPanTop.Size = new System.Drawing.Size(1704, 150);
            this.checkPanTop.TabIndex = 6;
            this.checkPanTop.Text = "checkPanTop";
            // 
            // lblPercent
            // 
            this.lblPercent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPercent.AutoSize = true;
            this.lblPercent.BackColor = System.Drawing.Color.White;
            this.lblPercent.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPercent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(152)))), ((int)(((byte)(252)))));
            this.lblPercent.Location = new System.Drawing.Point(1541, 70);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(42, 26);
            this.lblPercent.TabIndex = 9;
            this.lblPercent.Text = "---%";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.White;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 14.25F);
            this.lblInfo.Location = new System.Drawing.Point(188, 69);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(145, 25);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "正在检测中。。。";
            // 
            // skProBarCk
            // 
            this.skProBarCk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.skProBarCk.AutoSize = false;
            this.skProBarCk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(224)))), ((int)(((byte)(240)))));
            this.skProBarCk.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(134)))), ((int)(((byte)(134)))));
            this.skProBarCk.DuiBackgroundRender.BorderWidth = 0;
            this.skProBarCk.DuiBackgroundRender.Radius = 20;
            this.skProBarCk.DuiBackgroundRender.RenderBorders = true;
            this.skProBarCk.ForeColor = System.Drawing.Color.White;
            this.skProBarCk.ForeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(148)))), ((int)(((byte)(252))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(52)))), ((int)(((byte)(196)))), ((int)(((byte)(245)))))};
            this.skProBarCk.ForeColorsAngle = 180F;
            this.skProBarCk.Location = new System.Drawing.Point(339, 72);
            this.skProBarCk.Name = "skProBarCk";
            this.skProBarCk.Size = new System.Drawing.Size(1183, 21);
            this.skProBarCk.TabIndex = 6;
            // 
            // picBoxIndetection
            // 
            this.picBoxIndetection.Image = global::TorveRex.Detection.Properties.Resources.indetection;
            this.picBoxIndetection.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.indetection};
            this.picBoxIndetection.Location = new System.Drawing.Point(94, 56);
            this.picBoxIndetection.Name = "picBoxIndetection";
            this.picBoxIndetection.Size = new System.Drawing.Size(64, 57);
            this.picBoxIndetection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxIndetection.TabIndex = 7;
            this.picBoxIndetection.TabStop = false;
            // 
            // skCkTop
            // 
            this.skCkTop.BackColor = System.Drawing.Color.White;
            this.skCkTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.skCkTop.Controls.Add(this.resultPanBottom);
            this.skCkTop.Controls.Add(this.resultPanTop);
            this.skCkTop.Location = new System.Drawing.Point(0, -10000);
            this.skCkTop.Name = "skCkTop";
            this.skCkTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("skCkTop.RightBottom")));
            this.skCkTop.Size = new System.Drawing.Size(1704, 208);
            this.skCkTop.TabIndex = 6;
            this.skCkTop.Text = "skCkTop";
            // 
            // resultPanBottom
            // 
            this.resultPanBottom.BackColor = System.Drawing.Color.Transparent;
            this.resultPanBottom.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topmsgbackground;
            this.resultPanBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.resultPanBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultPanBottom.Location = new System.Drawing.Point(0, 150);
            this.resultPanBottom.Name = "resultPanBottom";
            this.resultPanBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("resultPanBottom.RightBottom")));
            this.resultPanBottom.Size = new System.Drawing.Size(1704, 58);
            this.resultPanBottom.TabIndex = 9;
            this.resultPanBottom.Text = "resultPanBottom";
            // 
            // resultPanTop
            // 
            this.resultPanTop.BackColor = System.Drawing.Color.Transparent;
            this.resultPanTop.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topbarbackground;
            this.resultPanTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.resultPanTop.Controls.Add(this.btnRepair);
            this.resultPanTop.Controls.Add(this.panError);
            this.resultPanTop.Controls.Add(this.lblReCheck);
            this.resultPanTop.Controls.Add(this.panSuccess);
            this.resultPanTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.resultPanTop.Location = new System.Drawing.Point(0, 0);
            this.resultPanTop.Name = "resultPanTop";
            this.resultPanTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("resultPanTop.RightBottom")));
            this.resultPanTop.Size = new System.Drawing.Size(1704, 150);
            this.resultPanTop.TabIndex = 8;
            this.resultPanTop.Text = "resultPanTop";
            // 
            // btnRepair
            // 
            this.btnRepair.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRepair.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnRepair.ButtonBorderWidth = 1;
            this.btnRepair.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRepair.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRepair.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnRepair.ForeColor = System.Drawing.Color.White;
            this.btnRepair.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnRepair.HoverImage = null;
            this.btnRepair.Location = new System.Drawing.Point(1487, 55);
            this.btnRepair.Margin = new System.Windows.Forms.Padding(0);
            this.btnRepair.Name = "btnRepair";
            this.btnRepair.NormalImage = null;
            this.btnRepair.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnRepair.PressedImage = null;
            this.btnRepair.Radius = 4;
            this.btnRepair.ShowButtonBorder = true;
            this.btnRepair.Size = new System.Drawing.Size(89, 32);
            this.btnRepair.TabIndex = 1;
            this.btnRepair.Text = "马上修护";
            this.btnRepair.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRepair.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnRepair.TextPadding = 0;
            this.btnRepair.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnRepair.Click += new System.EventHandler(this.btnRepair_Click);
            // 
            // panError
            // 
            this.panError.BackColor = System.Drawing.Color.Transparent;
            this.panError.Controls.Add(this.lbCkInfo);
            this.panError.Controls.Add(this.picBoxCk);
            this.panError.Location = new System.Drawing.Point(85, 25);
            this.panError.Name = "panError";
            this.panError.RightBottom = ((System.Drawing.Image)(resources.GetObject("panError.RightBottom")));
            this.panError.Size = new System.Drawing.Size(504, 113);
            this.panError.TabIndex = 5;
            // 
            // lbCkInfo
            // 
            this.lbCkInfo.AutoSize = false;
            this.lbCkInfo.BaseStylesheet = null;
            this.lbCkInfo.Location = new System.Drawing.Point(95, 42);
            this.lbCkInfo.Name = "lbCkInfo";
            this.lbCkInfo.Size = new System.Drawing.Size(8, 20);
            this.lbCkInfo.TabIndex = 6;
            this.lbCkInfo.Text = "";
            // 
            // picBoxCk
            // 
            this.picBoxCk.Image = global::TorveRex.Detection.Properties.Resources.repairfailed;
            this.picBoxCk.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.repairfailed};
            this.picBoxCk.Location = new System.Drawing.Point(21, 36);
            this.picBoxCk.Name = "picBoxCk";
            this.picBoxCk.Size = new System.Drawing.Size(40, 40);
            this.picBoxCk.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxCk.TabIndex = 3;
            this.picBoxCk.Text = "picBoxCk";
            // 
            // lblReCheck
            // 
            this.lblReCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReCheck.AutoSize = true;
            this.lblReCheck.BackColor = System.Drawing.Color.White;
            this.lblReCheck.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReCheck.LinkColor = System.Drawing.Color.Gray;
            this.lblReCheck.Location = new System.Drawing.Point(1483, 100);
            this.lblReCheck.Name = "lblReCheck";
            this.lblReCheck.Size = new System.Drawing.Size(93, 20);
            this.lblReCheck.TabIndex = 4;
            this.lblReCheck.TabStop = true;
            this.lblReCheck.Text = "看不到检测项？";
            this.lblReCheck.VisitedLinkColor = System.Drawing.Color.Gray;
            this.lblReCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblReCheck_LinkClicked);
            // 
            // panSuccess
            // 
            this.panSuccess.BackColor = System.Drawing.Color.Transparent;
            this.panSuccess.Controls.Add(this.lblSuccess);
            this.panSuccess.Controls.Add(this.picSuccess);
            this.panSuccess.Location = new System.Drawing.Point(72, 8);
            this.panSuccess.Name = "panSuccess";
            this.panSuccess.RightBottom = ((System.Drawing.Image)(resources.GetObject("panSuccess.RightBottom")));
            this.panSuccess.Size = new System.Drawing.Size(583, 133);
            this.panSuccess.TabIndex = 7;
            this.panSuccess.Text = "panSuccess";
            // 
            // lblSuccess
            // 
            this.lblSuccess.AutoSize = false;
            this.lblSuccess.BaseStylesheet = null;
            this.lblSuccess.Location = new System.Drawing.Point(117, 40);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(8, 20);
            this.lblSuccess.TabIndex = 6;
            this.lblSuccess.Text = "";
            // 
            // picSuccess
            // 
            this.picSuccess.Image = global::TorveRex.Detection.Properties.Resources.repairsuccess;
            this.picSuccess.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.repairsuccess};
            this.picSuccess.Location = new System.Drawing.Point(36, 40);
            this.picSuccess.Name = "picSuccess";
            this.picSuccess.Size = new System.Drawing.Size(48, 48);
            this.picSuccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picSuccess.TabIndex = 3;
            this.picSuccess.Text = "dSkinPictureBox1";
            // 
            // skPanelMiddle
            // 
            this.skPanelMiddle.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topmsgbackground;
            this.skPanelMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.skPanelMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.skPanelMiddle.Location = new System.Drawing.Point(0, 150);
            this.skPanelMiddle.Name = "skPanelMiddle";
            this.skPanelMiddle.Size = new System.Drawing.Size(1704, 67);
            this.skPanelMiddle.TabIndex = 7;
            // 
            // picBoxWelcome
            // 
            this.picBoxWelcome.Image = global::TorveRex.Detection.Properties.Resources.indetection;
            this.picBoxWelcome.Images = new System.Drawing.Image[] {
        global::TorveRex.Detection.Properties.Resources.indetection};
            this.picBoxWelcome.Location = new System.Drawing.Point(83, 55);
            this.picBoxWelcome.Name = "picBoxWelcome";
            this.picBoxWelcome.Size = new System.Drawing.Size(64, 57);
            this.picBoxWelcome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxWelcome.TabIndex = 2;
            this.picBoxWelcome.TabStop = false;
            // 
            // skBtnMainCk
            // 
            this.skBtnMainCk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.skBtnMainCk.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.skBtnMainCk.ButtonBorderWidth = 1;
            this.skBtnMainCk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.skBtnMainCk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.skBtnMainCk.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.skBtnMainCk.ForeColor = System.Drawing.Color.White;
            this.skBtnMainCk.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.skBtnMainCk.HoverImage = null;
            this.skBtnMainCk.Location = new System.Drawing.Point(1498, 64);
            this.skBtnMainCk.Margin = new System.Windows.Forms.Padding(0);
            this.skBtnMainCk.Name = "skBtnMainCk";
            this.skBtnMainCk.NormalImage = null;
            this.skBtnMainCk.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.skBtnMainCk.PressedImage = null;
            this.skBtnMainCk.Radius = 4;
            this.skBtnMainCk.ShowButtonBorder = true;
            this.skBtnMainCk.Size = new System.Drawing.Size(89, 32);
            this.skBtnMainCk.TabIndex = 6;
            this.skBtnMainCk.Text = "一键检测";
            this.skBtnMainCk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.skBtnMainCk.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.skBtnMainCk.TextPadding = 0;
            this.skBtnMainCk.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.skBtnMainCk.Click += new System.EventHandler(this.skBtnMainCk_Click);
            // 
            // skMainPage
            // 
            this.skMainPage.BackColor = System.Drawing.Color.White;
            this.skMainPage.Controls.Add(this.panelMiddle);
            this.skMainPage.Controls.Add(this.panelBottom);
            this.skMainPage.Controls.Add(this.panelTop);
            this.skMainPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skMainPage.Location = new System.Drawing.Point(0, 0);
            this.skMainPage.Name = "skMainPage";
            this.skMainPage.RightBottom = null;
            this.skMainPage.Size = new System.Drawing.Size(1704, 960);
            this.skMainPage.TabIndex = 0;
            this.skMainPage.Text = "skMainPage";
            // 
            // panelMiddle
            // 
            this.panelMiddle.BackColor = System.Drawing.Color.White;
            this.panelMiddle.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topmsgbackground;
            this.panelMiddle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMiddle.Location = new System.Drawing.Point(0, 150);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(1704, 58);
            this.panelMiddle.TabIndex = 2;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.White;
            this.panelBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(0, 150);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1704, 810);
            this.panelBottom.TabIndex = 2;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.BackgroundImage = global::TorveRex.Detection.Properties.Resources.topbarbackground;
            this.panelTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTop.Controls.Add(this.skBtnMainCk);
            this.panelTop.Controls.Add(this.picBoxWelcome);
            this.panelTop.Controls.Add(this.RecCkTimeLabel);
            this.panelTop.Controls.Add(this.lbTimeTitle);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelTop.RightBottom")));
            this.panelTop.Size = new System.Drawing.Size(1704, 150);
            this.panelTop.TabIndex = 1;
            // 
            // RecCkTimeLabel
            // 
            this.RecCkTimeLabel.AutoSize = true;
            this.RecCkTimeLabel.BackColor = System.Drawing.Color.White;
            this.RecCkTimeLabel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.RecCkTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(174)))), ((int)(((byte)(58)))));
            this.RecCkTimeLabel.Location = new System.Drawing.Point(412, 71);
            this.RecCkTimeLabel.Name = "RecCkTimeLabel";
            this.RecCkTimeLabel.Size = new System.Drawing.Size(90, 21);
            this.RecCkTimeLabel.TabIndex = 10;
            this.RecCkTimeLabel.Text = "0000-00-00";
            // 
            // lbTimeTitle
            // 
            this.lbTimeTitle.AutoSize = true;
            this.lbTimeTitle.BackColor = System.Drawing.Color.White;
            this.lbTimeTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTimeTitle.ForeColor = System.Drawing.Color.DimGray;
            this.lbTimeTitle.Location = new System.Drawing.Point(276, 71);
            this.lbTimeTitle.Name = "lbTimeTitle";
            this.lbTimeTitle.Size = new System.Drawing.Size(106, 21);
            this.lbTimeTitle.TabIndex = 9;
            this.lbTimeTitle.Text = "上次检测时间：";
            // 
            // DetectionPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.skCheckPage);
            this.Controls.Add(this.skMainPage);
            this.Name = "DetectionPage";
            this.Size = new System.Drawing.Size(1704, 960);
            this.Load += new EventHandler(DetectionPage_Load);
            this.skCheckPage.ResumeLayout(false);
            this.skPanelCkItemsBack.ResumeLayout(false);
            this.skPanelTop.ResumeLayout(false);
            this.checkPanTop.ResumeLayout(false);
            this.checkPanTop.PerformLayout();
            this.skCkTop.ResumeLayout(false);
            this.resultPanTop.ResumeLayout(false);
            this.resultPanTop.PerformLayout();
            this.panError.ResumeLayout(false);
            this.panSuccess.ResumeLayout(false);
            this.skMainPage.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion 组件设计器生成的代码

        
#endregion 组件设计器生成的代码
    }
}

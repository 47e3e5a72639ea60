/*
 * Drives a detection page for one chosen platform. It registers an IPC server channel, asks a
 * helper process for the list of check items, runs the check on a background STA thread, and turns
 * the streamed results into group tiles, a progress bar and a success or repair view. Results come
 * off the static ChannelQueue.qMsg queue, which the loops poll every 100 ms. They travel through
 * m_SyncContext.Post to SetNewMainItemControlsImage on the UI thread, which records them in
 * CheckStatusDic and informationList. The repair buttons run external tools and then start another
 * check, with AlreadyRepair and isRepaired steering how the next view is built.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Components;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Profile;
using TorveRex.Detection.Common;
using TorveRex.Detection.Common.Repair;
using TorveRex.Detection.Properties;
using AlvorioWinLib.Common;
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using Microsoft.Win32;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Management;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using FileOpi = MessageObject.Bizlogic.FileOpi;
using TestProject;

namespace TorveRex.Detection.Component
{
    /// <summary>
    /// Creating an instance has effects beyond the UI: the constructor calls Function.KillProcess
    /// and opens the IPC server. The check list only arrives after Load has queued
    /// InitUserControls.
    /// </summary>
    public class DetectionPageSecondEdition : DSkinUserControl
    {

        #region 常量

        /// <summary>
        /// Static, so every instance shares it. StartServer replaces it whenever an instance is
        /// constructed, after unregistering whatever channel is registered under the name "ipc".
        /// </summary>
        protected static IpcServerChannel channel;

        /// <summary>
        /// The constructor sets this to "autocheck", and the shown code never changes it.
        /// InitAutoCheck and skBtnMainCk_Click therefore treat every run as an automatic check.
        /// </summary>
        string RunArgs;

        static string CHECKITEM_CONTROL_PREFNAME;

        int BarStep;

        public bool canReDraw;

        /// <summary> 自动修复时，最大等待时间 </summary>
        protected int MAXLISTEN;

        /// <summary>
        /// InitFrm configures it to report progress and support cancellation. Its DoWork loop is
        /// the only place that reads CancellationPending.
        /// </summary>
        readonly BackgroundWorker bkWorker;

        /// <summary>
        /// True when a result outside the excluded keys is not successful. ShowRepairTopPage
        /// recomputes it, ShowExeptionPage forces it true, SuccessPage clears it, and the resize
        /// handler passes it to ShowNewCheckItem.
        /// </summary>
        protected bool needRepair;
        /// <summary>
        /// btnRepair_Click sets it and btnReCheck_Click clears it. SuccessPage reads it to choose
        /// between the after-repair layouts and the plain check-finished layout.
        /// </summary>
        bool isRepaired;
        /// <summary>
        /// Only btnDeepRepair_Click sets it. While it is true, ShowNewCheckItem shows a warning if
        /// any item still needs repair.
        /// </summary>
        bool LastCheckResult;
        /// <summary>
        /// Set when automatic repair starts. It switches ShowNewCheckItem from rebuilding items out
        /// of informationList to moving existing items between lists. It also switches RepairPage
        /// to the deep-repair layout.
        /// </summary>
        bool AlreadyRepair;
        /// <summary>
        /// The certificate PIN sent after "[pwd]" in the check request. A fixed string is used when
        /// no PIN is asked for; otherwise it holds the value typed into InputForm.
        /// </summary>
        string CAPwd;
        /// <summary>
        /// False while a check or a repair is running. ReturnHomePage_Click resets the progress bar
        /// and CheckStatusDic only while this is true.
        /// </summary>
        bool homePageFlag;
        /// <summary>
        /// Counts the results SetNewMainItemControlsImage has handled in the current run and drives
        /// the progress bar. MyCheck resets it on the worker thread; the UI handler increments it.
        /// </summary>
        int Int_CurrentCheckStep;

        /// <summary>
        /// Captured on the thread that constructs the control, so Post calls made from the check
        /// threads run their callbacks on the UI thread.
        /// </summary>
        SynchronizationContext m_SyncContext;

        /// <summary>
        /// 检测项列表
        /// </summary>
        protected Dictionary<string, IpcMsg> CheckStatusDic;

        /// <summary>
        /// 未连接证书继续检测
        /// </summary>
        public bool NoCACheck;

        /// <summary>
        /// 是否选择免控件检查
        /// </summary>
        string HasChoose = "";

        /// <summary>
        /// 本次检查共需检查项目个数
        /// </summary>
        private int CheckCount;

        /// <summary>
        /// 常规项
        /// </summary>
        private List<NewCheckItem> NormalItem;

        /// <summary>
        /// 宜修项
        /// </summary>
        private List<NewCheckItem> UnWantedItem;

        /// <summary>
        /// 完成项
        /// </summary>
        private List<NewCheckItem> FinishItem;

        /// <summary>
        /// 待办项
        /// </summary>
        private List<NewCheckItem> DOItem;

        /// <summary>
        /// 建议项
        /// </summary>
        private List<NewCheckItem> SuggestItem;

        /// <summary>
        /// 需修复项
        /// </summary>
        private List<NewCheckItem> FailItem;

        /// <summary>
        /// 所有项目分类信息
        /// </summary>
        private NewCheckResult normalResult;
        /// <summary>
        /// The six category containers are created once in the constructor and reused for every
        /// run. InitCheckResult styles them, ClearItems empties their item panels, and
        /// ShowNewCheckItem adds only the non-empty ones to skPanelCkItems.
        /// </summary>
        private NewCheckResult unwantedResult;
        private NewCheckResult finishResult;
        private NewCheckResult doResult;
        private NewCheckResult suggestResult;
        private NewCheckResult failResult;

        /// <summary>
        /// 检查及修复后填充的展示分类集合
        /// </summary>
        private List<NewCheckResult> showResult;

        /// <summary>
        /// 各分类容器的初始高度
        /// </summary>
        private readonly Dictionary<NewCheckResult, int> resultBaseHeight = new Dictionary<NewCheckResult, int>();

        /// <summary>
        /// Holds the check list parsed from the helper's XML reply in InitUserControls. Its first
        /// table supplies the row count for the progress bar and the group names that GetCheckCount
        /// counts, so both need the reply to have arrived.
        /// </summary>
        DataSet dt_CheckList;

        /// <summary>
        /// 检查项自定义class
        /// </summary>
        public List<CheckInformation> informationList = new List<CheckInformation>();

        /// <summary>
        /// One entry per check-list row, filled in two stages. DrawMainCheckItems sets the names,
        /// description and Xh from the table; SetNewMainItemControlsImage later sets the status,
        /// message and checked flag from each result.
        /// </summary>
        public class CheckInformation
        {
            public string CName;
            public string GName;
            public string Des_CN;
            public string Xh;
            /// <summary>
            /// Result code copied from rtnResut. ShowNewCheckItem reads "1" as passed and "0" as
            /// not passed, and leaves entries with any other value out of every category.
            /// </summary>
            public string Statue;
            public string Msg;
            /// <summary>
            /// Set when a result for this entry has been received.
            /// </summary>
            public bool ischecked;
        }

        static string Name_Wrong; 

        /// <summary>
        /// Set by StartNormalCheck after a PIN is entered, and by skBtnMainCk_Click on its
        /// no-sender, non-automatic path. The shown code never resets it, so once it is true every
        /// later call to skBtnMainCk_Click also reaches CheckActive.
        /// </summary>
        private bool readyCheckIPC;
        /// <summary>
        /// Holds the latest check thread only. Each start replaces the reference, so AbortThread
        /// can reach only the most recent thread.
        /// </summary>
        Thread CheckThread;
        /// <summary>
        /// The check thread writes this on every peek. KeyValuePair is a struct, so the value
        /// posted to the UI is a boxed copy.
        /// </summary>
        KeyValuePair<string, IpcMsg> CkResult;

        /// <summary>
        /// Created in code rather than by the designer. InitUpdateIE configures it and adds it to
        /// skPanelTop hidden.
        /// </summary>
        private System.Windows.Forms.LinkLabel UpdateIE;
        private System.Windows.Forms.Label downloadTips;

        #endregion
        /// <summary>
        /// Used with Invoke so that InitUserControls runs again on the UI thread after being called
        /// from the thread pool.
        /// </summary>
        public delegate void InitUserControlsCallBack(object state);

        /// <summary>
        /// Marshals CheckRepairSuccess from the check thread to the UI thread.
        /// </summary>
        private delegate void RepairCallBack();

        /// <summary>
        /// Native export from DelCertificates.dll, called by repairZS. The DLL is resolved through
        /// the normal P/Invoke search only when that call first runs.
        /// </summary>
        [DllImport("DelCertificates.dll", EntryPoint = "deleteReg")]
        public static extern bool deleteReg();


        #region 初始化

        /// <summary>
        /// Assigns defaults, then runs setup in a fixed order: configuration, Function.KillProcess,
        /// StartServer, the designer layout, and InitFrm.
        /// </summary>
        public DetectionPageSecondEdition()
        {
            RunArgs = "autocheck";
            BarStep = 7;
            // Limit for the polling loops, counted in iterations of about 100 ms. A value of 600
            // allows roughly 60 seconds for the list reply, or for the queue drain after the
            // helper exits.
            MAXLISTEN = 600;
            bkWorker = new BackgroundWorker();
            CAPwd = "";
            homePageFlag = true;
            CheckStatusDic = new Dictionary<string, IpcMsg>();

            HasChoose = "";
            CheckCount = 0;
            NormalItem = new List<NewCheckItem>();
            UnWantedItem = new List<NewCheckItem>();
            FinishItem = new List<NewCheckItem>();
            DOItem = new List<NewCheckItem>();
            SuggestItem = new List<NewCheckItem>();
            FailItem = new List<NewCheckItem>();

            // Creating the containers here means ClearItems and InitCheckResult always find
            // non-null instances.
            normalResult = new NewCheckResult(true);
            unwantedResult = new NewCheckResult(true);
            finishResult = new NewCheckResult(true);
            doResult = new NewCheckResult(true);
            suggestResult = new NewCheckResult(true);
            failResult = new NewCheckResult(true);

            showResult = new List<NewCheckResult>();

            UpdateIE = new System.Windows.Forms.LinkLabel();
            downloadTips = new System.Windows.Forms.Label();

            // StartServer must run before any IPC call, because InitUserControls and the check
            // threads read their replies from ChannelQueue.qMsg. It throws DeException when the
            // product name is empty, which aborts construction.
            DetectionContext.Instance.InitConfigParam();
            Function.KillProcess();
            StartServer();
            InitializeComponent();
            // InitFrm captures SynchronizationContext.Current. The base Control constructor has
            // already run, so on the UI thread the Windows Forms context is installed.
            InitFrm();

           
        }

        /// <summary>
        /// 根据不同类别初始化检查项容器参数
        /// </summary>
        private void InitCheckResult()
        {
            // Each block recreates its container only if it is null. It then docks it to the top,
            // matches the item panel's width, indents it 18 pixels, and gives the group name and
            // the visible heading the same caption.
            if (normalResult == null)
            {
                normalResult = new NewCheckResult(true);
            }
            normalResult.Visible = true;
            normalResult.Dock = DockStyle.Top;
            normalResult.Width = skPanelCkItems.Width;
            normalResult.Padding = new Padding(18, 0, 0, 0);
            normalResult.Name = "normalResult";
            normalResult.GroupName = "常规检查";
            normalResult.setControlChildLabel("常规检查");
            normalResult.ForeColor = Color.FromArgb(255, 0, 0);

            if (unwantedResult == null)
            {
                unwantedResult = new NewCheckResult(true);
            }
            unwantedResult.Visible = true;
            unwantedResult.Dock = DockStyle.Top;
            unwantedResult.Width = skPanelCkItems.Width;
            unwantedResult.Padding = new Padding(18, 0, 0, 0);
            unwantedResult.Name = "unwantedResult";
            unwantedResult.GroupName = "宜修检查";
            unwantedResult.setControlChildLabel("宜修检查");
            unwantedResult.ForeColor = Color.FromArgb(255, 0, 0);

            if (finishResult == null)
            {
                finishResult = new NewCheckResult(true);
            }
            finishResult.Visible = true;
            finishResult.Dock = DockStyle.Top;
            finishResult.Width = skPanelCkItems.Width;
            finishResult.Padding = new Padding(18, 0, 0, 0);
            finishResult.Name = "finishResult";
            finishResult.GroupName = "已完成";
            finishResult.setControlChildLabel("已完成");
            finishResult.ForeColor = Color.FromArgb(255, 0, 0);

            if (doResult == null)
            {
                doResult = new NewCheckResult(true);
            }
            doResult.Visible = true;
            doResult.Dock = DockStyle.Top;
            doResult.Width = skPanelCkItems.Width;
            doResult.Padding = new Padding(18, 0, 0, 0);
            doResult.Name = "doResult";
            doResult.GroupName = "待办项";
            doResult.setControlChildLabel("待办项");
            doResult.ForeColor = Color.FromArgb(255, 0, 0);

            if (suggestResult == null)
            {
                suggestResult = new NewCheckResult(true);
            }
            suggestResult.Visible = true;
            suggestResult.Dock = DockStyle.Top;
            suggestResult.Width = skPanelCkItems.Width;
            suggestResult.Padding = new Padding(18, 0, 0, 0);
            suggestResult.Name = "suggestResult";
            suggestResult.GroupName = "建议";
            suggestResult.setControlChildLabel("建议");
            suggestResult.ForeColor = Color.FromArgb(255, 0, 0);

            if (failResult == null)
            {
                failResult = new NewCheckResult(true);
            }
            failResult.Visible = true;
            failResult.Dock = DockStyle.Top;
            failResult.Width = skPanelCkItems.Width;
            failResult.Padding = new Padding(18, 0, 0, 0);
            failResult.Name = "failResult";
            failResult.GroupName = "需修复";
            failResult.setControlChildLabel("需修复");
            failResult.ForeColor = Color.FromArgb(255, 0, 0);
        }


        /// <summary>
        /// Does nothing in the designer. Labels and containers are prepared synchronously, while
        /// loading the check list is queued to the thread pool so that Load returns before the
        /// helper is asked for it.
        /// </summary>
        private void DetectionPage_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            InitData();
            InitCheckResult();
            // InitUserControls marshals itself back to the UI thread with Invoke, so the pool
            // thread only waits for the handle.
            ThreadPool.QueueUserWorkItem(InitUserControls, null);
            InitUpdateIE();
        }

        /// <summary>
        /// 调整检查结果列表中的滚动条位置
        /// </summary>
        void SetScrollBar()
        {
            // Thin 8-pixel bars without arrows in both directions. The resize handler later
            // decides whether the horizontal bar is shown.
            this.skPanelCkItems.VScrollBar.ArrowHeight = 8;
            this.skPanelCkItems.VScrollBar.Width = 8;
            this.skPanelCkItems.VScrollBar.Fillet = true;
            this.skPanelCkItems.VScrollBar.ArrowScrollBarGap = 3 ;
            this.skPanelCkItems.VScrollBar.ShowArrow = false;
            this.skPanelCkItems.VScrollBar.Margin = new Padding(2);
            this.skPanelCkItems.VScrollBar.ScrollBarNormalColor = Color.FromArgb(214,214,214);
            this.skPanelCkItems.VScrollBar.ScrollBarHoverColor = Color.FromArgb(184,186,189);

            this.skPanelCkItems.HScrollBar.ArrowHeight = 8;
            this.skPanelCkItems.HScrollBar.Width = 8;
            this.skPanelCkItems.HScrollBar.Fillet = true;
            this.skPanelCkItems.HScrollBar.ArrowScrollBarGap = 3;
            this.skPanelCkItems.HScrollBar.ShowArrow = false;
            this.skPanelCkItems.HScrollBar.Margin = new Padding(2);
            this.skPanelCkItems.HScrollBar.ScrollBarNormalColor = Color.FromArgb(214, 214, 214);
            this.skPanelCkItems.HScrollBar.ScrollBarHoverColor = Color.FromArgb(184, 186, 189);
        }

        /// <summary>
        /// 显示所选省份名称 / 检查CA证书
        /// </summary>
        public void InitData()
        {
            // Reads the selected platform and certificate details from TBContext. The certificate
            // labels and tooltip are filled only when the certificate is checked, and the validity
            // line only when an issuer name comes back.
            SetScrollBar();

            this.lblCheckPlatform.Text = string.Format("{0} - 检测中", TBContext.Instance.PrefecturePlatformInfo.platformname);
            if (!NoCACheck)
            {
                this.dSkinLabel1.Text = string.Format("已检测CA证书，发证机构：{0}", TBContext.Instance.CAContext.GetCertUnitName());
                if (!string.IsNullOrEmpty(TBContext.Instance.CAContext.GetCertUnitName()))
                {
                    this.dSkinLabel2.Text = string.Format("证书有效期：{0}", TBContext.Instance.CAContext.GetCertValidDate());
                }
                dSkinToolTip.SetToolTip(this.lblCheckPlatform, this.lblCheckPlatform.Text);
            }
            // Saves the platform name as the last checked platform every time the page loads.
            new ProPlatformHistory().SaveLastCheckPlatform(TBContext.Instance.PrefecturePlatformInfo.platformname);
        }

        void InitAutoCheck()
        {
            // RunArgs always holds "autocheck", so the check starts automatically with a null
            // sender once the list has been requested.
            if (RunArgs.IndexOf("autocheck") > -1)
            {
                this.skBtnMainCk_Click(null, null);
            }
        }

        /// <summary>
        /// 初始化检测结果窗口
        /// </summary>
        void InitFrm()
        {
            // Must run on the UI thread, because every Post from the check threads relies on this
            // context.
            m_SyncContext = SynchronizationContext.Current;
            bkWorker.WorkerReportsProgress = true;
            bkWorker.WorkerSupportsCancellation = true;
            bkWorker.DoWork += DoWork;
            bkWorker.RunWorkerCompleted += CompleteWork;
        }

        /// <summary>
        /// 启动IPC服务，通讯用
        /// </summary>
        static void StartServer()
        {
            // The English product name is both the pipe's port name and the URI of the
            // ChannelQueue service, so the helper must use the same name. An empty name throws.
            string channelName = DetectionContext.Instance.PRODUCT_NAME_EN;

            if (channelName == "")
                throw new DeException(TestProject.Names.Name_ChanelCreadFailed, TestProject.Names.Name_ChannalInfo);

            // Removes any channel already registered under the default IPC channel name, so
            // constructing a second instance does not fail on a duplicate registration.
            IpcServerChannel ch = (IpcServerChannel)ChannelServices.GetChannel("ipc");
            if (ch != null) ChannelServices.UnregisterChannel(ch);
            IDictionary props = new Hashtable();
            props["portName"] = channelName;
            // authorizedGroup is set to the current user's account name, which limits pipe access
            // to that identity. The identity is disposed as soon as its name has been copied.
            using (WindowsIdentity currentUser = WindowsIdentity.GetCurrent())
            {
                props["authorizedGroup"] = currentUser.Name;
            }
            BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
            // Sets the binary formatter used for incoming remoting calls to the Low
            // deserialization filter level.
            serverProvider.TypeFilterLevel = TypeFilterLevel.Low;
            channel = new IpcServerChannel(props, serverProvider);
            ChannelServices.RegisterChannel(channel, false);
            // Registered as a singleton, so all remote calls share one ChannelQueue object. The
            // loops in this class read results from its static qMsg queue.
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(MessageObject.ChannelQueue), channelName, WellKnownObjectMode.Singleton);
        }
        #endregion


        #region 初始化用户控件


        /// <summary>
        /// Entered first on a thread-pool thread. It waits until the handle exists, or returns if
        /// the control is being disposed, then calls itself through Invoke so that the second pass
        /// runs on the UI thread.
        /// </summary>
        private void InitUserControls(object state)
        {
            if (this.InvokeRequired)
            {
                // Spins without sleeping until the handle is created or the control starts
                // disposing.
                while (!IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                        return;
                }
                Invoke(new InitUserControlsCallBack(InitUserControls), new[] { state });
            }
            else
            {
                Process pSendInfo;
                // Starts the helper request for the check list. pSendInfo receives the launched
                // process, which is later either waited for or killed.
                IPCHelper.CallIPCServer(out pSendInfo, TestProject.IPCFuncs.Func_GetControlsInfo);
                bool isListen = true;
                int Total = 0;
                // Polls every 100 ms, up to MAXLISTEN times. Every message is dequeued whatever
                // its key, but only the Func_GetControlsInfo reply is parsed, so other messages
                // arriving meanwhile are dropped. The loop runs on the UI thread, so the window
                // handles no other messages while it waits.
                while (isListen && Total < MAXLISTEN)
                {
                    Queue<KeyValuePair<string, MessageObject.IpcMsg>> qMsg = ChannelQueue.qMsg;
                    if (qMsg != null && qMsg.Count > 0)
                    {
                        KeyValuePair<string, MessageObject.IpcMsg> kValue = new KeyValuePair<string, MessageObject.IpcMsg>();
                        kValue = qMsg.Dequeue();
                        if (kValue.Key == TestProject.IPCFuncs.Func_GetControlsInfo)
                        {
                            string info = kValue.Value.rtnMsg;
                            // The reply's rtnMsg is XML converted into a DataSet. Its first table
                            // must have the CName, GName, Des_CN and Xh columns that
                            // DrawMainCheckItems reads.
                            dt_CheckList = FileOpi.ConvertXMLToDataSet(info);
                            isListen = false;
                            this.DrawMainCheckItems(dt_CheckList.Tables[0]);
                        }
                    }
                    Thread.Sleep(100);
                    Total++;
                }

                // Total stays below MAXLISTEN when the reply ended the loop early, and then the
                // helper is waited for. Otherwise the helper is killed if it is still running, and
                // a CK_Exception entry is posted.
                if (Total < MAXLISTEN)
                {
                    pSendInfo.WaitForExit();
                }
                else
                {
                    if (pSendInfo != null && !pSendInfo.HasExited)
                    {
                        pSendInfo.Kill();
                        m_SyncContext.Post(new SendOrPostCallback(SetNewMainItemControlsImage), new KeyValuePair<string, bool>(TestProject.CKConfigs.CK_Exception, true));
                    }
                }

                // Runs on both outcomes, so the automatic check starts even when no list was
                // received.
                InitAutoCheck();
            }
        }

        #endregion
        /// <summary>
        /// Builds the result view from the six category lists and puts one container per non-empty
        /// category into skPanelCkItems. The first pass after a check builds items from
        /// informationList; once a repair has started, existing items are moved between lists
        /// instead.
        /// </summary>
        protected void ShowNewCheckItem(bool needrepair)
        {
            btnReCheck.Enabled = true;
            btnDeepRepair.EnableClick = true;
            btnRepair.EnableClick = true;

            dSkinLabel3.Visible = false;
            skPanelCkItems.SuspendLayout();
            skPanelCkItems.Controls.Clear();

            showResult.Clear();


            int height = 0;
            // After a repair, previously passing items move to UnWantedItem and are marked
            // complete. Failed and to-do items whose description now has status "1" move to
            // FinishItem, and to-do items still at "0" move to FailItem. Matching is by label text
            // against Des_CN, so checks sharing a description move together.
            if (AlreadyRepair)
            {
                foreach (NewCheckItem item in NormalItem)
                {
                    UnWantedItem.Add(item);
                    item.SetItemStatue(1, "已完成");
                }
                foreach (NewCheckItem item in FinishItem)
                {
                    UnWantedItem.Add(item);
                    item.SetItemStatue(1, "已完成");
                }

                NormalItem.Clear();
                FinishItem.Clear();

                foreach (CheckInformation item in informationList)
                {
                    foreach (NewCheckItem newitem in FailItem)
                    {
                        if (newitem.lblItem.Text == item.Des_CN && item.Statue == "1")
                        {
                            newitem.SetItemStatue(1, "已完成");
                            FinishItem.Add(newitem);
                        }
                    }

                    foreach (NewCheckItem newitem in DOItem)
                    {
                        if (newitem.lblItem.Text == item.Des_CN && item.Statue == "1")
                        {
                            FinishItem.Add(newitem);
                            newitem.SetItemStatue(1, "已完成");
                        }
                        else if (newitem.lblItem.Text == item.Des_CN && item.Statue == "0")
                        {
                            FailItem.Add(newitem);
                            newitem.SetItemStatue(4, "需修复");

                        }
                    }
                }
                DOItem.Clear();

                // A failed item that passed on this run was added to FinishItem above, so it is
                // removed from FailItem here. Removing from FailItem while enumerating FinishItem
                // keeps the enumeration valid.
                foreach (NewCheckItem Item in FinishItem)
                {
                    if (FailItem.Contains(Item)) FailItem.Remove(Item);
                }
            }
            else
            {
                // First pass: every category list and container panel is emptied, and one
                // NewCheckItem is created per informationList entry.
                ClearItems();
                foreach (CheckInformation item in informationList)
                {
                    NewCheckItem itemContent = new NewCheckItem();
                    string Name = item.CName;
                    // Keeps the text after the last dot of CName; for example, "A.B.DriverCheck"
                    // gives "DriverCheck". With no dot the whole name is kept, because LastIndexOf
                    // returns -1.
                    Name = Name.Substring(Name.LastIndexOf('.') + 1);
                    itemContent.Margin = new Padding(0, 15, 20, 15);
                    itemContent.Name = CHECKITEM_CONTROL_PREFNAME + Name;
                    // GroupName drops the first character of GName. The "证书信息" comparisons below
                    // test this trimmed name.
                    itemContent.GroupName = item.GName.Substring(1);
                    itemContent.SetLabel1(item.Des_CN);
                    itemContent.Tag = item.Msg;

                    //统一认证证书验证 无服务地址时跳过检查
                    if (item.GName.Equals(GroupNameConfigs.GN_PRRCInfo) && item.Des_CN.Equals("统一认证证书验证"))
                    {
                        // Without a platform web-service URL this entry is skipped entirely, so it
                        // lands in no category.
                        if (string.IsNullOrEmpty(TBContext.Instance.PrefecturePlatformInfo.webserviceurl))
                            continue;
                    }

                    // Status "0" outside the certificate group becomes a to-do item, unless it is
                    // one of the two "nothing found" summary rows. Status "0" inside that group
                    // becomes a suggestion. Status "1" becomes a normal item, except that each
                    // summary row is kept only on its own side of the GN_PRRCInfo test.
                    if (item.Statue == "0" && !itemContent.GroupName.Equals("证书信息"))
                    {
                        if (!item.Des_CN.Equals("未检测到其他项建议") && !item.Des_CN.Equals("未检测到需要修复的项"))
                        {
                            DOItem.Add(itemContent);
                            itemContent.SetItemStatue(0, item.Msg);
                        }
                    }
                    else if (item.Statue == "0" && itemContent.GroupName.Equals("证书信息"))//suggest
                    {
                        SuggestItem.Add(itemContent);
                        itemContent.SetItemStatue(2, item.Msg);
                    }
                    else if (item.Statue == "1")
                    {
                        if (item.Des_CN.Equals("未检测到需要修复的项"))
                        {
                            if (item.GName.Equals(GroupNameConfigs.GN_PRRCInfo))
                            {
                                NormalItem.Add(itemContent);
                                itemContent.SetItemStatue(1, "已完成");
                            }                            
                        }
                        else if (item.Des_CN.Equals("未检测到其他项建议"))
                        {
                            if (!item.GName.Equals(GroupNameConfigs.GN_PRRCInfo))
                            {
                                NormalItem.Add(itemContent);
                                itemContent.SetItemStatue(1, "已完成");
                            }
                            
                        }
                        else
                        {
                            NormalItem.Add(itemContent);
                            itemContent.SetItemStatue(1, "已完成");
                        }
                    }

                    //显示具体宜修项
                    if (item.Statue == "0" || item.Des_CN.Contains("未检测到其他项建议"))
                    {
                        // For failed GN_PRRCInfo entries, and for the no-other-suggestion row, the
                        // description is also shown through ShowManLabel.
                        if (item.GName.Equals(GroupNameConfigs.GN_PRRCInfo))
                        {
                            itemContent.ShowManLabel(item.Des_CN);
                        }
                        
                    }

                    // height ends up as the width of the last item created. All items share one
                    // layout, so this serves as the cell width for every category.
                    height = itemContent.Width;
                }
            }

            // Adds 40 pixels of spacing per cell. On the after-repair path height was never
            // assigned, so the cell width used there is 40.
            height += 40;

            if (DOItem.Count != 0)
            {
                foreach (NewCheckItem item in DOItem)
                {
                    doResult.panCheckItemList.Controls.Add(item);
                }
                if (!showResult.Contains(doResult))
                {
                    showResult.Add(doResult);
                }

                // Items per row is the container width divided by the cell width, using integer
                // division. For example, a 1600-pixel container with 400-pixel cells gives 4 per
                // row, so 9 items need ceil(9 / 4) = 3 rows and the container becomes three times
                // its base height.
                decimal rowsInt = (decimal)(doResult.Width / height);
                if (rowsInt == 0)
                {
                    // A container narrower than one cell gives 0 per row. The method returns here,
                    // so no container is added to skPanelCkItems on this pass.
                    return;
                }
                int rows = (int)Math.Ceiling(((decimal)DOItem.Count / rowsInt));
                // GetBaseHeight keeps the first measured height, so repeated passes during
                // resizing multiply the original height rather than an already enlarged one.
                doResult.Height = GetBaseHeight(doResult) * rows;
                doResult.Refresh();
            }
            if (SuggestItem.Count != 0)
            {
                foreach (NewCheckItem item in SuggestItem)
                {
                    suggestResult.panCheckItemList.Controls.Add(item);
                }
                if (!showResult.Contains(suggestResult))
                {
                    showResult.Add(suggestResult);
                }

                decimal rowsInt = (decimal)(suggestResult.Width / height);
                if (rowsInt == 0)
                {
                    return;
                }
                int rows = (int)Math.Ceiling(((decimal)SuggestItem.Count / rowsInt));
                suggestResult.Height = GetBaseHeight(suggestResult) * rows;
                suggestResult.ResumeLayout();
            }
            if (FailItem.Count != 0)
            {
                foreach (NewCheckItem item in FailItem)
                {
                    item.SetItemStatue(4, "需修复");
                    failResult.panCheckItemList.Controls.Add(item);
                }
                if (!showResult.Contains(failResult))
                {
                    showResult.Add(failResult);
                }

                decimal rowsInt = (decimal)(failResult.Width / height);
                if (rowsInt == 0)
                {
                    return;
                }
                int rows = (int)Math.Ceiling(((decimal)FailItem.Count / rowsInt));
                failResult.Height = GetBaseHeight(failResult) * rows;
                failResult.Refresh();
            }
            if (FinishItem.Count != 0)
            {
                foreach (NewCheckItem item in FinishItem)
                {
                    finishResult.panCheckItemList.Controls.Add(item);
                }
                if (!showResult.Contains(finishResult))
                {
                    showResult.Add(finishResult);
                }
                decimal rowsInt = (decimal)(finishResult.Width / height);
                if (rowsInt == 0)
                {
                    return;
                }
                int rows = (int)Math.Ceiling(((decimal)FinishItem.Count / rowsInt));
                finishResult.Height = GetBaseHeight(finishResult) * rows;
                finishResult.Refresh();
            }
            if (UnWantedItem.Count != 0)
            {
                foreach (NewCheckItem item in UnWantedItem)
                {
                    unwantedResult.panCheckItemList.Controls.Add(item);
                }
                if (!showResult.Contains(unwantedResult))
                {
                    showResult.Add(unwantedResult);
                }
                decimal rowsInt = (decimal)(unwantedResult.Width / height);
                if (rowsInt == 0)
                {
                    return;
                }
                int rows = (int)Math.Ceiling(((decimal)UnWantedItem.Count / rowsInt));
                // Unlike the earlier categories, this one multiplies its current height and lets
                // pending messages run through DoEvents. It then takes its final height from
                // panCheckMsg after SetControlHeight, with isDropDown false here and true for the
                // normal list.
                unwantedResult.Height *= rows;
                System.Windows.Forms.Application.DoEvents();
                unwantedResult.SetControlHeight();
                unwantedResult.isDropDown = false;
                unwantedResult.Height = unwantedResult.panCheckMsg.Height;
                unwantedResult.Refresh();
            }
            if (NormalItem.Count != 0)
            {
                foreach (NewCheckItem item in NormalItem)
                {
                    normalResult.panCheckItemList.Controls.Add(item);
                }
                if (!showResult.Contains(normalResult))
                {
                    showResult.Add(normalResult);
                }
                decimal rowsInt = (decimal)(normalResult.Width / height);
                if (rowsInt == 0)
                {
                    return;
                }
                int rows = (int)Math.Ceiling(((decimal)NormalItem.Count / rowsInt));
                normalResult.Height *= rows;
                System.Windows.Forms.Application.DoEvents();
                normalResult.isDropDown = true;
                normalResult.SetControlHeight();
                normalResult.Height = normalResult.panCheckMsg.Height;
                normalResult.Refresh();
            }

            Golobal.Log.Error("检测完成,是否需要修复：" + LastCheckResult.ToString() + FailItem.Count.ToString());

            // LastCheckResult is only true after a deep repair, so this warning appears only when
            // failures remain after one.
            if (LastCheckResult && FailItem.Count != 0)
            {
                MsgBox.ShowWarning(TestProject.Names.Name_NeedReapir);
            }

            // Categories appear in the flow panel in the order they were added to showResult:
            // to-do, suggestion, fail, finish, UnWantedItem, normal.
            foreach (NewCheckResult item in showResult)
            {
                item.Width = skPanelCkItems.Width;
                skPanelCkItems.Controls.Add(item);
            }



            // canReDraw is raised only after the panel has been rebuilt; from then on, size
            // changes redraw the result view.
            skPanelCkItems.ResumeLayout(true);
            this.canReDraw = true;
            skPanelCkItems.Refresh();
        }

        /// <summary>
        /// 获取分类容器的初始高度
        /// </summary>
        private int GetBaseHeight(NewCheckResult result)
        {
            // Caches each container's height the first time it is requested. The dictionary is
            // keyed by container instance, which stays stable because the containers are reused.
            if (!resultBaseHeight.ContainsKey(result))
            {
                resultBaseHeight[result] = result.Height;
            }
            return resultBaseHeight[result];
        }

        /// <summary>
        /// 清空重检时的检测结果列表
        /// </summary>
        private void ClearItems()
        {
            // Needed before a rebuild because the containers are reused. Without clearing their
            // panels, the previous run's items would stay next to the new ones.
            SuggestItem.Clear();
            DOItem.Clear();
            FailItem.Clear();
            UnWantedItem.Clear();
            FinishItem.Clear();
            NormalItem.Clear();
            suggestResult.panCheckItemList.Controls.Clear();
            doResult.panCheckItemList.Controls.Clear();
            failResult.panCheckItemList.Controls.Clear();
            unwantedResult.panCheckItemList.Controls.Clear();
            finishResult.panCheckItemList.Controls.Clear();
            normalResult.panCheckItemList.Controls.Clear();
        }

        /// <summary>
        /// 界面大小状态重建
        /// </summary>
        public void ReDrawMainItem()
        {
            // Rebuilds the group tiles from the existing informationList without asking the helper
            // again. It uses the same filters as DrawMainCheckItems, but with 20-pixel right and
            // 15-pixel bottom margins. Clearing canReDraw stops the resize handler from replacing
            // these tiles until ShowNewCheckItem runs again.
            canReDraw = false;
            // Top margin that centres a 240-pixel band: a 320-pixel panel gives (320 - 240) / 2 =
            // 40.
            int topValue = (skPanelCkItems.Height - 240) / 2;
            skPanelCkItems.SuspendLayout();
            List<System.Windows.Forms.Control> lstControls = new List<Control>();
            skPanelCkItems.Controls.Clear();
            List<string> lstCategoryName = new List<string>();
            foreach (var item in informationList)
            {
                // One tile per distinct GName. The name is recorded before the filters run, so
                // later rows of a group are skipped whether or not its first row produced a tile.
                if (!lstCategoryName.Contains(item.GName))
                {
                    if (!item.GName.Contains("建议"))//不添加建议项
                    {
                        lstCategoryName.Add(item.GName);
                        var itemContent = new NewCheckMainItem();
                        itemContent.Margin = new Padding(20, topValue, 20, 15);
                        itemContent.setLblTitle(item.GName.Substring(1));
                        itemContent.Name = item.CName;
                        itemContent.GroupName = item.GName;
                        itemContent.setLblContext(item.GName.Substring(1));
                        itemContent.setLblResult("");
                        // The RR, CA and PRRC groups never get a tile, and TBSectionEX is also
                        // left out when checking without a certificate.
                        if (!item.GName.Equals(GroupNameConfigs.GN_RRInfo) 
                            && !item.GName.Equals(GroupNameConfigs.GN_CAInfo) 
                            && !item.GName.Equals(GroupNameConfigs.GN_PRRCInfo))
                        {
                            if (NoCACheck && item.GName.Equals(GroupNameConfigs.GN_TBSectionEXInfo))//不做此项检查
                            {
                                continue;
                            }
                            lstControls.Add(itemContent);                            
                        }
                        
                    }
                }
            }
            foreach (var control in lstControls)
            {
                skPanelCkItems.Controls.Add(control);
            }

            skPanelCkItems.ResumeLayout(true);
        }

        /// <summary>
        /// Replaces informationList with one entry per table row, shows the current-item label, and
        /// draws one tile per group using the same filters as ReDrawMainItem. The new entries start
        /// with empty status and message, so nothing from an earlier run carries over.
        /// </summary>
        private void DrawMainCheckItems(DataTable dt)
        {
            dSkinLabel3.Visible = true;
            int topValue = (skPanelCkItems.Height - 240) / 2;
            skPanelCkItems.SuspendLayout();
            List<System.Windows.Forms.Control> lstControls = new List<Control>();
            informationList.Clear();
            DataView dv = dt.DefaultView;
            // Only the four name columns are copied here. Statue, Msg and ischecked are filled
            // later by SetNewMainItemControlsImage.
            foreach (DataRow dr in dt.Rows)
            {
                CheckInformation checkInformation = new CheckInformation();
                checkInformation.CName = dr["CName"].ToString();
                checkInformation.GName = dr["GName"].ToString();
                checkInformation.Des_CN = dr["Des_CN"].ToString();
                checkInformation.Xh = dr["Xh"].ToString();
                informationList.Add(checkInformation);
            }
            skPanelCkItems.Controls.Clear();
            List<string> lstCategoryName = new List<string>();
            foreach (var item in informationList)
            {
                if (!lstCategoryName.Contains(item.GName))
                {
                    if (!item.GName.Contains("建议"))
                    {
                        lstCategoryName.Add(item.GName);
                        var itemContent = new NewCheckMainItem();
                        itemContent.Margin = new Padding(20, topValue, 0, 0);
                        itemContent.setLblTitle(item.GName.Substring(1));
                        itemContent.Name = item.CName;
                        itemContent.GroupName = item.GName;
                        itemContent.setLblContext(item.GName.Substring(1));
                        itemContent.setLblResult("");
                        if (!item.GName.Equals(GroupNameConfigs.GN_RRInfo)
                            && !item.GName.Equals(GroupNameConfigs.GN_CAInfo)
                            && !item.GName.Equals(GroupNameConfigs.GN_PRRCInfo))
                        {
                            if (NoCACheck && item.GName.Equals(GroupNameConfigs.GN_TBSectionEXInfo))//不做此项检查
                            {
                                continue;
                            }
                            lstControls.Add(itemContent);
                        }
                    }
                }
            }
            foreach (var control in lstControls)
            {
                skPanelCkItems.Controls.Add(control);
            }

            skPanelCkItems.ResumeLayout(true);
        }

        #region 选择检测项 检测

        #region BackgroundWorker相关

        public void DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker's thread. The -1 returned becomes
            // RunWorkerCompletedEventArgs.Result.
            e.Result = ProcessProgress(bkWorker, e);
        }

        private int ProcessProgress(object sender, DoWorkEventArgs e)
        {
            // Loops 1001 steps with a 1 ms sleep each and reports i, from 0 to 1000, as the
            // progress value. Cancellation is checked before each step; when requested, it sets
            // e.Cancel and returns -1.
            for (int i = 0; i <= 1000; i++)
            {
                if (bkWorker.CancellationPending)//取消
                {
                    e.Cancel = true;
                    return -1;
                }

                // Every tenth step passes i to FilterCheckRequest, which turns it into a step
                // index in its own copy; for example, 370 becomes 37.
                if (i % 10 == 0) FilterCheckRequest(i);

                bkWorker.ReportProgress(i);

                Thread.Sleep(1);
            }
            return -1;
        }

       

        /// <summary>
        /// Divides only the local copy of i, so the caller's counter is unchanged.
        /// </summary>
        void FilterCheckRequest(int i)
        {
          
            i /= 10;
        }

        /// <summary>
        /// Attached in InitFrm; it takes no action.
        /// </summary>
        public void CompleteWork(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        #endregion

        #region 右侧检查主界面按钮事件


        /// <summary>
        /// Raised by the OK and cancel buttons, and by StartNormalCheck when the certificate prompt
        /// is cancelled or the PIN prompt returns No. The host decides what happens to the page
        /// next.
        /// </summary>
        public event EventHandler OKHandler;

        /// <summary>
        /// Entry point for both the automatic check (null sender) and re-checks (real sender).
        /// Because RunArgs always contains "autocheck", StartNormalCheck runs on every call.
        /// </summary>
        void skBtnMainCk_Click(object sender, EventArgs e)
        {
            skBtnMainCk_Before();
            bool isAutocheck = RunArgs.IndexOf("autocheck") > -1;
            if (sender != null || isAutocheck)
            {
                if (!StartNormalCheck())
                {
                    return;
                }
            }
            else
            {
                readyCheckIPC = true;
            }

            // StartNormalCheck already calls CheckActive on most paths. This call covers the PIN
            // path, which sets readyCheckIPC instead of starting the check itself.
            if (readyCheckIPC)
                CheckActive();
        }

        /// <summary>
        /// Chooses the certificate password and starts the check. With no control requirement, or
        /// when checking without a certificate, a fixed password is used and the check starts at
        /// once. Otherwise CAExistForm decides: Ignore switches to no-certificate mode, OK uses a
        /// fixed password or asks for a PIN depending on KeyType, and Cancel raises OKHandler.
        /// Returns false only when the PIN prompt returns No.
        /// </summary>
        bool StartNormalCheck()
        {
            skBtnMainCk_Before();
            if (DetectionContext.Instance.HasControl.Equals("0") || NoCACheck)
            {
                CAPwd = "12345678";
                CheckActive();
                // Runs after the check thread has started. With the default Ignore argument it
                // counts the driver, browser and ActiveX rows.
                GetCheckCount();
                return true;
            }
            else
            {

                var ca_exit = new CAExistForm();
                ca_exit.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = ca_exit.ShowDialog(this);
                
                // Counts rows for the chosen dialog result before acting on it. This reads
                // dt_CheckList, so the list reply must already have arrived.
                GetCheckCount(result);
                Thread.Sleep(100);
                
                if (result == DialogResult.Ignore)
                {
                    // Clearing HasChoose when it names GN_TBSectionEXInfo, together with setting
                    // NoCACheck, makes later tile drawing leave out that group.
                    if (HasChoose.Contains(GroupNameConfigs.GN_TBSectionEXInfo)) HasChoose = "";
                    CAPwd = "87654321";
                    NoCACheck = true;
                    skBtnMainCk_Before();
                    CheckActive();
                    return true;
                }
                else if (result == DialogResult.OK)
                {
                    ca_exit.Dispose();
                    // With KeyType "0" no PIN is asked for. The three-second pause runs on the UI
                    // thread before the check starts.
                    if (DetectionContext.Instance.KeyType == "0")
                    {
                        CAPwd = "87654321";
                        Thread.Sleep(3000);
                        CheckActive();
                        return true;
                    }
                    else
                    {
                        string userPin = "";
                        var uk_exit = new InputForm();
                        uk_exit.StartPosition = FormStartPosition.CenterParent;
                        uk_exit.ShowDialog(this);
                        // Any result other than OK or No leaves CAPwd unchanged and falls through
                        // to return true without starting the check, unless readyCheckIPC is
                        // already true.
                        if (uk_exit.DialogResult == DialogResult.OK)
                        {
                            userPin = uk_exit.UserPin;
                            CAPwd = userPin;
                            readyCheckIPC = true;
                            uk_exit.Dispose();
                        }
                        else if (uk_exit.DialogResult == DialogResult.No)
                        {
                            uk_exit.Dispose();
                            btnCancel_Click(null, null);

                            return false;
                        }
                    }
                }
                else if (result == DialogResult.Cancel)
                {
                    // Cancel shows a warning and raises OKHandler, yet still returns true, so the
                    // caller goes on to the readyCheckIPC test.
                    MsgBox.ShowWarning("用户已取消检查");
                    btnOK_Click(null, null);
                }
                return true;
            }
        }

        /// <summary>
        /// Shows the progress bar, records a time through RegHelper and starts the check thread. It
        /// returns at once; results arrive later through Post.
        /// </summary>
        void CheckActive()
        {
            panProcessBar.Visible = true;
            RegHelper.SaveRecTime();
            DoIPCCheck(null);
        }

        /// <summary>
        /// 退出时强制关闭检测线程
        /// </summary>
        public void AbortThread()
        {
            // Aborts only the latest check thread; the helper process it launched is left as it
            // is.
            if (CheckThread != null && CheckThread.IsAlive) CheckThread.Abort();
        }

        void DoIPCCheck(object state)
        {
            // Cleared before the thread starts so that ReturnHomePage_Click does not reset
            // progress while results arrive. MyCheck sets it back at the end.
            homePageFlag = false;
            InvokeCheckThread(TestProject.IPCFuncs.Func_DoCheckTwo);
        }

        void InvokeCheckThread(object state)
        {
            // The state passed to MyCheck is the IPC function name, which MyCheck compares with
            // Func_RepairRetry when it finishes.
            CheckThread = new Thread(()=>MyCheck(state));
            CheckThread.IsBackground = true;
            // A background thread, so it does not keep the process alive on exit, running in a
            // single-threaded apartment.
            CheckThread.SetApartmentState(ApartmentState.STA);
            CheckThread.Start();
        }
        /// <summary>
        /// Uses the same request and listening protocol as MyCheck. The difference: after the
        /// helper exits it keeps draining until a successful CK_PRRCInfo result arrives, with no
        /// MAXLISTEN bound. It also neither checks for a repair retry nor restores homePageFlag.
        /// </summary>
        void MyCheckTwo()
        {
           
                bool isListening = true;
                int wait = 0;
                Int_CurrentCheckStep = 0;
                Process pSendChecked;
                Dictionary<string, IpcMsg> dic = new Dictionary<string, IpcMsg> { };
                Dictionary<string, string> dic1 = new Dictionary<string, string>
                {
                    {TestProject.WebServices.Param_URL, TBContext.Instance.PrefecturePlatformInfo.webserviceurl },
                    {TestProject.Names.Name_DetecPath,Application.StartupPath },
                    {TestProject.Names.Name_UserPath,ResourceCulture.GetAutoSavePath() }
                };

                if (!NoCACheck)
                {
                    string certValidDate = TBContext.Instance.CAContext.GetCertValidDate();
                    dic1.Add(TestProject.Names.Name_CertUnitName, certValidDate);
                }
                try
                {
                    string heartUrl = TBContext.Instance.PrefecturePlatformInfo.webserviceurl;
                    string nameSpace = TestProject.ServiceConfig.SC_Namespace;
                    string className = TestProject.ServiceConfig.SC_ClassName;
                    object retObj = ComFunction.InvokeWebService(heartUrl, nameSpace, className, new object[] { });
                    dic1.Add(TestProject.Names.Name_Heart, retObj.ToString());
                }
                catch (Exception)
                {
                    dic1.Add(TestProject.Names.Name_Heart, "");
                }

                string subinfo = JSONHelper.JsonSerializer(dic1);
                string sendMsg = TestProject.IPCFuncs.Func_DoCheckTwo + "[pwd]" + CAPwd + (NoCACheck ? "[nocacheck]" : "[cacheck]") + "[notice]";
                sendMsg += HttpUtility.UrlEncode(subinfo);
                IPCHelper.CallIPCServer(out pSendChecked, sendMsg);
                while (isListening)
                {
                    Queue<KeyValuePair<string, MessageObject.IpcMsg>> qMsg = ChannelQueue.qMsg;
                    if (qMsg != null && qMsg.Count > 0)
                    {
                        CkResult = qMsg.Peek();
                        if (CkResult.Value.msgHead.Equals(TestProject.IPCFuncs.Func_DoItemRT))
                        {
                            qMsg.Dequeue();
                        }
                        else
                        {
                            Thread.Sleep(100);
                            continue;
                        }

                        m_SyncContext.Post(new SendOrPostCallback(SetNewMainItemControlsImage), CkResult);

                        if (CkResult.Key.Equals(TestProject.CKConfigs.CK_PRRCInfo) && CkResult.Value.IsTrue())
                        {
                            isListening = false;
                        }

                        if (dic.ContainsKey(CkResult.Key))
                            dic.Remove(CkResult.Key);
                        dic.Add(CkResult.Key, CkResult.Value);
                    }

                    if (pSendChecked.HasExited)
                    {
                        while (qMsg != null && isListening != false)
                        {
                            if (qMsg.Count > 0)
                            {
                                CkResult = qMsg.Peek();

                                if (CkResult.Value.msgHead.Equals(TestProject.IPCFuncs.Func_DoItemRT))
                                {
                                    qMsg.Dequeue();
                                }
                                else
                                {
                                    Thread.Sleep(100);
                                    continue;
                                }


                                m_SyncContext.Post(new SendOrPostCallback(SetNewMainItemControlsImage), CkResult);
                                if (CkResult.Key.Equals(TestProject.CKConfigs.CK_PRRCInfo) && CkResult.Value.IsTrue())
                                {
                                    isListening = false;
                                }
                                dic[CkResult.Key] = CkResult.Value;
                            }
                            Thread.Sleep(100);
                        }
                        wait = MAXLISTEN + 1;
                        break;
                    }
                   
                    Thread.Sleep(100);
                }

                ReportBuilder.BuildReport(dic);

                if (wait < MAXLISTEN)
                {
                    pSendChecked.WaitForExit();
                }
                else
                {
                    if (pSendChecked != null && !pSendChecked.HasExited)
                    {
                        pSendChecked.Kill();
                        m_SyncContext.Post(new SendOrPostCallback(SetNewMainItemControlsImage), new KeyValuePair<string, bool>(TestProject.CKConfigs.CK_Exception, true));
                    }
                }

                m_SyncContext.Post(new SendOrPostCallback(SetBtnRepairEnable), null);
           
        }

        /// <summary>
        /// 修复后检测的方法(阻塞用忽略)
        /// </summary>
        /// <param name="execType"></param>
        void MyCheck(object execType)
        {


            // Runs on the check thread. It sends one request to the helper, streams Func_DoItemRT
            // results to the UI as they arrive, and keeps the latest result per key for the
            // report. Listening ends when CK_PRRCInfo reports success, or once the helper has
            // exited and the queue has been drained for at most MAXLISTEN polls.
            bool isListening = true;
            int wait = 0;
            Int_CurrentCheckStep = 0;
            Process pSendChecked;
            Dictionary<string, MessageObject.IpcMsg> dic = new Dictionary<string, MessageObject.IpcMsg> { };
            // Parameters sent to the helper as URL-encoded JSON: the platform web-service URL, the
            // program folder and the auto-save folder. The certificate entry and a heartbeat value
            // are added below.
            Dictionary<string, string> dic1 = new Dictionary<string, string>
                {
                    {TestProject.WebServices.Param_URL, TBContext.Instance.PrefecturePlatformInfo.webserviceurl },
                    {TestProject.Names.Name_DetecPath,Application.StartupPath },
                    {TestProject.Names.Name_UserPath,ResourceCulture.GetAutoSavePath() }
                };

            // Added only when a certificate is checked. The value stored under Name_CertUnitName
            // is the result of GetCertValidDate.
            if (!NoCACheck)
            {
                string certValidDate = TBContext.Instance.CAContext.GetCertValidDate();
                dic1.Add(TestProject.Names.Name_CertUnitName, certValidDate);
            }
            // Heartbeat is a web-service call with no arguments. Any failure, including an empty
            // or unreachable URL, records an empty heartbeat instead of stopping the check.
            try
            {
                string heartUrl = TBContext.Instance.PrefecturePlatformInfo.webserviceurl;
                string nameSpace = TestProject.ServiceConfig.SC_Namespace;
                string className = TestProject.ServiceConfig.SC_ClassName;
                object retObj = ComFunction.InvokeWebService(heartUrl, nameSpace, className, new object[] { });
                dic1.Add(TestProject.Names.Name_Heart, retObj.ToString());
            }
            catch (Exception)
            {
                dic1.Add(TestProject.Names.Name_Heart, "");
            }

            string subinfo = JSONHelper.JsonSerializer(dic1);
            // Request format: the function name, "[pwd]" and the PIN, a "[cacheck]" or
            // "[nocacheck]" flag, "[notice]", then the encoded JSON. For example:
            // Func_DoCheckTwo[pwd]<pin>[cacheck][notice]%7b%22... URL encoding turns brackets
            // inside the JSON into escapes, so they cannot be confused with the markers.
            string sendMsg = TestProject.IPCFuncs.Func_DoCheckTwo + "[pwd]" + CAPwd + (NoCACheck ? "[nocacheck]" : "[cacheck]") + "[notice]";
            sendMsg += HttpUtility.UrlEncode(subinfo);
            IPCHelper.CallIPCServer(out pSendChecked, sendMsg);
            // Messages are peeked first. A message whose head is not Func_DoItemRT stays in the
            // queue for another reader while the loop sleeps and continues, which also skips the
            // exit test below until that message has gone.
            while (isListening)
            {
                Queue<KeyValuePair<string, MessageObject.IpcMsg>> qMsg = ChannelQueue.qMsg;
                if (qMsg != null && qMsg.Count > 0)
                {
                    CkResult = qMsg.Peek();
                    if (CkResult.Value.msgHead.Equals(TestProject.IPCFuncs.Func_DoItemRT))
                    {
                        qMsg.Dequeue();
                    }
                    else
                    {
                        Thread.Sleep(100);
                        continue;
                    }

                    // Each result is posted as it arrives, so the UI advances per item.
                    m_SyncContext.Post(new SendOrPostCallback(SetNewMainItemControlsImage), CkResult);

                    // A successful CK_PRRCInfo result ends the run. It is still posted, and
                    // SetNewMainItemControlsImage turns it into the final page.
                    if (CkResult.Key.Equals(TestProject.CKConfigs.CK_PRRCInfo) && CkResult.Value.IsTrue())
                    {
                        isListening = false;
                    }

                    // Keeps only the latest result per key for the report.
                    if (dic.ContainsKey(CkResult.Key))
                        dic.Remove(CkResult.Key);
                    dic.Add(CkResult.Key, CkResult.Value);
                }

                // Once the helper has exited, results still queued are drained for at most
                // MAXLISTEN polls of 100 ms. wait is then set above MAXLISTEN, and the outer loop
                // ends even if no CK_PRRCInfo result came.
                if (pSendChecked.HasExited)
                {
                    while (qMsg != null && isListening != false && wait++ < MAXLISTEN)
                    {
                        if (qMsg.Count > 0)
                        {
                            CkResult = qMsg.Peek();

                            if (CkResult.Value.msgHead.Equals(TestProject.IPCFuncs.Func_DoItemRT))
                            {
                                qMsg.Dequeue();
                            }
                            else
                            {
                                Thread.Sleep(100);
                                continue;
                            }


                            m_SyncContext.Post(new SendOrPostCallback(SetNewMainItemControlsImage), CkResult);
                            if (CkResult.Key.Equals(TestProject.CKConfigs.CK_PRRCInfo) && CkResult.Value.IsTrue())
                            {
                                isListening = false;
                            }
                            dic[CkResult.Key] = CkResult.Value;
                        }
                        Thread.Sleep(100);
                    }
                    wait = MAXLISTEN + 1;
                    break;
                }

                Thread.Sleep(100);
            }

            // The report is built from whatever results were collected, including after a timeout.
            ReportBuilder.BuildReport(dic);

            // wait is still 0 when CK_PRRCInfo ended the loop while the helper was running, so the
            // thread waits for the helper to exit. After the drain branch, wait exceeds MAXLISTEN
            // and the helper has already exited.
            if (wait < MAXLISTEN)
            {
                pSendChecked.WaitForExit();
            }
            else
            {
                if (pSendChecked != null && !pSendChecked.HasExited)
                {
                    pSendChecked.Kill();
                    m_SyncContext.Post(new SendOrPostCallback(SetNewMainItemControlsImage), new KeyValuePair<string, bool>(TestProject.CKConfigs.CK_Exception, true));
                }
            }

            m_SyncContext.Post(new SendOrPostCallback(SetBtnRepairEnable), null);

            // DoIPCCheck passes Func_DoCheckTwo, so the success dialog appears only for threads
            // started with Func_RepairRetry.
            if (execType.ToString().Equals(TestProject.IPCFuncs.Func_RepairRetry))
            {               
                CheckRepairSuccess();
            }
            // Restores homePageFlag so the next ReturnHomePage_Click resets the page.
            homePageFlag = true;
        }

        /// <summary>
        /// 修复后返回成功界面
        /// </summary>
        private void CheckRepairSuccess()
        {
            // Marshals to the UI thread the same way InitUserControls does. If the success dialog
            // fails, the error is logged and the page is not switched.
            if (this.InvokeRequired)
            {
                while (!IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                        return;
                }
                Invoke(new RepairCallBack(this.CheckRepairSuccess),new object[] { });
            }
            else 
            { 
                try
                {
                    new AlvorioWinLib.Common.MessageForm("修复成功，点击开始检查重新检测", 2, null, "成功", "", "", 0, 0, true).ShowDialog();
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("修复后弹窗报错：", ex);
                    return;
                }
                // With isRepaired set, a count of 1 takes SuccessPage's remaining-repair layout
                // rather than the repair-success layout.
                SuccessPage(1);
            }
        }
        void SetBtnRepairEnable(object obj)
        {
        }

        void SetNewMainItemControlsImage(object obj)
        {
            // Runs on the UI thread for every posted result, including the final CK_PRRCInfo and
            // CK_Exception entries, so each one advances the progress step.
            Int_CurrentCheckStep++;

            KeyValuePair<string, MessageObject.IpcMsg> kV = (KeyValuePair<string, MessageObject.IpcMsg>)obj;
            CheckStatusDic[kV.Key] = kV.Value;

            // Progress is the share of handled results among check-list rows, scaled to the bar
            // maximum and capped there. For example, 3 of 12 rows with a maximum of 100 gives 25;
            // results beyond the row count stay at 100.
            int pbvalue = Convert.ToInt32(((1.0 * Int_CurrentCheckStep) / dt_CheckList.Tables[0].Rows.Count) * skProBarCk.Maximum);
            skProBarCk.Value = pbvalue > skProBarCk.Maximum ? skProBarCk.Maximum : pbvalue;

            // The two special keys end handling here, before the item lookup. CK_PRRCInfo builds
            // the final result view and CK_Exception the error view.
            switch (kV.Key)
            {
                case TestProject.CKConfigs.CK_PRRCInfo:
                    ShowRepairTopPage();
                    return;

                case TestProject.CKConfigs.CK_Exception:
                    ShowExeptionPage();
                    return;
            }


            //右侧正在检查名称

            string checkItem = "";
            // An entry matches when its CName contains the result key, so one key may update
            // several entries. The last match decides which group tile is highlighted.
            foreach (CheckInformation item in informationList)
            {
                if (item.CName.Contains(kV.Key))
                {
                    dSkinLabel3.Visible = true;
                    dSkinLabel3.Text = item.Des_CN;
                    checkItem = item.GName;
                    //用来做上送用的结果和Msg
                    item.Statue = kV.Value.rtnResut;
                    item.ischecked = true;


                    // Msg from rtnExtends takes precedence. Its '@'-separated parts are joined
                    // back without separators, and parts starting with "Name" are shortened by
                    // Substring(1). rtnMsg is used only when Msg is still empty after that.
                    if (kV.Value.rtnExtends != null && kV.Value.rtnExtends.ContainsKey("Msg"))
                    {
                        string msg = kV.Value.rtnExtends["Msg"];
                        string[] p = msg.Split('@');
                        msg = "";
                        foreach (string s in p)
                        {
                            if (s.StartsWith("Name"))
                            {
                                msg += s.Substring(1);
                            }
                            else
                            {
                                msg += s;
                            }
                        }
                        item.Msg = msg;
                    }
                    if (string.IsNullOrEmpty(item.Msg) && kV.Value.rtnMsg != null)
                    {
                        item.Msg = kV.Value.rtnMsg;
                    }
                }
            }

            //左侧组名
            foreach (Control item1 in skPanelCkItems.Controls)
            {
                // The matched group's tile gets picture 2 for result "0" and 1 otherwise, and
                // every other tile is reset to 0. If no entry matched, checkItem is empty and all
                // tiles reset.
                if (item1 is NewCheckMainItem)
                {
                    if (((NewCheckMainItem)item1).GroupName.Equals(checkItem))
                    {
                        if (kV.Value.rtnResut == "0")
                        {
                            ((NewCheckMainItem)item1).changeItemPic(2);
                        }
                        else
                        {
                            ((NewCheckMainItem)item1).changeItemPic(1);
                        }

                    }
                    else
                    {
                        ((NewCheckMainItem)item1).changeItemPic(0);
                    }
                }
            }

            skPanelCkItems.ResumeLayout(true);
        }

        /// <summary>
        /// 设置用于显示检查过程界面的控件是否可见
        /// </summary>
        /// <param name="checkmode"></param>
        void SetCheckOrFixUserControlsVisible(string checkmode = "")
        {
        }
        #endregion

        /// <summary>
        /// 检测异常状态下显示界面
        /// </summary>
        private void ShowExeptionPage()
        {
            // needRepair is forced true, so the repair layout is always shown here; the item view
            // is not rebuilt first.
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
            MsgBox.ShowError("有检查项出现问题，请重试或联系在线客服");
            panProcessBar.Visible = false;
        }

        #endregion

        /// <summary>
        /// 检测完成状态下显示界面
        /// </summary>
        protected virtual void ShowRepairTopPage()
        {
            // Recomputes needRepair from CheckStatusDic. Only keys outside the excluded list
            // count, so driver, browser, ActiveX, CA, suggestion, RR and TBSectionEX failures
            // never force the repair view. The list must stay in step with CountFailedCheck, which
            // RepairPage uses for the count it shows.
            needRepair = false;

            foreach (var item in CheckStatusDic)
            {
                if (!item.Value.IsTrue() 
                    && !item.Key.Equals(TestProject.CKConfigs.CK_DriverVersion)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_TBSectionEXInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_ActivexInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_WebBrowserInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_CAInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_SuggestItems)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_RRInfo))
                {
                    needRepair = true;
                    
                }
            }

            // Both branches rebuild the item view first, so the page switch that follows sees
            // freshly filled FailItem, FinishItem and SuggestItem lists.
            if (needRepair)
            {
                ShowNewCheckItem(needRepair);
                RepairPage();
            }
            else
            {
                ShowNewCheckItem(needRepair);
                SuccessPage(0);
            }
            panProcessBar.Visible = false;
        }

        /// <summary>
        /// 切换界面到修复界面
        /// </summary>
        protected void RepairPage()
        {
            // Calls IPCHelper.KillSignPage before switching the buttons. Recheck and automatic
            // repair become visible, and the rest are hidden.
            IPCHelper.KillSignPage();
            btnCancel.Visible = false;
            btnReCheck.Visible = true;
            btnRepair.Visible = true;
            btnOK.Visible = false;
            btnDeepRepair.Visible = false;

            lblCheckPlatform.Visible = true;
            // ShowRepairTopPage calls this only when a counted failure exists, so a zero count
            // arrives only from ShowExeptionPage. It shows the completion message instead of a
            // repair count.
            if (CountFailedCheck() == 0)
            {
                picBoxIndetection.Image = Resources.finishwrong;
                lblInsertCA.Text = "您已完成当前平台的证书确权工作，请继续完成下一套证书的确权操作！";
                details.Visible = true;
                // details sits 10 pixels to the right of lblInsertCA, so its position follows the
                // label's current width.
                details.Location = new Point(lblInsertCA.Location.X + lblInsertCA.Size.Width+10, details.Location.Y);
                details.Text = "如果你需要修改当前平台的证书或配置，请点击右上角的“返回选择平台”，切换其他平台时不会影响当前已配置于其他平台的证书！";
            }
            else
            {
                // After automatic repair, the deep-repair button replaces the repair button. If
                // FailItem is empty, the OK button is shown instead.
                if (AlreadyRepair)
                {
                    btnRepair.Visible = false;
                    btnDeepRepair.Visible = true;

                    picBoxIndetection.Image = Resources.needrepair;
                    lblInsertCA.Text = "需修复";
                    details.Visible = true;
                    details.Location = new Point(lblInsertCA.Location.X + lblInsertCA.Size.Width + 10, details.Location.Y);
                    // Produces text such as "2项已修复，现仍有", followed by "、1项建议" when suggestions
                    // remain.
                    details.Text = FinishItem.Count.ToString() + "项已修复，现仍有";
                    if (FailItem.Count == 0)
                    {
                        btnDeepRepair.Visible = false;
                        btnOK.Visible = true;
                    }
                    if (SuggestItem.Count != 0)
                    {
                        details.Text = details.Text + "、" + SuggestItem.Count.ToString() + "项建议";
                    }
                }
                else
                {
                    picBoxIndetection.Image = Resources.needrepair;
                    lblInsertCA.Text = "需修复：" + CountFailedCheck().ToString() + "项";
                    details.Visible = false;
                }
            }
        }


        /// <summary>
        /// 切换界面到成功界面
        /// </summary>
        protected void SuccessPage(int RepairCount)
        {
            // Chooses among three layouts. Repaired with a positive RepairCount shows the
            // remaining-repair summary. Repaired with zero shows the repair-success summary and
            // relabels the suggestion group for manual fixes. Otherwise it shows the
            // check-finished message.
            needRepair = false;
            btnReCheck.Text = "重新检测";
            btnCancel.Visible = false;
            btnReCheck.Visible = true;
            btnRepair.Visible = false;
            lblCheckPlatform.Visible = true;

            if (isRepaired)
            {
                if (RepairCount > 0)
                {
                    btnDeepRepair.Visible = true;

                    picBoxIndetection.Image = Resources.needrepair;
                    lblInsertCA.Text = "需修复";
                    details.Visible = true;
                    details.Location = new Point(lblInsertCA.Location.X + lblInsertCA.Size.Width + 10, details.Location.Y);
                    details.Text = FinishItem.Count.ToString() + "项已修复，现仍有";
                    if (FailItem.Count == 0)
                    {
                        btnDeepRepair.Visible = false;
                        btnOK.Visible = true;
                    }
                    if (SuggestItem.Count != 0)
                    {
                        details.Text = details.Text + "、" + SuggestItem.Count.ToString() + "项建议";
                    }
                }
                else
                {
                    btnOK.Visible = true;
                    picBoxIndetection.Image = Resources.successrepair;
                    suggestResult.setControlChildLabel("需手动修复的项");
                    lblInsertCA.Text = "修正完成！";
                    if (SuggestItem.Count != 0)
                    {
                        lblInsertCA.Text = "修复成功、仍需" + SuggestItem.Count.ToString() + "项手动修复";
                    }
                    details.Visible = true;
                    details.Location = new Point(lblInsertCA.Location.X + lblInsertCA.Size.Width + 10, details.Location.Y);
                    // For example, 3 finished and 2 suggestions give "3项已修复、2项需手动修复".
                    details.Text = FinishItem.Count.ToString() + "项已修复、" + SuggestItem.Count.ToString() + "项需手动修复";
                }
            }
            else
            {
                btnOK.Visible = true;
                picBoxIndetection.Image = Resources.finishcheck;
                lblInsertCA.Text = "所选平台检查完成，请查看检测报告和相关建议！";
                suggestResult.setControlChildLabel("建议");
                details.Visible = false;
            }
        }

        #region 下方按钮（自动修复 重新检测）事件
        /// <summary>
        /// 重新检测按钮事件
        /// </summary>
        private void btnReCheck_Click(object sender, EventArgs e)
        {
            //检测整个流程
            picBoxIndetection.Image = Resources.progress;
            // Puts the header back into the checking state, then clears the repair flags so the
            // next ShowNewCheckItem builds its items from informationList.
            lblInsertCA.Text = "检测中...";
            details.Visible = false;
            btnCancel.Visible = true;
            btnReCheck.Visible = false;
            btnRepair.Visible = false;
            btnOK.Visible = false;
            LastCheckResult = false;
            btnDeepRepair.Visible = false;
            lblCheckPlatform.Visible = true;


            AlreadyRepair = false;
            isRepaired = false;
            // Clears progress and CheckStatusDic only when homePageFlag is true, which is only
            // when no check is running.
            ReturnHomePage_Click(null, null);
            skBtnMainCk_Click(sender, e);
            // Runs after the check thread has started, but the thread's posted results are
            // processed only after this handler returns, so the redrawn tiles are in place when
            // the first result arrives.
            ReDrawMainItem();
        }
        //修复前记录时间

        public void WriteRepairTime()
        {
            // Creates an empty RepairTime.ini in the program folder if it is missing. Then it
            // writes the current local time, in the current culture's default format, to key
            // Repairtime in section History.
            string path = Application.StartupPath + @"\RepairTime.ini";
            if (!File.Exists(path))
            {
                File.WriteAllText(path, "");
            }
            string Time = DateTime.Now.ToString();
            RWIniHelper.WriteValue("History", "Repairtime", Time, path);
        }

        /// <summary>
        /// 自动修复按钮事件
        /// </summary>
        void btnRepair_Click(object sender, EventArgs e)
        {
            // The tool code is looked up by area alias first, then by software area. The matching
            // tool folder must exist; otherwise the user is told and nothing changes.
            string detectionToolCode = BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.AreaAliasName);
            if (string.IsNullOrEmpty(detectionToolCode))
            {
                detectionToolCode = BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.SoftWareArea);
            }

            string path = Function.GetDetectionOcxPath(detectionToolCode);
            if (path == "" || !Directory.Exists(path))
            {
                MsgBox.ShowInformation(TestProject.Names.Name_ExportNotFind);
                return;
            }

            suggestResult.setControlChildLabel("建议");
            isRepaired = true;
            homePageFlag = false;
            lblInsertCA.Visible = true;
            lblInsertCA.Text = "正在修复，请不要关闭软件...";
            details.Visible = false;
            picBoxIndetection.Image = Resources.progress;

            // flag is set when any to-do item is neither the driver-version check nor the
            // CA-certificate check, and only then is the repair tool run. Either way, every to-do
            // item is switched to state 3.
            bool flag = false;
            foreach (var item in DOItem)
            {
                if (item.lblItem.Text != "驱动版本检查" && item.lblItem.Text != "CA证书检查") flag = true;
                item.SetItemStatue(3, "");
            }
            doResult.panCheckItemList.ResumeLayout(true);
            skPanelCkItems.ResumeLayout(true);
            #region 修复前记录时间
            WriteRepairTime();
            #endregion
            // From here on, the next result view is built in after-repair mode. The recheck and
            // repair buttons stay disabled until ShowNewCheckItem or ReSetRepairStatue enables
            // them again.
            AlreadyRepair = true;
            btnReCheck.Enabled = false;
            btnRepair.EnableClick = false;


            //自动修复前结束相关进程
            if (!string.IsNullOrEmpty(BasicDB.Instance.CAProgressName))
            {
                // CAProgressName is either a ';'-separated list (when it contains "COMSignPage")
                // or a single name. Every running process whose name contains one of these names
                // is announced to the user, then killed and waited for. Errors while listing or
                // killing processes are ignored.
                if (BasicDB.Instance.CAProgressName.Contains("COMSignPage"))
                {
                    string[] arrayProcessNames = BasicDB.Instance.CAProgressName.Split(';');
                    foreach (string processName in arrayProcessNames)
                    {
                        try
                        {
                            //获取进程
                            Process[] pArr = Process.GetProcesses();

                            foreach (Process p in pArr)
                            {
                                if (p.ProcessName.Contains(processName))
                                {
                                    AlvorioWinLib.Common.MsgBox.ShowInformation("检查到该系统已启动，请先关闭该系统，然后点击“确定” 继续信任益维工具下一步的修复流程");
                                    p.Kill();
                                    p.WaitForExit();
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    //获取进程
                    try
                    {
                        Process[] pArr = Process.GetProcesses();

                        foreach (Process p in pArr)
                        {
                            if (p.ProcessName.Contains(BasicDB.Instance.CAProgressName))
                            {
                                AlvorioWinLib.Common.MsgBox.ShowInformation("检查到该系统已启动，请先关闭该系统，然后点击“确定” 继续信任益维工具下一步的修复流程");
                                p.Kill();
                                p.WaitForExit();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
            }
 
            // Calls DoRepairToolReg on a new IPCHelper.ExecTools_i before any repair tool runs.
            new IPCHelper.ExecTools_i().DoRepairToolReg();

            //判断驱动是否已下载，否则提示下载插件包
            string ocxPath = Path.Combine(Application.StartupPath, PublicConfigs.DownLoadPath);
            string DriverVersions = DetectionContext.Instance.DriverVersions;
            // With no control requirement, the driver package must already be in the download
            // folder. If it is not, the tip is added to the top panel and the method stops before
            // repairing or rechecking.
            if (DetectionContext.Instance.HasControl == "0")
            {
                if (!File.Exists(ocxPath + DriverVersions))
                {
                    this.skPanelTop.Controls.Add(this.downloadTips);
                    downloadTips.Text = "驱动正在升级，请前往离线插件下载页面进行下载！";
                    this.skPanelTop.Controls[downloadTips.Name].Visible = true;
                    return;
                }
            }

            if (!flag)
            {
                Golobal.Log.Info("无需调用修复工具，直接重新检测");
                skBtnMainCk_Before();
            }
            else
            {
                Golobal.Log.Info("调用修复工具开始修复");

                //驱动下载完毕，开始修复
                RepairTool rt = new RepairTool();
                // The repair tool runs on its own thread while the UI thread pumps messages with
                // DoEvents until that thread ends. Abort is called only after the thread has
                // already finished, then a 3.5-second pause follows.
                Thread thStart = new Thread(() => rt.DoRepair(detectionToolCode));
                thStart.Start();
                while (thStart.IsAlive)
                {
                    Application.DoEvents();
                }
                thStart.Abort();
                Thread.Sleep(3500);

                //无需重新弹出检测
                if (DetectionContext.Instance.HasControl == "0")
                {
                    // With no control requirement the method returns here, so no new check follows
                    // the repair.
                    return;
                }

                //结束后重新启动检测工具
                Function.KillProcess();
                // Asks for the certificate again after Function.KillProcess, then for a PIN after
                // OK. Declining either keeps the previous CAPwd for the check that follows.
                CAExistForm ca_exit = new CAExistForm();
                ca_exit.StartPosition = FormStartPosition.CenterParent;
                if (ca_exit.ShowDialog() == DialogResult.OK)
                {
                    ca_exit.Dispose();

                    InputForm id_pass = new InputForm();
                    id_pass.StartPosition = FormStartPosition.CenterParent;
                    if (id_pass.ShowDialog(this) == DialogResult.OK)
                    {
                        CAPwd = id_pass.UserPin;
                    }
                }
            }
            Golobal.Log.Info("修复工具重新启动，用户选择是否修复完成");

            // Reached both when no repair tool was needed and after the tool has finished, so a
            // new check always follows unless an earlier return was taken.
            ReCheck();
        }

        /// <summary>
        /// 修复后重新检测
        /// </summary>
        private void ReCheck()
        {
            // Starts a new check with the current CAPwd, without showing the certificate dialogs.
            CheckActive();
            homePageFlag = true;
        }
        #endregion

        /// <summary>
        /// 检测前根据主界面的选择显示/隐藏具体的CheckItem和具体检查项checkbox
        /// </summary>
        void skBtnMainCk_Before()
        {
            // Starts tjdstasks.exe from the detection tool folder when the file exists and no
            // process with that name is running. Any exception, for example from an unknown tool
            // code, is logged and the method returns.
            SetCheckOrFixUserControlsVisible(HasChoose);
            try
            {
                var pathFormTjds = Path.Combine(Function.GetDetectionPath(BasicDB.GetDetectionToolCodeByAreaName(BasicDB.Instance.AreaAliasName)), "tjdstasks.exe");
                Process[] pInstance = Process.GetProcessesByName("tjdstasks");
                if (File.Exists(pathFormTjds) && pInstance.Length == 0)
                {
                    foreach (var item in pInstance)
                    {
                        var p = item.MainModule.FileName.ToString();
                        item.Kill();
                        Golobal.Log.Info("PRSetUp：检测到tjdstasks.exe文件存在，已经关闭原有旧的TJDS相关进程：" + p);
                    }
                    Process.Start(pathFormTjds);
                    Golobal.Log.Info("PRSetUp：检测到检查文件并启动检查工具执行常量检测");
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("PRSetUp：检测工具更新操作异常", ex);
                return;
            }
        }

        /// <summary>
        /// 返回主界面时刷新数据
        /// </summary>
        private void ReturnHomePage_Click(object sender, EventArgs e)
        {
            // Resets the progress bar, the download tip and the collected statuses only while no
            // check or repair is running.
            if (homePageFlag)
            {
                this.skProBarCk.Value = 0;
                downloadTips.Text = "";
                CheckStatusDic.Clear();
            }
        }

        /// <summary>
        /// 返回选择平台界面
        /// </summary>
        void btnSwitchPlatform_Click(object sender, EventArgs e) { CheckSwitchPlatformHandler?.Invoke(sender, e); }

        #region UpdateIE提示

        private void InitUpdateIE()
        {
            //update ie

            UpdateIE.Name = "linkLabel1";
            UpdateIE.Font = new Font("微软雅黑",14, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            UpdateIE.LinkColor = Color.White;
            UpdateIE.ActiveLinkColor = Color.Orange;
            this.skPanelTop.Controls.Add(this.UpdateIE);
            UpdateIE.TextAlign = ContentAlignment.MiddleLeft;
            UpdateIE.Text = "检测到您的浏览器为低版本浏览器，导致系统无法正常使用，点此直接升级 >>";
            UpdateIE.AutoSize = true;
            // Placed 5 pixels to the left of the recheck button, on the same row.
            UpdateIE.Location = new Point(btnReCheck.Location.X - UpdateIE.Width - 5, btnReCheck.Location.Y);
            this.UpdateIE.Visible = false;
            UpdateIE.Click += new EventHandler(UpdateIE_Click);

            //提示框
            downloadTips.Name = "downloadTips";
            downloadTips.Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            downloadTips.ForeColor = Color.White;
            downloadTips.TextAlign = ContentAlignment.MiddleLeft;
            downloadTips.Text = "正在为您下载IE升级安装文件，请稍候...";
            downloadTips.AutoSize = true;

            // Roughly centred in the top panel, 75 pixels left of the middle, on the link label's
            // row.
            downloadTips.Location = new Point(skPanelTop.Width / 2 - 75, UpdateIE.Location.Y); //提示放到顶端
        }

        void UpdateIE_Click(object sender, EventArgs e)
        {
            homePageFlag = true;

            // OSVersion holds the major OS version as text. An empty value or the "1422"
            // comparison shows an error message instead of starting an installer.
            string OSVersion = System.Environment.OSVersion.Version.Major.ToString();
            if (OSVersion == "" || OSVersion.Trim() == "1422")
            {
                MsgBox.ShowInformation("系统版本与IE版本不匹配，错误代码:1422");
                return;
            }
            // Chooses the installer by processor address width. The file name comes from the
            // configured 32- or 64-bit download URL with "IE" replaced by the major version; for
            // example, "IE_setup.exe" becomes "10_setup.exe" on version 10. An empty width starts
            // nothing.
            string digit = Distinguish64or32System();
            if (digit == "32")
            {
                string eRemoteFileName = System.IO.Path.GetFileName(DetectionContext.Instance.Download_UrlIEx86).Replace("IE", OSVersion);
                CheckandStart(eRemoteFileName);
            }
            else if (digit == "64")
            {
                string eRemoteFileName = System.IO.Path.GetFileName(DetectionContext.Instance.Download_UrlIEx64).Replace("IE", OSVersion);
                CheckandStart(eRemoteFileName);
            }
        }

        /// <summary>
        /// 启动已下载的IE升级安装文件
        /// </summary>
        /// <param name="IEname">安装文件名</param>
        private void CheckandStart(string IEname)
        {
            try
            {
                // Starts the installer only if it already exists in the download folder. The
                // folder path and file name are joined by plain concatenation, so DownLoadPath
                // must end with a separator for the file to be found.
                string downloadPath = Path.Combine(Application.StartupPath, PublicConfigs.DownLoadPath);
                if (File.Exists(downloadPath + IEname))
                {
                    System.Diagnostics.Process.Start(downloadPath + IEname);
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("启动IE升级安装文件失败：" + (ex == null ? null : ex.ToString()));
            }
        }

        void CalculatePercentage(long filelength, string filename)
        {
            // Spins without pausing until the file appears in the download folder, then starts it.
            // If the file is never created, the calling thread never returns.
            string downloadfile = Path.Combine(Application.StartupPath, PublicConfigs.DownLoadPath) + filename;
            do
            {
            } while (!File.Exists(downloadfile));
            System.Diagnostics.Process.Start(downloadfile);
            return;
        }

        #endregion


        #region 供外部方法

        /// <summary>
        /// 获取处理器地址位数
        /// </summary>
        /// <returns></returns>

        string Distinguish64or32System()
        {
            // Returns the AddressWidth of the last processor WMI reports, as text such as "32" or
            // "64". It returns an empty string when no processor comes back or the query fails.
            try
            {
                string digit = string.Empty;
                ManagementScope ms = new ManagementScope(@"root\CIMV2", new ConnectionOptions());
                ObjectQuery q = new ObjectQuery("select * from win32_processor");
                ManagementObjectSearcher vs = new ManagementObjectSearcher(ms, q);
                foreach (ManagementObject Proper in vs.Get())
                {
                    digit = Proper["AddressWidth"].ToString();
                }
                return digit;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 统计失败的检查项以备显示
        /// </summary>
        /// <returns></returns>
        protected virtual int CountFailedCheck()
        {
            // Counts failing results using the same exclusion list as ShowRepairTopPage. Both are
            // virtual, so a subclass that overrides one should keep the other consistent.
            int count = 0;
            foreach (var item in CheckStatusDic)
            {
                if (!item.Value.IsTrue()
                    && !item.Key.Equals(TestProject.CKConfigs.CK_DriverVersion)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_TBSectionEXInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_ActivexInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_WebBrowserInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_CAInfo)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_SuggestItems)
                    && !item.Key.Equals(TestProject.CKConfigs.CK_RRInfo))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 获取点击检查时的 Num -> 具体检查项的个数
        /// </summary>
        /// <returns></returns>
        int GetCheckCount(DialogResult res= DialogResult.Ignore)
        {

            // Resets and recounts CheckCount from dt_CheckList, counting rows whose GName equals
            // one of the listed CKConfigs keys. Ignore counts driver, browser and ActiveX; OK adds
            // CA; any other result counts nothing. For example, rows [driver, CA, browser, other]
            // give 2 for Ignore and 3 for OK.
            CheckCount = 0;
            //检查时统计列表数量
            List<string> cklist = new List<string>();

            if (res == DialogResult.Ignore)
            {
                cklist.AddRange(new[] { TestProject.CKConfigs.CK_DriverVersion, TestProject.CKConfigs.CK_WebBrowserInfo, TestProject.CKConfigs.CK_ActivexInfo });
            }
            else if (res == DialogResult.OK)
            {
                cklist.AddRange(new[] { TestProject.CKConfigs.CK_DriverVersion, TestProject.CKConfigs.CK_CAInfo, TestProject.CKConfigs.CK_WebBrowserInfo, TestProject.CKConfigs.CK_ActivexInfo });
            }

            if (cklist.Count > 0)
            {
                foreach (System.Data.DataRow rw in dt_CheckList.Tables[0].Rows)
                {
                    if (cklist.Contains(rw["GName"].ToString())) CheckCount++;
                }
            }
            return CheckCount;
        }

        #endregion

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Raised with the original sender. This handler and btnCancel_Click both hand control
            // back to the host through the same event.
            if (OKHandler != null)
            {
                OKHandler(sender, e);
            }
        }

        public event EventHandler CheckSwitchPlatformHandler;

        private void skPanelCkItems_SizeChanged(object sender, EventArgs e)
        {
            // Attached to the control's own SizeChanged in InitializeComponent. It does nothing
            // until ShowNewCheckItem has completed once, and nothing while ReDrawMainItem's tiles
            // are showing.
            if (!canReDraw) return;
            // Skipped while the parent form is minimized, so restoring the window triggers the
            // rebuild instead. ParentForm must be set by the time a resize arrives.
            if (ParentForm.WindowState == FormWindowState.Minimized)
            {
                return;
            }
            ShowNewCheckItem(needRepair);
            // The horizontal bar is hidden only when the panel is exactly as wide as the primary
            // screen.
            if (skPanelCkItems.Width == Screen.PrimaryScreen.Bounds.Width)
            {
                this.skPanelCkItems.HScrollBar.Visible = false;
            }
            else
            {
                this.skPanelCkItems.HScrollBar.Visible = true;
            }
            ResumeLayout(true);
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (OKHandler != null)
            {
                OKHandler(sender, e);
            }
        }

        /// <summary>
        /// 修复界面下深度修复按钮点击响应
        /// </summary>
        private void btnDeepRepair_Click(object sender, EventArgs e)
        {
            // Disables the buttons and chooses a repair based on FailItem. One item labelled as a
            // wrong system time gives case 0, one labelled as missing fonts gives case 1, any
            // other single item gives -1, and zero or several items give case 2.
            lblInsertCA.Visible = true;
            lblInsertCA.Text = "正在进行深度修复，请不要关闭软件...";
            details.Visible = false;
            btnOK.Visible = false;
            btnDeepRepair.Visible = true;
            btnDeepRepair.EnableClick = false;
            btnReCheck.Enabled = false;
            btnRepair.EnableClick = false;

            Golobal.Log.Error("进入深度修复");

            //目前需要特殊处理的，全选点击即可深度修复
            LastCheckResult = true;

            int flag = -1;
            if (FailItem.Count == 1)
            {
                foreach (NewCheckItem item in FailItem)
                {
                    item.SetItemStatue(3, "");
                    if (item.lblItem.Text == "当前系统时间错误")
                    {
                        flag = 0;
                    }
                    else if (item.lblItem.Text == "当前系统缺失常用字体")
                    {
                        flag = 1;
                    }
                }
            }
            else
            {
                flag = 2;
                //全部进行修复
                foreach (NewCheckItem newitem in FailItem)
                {
                    newitem.SetItemStatue(3, "");
                }
            }

            // Each case asks for confirmation. OK runs repairQD, repairZS or both, then starts a
            // new check. Declining, or case -1, restores the repair summary and sets the items
            // back to needing repair.
            switch (flag)
            {
                case 0:
                    if (MsgBox.ShowQuestionOKCancel("修复操作将修改操作系统的当前时间，是否继续？"))
                    {
                        Golobal.Log.Info("用户选择了修复检测错误");
                        repairQD();
                        Golobal.Log.Info("修复检测错误结束");
                        ReCheck();
                    }
                    else
                    {
                        Golobal.Log.Info("用户取消了修复检测错误");
                        ReSetRepairStatue();
                        foreach (NewCheckItem item in FailItem)
                        {
                            item.SetItemStatue(4, "需修复");
                        }
                    }
                    break;
                case 1:
                    if (MsgBox.ShowQuestionOKCancel("为避免证书签章中文乱码，将为您复制系统缺失字体 ，修复操作需要一定的时间，是否继续？"))
                    {
                        Golobal.Log.Info("用户选择了修复系统字体库");
                        repairZS();
                        Golobal.Log.Info("修复系统字体库结束");
                        ReCheck();
                    }
                    else
                    {
                        Golobal.Log.Info("用户取消了修复系统字体库");
                        ReSetRepairStatue();
                        foreach (NewCheckItem item in FailItem)
                        {
                            item.SetItemStatue(4, "需修复");
                        }
                    }
                    break;
                case 2:
                    if (MsgBox.ShowQuestionOKCancel("修复操作将重启游览器和修改您当前的系统数据，如果您有正在编辑的文件，请先保存后再进行修复操作。是否继续？"))
                    {
                        Golobal.Log.Info("用户选择了修复全部检测错误");
                        repairQD();
                        repairZS();
                        Golobal.Log.Info("修复全部检测错误结束");
                        ReCheck();
                    }
                    else
                    {
                        Golobal.Log.Info("用户取消了修复全部检测错误");
                        ReSetRepairStatue();
                        foreach (NewCheckItem item in FailItem)
                        {
                            item.SetItemStatue(4, "需修复");
                        }
                    }
                    break;
                default:
                    ReSetRepairStatue();
                    foreach (NewCheckItem item in FailItem)
                    {
                        item.SetItemStatue(4, "需修复");
                    }
                    break;
            }
            // Runs on every path, after any new check has already been started.
            btnRepair.EnableClick = true;
        }

        /// <summary>
        /// 点击取消的响应函数
        /// </summary>
        public void ReSetRepairStatue()
        {
            // Restores the after-repair summary with the same text rules as RepairPage's
            // after-repair layout, then re-enables deep repair and recheck.
            lblInsertCA.Text = "需修复";
            details.Visible = true;
            details.Location = new Point(lblInsertCA.Location.X + lblInsertCA.Size.Width + 10, details.Location.Y);
            details.Text = FinishItem.Count.ToString() + "项已修复，现仍有";
            if (FailItem.Count == 0)
            {
                btnDeepRepair.Visible = false;
                btnOK.Visible = true;
            }
            if (SuggestItem.Count != 0)
            {
                details.Text = details.Text + "、" + SuggestItem.Count.ToString() + "项建议";
            }
            btnDeepRepair.EnableClick = true;
            btnReCheck.Enabled = true;
        }

        /// <summary>
        /// 深度第一次修复-解除绑定
        /// </summary>
        private void repairQD()
        {
            // Looks for subkeys of HKEY_LOCAL_MACHINE\Software whose names contain a fixed client
            // name, collects each one's uninstallPath value, and runs every path with "/S",
            // waiting for each. If none are found it returns before the bundled module is tried.
            // Otherwise it also runs the module from Exporttools when present, or tells the user
            // it is missing.
            List<string> programList = new List<string>();
            string registerCUKey = @"Software";
            // OpenSubKey without a write flag opens the key read-only; only names and values are
            // read here.
            RegistryKey hklmKey = Registry.LocalMachine.OpenSubKey(registerCUKey);
            foreach (string subKeyName in hklmKey.GetSubKeyNames())
            {
                if (subKeyName.Contains("启真网上开标平台客户端"))
                {
                    RegistryKey sub = hklmKey.OpenSubKey(subKeyName);
                    programList.Add(sub.GetValue("uninstallPath").ToString());
                }
            }

            if(programList.Count==0)
                return;

            foreach (var item in programList)
            {
                Golobal.Log.Info("修复工具启动了解绑工具exe：路径为" + item);
                Process.Start(item, "/S").WaitForExit();
                Golobal.Log.Info("修复工具解绑工具exe：路径为" + item + "执行完毕");
            }

            string path = System.Windows.Forms.Application.StartupPath + @"\Exporttools\启真网上开标平台客户端解绑module.exe";
            if(File.Exists(path))
            {
                Golobal.Log.Info("修复工具启动了解绑工具exe：路径为" + path);
                Process.Start(path, "/S").WaitForExit();
                Golobal.Log.Info("修复工具解绑工具exe：路径为" + path + "执行完毕");
            }
            else
            {
                Golobal.Log.Info("修复工具解绑工具exe不存在路径为：" + path);
                MsgBox.ShowInformation("修复工具解绑工具exe不存在");
            }
            
        }

        /// <summary>
        /// 深度第二次修复-清除书签
        /// </summary>
        private void repairZS()
        {
            // Recursively deletes the TrustOPFile folder under the roaming application-data path
            // if it exists, then calls the native deleteReg.
            Golobal.Log.Info("修复工具开始删除书签修复");
            string user = System.Environment.GetEnvironmentVariable("appdata");
            if (Directory.Exists(user + @"\TrustOPFile"))
            {
                DirectoryInfo direct = new DirectoryInfo(user + @"\TrustOPFile");
                direct.Delete(true);
            }
            deleteReg();
            Golobal.Log.Info("修复工具删除书签修复执行完毕");
        }
        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // The tooltip was created with the components container, so disposing components also
            // disposes dSkinToolTip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Designer layout. The top panel holds the status image, labels, progress bar and four
        /// buttons placed at the same location, so the Visible flags set by RepairPage, SuccessPage
        /// and the click handlers decide which button is seen. The item flow panel fills the rest.
        /// Load and the control's SizeChanged are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DetectionPageSecondEdition));
            picSuccess = new DSkinPictureBox();
            skPanelMiddle = new System.Windows.Forms.Panel();

            dSkinToolTip = new DSkinToolTip(components);
            skPanelTop = new DSkinPanel();
            dSkinPanel1 = new DSkinPanel();
            details =new DSkinLabel();
            btnDeepRepair = new BlueButton();
            btnCancel = new BlueButton();
            btnRepair = new BlueButton();
            btnOK = new BlueButton();
            btnReCheck = new DSkinLabel();
            dSkinLabel3 = new DSkinLabel();
            picBoxIndetection = new DSkinPictureBox();
            lblInsertCA = new DSkinLabel();
            panProcessBar = new DSkinPanel();
            skProBarCk = new DSkinProgressBar();
            dSkinLabel2 = new DSkinLabel();
            lblCheckPlatform = new DSkinLabel();
            dSkinLabel1 = new DSkinLabel();
            skPanelCkItems = new DSkinFlowLayoutPanel();

            skPanelTop.SuspendLayout();
            dSkinPanel1.SuspendLayout();
            panProcessBar.SuspendLayout();
            SuspendLayout();
            // 
            // picSuccess
            // 
            picSuccess.Image = Resources.repairsuccess;
            picSuccess.Images = new Image[] { Resources.repairsuccess };
            picSuccess.Location = new Point(36, 40);
            picSuccess.Name = "picSuccess";
            picSuccess.Size = new Size(48, 48);
            picSuccess.SizeMode = PictureBoxSizeMode.AutoSize;
            picSuccess.TabIndex = 3;
            picSuccess.Text = "dSkinPictureBox1";
            // 
            // skPanelMiddle
            // 
            skPanelMiddle.BackgroundImage = Resources.topmsgbackground;
            skPanelMiddle.BackgroundImageLayout = ImageLayout.None;
            skPanelMiddle.Dock = DockStyle.Top;
            skPanelMiddle.Location = new Point(0, 150);
            skPanelMiddle.Name = "skPanelMiddle";
            skPanelMiddle.Size = new Size(1704, 67);
            skPanelMiddle.TabIndex = 7;
            // 
            // dSkinToolTip
            // 
            dSkinToolTip.AutoPopDelay = 5000;
            dSkinToolTip.InitialDelay = 500;
            dSkinToolTip.OwnerDraw = true;
            dSkinToolTip.ReshowDelay = 800;
            dSkinToolTip.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            // 
            // skPanelTop
            // 
            skPanelTop.BackColor = Color.White;
            skPanelTop.BackgroundImageLayout = ImageLayout.Stretch;
            skPanelTop.Controls.Add(dSkinPanel1);
            skPanelTop.Dock = DockStyle.Top;
            skPanelTop.Font = new Font("微软雅黑", 9F);
            skPanelTop.Location = new Point(0, 0);
            skPanelTop.Name = "skPanelTop";
            skPanelTop.RightBottom = ((Image)(componentResourceManager.GetObject("skPanelTop.RightBottom")));
            skPanelTop.Size = new Size(1704, 320);
            skPanelTop.TabIndex = 0;
            // 
            // dSkinPanel1
            // 
            dSkinPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            dSkinPanel1.BackColor = Color.FromArgb(202,222,241);
            dSkinPanel1.BackgroundImage = Resources.detetionbackground;
            dSkinPanel1.BackgroundImageLayout = ImageLayout.Stretch;
            dSkinPanel1.Controls.Add(details);
            dSkinPanel1.Controls.Add(btnDeepRepair);
            dSkinPanel1.Controls.Add(btnCancel);
            dSkinPanel1.Controls.Add(btnRepair);
            dSkinPanel1.Controls.Add(btnOK);
            dSkinPanel1.Controls.Add(btnReCheck);
            dSkinPanel1.Controls.Add(dSkinLabel3);
            dSkinPanel1.Controls.Add(picBoxIndetection);
            dSkinPanel1.Controls.Add(lblInsertCA);
            dSkinPanel1.Controls.Add(panProcessBar);
            dSkinPanel1.Controls.Add(dSkinLabel2);
            dSkinPanel1.Controls.Add(lblCheckPlatform);
            dSkinPanel1.Controls.Add(dSkinLabel1);
            dSkinPanel1.Font = new Font("微软雅黑", 9F);
            dSkinPanel1.Location = new Point(16, 16);
            dSkinPanel1.Name = "dSkinPanel1";
            dSkinPanel1.RightBottom = ((Image)(componentResourceManager.GetObject("dSkinPanel1.RightBottom")));
            dSkinPanel1.Size = new Size(1672, 288);
            dSkinPanel1.TabIndex = 1;
            // 
            // details
            // 
            details.Cursor = Cursors.Default;
            details.Font = new Font("微软雅黑", 16F, FontStyle.Regular,GraphicsUnit.Pixel);
            details.ForeColor = Color.FromArgb(13, 94, 250);
            details.Location = new Point(385, 56);
            details.Name = "details";
            details.Size = new Size(2, 22);
            details.TabIndex = 34;
            // 
            // btnRepair
            // 
            btnRepair.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnRepair.AutoSize = false;
            btnRepair.BaseColor = Color.FromArgb(46, 108, 249);
            btnRepair.ButtonBorderWidth = 1;
            btnRepair.Cursor = Cursors.Hand;
            btnRepair.DialogResult = DialogResult.None;
            btnRepair.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnRepair.DuiBackgroundRender.Radius = 4;
            btnRepair.DuiBackgroundRender.RenderBorders = true;
            btnRepair.Font = new Font("微软雅黑", 14F, FontStyle.Regular,GraphicsUnit.Pixel);
            btnRepair.ForeColor = Color.White;
            btnRepair.HoverColor = Color.FromArgb(72, 128, 255);
            btnRepair.HoverImage = null;
            btnRepair.Location = new Point(1549, 107);
            btnRepair.Margin = new Padding(0);
            btnRepair.Name = "btnRepair";
            btnRepair.NormalImage=null;
            btnRepair.PressColor = Color.FromArgb(72, 128, 255);
            btnRepair.PressedImage=null;
            btnRepair.Radius = 4;
            btnRepair.ShowButtonBorder = true;
            btnRepair.Size = new Size(100, 40);
            btnRepair.TabIndex = 31;
            btnRepair.Text = "自动修复";
            btnRepair.TextAlign = ContentAlignment.MiddleCenter;
            btnRepair.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnRepair.TextPadding = 0;
            btnRepair.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            btnRepair.Visible = false;
            btnRepair.Click += new EventHandler(btnRepair_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnCancel.AutoSize = false;
            btnCancel.BaseColor = Color.FromArgb(46, 108, 249);
            btnCancel.ButtonBorderWidth = 1;
            btnCancel.Cursor = Cursors.Hand;
            btnCancel.DialogResult = DialogResult.None;
            btnCancel.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnCancel.DuiBackgroundRender.Radius = 4;
            btnCancel.DuiBackgroundRender.RenderBorders = true;
            btnCancel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnCancel.ForeColor = Color.White;
            btnCancel.HoverColor = Color.FromArgb(72, 128, 255);
            btnCancel.HoverImage = null;
            btnCancel.Location = new Point(1549, 107);
            btnCancel.Margin = new Padding(0);
            btnCancel.Name = "btnCancel";
            btnCancel.NormalImage=null;
            btnCancel.PressColor = Color.FromArgb(72, 128, 255);
            btnCancel.PressedImage=null;
            btnCancel.Radius = 4;
            btnCancel.ShowButtonBorder = true;
            btnCancel.Size = new Size(100, 40);
            btnCancel.TabIndex = 32;
            btnCancel.Text = "取消修复";
            btnCancel.TextAlign = ContentAlignment.MiddleCenter;
            btnCancel.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnCancel.TextPadding = 0;
            btnCancel.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnDeepRepair
            // 
            btnDeepRepair.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnDeepRepair.AutoSize = false;
            btnDeepRepair.BaseColor = Color.FromArgb(46, 108, 249);
            btnDeepRepair.ButtonBorderWidth = 1;
            btnDeepRepair.Cursor = Cursors.Hand;
            btnDeepRepair.DialogResult = DialogResult.None;
            btnDeepRepair.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnDeepRepair.DuiBackgroundRender.Radius = 4;
            btnDeepRepair.DuiBackgroundRender.RenderBorders = true;
            btnDeepRepair.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnDeepRepair.ForeColor = Color.White;
            btnDeepRepair.HoverColor = Color.FromArgb(72, 128, 255);
            btnDeepRepair.HoverImage = null;
            btnDeepRepair.Location = new Point(1549, 107);
            btnDeepRepair.Margin = new Padding(0);
            btnDeepRepair.Name = "btnDeepRepair";
            btnDeepRepair.NormalImage=null;
            btnDeepRepair.PressColor = Color.FromArgb(72, 128, 255);
            btnDeepRepair.PressedImage=null;
            btnDeepRepair.Radius = 4;
            btnDeepRepair.ShowButtonBorder = true;
            btnDeepRepair.Size = new Size(100, 40);
            btnDeepRepair.TabIndex = 33;
            btnDeepRepair.Text = "深度修复";
            btnDeepRepair.TextAlign = ContentAlignment.MiddleCenter;
            btnDeepRepair.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnDeepRepair.TextPadding = 0;
            btnDeepRepair.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            btnDeepRepair.Visible = false;
            btnDeepRepair.Click += new EventHandler(btnDeepRepair_Click);
            // 
            // btnOK
            // 
            btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnOK.AutoSize = false;
            btnOK.BaseColor = Color.FromArgb(46, 108, 249);
            btnOK.ButtonBorderWidth = 1;
            btnOK.Cursor = Cursors.Hand;
            btnOK.DialogResult = DialogResult.None;
            btnOK.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            btnOK.DuiBackgroundRender.Radius = 4;
            btnOK.DuiBackgroundRender.RenderBorders = true;
            btnOK.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnOK.ForeColor = Color.White;
            btnOK.HoverColor = Color.FromArgb(72, 128, 255);
            btnOK.HoverImage = null;
            btnOK.Location = new Point(1549, 107);
            btnOK.Margin = new Padding(0);
            btnOK.Name = "btnOK";
            btnOK.NormalImage = null;
            btnOK.PressColor = Color.FromArgb(72, 128, 255);
            btnOK.PressedImage=null;
            btnOK.Radius = 4;
            btnOK.ShowButtonBorder = true;
            btnOK.Size = new Size(100, 40);
            btnOK.TabIndex = 30;
            btnOK.Text = "完成检查";
            btnOK.TextAlign = ContentAlignment.MiddleCenter;
            btnOK.TextInnerPadding = new Padding(13, 6, 13, 5);
            btnOK.TextPadding = 0;
            btnOK.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            btnOK.Visible = false;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnReCheck
            // 
            btnReCheck.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnReCheck.AutoSize = false;
            btnReCheck.Cursor = Cursors.Default;
            btnReCheck.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            btnReCheck.ForeColor = Color.FromArgb(46, 108, 249);
            btnReCheck.Location = new Point(1452, 115);
            btnReCheck.Name = "btnReCheck";
            btnReCheck.Size = new Size(66, 28);
            btnReCheck.TabIndex = 29;
            btnReCheck.Text = "重新检测";
            btnReCheck.TextAlign = ContentAlignment.MiddleCenter;
            btnReCheck.Visible = false;
            btnReCheck.Click += new EventHandler(btnReCheck_Click);
            // 
            // dSkinLabel3
            // 
            dSkinLabel3.BackgroundImageLayout = ImageLayout.Center;
            dSkinLabel3.Font = new Font("微软雅黑", 16, FontStyle.Bold,GraphicsUnit.Pixel);
            dSkinLabel3.ForeColor = Color.Black;
            dSkinLabel3.Location = new Point(232, 203);
            dSkinLabel3.Name = "dSkinLabel3";
            dSkinLabel3.Size = new Size(2, 22);
            dSkinLabel3.TabIndex = 19;
            // 
            // picBoxIndetection
            // 
            picBoxIndetection.Image = Resources.progress;
            picBoxIndetection.Images = new Image[] { Resources.progress };
            picBoxIndetection.Location = new Point(29, 51);
            picBoxIndetection.Name = "picBoxIndetection";
            picBoxIndetection.Size = new Size(178, 178);
            picBoxIndetection.SizeMode = PictureBoxSizeMode.AutoSize;
            picBoxIndetection.TabIndex = 7;
            picBoxIndetection.TabStop = false;
            // 
            // lblInsertCA
            // 
            lblInsertCA.BackgroundImageLayout = ImageLayout.Center;
            lblInsertCA.Font = new Font("微软雅黑", 22, FontStyle.Bold,GraphicsUnit.Pixel);
            lblInsertCA.ForeColor = Color.Black;
            lblInsertCA.Location = new Point(232, 51);
            lblInsertCA.Name = "lblInsertCA";
            lblInsertCA.Size = new Size(144, 32);
            lblInsertCA.TabIndex = 12;
            lblInsertCA.Text = "正在检测，如果连接缓慢，请稍等...";
            // 
            // panProcessBar
            // 
            panProcessBar.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            panProcessBar.BackColor = Color.Transparent;
            panProcessBar.Controls.Add(skProBarCk);
            panProcessBar.Location = new Point(232, 231);
            panProcessBar.Name = "panProcessBar";
            panProcessBar.RightBottom = ((Image)(componentResourceManager.GetObject("panProcessBar.RightBottom")));
            panProcessBar.Size = new Size(1417, 15);
            panProcessBar.TabIndex = 10;
            panProcessBar.Text = "dSkinPanel1";
            // 
            // skProBarCk
            // 
            skProBarCk.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            skProBarCk.AutoSize = false;
            skProBarCk.BackColor = Color.FromArgb(46, 103, 210);
            skProBarCk.DuiBackgroundRender.BorderColor = Color.FromArgb(42, 95, 195);
            skProBarCk.DuiBackgroundRender.BorderWidth = 2;
            skProBarCk.DuiBackgroundRender.Radius = 10;
            skProBarCk.DuiBackgroundRender.RenderBorders = true;
            skProBarCk.ForeColor = Color.White;
            skProBarCk.ForeColors = new Color[] { Color.FromArgb(183, 204, 243), Color.FromArgb(143, 175, 236), Color.FromArgb(183, 204, 243) };
            skProBarCk.ForeColorsAngle = 90F;
            skProBarCk.Location = new Point(0, 5);
            skProBarCk.Name = "skProBarCk";
            skProBarCk.Size = new Size(1417, 5);
            skProBarCk.TabIndex = 6;
            // 
            // dSkinLabel2
            // 
            dSkinLabel2.Cursor = Cursors.Default;
            dSkinLabel2.Font = new Font("微软雅黑", 16, FontStyle.Regular,GraphicsUnit.Pixel);
            dSkinLabel2.ForeColor = Color.Black;
            dSkinLabel2.Location = new Point(232, 163);
            dSkinLabel2.Name = "dSkinLabel2";
            dSkinLabel2.Size = new Size(358, 24);
            dSkinLabel2.TabIndex = 18;
            dSkinLabel2.Text = "证书有效期：2018-01-01 ~ 2018-12-31";
            // 
            // lblCheckPlatform
            // 
            lblCheckPlatform.AutoEllipsis = true;
            lblCheckPlatform.AutoSize = false;
            lblCheckPlatform.Font = new Font("微软雅黑", 16, FontStyle.Regular, GraphicsUnit.Pixel);
            lblCheckPlatform.Location = new Point(232, 107);
            lblCheckPlatform.Name = "lblCheckPlatform";
            lblCheckPlatform.Size = new Size(800, 24);
            lblCheckPlatform.TabIndex = 15;
            lblCheckPlatform.Text = "湖北政府采购供应商入口";
            lblCheckPlatform.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dSkinLabel1
            // 
            dSkinLabel1.Cursor = Cursors.Default;
            dSkinLabel1.Font = new Font("微软雅黑", 16, FontStyle.Regular, GraphicsUnit.Pixel);
            dSkinLabel1.ForeColor = Color.Black;
            dSkinLabel1.Location = new Point(232, 135);
            dSkinLabel1.Name = "dSkinLabel1";
            dSkinLabel1.Size = new Size(342, 24);
            dSkinLabel1.TabIndex = 17;
            dSkinLabel1.Text = "已检测CA证书，发证机构：深圳市CA有限公司";
            // 
            // skPanelCkItems
            //
            skPanelCkItems.AutoScroll = true;
            skPanelCkItems.BackColor = Color.White;
            skPanelCkItems.BitmapCache = false;
            skPanelCkItems.Dock = DockStyle.Fill;
            skPanelCkItems.Location = new Point(0, 320);
            skPanelCkItems.Name = "skPanelCkItems";
            skPanelCkItems.RightBottom = ((Image)(componentResourceManager.GetObject("skPanelCkItems.RightBottom")));
            skPanelCkItems.Size = new Size(1704, 320);
            skPanelCkItems.TabIndex = 1;
            skPanelCkItems.Text = "dSkinPanel1";
            // 
            // DetectionPage
            // 
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(skPanelCkItems);
            Controls.Add(skPanelTop);
            Name = "DetectionPage";
            Size = new Size(1704, 640);
            Load += new EventHandler(DetectionPage_Load);
            SizeChanged += new EventHandler(skPanelCkItems_SizeChanged);
            skPanelTop.ResumeLayout(false);
            dSkinPanel1.ResumeLayout(false);
            dSkinPanel1.PerformLayout();
            panProcessBar.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Designer container that owns the tooltip; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public DSkinPictureBox picSuccess;
        public System.Windows.Forms.Panel skPanelMiddle;
        public DSkinToolTip dSkinToolTip;
        public DSkinPanel skPanelTop;
        public DSkinLabel dSkinLabel3;
        public DSkinLabel dSkinLabel2;
        public DSkinLabel dSkinLabel1;
        public DSkinLabel lblCheckPlatform;
        public DSkinPanel panProcessBar;
        public DSkinProgressBar skProBarCk;
        public DSkinLabel lblInsertCA;
        public DSkinPictureBox picBoxIndetection;
        /// <summary>
        /// Flow panel that shows either the group tiles during a check or the category containers
        /// afterwards. Each is cleared out before the other is added.
        /// </summary>
        public DSkinFlowLayoutPanel skPanelCkItems;
        public DSkinPanel dSkinPanel1;
        /// <summary>
        /// A label used as a button, so it is switched through Enabled and Visible instead of
        /// EnableClick.
        /// </summary>
        public DSkinLabel btnReCheck;
        public BlueButton btnOK;
        public BlueButton btnRepair;
        public BlueButton btnCancel;
        public BlueButton btnDeepRepair;
        public DSkinLabel details;
    }
}

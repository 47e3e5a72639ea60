/*
 * Modal entry dialog that offers two paths. One uploads bid-clearing material and simply closes
 * with DialogResult.OK. The other hands the current project to the external ZJYQB.exe tool and
 * tracks its result. That path moves through tab pages chosen by index (0 choice, 1 waiting, 2
 * success, 3 failure, 4 loading): btnKszj_Click prepares an evaluation XML, gets tokens and starts
 * the exe, OpenKszjExeControlChanged moves from loading to waiting once the process is seen, and
 * btnDone_Click looks for a result file to pick success or failure. KszjGuid links launch and
 * result check, and the suspend flag lets every exit end a running Delay loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.EntitiyPro.KSZJ_ZJInterface;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using LorroLin;
using TorveRex.UI.Properties;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
namespace ElroNo.QDManage
{
    /// <summary>
    /// 上传清标题材或率先发送快审资金
    /// </summary>
    public class SelectQDImportForm : TorveRex.BaseForm
    {
        /// <summary>
        /// Assigned by both constructors; the parameterized one ends with the caller's instance,
        /// replacing the BaseForm created first.
        /// </summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common;
        
        protected string filePath;


        //设置跳转界面步骤
        public int Step = 0;


        //快审资金项目guid
        public string KszjGuid = "";


        /// <summary>
        /// Parameterless constructor for designer use or callers that supply no common object; min
        /// and max buttons are hidden so the dialog can only be closed.
        /// </summary>
        public SelectQDImportForm()
        {
            _common=new TorveRex.BaseForm();
            InitializeComponent();
            this.ShowMinButton = false;
            this.ShowMaxButton = false;
        }

        /// <summary>
        /// InitializeComponent runs before the caller's object is stored, so anything the designer
        /// code touches still sees the temporary BaseForm.
        /// </summary>
        public SelectQDImportForm(TorveRex.Bizlogic.Common.ICommonable common)
        {
            _common = new TorveRex.BaseForm();
            InitializeComponent();
            _common= common;
            this.ShowMinButton = false;
            this.ShowMaxButton = false;
            Size = new System.Drawing.Size(800, 450);
        }

        
        #region 窗口加载事件(SelectQDImportForm_Load)
        /// <summary>
        /// 窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void SelectQDImportForm_Load(object sender, EventArgs e)
        {
            // Skips the mask layer, tab selection and network or file checks when the form is
            // hosted in the designer.
            if (this.DesignMode) return;


            // Masks the home form while this dialog is open; every path that ends the dialog hides
            // the mask again.
            if(frmHomeBase!=null)
                this.frmHomeBase.ShowMaskLayer();

            // Step picks the starting tab; Step 4 opens on the loading page and also starts
            // waiting for the external process, as a fresh launch does.
            if (Step == 4)
            {
                tabControlMain.SelectedIndex = 4;
                OpenKszjExeControlChanged();
            }
            else
            {
                tabControlMain.SelectedIndex = Step;
            }

            // Only in the First child-app state is the external tool's presence and version
            // checked and the VIP image shown.
            if (ModuleHelper.GetChildAppState("620417", TBContext, "41acdd9f9b124cd186bfed3ceccdc8eb").ChildAppState == ModuleHelper.ChildAppState.First)
            {
                var kuaitoutool = new KuaiTouHelper();
                if(kuaitoutool.GetKuaiTouExeDetail())
                {
                    // When the version check returns true, the tool is downloaded into the startup
                    // folder; any dialog result other than Yes aborts and closes this form.
                    if(kuaitoutool.CheckKuaiTouExeVersion(kuaitoutool.KTVesion))
                    {
                        //下载快投应用程序
                        string savepath = Application.StartupPath;
                        var downloadform = new DownloadKSZJForm(kuaitoutool.KTUrl, savepath,kuaitoutool, frmHomeBase);
                        var downloadRe = downloadform.ShowDialog();
                        if (downloadRe != DialogResult.Yes)
                        {
                            this.Close();
                            return;
                        }

                    }
                }
                else
                {
                    // A failed detail lookup closes the form only when an error message was
                    // recorded; with no message the dialog carries on normally.
                    if (!string.IsNullOrEmpty(kuaitoutool._exceptionInfo))
                    {
                        MsgBox.ShowError(kuaitoutool._exceptionInfo);
                        this.Close();
                        return;
                    }
                }

                #region 直接把“直接跳转快审资金”的图片资源设置为“快审资金Vip专属”
                picKSZJ.BackgroundImage = global::TorveRex.UI.Properties.Resources.QDKszj_vip;

                #endregion
            }

        }
        #endregion

        #region 上传清标题材按钮点击(btnAddQD_Click)
        /// <summary>
        /// Sets suspend so a Delay loop still pumping messages exits, then returns OK; the caller
        /// can tell this from the Yes result of the finished calculation path.
        /// </summary>
        private void btnAddQD_Click(object sender, EventArgs e)
        {
            suspend = true;
            if (this.frmHomeBase != null)
                this.frmHomeBase.HideMaskLayer();
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region 上传清标题材入口窗口关闭(SelectQDImportForm_FormClosing)
        /// <summary>
        /// Runs on every close path, including Close calls in the error branches, so the mask shown
        /// in Load is always removed.
        /// </summary>
        private void SelectQDImportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            suspend = true;
            if (this.frmHomeBase != null)
                this.frmHomeBase.HideMaskLayer();
        }
        #endregion

        #region tab页面切换事件(tabControlMain_SelectedIndexChanged)
        /// <summary>
        /// Tab 0 is the choice page; every other index belongs to the calculation flow and shares
        /// one caption.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (tabControlMain.SelectedIndex == 0)
            {
                this.Text = "上传清标题材";
            }
            else
            {
                this.Text = "快审资金";
            }
            
        }

        #endregion

        #region 快审资金界面入口按钮事件
        /// <summary>
        /// Decides between success (tab 2) and failure (tab 3) by scanning the result folder
        /// StartupPath\资金计算underwrite\&lt;KszjGuid&gt;; a missing or empty folder counts as
        /// failure.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            var resultPath = Application.StartupPath + "\\资金计算underwrite\\" + KszjGuid;
            if (Directory.Exists(resultPath) && Directory.GetFiles(resultPath).Length != 0)
            {
                bool isZBexist = false;
                //验证接标文件是否生成
                foreach (var filepath in Directory.GetFiles(resultPath))
                {
                    // Only the part of KszjExt before the first '#' is matched, as a substring of
                    // the full file path; with no '#' the whole value is used.
                    if (filepath.Contains(TBContext.BasicDB.KszjExt.Split('#')[0]))
                    {
                        isZBexist = true;
                        break;
                    }
                }

                if (isZBexist)
                {
                    tabControlMain.SelectedIndex = 2;

                    // The title-bar close button is hidden so the countdown below is the way out
                    // of the success page.
                    this.ShowCloseButton = false;
                    btnClose.Text = "关闭(" + closeSecond.ToString() + ")";

                    // With closeSecond 2 and a 1000 ms interval, ticks show 2 then 1 and the third
                    // tick closes, about three seconds after the click.
                    counter = closeSecond;
                    closeFormTimer.Start();

                }
                else
                {
                    tabControlMain.SelectedIndex = 3;
                }
            }
            else
            {

                tabControlMain.SelectedIndex = 3;
            }
        }
        #endregion

        #region 关闭窗口!
        /// <summary>
        /// Plain Close from the failure page; FormClosing still sets suspend and hides the mask.
        /// </summary>
        private void btnCloseWin_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private int counter = 0;//计时器计数器
        private int closeSecond = 2;//自动关闭秒数
        #endregion

        #region closeFormTimer_Tick
        /// <summary>
        /// Each tick repaints the countdown and decrements it; once it reaches 0 the timer stops
        /// and the dialog returns Yes.
        /// </summary>
        private void closeFormTimer_Tick(object sender, EventArgs e)
        {
            if (counter > 0)
            {
                btnClose.Text = "关闭(" + counter.ToString() + ")";
                btnClose.Refresh();
                counter--;
            }
            else
            {
                closeFormTimer.Enabled = false;
                closeFormTimer.Stop();
                suspend = true;
                if (this.frmHomeBase != null)
                    this.frmHomeBase.HideMaskLayer();
                this.DialogResult = DialogResult.Yes;


            }
        }
        #endregion

        #region 打开快审资金exe跳转界面(btnKszj_Click)
        /// <summary>
        /// Checks access, interface settings and an evaluation XML, gets tokens, then starts
        /// ZJYQB.exe with the project guid; any failed check shows a message and returns or closes.
        /// </summary>
        public virtual void btnKszj_Click(object sender, EventArgs e)
        {
            // A false result from the child-app condition closes the dialog before anything else
            // is checked.
            if (!ModuleHelper.ChildAppCondition(TBContext, this.frmHomeBase, "620417", "41acdd9f9b124cd186bfed3ceccdc8eb", null))
            {
                this.Close();
                return;
            }

            if (!AdvanceTBGlobalInfo.gUser.IsLogin)
            {
                this.frmHomeBase.ShowLogin();
            }
            // KszjExt must contain ".invest.xml"; without it, or without an interface address, the
            // flow stops here and closes.
            if (TBContext.BasicDB.ZJYInterfaceUrl == null ||
                    string.IsNullOrEmpty(TBContext.BasicDB.ZJYInterfaceUrl)||
                    TBContext.BasicDB.KszjExt==null||
                    !TBContext.BasicDB.KszjExt.Contains(".invest.xml"))
            {
                MsgBox.ShowError("请选择快审资金清标内部数据才能够使用该功能");
                this.Close();
                return;
            }

            string exepath =Application.StartupPath + "\\发起跳转工具\\bin\\ZJYQB.exe";
                //获取调用参数值
            KszjGuid = TBContext.ProjectFileInfo.CurrentProject.CreateGuid;
            string zbPath = "";
            string token = "";
            string refreshToken = "";
            string zjservicesurl = TBContext.BasicDB.ZJYInterfaceUrl;

            if (String.IsNullOrEmpty(zjservicesurl))
            {
                MsgBox.ShowError("接口服务地址为空，请更新清标系统");
                return;
            }


            var phone = AdvanceTBGlobalInfo.gUser.Phone;
            var password = AdvanceTBGlobalInfo.gUser.Password;

            ZJRequire req = new ZJRequire()
                {
                    username = phone,
                    password = password,
                    loadtype = "1"
                };

                var reqJson = Newtonsoft.Json.JsonConvert.SerializeObject(req);
                Dictionary<string, string> postDic = new Dictionary<string, string>();
                postDic.Add("requiredata", reqJson);
                // Posts the user's phone and password as JSON in the form field requiredata with
                // loadtype "1"; the reply is parsed below.
                var retJson = ComFunction.InvokePost(zjservicesurl, postDic);
                
                //解析返回参数
            try
                {
                    // A status code other than "200", a null part of the reply or unparsable JSON
                    // all leave both tokens empty; the exe is still started with empty tokens.
                    var retEntity = Newtonsoft.Json.JsonConvert.DeserializeObject<ZJReturn>(retJson);
                    if (retEntity.status.code == "200")
                    {
                        token = retEntity.custom.access_token;
                        refreshToken = retEntity.custom.refresh_token;
                    }
                    else
                    {
                        token = "";
                        refreshToken = "";
                    }
                }
                catch
                {
                    token = "";
                    refreshToken = "";
                }

                
            var invpath = TBContext.TemplateTmpPath;
            // The output version id picks both the stored file lookup and the default file name
            // used for the copy.
            int outPutzb = TBContext.ProjectFileInfo.ExecuteToInt("GetTableIdOfOutputVersion");
            string str = "";

            // Prefers the saved task091 file; if it exists it is copied, overwriting, into the
            // template temp folder under its default import name.
            var zbxml = TBContext.ProjectFileInfo.GetFilePathByFileType("task091", out str, outPutzb);
            if (FileOpi.Exists(zbxml))
            {
                
                str = TBContext.ProjectFileInfo.ExecuteToString("DefaultFileName_KszjImpotFromNormal", new { TenderType = outPutzb });
                zbPath = invpath + str;
                File.Copy(zbxml, invpath + str, true);
            }
            else
            {
                // Otherwise the user must pick an evaluation XML; cancelling or choosing a missing
                // file stops the launch.
                zbxml = TBContext.ProjectFileInfo.GetFile("标准评标计算结果-含修正", "请选择保存的评标计算XML文件", true, outPutzb);
                if(!FileOpi.Exists(zbxml))
                {
                    MsgBox.ShowInformation("没有选择评标计算结果不能跳转！");
                    return;
                }

                //验证是否选择了合格投标人
                DataSet ds = new DataSet();
                ds.ReadXml(zbxml);

                // Rejects a file with no xmlRoot table, or one whose xmlRoot holds only a version
                // column, as carrying no chosen qualified bidders.
                if(ds.Tables["xmlRoot"]==null||
                    ds.Tables["xmlRoot"] != null && ds.Tables["xmlRoot"].Columns.Count == 1 && ds.Tables["xmlRoot"].Columns.Contains("version"))
                {
                    MsgBox.ShowInformation("没有选择评标计算结果不能跳转！");
                    return;
                }

                str = "投评fieldId#" + TBContext.BasicDB.EconZBFileFilter;
                zbPath = invpath + str;
                File.Copy(zbxml, zbPath, true);
            }
            
            

            
            
            bool isStartable = true;
            // 创建启动对象
            try
            {
                // Arguments are '&'-separated name#value pairs, for example zbpath#<copied
                // file>&projectid#<guid>&sToken#&refreshToken#&isoffice#3 when no tokens were
                // obtained.
                Process.Start(exepath,"zbpath#"+zbPath+"&projectid#"+KszjGuid+"&sToken#"+token+"&refreshToken#"+refreshToken+"&isoffice#3");
            }
            catch(Exception ex)
            {
                Log.Info("错误信息：" + ex.Message + "，错误内容：" + ex.StackTrace);
                MsgBox.ShowError("资金计算程序未正确安装，快审资金无法使用！");
                isStartable = false;
            }
            finally
            {
                // On a successful start the loading tab is shown and repainted via DoEvents before
                // the wait begins; a failed start closes the dialog.
                if (isStartable)
                {
                    tabControlMain.SelectedIndex = 4;
                    Application.DoEvents();
                    OpenKszjExeControlChanged();
                }
                else
                {
                    this.Close();
                }
            }
            
        }
        #endregion

        #region 打开快审窗口调控(OpenKszjExeControlChanged)
        /// <summary>
        /// The async void method returns to its caller at the first await; the background task
        /// polls repeatedly, with no pause, until a ZJYQB process is seen, then waits 15000 ms.
        /// </summary>
        public async void OpenKszjExeControlChanged()
        {
            await Task.Run(() =>
            {
                var wtk = new KuaiTouHelper();
                do
                {

                } while (!wtk.IsProcessWorking("ZJYQB"));

                Thread.Sleep(15000);
            });
            
            //初始化状态
            tabControlMain.SelectedIndex = 1;
            // Code after the await resumes on the UI thread's context, so switching to the waiting
            // tab here touches the control from the right thread.
            Application.DoEvents();
        }
        #endregion

        #region 重试快审资金按钮事件(btnReTry_Click)
        /// <summary>
        /// Shows the progress control for one second while hiding the failure controls, restores
        /// them, then reruns the result check, which may move to success.
        /// </summary>
        private void btnReTry_Click(object sender, EventArgs e)
        {
            this.picFail.Visible = this.lblFail.Visible =
            this.btnReTry.Visible = this.btnCloseWin.Visible = false;
            this.loadingProgress1.Visible = true;
            
            Delay(1000);

            this.loadingProgress1.Visible = false;
            this.picFail.Visible = this.lblFail.Visible =
            this.btnReTry.Visible = this.btnCloseWin.Visible = true;

            btnDone_Click(sender, e);

        }

        /// <summary>
        /// Set by every exit path so Delay stops pumping messages once the dialog is ending.
        /// </summary>
        private bool suspend = false; //标志是否正在延时 
        /// <summary>
        /// Keeps the UI responsive during the wait by calling DoEvents in a loop instead of
        /// blocking the thread.
        /// </summary>
        private void Delay(uint ms)    //此处用GetTickCount()方法实现延时ms毫秒
        {
            uint start = GetTickCount();
            // Unsigned subtraction wraps in the default unchecked context, so the elapsed time
            // stays right even when the tick count rolls over.
            while (GetTickCount() - start < ms)
            {
                if (suspend)
                {
                    break;
                }
                Application.DoEvents();
            }
        }
        #endregion

        #region 关闭上传窗口按钮(btnClose_Click)
        private void btnClose_Click(object sender, EventArgs e)
        {
            suspend = true;

            if (this.frmHomeBase != null)
                this.frmHomeBase.HideMaskLayer();
            this.DialogResult = DialogResult.Yes;

        }
        #endregion


        #region 外部方法声明
        /// <summary>
        /// 由系统以毫秒为单位返回开机以来经过的时间
        /// </summary>
        /// <returns>毫秒数</returns>
        [DllImport("kernel32.dll")]
        private static extern uint GetTickCount();
        #endregion

        #region 窗体设计器生成的代码

        /// <summary>
        /// Owns non-control components such as closeFormTimer so Dispose releases them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinPanel pnlMain;
        private DSkin.Controls.DSkinPanel pnlLeft;
        private DSkin.Controls.DSkinPictureBox picUpload;
        protected TalreNex.Controls.BlueButton btnAddQD;
        private DSkin.Controls.DSkinPanel pnlRight;
        private DSkin.Controls.DSkinLabel lblKszj;
        protected TalreNex.Controls.BlueButton btnKszj;
        private DSkin.Controls.DSkinPictureBox picKSZJ;
        private DSkin.Controls.DSkinLabel lblUpload;
        protected TalreNex.Controls.WhiteBlueButton btnDetail;
        private DSkin.Controls.DSkinTabControl tabControlMain;
        private DSkin.Controls.DSkinTabPage tabWaiting;
        private DSkin.Controls.DSkinTabPage tabMain;
        private DSkin.Controls.DSkinTabPage tabSuccess;
        private DSkin.Controls.DSkinTabPage tabFail;
        private DSkin.Controls.DSkinTabPage tabLoad;
        private DSkin.Controls.DSkinPictureBox picWait;
        protected TalreNex.Controls.BlueButton btnDone;
        private DSkin.Controls.DSkinLabel lblTipWait;
        private DSkin.Controls.DSkinPictureBox picSuccess;
        protected TalreNex.Controls.BlueButton btnClose;
        private DSkin.Controls.DSkinLabel lblSuccess;
        private DSkin.Controls.DSkinLabel lblFail;
        protected TalreNex.Controls.BlueButton btnReTry;
        private DSkin.Controls.DSkinPictureBox picFail;
        protected TalreNex.Controls.WhiteBlueButton btnCloseWin;
        public System.Windows.Forms.Timer closeFormTimer;
        private DSkin.Controls.DSkinLabel lblTip2;
        private DSkin.Controls.DSkinLabel lblTip1;
        private TalreNex.Controls.LoadingProgress loadingProgress1;
        private DSkin.Controls.DSkinPictureBox dSkinPictureBox1;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the order in which pages are added to tabControlMain fixes the indices
        /// 0 to 4 that the handlers select.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectQDImportForm));
            this.pnlMain = new DSkin.Controls.DSkinPanel();
            this.pnlRight = new DSkin.Controls.DSkinPanel();
            this.lblTip2 = new DSkin.Controls.DSkinLabel();
            this.btnDetail = new TalreNex.Controls.WhiteBlueButton();
            this.lblKszj = new DSkin.Controls.DSkinLabel();
            this.btnKszj = new TalreNex.Controls.BlueButton();
            this.picKSZJ = new DSkin.Controls.DSkinPictureBox();
            this.pnlLeft = new DSkin.Controls.DSkinPanel();
            this.lblTip1 = new DSkin.Controls.DSkinLabel();
            this.lblUpload = new DSkin.Controls.DSkinLabel();
            this.btnAddQD = new TalreNex.Controls.BlueButton();
            this.picUpload = new DSkin.Controls.DSkinPictureBox();
            this.tabControlMain = new DSkin.Controls.DSkinTabControl();
            this.tabMain = new DSkin.Controls.DSkinTabPage();
            this.tabWaiting = new DSkin.Controls.DSkinTabPage();
            this.lblTipWait = new DSkin.Controls.DSkinLabel();
            this.btnDone = new TalreNex.Controls.BlueButton();
            this.picWait = new DSkin.Controls.DSkinPictureBox();
            this.tabSuccess = new DSkin.Controls.DSkinTabPage();
            this.picSuccess = new DSkin.Controls.DSkinPictureBox();
            this.btnClose = new TalreNex.Controls.BlueButton();
            this.lblSuccess = new DSkin.Controls.DSkinLabel();
            this.tabFail = new DSkin.Controls.DSkinTabPage();
            this.loadingProgress1 = new TalreNex.Controls.LoadingProgress();
            this.btnCloseWin = new TalreNex.Controls.WhiteBlueButton();
            this.lblFail = new DSkin.Controls.DSkinLabel();
            this.btnReTry = new TalreNex.Controls.BlueButton();
            this.picFail = new DSkin.Controls.DSkinPictureBox();
            this.tabLoad = new DSkin.Controls.DSkinTabPage();
            this.dSkinPictureBox1 = new DSkin.Controls.DSkinPictureBox();
            this.closeFormTimer = new System.Windows.Forms.Timer(this.components);
            this.mainPanel.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabWaiting.SuspendLayout();
            this.tabSuccess.SuspendLayout();
            this.tabFail.SuspendLayout();
            this.tabLoad.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(800, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tabControlMain);
            this.mainPanel.Size = new System.Drawing.Size(800, 402);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.pnlRight);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RightBottom = null;
            this.pnlMain.Size = new System.Drawing.Size(800, 401);
            this.pnlMain.TabIndex = 11;
            this.pnlMain.Text = "pnlMain";
            // 
            // pnlRight
            // 
            this.pnlRight.BackColor = System.Drawing.Color.Transparent;
            this.pnlRight.Controls.Add(this.lblTip2);
            this.pnlRight.Controls.Add(this.btnDetail);
            this.pnlRight.Controls.Add(this.lblKszj);
            this.pnlRight.Controls.Add(this.btnKszj);
            this.pnlRight.Controls.Add(this.picKSZJ);
            this.pnlRight.Location = new System.Drawing.Point(445, 38);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightBottom = null;
            this.pnlRight.Size = new System.Drawing.Size(246, 316);
            this.pnlRight.TabIndex = 15;
            this.pnlRight.Text = "";
            // 
            // lblTip2
            // 
            this.lblTip2.AutoSize = false;
            this.lblTip2.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTip2.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.lblTip2.Location = new System.Drawing.Point(17, 231);
            this.lblTip2.Margin = new System.Windows.Forms.Padding(0);
            this.lblTip2.Name = "lblTip2";
            this.lblTip2.Size = new System.Drawing.Size(217, 23);
            this.lblTip2.TabIndex = 6;
            this.lblTip2.Text = "";
            this.lblTip2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDetail
            // 
            this.btnDetail.ButtonBorderWidth = 1;
            this.btnDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDetail.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDetail.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDetail.DuiBackgroundRender.Radius = 4;
            this.btnDetail.DuiBackgroundRender.RenderBorders = true;
            this.btnDetail.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDetail.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDetail.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnDetail.HoverImage = null;
            this.btnDetail.Location = new System.Drawing.Point(82, 262);
            this.btnDetail.Margin = new System.Windows.Forms.Padding(0);
            this.btnDetail.Name = "btnDetail";
            this.btnDetail.NormalImage = null;
            this.btnDetail.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnDetail.PressedImage = null;
            this.btnDetail.Radius = 4;
            this.btnDetail.ShowButtonBorder = true;
            this.btnDetail.Size = new System.Drawing.Size(89, 32);
            this.btnDetail.TabIndex = 3;
            this.btnDetail.Text = "";
            this.btnDetail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDetail.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDetail.TextPadding = 0;
            this.btnDetail.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDetail.Visible = false;
            // 
            // lblKszj
            // 
            this.lblKszj.Font = new System.Drawing.Font("", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblKszj.Location = new System.Drawing.Point(82, 194);
            this.lblKszj.Name = "lblKszj";
            this.lblKszj.Size = new System.Drawing.Size(90, 29);
            this.lblKszj.TabIndex = 2;
            this.lblKszj.Text = "快审资金";
            // 
            // btnKszj
            // 
            this.btnKszj.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKszj.ButtonBorderWidth = 1;
            this.btnKszj.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnKszj.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnKszj.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnKszj.DuiBackgroundRender.Radius = 4;
            this.btnKszj.DuiBackgroundRender.RenderBorders = true;
            this.btnKszj.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnKszj.ForeColor = System.Drawing.Color.White;
            this.btnKszj.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnKszj.HoverImage = null;
            this.btnKszj.Location = new System.Drawing.Point(82, 262);
            this.btnKszj.Margin = new System.Windows.Forms.Padding(0);
            this.btnKszj.Name = "btnKszj";
            this.btnKszj.NormalImage = null;
            this.btnKszj.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnKszj.PressedImage = null;
            this.btnKszj.Radius = 4;
            this.btnKszj.ShowButtonBorder = true;
            this.btnKszj.Size = new System.Drawing.Size(89, 32);
            this.btnKszj.TabIndex = 1;
            this.btnKszj.Text = "";
            this.btnKszj.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnKszj.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnKszj.TextPadding = 0;
            this.btnKszj.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnKszj.Click += new System.EventHandler(this.btnKszj_Click);
            // 
            // picKSZJ
            // 
            this.picKSZJ.BackgroundImage = global::TorveRex.UI.Properties.Resources.QDKszj;
            this.picKSZJ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picKSZJ.Image = null;
            this.picKSZJ.Images = new System.Drawing.Image[1];
            this.picKSZJ.Location = new System.Drawing.Point(3, 3);
            this.picKSZJ.Name = "picKSZJ";
            this.picKSZJ.Size = new System.Drawing.Size(240, 156);
            this.picKSZJ.TabIndex = 0;
            this.picKSZJ.Text = "dSkinPictureBox1";
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.Color.Transparent;
            this.pnlLeft.Controls.Add(this.lblTip1);
            this.pnlLeft.Controls.Add(this.lblUpload);
            this.pnlLeft.Controls.Add(this.btnAddQD);
            this.pnlLeft.Controls.Add(this.picUpload);
            this.pnlLeft.Location = new System.Drawing.Point(106, 38);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.RightBottom = null;
            this.pnlLeft.Size = new System.Drawing.Size(246, 316);
            this.pnlLeft.TabIndex = 14;
            this.pnlLeft.Text = "";
            // 
            // lblTip1
            // 
            this.lblTip1.AutoSize = false;
            this.lblTip1.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTip1.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.lblTip1.Location = new System.Drawing.Point(26, 231);
            this.lblTip1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTip1.Name = "lblTip1";
            this.lblTip1.Size = new System.Drawing.Size(190, 23);
            this.lblTip1.TabIndex = 5;
            this.lblTip1.Text = "";
            this.lblTip1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblUpload
            // 
            this.lblUpload.Font = new System.Drawing.Font("", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUpload.Location = new System.Drawing.Point(75, 194);
            this.lblUpload.Name = "lblUpload";
            this.lblUpload.Size = new System.Drawing.Size(90, 29);
            this.lblUpload.TabIndex = 2;
            this.lblUpload.Text = "";
            // 
            // btnAddQD
            // 
            this.btnAddQD.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddQD.ButtonBorderWidth = 1;
            this.btnAddQD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAddQD.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddQD.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnAddQD.DuiBackgroundRender.Radius = 4;
            this.btnAddQD.DuiBackgroundRender.RenderBorders = true;
            this.btnAddQD.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnAddQD.ForeColor = System.Drawing.Color.White;
            this.btnAddQD.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddQD.HoverImage = null;
            this.btnAddQD.Location = new System.Drawing.Point(75, 262);
            this.btnAddQD.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddQD.Name = "btnAddQD";
            this.btnAddQD.NormalImage = null;
            this.btnAddQD.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnAddQD.PressedImage = null;
            this.btnAddQD.Radius = 4;
            this.btnAddQD.ShowButtonBorder = true;
            this.btnAddQD.Size = new System.Drawing.Size(89, 32);
            this.btnAddQD.TabIndex = 1;
            this.btnAddQD.Text = "";
            this.btnAddQD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAddQD.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnAddQD.TextPadding = 0;
            this.btnAddQD.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnAddQD.Click += new System.EventHandler(this.btnAddQD_Click);
            // 
            // picUpload
            // 
            this.picUpload.BackgroundImage = global::TorveRex.UI.Properties.Resources.QDUpload;
            this.picUpload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picUpload.Image = null;
            this.picUpload.Images = new System.Drawing.Image[1];
            this.picUpload.Location = new System.Drawing.Point(3, 3);
            this.picUpload.Name = "picUpload";
            this.picUpload.Size = new System.Drawing.Size(240, 156);
            this.picUpload.TabIndex = 0;
            this.picUpload.Text = "dSkinPictureBox1";
            // 
            // tabControlMain
            // 
            this.tabControlMain.BitmapCache = false;
            this.tabControlMain.Controls.Add(this.tabMain);
            this.tabControlMain.Controls.Add(this.tabWaiting);
            this.tabControlMain.Controls.Add(this.tabSuccess);
            this.tabControlMain.Controls.Add(this.tabFail);
            this.tabControlMain.Controls.Add(this.tabLoad);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(224, 224, 224)};
            this.tabControlMain.ItemBackgroundImage = null;
            this.tabControlMain.ItemBackgroundImageHover = null;
            this.tabControlMain.ItemBackgroundImageSelected = null;
            this.tabControlMain.ItemSize = new System.Drawing.Size(1, 1);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(100, 128, 128, 128)};
            this.tabControlMain.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.tabControlMain.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tabControlMain.SelectedBottomLineColor = System.Drawing.Color.FromArgb(64, 158, 255);
            this.tabControlMain.SelectedBottomLineHeight = 2U;
            this.tabControlMain.Size = new System.Drawing.Size(800, 402);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 12;
            this.tabControlMain.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.tabControlMain.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.tabControlMain.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tabControlMain.UpdownBtnBorderColor = System.Drawing.Color.Black;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tabMain
            // 
            this.tabMain.BackColor = System.Drawing.Color.Transparent;
            this.tabMain.Controls.Add(this.pnlMain);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(0, 1);
            this.tabMain.Name = "tabMain";
            this.tabMain.Size = new System.Drawing.Size(800, 401);
            this.tabMain.TabIndex = 5;
            this.tabMain.TabItemImage = null;
            this.tabMain.Text = "";
            this.tabMain.Visible = false;
            // 
            // tabWaiting
            // 
            this.tabWaiting.BackColor = System.Drawing.Color.Transparent;
            this.tabWaiting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabWaiting.Controls.Add(this.lblTipWait);
            this.tabWaiting.Controls.Add(this.btnDone);
            this.tabWaiting.Controls.Add(this.picWait);
            this.tabWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabWaiting.Location = new System.Drawing.Point(0, 1);
            this.tabWaiting.Margin = new System.Windows.Forms.Padding(0);
            this.tabWaiting.Name = "tabWaiting";
            this.tabWaiting.Size = new System.Drawing.Size(800, 401);
            this.tabWaiting.TabIndex = 8;
            this.tabWaiting.TabItemImage = null;
            this.tabWaiting.Text = "";
            this.tabWaiting.Visible = false;
            // 
            // lblTipWait
            // 
            this.lblTipWait.AutoSize = false;
            this.lblTipWait.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTipWait.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.lblTipWait.Location = new System.Drawing.Point(312, 273);
            this.lblTipWait.Margin = new System.Windows.Forms.Padding(0);
            this.lblTipWait.Name = "lblTipWait";
            this.lblTipWait.Size = new System.Drawing.Size(190, 23);
            this.lblTipWait.TabIndex = 4;
            this.lblTipWait.Text = "";
            this.lblTipWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDone
            // 
            this.btnDone.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDone.ButtonBorderWidth = 1;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDone.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDone.DuiBackgroundRender.Radius = 4;
            this.btnDone.DuiBackgroundRender.RenderBorders = true;
            this.btnDone.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDone.HoverImage = null;
            this.btnDone.Location = new System.Drawing.Point(350, 309);
            this.btnDone.Margin = new System.Windows.Forms.Padding(0);
            this.btnDone.Name = "btnDone";
            this.btnDone.NormalImage = null;
            this.btnDone.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnDone.PressedImage = null;
            this.btnDone.Radius = 4;
            this.btnDone.ShowButtonBorder = true;
            this.btnDone.Size = new System.Drawing.Size(103, 32);
            this.btnDone.TabIndex = 1;
            this.btnDone.Text = "";
            this.btnDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDone.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDone.TextPadding = 0;
            this.btnDone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // picWait
            // 
            this.picWait.Image = global::TorveRex.UI.Properties.Resources.Kszj_Wait;
            this.picWait.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.Kszj_Wait};
            this.picWait.Location = new System.Drawing.Point(283, 36);
            this.picWait.Name = "picWait";
            this.picWait.Size = new System.Drawing.Size(255, 223);
            this.picWait.TabIndex = 0;
            this.picWait.Text = "";
            // 
            // tabSuccess
            // 
            this.tabSuccess.BackColor = System.Drawing.Color.Transparent;
            this.tabSuccess.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabSuccess.Controls.Add(this.picSuccess);
            this.tabSuccess.Controls.Add(this.btnClose);
            this.tabSuccess.Controls.Add(this.lblSuccess);
            this.tabSuccess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSuccess.Location = new System.Drawing.Point(0, 1);
            this.tabSuccess.Margin = new System.Windows.Forms.Padding(0);
            this.tabSuccess.Name = "tabSuccess";
            this.tabSuccess.Size = new System.Drawing.Size(800, 401);
            this.tabSuccess.TabIndex = 7;
            this.tabSuccess.TabItemImage = null;
            this.tabSuccess.Text = "";
            this.tabSuccess.Visible = false;
            // 
            // picSuccess
            // 
            this.picSuccess.Image = global::TorveRex.UI.Properties.Resources.Kszj_Success;
            this.picSuccess.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.Kszj_Success};
            this.picSuccess.Location = new System.Drawing.Point(270, 26);
            this.picSuccess.Name = "picSuccess";
            this.picSuccess.Size = new System.Drawing.Size(255, 223);
            this.picSuccess.TabIndex = 7;
            this.picSuccess.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnClose.ButtonBorderWidth = 1;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnClose.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnClose.DuiBackgroundRender.Radius = 4;
            this.btnClose.DuiBackgroundRender.RenderBorders = true;
            this.btnClose.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnClose.HoverImage = null;
            this.btnClose.Location = new System.Drawing.Point(360, 307);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = null;
            this.btnClose.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnClose.PressedImage = null;
            this.btnClose.Radius = 4;
            this.btnClose.ShowButtonBorder = true;
            this.btnClose.Size = new System.Drawing.Size(60, 32);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnClose.TextPadding = 0;
            this.btnClose.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSuccess
            // 
            this.lblSuccess.AutoSize = false;
            this.lblSuccess.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSuccess.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.lblSuccess.Location = new System.Drawing.Point(296, 265);
            this.lblSuccess.Margin = new System.Windows.Forms.Padding(0);
            this.lblSuccess.Name = "lblSuccess";
            this.lblSuccess.Size = new System.Drawing.Size(190, 23);
            this.lblSuccess.TabIndex = 5;
            this.lblSuccess.Text = "";
            this.lblSuccess.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabFail
            // 
            this.tabFail.BackColor = System.Drawing.Color.Transparent;
            this.tabFail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabFail.Controls.Add(this.loadingProgress1);
            this.tabFail.Controls.Add(this.btnCloseWin);
            this.tabFail.Controls.Add(this.lblFail);
            this.tabFail.Controls.Add(this.btnReTry);
            this.tabFail.Controls.Add(this.picFail);
            this.tabFail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabFail.Location = new System.Drawing.Point(0, 1);
            this.tabFail.Margin = new System.Windows.Forms.Padding(0);
            this.tabFail.Name = "tabFail";
            this.tabFail.Size = new System.Drawing.Size(800, 401);
            this.tabFail.TabIndex = 9;
            this.tabFail.TabItemImage = null;
            this.tabFail.Text = "";
            this.tabFail.Visible = false;
            // 
            // loadingProgress1
            // 
            this.loadingProgress1.BackColor = System.Drawing.Color.White;
            this.loadingProgress1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.loadingProgress1.BitmapCache = false;
            this.loadingProgress1.Location = new System.Drawing.Point(212, 23);
            this.loadingProgress1.Name = "loadingProgress1";
            this.loadingProgress1.ProcessInfo = "";
            this.loadingProgress1.RightBottom = ((System.Drawing.Image)(resources.GetObject("loadingProgress1.RightBottom")));
            this.loadingProgress1.Size = new System.Drawing.Size(362, 328);
            this.loadingProgress1.TabIndex = 12;
            this.loadingProgress1.Visible = false;
            // 
            // btnCloseWin
            // 
            this.btnCloseWin.ButtonBorderWidth = 1;
            this.btnCloseWin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseWin.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCloseWin.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCloseWin.DuiBackgroundRender.Radius = 4;
            this.btnCloseWin.DuiBackgroundRender.RenderBorders = true;
            this.btnCloseWin.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCloseWin.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCloseWin.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnCloseWin.HoverImage = null;
            this.btnCloseWin.Location = new System.Drawing.Point(418, 303);
            this.btnCloseWin.Margin = new System.Windows.Forms.Padding(0);
            this.btnCloseWin.Name = "btnCloseWin";
            this.btnCloseWin.NormalImage = null;
            this.btnCloseWin.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnCloseWin.PressedImage = null;
            this.btnCloseWin.Radius = 4;
            this.btnCloseWin.ShowButtonBorder = true;
            this.btnCloseWin.Size = new System.Drawing.Size(60, 32);
            this.btnCloseWin.TabIndex = 11;
            this.btnCloseWin.Text = "";
            this.btnCloseWin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCloseWin.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnCloseWin.TextPadding = 0;
            this.btnCloseWin.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCloseWin.Click += new System.EventHandler(this.btnCloseWin_Click);
            // 
            // lblFail
            // 
            this.lblFail.AutoSize = false;
            this.lblFail.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblFail.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.lblFail.Location = new System.Drawing.Point(300, 258);
            this.lblFail.Margin = new System.Windows.Forms.Padding(0);
            this.lblFail.Name = "lblFail";
            this.lblFail.Size = new System.Drawing.Size(190, 23);
            this.lblFail.TabIndex = 10;
            this.lblFail.Text = "";
            this.lblFail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReTry
            // 
            this.btnReTry.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnReTry.ButtonBorderWidth = 1;
            this.btnReTry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReTry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnReTry.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnReTry.DuiBackgroundRender.Radius = 4;
            this.btnReTry.DuiBackgroundRender.RenderBorders = true;
            this.btnReTry.Font = new System.Drawing.Font("", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnReTry.ForeColor = System.Drawing.Color.White;
            this.btnReTry.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnReTry.HoverImage = null;
            this.btnReTry.Location = new System.Drawing.Point(314, 303);
            this.btnReTry.Margin = new System.Windows.Forms.Padding(0);
            this.btnReTry.Name = "btnReTry";
            this.btnReTry.NormalImage = null;
            this.btnReTry.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnReTry.PressedImage = null;
            this.btnReTry.Radius = 4;
            this.btnReTry.ShowButtonBorder = true;
            this.btnReTry.Size = new System.Drawing.Size(89, 32);
            this.btnReTry.TabIndex = 9;
            this.btnReTry.Text = "";
            this.btnReTry.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReTry.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnReTry.TextPadding = 0;
            this.btnReTry.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnReTry.Click += new System.EventHandler(this.btnReTry_Click);
            // 
            // picFail
            // 
            this.picFail.Image = global::TorveRex.UI.Properties.Resources.Kszj_Fail;
            this.picFail.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.Kszj_Fail};
            this.picFail.Location = new System.Drawing.Point(270, 23);
            this.picFail.Name = "picFail";
            this.picFail.Size = new System.Drawing.Size(255, 223);
            this.picFail.TabIndex = 8;
            this.picFail.Text = "";
            // 
            // tabLoad
            // 
            this.tabLoad.BackColor = System.Drawing.Color.Transparent;
            this.tabLoad.BackgroundImage = global::TorveRex.UI.Properties.Resources.Kszj_Load_background;
            this.tabLoad.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabLoad.Controls.Add(this.dSkinPictureBox1);
            this.tabLoad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLoad.Location = new System.Drawing.Point(0, 1);
            this.tabLoad.Margin = new System.Windows.Forms.Padding(0);
            this.tabLoad.Name = "tabLoad";
            this.tabLoad.Size = new System.Drawing.Size(800, 401);
            this.tabLoad.TabIndex = 9;
            this.tabLoad.TabItemImage = null;
            this.tabLoad.Text = "";
            this.tabLoad.Visible = false;
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.dSkinPictureBox1.Image = global::TorveRex.UI.Properties.Resources.Kszj_load;
            this.dSkinPictureBox1.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.Kszj_load};
            this.dSkinPictureBox1.Location = new System.Drawing.Point(286, 41);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new System.Drawing.Size(204, 188);
            this.dSkinPictureBox1.TabIndex = 0;
            this.dSkinPictureBox1.Text = "dSkinPictureBox1";
            // 
            // closeFormTimer
            // 
            this.closeFormTimer.Interval = 1000;
            this.closeFormTimer.Tick += new System.EventHandler(this.closeFormTimer_Tick);
            // 
            // SelectQDImportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "SelectQDImportForm";
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "上传清标题材";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectQDImportForm_FormClosing);
            this.Load += new System.EventHandler(this.SelectQDImportForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlRight.PerformLayout();
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabWaiting.ResumeLayout(false);
            this.tabWaiting.PerformLayout();
            this.tabSuccess.ResumeLayout(false);
            this.tabSuccess.PerformLayout();
            this.tabFail.ResumeLayout(false);
            this.tabFail.PerformLayout();
            this.tabLoad.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

/*
 * Lets a user choose one document by file dialog or drag-and-drop, fill in up to three short text
 * fields, pass a module and points check, then send the document to a remote analysis service and
 * show the report it produces. Control runs from btnAnalysis_Click, through its checks, into
 * Analysising, which uploads the file as multipart/form-data, starts a task with the field values,
 * and polls GetRate while pumping the message loop with Application.DoEvents. When polling ends,
 * Analysising loads the URL from GetReportUrl into the embedded WebBrowser tab. The steps share
 * state through fields: selFilePath holds the chosen file, analyGuid the task id, and analyRate
 * the last progress text, where "100" ends polling with success and "-1" ends it as stopped. The
 * borderless tab control works as a page switcher: index 0 for file selection, 1 for progress, 2
 * for result, and a separate web tab for the report.
 */
using DSkin.Controls;
using DSkin.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Pro.Properties;
using TorveRex.UI;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// Overrides the BaseForm hooks ShowLoad, OnPrepareClose and ControlDispose, so the host form
    /// drives setup, close and cleanup through them.
    /// </summary>
    public class ZBAnalysisForm : BaseForm
    {
        /// <summary>
        /// Full path of the chosen document. It is empty until the dialog or a drop sets it, and
        /// each of those then calls ChangeControlState(1).
        /// </summary>
        protected string selFilePath;
        /// <summary>
        /// Extension list built in ShowLoad. It serves both as the tail of the dialog filter and as
        /// the text that a dropped file's extension is searched in.
        /// </summary>
        protected string selFileFileter;
        /// <summary>
        /// Progress kept as text. The polling loop compares it to "100" and "-1" as strings and
        /// parses it with int.Parse, so a non-numeric reply throws into Analysising's catch block.
        /// </summary>
        string analyRate;
        /// <summary>
        /// Highest progress value shown so far. The label moves only when a reply exceeds it:
        /// replies of 30 then 25 leave "30%" on screen.
        /// </summary>
        int NewRate;
        /// <summary>
        /// AppKey and AppSecret are combined by ComFunction.CreateToken, with the secret passed as
        /// UTF-8 bytes, into the Authorization value of each request.
        /// </summary>
        protected string AppKey;
        protected string AppSecret;
        /// <summary>
        /// Base address of the service. Endpoint paths such as "api/Doc/GetRate" are appended
        /// directly, so the value must end with a slash.
        /// </summary>
        protected string URL;
        /// <summary>
        /// Set by ShowReport and btnOpenReport_Click, and cleared by btnReAnalysis_Click.
        /// Analysising uses a local variable of the same name and does not write this field.
        /// </summary>
        protected string ReportURL;
        /// <summary>
        /// Task id taken from the start call's "data" value. GetReportUrl sends it, so it must be
        /// set before a report is requested.
        /// </summary>
        private string analyGuid;
        /// <summary>
        /// Raised just before the worker thread is aborted, so that Analysising's catch block skips
        /// its error box.
        /// </summary>
        public bool isAbortThread;
        /// <summary>
        /// Both delegates let the reset and report methods re-invoke themselves on the UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void ResetCircularProgressBarDelegate();
        private delegate void ShowReportDelegate();
        /// <summary>
        /// Checked for IsAlive before Abort, both in the stop handler and in OnPrepareClose.
        /// </summary>
        private Thread thread;
        private IContainer components;
        private OpenFileDialogEx openFileDialogBox;
        private DSkinTabControl tabControlMain;
        private DSkinTabPage tabPageSelectFile;
        private DSkinPanel pnlBottom;
        private DSkinPanel pnlContent;
        private DSkinPanel pnlRContent;
        private DSkinPanel pnlLContent;
        private DSkinTabPage tabPageAnalysis;
        private DSkinTabPage tabPageResult;
        private BlueButton btnAnalysis;
        private DSkinPanel pnlSelectFile;
        private DSkinLabel lblIntro;
        private DSkinLabel lblTitleUpFile;
        private DSkinLabel lblL;
        private DSkinPictureBox picUp;
        private WhiteBlueButton btnAddFile;
        private DSkinHtmlLabel htmLblIntro;
        protected DSkinLabel lblFilter;
        private DSkinLabel lblTipInfo;
        private DSkinLabel lblSelFileName;
        private DSkinPanel pnlIntro;
        private DSkinLabel lbl3;
        private DSkinLabel lbl2;
        private DSkinLabel lbl1;
        private DSkinLabel lblTitleFunIntro;
        private DSkinLabel dSkinLabel2;
        private DSkinTextBox txtFB;
        private DSkinLabel lblFB;
        private DSkinCheckBox chkAgree;
        private DSkinLabel tipHG;
        private DSkinTextBox txtHG;
        private DSkinLabel lblHG;
        private DSkinLabel tipQZ;
        private DSkinTextBox txtQZ;
        private DSkinLabel lblQZ;
        private DSkinLabel tipFB;
        private DSkinLabel lblAgreeL;
        private DSkinLabel lblAgreeF;
        private BlueButton btnOpenReport;
        private WhiteBlueButton btnReAnalysis;
        private DSkinLabel labletip1;
        private BlueButton blueButton1;
        private DSkinLabel dSkinLabel3;
        private DSkinLabel lbl4;
        private DSkinTabPage tabPageLoad;
        private DSkinLabel dSkinLabel1;
        private DSkinPictureBox dSkinPictureBox1;
        private DSkinTabPage tabPageWeb;
        private DSkinPanel pnlTemp;
        private ContentLabel lblRate;
        private DSkinPictureBox dSkinPictureBox2;
        private ControlHost controlHost1;
        private System.Windows.Forms.WebBrowser webBrowser1;
        /// <summary>
        /// GDI GetDeviceCaps, used only by GetScreenScalingFactor to read the physical desktop
        /// height.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "GetDeviceCaps", SetLastError = true)]
        public static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
        /// <summary>
        /// GDI capability indexes passed to GetDeviceCaps. Of these, only DESKTOPVERTRES is used in
        /// this class.
        /// </summary>
        private enum DeviceCap
        {
            VERTRES = 10,
            PHYSICALWIDTH =110,
            SCALINGFACTORX =114,
            DESKTOPVERTRES =117
        }

        /// <summary>
        /// Sets every string field to a known value before InitializeComponent. URL stays empty
        /// until ShowLoad runs.
        /// </summary>
        public ZBAnalysisForm()
        {
            this.selFilePath = "";
            this.selFileFileter = "";
            this.analyRate = "0";
            this.AppKey = "<APP_KEY>";
            this.AppSecret = "<APP_SECRET>";
            this.URL = "";
            this.ReportURL = "";
            this.analyGuid = "";
            InitializeComponent();
        }

        /// <summary>
        /// Runs from the Load handler. It resolves the service address, builds the supported-format
        /// text, and disables analysis until a file is chosen.
        /// </summary>
        public override void ShowLoad()
        {

            // A configured address takes priority. The fixed address is used only when the setting
            // is null or empty.
            URL = BasicDB.Instance.ZBAnalysisURL;
            if (string.IsNullOrEmpty(URL))
            {
                URL = "http://analysis.example/services/";
            }
            lblRate.Text = this.analyRate + "%";
            // The filter still holds the constructor's empty value here. btnAddFile_Click assigns
            // the filter again before each ShowDialog, so this value is replaced.
            this.openFileDialogBox.Filter = this.selFileFileter;
            // Gives the upload panel half the content width. pnlContent_SizeChanged repeats this
            // so the split holds on resize.
            pnlLContent.Width = Convert.ToInt32(pnlContent.Width * 0.5);
            // Builds the filter from the two Excel and two Word extension constants.
            // pnlSelectFile_DragDrop tests dropped files against this string with a
            // case-insensitive substring search.
            this.selFileFileter = "Excel文件（支持二维表格式的excel） |" + TBContext.BasicDB.GetAllFileFilter(new string[]
            {
                FileFouceTranThread.dotExcel,
                FileFouceTranThread.dotExcelx,
                FileFouceTranThread.dotWord,
                FileFouceTranThread.dotWordx
            }, true, "");
            lblFilter.Text = "支持文件格式：" + selFileFileter + "文件";
            dSkinToolTip.SetToolTip(lblFilter, ComFunction.CutToolTip(lblFilter.Text));
            // Stays disabled until ChangeControlState(1) runs after a file has been picked or
            // dropped.
            this.btnAnalysis.EnableClick = false;
        }
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        protected virtual void ZBAnalysisForm_Load(object sender, EventArgs e)
        {
            // Virtual so that a derived form can change the load behaviour, while ShowLoad does
            // the shared setup.
            ShowLoad();

        }
        /// <summary>
        /// 查看按钮(文件或文件夹)
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void btnView_Click(object sender, EventArgs e)
        {
            //判断之前是否有打开的文件
            if (!File.Exists(selFilePath))
            {
                // The stored path may point to a file that has been moved or deleted since it was
                // chosen, so it is checked before the viewer starts.
                MsgBox.ShowInformation("选择的文件不存在");
                return;
            }
            // Starts the external viewer executable from TBContext.ZTBFileViewPath and passes the
            // selected path as its argument.
            ComFunction.CallAppExRun(TBContext.ZTBFileViewPath + @"\AlvorioZTBTool.ZBFileView.exe", selFilePath, true);
        }
        /// <summary>
        /// 添加文件按钮(文件或文件夹)
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void btnAddFile_Click(object sender, EventArgs e)
        {
            //打开文件选择框，在选择文件的控件中点击添加文件，只需要选择单文件
            openFileDialogBox.Title = "选择文件";
            // If the built filter contains "doc", a fixed list of Word, Excel and Project patterns
            // is used. Otherwise a label is placed in front of selFileFileter.
            this.openFileDialogBox.Filter = this.selFileFileter.Contains("doc") ? "Doc,Excel,Project文件（支持doc,excel二维表及project）|*.doc;*.dot;*.rtf;*.docx;*.dotx;*.xls;*.xlt;*.xlsx;*.xltx;*.mpp": "Excel,Project文件（支持xlsx格式的Excel、xlsx格式的Excel及project）|"+ this.selFileFileter;
            // Clears the previous name so the dialog does not preselect the last file.
            this.openFileDialogBox.FileName = "";
            if (DialogResult.Cancel == this.openFileDialogBox.ShowDialog())
            {
                return;
            }
            // The path is stored before ChangeControlState, because that method displays
            // Path.GetFileName(selFilePath).
            this.selFilePath = this.openFileDialogBox.FileName;
            this.ChangeControlState(1);
        }
        /// <summary>
        /// 更改按钮
        /// </summary>
        /// <param name="state">1选项添加  2文件夹添加  3执行</param>
        private void ChangeControlState(int state)
        {
                // Only state 1 is handled. Other values leave the controls unchanged.
                if (state == 1)
                {
                    // Removes the drop-zone background and hides the hint and error labels, so
                    // that only the chosen file name shows.
                    this.pnlSelectFile.BackgroundImage = null;
                    this.pnlSelectFile.BackColor = Color.FromArgb(248, 250, 253);
                    this.picUp.BackgroundImage = Resources.selectedZBFile;
                    this.lblFilter.Visible = false;
                    this.lblTipInfo.Visible = false;
                    this.htmLblIntro.Visible = false;
                    this.lblSelFileName.Visible = true;
                    this.lblSelFileName.Text = Path.GetFileName(this.selFilePath);
                    dSkinToolTip.SetToolTip(lblSelFileName, lblSelFileName.Text);
                    this.btnAddFile.Text = "重新选择";
                    // This is the only place in the class that enables the analysis button.
                    this.btnAnalysis.EnableClick = true;
                }
        }
        /// <summary>
        /// 内容区大小改变时调整输入框布局
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void pnlContent_SizeChanged(object sender, EventArgs e)
        {
            // Spreads the three input boxes evenly between txtFB's top and the agreement row. For
            // lblAgreeF at Y 404 and txtFB at Y 127, the height is (404-127-10)/3-35 = 54, so
            // txtQZ moves to 127+54+35 = 216 and txtHG to 216+54+35 = 305.
            pnlLContent.Width = Convert.ToInt32(pnlContent.Width * 0.5);
            int txtHeight = (lblAgreeF.Location.Y - txtFB.Location.Y - 10) / 3 - 35;
            txtFB.Height = txtHeight;
            // Each tip label sits 3 px below its box. Every box is placed after the one above it,
            // because its Y is derived from that box's new bottom edge.
            tipFB.Location = new Point(tipFB.Location.X, txtFB.Location.Y + txtFB.Height + 3);
            txtQZ.Height = txtHeight;
            txtQZ.Location = new Point(txtQZ.Location.X, txtFB.Location.Y + txtFB.Height + 35);
            lblQZ.Location = new Point(lblQZ.Location.X, txtQZ.Location.Y);
            tipQZ.Location = new Point(tipQZ.Location.X, txtQZ.Location.Y + txtQZ.Height + 3);
            txtHG.Height = txtHeight;
            txtHG.Location = new Point(txtHG.Location.X, txtQZ.Location.Y + txtQZ.Height + 35);
            lblHG.Location = new Point(lblHG.Location.X, txtHG.Location.Y);
            tipHG.Location = new Point(tipHG.Location.X, txtHG.Location.Y + txtHG.Height + 3);
        }

        private void ZBAnalysisForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        //只具体标讯尽调分析调
        public virtual void btnAnalysis_Click(object sender, EventArgs e)
        {
            #region 检查该功能是否可以使用
            // Looks up the module state under its display name. The state decides which permission
            // branch applies.
            ModuleHelper.ChildAppInfo childAppState = ModuleHelper.GetAppState("标讯尽调分析", this.TBContext);
            // New-permission path: taken when the module is already usable, or when the new VIP
            // system is on and the module would need VIP.
            if (childAppState.ChildAppState == ModuleHelper.ChildAppState.AlreadyUse || (BasicDB.Instance.IfNewVIPSystem && childAppState.ChildAppState == ModuleHelper.ChildAppState.NeedBuyVIP))
            {
                LoginParams loginParams = default(LoginParams);
                // The application GUID identifies this module in the authorization and points
                // calls that follow.
                loginParams.ApplicationGuid = ModuleHelper.GetApplicationGuid("标讯尽调分析");
                // Per-document rights: the user must be logged in, and the chosen file must parse
                // as a tender document.
                if (TBContext.BasicDB.IfGiftedRight)
                {
                    string msg = "";
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        // ShowLogin is followed by a second IsLogin check, because the user can
                        // close the login dialog without logging in.
                        frmHomeBase.ShowLogin();
                        if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                        {
                            return;
                        }
                    }

                    bool needPoint = false;
                    string minPoint = "";
                    // Parses the selected file so that zb.ZBGuid can key the authorization. Any
                    // exception from parsing is reported as the wrong kind of file.
                    ZBFileInfo zb = ZBFileInfo.CreateInstance(TBContext.Area);
                    try
                    {
                        zb.InitFormFile(selFilePath);
                    }
                    catch
                    {
                        MsgBox.ShowInformation("请选择招标/采购文件进行标讯尽调分析");
                        return;
                    }


                    // When not authorized, needPoint reports whether spending points could unlock
                    // this document, and minPoint carries the amount through the ref calls.
                    if (!new Service_Unity().IsAuthorizedNew(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, zb.ZBGuid, ref needPoint, ref minPoint))
                    {
                        if (needPoint)
                        {
                            string str5 = "";
                            // Spends the points, then asks again. If authorization is still
                            // missing, the VIP purchase dialog opens and a final isauthorized call
                            // decides whether to continue.
                            if (!new Service_Unity().consume(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, zb.ZBGuid, ref str5, ref minPoint))
                            {
                                MsgBox.ShowInformation("扣除积分失败，请联系管理员！");
                                return;
                            }
                            if (!new Service_Unity().IsAuthorizedNew(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, zb.ZBGuid, ref needPoint, ref minPoint))
                            {
                                frmHomeBase.ShowBuyVip();
                                if (!new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref msg, ref minPoint))
                                {
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // No points path exists, so the purchase dialog is the only way
                            // forward. The check after it stops the flow if the user did not buy.
                            frmHomeBase.ShowBuyVip();
                            if (!new Service_Unity().isauthorized(AdvanceTBGlobalInfo.gUser.UserGuid, AdvanceTBGlobalInfo.gUser.DanWeiGuid, loginParams.ApplicationGuid, ref msg, ref minPoint))
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // Without per-document rights, the host form's user-type check alone decides
                    // access.
                    if (!this.frmHomeBase.CheckUserType(loginParams))
                    {
                        return;
                    }
                }

            }//以下是老系统
            else
            {
                // Old-system path: a module that needs VIP is refused outright.
                if (childAppState.ChildAppState == ModuleHelper.ChildAppState.NeedBuyVIP)
                {
                    MsgBox.ShowInformation("该模块不免费提供使用，请开通VIP后使用");
                    return;
                }
                //needLogin值为true,表示登陆才能获取模块权限，否则模块失效
                if (childAppState.IsNeedLogin && !AdvanceTBGlobalInfo.gUser.IsLogin && this.frmHomeBase != null)
                {
                    frmHomeBase.ShowLogin();
                    if (!AdvanceTBGlobalInfo.gUser.IsLogin)
                    {
                        return;
                    }
                }
            }
            #endregion

            // The three fields are optional on their own, but at least one must be non-empty.
            if (string.IsNullOrEmpty(txtFB.Text) && string.IsNullOrEmpty(txtQZ.Text)
                && string.IsNullOrEmpty(txtHG.Text))
            {
                MsgBox.ShowInformation("围标、串标、陪标串标至少请填写一项");
                return;
            }
            //检查页面是否有错误提示
            if (tipFB.Visible || tipHG.Visible || tipQZ.Visible)
            {
                MsgBox.ShowInformation("请检查是否有错误提示");
                return;
            }
            if (!chkAgree.Checked)
            {
                MsgBox.ShowInformation("请先点击同意协议");
                return;
            }
            // A field that passed the TextChanged checks can still hold spaces or punctuation,
            // which IsExitOtherChar rejects.
            if (IsExitOtherChar(txtFB.Text) || IsExitOtherChar(txtHG.Text) || IsExitOtherChar(txtQZ.Text))
            {
                MsgBox.ShowInformation("输入信息不允许携带space等引起系统安全的符号，请检查");
                return;
            }
            // Checked again because the file can vanish between selection and this click.
            if (!File.Exists(selFilePath))
            {
                MsgBox.ShowInformation("文件：" + selFilePath + "，存在异常，请检查文件是否存在");
                return;
            }
            // The tab control ends on the progress page at index 1, after passing through index 2.
            tabControlMain.SelectedIndex = 2;
            tabControlMain.SelectedIndex = 1;
            // NewRate is reset before polling so the first reply is displayed. DoEvents paints the
            // progress page before Analysising blocks this thread.
            ResetCircularProgressBar();
            Application.DoEvents();
            Analysising();
        }

        /// <summary>
        /// Returns true when the text holds a backslash or any character the pattern matches. Null
        /// or empty text returns false.
        /// </summary>
        private bool IsExitOtherChar(string str)
        {
            if (str.Contains(@"\"))
            {
                return true;
            }
            // The class matches whitespace, common ASCII punctuation and several full-width marks.
            // For example, "A_B公司" passes, while "A B" (space) and "a.b" fail.
            string pattern = @"[\s\~\!\@\#\$\%\^\&\*\(\)\+{}\|\:\""\<\>\?\`\-\=\[\]\;\'\//\.\,\/\，\。\‘\’\》\《\…\】\【\、\？\：]";
            if (string.IsNullOrEmpty(str))
            {
                return false;
            }
            return Regex.IsMatch(str, pattern);
        }
        /// <summary>
        /// 执行
        /// </summary>
        public void Analysising()
        {
            // Clears the task id, progress and abort flag, so no value from an earlier run reaches
            // the polling loop.
            string formRequest = "";
            this.analyGuid = "";
            this.analyRate = "0";
            this.isAbortThread = false;
            try
            {
                //跳转页面，先发送接口表单附件传给后台，开启分析解析，并把分析状态通过图标展示进来，另外需要进度条和定时时间，传递失败也需要进度
                string token = ComFunction.CreateToken(AppKey, Encoding.UTF8.GetBytes(AppSecret));
                //上传文件
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add("Authorization", token);
                NameValueCollection formField = new NameValueCollection();
                NameValueCollection fileField = new NameValueCollection();
                // The form field name "txtdocument" is the key under which the upload endpoint
                // receives the file.
                fileField.Add("txtdocument", this.selFilePath);
                // On failure, UploadMultipartFormData returns an exception message rather than
                // JSON, so deserializing it throws and control goes to the catch block.
                Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(ZBAnalysisForm.UploadMultipartFormData(URL + "api/document/uploaddocument", "POST", headers, formField, fileField));
                // Success is recognised by a marker phrase inside "data". Any other reply ends the
                // method with no message, and the progress page stays on screen.
                if (!dictionary.ContainsKey("data") || !dictionary["data"].ToString().Contains("文件上传成功"))
                {
                    return;
                }
                // The upload reply text is passed on as "docindentify" to link the analysis task
                // to the uploaded document.
                formRequest = dictionary["data"].ToString();
                // Falls back to a fixed name when the logged-in user has none, so the Username
                // value is never empty.
                string Username = string.IsNullOrEmpty(AdvanceTBGlobalInfo.gUser.UserName) ? "测试验证" : AdvanceTBGlobalInfo.gUser.UserName;
                Dictionary<string, string> dictionary2 = new Dictionary<string, string>
                {
                    { "Authorization", token },
                    { "docindentify", formRequest },
                    {"moduleName",TBContext.BasicDB.MainFormTitle },
                    { "Username", Username },
                    { "bidAgencyName", txtFB.Text },
                    { "winningAgencyName", txtQZ.Text },
                    { "tenderName", txtHG.Text  }
                };

                // Starts the analysis. The same "data" text is both checked for the marker phrase
                // and later kept as the task id.
                Dictionary<string, object> dictionary3 = JsonConvert.DeserializeObject<Dictionary<string, object>>(ComFunction.InvokePost(URL + "api/Doc/ThSimulate", dictionary2));
                if (!dictionary3.ContainsKey("data") || !dictionary3["data"].ToString().Contains("文件上传成功"))
                {
                    return;
                }
                //根据任务编号获取比例进度
                while (this.analyRate != "100" && this.analyRate != "-1")
                {
                    if (int.Parse(this.analyRate) > NewRate)
                    {
                        NewRate = int.Parse(this.analyRate);
                        lblRate.Text = this.analyRate + "%";
                        Application.DoEvents();
                    }

                    // Reassigned on every pass with the same value, so analyGuid is set before
                    // GetReportUrl needs it.
                    this.analyGuid = dictionary3["data"].ToString();
                    token = ComFunction.CreateToken(AppKey, Encoding.UTF8.GetBytes(AppSecret));
                    Dictionary<string, string> dictionary4 = new Dictionary<string, string>
                    {
                        { "Authorization", token },
                        {"taskguid",this.analyGuid}
                    };

                    // A new token is built for every poll. If the reply lacks "data", the indexer
                    // throws into the catch block.
                    Dictionary<string, object> dictionary5 = JsonConvert.DeserializeObject<Dictionary<string, object>>(ComFunction.InvokePost(URL + "api/Doc/GetRate", dictionary4));
                    this.analyRate = dictionary5["data"].ToString();
                    // Each pass pumps pending messages, which keeps the window responsive and lets
                    // the stop button run between requests.
                    Application.DoEvents();
                }

                // A stop leaves the screen to the stop handler, which has already reset the label
                // and returned to page 0.
                if (this.analyRate == "-1")
                {
                    return;
                }
                // The local variable hides the ReportURL field, so the field keeps its earlier
                // value.
                string ReportURL = GetReportUrl();
                // Suppresses script error dialogs from the report page inside the embedded
                // browser.
                this.webBrowser1.ScriptErrorsSuppressed = true;
                this.webBrowser1.Navigate(ReportURL);
                (this.tabControlMain as TabControl).SelectedTab = this.tabPageWeb;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // An abort started by the stop or close paths sets isAbortThread first, so only
                // real failures show the error box.
                if (!this.isAbortThread)
                {
                    MsgBox.ShowError("解析失败");
                }
                //解析报错
                this.ResetCircularProgressBar();
                // Every failure returns the user to the selection page with the progress label
                // reset.
                tabControlMain.SelectedIndex = 0;
            }
        }
        
        private void ShowReport()
        {
            // Marshals to the UI thread. It spins until the handle exists, and gives up if the
            // form is disposing or disposed.
            if (base.InvokeRequired)
            {
                while (!base.IsHandleCreated)
                {
                    if (base.Disposing || base.IsDisposed)
                    {
                        return;
                    }
                }
                ZBAnalysisForm.ShowReportDelegate method = new ZBAnalysisForm.ShowReportDelegate(this.ShowReport);
                base.Invoke(method);
                return;
            }
            try
            {
                // A non-empty URL shows the web tab and clears progress for the next run. An empty
                // URL reports the failure and returns to page 0.
                this.ReportURL = GetReportUrl();
                if (!string.IsNullOrEmpty(this.ReportURL))
                {
                    // The label shows the final rate before analyRate and NewRate are set back to
                    // zero.
                    lblRate.Text = this.analyRate + "%";
                    this.analyRate = "0";
                    this.NewRate = 0;
                    Application.DoEvents();
                    (this.tabControlMain as TabControl).SelectedTab = this.tabPageWeb;
                    return;
                }
                MsgBox.ShowError("解析报告加载失败,请关闭分析结果当出的报告窗口后重新解析");
                lblRate.Text = "分析中...";
                tabControlMain.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                MsgBox.ShowInformation("加载标讯异常！异常原因为：" + ex.Message);
            }
        }
        /// <summary>
        /// 用户协议点击事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void lblAgreeL_Click(object sender, EventArgs e)
        {
            // Shows the fixed agreement text in a ShowKnown dialog. The literal is verbatim, so
            // each doubled quote inside it is one quote character.
            MsgBox.ShowKnown("《快速模拟投标用户协议》", null, @"
为帮助大家更好的了解本系统功能以及操作方法，特制定如下操作规范流程帮助大家完成自己有需求的标书。(文件大小原则上控制在50M以内)
注：模拟围串标的结果仅供参考，系统判断结果真实性受限于所提交的招标文件和投标文件的完整性，以及所提交的信息之间的关联性。如标书被签字，盖章并装订，建议使用word/excel格式，pdf所见即所得这种方式没法解析出表格中的信息。
如果标书文件中不包括详细的表格信息，那么围串标比对结果也只能作为参考依据。投标文件为word后缀, 其中文字部分不以分段或空格隔开。如果文档中文本以图片形式插入，该图所包含的文本信息无效。
使用方法：
方法1）
 1、完整添加投标文件（完整含有封面开标信息，施工组织设计等相关分析数据），只录入投标文件的信息，只会检测串标的情况
 2、添加【竞争该标段的》其他》投标人投标文件】（投标人规范照此添加，多于3家无意义，单家文件大小尽量不超过10M，超过该大小建议拆分success进行比对）
 3、根据需要完善【我方】可以是自己的投标人信息，可以是相关围标串标对象
   注：如算法判定多家投标文件没有联系，也可手动串标认定。
   4、如果修改【辅助录入】中的内容，不影响主解析
   5、点击开始识别
   传递的参数有六个AppKey、关联guid、平台名称、我的姓名、AppSecret、投标信息
 JSON传值规范：
{
“AppKey”:""<APP_KEY>"",
“关联guid”:""D91B028E-1443-4E3F-B05B-432F6A742C47"",
“平台名称”:""示例平台"",
“我的姓名”:""SUCCESSTS"",
“AppSecret”,""<APP_SECRET>"",
“投标信息”:[
{""投标人"":""S小道消息"",""被投标人"":""递速"",""项目名称"":""徐州地铁一号线"",""招标文件编号"":""rm0478""},
{""投标人"":""S小道消息"",""被投标人"":""递速"",""项目名称"":""徐州地铁一号线"",""招标文件编号"":""rm0478""},
{""投标人"":""S小道消息"",""被投标人"":""递速"",""项目名称"":""徐州地铁一号线"",""招标文件编号"":""rm0478""},
{""投标人"":""S小道消息"",""被投标人"":""递速"",""项目名称"":""徐州地铁一号线"",""招标文件编号"":""rm0478""},
{""投标人"":""S小道消息"",""被投标人"":""递速"",""项目名称"":""徐州地铁一号线"",""招标文件编号"":""rm0478""},
]
方法2）
 1、完整添加投标文件（完整含有封面开标信息，施工组织设计等相关分析数据），录入投标文件的信息，会检测串标的情况
 2、在【竞争该标段的】添加相关围标对象可以是公开信息里搜索的，（尽量围标对象设置）
   注：如算法判定多家投标文件没有联系，也可手动串标认定。
   4、如果修改【辅助录入】中的内容，不影响主解析
   5、点击开始识别
   传递的参数有六个AppKey、关联guid、平台名称、我的姓名、AppSecret、投标信息
 JSON传值规范：
{
“AppKey”:""<APP_KEY>"",
“关联guid”:""D91B028E-1443-4E3F-B05B-432F6A742C47"",
“平台名称”:""示例平台"",
“我的姓名”:""SUCCESSTS"",
“AppSecret”,""<APP_SECRET>"",
“投标信息”:[
{""投标人"":""S小道消息"",""被投标人"":""递速"",""项目名称"":""徐州地铁一号线"",""招标文件编号"":""rm0478""},
]
方法3）
 1、完整添加投标文件（完整含有封面开标信息，施工组织设计等相关分析数据），录入投标文件的信息，会检测串标的情况
 2、在【竞争该标段的】添加相关围标对象可以是公开信息里搜索的，（尽量围标对象设置）
   4、如果修改【辅助录入】中的内容，不影响主解析
   注：如算法判定该标段多个文件没有联系，也可手动串标认定多个投标公司存在联系
   注:该功能经核实过，后台可统计到你有串标的经历
   5、点击开始识别
   传递的参数有七个AppKey、关联guid、平台名称、项目名称、投标文件编号、AppSecret、投标信息
 JSON传值规范：
{
“AppKey”:""<APP_KEY>"",
“关联guid”:""D91B028E-1443-4E3F-B05B-432F6A742C47"",
“平台名称”:""示例平台"",
“项目名称”:""徐州地铁一号线"",
“投标文件编号”:""rm0478"",
“AppSecret”,""<APP_SECRET>"",
“投标信息”:[
{""投标人"":""S小道消息""},
{""投标人"":""天ss"",""被投标人"":""示例人员""}
]
}
方法4】
 1、完整添加投标文件（完整含有封面开标信息，施工组织设计等相关分析数据），录入投标文件的信息，只会分析标的情况
 2、在【竞争该标段的】添加相关投标对象可以是公开信息里搜索的，（尽量围投标对象设置）
   4、如果修改【辅助录入】中的内容，不影响主解析
   5、点击开始识别
   传递的参数有七个AppKey、关联guid、平台名称、项目名称、投标文件编号、AppSecret、投标信息
 JSON传值规范：
{
“AppKey”:""<APP_KEY>"",
“关联guid”:""D91B028E-1443-4E3F-B05B-432F6A742C47"",
“平台名称”:""示例平台"",
“项目名称”:""徐州地铁一号线"",
“投标文件编号”:""rm0478"",
“AppSecret”,""<APP_SECRET>"",
“投标信息”:[
{""投标人"":""S小道消息""},
{""投标人"":""天ss"",""被投标人"":""示例人员""}
]
}
注意事项：
1、批量文件flag=1平台调用的rm0478“项目名称”和“招标文件编号” 已经缺失
2、投标文件的word格式，如果word里面包含有图片格式的表格，导致word中表格数据能获取出来的信息有限
3、里面关联guid如果不想录入可以写入平台名称相关的专属唯一信息（如guid或者随机数等保证该平台唯一）
", "");
        }

        /// <summary>
        /// 投标人输入框改变事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void txtFB_TextChanged(object sender, EventArgs e)
        {
            // Length counts the trimmed text, so surrounding spaces are ignored. A 51-character
            // entry without a backslash gets the length message, and one with both problems gets
            // the combined message.
            if (this.txtFB.Text.Contains("\\") && this.txtFB.Text.Trim().Length > 50)
            {
                this.tipFB.Text = "存在其他意外的字符,并且字符数不能超过50";
                this.tipFB.Visible = true;
                return;
            }
            if (this.txtFB.Text.Contains("\\"))
            {
                this.tipFB.Text = "存在其他意外的字符，非法字符为:\\";
                this.tipFB.Visible = true;
                return;
            }
            if (this.txtFB.Text.Trim().Length > 50)
            {
                this.tipFB.Text = "输入过长，限制输入字符数50";
                this.tipFB.Visible = true;
                return;
            }
            // The tip is hidden only after every check passes, and btnAnalysis_Click depends on
            // this visibility.
            this.tipFB.Visible = false;
        }
        /// <summary>
        /// 被投标人输入框改变事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void txtQZ_TextChanged(object sender, EventArgs e)
        {
            // Same rules and messages as txtFB_TextChanged, applied to txtQZ and tipQZ.
            if (this.txtQZ.Text.Contains("\\") && this.txtQZ.Text.Trim().Length > 50)
            {
                this.tipQZ.Text = "存在其他意外的字符,并且字符数不能超过50";
                this.tipQZ.Visible = true;
                return;
            }
            if (this.txtQZ.Text.Contains("\\"))
            {
                this.tipQZ.Text = "存在其他意外的字符，非法字符为:\\";
                this.tipQZ.Visible = true;
                return;
            }
            if (this.txtQZ.Text.Trim().Length > 50)
            {
                this.tipQZ.Text = "输入过长，限制输入字符数50";
                this.tipQZ.Visible = true;
                return;
            }
            this.tipQZ.Visible = false;
        }
        /// <summary>
        /// 招标文件编号改变事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void txtHG_TextChanged(object sender, EventArgs e)
        {
            // Same rules and messages as txtFB_TextChanged, applied to txtHG and tipHG.
            if (this.txtHG.Text.Contains("\\") && this.txtHG.Text.Trim().Length > 50)
            {
                this.tipHG.Text = "存在其他意外的字符,并且字符数不能超过50";
                this.tipHG.Visible = true;
                return;
            }
            if (this.txtHG.Text.Contains("\\"))
            {
                this.tipHG.Text = "存在其他意外的字符，非法字符为:\\";
                this.tipHG.Visible = true;
                return;
            }
            if (this.txtHG.Text.Trim().Length > 50)
            {
                this.tipHG.Text = "输入过长，限制输入字符数50";
                this.tipHG.Visible = true;
                return;
            }
            this.tipHG.Visible = false;
        }
        /// <summary>
        /// 拖文件到上传控件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void pnlSelectFile_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted. Any other data gets DragDropEffects.None and cannot be
            // dropped.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        /// <summary>
        /// 文件拖动
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void pnlSelectFile_DragDrop(object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. With several files, a notice shows, but the
            // drop still proceeds.
            string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (array.Length > 1)
            {
                this.lblTipInfo.Text = "您进行了多文件拖动，本次仅选择第一个文件。";
                dSkinToolTip.SetToolTip(lblTipInfo, lblTipInfo.Text);
                this.lblTipInfo.Visible = true;
            }
            //判断是否是选定的文件后缀
            if (!selFileFileter.ToLower().Contains(Path.GetExtension(array[0]).ToLower()))
            {
                this.lblTipInfo.Text = "文件格式不正确，支持格式为：" + this.selFileFileter + "文件";
                dSkinToolTip.SetToolTip(lblTipInfo, lblTipInfo.Text);
                this.lblTipInfo.Visible = true;
                return;
            }
            // A valid drop updates the controls the same way a dialog choice does.
            this.selFilePath = array[0];
                this.ChangeControlState(1);

        }
        /// <summary>
        /// 重新分析按钮
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void btnReAnalysis_Click(object sender, EventArgs e)
        {
            // After confirmation, the report link is forgotten and the progress reset, but
            // selFilePath is kept, so the same file can be analysed again.
            if (MsgBox.ShowQuestionOKCancel("重新分析后最近一次分析的标讯尽调记录将会会清空，是否确认"))
            {
                this.ReportURL = "";
                ResetCircularProgressBar();
                tabControlMain.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 查看报告按钮
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="e">事件参数</param>
        private void btnOpenReport_Click(object sender, EventArgs e)
        {
            // Always asks the service for a fresh link for the current analyGuid. An empty result
            // does nothing.
            this.ReportURL = GetReportUrl();
            if (!string.IsNullOrEmpty(this.ReportURL))
            {
                // Divides a 1920×900 window by the display scaling. At a factor of 1.25 the report
                // window is 1536×720.
                double screenScalingFactor = GetScreenScalingFactor();
                int width = (int)(1920 / screenScalingFactor);
                int height = (int)(900 / screenScalingFactor);
                WebBrowserForm webBrowserForm = new WebBrowserForm("标讯尽调分析报告", this.ReportURL, null)
                {
                    TBContext = this.TBContext
                };
                webBrowserForm.Size = new Size(width, height);
                webBrowserForm.Show();
            }
        }

        /// <summary>
        /// Returns the service's relative link joined to URL, or "" when the reply lacks "data",
        /// lacks the "Authorization" text, or any step throws.
        /// </summary>
        private string GetReportUrl()
        {
            string result = "";
            try
            {
                string token = ComFunction.CreateToken(AppKey, Encoding.UTF8.GetBytes(AppSecret));
                Dictionary<string, string> dictionary = new Dictionary<string, string>
                {
                    { "Authorization", token },
                    { "taskguid", analyGuid }
                };
                Dictionary<string, object> dictionary2 = JsonConvert.DeserializeObject<Dictionary<string, object>>(ComFunction.InvokePost(URL + "api/Doc/GetReportUrl", dictionary));
                if (dictionary2.ContainsKey("data") && dictionary2["data"].ToString().Contains("Authorization"))
                {
                    result = URL + dictionary2["data"].ToString();
                }
            }
            catch (Exception ex)
            {
                return "";
            }
            return result;
        }
        //停止按钮
        private void blueButton1_Click(object sender, EventArgs e)
        {
            // Pumps pending messages before asking for confirmation.
            Application.DoEvents();
            if (MsgBox.ShowQuestionOKCancel("是否停止解析"))
            {
                // Aborts the worker thread only if it exists and is alive. The abort flag is set
                // first so the catch block stays silent.
                if (this.thread != null && this.thread.IsAlive)
                {
                    this.isAbortThread = true;
                    this.thread.Abort();
                }
                // Setting "-1" ends the polling loop in Analysising at its next check, because
                // that loop is what ran this handler through DoEvents.
                this.analyRate = "-1";
                ResetCircularProgressBar();
                tabControlMain.SelectedIndex = 0;
            }

        }
        //重置进度显示
        public void ResetCircularProgressBar()
        {
            // Same UI-thread marshaling as ShowReport: it waits for a handle and gives up once the
            // form is being disposed.
            if (base.InvokeRequired)
            {
                while (!base.IsHandleCreated)
                {
                    if (base.Disposing || base.IsDisposed)
                    {
                        return;
                    }
                }
                ZBAnalysisForm.ResetCircularProgressBarDelegate method = new ZBAnalysisForm.ResetCircularProgressBarDelegate(this.ResetCircularProgressBar);
                base.Invoke(method);
                return;
            }
            // Setting NewRate to zero lets the next reply of any positive value update the label.
            this.NewRate = 0;
            lblRate.Text = "分析中...";
        }
        public override bool OnPrepareClose()
        {
            // Aborts a live worker thread before the base close logic runs, with the flag raised
            // first to silence the error box.
            if (this.thread != null && this.thread.IsAlive)
            {
                this.isAbortThread = true;
                this.thread.Abort();
            }
            return base.OnPrepareClose();
        }
        /// <summary>
        /// 计算缩放因子
        /// </summary>
        /// <returns>缩放因子</returns>
        private static double GetScreenScalingFactor()
        {
            // Compares the physical desktop height from GDI with the height Screen reports. For
            // example, 1080 / 864 gives 1.25.
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                IntPtr hdc = graphics.GetHdc();
                int desktopVertRes = GetDeviceCaps(hdc, (int)ZBAnalysisForm.DeviceCap.DESKTOPVERTRES);
                return (double)desktopVertRes / (double)Screen.PrimaryScreen.Bounds.Height;
            }
        }
        public override void ControlDispose()
        {
            // Disposes the host that holds the WebBrowser when the base class asks for control
            // cleanup.
            if (this.controlHost1 != null)
            {
                this.controlHost1.Dispose();
            }
        }

        /// <summary>
        /// 证书验证
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="certificate">证书对象</param>
        /// <param name="chain">证书链</param>
        /// <param name="errors">证书策略错误</param>
        /// <returns>布尔值</returns>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts a server certificate only when SslPolicyErrors is None.
            return errors == SslPolicyErrors.None;
        }
        //以multipart/form-data的形式上传文件和参数
        public static string UploadMultipartFormData(string url, string httpMethod, Dictionary<string, string> headers, NameValueCollection nameValueCollection, NameValueCollection fileCollection)
        {
            //随机标识，用做boundary
            string boundary = string.Format("{0:d}", Guid.NewGuid());

            // Each part starts with the boundary prefixed by "--". The closing line adds "--" at
            // both ends.
            string NewIdeboundary = string.Format("--{0}", boundary);
            // ServicePointManager settings are static, so the callback and TLS versions set here
            // apply to every later request in the process.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            WebRequest req = WebRequest.Create(url);
            foreach (var head in headers)
            {
                req.Headers.Add(head.Key, head.Value);
            }
            req.Method = httpMethod;
            //设置contentType
            req.ContentType = "multipart/form-data;boundary=" + boundary;
            using (System.IO.Stream stream = req.GetRequestStream())
            {
                System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(stream);

                //往请求流中写入文件
                foreach (string key in fileCollection.AllKeys)
                {
                    WriteFileToStream(streamWriter, NewIdeboundary, key, fileCollection[key]);
                }

                //往请求流中写入其他参数
                foreach (string key in nameValueCollection.AllKeys)
                {
                    WriteNvToStream(streamWriter, NewIdeboundary, key, nameValueCollection[key]);
                }
                // The closing boundary begins with CRLF so it also ends the last part's content.
                string endBoundaryLine = "\r\n" + string.Format("--{0}--", boundary) + "\r\n";
                streamWriter.Write(endBoundaryLine);
                streamWriter.Flush();
                // Closing the writer flushes it and closes the request stream before GetResponse
                // sends the request.
                streamWriter.Close();
            }
            string resultJson = "";
            try
            {
                // Any exception while getting or reading the response is returned as its message
                // text, and callers treat the return value as JSON.
                resultJson = new System.IO.StreamReader(req.GetResponse().GetResponseStream()).ReadToEnd();
            }
            catch (Exception e)
            { resultJson = e.Message; };
            return resultJson;
        }

        /// <summary>
        /// Writes the part header through the writer and flushes it, then writes the raw file bytes
        /// straight to BaseStream so the header comes before the content.
        /// </summary>
        private static void WriteFileToStream(System.IO.StreamWriter writer, string startBoundary, string name, string filePath)
        {
            string filename = System.IO.Path.GetFileName(filePath);
            string result = startBoundary + "\r\n";
            result += "Content-Disposition: form-data;name=\"" + name + "\";filename=\"" + filename + "\"\r\n\r\n";
            writer.Write(result);
            writer.Flush();
            // Reads the whole file into memory. The part carries no Content-Type line of its own.
            byte[] bytes = System.IO.File.ReadAllBytes(filePath);
            writer.BaseStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Starts with CRLF to end any previous part, then writes the field header, a blank line
        /// and the value as text.
        /// </summary>
        private static void WriteNvToStream(System.IO.StreamWriter writer, string startBoundary, string name, string value)
        {
            string result = "\r\n" + startBoundary + "\r\n";
            result += "Content-Disposition: form-data;name=\"" + name + "\"\r\n\r\n";
            result += value;
            writer.Write(result);
            writer.Flush();
        }

        /// <summary>
        /// Disposes the designer component container before the base form's own disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ZBAnalysisForm));
            this.openFileDialogBox = new OpenFileDialogEx();
            this.tabControlMain = new DSkinTabControl();
            this.tabPageSelectFile = new DSkinTabPage();
            this.pnlContent = new DSkinPanel();
            this.pnlRContent = new DSkinPanel();
            this.pnlIntro = new DSkinPanel();
            this.lbl4 = new DSkinLabel();
            this.lblAgreeL = new DSkinLabel();
            this.lblAgreeF = new DSkinLabel();
            this.chkAgree = new DSkinCheckBox();
            this.tipHG = new DSkinLabel();
            this.txtHG = new DSkinTextBox();
            this.lblHG = new DSkinLabel();
            this.tipQZ = new DSkinLabel();
            this.txtQZ = new DSkinTextBox();
            this.lblQZ = new DSkinLabel();
            this.tipFB = new DSkinLabel();
            this.txtFB = new DSkinTextBox();
            this.lblFB = new DSkinLabel();
            this.lbl3 = new DSkinLabel();
            this.lbl2 = new DSkinLabel();
            this.lbl1 = new DSkinLabel();
            this.lblTitleFunIntro = new DSkinLabel();
            this.dSkinLabel2 = new DSkinLabel();
            this.pnlLContent = new DSkinPanel();
            this.pnlSelectFile = new DSkinPanel();
            this.lblTipInfo = new DSkinLabel();
            this.lblSelFileName = new DSkinLabel();
            this.htmLblIntro = new DSkinHtmlLabel();
            this.lblFilter = new DSkinLabel();
            this.btnAddFile = new WhiteBlueButton();
            this.picUp = new DSkinPictureBox();
            this.lblIntro = new DSkinLabel();
            this.lblTitleUpFile = new DSkinLabel();
            this.lblL = new DSkinLabel();
            this.pnlBottom = new DSkinPanel();
            this.btnAnalysis = new BlueButton();
            this.tabPageAnalysis = new DSkinTabPage();
            this.dSkinPictureBox2 = new DSkinPictureBox();
            this.lblRate = new ContentLabel();
            this.dSkinLabel3 = new DSkinLabel();
            this.blueButton1 = new BlueButton();
            this.tabPageResult = new DSkinTabPage();
            this.dSkinPictureBox1 = new DSkinPictureBox();
            this.dSkinLabel1 = new DSkinLabel();
            this.labletip1 = new DSkinLabel();
            this.btnOpenReport = new BlueButton();
            this.btnReAnalysis = new WhiteBlueButton();
            this.tabPageLoad = new DSkinTabPage();
            this.tabPageWeb = new DSkinTabPage();
            this.controlHost1 = new ControlHost();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.pnlTemp = new DSkinPanel();
            this.mainPanel.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageSelectFile.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.pnlRContent.SuspendLayout();
            this.pnlIntro.SuspendLayout();
            this.pnlLContent.SuspendLayout();
            this.pnlSelectFile.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.tabPageAnalysis.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.tabPageWeb.SuspendLayout();
            this.controlHost1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(1050, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.FromArgb(231, 239, 246);
            this.mainPanel.Controls.Add(this.tabControlMain);
            this.mainPanel.Controls.Add(this.pnlTemp);
            this.mainPanel.Padding = new Padding(15);
            this.mainPanel.Size = new Size(1050, 652);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // openFileDialogBox
            // 
            this.openFileDialogBox.FileName = "";
            // 
            // tabControlMain
            // 
            this.tabControlMain.BackColor = Color.White;
            this.tabControlMain.BitmapCache = false;
            this.tabControlMain.Controls.Add(this.tabPageSelectFile);
            this.tabControlMain.Controls.Add(this.tabPageAnalysis);
            this.tabControlMain.Controls.Add(this.tabPageResult);
            this.tabControlMain.Controls.Add(this.tabPageLoad);
            this.tabControlMain.Controls.Add(this.tabPageWeb);
            this.tabControlMain.Dock = DockStyle.Fill;
            this.tabControlMain.HoverBackColors = new Color[] { Color.FromArgb(224, 224, 224) };
            this.tabControlMain.ItemBackgroundImage = null;
            this.tabControlMain.ItemBackgroundImageHover = null;
            this.tabControlMain.ItemBackgroundImageSelected = null;
            this.tabControlMain.ItemSize = new Size(1, 1);
            this.tabControlMain.Location = new Point(15, 15);
            this.tabControlMain.Margin = new Padding(0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.NormalBackColors = new Color[] { Color.FromArgb(100, 128, 128, 128) };
            this.tabControlMain.PageImagePosition = default(ePageImagePosition);
            this.tabControlMain.SelectedBackColors = new Color[] { Color.White };
            this.tabControlMain.SelectedBottomLineColor = Color.FromArgb(64, 158, 255);
            this.tabControlMain.SelectedBottomLineHeight = 2u;
            this.tabControlMain.Size = new Size(1020, 622);
            this.tabControlMain.SizeMode = TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 9;
            this.tabControlMain.UpdownBtnArrowNormalColor = Color.Black;
            this.tabControlMain.UpdownBtnArrowPressColor = Color.Gray;
            this.tabControlMain.UpdownBtnBackColor = Color.White;
            this.tabControlMain.UpdownBtnBorderColor = Color.Black;
            // 
            // tabPageSelectFile
            // 
            this.tabPageSelectFile.BackColor = Color.Transparent;
            this.tabPageSelectFile.Controls.Add(this.pnlContent);
            this.tabPageSelectFile.Controls.Add(this.pnlBottom);
            this.tabPageSelectFile.Dock = DockStyle.Fill;
            this.tabPageSelectFile.Location = new Point(0, 1);
            this.tabPageSelectFile.Margin = new Padding(0);
            this.tabPageSelectFile.Name = "tabPageSelectFile";
            this.tabPageSelectFile.Size = new Size(1020, 621);
            this.tabPageSelectFile.TabIndex = 0;
            this.tabPageSelectFile.TabItemImage = null;
            this.tabPageSelectFile.Text = "";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = Color.Transparent;
            this.pnlContent.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlContent.Controls.Add(this.pnlRContent);
            this.pnlContent.Controls.Add(this.pnlLContent);
            this.pnlContent.Cursor = Cursors.Default;
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.DuiBackgroundRender.BorderColor = Color.Empty;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Margin = new Padding(0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = (Image)resources.GetObject("pnlContent.RightBottom");
            this.pnlContent.Size = new Size(1020, 541);
            this.pnlContent.TabIndex = 13;
            this.pnlContent.SizeChanged += new EventHandler(this.pnlContent_SizeChanged);
            // 
            // pnlRContent
            // 
            this.pnlRContent.BackColor = Color.White;
            this.pnlRContent.Controls.Add(this.pnlIntro);
            this.pnlRContent.Controls.Add(this.lblTitleFunIntro);
            this.pnlRContent.Controls.Add(this.dSkinLabel2);
            this.pnlRContent.Dock = DockStyle.Fill;
            this.pnlRContent.Location = new Point(521, 0);
            this.pnlRContent.Margin = new Padding(0);
            this.pnlRContent.Name = "pnlRContent";
            this.pnlRContent.RightBottom = (Image)resources.GetObject("pnlRContent.RightBottom");
            this.pnlRContent.Size = new Size(499, 541);
            this.pnlRContent.TabIndex = 14;
            // 
            // pnlIntro
            // 
            this.pnlIntro.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlIntro.BackColor = Color.FromArgb(248, 250, 253);
            this.pnlIntro.Controls.Add(this.lbl4);
            this.pnlIntro.Controls.Add(this.lblAgreeL);
            this.pnlIntro.Controls.Add(this.lblAgreeF);
            this.pnlIntro.Controls.Add(this.chkAgree);
            this.pnlIntro.Controls.Add(this.tipHG);
            this.pnlIntro.Controls.Add(this.txtHG);
            this.pnlIntro.Controls.Add(this.lblHG);
            this.pnlIntro.Controls.Add(this.tipQZ);
            this.pnlIntro.Controls.Add(this.txtQZ);
            this.pnlIntro.Controls.Add(this.lblQZ);
            this.pnlIntro.Controls.Add(this.tipFB);
            this.pnlIntro.Controls.Add(this.txtFB);
            this.pnlIntro.Controls.Add(this.lblFB);
            this.pnlIntro.Controls.Add(this.lbl3);
            this.pnlIntro.Controls.Add(this.lbl2);
            this.pnlIntro.Controls.Add(this.lbl1);
            this.pnlIntro.DuiBackgroundRender.BorderColor = Color.FromArgb(182, 200, 214);
            this.pnlIntro.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Dash;
            this.pnlIntro.DuiBackgroundRender.Radius = 4;
            this.pnlIntro.DuiBackgroundRender.RenderBorders = true;
            this.pnlIntro.Location = new Point(20, 70);
            this.pnlIntro.Margin = new Padding(0);
            this.pnlIntro.Name = "pnlIntro";
            this.pnlIntro.RightBottom = (Image)resources.GetObject("pnlIntro.RightBottom");
            this.pnlIntro.Size = new Size(458, 469);
            this.pnlIntro.TabIndex = 5;
            // 
            // lbl4
            // 
            this.lbl4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl4.AutoSize = false;
            this.lbl4.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl4.ForeColor = Color.Red;
            this.lbl4.Location = new Point(15, 103);
            this.lbl4.Name = "lbl4";
            this.lbl4.Size = new Size(459, 22);
            this.lbl4.TabIndex = 23;
            this.lbl4.Text = "";
            this.lbl4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblAgreeL
            // 
            this.lblAgreeL.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblAgreeL.Cursor = Cursors.Hand;
            this.lblAgreeL.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblAgreeL.ForeColor = Color.FromArgb(13, 94, 250);
            this.lblAgreeL.Location = new Point(257, 404);
            this.lblAgreeL.Margin = new Padding(0);
            this.lblAgreeL.Name = "lblAgreeL";
            this.lblAgreeL.Size = new Size(92, 21);
            this.lblAgreeL.TabIndex = 22;
            this.lblAgreeL.Text = "";
            this.lblAgreeL.TextAlign = ContentAlignment.MiddleLeft;
            this.lblAgreeL.Click += new EventHandler(this.lblAgreeL_Click);
            // 
            // lblAgreeF
            // 
            this.lblAgreeF.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblAgreeF.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblAgreeF.ForeColor = Color.FromArgb(37, 38, 38);
            this.lblAgreeF.Location = new Point(153, 404);
            this.lblAgreeF.Margin = new Padding(0);
            this.lblAgreeF.Name = "lblAgreeF";
            this.lblAgreeF.Size = new Size(106, 21);
            this.lblAgreeF.TabIndex = 21;
            this.lblAgreeF.Text = "";
            this.lblAgreeF.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // chkAgree
            // 
            this.chkAgree.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.chkAgree.CheckAlign = ContentAlignment.MiddleLeft;
            this.chkAgree.Checked = false;
            this.chkAgree.CheckedNormal = Resources.chkFlag;
            this.chkAgree.CheckFlagColor = Color.White;
            this.chkAgree.CheckFlagColorDisabled = Color.Gray;
            this.chkAgree.CheckRectBackColorDisabled = Color.Silver;
            this.chkAgree.CheckRectBackColorHighLight = Color.Empty;
            this.chkAgree.CheckRectBackColorNormal = Color.FromArgb(248, 250, 253);
            this.chkAgree.CheckRectBackColorPressed = Color.Empty;
            this.chkAgree.CheckRectColor = Color.Empty;
            this.chkAgree.CheckRectColorDisabled = Color.Gray;
            this.chkAgree.CheckRectWidth = 16;
            this.chkAgree.CheckState = CheckState.Unchecked;
            this.chkAgree.Cursor = Cursors.Hand;
            this.chkAgree.InnerPaddingWidth = 2;
            this.chkAgree.InnerRectInflate = 3;
            this.chkAgree.Location = new Point(129, 404);
            this.chkAgree.Margin = new Padding(0);
            this.chkAgree.Name = "chkAgree";
            this.chkAgree.Size = new Size(23, 20);
            this.chkAgree.SpaceBetweenCheckMarkAndText = 3;
            this.chkAgree.TabIndex = 19;
            this.chkAgree.TextColorDisabled = Color.Gray;
            this.chkAgree.TextRenderingHint = TextRenderingHint.SystemDefault;
            this.chkAgree.UncheckedNormal = Resources.unChkFlag;
            // 
            // tipHG
            // 
            this.tipHG.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tipHG.ForeColor = Color.Red;
            this.tipHG.Location = new Point(129, 370);
            this.tipHG.Margin = new Padding(0);
            this.tipHG.Name = "tipHG";
            this.tipHG.Size = new Size(190, 18);
            this.tipHG.TabIndex = 18;
            this.tipHG.Text = "";
            this.tipHG.TextAlign = ContentAlignment.MiddleLeft;
            this.tipHG.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.tipHG.Visible = false;
            // 
            // txtHG
            // 
            this.txtHG.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtHG.BitmapCache = false;
            this.txtHG.DuiBackgroundRender.BorderColor = Color.FromArgb(217, 217, 217);
            this.txtHG.DuiBackgroundRender.Radius = 4;
            this.txtHG.DuiBackgroundRender.RenderBorders = true;
            this.txtHG.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtHG.ForeColor = Color.FromArgb(37, 38, 38);
            this.txtHG.Location = new Point(129, 311);
            this.txtHG.Multiline = true;
            this.txtHG.Name = "txtHG";
            this.txtHG.Size = new Size(309, 58);
            this.txtHG.TabIndex = 17;
            this.txtHG.Text = "";
            this.txtHG.TransparencyKey = Color.Empty;
            this.txtHG.WaterFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtHG.WaterText = "";
            this.txtHG.WaterTextOffset = new Point(0, 0);
            this.txtHG.TextChanged += new EventHandler(this.txtHG_TextChanged);
            // 
            // lblHG
            // 
            this.lblHG.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblHG.ForeColor = Color.FromArgb(136, 138, 139);
            this.lblHG.Location = new Point(16, 311);
            this.lblHG.Name = "lblHG";
            this.lblHG.Size = new Size(114, 22);
            this.lblHG.TabIndex = 16;
            this.lblHG.Text = "";
            this.lblHG.TextAlign = ContentAlignment.MiddleLeft;
            this.lblHG.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // tipQZ
            // 
            this.tipQZ.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tipQZ.ForeColor = Color.Red;
            this.tipQZ.Location = new Point(129, 278);
            this.tipQZ.Margin = new Padding(0);
            this.tipQZ.Name = "tipQZ";
            this.tipQZ.Size = new Size(190, 18);
            this.tipQZ.TabIndex = 15;
            this.tipQZ.Text = "";
            this.tipQZ.TextAlign = ContentAlignment.MiddleLeft;
            this.tipQZ.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.tipQZ.Visible = false;
            // 
            // txtQZ
            // 
            this.txtQZ.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtQZ.BitmapCache = false;
            this.txtQZ.DuiBackgroundRender.BorderColor = Color.FromArgb(217, 217, 217);
            this.txtQZ.DuiBackgroundRender.Radius = 4;
            this.txtQZ.DuiBackgroundRender.RenderBorders = true;
            this.txtQZ.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtQZ.ForeColor = Color.FromArgb(37, 38, 38);
            this.txtQZ.Location = new Point(129, 219);
            this.txtQZ.Multiline = true;
            this.txtQZ.Name = "txtQZ";
            this.txtQZ.Size = new Size(309, 58);
            this.txtQZ.TabIndex = 14;
            this.txtQZ.Text = "";
            this.txtQZ.TransparencyKey = Color.Empty;
            this.txtQZ.WaterFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtQZ.WaterText = "";
            this.txtQZ.WaterTextOffset = new Point(0, 0);
            this.txtQZ.TextChanged += new EventHandler(this.txtQZ_TextChanged);
            // 
            // lblQZ
            // 
            this.lblQZ.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblQZ.ForeColor = Color.FromArgb(136, 138, 139);
            this.lblQZ.Location = new Point(16, 219);
            this.lblQZ.Name = "lblQZ";
            this.lblQZ.Size = new Size(114, 22);
            this.lblQZ.TabIndex = 13;
            this.lblQZ.Text = "";
            this.lblQZ.TextAlign = ContentAlignment.MiddleLeft;
            this.lblQZ.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // tipFB
            // 
            this.tipFB.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tipFB.ForeColor = Color.Red;
            this.tipFB.Location = new Point(129, 186);
            this.tipFB.Margin = new Padding(0);
            this.tipFB.Name = "tipFB";
            this.tipFB.Size = new Size(190, 18);
            this.tipFB.TabIndex = 12;
            this.tipFB.Text = "";
            this.tipFB.TextAlign = ContentAlignment.MiddleLeft;
            this.tipFB.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.tipFB.Visible = false;
            // 
            // txtFB
            // 
            this.txtFB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtFB.BitmapCache = false;
            this.txtFB.DuiBackgroundRender.BorderColor = Color.FromArgb(217, 217, 217);
            this.txtFB.DuiBackgroundRender.Radius = 4;
            this.txtFB.DuiBackgroundRender.RenderBorders = true;
            this.txtFB.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtFB.ForeColor = Color.FromArgb(37, 38, 38);
            this.txtFB.Location = new Point(129, 127);
            this.txtFB.Multiline = true;
            this.txtFB.Name = "txtFB";
            this.txtFB.Size = new Size(309, 58);
            this.txtFB.TabIndex = 11;
            this.txtFB.Text = "";
            this.txtFB.TransparencyKey = Color.Empty;
            this.txtFB.WaterFont = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.txtFB.WaterText = "";
            this.txtFB.WaterTextOffset = new Point(0, 0);
            this.txtFB.TextChanged += new EventHandler(this.txtFB_TextChanged);
            // 
            // lblFB
            // 
            this.lblFB.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFB.ForeColor = Color.FromArgb(136, 138, 139);
            this.lblFB.Location = new Point(16, 127);
            this.lblFB.Name = "lblFB";
            this.lblFB.Size = new Size(114, 22);
            this.lblFB.TabIndex = 10;
            this.lblFB.Text = "";
            this.lblFB.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFB.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // lbl3
            // 
            this.lbl3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl3.AutoSize = false;
            this.lbl3.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl3.ForeColor = Color.FromArgb(37, 38, 38);
            this.lbl3.Location = new Point(15, 75);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new Size(459, 22);
            this.lbl3.TabIndex = 9;
            this.lbl3.Text = "";
            this.lbl3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl2
            // 
            this.lbl2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl2.AutoSize = false;
            this.lbl2.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl2.ForeColor = Color.FromArgb(37, 38, 38);
            this.lbl2.Location = new Point(15, 45);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new Size(459, 22);
            this.lbl2.TabIndex = 8;
            this.lbl2.Text = "";
            this.lbl2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl1
            // 
            this.lbl1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbl1.AutoSize = false;
            this.lbl1.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbl1.ForeColor = Color.FromArgb(37, 38, 38);
            this.lbl1.Location = new Point(15, 15);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new Size(459, 22);
            this.lbl1.TabIndex = 7;
            this.lbl1.Text = "";
            this.lbl1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblTitleFunIntro
            // 
            this.lblTitleFunIntro.Font = new Font("微软雅黑", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitleFunIntro.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblTitleFunIntro.Location = new Point(32, 27);
            this.lblTitleFunIntro.Name = "lblTitleFunIntro";
            this.lblTitleFunIntro.Size = new Size(72, 24);
            this.lblTitleFunIntro.TabIndex = 4;
            this.lblTitleFunIntro.Text = "";
            this.lblTitleFunIntro.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitleFunIntro.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel2
            // 
            this.dSkinLabel2.BackColor = Color.FromArgb(56, 121, 247);
            this.dSkinLabel2.Location = new Point(20, 31);
            this.dSkinLabel2.Name = "dSkinLabel2";
            this.dSkinLabel2.Size = new Size(4, 16);
            this.dSkinLabel2.TabIndex = 3;
            // 
            // pnlLContent
            // 
            this.pnlLContent.BackColor = Color.White;
            this.pnlLContent.Controls.Add(this.pnlSelectFile);
            this.pnlLContent.Controls.Add(this.lblIntro);
            this.pnlLContent.Controls.Add(this.lblTitleUpFile);
            this.pnlLContent.Controls.Add(this.lblL);
            this.pnlLContent.Dock = DockStyle.Left;
            this.pnlLContent.DuiBackgroundRender.BorderColor = Color.Empty;
            this.pnlLContent.Location = new Point(0, 0);
            this.pnlLContent.Margin = new Padding(0);
            this.pnlLContent.Name = "pnlLContent";
            this.pnlLContent.RightBottom = (Image)resources.GetObject("pnlLContent.RightBottom");
            this.pnlLContent.Size = new Size(521, 541);
            this.pnlLContent.TabIndex = 13;
            this.pnlLContent.Text = "";
            // 
            // pnlSelectFile
            // 
            this.pnlSelectFile.AllowDrop = true;
            this.pnlSelectFile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlSelectFile.BackColor = Color.Transparent;
            this.pnlSelectFile.BackgroundImage = Resources.zbUpBg;
            this.pnlSelectFile.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlSelectFile.Controls.Add(this.lblTipInfo);
            this.pnlSelectFile.Controls.Add(this.lblSelFileName);
            this.pnlSelectFile.Controls.Add(this.htmLblIntro);
            this.pnlSelectFile.Controls.Add(this.lblFilter);
            this.pnlSelectFile.Controls.Add(this.btnAddFile);
            this.pnlSelectFile.Controls.Add(this.picUp);
            this.pnlSelectFile.DuiBackgroundRender.BorderColor = Color.FromArgb(182, 200, 214);
            this.pnlSelectFile.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Dash;
            this.pnlSelectFile.DuiBackgroundRender.Radius = 4;
            this.pnlSelectFile.DuiBackgroundRender.RenderBorders = true;
            this.pnlSelectFile.Location = new Point(20, 70);
            this.pnlSelectFile.Margin = new Padding(0);
            this.pnlSelectFile.Name = "pnlSelectFile";
            this.pnlSelectFile.RightBottom = (Image)resources.GetObject("pnlSelectFile.RightBottom");
            this.pnlSelectFile.Size = new Size(500, 469);
            this.pnlSelectFile.TabIndex = 4;
            this.pnlSelectFile.DragDrop += new DragEventHandler(this.pnlSelectFile_DragDrop);
            this.pnlSelectFile.DragEnter += new DragEventHandler(this.pnlSelectFile_DragEnter);
            // 
            // lblTipInfo
            // 
            this.lblTipInfo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblTipInfo.AutoEllipsis = true;
            this.lblTipInfo.AutoSize = false;
            this.lblTipInfo.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTipInfo.ForeColor = Color.Red;
            this.lblTipInfo.Location = new Point(15, 267);
            this.lblTipInfo.Margin = new Padding(0);
            this.lblTipInfo.Name = "lblTipInfo";
            this.lblTipInfo.Size = new Size(480, 22);
            this.lblTipInfo.TabIndex = 5;
            this.lblTipInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTipInfo.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSelFileName
            // 
            this.lblSelFileName.Anchor = AnchorStyles.None;
            this.lblSelFileName.AutoSize = false;
            this.lblSelFileName.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblSelFileName.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblSelFileName.Location = new Point(59, 220);
            this.lblSelFileName.Name = "lblSelFileName";
            this.lblSelFileName.Size = new Size(382, 44);
            this.lblSelFileName.TabIndex = 6;
            this.lblSelFileName.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSelFileName.Visible = false;
            // 
            // htmLblIntro
            // 
            this.htmLblIntro.Anchor = AnchorStyles.None;
            this.htmLblIntro.AutoSize = false;
            this.htmLblIntro.BaseStylesheet = null;
            this.htmLblIntro.Location = new Point(150, 242);
            this.htmLblIntro.Name = "htmLblIntro";
            this.htmLblIntro.Size = new Size(200, 22);
            this.htmLblIntro.TabIndex = 5;
            this.htmLblIntro.Text = resources.GetString("htmLblIntro.Text");
            // 
            // lblFilter
            // 
            this.lblFilter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.lblFilter.AutoSize = false;
            this.lblFilter.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblFilter.ForeColor = Color.FromArgb(101, 101, 101);
            this.lblFilter.Location = new Point(15, 292);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new Size(480, 60);
            this.lblFilter.TabIndex = 4;
            this.lblFilter.TextAlign = ContentAlignment.TopCenter;
            this.lblFilter.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // btnAddFile
            // 
            this.btnAddFile.Anchor = AnchorStyles.None;
            this.btnAddFile.ButtonBorderWidth = 1;
            this.btnAddFile.Cursor = Cursors.Hand;
            this.btnAddFile.DialogResult = DialogResult.None;
            this.btnAddFile.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnAddFile.DuiBackgroundRender.Radius = 4;
            this.btnAddFile.DuiBackgroundRender.RenderBorders = true;
            this.btnAddFile.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnAddFile.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnAddFile.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnAddFile.HoverImage = null;
            this.btnAddFile.Location = new Point(198, 355);
            this.btnAddFile.Margin = new Padding(0);
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.NormalImage = null;
            this.btnAddFile.PressColor = Color.FromArgb(245, 248, 255);
            this.btnAddFile.PressedImage = null;
            this.btnAddFile.Radius = 4;
            this.btnAddFile.ShowButtonBorder = true;
            this.btnAddFile.Size = new Size(89, 32);
            this.btnAddFile.TabIndex = 0;
            this.btnAddFile.Text = "";
            this.btnAddFile.TextAlign = ContentAlignment.MiddleCenter;
            this.btnAddFile.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnAddFile.TextPadding = 0;
            this.btnAddFile.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnAddFile.Click += new EventHandler(this.btnAddFile_Click);
            // 
            // picUp
            // 
            this.picUp.Anchor = AnchorStyles.None;
            this.picUp.BackgroundImage = Resources.selZBFile;
            this.picUp.BackgroundImageLayout = ImageLayout.Center;
            this.picUp.Image = null;
            this.picUp.Images = null;
            this.picUp.Location = new Point(183, 90);
            this.picUp.Name = "picUp";
            this.picUp.Size = new Size(134, 117);
            this.picUp.TabIndex = 0;
            // 
            // lblIntro
            // 
            this.lblIntro.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblIntro.ForeColor = Color.FromArgb(153, 153, 153);
            this.lblIntro.Location = new Point(115, 30);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Size = new Size(178, 21);
            this.lblIntro.TabIndex = 3;
            this.lblIntro.Text = "";
            this.lblIntro.TextAlign = ContentAlignment.MiddleLeft;
            this.lblIntro.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // lblTitleUpFile
            // 
            this.lblTitleUpFile.Font = new Font("微软雅黑", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblTitleUpFile.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblTitleUpFile.Location = new Point(32, 27);
            this.lblTitleUpFile.Name = "lblTitleUpFile";
            this.lblTitleUpFile.Size = new Size(72, 24);
            this.lblTitleUpFile.TabIndex = 2;
            this.lblTitleUpFile.Text = "";
            this.lblTitleUpFile.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitleUpFile.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // lblL
            // 
            this.lblL.BackColor = Color.FromArgb(56, 121, 247);
            this.lblL.Location = new Point(20, 31);
            this.lblL.Name = "lblL";
            this.lblL.Size = new Size(4, 16);
            this.lblL.TabIndex = 1;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = Color.White;
            this.pnlBottom.Controls.Add(this.btnAnalysis);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Location = new Point(0, 541);
            this.pnlBottom.Margin = new Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = (Image)resources.GetObject("pnlBottom.RightBottom");
            this.pnlBottom.Size = new Size(1020, 80);
            this.pnlBottom.TabIndex = 14;
            // 
            // btnAnalysis
            // 
            this.btnAnalysis.Anchor = AnchorStyles.None;
            this.btnAnalysis.AutoSize = false;
            this.btnAnalysis.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnAnalysis.ButtonBorderWidth = 1;
            this.btnAnalysis.Cursor = Cursors.Hand;
            this.btnAnalysis.DialogResult = DialogResult.None;
            this.btnAnalysis.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnAnalysis.DuiBackgroundRender.Radius = 4;
            this.btnAnalysis.DuiBackgroundRender.RenderBorders = true;
            this.btnAnalysis.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnAnalysis.ForeColor = Color.White;
            this.btnAnalysis.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnAnalysis.HoverImage = null;
            this.btnAnalysis.Location = new Point(460, 20);
            this.btnAnalysis.Margin = new Padding(0);
            this.btnAnalysis.Name = "btnAnalysis";
            this.btnAnalysis.NormalImage = null;
            this.btnAnalysis.PressColor = Color.FromArgb(72, 128, 255);
            this.btnAnalysis.PressedImage = null;
            this.btnAnalysis.Radius = 4;
            this.btnAnalysis.ShowButtonBorder = true;
            this.btnAnalysis.Size = new Size(100, 40);
            this.btnAnalysis.TabIndex = 1;
            this.btnAnalysis.Text = "";
            this.btnAnalysis.TextAlign = ContentAlignment.MiddleCenter;
            this.btnAnalysis.TextInnerPadding = new Padding(13, 6, 15, 5);
            this.btnAnalysis.TextPadding = 0;
            this.btnAnalysis.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnAnalysis.Click += new EventHandler(this.btnAnalysis_Click);
            // 
            // tabPageAnalysis
            // 
            this.tabPageAnalysis.BackColor = Color.Transparent;
            this.tabPageAnalysis.Controls.Add(this.dSkinPictureBox2);
            this.tabPageAnalysis.Controls.Add(this.lblRate);
            this.tabPageAnalysis.Controls.Add(this.dSkinLabel3);
            this.tabPageAnalysis.Controls.Add(this.blueButton1);
            this.tabPageAnalysis.Dock = DockStyle.Fill;
            this.tabPageAnalysis.Location = new Point(0, 1);
            this.tabPageAnalysis.Margin = new Padding(0);
            this.tabPageAnalysis.Name = "tabPageAnalysis";
            this.tabPageAnalysis.Size = new Size(1020, 621);
            this.tabPageAnalysis.TabIndex = 1;
            this.tabPageAnalysis.TabItemImage = null;
            this.tabPageAnalysis.Text = "";
            // 
            // dSkinPictureBox2
            // 
            this.dSkinPictureBox2.Anchor = AnchorStyles.None;
            this.dSkinPictureBox2.BackgroundImageLayout = ImageLayout.Center;
            this.dSkinPictureBox2.Image = Resources.progress;
            this.dSkinPictureBox2.Images = new Image[] { Resources.progress };
            this.dSkinPictureBox2.Location = new Point(404, 151);
            this.dSkinPictureBox2.Name = "dSkinPictureBox2";
            this.dSkinPictureBox2.Size = new Size(200, 191);
            this.dSkinPictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            this.dSkinPictureBox2.TabIndex = 11;
            this.dSkinPictureBox2.Text = "dSkinPictureBox2";
            // 
            // lblRate
            // 
            this.lblRate.Anchor = AnchorStyles.None;
            this.lblRate.AutoEllipsis = true;
            this.lblRate.AutoSize = false;
            this.lblRate.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblRate.ForeColor = Color.FromArgb(92, 92, 92);
            this.lblRate.Location = new Point(407, 345);
            this.lblRate.Margin = new Padding(0);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new Size(197, 19);
            this.lblRate.TabIndex = 12;
            this.lblRate.Text = "";
            this.lblRate.TextAlign = ContentAlignment.MiddleCenter;
            this.lblRate.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            // 
            // dSkinLabel3
            // 
            this.dSkinLabel3.Anchor = AnchorStyles.None;
            this.dSkinLabel3.AutoSize = false;
            this.dSkinLabel3.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dSkinLabel3.ForeColor = Color.FromArgb(37, 38, 38);
            this.dSkinLabel3.Location = new Point(265, 399);
            this.dSkinLabel3.Name = "dSkinLabel3";
            this.dSkinLabel3.Size = new Size(490, 22);
            this.dSkinLabel3.TabIndex = 6;
            this.dSkinLabel3.Text = "";
            this.dSkinLabel3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // blueButton1
            // 
            this.blueButton1.Anchor = AnchorStyles.None;
            this.blueButton1.AutoSize = false;
            this.blueButton1.BaseColor = Color.FromArgb(46, 108, 249);
            this.blueButton1.ButtonBorderWidth = 1;
            this.blueButton1.Cursor = Cursors.Hand;
            this.blueButton1.DialogResult = DialogResult.None;
            this.blueButton1.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.blueButton1.DuiBackgroundRender.Radius = 4;
            this.blueButton1.DuiBackgroundRender.RenderBorders = true;
            this.blueButton1.Font = new Font("微软雅黑", 14.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.blueButton1.ForeColor = Color.White;
            this.blueButton1.HoverColor = Color.FromArgb(72, 128, 255);
            this.blueButton1.HoverImage = null;
            this.blueButton1.Location = new Point(460, 483);
            this.blueButton1.Margin = new Padding(0);
            this.blueButton1.Name = "blueButton1";
            this.blueButton1.NormalImage = null;
            this.blueButton1.PressColor = Color.FromArgb(72, 128, 255);
            this.blueButton1.PressedImage = null;
            this.blueButton1.Radius = 4;
            this.blueButton1.ShowButtonBorder = true;
            this.blueButton1.Size = new Size(100, 50);
            this.blueButton1.TabIndex = 5;
            this.blueButton1.Text = "";
            this.blueButton1.TextAlign = ContentAlignment.MiddleCenter;
            this.blueButton1.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.blueButton1.TextPadding = 0;
            this.blueButton1.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.blueButton1.Click += new EventHandler(this.blueButton1_Click);
            // 
            // tabPageResult
            // 
            this.tabPageResult.BackColor = Color.Transparent;
            this.tabPageResult.Controls.Add(this.dSkinPictureBox1);
            this.tabPageResult.Controls.Add(this.dSkinLabel1);
            this.tabPageResult.Controls.Add(this.labletip1);
            this.tabPageResult.Controls.Add(this.btnOpenReport);
            this.tabPageResult.Controls.Add(this.btnReAnalysis);
            this.tabPageResult.Dock = DockStyle.Fill;
            this.tabPageResult.Location = new Point(0, 1);
            this.tabPageResult.Margin = new Padding(0);
            this.tabPageResult.Name = "tabPageResult";
            this.tabPageResult.Size = new Size(1020, 621);
            this.tabPageResult.TabIndex = 2;
            this.tabPageResult.TabItemImage = null;
            this.tabPageResult.Text = "";
            // 
            // dSkinPictureBox1
            // 
            this.dSkinPictureBox1.Anchor = AnchorStyles.None;
            this.dSkinPictureBox1.BackgroundImage = Resources.check_OK;
            this.dSkinPictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.dSkinPictureBox1.Image = null;
            this.dSkinPictureBox1.Images = null;
            this.dSkinPictureBox1.Location = new Point(275, 152);
            this.dSkinPictureBox1.Name = "dSkinPictureBox1";
            this.dSkinPictureBox1.Size = new Size(95, 100);
            this.dSkinPictureBox1.TabIndex = 9;
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Anchor = AnchorStyles.None;
            this.dSkinLabel1.AutoSize = false;
            this.dSkinLabel1.Font = new Font("微软雅黑", 26.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            this.dSkinLabel1.ForeColor = Color.FromArgb(51, 51, 51);
            this.dSkinLabel1.Location = new Point(366, 152);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new Size(629, 100);
            this.dSkinLabel1.TabIndex = 8;
            this.dSkinLabel1.Text = "";
            this.dSkinLabel1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labletip1
            // 
            this.labletip1.Anchor = AnchorStyles.None;
            this.labletip1.AutoSize = false;
            this.labletip1.Font = new Font("微软雅黑", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.labletip1.ForeColor = Color.FromArgb(37, 38, 38);
            this.labletip1.Location = new Point(265, 345);
            this.labletip1.Name = "labletip1";
            this.labletip1.Size = new Size(490, 22);
            this.labletip1.TabIndex = 3;
            this.labletip1.Text = "";
            this.labletip1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnOpenReport
            // 
            this.btnOpenReport.Anchor = AnchorStyles.None;
            this.btnOpenReport.AutoSize = false;
            this.btnOpenReport.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnOpenReport.ButtonBorderWidth = 1;
            this.btnOpenReport.Cursor = Cursors.Hand;
            this.btnOpenReport.DialogResult = DialogResult.None;
            this.btnOpenReport.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnOpenReport.DuiBackgroundRender.Radius = 4;
            this.btnOpenReport.DuiBackgroundRender.RenderBorders = true;
            this.btnOpenReport.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnOpenReport.ForeColor = Color.White;
            this.btnOpenReport.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnOpenReport.HoverImage = null;
            this.btnOpenReport.Location = new Point(542, 285);
            this.btnOpenReport.Margin = new Padding(0);
            this.btnOpenReport.Name = "btnOpenReport";
            this.btnOpenReport.NormalImage = null;
            this.btnOpenReport.PressColor = Color.FromArgb(72, 128, 255);
            this.btnOpenReport.PressedImage = null;
            this.btnOpenReport.Radius = 4;
            this.btnOpenReport.ShowButtonBorder = true;
            this.btnOpenReport.Size = new Size(143, 40);
            this.btnOpenReport.TabIndex = 3;
            this.btnOpenReport.Text = "";
            this.btnOpenReport.TextAlign = ContentAlignment.MiddleCenter;
            this.btnOpenReport.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnOpenReport.TextPadding = 0;
            this.btnOpenReport.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnOpenReport.Click += new EventHandler(this.btnOpenReport_Click);
            // 
            // btnReAnalysis
            // 
            this.btnReAnalysis.Anchor = AnchorStyles.None;
            this.btnReAnalysis.AutoSize = false;
            this.btnReAnalysis.ButtonBorderWidth = 1;
            this.btnReAnalysis.Cursor = Cursors.Hand;
            this.btnReAnalysis.DialogResult = DialogResult.None;
            this.btnReAnalysis.DuiBackgroundRender.BorderColor = SystemColors.ButtonShadow;
            this.btnReAnalysis.DuiBackgroundRender.Radius = 4;
            this.btnReAnalysis.DuiBackgroundRender.RenderBorders = true;
            this.btnReAnalysis.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnReAnalysis.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnReAnalysis.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnReAnalysis.HoverImage = null;
            this.btnReAnalysis.Location = new Point(335, 285);
            this.btnReAnalysis.Margin = new Padding(0);
            this.btnReAnalysis.Name = "btnReAnalysis";
            this.btnReAnalysis.NormalImage = null;
            this.btnReAnalysis.PressColor = Color.FromArgb(245, 248, 255);
            this.btnReAnalysis.PressedImage = null;
            this.btnReAnalysis.Radius = 4;
            this.btnReAnalysis.ShowButtonBorder = true;
            this.btnReAnalysis.Size = new Size(143, 40);
            this.btnReAnalysis.TabIndex = 2;
            this.btnReAnalysis.Text = "";
            this.btnReAnalysis.TextAlign = ContentAlignment.MiddleCenter;
            this.btnReAnalysis.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnReAnalysis.TextPadding = 0;
            this.btnReAnalysis.TextRenderMode = TextRenderingHint.ClearTypeGridFit;
            this.btnReAnalysis.Click += new EventHandler(this.btnReAnalysis_Click);
            // 
            // tabPageLoad
            // 
            this.tabPageLoad.BackColor = Color.Transparent;
            this.tabPageLoad.Dock = DockStyle.Fill;
            this.tabPageLoad.Location = new Point(0, 1);
            this.tabPageLoad.Name = "tabPageLoad";
            this.tabPageLoad.Size = new Size(1020, 621);
            this.tabPageLoad.TabIndex = 3;
            this.tabPageLoad.TabItemImage = null;
            this.tabPageLoad.Text = "tabPageLoad";
            this.tabPageLoad.Visible = false;
            // 
            // tabPageWeb
            // 
            this.tabPageWeb.BackColor = Color.Transparent;
            this.tabPageWeb.Controls.Add(this.controlHost1);
            this.tabPageWeb.Dock = DockStyle.Fill;
            this.tabPageWeb.Location = new Point(0, 1);
            this.tabPageWeb.Name = "tabPageWeb";
            this.tabPageWeb.Size = new Size(1020, 621);
            this.tabPageWeb.TabIndex = 4;
            this.tabPageWeb.TabItemImage = null;
            this.tabPageWeb.Text = "";
            this.tabPageWeb.Visible = false;
            // 
            // controlHost1
            // 
            this.controlHost1.Controls.Add(this.webBrowser1);
            this.controlHost1.Dock = DockStyle.Fill;
            this.controlHost1.Location = new Point(0, 0);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new Size(1020, 621);
            this.controlHost1.TabIndex = 1;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = Color.Empty;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(1020, 621);
            this.webBrowser1.TabIndex = 0;
            // 
            // pnlTemp
            // 
            this.pnlTemp.BackColor = Color.Transparent;
            this.pnlTemp.Dock = DockStyle.Fill;
            this.pnlTemp.Location = new Point(15, 15);
            this.pnlTemp.Name = "pnlTemp";
            this.pnlTemp.RightBottom = (Image)resources.GetObject("pnlTemp.RightBottom");
            this.pnlTemp.Size = new Size(1020, 622);
            this.pnlTemp.TabIndex = 10;
            this.pnlTemp.Text = "";
            this.pnlTemp.Visible = false;
            // 
            // ZBAnalysisForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1050, 700);
            this.CloseBox.Size = new Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "ZBAnalysisForm";
            this.ShadowColor = Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "";
            this.FormClosing += new FormClosingEventHandler(this.ZBAnalysisForm_FormClosing);
            this.Load += new EventHandler(this.ZBAnalysisForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.tabPageSelectFile.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlRContent.ResumeLayout(false);
            this.pnlRContent.PerformLayout();
            this.pnlIntro.ResumeLayout(false);
            this.pnlIntro.PerformLayout();
            this.pnlLContent.ResumeLayout(false);
            this.pnlLContent.PerformLayout();
            this.pnlSelectFile.ResumeLayout(false);
            this.pnlSelectFile.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.tabPageAnalysis.ResumeLayout(false);
            this.tabPageResult.ResumeLayout(false);
            this.tabPageWeb.ResumeLayout(false);
            this.controlHost1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

    }
}

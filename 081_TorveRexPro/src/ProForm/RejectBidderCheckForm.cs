/*
 * Lets the user pick a tender document, split it and send the extracted part for checking, then
 * shows the result in an embedded browser across three tab pages (0 file choice, 1 progress, 2
 * browser). ShowLoad sets the service URL and filter text and calls ResetControl, which redraws
 * the choice page from selZBFilePath. Choosing a file validates and splits it, fills zbInfo and
 * checkInfo, and points selFilePath at the extracted file that the analysis reads. The analysis
 * button sets the suspend flag and starts a thread whose DoAnalysis posts itself back to the UI
 * thread, where Analysising runs. Cancel and close abort that thread and clear suspend.
 */
using System;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.EntityPro;
using AlvorioWinLib.Common;
using TalreNex.Controls;
using System.Collections.Generic;
using Alvorio.Minonor.Api.ztb.api.client.config;
using Alvorio.Minonor.Api.ztb.api.client.utils;
using Alvorio.Minonor.Api.MinonorSaas.model;
using Alvorio.Minonor.Api.MinonorSaas.util;
using AlvorioWinLib;
using System.Threading;
using System.IO;

namespace TorveRex.Pro.ProForm
{
    public partial class RejectBidderCheckForm : BaseForm
    {
        /// <summary>
        /// Only used to open the file dialog when TBContext.IsMock is true.
        /// </summary>
        protected TorveRex.Bizlogic.Common.ICommonable _common;
        /// <summary>
        /// 招标文件的相关信息
        /// </summary>
        private ZBFileInfo zbInfo;
        /// <summary>
        /// 招标文件检查信息
        /// </summary>
        public BSCheckInfo checkInfo;
        // 功能编码
        protected String FuncCode = FunctionCode.BSBIDDERSCLAUSEANALYSIS.ToString();
        /// <summary>
        /// These credentials stay empty until Analysising copies them from the client_ztb entry of
        /// the API client properties; loginid and platformcode are both taken from the platform
        /// code.
        /// </summary>
        protected string loginid = "";
        protected string platformcode = "";
        protected string appkey = "";
        protected string appsecrect = "";
        /// <summary>
        /// Base address of the result page; ShowLoad fills it from BasicDB and falls back to a
        /// fixed default when that value is empty.
        /// </summary>
        protected string URL;
        /// <summary>
        /// 是否暂停中
        /// 恢复后可以获的这个值为false
        /// </summary>
        private bool suspend;
        /// <summary>
        /// 当前工作中的线程
        /// </summary>
        private Thread t;
        /// <summary>
        /// 用户当前选择的描点文件
        /// </summary>
        private string selFilePath;
        /// <summary>
        /// Name of the part split out of the tender file, preferring ZBDYFileName over
        /// ZBMoBanFileName.
        /// </summary>
        private string selFileName;
        /// <summary>
        /// Path of the file the user chose; ResetControl treats a non-empty value as "file
        /// selected" and enables the analysis button.
        /// </summary>
        private string selZBFilePath;//分包时使用

        public RejectBidderCheckForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs when the form is shown; the filter text is set on the label and its tooltip before
        /// the controls are reset.
        /// </summary>
        public override void ShowLoad()
        {
            this.URL = BasicDB.Instance.FMQDAnalysisURL;
            if (string.IsNullOrEmpty(this.URL))
            {
                this.URL = "http://analysis.example";
            }
            // 显示
            string filter = "文件仅支持：" + TBContext.BasicDB.GetAllFileFilter(new string[]
                    {
                        TenderHouseCode.ChangFaDoc,
                        TenderHouseCode.ChangFaDocx,
                        TenderHouseCode.DecisionDoc,
                        TenderHouseCode.DecisionDocx

                    }, true);
            lblFilter.Text = filter;
            // lblFilter has AutoEllipsis set, so the full filter list is also offered as a
            // tooltip.
            dSkinToolTip.SetToolTip(lblFilter, ComFunction.CutToolTip(filter));
            // 重置
            this.ResetControl();
        }

        /// <summary>
        /// 根据当前的属性重置控件
        /// </summary>
        private void ResetControl()
        {
            // When called off the UI thread the method posts itself with BeginInvoke and returns
            // at once, so the tab switch at the end only runs on the UI thread.
            if (this.InvokeRequired)
            {
                // 创建实例
                ResetControlDlg d = new ResetControlDlg(this.ResetControl);
                //// 修改界面
                this.BeginInvoke(d);
                return;
            }
            else
            {
                // With a file selected, its name is shown, the picture is disabled and the
                // analysis button becomes clickable; with none, the button stays disabled so an
                // analysis cannot start without a file.
                if (!string.IsNullOrEmpty(selZBFilePath))
                {
                    // 修改存在文件以后的界面
                    this.PictureNew.BackgroundImage = global::TorveRex.Pro.Properties.Resources.selectedZBFile;
                    this.btnAddFile.Text = "重新选择招标文件";
                    this.btnAnalysis.EnableClick = true;
                    lblImport1.Text = System.IO.Path.GetFileName(selZBFilePath);
                    // 设置提醒
                    this.dSkinToolTip.SetToolTip(lblImport1, ComFunction.CutToolTip(lblImport1.Text));
                    this.PictureNew.Cursor = System.Windows.Forms.Cursors.Default;
                    this.PictureNew.Enabled = false;
                    //隐藏文本提示与预览图片
                    this.dSkinPictureBox1.BackgroundImage = null;
                    this.dSkinPictureBox1.Image = null;
                    this.dSkinPictureBox1.BackColor = System.Drawing.Color.FromArgb(248, 250, 253);
                    this.lblFilter.Visible = false;
                }
                else
                {
                    //隐藏文本提示与预览图片
                    this.PictureNew.BackgroundImage = global::TorveRex.Pro.Properties.Resources.selZBFile;
                    this.btnAddFile.Text = "选择招标文件";
                    //添加按钮处理
                    this.btnAnalysis.EnableClick = false;
                    this.lblImport1.Text = "点击按钮选择招标书";
                    this.PictureNew.Cursor = System.Windows.Forms.Cursors.Hand;
                    this.PictureNew.Enabled = true;
                    this.lblFilter.Visible = true;
                }
            }
            // Every redraw ends on the file-choice page.
            this.tabControlMain.SelectedIndex = 0;
        }

        /// <summary>
        /// 选择文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddFile_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a left click opens the dialog.
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                OpenFileDialogEx dialog = new OpenFileDialogEx();
                dialog.Title = "请选择招标文件";
                dialog.Filter = "Office files(*.doc *.wps)|*.doc?;*.wps*|" + TBContext.BasicDB.GetAllFileFilter(
                       new string[]
                        {
                        TenderHouseCode.ChangFaDoc,
                        TenderHouseCode.ChangFaDocx,
                        TenderHouseCode.DecisionDoc,
                        TenderHouseCode.DecisionDocx

                        }, true);
                // Which OpenFileDialogMock helper opens the dialog depends on TBContext.IsMock;
                // either way an empty FileName afterwards means nothing was chosen.
                if (!TBContext.IsMock)
                {
                    // 打开选择框
                    dialog = this.OpenFileDialogMock(dialog);
                }
                else
                {
                    dialog = _common.OpenFileDialogMock(dialog);
                }
                if (dialog.FileName == "")
                {
                    return;
                }
                selFilePath = dialog.FileName;

                // ValiSelectFile checks format and size against the same filter shown in the
                // dialog; when it fails, selFilePath already holds the new path while
                // selZBFilePath and checkInfo keep their earlier values.
                if (!TBContext.CheckBSManage.ValiSelectFile(dialog.FileName, dialog.Filter))
                {
                    MsgBox.ShowInformation("上传的文件格式或文件大小不支持，请重新选择");
                    return;
                }
                // 标段信息
                string TmpZBQDFilepath;
                // SeparateZB splits the file, returns the path stored as ZBQDPath and fills zbInfo
                // through its out parameter; any exception is logged and ends the method with
                // selZBFilePath and checkInfo unchanged.
                try
                {
                    // 分割文件
                    TmpZBQDFilepath = TBContext.CheckBSManage.SeparateZB(dialog.FileName, out zbInfo);
                }
                catch (Exception ee)
                {
                    Golobal.Log.Error("分割术语偏离文件错误", ee);
                    MsgBox.ShowError("分割文件错误");
                    return;
                }
                // 获取返回值
                string TmpZBFilePath = zbInfo.ZBFilePath;
                string TmpZBPath = zbInfo.TmpPath;
                if (!string.IsNullOrEmpty(zbInfo.ZBDYFileName))
                {
                    this.selFileName = zbInfo.ZBDYFileName;
                }
                else
                {
                    this.selFileName = zbInfo.ZBMoBanFileName;
                }
                // If both names are empty there is no extracted file to analyse, so the method
                // stops before selZBFilePath is touched.
                if (string.IsNullOrEmpty(selFileName))
                {
                    Golobal.Log.Error("分割文件错误，专用资格审查内容为空");
                    MsgBox.ShowError("分割文件错误");
                    return;
                }
                // The analysis reads this extracted file, not the chosen one; for example TmpPath
                // C:\tmp\zb and name a.doc give C:\tmp\zb\a.doc on Windows.
                selFilePath = TmpZBPath + Path.DirectorySeparatorChar + selFileName;
                selZBFilePath = dialog.FileName;
                // checkInfo is not created in this form, so it must already be set before a file
                // is chosen; only its fields are overwritten here.
                checkInfo.ZBQDPath = TmpZBQDFilepath;
                //选择标段
                checkInfo.BiaoDuanBM = zbInfo.BiaoDuanBM;
                checkInfo.XMType = zbInfo.ProjectType;
                checkInfo.BiaoDuanType = zbInfo.BiaoDuanType;
                checkInfo.ZBGuid = zbInfo.ZBGuid;
                checkInfo.ZBTemplatePath = zbInfo.TmpPath;
                checkInfo.DQInfo = TBContext.ReviseAreaName(zbInfo.AreaName);
                checkInfo.loginParams.BiaoDuanName = zbInfo.BiaoDuanMC;
                // Redraws with selZBFilePath now set, which enables the analysis button and
                // returns to page 0.
                this.ResetControl();
            }
        }

        /// <summary>
        /// 需要获取主体清单后才能进行判断
        /// 开始分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAnalysis_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // suspend works as a busy flag: while an analysis is running, a further click does
                // nothing.
                if (this.suspend)
                {
                    return;
                }
                this.suspend = true;
                this.tabControlMain.SelectedIndex = 2;
                // The progress page, index 1, is left selected while the work runs.
                this.tabControlMain.SelectedIndex = 1;
                // 执行分析
                this.t = new Thread(new ThreadStart(this.DoAnalysis));
                // 启动线程
                this.t.Start();
            }
        }
        /// <summary>
        /// 执行分析
        /// </summary>
        private void DoAnalysis()
        {
            // The thread started by the button only posts this method to the UI thread and ends,
            // so the analysis itself runs on the UI thread, where it can use webBrowser1 and the
            // tabs directly.
            if (this.InvokeRequired)
            {
                // 创建实例
                DoAnalysisDlg d = new DoAnalysisDlg(this.DoAnalysis);
                this.BeginInvoke(d);
            }
            else
            {
                // 切换
                this.btnAnalysis.EnableClick = false;
                // Analysising catches its own exceptions, so the button is re-enabled and suspend
                // cleared on every path, including its early returns.
                Analysising();
                this.btnAnalysis.EnableClick = true;
                this.suspend = false;
            }
        }


        private void Analysising()
        {
            try
            {
                // suspend is false here only if it was cleared before the posted call ran, for
                // example by cancel or close; the run then reports that it stopped.
                if (this.suspend)
                {
                    /**************初始化信息**************************/
                    ApiClientProperties apiClientProperties = HttpUtil4Api.getApiClientProperties();
                    // 将client参数取出
                    ApiClientProperties.Client client = null;
                    // The loop keeps the first client whose service name is client_ztb; if none
                    // matches, client stays null and the next line throws into the catch below.
                    foreach (ApiClientProperties.Client s in apiClientProperties.getClients())
                    {
                        if (s.getServiceName().Equals("client_ztb"))
                        {
                            client = s;
                            break;
                        }
                    }
                    loginid = client.getPlatformcode();
                    platformcode = client.getPlatformcode();
                    appkey = client.getEpaasClientId();
                    appsecrect = client.getEpaasClientSecret();
                    List<NegativeYSHJObject> yshjFileObjects;
                    string zbtype;

                    // ZBFileNegativeRequest reads the extracted file with the project type and
                    // returns the items found plus the zbtype used in the URL; a false result
                    // sends the user back to page 0 with an error.
                    if (new RejectBidderCheck().ZBFileNegativeRequest(checkInfo.XMType, selFilePath, out yshjFileObjects, out zbtype))
                    {
                        // 需要插入数据的数量
                        if (yshjFileObjects.Count > 0)
                        {
                            // The token is built from the client id and secret, and the login id
                            // is DES-encrypted before both go into the URL.
                            string token = TokenUtil.createToken(appkey, appsecrect, null);
                            string data = DESUtil.encrypt(loginid);
                            // The params value is a percent-encoded JSON object holding loginid,
                            // platformcode and zbtype, and the token travels in the timestamp
                            // parameter; URL becomes part of the format string itself.
                            string url = string.Format(URL + "/service/jyht/bidder-deny-ecp-upload?params=%7B%22loginid%22:%22{0}%22,%22platformcode%22:%22{1}%22,%22zbtype%22:%22{2}%22%7D&timestamp={3}", data, platformcode, zbtype, token);

                            // 跳转到指定连接上
                            this.webBrowser1.ScriptErrorsSuppressed = true;
                            // Navigate returns before the page loads, so the browser tab is shown
                            // straight away while loading continues.
                            this.webBrowser1.Navigate(url);


                            this.tabControlMain.SelectedIndex = 2;
                        }
                        else
                        {
                            this.tabControlMain.SelectedIndex = 0;
                            // An empty result is not treated as an error: the user is told nothing
                            // relevant was found and sent back to page 0.
                            MsgBox.ShowOK("文件中未查询到需自查条款类型网址（规章制度）相关内容");
                            return;
                        }

                    }
                    else
                    {
                        this.tabControlMain.SelectedIndex = 0;
                        MsgBox.ShowError("文件检查失败，请重新选择文件后再分析。");
                        return;
                    }
                }
                else
                {
                    this.tabControlMain.SelectedIndex = 0;
                    MsgBox.ShowError("分析已停止，请重新开始分析。");
                    return;
                }
            }
            catch (Exception)
            {
                // 隐藏
                this.tabControlMain.SelectedIndex = 0;
                // 已暂停时不提示报错
                if (this.suspend)
                {
                    // The message is skipped when cancel or close has already cleared suspend; in
                    // every case the controls are reset and page 0 is shown.
                    MsgBox.ShowError("检查失败，未能成功检查的项目或原因：\n  1.文件检查失败，请重新选择文件后再分析，感谢您的支持。");
                }
                this.ResetControl();
            }
        }

        /// <summary>
        /// 大小改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainPanel_SizeChanged(object sender, System.EventArgs e)
        {
            // Wired to SizeChanged of pnlContent and pnlAnalysising; the button strip takes a
            // fifth of mainPanel's height, e.g. 402 gives 804 / 10 = 80 with integer division.
            this.pnlButton.Height = this.mainPanel.Height * 2 / 10;
            // The picture is centred in pnlTop, and the name label, filter label and select button
            // are stacked below it with 15 px gaps, each centred horizontally; e.g. width 780 and
            // picture width 144 give x = 318.
            this.PictureNew.Location = new System.Drawing.Point((this.pnlTop.Width - this.PictureNew.Width) / 2, (this.pnlTop.Height - this.PictureNew.Height) / 2);
            this.lblImport1.Location = new System.Drawing.Point((this.pnlTop.Width - this.lblImport1.Width) / 2, this.PictureNew.Location.Y + this.PictureNew.Height + 15);
            this.lblFilter.Location = new System.Drawing.Point((this.pnlTop.Width - this.lblFilter.Width) / 2, this.lblImport1.Location.Y + this.lblImport1.Height + 15);
            this.btnAddFile.Location = new System.Drawing.Point((this.pnlTop.Width - this.btnAddFile.Width) / 2, this.lblFilter.Location.Y + this.lblFilter.Height + 15);
            this.btnAnalysis.Location = new System.Drawing.Point((this.pnlButton.Width - this.btnAnalysis.Width) / 2, (this.pnlButton.Height - this.btnAnalysis.Height) / 2);
            // loadingProgress1 is centred the same way inside pnlAnalysising.
            this.loadingProgress1.Location = new System.Drawing.Point((this.pnlAnalysising.Width - this.loadingProgress1.Width) / 2, (this.pnlAnalysising.Height - this.loadingProgress1.Height) / 2);
        }

        #region 操作
        /// <summary>
        /// 按下返回键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Abort is only tried on a thread that exists and is still alive; clearing suspend
                // afterwards lets a new analysis start and silences the error message in
                // Analysising.
                if (this.t != null && this.t.IsAlive)
                {
                    this.t.Abort();
                }
                // 恢复正常
                this.suspend = false;
                this.tabControlMain.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// 关闭前
        /// </summary>
        /// <returns></returns>
        public override bool OnPrepareClose()
        {
            // Same stop as cancel; returning true lets the close go ahead.
            if (this.t != null && this.t.IsAlive)
            {
                this.t.Abort();
            }
            // 恢复正常
            this.suspend = false;
            return true;
        }

        #endregion


        /// <summary>
        /// 修改界面控件
        /// </summary>
        private delegate void ResetControlDlg();

        /// <summary>
        /// 开始分析
        /// </summary>
        private delegate void DoAnalysisDlg();
    }
}

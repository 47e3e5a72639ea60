/*
 * A card control that shows one environment check item: a status icon, the item name, a result
 * line, and a "manual fix" label holding a clickable detail label. Status can arrive from worker
 * threads, so most setters first wait for the target control's handle and then re-run themselves
 * on the UI thread through Invoke. EnvironmentRepair_Sigle starts a helper process through
 * IPCHelper and reads IPC messages from the shared ChannelQueue.qMsg queue. It passes each message
 * to SetCheckOrFixUserControlsImage, which sets CheckJobStatus (the icon) and the result text.
 * SetItemStatue instead sets the whole visual state directly from a code from 0 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TorveRex.Detection;
using TorveRex.Detection.Observer;
using TorveRex.Detection.Properties;
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.DBService.Model;
using MessageObject.Golbal;
using MessageObject.Helpers;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using TalreNex.Controls;

namespace TorveRex.Detection.Component
{
    public class NewCheckItem : DSkinUserControl
    {
        /// <summary>
        /// Backing value for CheckJobStatus; writing it through the property also changes the icon.
        /// </summary>
        private int _CheckJobStatus;
        private bool _ismanualcheck;
        private string _GroupName;
        /// <summary>
        /// Compared against the local timer in EnvironmentRepair_Sigle to choose between waiting
        /// for the helper process and killing it.
        /// </summary>
        protected int MAXLISTEN = 600;

        /// <summary>
        /// Holds the most recently dequeued IPC message, so it keeps the last message after
        /// EnvironmentRepair_Sigle returns.
        /// </summary>
        private KeyValuePair<string, IpcMsg> CkResult;

        private IContainer components;
        private DSkinPanel dSkinPanel1;
        private ContentLabel lblMan;
        private DuiLabel lblDetail;
        private ContentLabel lblResult;
        public ContentLabel lblItem;
        private DSkinPictureBox picIcon;
        private DSkinPictureBox picBoxIndetection;

        public NewCheckItem()
        {
            this.InitializeComponent();
            // setControlChildPictureBox sets the image without switching threads, so calls through
            // SetImage must come from the UI thread unless AsyncSetImage has replaced it.
            this.SetImage = setControlChildPictureBox;
        }

        public NewCheckItem.SetImageDelegate SetImage;

        public NewCheckItem.SetTxtDelegate SetTxt;

        public int CheckJobStatus
        {
            get
            {
                return this._CheckJobStatus;
            }
            set
            {
                this._CheckJobStatus = value;
                // Maps 0 to the warning icon, 1 to the success icon and any other value to no
                // icon, switching to the UI thread when needed.
                this.SetImageIndex(value);
            }
        }

        public bool ismanualcheck
        {
            get
            {
                return this._ismanualcheck;
            }
            set
            {
                this._ismanualcheck = value;
            }
        }

        public string GroupName
        {
            get
            {
                return this._GroupName;
            }
            set
            {
                this._GroupName = value;
            }
        }

        private void CheckOrFixUserControls_Load(object sender, EventArgs e)
        {

        }

        public void SetLabel1(string txt)
        {
            // Off the UI thread, this polls until the label's handle exists, giving up if the
            // label is disposing or disposed. It then calls itself again through Invoke, which
            // blocks the caller until the UI thread has set the text.
            if (lblItem.InvokeRequired)
            {
                while (!lblItem.IsHandleCreated)
                {
                    if (lblItem.Disposing || lblItem.IsDisposed) return;
                }

                NewCheckItem.SetLabelCallBack @delegate = SetLabel1;
                this.Invoke(@delegate, new object[] { txt });
                return;
            }
            this.lblItem.Text = txt;
        }

        public Color Label1Color
        {
            get { return this.lblItem.ForeColor; }
            set { this.lblItem.ForeColor = value; }
        }
        //显示人工修复   

        public void ShowManLabel(string Des_CN)
        {
            // Replaces the result line with the manual-fix label; both sit at (16, 98) with size
            // 202x30, so only one is visible at a time. The handle wait only gives up while the
            // label is disposing.
            if (this.lblResult.InvokeRequired)
            {
                while (!this.lblResult.IsHandleCreated)
                {
                    if (this.lblResult.Disposing) return;
                }

                NewCheckItem.ShowManLabelCallBack @delegate = ShowManLabel;
                this.Invoke(@delegate, new object[] { Des_CN });
                return;
            }
            this.lblMan.Visible = true;
            this.lblResult.Visible = false;
            this.lblDetail.Visible = true;

            // When the text carries this marker, the "manual fix" caption is blanked and only the
            // detail link remains, centred.
            if (Des_CN.Contains("提示修复"))
            {
                this.lblMan.Text = string.Empty;
                // With lblMan 202 wide and lblDetail 34 wide, the detail label moves to x = (202 -
                // 34) / 2 = 84.
                this.lblDetail.Location = new Point((lblMan.Width - this.lblDetail.Width) / 2, this.lblDetail.Location.Y);
            }
        }

        public void SetLabel2(string txt, Color color)
        {
            // Same handle wait and Invoke re-entry as the text-only overload, but it also sets the
            // colour before the text.
            if (this.lblResult.InvokeRequired)
            {
                while (!this.lblResult.IsHandleCreated)
                {
                    if (this.lblResult.Disposing) return;
                }

                NewCheckItem.SetLabel2CallBack @delegate = SetLabel2;
                this.Invoke(@delegate, new object[] { txt, color });
                return;
            }
            this.lblResult.ForeColor = color;
            this.lblResult.Text = txt;
        }

        public void SetLabel2(string txt)
        {
            if (this.lblResult.InvokeRequired)
            {
                while (!this.lblResult.IsHandleCreated)
                {
                    if (this.lblResult.Disposing) return;
                }

                NewCheckItem.SetLabelCallBack @delegate = SetLabel2;
                this.Invoke(@delegate, new object[] { txt });
                return;
            }
            this.lblResult.Text = txt;
        }
        //设置环境修复每项的状态changeBack
        public void SetItemStatue(int index, string result = "")
        {
            // Codes: 1 passed, 0 warning, 2 repaired, 3 needs repair, 4 check failed; any other
            // value changes nothing. This method does not switch threads, so it must run on the UI
            // thread.
            switch (index)
            {
                //监测通过
                case 1:
                    picIcon.Image = Resources.checksuccess;
                    this.picBoxIndetection.Image = Resources.itemBackGround;
                    // Clears a text image that a case 3 or 4 call may have left, so the green text
                    // is not drawn over it.
                    lblResult.BackgroundImage = null;
                    this.lblResult.Text = result;
                    this.lblResult.ForeColor = Color.FromArgb(23, 204, 150);
                    break;
                //监测警告
                case 0:
                    this.picIcon.Image = Resources.checkwarn;
                    this.picBoxIndetection.Image = Resources.warningbackground;
                    if (string.IsNullOrEmpty(result))
                    {
                        result = "未知";
                    }

                    //显示时忽略原始检测失败原因
                    if (result.Contains("#"))
                    {
                        // Keeps everything before the last '#': "abc#def" becomes "abc".
                        result = result.Substring(0,result.LastIndexOf("#"));
                    }
                    this.lblResult.Text = result;
                    this.lblResult.ForeColor = Color.FromArgb(198, 151, 30);
                    break;
                //已修复
                case 2:

                    this.picIcon.Image = Resources.checksuggest;
                    this.picBoxIndetection.Image = Resources.itemBackGround;

                    if (string.IsNullOrEmpty(result))
                    {
                        result = "未知";
                    }

                    //显示时忽略原始检测失败原因
                    if (result.Contains("#"))
                    {
                        // Unlike case 0, this also drops the character before the last '#'.
                        // "abc#evdebex" becomes "ab".
                        result = result.Substring(0, Math.Max(0, result.LastIndexOf("#")-1));
                    }

                    this.lblResult.Text = result;
                    this.lblResult.ForeColor = Color.FromArgb(198, 151, 30);
                    break;
                //需修复
                case 3:
                    this.picIcon.Image = Resources.checksuggest;
                    this.picBoxIndetection.Image = Resources.blue;
                    // The "repair" image stands in for text, so the text is emptied.
                    lblResult.BackgroundImage = Resources.repair_text;
                    this.lblResult.Text = "";
                    this.lblResult.ForeColor = Color.FromArgb(198, 151, 30);
                    break;
                //监测失败
                case 4:
                    this.picIcon.Image = Resources.checkwrong;
                    this.picBoxIndetection.Image = Resources.itemBackGround;
                    lblResult.BackgroundImage = Resources.wrong_text;
                    this.lblResult.Text = "无检测结果";
                    this.lblResult.ForeColor = Color.FromArgb(198, 151, 30);
                    break;
            }
        }

        //异步执行监测修复人工修复检测
        [Obsolete("无用")]
        public void AsyncSetImage(int index)
        {
            // Swaps SetImage to the marshalling SetImageIndex, then runs it on a thread-pool
            // thread via the delegate's BeginInvoke; AsyncCallbackImage completes the call.
            this.SetImage = SetImageIndex;
            this.SetImage.BeginInvoke(index, AsyncCallbackImage, null);
        }

        private void AsyncCallbackImage(IAsyncResult async)
        {
            // The Remoting AsyncResult hands back the delegate that began the call, so EndInvoke
            // runs on that same instance and any exception from SetImageIndex is rethrown here.
            NewCheckItem.SetImageDelegate @delegate = (async as AsyncResult).AsyncDelegate as NewCheckItem.SetImageDelegate;
            @delegate.EndInvoke(async);
        }

        private void SetImageIndex(int index)
        {
            if (this.picIcon.InvokeRequired)
            {
                while (!this.picIcon.IsHandleCreated)
                {
                    if (this.picIcon.Disposing || this.picIcon.IsDisposed) return;
                }

                NewCheckItem.SetImageIndexCallBack @delegate = SetImageIndex;
                this.Invoke(@delegate, new object[] { index });
                return;
            }
            this.SetPictureBoxImage(index);
        }

        public void setControlChildPictureBox(int imageIndex)
        {
            // Does not check InvokeRequired, unlike SetImageIndex.
            this.SetPictureBoxImage(imageIndex);
        }

        private void SetPictureBoxImage(int index)
        {
            // Uses a different icon set from SetItemStatue (check_warning / check_success rather
            // than checkwarn / checksuccess).
            switch (index)
            {
                case 0:
                    this.picIcon.Image = Resources.check_warning;
                    break;
                case 1:
                    this.picIcon.Image = Resources.check_success;
                    break;
                default:
                    this.picIcon.Image = null;
                    break;
            }
        }

        private void EnvironmentRepair_Sigle(string CheckMethod)
        {
            try
            {
                Process process;
                // The argument tells the helper which repair method to run; process receives the
                // started helper and is polled below.
                IPCHelper.CallIPCServer(out process, "unifiedsetup:DO_EnvRepair:" + CheckMethod);//添加统一部署参数
                bool flag = true;

                int timer = 0;

                while (flag)
                {
                    var Queue = ChannelQueue.qMsg;

                    if ((Queue != null) && (Queue.Count > 0))
                    {
                        // A true SECURITY message ends the wait at once and is not passed to the
                        // display handler.
                        CkResult = (KeyValuePair<string, IpcMsg>)Queue.Dequeue();

                        if (CkResult.Key.Equals("SECURITY") && CkResult.Value.IsTrue())
                        {
                            break;
                        }
                        SetCheckOrFixUserControlsImage(CkResult);
                    }

                    // Once the helper has exited, the outer loop always ends here after draining
                    // the queue.
                    if (process.HasExited)
                    {
                        // After the helper exits, the remaining messages are drained. This loop
                        // ends once a true SECURITY message is read or the queue is empty, and
                        // that message is still passed on for display.
                        while (Queue != null && flag != false && Queue.Count > 0)
                        {
                            CkResult = (KeyValuePair<string, IpcMsg>)Queue.Dequeue();

                            if (CkResult.Key.Equals("SECURITY") && CkResult.Value.IsTrue())
                            {
                                flag = false;
                            }
                            SetCheckOrFixUserControlsImage(CkResult);
                        }

                        // Forcing timer past MAXLISTEN sends control to the kill branch, which
                        // does nothing because the process has already exited. Leaving through the
                        // SECURITY break keeps timer at 0, so the code below waits for the helper
                        // to exit.
                        timer = MAXLISTEN + 1;

                        break;
                    }

                }

                if (timer < MAXLISTEN)
                {
                    process.WaitForExit();
                }
                else if (process != null && !process.HasExited)
                {
                    process.Kill();
                    SetCheckOrFixUserControlsImage(new KeyValuePair<string, bool>("NOTSTARTPROCESS", true));
                }


            }
            catch (Exception ex)
            {
                // Every failure, including one from a display handler, is rethrown as a
                // DeException with the original as its inner exception.
                throw new DeException("", "环境修复失败", ex);
            }

        }

        private void SetCheckOrFixUserControlsImage(object obj)
        {
            // Every message is logged in full before it is handled, including ignored SECURITY
            // messages.
            KeyValuePair<string, IpcMsg> message = (KeyValuePair<string, IpcMsg>)obj;
            TorveRex.Bizlogic.Golobal.Log.Debug("收到消息:type=" + message.Key + "," + message.Value.msgHead + "," + message.Value.msgType + "," + message.Value.rtnExtends + ',' + message.Value.rtnMsg + "," + message.Value.rtnResut);

            switch (message.Key)
            {
                case "SECURITY":
                    break;
                //监测程序无响应消息
                case "NOTSTARTPROCESS":
                    AlvorioWinLib.Common.MessageForm messageForm = new AlvorioWinLib.Common.MessageForm("环境监测没有成功启动!", 2, null, "SQLServer 监\u0305测未启用汤 。  监测程序未启用LocalDBNuGet。 sqllocaldb.exe 配置错误?", "", "", 0, 0, true);
                    messageForm.ShowDialog();
                    break;
                //其他发来监测的消息
                default:
                    // rtnResut is a numeric string: "0" shows the warning icon and "1" the success
                    // icon. Convert.ToInt32 gives 0 for a null string and throws on non-numeric
                    // text.
                    CheckJobStatus = Convert.ToInt32(message.Value.rtnResut);
                    if (message.Value.rtnExtends != null && message.Value.rtnExtends.ContainsKey("msg4User"))
                    {
                        //消息优化
                        string msg = message.Value.rtnExtends["msg4User"];

                        // Splitting on '@' and joining the parts again removes every '@': "a@b@c"
                        // becomes "abc".
                        string[] sbTmsg = msg.Split('@');
                        msg = "";
                        foreach (string sb in sbTmsg)
                        {
                            msg += sb;
                        }

                        //组件界面调整
                        //监测未通过就需要修复
                        if (message.Value.rtnResut == "70" && message.Value.msgType == "")
                        {
                            ShowManLabel(message.Key);
                        }
                        else
                        {
                            // #C6971E is (198, 151, 30) and #17CC96 is (23, 204, 150), the same
                            // amber and green that SetItemStatue uses.
                            SetLabel2(msg, message.Value.rtnResut == "70" ? ColorTranslator.FromHtml("#C6971E") : ColorTranslator.FromHtml("#17CC96"));
                        }
                    }
                    else
                    {
                        // Without a msg4User entry, the result line is cleared, but the icon set
                        // above stays.
                        SetLabel2("");
                    }

                    break;
            }
        }

        private void LblMan_Click(object sender, EventArgs e)
        {
            //策略--我们把详细错误信息放到Tag里面去
            if (this.Tag == null) return;

            // Tag is read when the click happens, so it can be set at any time before the click.
            MsgBox.ShowInformation(this.Tag.ToString());

        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when something created it; the child controls are
            // released through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblMan and lblResult overlap at the same location. lblDetail is a DirectUI child drawn
        /// inside lblMan, and lblMan's 40-pixel right text padding keeps the caption clear of it.
        /// dSkinPanel1 is added before picBoxIndetection, so the panel stays in front of the
        /// full-size background picture.
        /// </summary>
        private void InitializeComponent()
        {
            this.dSkinPanel1 = new DSkinPanel();
            this.lblMan = new ContentLabel();
            this.lblDetail = new DuiLabel();
            this.lblResult = new ContentLabel();
            this.lblItem = new ContentLabel();
            this.picIcon = new DSkinPictureBox();
            this.picBoxIndetection = new DSkinPictureBox();
            this.dSkinPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.dSkinPanel1.BackColor = Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.lblMan);
            this.dSkinPanel1.Controls.Add(this.lblResult);
            this.dSkinPanel1.Controls.Add(this.lblItem);
            this.dSkinPanel1.Controls.Add(this.picIcon);
            this.dSkinPanel1.Location = new Point(10, 10);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = null;
            this.dSkinPanel1.Size = new Size(234, 142);
            this.dSkinPanel1.TabIndex = 3;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // lblMan
            // 
            this.lblMan.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lblMan.AutoEllipsis = true;
            this.lblMan.AutoSize = false;
            this.lblMan.BackColor = Color.FromArgb(235, 245, 255);
            this.lblMan.Cursor = Cursors.Hand;
            this.lblMan.DuiBackgroundRender.BorderColor = Color.FromArgb(235, 245, 255);
            this.lblMan.DuiBackgroundRender.Radius = 30;
            this.lblMan.DuiBackgroundRender.RenderBorders = true;
            this.lblMan.DUIControls.Add(this.lblDetail);
            this.lblMan.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblMan.ForeColor = Color.FromArgb(102, 102, 102);
            this.lblMan.Location = new Point(16, 98);
            this.lblMan.Margin = new Padding(0);
            this.lblMan.Name = "lblMan";
            this.lblMan.Size = new Size(202, 30);
            this.lblMan.TabIndex = 2;
            this.lblMan.Text = "人工修复";
            this.lblMan.TextAlign = ContentAlignment.MiddleCenter;
            this.lblMan.TextInnerPadding = new Padding(0, 0, 40, 0);
            this.lblMan.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMan.Visible = false;
            this.lblMan.Click += new EventHandler(this.LblMan_Click);
            // 
            // lblDetail
            // 
            this.lblDetail.Anchor = AnchorStyles.Right;
            this.lblDetail.AutoSize = true;
            this.lblDetail.Cursor = Cursors.Hand;
            this.lblDetail.DesignModeCanResize = false;
            this.lblDetail.EffectColor = Color.FromArgb(13, 94, 250);
            this.lblDetail.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblDetail.ForeColor = Color.FromArgb(13, 94, 250);
            this.lblDetail.Location = new Point(125, 5);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new Size(34, 21);
            this.lblDetail.Text = "详情";
            // 
            // lblResult
            // 
            this.lblResult.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lblResult.AutoEllipsis = true;
            this.lblResult.AutoSize = false;
            this.lblResult.DuiBackgroundRender.BorderColor = Color.White;
            this.lblResult.DuiBackgroundRender.Radius = 30;
            this.lblResult.DuiBackgroundRender.RenderBorders = true;
            this.lblResult.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblResult.ForeColor = Color.Black;
            this.lblResult.Location = new Point(16, 98);
            this.lblResult.Margin = new Padding(0);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new Size(202, 30);
            this.lblResult.TabIndex = 1;
            this.lblResult.Text = "检测结果";
            this.lblResult.TextAlign = ContentAlignment.MiddleCenter;
            this.lblResult.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblItem
            // 
            this.lblItem.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.lblItem.AutoEllipsis = true;
            this.lblItem.AutoSize = false;
            this.lblItem.Font = new Font("Microsoft YaHei", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblItem.ForeColor = Color.Black;
            this.lblItem.Location = new Point(0, 63);
            this.lblItem.Margin = new Padding(0);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new Size(234, 35);
            this.lblItem.TabIndex = 1;
            this.lblItem.Text = "检测项";
            this.lblItem.TextAlign = ContentAlignment.MiddleCenter;
            this.lblItem.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picIcon
            // 
            this.picIcon.Anchor = AnchorStyles.Top;
            this.picIcon.Image = null;
            this.picIcon.Images = null;
            this.picIcon.Location = new Point(92, 10);
            this.picIcon.Name = "picIcon";
            this.picIcon.Size = new Size(48, 48);
            this.picIcon.TabIndex = 0;
            this.picIcon.Text = "";
            // 
            // picBoxIndetection
            // 
            this.picBoxIndetection.Dock = DockStyle.Fill;
            this.picBoxIndetection.Image = Resources.DetectionCheckItemBkg;
            this.picBoxIndetection.Images = new Image[] {
                Resources.DetectionCheckItemBkg};
            this.picBoxIndetection.Location = new Point(0, 0);
            this.picBoxIndetection.Name = "picBoxIndetection";
            this.picBoxIndetection.Padding = new Padding(10);
            this.picBoxIndetection.Size = new Size(254, 162);
            this.picBoxIndetection.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picBoxIndetection.TabIndex = 9;
            this.picBoxIndetection.TabStop = false;
            // 
            // NewCheckItem
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.dSkinPanel1);
            this.Controls.Add(this.picBoxIndetection);
            this.Name = "NewCheckItem";
            this.Size = new Size(254, 162);
            this.dSkinPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public delegate void MsgDelegate(string str);

        public delegate void SetImageDelegate(int index);

        /// <summary>
        /// These callback types match the signatures of the methods that call themselves through
        /// Invoke, so the argument arrays passed to Invoke line up with the parameters.
        /// </summary>
        private delegate void SetImageIndexCallBack(int index);

        private delegate void SetLabel2CallBack(string txt, Color col);

        private delegate void SetLabelCallBack(string txt);

        public delegate void SetTxtDelegate(string txt);

        private delegate void SetrepairCallBack(bool index);

        private delegate void ShowManLabelCallBack(string Des_CN);
    }
}

/*
 * A Windows Forms row control that shows one environment check as a title label, a status image, a
 * tip label and a repair button. BindRepairClick wires the button to EnvironmentRepair_Sigle. That
 * method starts a helper process over IPC with the check name appended, then polls the shared
 * ChannelQueue.qMsg once a second, for at most MAXLISTEN passes. Each dequeued result goes to
 * SetCheckOrFixUserControlsImage, which sets the status image through CheckJobStatus, toggles the
 * button against the image, and fills the tip label. The setters marshal to the UI thread with
 * Invoke, so they can be called from any thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MessageObject;
using MessageObject.Bizlogic;
using MessageObject.Helpers;
using log4net;
using System.Reflection;
using System.Diagnostics;
using TorveRex.Bizlogic;
using TorveRex.Detection.BLL;
using AlvorioWinLib.Common;

namespace TorveRex.Detection.Component
{
    public class CheckOrFixUserControls : UserControl
    {


        protected ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public SetImageDelegate SetImage;
        public SetTxtDelegate SetTxt;

        private int _CheckJobStatus;
        /// <summary>
        /// The setter also swaps the status image, so the value must be a valid index into
        /// imageList1.
        /// </summary>
        public int CheckJobStatus
        {
            get { return _CheckJobStatus; }
            set { _CheckJobStatus = value;
                SetImageIndex(value);
            }
        }
        private bool _ismanualcheck;
        public bool ismanualcheck
        {
            get { return _ismanualcheck; }
            set { _ismanualcheck = value; }
        }
        private string _GroupName;
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        /// <summary>
        /// Number of one-second polling passes in EnvironmentRepair_Sigle; 600 passes of a 1000 ms
        /// sleep bound the wait at roughly ten minutes.
        /// </summary>
        protected int MAXLISTEN = 600;

        public CheckOrFixUserControls()
        {
            InitializeComponent();
            // setControlChildPictureBox sets the image without thread marshalling, so this
            // delegate must be invoked on the UI thread.
            SetImage = new SetImageDelegate(setControlChildPictureBox);
        }

        private void CheckOrFixUserControls_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Off the UI thread it waits for the label's handle, returning if the label is being
        /// disposed, because Invoke needs a handle. It then re-enters itself through Invoke, where
        /// InvokeRequired is false and the else branch sets the text.
        /// </summary>
        public void SetLabel1(string txt)
        {
            if (this.skinLabel1.InvokeRequired)
            {
                while (!skinLabel1.IsHandleCreated)
                {
                    if (skinLabel1.Disposing || skinLabel1.IsDisposed)
                        return;
                }
                SetLabelCallBack d = new SetLabelCallBack(SetLabel1);
                this.Invoke(d, new object[] { txt });
            }
            else
                this.skinLabel1.Text = txt;
        }

        public Color Label1Color
        {
            get { return skinLabel1.ForeColor; }
            set { skinLabel1.ForeColor = value; }
        }
        /// <summary>
        /// Same marshalling pattern as SetLabel1; the colour is applied before the text.
        /// </summary>
        public void SetLabel2(string txt, Color color)
        {
            if (this.label2.InvokeRequired)
            {
                while (!label2.IsHandleCreated)
                {
                    if (label2.Disposing || skinLabel2.IsDisposed)
                        return;
                }
                SetLabel2CallBack d = new SetLabel2CallBack(SetLabel2);
                this.Invoke(d, new object[] { txt, color });
            }
            else
            {
                this.label2.ForeColor = color;
                this.label2.Text = txt;
            }
        }
        /// <summary>
        /// Overload that changes only the text, so the tip keeps its current colour.
        /// </summary>
        public void SetLabel2(string txt)
        {
            if (this.label2.InvokeRequired)
            {
                while (!label2.IsHandleCreated)
                {
                    if (label2.Disposing || skinLabel2.IsDisposed)
                        return;
                }
                SetLabelCallBack d = new SetLabelCallBack(SetLabel2);
                this.Invoke(d, new object[] { txt });
            }
            else
            {
                this.label2.Text = txt;
            }
        }
        [Obsolete("无用")]
        public void AsyncSetImage(int index)
        {
            SetImage = new SetImageDelegate(SetImageIndex);
            SetImage.BeginInvoke(index,new AsyncCallback(AsyncCallbackImage),null);
        }
        void AsyncCallbackImage(IAsyncResult async)
        {
            SetImageDelegate del =(SetImageDelegate)((System.Runtime.Remoting.Messaging.AsyncResult)async).AsyncDelegate;
            del.EndInvoke(async);
        }

       
        delegate void SetImageIndexCallBack(int index);
        delegate void SetLabelCallBack(string txt);
        delegate void SetLabel2CallBack(string txt, Color col);
        public delegate void SetTxtDelegate(string txt);
        delegate void SetrepairCallBack(bool index);
        public delegate void MsgDelegate(string str);
        public delegate void SetImageDelegate(int index);


        /// <summary>
        /// Reached through the CheckJobStatus setter; marshals like SetLabel1 before indexing
        /// imageList1.
        /// </summary>
        private void SetImageIndex(int index)
        {
            if (this.pictureBox1.InvokeRequired)
            {
                while (!pictureBox1.IsHandleCreated)
                {
                    if (pictureBox1.Disposing || pictureBox1.IsDisposed)
                        return;
                }
                SetImageIndexCallBack d = new SetImageIndexCallBack(SetImageIndex);
                this.Invoke(d, new object[] { index });
            }
            else
                pictureBox1.Image = imageList1.Images[index];
        }
        public string getControlChildLabel() 
        {
            return skinLabel1.Text;
        }

        public void setControlChildPictureBox(int imageIndex)
        {
            pictureBox1.Image = imageList1.Images[imageIndex];
        }

        /// <summary>
        /// The button and the picture box sit at nearly the same spot on the right edge, so showing
        /// one hides the other.
        /// </summary>
        public void SetRepairVisible(bool visible)
        {
            if (this.skBtnRepair.InvokeRequired)
            {
                while (!skBtnRepair.IsHandleCreated) 
                {
                    if (skBtnRepair.Disposing || skBtnRepair.IsDisposed)
                        return;
                }
                SetrepairCallBack d = new SetrepairCallBack(SetRepairVisible);
                this.Invoke(d, new object[] { visible });
            }
            else
                skBtnRepair.Visible = visible;
            // Runs after either branch, so the picture box ends up as the inverse of the button's
            // visibility.
            pictureBox1.Visible = !skBtnRepair.Visible;
        }
        public bool GetRepairVisible()
        {

            return skBtnRepair.Visible;

        }

        public void SetRepairEnable(bool enable)
        {
            if (this.skBtnRepair.InvokeRequired)
            {
                while (!skBtnRepair.IsHandleCreated)
                {
                    if (skBtnRepair.Disposing || skBtnRepair.IsDisposed)
                        return;
                }
                SetrepairCallBack d = new SetrepairCallBack(SetRepairEnable);
                this.Invoke(d, new object[] { enable });
            }
            else
                skBtnRepair.Enabled = enable;
        }

        /// <summary>
        /// Waits on the control's own handle rather than the panel's. True gives a light grey of
        /// 250,250,250 and false gives white.
        /// </summary>
        public void ChangeBackColor(bool isChange)
        {
            if (this.backPanel.InvokeRequired)
            {
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                        return;
                }
                SetrepairCallBack d = new SetrepairCallBack(ChangeBackColor);
                this.Invoke(d, new object[] { isChange });
            }
            else
            {
                if (isChange)
                    backPanel.BackColor = Color.FromArgb(250, 250, 250);
                else
                    backPanel.BackColor = Color.White;
            }

        }

        /// <summary>
        /// Each call adds another Click handler, so calling it twice on one row runs the repair
        /// twice per click.
        /// </summary>
        public void BindRepairClick(string CheckMethod)
        {
            skBtnRepair.Click += (object obj, EventArgs e) =>
            {
                // Only this check asks for confirmation and reports success in a box. Other
                // checks show their outcome through this row, and only a failure in a box.
                if (CheckMethod == "TbClearUselessFile") 
                {
                    // Answering no returns before any helper process is started.
                    if (!MsgBox.ShowQuestionYesNo("当前检测修复操作可能会清理掉不需要的TB文件,确定执行吗？"))
                        return;

                    try
                    {
                        EnvironmentRepair_Sigle(CheckMethod);
                        MsgBox.ShowInformation("操作成功");
                    }
                    catch (Exception ex)
                    {

                        MsgBox.ShowError("操作失败");
                    }
                    return;
                }
                try
                {
                    // For every other check, success shows only through the row updates made while
                    // polling.
                    EnvironmentRepair_Sigle(CheckMethod);
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                    MsgBox.ShowError("操作失败");
                }
            };
        }
        /// <summary>
        /// Blocks the calling thread while polling, for up to MAXLISTEN seconds. At the end it
        /// either waits for the helper or kills it, then re-enables the repair button.
        /// </summary>
        void EnvironmentRepair_Sigle(string CheckMethod)
        {
            try
            {
                Process thr = null;
                // The out parameter receives the started process, which the loop watches through
                // HasExited. The check name is appended to the decrypted command prefix.
                IPCHelper.CallIPCServer(out thr, DESEncrypt.DesDecrypt("ttgBaBOm5E+dt2R2B/LDCloRYKd/AGFaITATeUPW0AgE=") + CheckMethod);
                bool r = true;
                int n = 0;
                while (r)
                {
                    // A null or empty queue just falls through to the exit check and the sleep.
                    var queue = ChannelQueue.qMsg;
                    if (queue != null && queue.Count > 0)
                    {
                        CkResult = queue.Dequeue();
                        // The end message, with a true value, leaves the loop early with n below
                        // MAXLISTEN. Any other message updates the row.
                        if (CkResult.Key.Equals(DESEncrypt.DesDecrypt("y0HaD/WB+NI=")) && CkResult.Value.IsTrue())
                            break;
                        SetCheckOrFixUserControlsImage(CkResult);
                    }
                    // Once the helper has exited, this reads what is left in the queue, stopping
                    // at the end message. Results queued just before exit are therefore still shown.
                    if (thr.HasExited)
                    {
                        while (queue != null && r != false && queue.Count > 0)
                        {
                            CkResult = queue.Dequeue();
                            if (CkResult.Key.Equals(DESEncrypt.DesDecrypt("y0HaD/WB+NI=")) && CkResult.Value.IsTrue())
                                r = false;
                            SetCheckOrFixUserControlsImage(CkResult);
                        }
                        // Pushing n past MAXLISTEN skips the wait below. Because the process has
                        // already exited, the kill branch is skipped too.
                        n = MAXLISTEN + 1;
                        break;
                    }
                    // With MAXLISTEN at 600, the 601st increment breaks out after about 600
                    // one-second sleeps.
                    if (++n > MAXLISTEN)
                        break;
                    System.Threading.Thread.Sleep(1000);
                }
                // n stays below MAXLISTEN when the end message broke the loop. In that case the
                // helper may still be running and is waited on for the remaining seconds, then killed.
                if (n < MAXLISTEN)
                {
                    // Example: if the end message arrived when n was 30, this waits up to (600 -
                    // 30) * 1000 = 570000 ms before killing the helper.
                    if (!thr.WaitForExit((MAXLISTEN - n) * 1000))
                        thr.Kill();
                }
                else if (thr != null && !thr.HasExited)
                {
                    thr.Kill();
                    // On timeout a synthetic result with an empty IpcMsg is fed in. Its key is the
                    // one SetCheckOrFixUserControlsImage answers with a modal message dialog.
                    SetCheckOrFixUserControlsImage(new KeyValuePair<string, MessageObject.IpcMsg>(DESEncrypt.DesDecrypt("M7qE2TC/a6A="), new MessageObject.IpcMsg()));
                }

                // SetCheckOrFixUserControlsImage disables the button for every result it applies,
                // so it is turned back on here after polling ends.
                SetRepairEnable(true);
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the original kept as the inner exception. The click
                // handler catches it and shows a failure box.
                throw new DeException("", DESEncrypt.DesDecrypt("jlLKx/TkCL79L4+RyqcettxVjPKR727WN9xIxubKjRk="), ex);
            }
        }

        /// <summary>
        /// Holds the last message dequeued by EnvironmentRepair_Sigle.
        /// </summary>
        private KeyValuePair<string, MessageObject.IpcMsg> CkResult;

        /// <summary>
        /// Takes object but casts straight to the queue's KeyValuePair type, so any other argument
        /// throws InvalidCastException.
        /// </summary>
        private void SetCheckOrFixUserControlsImage(object obj)
        {
            KeyValuePair<string, MessageObject.IpcMsg> o = (KeyValuePair<string, MessageObject.IpcMsg>)obj;
            logger.Debug(DESEncrypt.DesDecrypt("ZI9NFVBk5soLEZLegCJR2/LXd7jCSZs8Pcpaz2OGPB+cLDfkzwgJ3A==") + o.Key + "|" +
                o.Value.msgHead + "|" + o.Value.msgType + "|" + o.Value.rtnExtends?.ToString() + "|" + o.Value.rtnMsg + "|" + o.Value.rtnResut);
            string key = o.Key;
            // The end marker carries no row state and is ignored here.
            if (key == DESEncrypt.DesDecrypt("y0HaD/WB+NI="))
                return;
            if (key == DESEncrypt.DesDecrypt("M7qE2TC/a6A="))
            {
                MessageForm msg = new MessageForm(DESEncrypt.DesDecrypt("2HDrzqync606jEIIR8zlqDyNrSg3AAM3WizqPjKOWCm2XLMjpmK503mJj9OOSTQsedWyyVde01YJ+BkC64uYVQxKuJ1Wj7T6o/0EKv3/y3bB/XBrf6Y687XcoegJpWCdccdwt8zHNySSJ7Kiho7wVQBmVcqmYRT3/dQpnNbOwN8WpRoVOerkOGsv+abtccUq9IwiBC/VbUteo6YBFYbDKOT8/OZowvZG"), 2, null, "", "", "", 0, 0, true);
                msg.ShowDialog();
                return;
            }
            // rtnResut is compared with a string below, so it is parsed here as the image index. A
            // null string gives 0, and non-numeric text throws FormatException.
            CheckJobStatus = Convert.ToInt32(o.Value.rtnResut);
            SetRepairEnable(false);
            // The repair button is shown only for one specific result value; any other result
            // shows the status image instead.
            SetRepairVisible(o.Value.rtnResut == DESEncrypt.DesDecrypt("r/N+lKaZrq0=") ? true : false);
            if (o.Value.rtnExtends != null && o.Value.rtnExtends.ContainsKey(DESEncrypt.DesDecrypt("mSP2/gVXZIXYX4nyKgBgi5KiLowdrvO2PncljOwh5TY=")))
            {
                string jtips = o.Value.rtnExtends[DESEncrypt.DesDecrypt("mSP2/gVXZIXYX4nyKgBgi5KiLowdrvO2PncljOwh5TY=")];
                // Splitting on '@' and concatenating the pieces removes every separator, so "a@b"
                // becomes "ab".
                string[] jt = jtips.Split('@');
                jtips = "";
                foreach (string item in jt)
                    jtips += item;
                // The tip colour follows the same result comparison that decides the button's
                // visibility.
                SetLabel2(jtips, o.Value.rtnResut == DESEncrypt.DesDecrypt("r/N+lKaZrq0=") ? ColorTranslator.FromHtml(DESEncrypt.DesDecrypt("Oen/1mPVQks7l1DSYXl5bkhfdqB7gBpo")) : ColorTranslator.FromHtml(DESEncrypt.DesDecrypt("0ZDEQ6zUBRM7l1DSYXl5bkhfdqB7gBpo")));
            }
            else
            {

                // With no tip in the extensions, the label is cleared and keeps its previous
                // colour.
                SetLabel2("");
            }
        }

        /// <summary>
        /// Owns imageList1, so Dispose releases the image list with it.
        /// </summary>
        private IContainer components = null;
        private Label skinLabel1;
        private PictureBox pictureBox1;
        private ImageList imageList1;
        private Label skinLabel2;
        private Label label2;
        private TalreNex.Controls.BlueButton skBtnRepair;
        private Panel backPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All five child controls are placed in backPanel. The button and the picture box are
        /// anchored top-right so they stay at the right edge when the row is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CheckOrFixUserControls));
            this.skinLabel1 = new Label();
            this.imageList1 = new ImageList(this.components);
            this.label2 = new Label();
            this.skBtnRepair = new TalreNex.Controls.BlueButton();
            this.pictureBox1 = new PictureBox();
            this.skinLabel2 = new Label();
            this.backPanel = new Panel();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // skinLabel1
            // 
            this.skinLabel1.AutoSize = true;
            this.skinLabel1.BackColor = Color.Transparent;
            this.skinLabel1.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.skinLabel1.ForeColor = Color.FromArgb(102, 102, 102);
            this.skinLabel1.Location = new Point(19, 12);
            this.skinLabel1.Name = "skinLabel1";
            this.skinLabel1.Size = new Size(80, 20);
            this.skinLabel1.TabIndex = 0;
            this.skinLabel1.Text = "skinLabel1";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            // The status images are not in the repository: three blank placeholders take their places.
            if (this.imageList1.Images.Count == 0) this.imageList1.Images.AddRange(new Image[] { new Bitmap(16, 16), new Bitmap(16, 16), new Bitmap(16, 16) });
            this.imageList1.Images.SetKeyName(0, "status0");
            this.imageList1.Images.SetKeyName(1, "status1");
            this.imageList1.Images.SetKeyName(2, "status2");
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label2.Location = new Point(382, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 20);
            this.label2.TabIndex = 3;
            this.label2.Text = "";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // skBtnRepair
            // 
            this.skBtnRepair.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.skBtnRepair.BaseColor = Color.FromArgb(46, 108, 249);
            this.skBtnRepair.ButtonBorderWidth = 1;
            this.skBtnRepair.Cursor = Cursors.Hand;
            this.skBtnRepair.DialogResult = DialogResult.None;
            this.skBtnRepair.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.skBtnRepair.ForeColor = Color.White;
            this.skBtnRepair.HoverColor = Color.FromArgb(72, 128, 255);
            this.skBtnRepair.HoverImage = null;
            this.skBtnRepair.Location = new Point(1493, 8);
            this.skBtnRepair.Margin = new Padding(0);
            this.skBtnRepair.Name = "skBtnRepair";
            this.skBtnRepair.NormalImage = null;
            this.skBtnRepair.PressColor = Color.FromArgb(72, 128, 255);
            this.skBtnRepair.PressedImage = null;
            this.skBtnRepair.Radius = 4;
            this.skBtnRepair.ShowButtonBorder = true;
            this.skBtnRepair.Size = new Size(55, 29);
            this.skBtnRepair.TabIndex = 10;
            this.skBtnRepair.Text = "修复";
            this.skBtnRepair.TextAlign = ContentAlignment.MiddleCenter;
            this.skBtnRepair.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.skBtnRepair.TextPadding = 0;
            this.skBtnRepair.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.skBtnRepair.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.ErrorImage = null;
            this.pictureBox1.Location = new Point(1511, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(20, 20);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // skinLabel2
            // 
            this.skinLabel2.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.skinLabel2.ForeColor = Color.Green;
            this.skinLabel2.Location = new Point(360, 12);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new Size(6, 25);
            this.skinLabel2.TabIndex = 2;
            this.skinLabel2.Text = "";
            this.skinLabel2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // backPanel
            // 
            this.backPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.backPanel.BackColor = Color.Transparent;
            this.backPanel.Controls.Add(this.skBtnRepair);
            this.backPanel.Controls.Add(this.pictureBox1);
            this.backPanel.Controls.Add(this.skinLabel1);
            this.backPanel.Controls.Add(this.label2);
            this.backPanel.Controls.Add(this.skinLabel2);
            this.backPanel.Location = new Point(25, 0);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new Size(1562, 46);
            this.backPanel.TabIndex = 11;
            // 
            // CheckOrFixUserControls
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.Controls.Add(this.backPanel);
            this.Margin = new Padding(0);
            this.Name = "CheckOrFixUserControls";
            this.Size = new Size(1600, 46);
            this.Load += new EventHandler(this.CheckOrFixUserControls_Load);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.backPanel.ResumeLayout(false);
            this.backPanel.PerformLayout();
            this.ResumeLayout(false);
        }
       
    }
}

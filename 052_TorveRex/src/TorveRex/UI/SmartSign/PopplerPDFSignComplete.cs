/*
 * Shows a signing-progress dialog whose bar is advanced on a background thread. Progress is gated
 * by CurrentStepNum, so the bar only moves as far as that value allows. When the bar reaches 5,
 * AfterLoadPDFSignStartHandler is raised on a separate task to start the signing work. At 100 the
 * dialog switches to its finished state with a Done button, and clicking it closes the form and
 * raises AfterPDFSignCompleteHandler.
 */
using DSkin.Forms;
using TalreNex.Controls;
using TalreNex.RoundCorner;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static TorveRex.UI.SignExecMethod;

namespace TorveRex.UI.SmartSign
{
    public class PopplerPDFSignComplete : BaseForm
    {
        /// <summary>
        /// 定义电子签章事件
        /// </summary>
        public event EventHandler AfterPDFSignCompleteHandler;

        /// <summary>
        /// 定义电子签章开始加载函数事件
        /// </summary>
        public event EventHandler AfterLoadPDFSignStartHandler;

        /// <summary>
        /// Sets how far the bar may climb: it advances one step past this value and then waits. For
        /// example, with 40 the bar stops at 41.
        /// </summary>
        public int CurrentStepNum = 0;

        /// <summary>
        /// Kept so that closing the form can stop the progress loop if it is still running.
        /// </summary>
        private Thread thread = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PopplerPDFSignComplete()
        {
            this.InitializeComponent();
            this.Size = new Size(690, 450);
        }
        
        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void popplerPDFSignComplete_Load(object sender, EventArgs e)
        {
            // Covers the owner form with a mask while the dialog is open;
            // popplerPDFSign_FormClosing removes it again.
            if (this.frmHomeBase != null)
            {
                this.frmHomeBase.ShowMaskLayer();
            }
            this.InitControlPosition();
            this.setMessageShown();

            // Runs as a background thread so it does not keep the process alive after the UI
            // exits.
            thread = new Thread(new ThreadStart(this.ProgressIncreased));
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();

        }

        /// <summary>
        /// 进度随时间增长方法
        /// </summary>
        private void ProgressIncreased()
        {
            // Polls every 5 ms. Each step goes through Invoke because the controls belong to the
            // UI thread.
            while (this.progressBar.Value < 100)
            {

                // The "<= 5" test lets the bar reach 6 on its own. The start handler can then fire
                // before any CurrentStepNum is set.
                if (this.progressBar.Value <= this.CurrentStepNum || this.progressBar.Value <= 5) {
                    this.Invoke(new Action(() =>
                    {
                        this.progressBar.Value += 1;
                        this.lblPercent.Text = this.progressBar.Value.ToString() + "%";
                    }));
                }

                Thread.Sleep(5);
                // The bar passes through 5 only once during normal climbing, so the start handler
                // is normally queued once. It runs on a Task, so this loop keeps going while
                // signing proceeds.
                if (this.progressBar.Value == 5)
                {
                    Task task = new Task(() =>
                    {
                        this.AfterLoadPDFSignStartHandler?.Invoke(null,null);
                    });
                    task.Start();
                }


            }
            if (this.progressBar.Value >= 100)
            {
                // Switches to the finished layout on the UI thread once the loop has ended.
                this.Invoke(new Action(this.setMessageShown));
            }
        }

        /// <summary>
        /// 初始化控件位置
        /// </summary>
        private void InitControlPosition()
        {
            //设置验签图位置
            this.picYQZ.Location = new Point((this.pnlMiddle.Width - this.picYQZ.Width) / 2, 20);

            //锁定的两行文本位置
            this.lblComplete1.Location = new Point((this.pnlMiddle.Width - this.lblComplete1.Width) / 2, this.picYQZ.Location.Y + this.picYQZ.Height + 20);
            // Both labels share one spot; setMessageShown makes sure only one of them is visible.
            this.lblComplete2.Location = new Point((this.pnlMiddle.Width - this.lblComplete2.Width) / 2, this.picYQZ.Location.Y + this.picYQZ.Height + 20);

            //完成按钮位置
            this.btnDone.Location = new Point((this.pnlBottom.Width - this.btnDone.Width) / 2, (this.pnlBottom.Height - this.btnDone.Height) / 2);

            // 设置进度条位置
            this.progressBar.Location = new Point((this.pnlBottom.Width - progressBar.Width) / 2, (this.pnlBottom.Height - progressBar.Height) / 2);
            // Places the percent label 3 px to the right of the bar, centred vertically in the
            // bottom panel.
            this.lblPercent.Location = new Point(this.progressBar.Location.X + this.progressBar.Width + 3, (this.pnlBottom.Height - lblPercent.Height) / 2);

        }

        /// <summary>
        /// 设置界面信息显示
        /// </summary>
        public virtual void setMessageShown()
        {
            // There are two layouts: the finished one (image, message and Done button) and the
            // waiting one (image, message, bar and percent).
            if (this.progressBar.Value >= 100)
            {

                // 设置验签图片
                this.picYQZ.BackgroundImage = TorveRex.UI.Properties.Resources.Kszj_Success as Image;

                // 设置文本
                this.lblComplete2.Visible = this.btnDone.Visible = true;
                this.lblComplete1.Visible = this.progressBar.Visible= this.lblPercent.Visible = false;


             }
            else
            {
                // 设置验签图片
                this.picYQZ.BackgroundImage = TorveRex.UI.Properties.Resources.Kszj_Wait as Image;

                //设置文本
                this.lblComplete2.Visible = this.btnDone.Visible = false;
                this.lblComplete1.Visible = this.progressBar.Visible = this.lblPercent.Visible = true;

            }
        }
        /// <summary>
        /// 电子签章完成窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popplerPDFSign_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any exception while removing the mask or stopping the thread is swallowed, so the
            // form still closes.
            try
            {

                if (this.frmHomeBase != null)
                {
                    this.frmHomeBase.HideMaskLayer();
                }

                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();
                }


            }
            catch
            {

            }
        }
        
        /// <summary>
        /// 电子签章完成按钮单击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // The form is closed first, so subscribers run after the dialog has started closing.
            this.Close();
            // 调用签章完成事件
            this.AfterPDFSignCompleteHandler?.Invoke(sender, e);

        }

        #region 空间生成
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls at design-time positions; InitControlPosition recentres them at
        /// load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopplerPDFSignComplete));
            this.progressBar = new DSkin.Controls.DSkinProgressBar();
            this.pnlBottom = new DSkin.Controls.DSkinPanel();
            this.btnDone = new TalreNex.Controls.BlueButton();
            this.pnlMiddle = new DSkin.Controls.DSkinPanel();
            this.lblComplete2 = new DSkin.Controls.DSkinLabel();
            this.lblComplete1 = new DSkin.Controls.DSkinLabel();
            this.picYQZ = new DSkin.Controls.DSkinPictureBox();
            this.lblPercent = new DSkin.Controls.DSkinLabel();
            this.mainPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(690, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.pnlMiddle);
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Size = new System.Drawing.Size(690, 402);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // progressBar
            // 
            this.progressBar.AutoSize = false;
            this.progressBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.progressBar.Borders.AllWidth = 0;
            this.progressBar.Borders.BottomWidth = 0;
            this.progressBar.Borders.LeftWidth = 0;
            this.progressBar.Borders.RightWidth = 0;
            this.progressBar.Borders.TopWidth = 0;
            this.progressBar.DuiBackgroundRender.BorderColor = System.Drawing.Color.WhiteSmoke;
            this.progressBar.DuiBackgroundRender.Radius = 24;
            this.progressBar.DuiBackgroundRender.RenderBorders = true;
            this.progressBar.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(94)))), ((int)(((byte)(251)))));
            this.progressBar.ForeColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(94)))), ((int)(((byte)(251)))))};
            this.progressBar.ForeColorsAngle = 360F;
            this.progressBar.ForeImageDrawMode = DSkin.DirectUI.ForeImageDrawModes.StretchImageArea;
            this.progressBar.Location = new System.Drawing.Point(118, 34);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(426, 24);
            this.progressBar.TabIndex = 33;
            this.progressBar.Text = "0%";
            this.progressBar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressBar.TextEffect = DSkin.DirectUI.TextEffects.GlowText;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.Controls.Add(this.lblPercent);
            this.pnlBottom.Controls.Add(this.btnDone);
            this.pnlBottom.Controls.Add(this.progressBar);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 295);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlBottom.RightBottom")));
            this.pnlBottom.Size = new System.Drawing.Size(690, 107);
            this.pnlBottom.TabIndex = 1;
            this.pnlBottom.Text = "dSkinPanel2";
            // 
            // btnDone
            // 
            this.btnDone.AutoSize = false;
            this.btnDone.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDone.ButtonBorderWidth = 1;
            this.btnDone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDone.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDone.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnDone.DuiBackgroundRender.Radius = 4;
            this.btnDone.DuiBackgroundRender.RenderBorders = true;
            this.btnDone.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDone.ForeColor = System.Drawing.Color.White;
            this.btnDone.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDone.HoverImage = null;
            this.btnDone.Location = new System.Drawing.Point(287, 24);
            this.btnDone.Margin = new System.Windows.Forms.Padding(0);
            this.btnDone.Name = "btnDone";
            this.btnDone.NormalImage = null;
            this.btnDone.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnDone.PressedImage = null;
            this.btnDone.Radius = 4;
            this.btnDone.ShowButtonBorder = true;
            this.btnDone.Size = new System.Drawing.Size(86, 34);
            this.btnDone.TabIndex = 33;
            this.btnDone.Text = "完成";
            this.btnDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDone.TextInnerPadding = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.btnDone.TextPadding = 0;
            this.btnDone.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // pnlMiddle
            // 
            this.pnlMiddle.BackColor = System.Drawing.Color.Transparent;
            this.pnlMiddle.Controls.Add(this.lblComplete2);
            this.pnlMiddle.Controls.Add(this.lblComplete1);
            this.pnlMiddle.Controls.Add(this.picYQZ);
            this.pnlMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMiddle.Location = new System.Drawing.Point(0, 0);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMiddle.RightBottom")));
            this.pnlMiddle.Size = new System.Drawing.Size(690, 295);
            this.pnlMiddle.TabIndex = 2;
            this.pnlMiddle.Text = "dSkinPanel2";
            // 
            // lblComplete2
            // 
            this.lblComplete2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblComplete2.Location = new System.Drawing.Point(266, 238);
            this.lblComplete2.Name = "lblComplete2";
            this.lblComplete2.Size = new System.Drawing.Size(88, 24);
            this.lblComplete2.TabIndex = 2;
            this.lblComplete2.Text = "未操作修改";
            // 
            // lblComplete1
            // 
            this.lblComplete1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblComplete1.Location = new System.Drawing.Point(235, 225);
            this.lblComplete1.Name = "lblComplete1";
            this.lblComplete1.Size = new System.Drawing.Size(138, 24);
            this.lblComplete1.TabIndex = 1;
            this.lblComplete1.Text = "未操作修改，正在锁定...";
            // 
            // picYQZ
            // 
            this.picYQZ.BackgroundImage = global::TorveRex.UI.Properties.Resources.Kszj_Wait;
            this.picYQZ.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picYQZ.Image = null;
            this.picYQZ.Images = null;
            this.picYQZ.Location = new System.Drawing.Point(219, 44);
            this.picYQZ.Name = "picYQZ";
            this.picYQZ.Size = new System.Drawing.Size(239, 175);
            this.picYQZ.TabIndex = 1;
            this.picYQZ.Text = "dSkinPictureBox1";
            // 
            // lblPercent
            // 
            this.lblPercent.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPercent.Location = new System.Drawing.Point(547, 34);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(30, 24);
            this.lblPercent.TabIndex = 34;
            this.lblPercent.Text = "0%";
            // 
            // PopplerPDFSignComplete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(690, 450);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopplerPDFSignComplete";
            this.ShowInTaskbar = true;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "电子签章";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.popplerPDFSign_FormClosing);
            this.Load += new System.EventHandler(this.popplerPDFSignComplete_Load);
            this.mainPanel.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.pnlMiddle.ResumeLayout(false);
            this.pnlMiddle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DSkin.Controls.DSkinPanel pnlMiddle;
        private DSkin.Controls.DSkinPanel pnlBottom;
        private DSkin.Controls.DSkinLabel lblComplete1;
        /// <summary>
        /// Protected so that derived dialogs can reach the Done button.
        /// </summary>
        protected BlueButton btnDone;
        private DSkin.Controls.DSkinPictureBox picYQZ;
        /// <summary>
        /// Public so that other code can read or change the bar, and its Value drives the loop in
        /// ProgressIncreased.
        /// </summary>
        public DSkin.Controls.DSkinProgressBar progressBar;
        private DSkin.Controls.DSkinLabel lblComplete2;
        private DSkin.Controls.DSkinLabel lblPercent;
    }
}

/*
 * Shows a modal message box with an icon, a message and one to three buttons, set up by a numeric
 * type that MsgBox passes in. InitializeComponent builds the fixed 500-pixel-wide layout first,
 * and the constructor then picks the icon, button texts, button positions and the DialogResult
 * each button returns. The close label swaps its image on hover and closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AlvorioWinLib.Common.Properties;
using TelneRa;
using DSkin.Controls;
using System.Drawing.Drawing2D;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// 提示对话框
    /// </summary>
    public partial class MessageForm : DSkin.Forms.DSkinForm
    {
        public MessageForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Types 0 to 3 show one centred button, types 4 and 5 show two buttons, and type 6 shows
        /// three. Any other type keeps the designer layout with all three buttons visible, no texts
        /// set and DialogResult None on each.
        /// </summary>
        public MessageForm(string msg, int type, Exception ex = null)
        {
            msgType = type;
            InitializeComponent();
            lblInfo.Text = msg;
            // The label truncates with an ellipsis, so the tooltip carries the full message.
            dSkinToolTip1.SetToolTip(lblInfo, msg);
            // Only ex.Message goes to Error.ErrorMsg; the dialog still shows msg.
            if (ex != null)
            {
                Error.ErrorMsg(ex.Message);
            }
            if (msgType == 0 || msgType == 1 || msgType == 2 || msgType == 3)
            {
                btn2.Visible = false;
                btn3.Visible = false;
                if (msgType == 0)
                    this.picTip.Image = Resources.msgOK;
                if (msgType == 1)
                    this.picTip.Image = Resources.msgError;
                else if (msgType == 2)
                    this.picTip.Image = Resources.msgWarn;
                else if (msgType == 3)
                    this.picTip.Image = Resources.msgInformation;
                btn1.Text = UIStrings.MS_Confirm;
                btn1.DialogResult = DialogResult.OK;
                // This centres the button in the bottom panel. With a panel width of 500 and a
                // button width of 60, X = 250 - 30 = 220.
                btn1.Location = new Point(panelBottom.Width / 2 - btn1.Width / 2, btn1.Location.Y);
            }
            else if (msgType == 4 || msgType == 5)
            {
                btn3.Visible = false;
                this.picTip.Image = Resources.msgQuestion;
                if (msgType == 4)
                {
                    btn1.Text = UIStrings.M_YES;
                    btn1.DialogResult = DialogResult.Yes;
                    btn2.Text = UIStrings.M_NO;
                }
                else if (msgType == 5)
                {

                    btn1.Text = UIStrings.MS_Confirm;
                    btn1.DialogResult = DialogResult.OK;
                    btn2.Text = UIStrings.MS_Cancel;
                }
                // This centres both buttons with a 10-pixel gap between them: (500 - 60 - 60 - 10)
                // / 2 = 185, and btn2 then sits at 185 + 60 + 10 = 255.
                btn1.Location = new Point((panelBottom.Width - btn1.Width - btn2.Width - 10) / 2, btn1.Location.Y);
                btn2.Location = new Point(btn1.Location.X + btn1.Width + 10, btn1.Location.Y);
                // btn2 returns Cancel for both type 4 and type 5, so in type 4 its No button also
                // yields Cancel.
                btn2.DialogResult = DialogResult.Cancel;
            }
            else if (msgType == 6)
            {
                this.picTip.Image = Resources.msgQuestion;
                btn1.Text = UIStrings.M_YES;
                btn2.Text = UIStrings.M_NO;
                btn3.Text = UIStrings.MS_Cancel;
                // This centres three buttons with two 10-pixel gaps: (500 - 180 - 20) / 2 = 150,
                // then btn2 sits at 220 and btn3 at 290.
                btn1.Location = new Point((panelBottom.Width - btn1.Width - btn2.Width - btn3.Width - 20) / 2, btn1.Location.Y);
                btn1.DialogResult = DialogResult.Yes;
                btn2.Location = new Point(btn1.Location.X + btn1.Width + 10, btn1.Location.Y);
                btn2.DialogResult = DialogResult.No;
                btn3.Location = new Point(btn2.Location.X + btn2.Width + 10, btn1.Location.Y);
                btn3.DialogResult = DialogResult.Cancel;
            }
        }
        /// <summary>
        /// The hover image is shown while the pointer is over the label, and MouseLeave restores
        /// the normal image.
        /// </summary>
        private void closeBox_MouseEnter(object sender, EventArgs e)
        {
            this.closeBox.BackgroundImage = Resources.msgBoxclose_hover;
        }

        private void closeBox_MouseLeave(object sender, EventArgs e)
        {
            this.closeBox.BackgroundImage = Resources.msgBoxclose;
        }
        /// <summary>
        /// No DialogResult is set here, so a dialog shown with ShowDialog returns Cancel when it is
        /// closed this way.
        /// </summary>
        private void closeBox_Click(object sender, EventArgs e)
        {
            Close();
        }
        //清理所有正在使用的资源。
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
            this.lblInfo = new DSkin.Controls.DSkinLabel();
            this.picTip = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.panelBottom = new DSkin.Controls.DSkinPanel();
            this.btn3 = new DSkin.Controls.DSkinButton();
            this.btn1 = new DSkin.Controls.DSkinButton();
            this.btn2 = new DSkin.Controls.DSkinButton();
            this.panTop = new DSkin.Controls.DSkinPanel();
            this.lblTitle = new DSkin.Controls.DSkinLabel();
            this.picline = new DSkin.Controls.DSkinPictureBox();
            this.panTopMenu = new DSkin.Controls.DSkinPanel();
            this.closeBox = new DSkin.Controls.DSkinLabel();
            this.panelBottom.SuspendLayout();
            this.panTop.SuspendLayout();
            this.panTopMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoEllipsis = true;
            this.lblInfo.AutoSize = false;
            this.lblInfo.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblInfo.Location = new System.Drawing.Point(145, 69);
            this.lblInfo.Margin = new System.Windows.Forms.Padding(0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(300, 110);
            this.lblInfo.TabIndex = 64;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picTip
            // 
            this.picTip.BackgroundImageLayout = ImageLayout.Center;
            this.picTip.Image = null;
            this.picTip.Images = null;
            this.picTip.Location = new System.Drawing.Point(55, 85);
            this.picTip.Name = "picTip";
            this.picTip.Size = new System.Drawing.Size(74, 74);
            this.picTip.TabIndex = 63;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = ((System.Drawing.Text.TextRenderingHint)((System.Drawing.Text.TextRenderingHint.ClearTypeGridFit| System.Drawing.Text.TextRenderingHint.AntiAlias)));
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottom.Controls.Add(this.btn3);
            this.panelBottom.Controls.Add(this.btn1);
            this.panelBottom.Controls.Add(this.btn2);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 206);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBottom.RightBottom")));
            this.panelBottom.Size = new System.Drawing.Size(500, 48);
            this.panelBottom.TabIndex = 65;
            // 
            // btn3
            // 
            this.btn3.ButtonBorderWidth = 1;
            this.btn3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn3.DialogResult = DialogResult.None;
            this.btn3.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btn3.DuiBackgroundRender.Radius = 4;
            this.btn3.DuiBackgroundRender.RenderBorders = true;
            this.btn3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.btn3.HoverColor = System.Drawing.Color.White;
            this.btn3.HoverImage = null;
            this.btn3.Location = new System.Drawing.Point(334, 8);
            this.btn3.Margin = new System.Windows.Forms.Padding(0);
            this.btn3.Name = "btn3";
            this.btn3.NormalImage = null;
            this.btn3.PressColor = System.Drawing.Color.White;
            this.btn3.PressedImage = null;
            this.btn3.Radius = 4;
            this.btn3.ShowButtonBorder = true;
            this.btn3.Size = new System.Drawing.Size(60, 32);
            this.btn3.TabIndex = 1;
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btn3.TextPadding = 0;
            this.btn3.TextRenderMode = ((System.Drawing.Text.TextRenderingHint)((System.Drawing.Text.TextRenderingHint.ClearTypeGridFit| System.Drawing.Text.TextRenderingHint.AntiAlias)));
            // 
            // btn1
            // 
            this.btn1.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btn1.ButtonBorderWidth = 1;
            this.btn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn1.DialogResult = DialogResult.None;
            this.btn1.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btn1.DuiBackgroundRender.Radius = 4;
            this.btn1.DuiBackgroundRender.RenderBorders = true;
            this.btn1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn1.ForeColor = System.Drawing.Color.White;
            this.btn1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btn1.HoverImage = null;
            this.btn1.Location = new System.Drawing.Point(193, 8);
            this.btn1.Margin = new System.Windows.Forms.Padding(0);
            this.btn1.Name = "btn1";
            this.btn1.NormalImage = null;
            this.btn1.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btn1.PressedImage = null;
            this.btn1.Radius = 4;
            this.btn1.ShowButtonBorder = true;
            this.btn1.Size = new System.Drawing.Size(60, 32);
            this.btn1.TabIndex = 0;
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btn1.TextPadding = 0;
            this.btn1.TextRenderMode = ((System.Drawing.Text.TextRenderingHint)((System.Drawing.Text.TextRenderingHint.ClearTypeGridFit| System.Drawing.Text.TextRenderingHint.AntiAlias)));
            // 
            // btn2
            // 
            this.btn2.ButtonBorderWidth = 1;
            this.btn2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn2.DialogResult = DialogResult.None;
            this.btn2.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btn2.DuiBackgroundRender.Radius = 4;
            this.btn2.DuiBackgroundRender.RenderBorders = true;
            this.btn2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btn2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.btn2.HoverColor = System.Drawing.Color.White;
            this.btn2.HoverImage = null;
            this.btn2.Location = new System.Drawing.Point(262, 8);
            this.btn2.Margin = new System.Windows.Forms.Padding(0);
            this.btn2.Name = "btn2";
            this.btn2.NormalImage = null;
            this.btn2.PressColor = System.Drawing.Color.White;
            this.btn2.PressedImage = null;
            this.btn2.Radius = 4;
            this.btn2.ShowButtonBorder = true;
            this.btn2.Size = new System.Drawing.Size(60, 32);
            this.btn2.TabIndex = 0;
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btn2.TextPadding = 0;
            this.btn2.TextRenderMode = ((System.Drawing.Text.TextRenderingHint)((System.Drawing.Text.TextRenderingHint.ClearTypeGridFit| System.Drawing.Text.TextRenderingHint.AntiAlias)));
            // 
            // panTop
            // 
            this.panTop.BackColor = System.Drawing.Color.Transparent;
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.panTop.Controls.Add(this.lblTitle);
            this.panTop.Controls.Add(this.picline);
            this.panTop.Controls.Add(this.panTopMenu);
            this.panTop.Location = new System.Drawing.Point(0, 0);
            this.panTop.Margin = new System.Windows.Forms.Padding(0);
            this.panTop.Name = "panTop";
            this.panTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTop.RightBottom")));
            this.panTop.Size = new System.Drawing.Size(500, 48);
            this.panTop.TabIndex = 67;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTitle.Location = new System.Drawing.Point(14, 13);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(39, 24);
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "标题";
            // 
            // picline
            // 
            this.picline.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.picline.Image = null;
            this.picline.Images = new System.Drawing.Image[1];
            this.picline.Location = new System.Drawing.Point(0, 47);
            this.picline.Name = "picline";
            this.picline.Size = new System.Drawing.Size(500, 1);
            this.picline.TabIndex = 0;
            // 
            // panTopMenu
            // 
            this.panTopMenu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panTopMenu.BackColor = System.Drawing.Color.Transparent;
            this.panTopMenu.Controls.Add(this.closeBox);
            this.panTopMenu.Location = new System.Drawing.Point(400, 11);
            this.panTopMenu.Name = "panTopMenu";
            this.panTopMenu.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTopMenu.RightBottom")));
            this.panTopMenu.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panTopMenu.Size = new System.Drawing.Size(93, 25);
            this.panTopMenu.TabIndex = 4;
            // 
            // closeBox
            // 
            this.closeBox.BackgroundImage = Resources.msgBoxclose;
            this.closeBox.BackgroundImageLayout = ImageLayout.Center;
            this.closeBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.closeBox.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(134)));
            this.closeBox.Location = new System.Drawing.Point(62, 0);
            this.closeBox.Margin = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.closeBox.Name = "closeBox";
            this.closeBox.Size = new System.Drawing.Size(31, 25);
            this.closeBox.TabIndex = 2;
            this.closeBox.Click += new EventHandler(closeBox_Click);
            this.closeBox.MouseEnter += new EventHandler(closeBox_MouseEnter);
            this.closeBox.MouseLeave += new EventHandler(closeBox_MouseLeave);
            // 
            // MessageForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BorderWidth = 0;
            this.CanResize = false;
            this.CaptionFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.CaptionHeight = 64;
            this.CaptionOffset = new System.Drawing.Point(12, 6);
            this.ClientSize = new System.Drawing.Size(500, 254);
            this.CloseBox.Size = new System.Drawing.Size(10, 10);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.picTip);
            this.DoubleClickMaximized = false;
            this.DrawIcon = false;
            this.EnableAnimation = false;
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.Padding = new System.Windows.Forms.Padding(-4);
            this.Radius = 5;
            this.ShadowColor = System.Drawing.Color.Silver;
            this.ShowInTaskbar = false;
            this.ShowShadow = true;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.panelBottom.ResumeLayout(false);
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.panTopMenu.ResumeLayout(false);
            this.panTopMenu.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the constructor's type argument and decides which branch of the constructor runs.
        /// </summary>
        private int msgType;
        #region 控件相关

        private System.ComponentModel.IContainer components;
        private DSkin.Controls.DSkinLabel lblInfo;
        private DSkin.Controls.DSkinPictureBox picTip;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private DSkin.Controls.DSkinPanel panelBottom;
        private DSkin.Controls.DSkinButton btn1;
        private DSkin.Controls.DSkinButton btn2;
        private DSkin.Controls.DSkinButton btn3;
        public DSkin.Controls.DSkinPanel panTop;
        private DSkin.Controls.DSkinLabel lblTitle;
        private DSkin.Controls.DSkinPictureBox picline;
        private DSkin.Controls.DSkinPanel panTopMenu;
        private DSkin.Controls.DSkinLabel closeBox;
        #endregion
    }
}

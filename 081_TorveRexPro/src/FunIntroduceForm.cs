/*
 * Shows guide text centred in a rounded white panel, laid over a grey backdrop, in a borderless,
 * non-resizable window with no icon, caption or taskbar entry. The four-argument constructor
 * stores the window rectangle in startX, startY, pWidth and pHeight. On Load the form applies that
 * rectangle and calls ReSetContent, which copies introContent into the label and centres the label
 * and the panel. Set introContent before the form loads, or call ReSetContent again after changing
 * it.
 */
using System;
using System.Drawing;
using DSkin.Controls;
using System.Windows.Forms;
using DSkin.Animation;
using DSkin.Drawing;
using DSkin;
using System.Drawing.Text;

namespace TorveRex.Pro
{
    public class FunIntroduceForm : DSkin.Forms.DSkinForm
    {
        public string introContent = "";
        /// <summary>
        /// 向导开始块的起始X位置
        /// </summary>
        public int startX = 0;
        /// <summary>
        /// 向导开始块的起始Y位置
        /// </summary>
        public int startY = 0;
        /// <summary>
        /// 向导块的宽度
        /// </summary>
        public int pWidth = 0;
        /// <summary>
        /// 向导块的高度
        /// </summary>
        public int pHeight = 0;

        #region Contructor
        public FunIntroduceForm()
        {
            InitializeComponent();
        }
        #endregion
        #region Constructor

        /// <summary>
        /// 构造函数
        /// </summary>
        public FunIntroduceForm(int x, int y, int width, int height)
        {
            this.InitializeComponent();
            startX = x;
            startY = y;
            pWidth = width;
            pHeight = height;
        }

        #endregion
        #region method
        /// <summary>
        /// 初始化
        /// </summary>
        private void FunIntroduceForm_Load(object sender, EventArgs e)
        {
            pnlContent.ImageAttribute = DSkin.ImageEffects.ChangeOpacity(0.98f);
            mainPanel.ImageAttribute = DSkin.ImageEffects.ChangeOpacity(0.8f);
            // The size is applied before ReSetContent because its centring reads this.Width and
            // this.Height; the parameterless constructor leaves both at zero.
            this.Width = pWidth;
            this.Height = pHeight;
            this.Location = new Point(startX, startY);
            ReSetContent();
        }
        /// <summary>
        /// 设置内容
        /// </summary>
        public void ReSetContent()
        {
            lblContent.Text = introContent;
            dSkinToolTip1.SetToolTip(lblContent,
                            Bizlogic.ComFunction.CutToolTip(lblContent.Text));

            // Centring uses sizes read after the text is set. With the designer sizes, the label's
            // X is (520 - 400) / 2 = 60. In a 918 x 652 window the panel lands at ((918 - 520) /
            // 2, (652 - 360) / 2) = (199, 146).
            lblContent.Location = new System.Drawing.Point((pnlContent.Width - lblContent.Width) / 2, (pnlContent.Height - lblContent.Height) / 2);
            pnlContent.Location = new System.Drawing.Point((this.Width - pnlContent.Width) / 2, (this.Height - pnlContent.Height) / 2);
        }
        #endregion

        private void blueButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private DSkin.Controls.DSkinPanel mainPanel;
        private DSkin.Controls.DSkinPanel pnlContent;
        private DSkin.Controls.DSkinPanel panelBottom;
        private TalreNex.Controls.BlueButton btnClose;
        private TalreNex.Controls.EpLabelLS lblContent;

        protected override void Dispose(bool disposing)
        {
            // The tooltip and the content label are both created with components, so disposing it
            // releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FunIntroduceForm));
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.mainPanel = new DSkin.Controls.DSkinPanel();
            this.pnlContent = new DSkin.Controls.DSkinPanel();
            this.panelBottom = new DSkin.Controls.DSkinPanel();
            this.btnClose = new TalreNex.Controls.BlueButton();
            this.lblContent = new TalreNex.Controls.EpLabelLS(this.components);
            this.pnlContent.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.DarkGray;
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("mainPanel.RightBottom")));
            this.mainPanel.Size = new System.Drawing.Size(918, 652);
            this.mainPanel.TabIndex = 71;
            this.mainPanel.Text = "";
            // 
            // pnlContent
            // 
            this.pnlContent.BackColor = System.Drawing.Color.White;
            this.pnlContent.Controls.Add(this.panelBottom);
            this.pnlContent.Controls.Add(this.lblContent);
            this.pnlContent.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlContent.DuiBackgroundRender.Radius = 10;
            this.pnlContent.DuiBackgroundRender.RenderBorders = true;
            this.pnlContent.Location = new System.Drawing.Point(199, 133);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlContent.RightBottom")));
            this.pnlContent.Size = new System.Drawing.Size(520, 360);
            this.pnlContent.TabIndex = 71;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 312);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(0);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelBottom.RightBottom")));
            this.panelBottom.Size = new System.Drawing.Size(520, 48);
            this.panelBottom.TabIndex = 66;
            // 
            // btnClose
            // 
            this.btnClose.AutoSize = false;
            this.btnClose.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnClose.ButtonBorderWidth = 1;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnClose.DuiBackgroundRender.Radius = 4;
            this.btnClose.DuiBackgroundRender.RenderBorders = true;
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnClose.HoverImage = null;
            this.btnClose.Location = new System.Drawing.Point(220, 8);
            this.btnClose.Margin = new System.Windows.Forms.Padding(0);
            this.btnClose.Name = "btnClose";
            this.btnClose.NormalImage = null;
            this.btnClose.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnClose.PressedImage = null;
            this.btnClose.Radius = 4;
            this.btnClose.ShowButtonBorder = true;
            this.btnClose.Size = new System.Drawing.Size(80, 32);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "关闭";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnClose.TextPadding = 0;
            this.btnClose.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblContent
            // 
            this.lblContent.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblContent.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.lblContent.LineDistance = 15;
            this.lblContent.Location = new System.Drawing.Point(60, 60);
            this.lblContent.Name = "lblContent";
            this.lblContent.Size = new System.Drawing.Size(400, 0);
            this.lblContent.TabIndex = 69;
            // 
            // FunIntroduceForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CanResize = false;
            this.CaptionHeight = 4;
            this.CaptionShowMode = DSkin.TextShowModes.None;
            this.ClientSize = new System.Drawing.Size(918, 652);
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.mainPanel);
            this.DoubleClickMaximized = false;
            this.EnableAnimation = false;
            this.Name = "FunIntroduceForm";
            this.Padding = new System.Windows.Forms.Padding(-4);
            this.Radius = 5;
            this.ShadowColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowSystemButtons = false;
            this.Text = "";
            this.Load += new System.EventHandler(this.FunIntroduceForm_Load);
            this.pnlContent.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

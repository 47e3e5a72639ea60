/*
 * Shows a page of three clickable tiles, each opening one module and then logging its use under
 * the module code. ShowLoad gives every tile its themed background and a badge chosen from the
 * module's state. The first two tiles hand an EpModule form descriptor to frmHomeBase.DoItemClick.
 * The third tile builds the CheckBSExtend page once, adds its panel to mainPanel and hides the
 * tile panel. While that check is running, BackClick and OnSwitchTab refuse to leave the page.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.ProForm.QingBiao;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public class JZTBForm : BaseForm
    {
        /// <summary>
        /// Null until the third tile is first clicked, then reused for every later click; BackClick
        /// and OnSwitchTab treat null as no check in progress.
        /// </summary>
        CheckBSExtend checkBSExtend;
        /// <summary>
        /// Panel taken from checkBSExtend and added to mainPanel once; after that it is only
        /// brought to the front again.
        /// </summary>
        private DSkinPanel pagePanel;
        private System.ComponentModel.IContainer components;
        protected DSkinPanel pnlMnjm;
        private GridTitle lblMnjmIntro;
        protected DSkinPictureBox picMnjm;
        private GridTitle lblMnjm;
        protected DSkinPanel pnlBsjc;
        private GridTitle lblBsjcIntro;
        protected DSkinPictureBox picBsjc;
        private GridTitle lblBsjc;
        protected DSkinPanel pnlMncb;
        private GridTitle lblMncbIntro;
        protected DSkinPictureBox picMncb;
        private GridTitle lblMncb;
        protected DSkinPanel panFunction;

        public JZTBForm()
        {
            InitializeComponent();
        }

        #region 加载
        public override void ShowLoad()
        {
            this.pnlMnjm.BackgroundImage = ResourceHelper.GetThemeResource("Resources.fun_bg.png", BasicDB.Instance.ThemeType);
            this.pnlMncb.BackgroundImage = ResourceHelper.GetThemeResource("Resources.fun_bg.png", BasicDB.Instance.ThemeType);
            this.pnlBsjc.BackgroundImage = ResourceHelper.GetThemeResource("Resources.fun_bg.png", BasicDB.Instance.ThemeType);
            // One VIP image is shared by all three badge boxes.
            Image image = ResourceHelper.GetThemeResource("Resources.fun_vip.png", BasicDB.Instance.ThemeType);
            SetAppIcon("801", this.picMnjm, image);
            SetAppIcon("802", this.picMncb, image);//模拟制标
            SetAppIcon("8105", this.picBsjc, image);
        }
        /// <summary>
        /// Picks the badge from the module's state: 半开通 gets the VIP image, 测试期内 gets the beta
        /// image and widens the box from its designer width of 24 to 30, and any other state clears
        /// the badge.
        /// </summary>
        private void SetAppIcon(string funID, DSkinPictureBox pictureBox, Image vipImg)
        {
            var appState = ModuleHelper.GetAppState(funID, TBContext);
            switch (appState.ChildAppState)
            {
                case ModuleHelper.ChildAppState.半开通:
                    {
                        pictureBox.BackgroundImage = vipImg;
                    }
                    break;
                case ModuleHelper.ChildAppState.测试期内:
                    {
                        pictureBox.BackgroundImage = Properties.Resources.beta;
                        pictureBox.Width = 30;
                    }
                    break;
                default:
                    {
                        pictureBox.BackgroundImage = null;
                    }
                    break;
            }
        }
        #endregion
        #region 模拟建模
        /// <summary>
        /// The form is named only by assembly and full class name for DoItemClick to open; this
        /// tile uses FormTarget.新界面, while the 模拟制标 tile uses 当前界面. The usage log is written after
        /// the open call returns.
        /// </summary>
        public virtual void pnlMnjm_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            EpModule epModule = new EpModule();
            epModule.ModuleCode = "801";
            epModule.AssemblyName_Form = "TorveRex.Pro";
            epModule.FullClassName_Form = "TorveRex.Pro.MNJM2Form";
            epModule.ModuleName = "模拟建模";
            epModule.Target = AlvorioWinLib.Common.Enum.FormTarget.新界面;
            frmHomeBase.DoItemClick(epModule);


            // 添加功能日志
            ModuleHelper.AddFunsLogByCode(TBContext, "801");
        }
        #endregion
        #region 模拟制标
        public virtual void pnlMncb_MouseClick(object sender, MouseEventArgs e)
        {
            EpModule epModule = new EpModule();
            epModule.ModuleCode = "802";
            epModule.AssemblyName_Form = "TorveRex.Pro";
            epModule.FullClassName_Form = "TorveRex.Pro.MNCBToolForm";
            epModule.ModuleName = "模拟制标";
            epModule.Target = AlvorioWinLib.Common.Enum.FormTarget.当前界面;
            frmHomeBase.DoItemClick(epModule);
            // 添加功能日志
            ModuleHelper.AddFunsLogByCode(TBContext, "802");
        }
        #endregion
        #region 标书检查
        private void pnlBsjc_MouseClick(object sender, MouseEventArgs e)
        {
            // Creation, handler wiring and ShowLoad run only on the first click, so BackHandler is
            // subscribed once and an earlier check's state stays when the page is reopened.
            if (checkBSExtend == null)
            {

                checkBSExtend = new CheckBSExtend();
                checkBSExtend.TBContext = TBContext;
                checkBSExtend.frmHomeBase = frmHomeBase;
                checkBSExtend.ShowBackButton = true;
                checkBSExtend.BackHandler += BackClick;
                pagePanel = checkBSExtend.GetMailPanel();
                this.mainPanel.Controls.Add(pagePanel);
                checkBSExtend.ShowLoad();
            }
            // Hiding the tiles and bringing pagePanel forward run on every click, so reopening the
            // page is just a change of which panel shows.
            this.panFunction.Visible = false;
            pagePanel.BringToFront();

            // 添加功能日志
            ModuleHelper.AddFunsLogByCode(TBContext, "8105");
        }
        private void BackClick(object sender, EventArgs e)
        {
            // While IsCheckOver is false, leaving is refused with a notice. pagePanel is never
            // removed; the tiles are simply shown over it again.
            if (checkBSExtend != null && !checkBSExtend.IsCheckOver)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("标书检查正在进行中，请稍后……");
            }
            else
            {
                this.panFunction.Visible = true;
                this.panFunction.BringToFront();
            }
        }
        public override bool OnSwitchTab()
        {
            // Returning false stops the tab switch for as long as a check is running.
            if (checkBSExtend != null && !checkBSExtend.IsCheckOver)
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("标书检查正在进行中，请稍后……");
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each tile's two labels share the tile's click handler so a click on the text also opens
        /// the module; the badge picture boxes get no handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JZTBForm));
            this.pnlMnjm = new DSkinPanel();
            this.lblMnjmIntro = new GridTitle();
            this.picMnjm = new DSkinPictureBox();
            this.lblMnjm = new GridTitle();
            this.pnlMncb = new DSkinPanel();
            this.lblMncbIntro = new GridTitle();
            this.picMncb = new DSkinPictureBox();
            this.lblMncb = new GridTitle();
            this.pnlBsjc = new DSkinPanel();
            this.lblBsjcIntro = new GridTitle();
            this.picBsjc = new DSkinPictureBox();
            this.lblBsjc = new GridTitle();
            this.panFunction = new DSkinPanel();
            this.mainPanel.SuspendLayout();
            this.pnlMnjm.SuspendLayout();
            this.pnlMncb.SuspendLayout();
            this.pnlBsjc.SuspendLayout();
            this.panFunction.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(1099, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.panFunction);
            this.mainPanel.Size = new Size(1099, 553);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = (Image)resources.GetObject("maxBox.BackgroundImage");
            // 
            // pnlMnjm
            // 
            this.pnlMnjm.Anchor = AnchorStyles.None;
            this.pnlMnjm.BackColor = Color.White;
            this.pnlMnjm.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlMnjm.Controls.Add(this.lblMnjmIntro);
            this.pnlMnjm.Controls.Add(this.picMnjm);
            this.pnlMnjm.Controls.Add(this.lblMnjm);
            this.pnlMnjm.Cursor = Cursors.Hand;
            this.pnlMnjm.DuiBackgroundRender.BorderColor = Color.Empty;
            this.pnlMnjm.Location = new Point(48, 95);
            this.pnlMnjm.Margin = new Padding(0);
            this.pnlMnjm.MinimumSize = new Size(0, 200);
            this.pnlMnjm.Name = "pnlMnjm";
            this.pnlMnjm.Padding = new Padding(0, 10, 0, 0);
            this.pnlMnjm.RightBottom = (Image)resources.GetObject("pnlMnjm.RightBottom");
            this.pnlMnjm.Size = new Size(313, 328);
            this.pnlMnjm.TabIndex = 8;
            this.pnlMnjm.MouseClick += new MouseEventHandler(this.pnlMnjm_MouseClick);
            // 
            // lblMnjmIntro
            // 
            this.lblMnjmIntro.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblMnjmIntro.AutoEllipsis = true;
            this.lblMnjmIntro.AutoSize = false;
            this.lblMnjmIntro.Cursor = Cursors.Hand;
            this.lblMnjmIntro.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblMnjmIntro.ForeColor = Color.FromArgb(97, 115, 133);
            this.lblMnjmIntro.Location = new Point(35, 241);
            this.lblMnjmIntro.Margin = new Padding(0);
            this.lblMnjmIntro.Name = "lblMnjmIntro";
            this.lblMnjmIntro.Size = new Size(243, 65);
            this.lblMnjmIntro.TabIndex = 10;
            this.lblMnjmIntro.Text = "";
            this.lblMnjmIntro.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMnjmIntro.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMnjmIntro.MouseClick += new MouseEventHandler(this.pnlMnjm_MouseClick);
            // 
            // picMnjm
            // 
            this.picMnjm.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.picMnjm.BackgroundImageLayout = ImageLayout.Center;
            this.picMnjm.Cursor = Cursors.Hand;
            this.picMnjm.Image = null;
            this.picMnjm.Images = null;
            this.picMnjm.Location = new Point(180, 211);
            this.picMnjm.Name = "picMnjm";
            this.picMnjm.Size = new Size(24, 24);
            this.picMnjm.TabIndex = 9;
            // 
            // lblMnjm
            // 
            this.lblMnjm.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblMnjm.Cursor = Cursors.Hand;
            this.lblMnjm.Font = new Font("", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblMnjm.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblMnjm.Location = new Point(105, 211);
            this.lblMnjm.Margin = new Padding(0);
            this.lblMnjm.Name = "lblMnjm";
            this.lblMnjm.Size = new Size(72, 24);
            this.lblMnjm.TabIndex = 8;
            this.lblMnjm.Text = "模拟建模";
            this.lblMnjm.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMnjm.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMnjm.MouseClick += new MouseEventHandler(this.pnlMnjm_MouseClick);
            // 
            // pnlMncb
            // 
            this.pnlMncb.Anchor = AnchorStyles.None;
            this.pnlMncb.BackColor = Color.White;
            this.pnlMncb.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlMncb.Controls.Add(this.lblMncbIntro);
            this.pnlMncb.Controls.Add(this.picMncb);
            this.pnlMncb.Controls.Add(this.lblMncb);
            this.pnlMncb.Cursor = Cursors.Hand;
            this.pnlMncb.DuiBackgroundRender.BorderColor = Color.Empty;
            this.pnlMncb.Location = new Point(391, 95);
            this.pnlMncb.Margin = new Padding(0);
            this.pnlMncb.MinimumSize = new Size(0, 200);
            this.pnlMncb.Name = "pnlMncb";
            this.pnlMncb.Padding = new Padding(0, 10, 0, 0);
            this.pnlMncb.RightBottom = (Image)resources.GetObject("pnlMncb.RightBottom");
            this.pnlMncb.Size = new Size(313, 328);
            this.pnlMncb.TabIndex = 9;
            this.pnlMncb.MouseClick += new MouseEventHandler(this.pnlMncb_MouseClick);
            // 
            // lblMncbIntro
            // 
            this.lblMncbIntro.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblMncbIntro.AutoEllipsis = true;
            this.lblMncbIntro.AutoSize = false;
            this.lblMncbIntro.Cursor = Cursors.Hand;
            this.lblMncbIntro.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblMncbIntro.ForeColor = Color.FromArgb(97, 115, 133);
            this.lblMncbIntro.Location = new Point(35, 241);
            this.lblMncbIntro.Margin = new Padding(0);
            this.lblMncbIntro.Name = "lblMncbIntro";
            this.lblMncbIntro.Size = new Size(243, 65);
            this.lblMncbIntro.TabIndex = 10;
            this.lblMncbIntro.Text = "";
            this.lblMncbIntro.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMncbIntro.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMncbIntro.MouseClick += new MouseEventHandler(this.pnlMncb_MouseClick);
            // 
            // picMncb
            // 
            this.picMncb.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.picMncb.BackgroundImageLayout = ImageLayout.Center;
            this.picMncb.Cursor = Cursors.Hand;
            this.picMncb.Image = null;
            this.picMncb.Images = null;
            this.picMncb.Location = new Point(180, 211);
            this.picMncb.Name = "picMncb";
            this.picMncb.Size = new Size(24, 24);
            this.picMncb.TabIndex = 9;
            // 
            // lblMncb
            // 
            this.lblMncb.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblMncb.Cursor = Cursors.Hand;
            this.lblMncb.Font = new Font("", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblMncb.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblMncb.Location = new Point(105, 211);
            this.lblMncb.Margin = new Padding(0);
            this.lblMncb.Name = "lblMncb";
            this.lblMncb.Size = new Size(72, 24);
            this.lblMncb.TabIndex = 8;
            this.lblMncb.Text = "模拟制标";
            this.lblMncb.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMncb.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblMncb.MouseClick += new MouseEventHandler(this.pnlMncb_MouseClick);
            // 
            // pnlBsjc
            // 
            this.pnlBsjc.Anchor = AnchorStyles.None;
            this.pnlBsjc.BackColor = Color.White;
            this.pnlBsjc.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlBsjc.Controls.Add(this.lblBsjcIntro);
            this.pnlBsjc.Controls.Add(this.picBsjc);
            this.pnlBsjc.Controls.Add(this.lblBsjc);
            this.pnlBsjc.Cursor = Cursors.Hand;
            this.pnlBsjc.DuiBackgroundRender.BorderColor = Color.Empty;
            this.pnlBsjc.Location = new Point(734, 95);
            this.pnlBsjc.Margin = new Padding(0);
            this.pnlBsjc.MinimumSize = new Size(0, 200);
            this.pnlBsjc.Name = "pnlBsjc";
            this.pnlBsjc.Padding = new Padding(0, 10, 0, 0);
            this.pnlBsjc.RightBottom = (Image)resources.GetObject("pnlBsjc.RightBottom");
            this.pnlBsjc.Size = new Size(313, 328);
            this.pnlBsjc.TabIndex = 10;
            this.pnlBsjc.MouseClick += new MouseEventHandler(this.pnlBsjc_MouseClick);
            // 
            // lblBsjcIntro
            // 
            this.lblBsjcIntro.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblBsjcIntro.AutoEllipsis = true;
            this.lblBsjcIntro.AutoSize = false;
            this.lblBsjcIntro.Cursor = Cursors.Hand;
            this.lblBsjcIntro.Font = new Font("", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblBsjcIntro.ForeColor = Color.FromArgb(97, 115, 133);
            this.lblBsjcIntro.Location = new Point(35, 241);
            this.lblBsjcIntro.Margin = new Padding(0);
            this.lblBsjcIntro.Name = "lblBsjcIntro";
            this.lblBsjcIntro.Size = new Size(243, 65);
            this.lblBsjcIntro.TabIndex = 10;
            this.lblBsjcIntro.Text = "";
            this.lblBsjcIntro.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBsjcIntro.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblBsjcIntro.MouseClick += new MouseEventHandler(this.pnlBsjc_MouseClick);
            // 
            // picBsjc
            // 
            this.picBsjc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.picBsjc.BackgroundImageLayout = ImageLayout.Center;
            this.picBsjc.Cursor = Cursors.Hand;
            this.picBsjc.Image = null;
            this.picBsjc.Images = null;
            this.picBsjc.Location = new Point(180, 211);
            this.picBsjc.Name = "picBsjc";
            this.picBsjc.Size = new Size(24, 24);
            this.picBsjc.TabIndex = 9;
            // 
            // lblBsjc
            // 
            this.lblBsjc.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.lblBsjc.Cursor = Cursors.Hand;
            this.lblBsjc.Font = new Font("", 16F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.lblBsjc.ForeColor = Color.FromArgb(51, 51, 51);
            this.lblBsjc.Location = new Point(105, 211);
            this.lblBsjc.Margin = new Padding(0);
            this.lblBsjc.Name = "lblBsjc";
            this.lblBsjc.Size = new Size(72, 24);
            this.lblBsjc.TabIndex = 8;
            this.lblBsjc.Text = "";
            this.lblBsjc.TextAlign = ContentAlignment.MiddleLeft;
            this.lblBsjc.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.lblBsjc.MouseClick += new MouseEventHandler(this.pnlBsjc_MouseClick);
            // 
            // panFunction
            // 
            this.panFunction.AutoScroll = true;
            this.panFunction.BackColor = Color.White;
            this.panFunction.Controls.Add(this.pnlBsjc);
            this.panFunction.Controls.Add(this.pnlMncb);
            this.panFunction.Controls.Add(this.pnlMnjm);
            this.panFunction.Dock = DockStyle.Fill;
            this.panFunction.Location = new Point(0, 0);
            this.panFunction.Name = "panFunction";
            this.panFunction.RightBottom = (Image)resources.GetObject("panFunction.RightBottom");
            this.panFunction.Size = new Size(1099, 553);
            this.panFunction.TabIndex = 11;
            this.panFunction.Text = "";
            // 
            // JZTBForm
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1099, 601);
            this.CloseBox.Size = new Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "JZTBForm";
            this.ShadowColor = Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "";
            this.mainPanel.ResumeLayout(false);
            this.pnlMnjm.ResumeLayout(false);
            this.pnlMnjm.PerformLayout();
            this.pnlMncb.ResumeLayout(false);
            this.pnlMncb.PerformLayout();
            this.pnlBsjc.ResumeLayout(false);
            this.pnlBsjc.PerformLayout();
            this.panFunction.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

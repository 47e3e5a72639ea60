/*
 * A WinForms user control that shows the check results for one site. The header shows a numbered
 * site name, a status icon and a toggle picture, and below it are two sections of result labels.
 * The constructor picks the icon from the result nodes and sizes the header. On Load, BindResult
 * splits the nodes by isRenGong into the two panels, lays out their labels and stores the fully
 * expanded height in TotalHeight. Clicking the toggle flips isDropDown and hands a step function
 * to DoEffect, which grows or shrinks Height by DoEffectIndex between the header height and
 * TotalHeight.
 */
using TorveRex.Bizlogic.EntityPro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Pro.Component.QingBiao;
using DSkin.DirectUI;
namespace TorveRex.Pro.Component.QingBiao
{
    public class CtrQBResult2Detail : UserControl
    {
        /// <summary>
        /// The constructor replaces this only when the result has at least one node. Otherwise it
        /// stays empty, and BindResult hides both sections.
        /// </summary>
        private List<QBCheckResultItemNode> ListResult = new List<QBCheckResultItemNode>();

        private String SiteName;
        /// <summary>
        /// 公共的临时附件文件夹名
        /// </summary>
        public string TempPathAll;

        /// <summary>
        /// Starts true, matching the designer's combox_Up image. Each toggle flips this before
        /// choosing whether to expand or collapse.
        /// </summary>
        private bool isDropDown = true;

        //一次性下拉的高度
        public int TotalHeight = 0;

        //每次下拉的高度
        public int DoEffectIndex = 30;

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        private DSkin.Controls.DSkinPanel pnlTopTitle;
        private TalreNex.Controls.ContentLabel headerSitename;
        private DSkin.Controls.DSkinPictureBox picSitename;
        private DSkin.Controls.DSkinPictureBox picDropDown;
        private DSkin.Controls.DSkinPanel pnlList;
        private DSkin.Controls.DSkinPanel pnlResultZD;
        private DSkin.Controls.DSkinPanel pnlTopRG;
        private TalreNex.Controls.ContentLabel lblTopRG;
        private DSkin.Controls.DSkinPanel pnlResultRG;
        private DSkin.Controls.DSkinPanel pnlTopZD;
        private TalreNex.Controls.ContentLabel lblTopZD;
        private DSkin.Controls.DSkinToolTip dSkinToolTip1;
        private TalreNex.Controls.ContentLabel contentLabel1;

        public CtrQBResult2Detail()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        public CtrQBResult2Detail(QBCheckResultItem dicResult, int i, int width)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this.Width = width;
            this.SiteName = dicResult.sitename;
            this.headerSitename.Text = i + ". " + SiteName;
            dSkinToolTip1.SetToolTip(this.headerSitename, this.headerSitename.Text);
            this.picSitename.BackgroundImage = TorveRex.Pro.Properties.Resources.success_s;
            // The icon defaults to success. Any "fail" node wins over the warning case. "fail" is
            // matched exactly, while "pulse" and "tips" are compared after ToLower.
            if (dicResult.nodes.Count > 0)
            {
                ListResult = dicResult.nodes;
                if (ListResult.FindAll(s => s.CheckResult=="fail").Count > 0)
                {
                    this.picSitename.BackgroundImage =TorveRex.Pro.Properties.Resources.error_s;
                }
                else if (ListResult.Exists(s => s.isRenGong == "1") || ListResult.Exists(s => s.CheckResult.ToLower() == "pulse") || ListResult.Exists(s => s.CheckResult.ToLower() == "tips"))
                {
                    this.picSitename.BackgroundImage = TorveRex.Pro.Properties.Resources.warning_s;
                    
                }
            }
            // Estimates the header's line count as characters times font size divided by label
            // width, rounded up. For example, 100 characters at size 14 in a 942-wide label gives
            // 1400/942 = 1.49, so 2 lines. That makes the height (14+5)*2 = 38 and the title panel
            // 58.
            double heigth = Math.Ceiling((double)(this.headerSitename.Text.Length * this.headerSitename.Font.Size / this.headerSitename.Width));
            this.headerSitename.Height = Convert.ToInt32(Convert.ToInt32(this.headerSitename.Font.Size + 5) * heigth);
            this.pnlTopTitle.Height = this.headerSitename.Height+20;

        }

        public void BindResult()
        {

            // Accumulates the height of both sections. A hidden section still contributes 10.
            int PnlResultHeight = 0;

            // Both sections wrap against pnlResultRG's width, including the labels placed in
            // pnlResultZD.
            int PnlXresult = pnlResultRG.Width;

            int currX = 0;

            int currY = 0;


            // Nodes whose isRenGong is empty go to pnlResultZD and nodes with "1" go to
            // pnlResultRG. A node with any other value appears in neither.
            List<QBCheckResultItemNode> listRenGong = ListResult.Where(s => s.isRenGong == "").ToList();
            if (listRenGong.Count > 0)
            {
                foreach (var item in listRenGong)
                {
                    CtrQBResultLabel QBResultLabel = new CtrQBResultLabel(item.NodeName, item.NodeValue, item.CheckResult,item.OptimizeResult);
                    QBResultLabel.TempPathAll = TempPathAll;
                    QBResultLabel.Tag = item;
                    QBResultLabel.Location = new Point(currX, currY);
                    this.pnlResultZD.Controls.Add(QBResultLabel);
                    // The label is added at the current position first and moved to a new row only
                    // if its right edge would reach the panel width. For example, with width 1040,
                    // currX 900 and a 200-wide label, 1100 >= 1040, so it wraps to x=0 and moves
                    // down by its own height.
                    if (QBResultLabel.Width + currX >= PnlXresult)
                    {
                        currY = currY + QBResultLabel.Height;
                        currX = 0;
                        QBResultLabel.Location = new Point(currX, currY);
                    }

                    currX = currX + QBResultLabel.Width;
                }

                // The panel height is the top of the last row plus 40, so the last row is assumed
                // to fit in 40 pixels.
                this.pnlResultZD.Height = currY + 40;
                PnlResultHeight = PnlResultHeight + this.pnlResultZD.Height + this.pnlTopZD.Height;
            }
            else
            {
                this.pnlResultZD.Visible = false;
                this.pnlTopZD.Visible = false;
                PnlResultHeight = PnlResultHeight + 10;
            }

            // Resets the flow position so the second section starts at its own panel's top-left.
            currX = 0;
            currY = 0;

            List<QBCheckResultItemNode> ListZhidong = ListResult.Where(s => s.isRenGong == "1").ToList();
            if (ListZhidong.Count > 0)
            {
                foreach (var item in ListZhidong)
                {
                    CtrQBResultLabel QBResultLabel = new CtrQBResultLabel(item.NodeName, item.NodeValue, item.CheckResult, item.OptimizeResult);
                    QBResultLabel.TempPathAll = TempPathAll;
                    QBResultLabel.Tag = item;
                    QBResultLabel.Location = new Point(currX, currY);
                    this.pnlResultRG.Controls.Add(QBResultLabel);
                    if (QBResultLabel.Width + currX >= PnlXresult)
                    {
                        currY = currY + QBResultLabel.Height;
                        currX = 0;
                        QBResultLabel.Location = new Point(currX, currY);
                    }

                    currX = currX + QBResultLabel.Width;
                }

                this.pnlResultRG.Height = currY + 40;
                PnlResultHeight = PnlResultHeight + this.pnlResultRG.Height + this.pnlTopRG.Height;
            }
            else
            {
                this.pnlResultRG.Visible = false;
                this.pnlTopRG.Visible = false;
                PnlResultHeight = PnlResultHeight + 10;
            }
            // The full expanded height is both sections plus the title panel plus a 10-pixel
            // margin. expandTopEffect uses it as its target.
            TotalHeight = PnlResultHeight + this.pnlTopTitle.Height + 10;
            
        }

        delegate void SetControlHeightCallBack();

        /// <summary>
        /// When called off the UI thread, this busy-waits for the window handle and gives up if the
        /// control is being disposed. It then re-enters itself through Invoke so that only the UI
        /// thread touches the controls.
        /// </summary>
        private void SetControlHeight()
        {
            if (this.InvokeRequired)
            {
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }
                SetControlHeightCallBack cbk = new SetControlHeightCallBack(SetControlHeight);
                this.Invoke(cbk);
            }
            else
            {
                isDropDown = !isDropDown;
                this.picDropDown.Image = isDropDown ? TorveRex.Pro.Properties.Resources.combox_Up : TorveRex.Pro.Properties.Resources.combox_Down;
                if (isDropDown)
                {
                    this.DoEffect(10, new Func<bool>(expandTopEffect));
                    
                }
                else
                {
                    this.DoEffect(10, new Func<bool>(unexpandTopEffect));
                  
                }
            }

        }

      
        /// <summary>
        /// Each call grows the control by one step and returns true while more steps are needed.
        /// For example, from 58 toward 200 in steps of 30, it goes 88, 118, 148, 178, then 208,
        /// which is clamped to 200 and returns false.
        /// </summary>
        private bool expandTopEffect()
        {
            this.Height = this.Height + DoEffectIndex;
            if (this.Height >= TotalHeight) 
            {
                this.Height = TotalHeight;
                return false;
            }
            return true;
        }

        private bool unexpandTopEffect()
        {
            this.Height = this.Height - DoEffectIndex;
            // Stops once the height is within one step of the header, then snaps to the header
            // height. For example, with a 44 header it goes 200, 170, 140, 110, 80, 50; since 50
            // <= 74, it sets 44 and stops.
            if (this.Height <= this.pnlTopTitle.Height + DoEffectIndex) 
            {
                this.Height = this.pnlTopTitle.Height;
                return false;
            }
            return true;
        }
        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            // Only the designer's component container, which holds the tooltip, is disposed here.
            // Child controls are handled by the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrQBResult2Detail));
            this.pnlList = new DSkin.Controls.DSkinPanel();
            this.pnlResultRG = new DSkin.Controls.DSkinPanel();
            this.pnlTopRG = new DSkin.Controls.DSkinPanel();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.lblTopRG = new TalreNex.Controls.ContentLabel();
            this.pnlResultZD = new DSkin.Controls.DSkinPanel();
            this.pnlTopZD = new DSkin.Controls.DSkinPanel();
            this.lblTopZD = new TalreNex.Controls.ContentLabel();
            this.pnlTopTitle = new DSkin.Controls.DSkinPanel();
            this.headerSitename = new TalreNex.Controls.ContentLabel();
            this.picSitename = new DSkin.Controls.DSkinPictureBox();
            this.picDropDown = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.pnlList.SuspendLayout();
            this.pnlTopRG.SuspendLayout();
            this.pnlTopZD.SuspendLayout();
            this.pnlTopTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.AutoSize = true;
            this.pnlList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.pnlList.Controls.Add(this.pnlResultRG);
            this.pnlList.Controls.Add(this.pnlTopRG);
            this.pnlList.Controls.Add(this.pnlResultZD);
            this.pnlList.Controls.Add(this.pnlTopZD);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 44);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(10, 0, 10, 5);
            this.pnlList.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlList.RightBottom")));
            this.pnlList.Size = new System.Drawing.Size(1060, 290);
            this.pnlList.TabIndex = 1;
            this.pnlList.Text = "dSkinPanel1";
            // 
            // pnlResultRG
            // 
            this.pnlResultRG.BackColor = System.Drawing.Color.White;
            this.pnlResultRG.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlResultRG.Location = new System.Drawing.Point(10, 164);
            this.pnlResultRG.Name = "pnlResultRG";
            this.pnlResultRG.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlResultRG.RightBottom")));
            this.pnlResultRG.Size = new System.Drawing.Size(1040, 121);
            this.pnlResultRG.TabIndex = 1;
            this.pnlResultRG.Text = "dSkinPanel1";
            // 
            // pnlTopRG
            // 
            this.pnlTopRG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.pnlTopRG.Controls.Add(this.contentLabel1);
            this.pnlTopRG.Controls.Add(this.lblTopRG);
            this.pnlTopRG.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopRG.Location = new System.Drawing.Point(10, 132);
            this.pnlTopRG.Name = "pnlTopRG";
            this.pnlTopRG.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopRG.RightBottom")));
            this.pnlTopRG.Size = new System.Drawing.Size(1040, 32);
            this.pnlTopRG.TabIndex = 2;
            this.pnlTopRG.Text = "dSkinPanel2";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.Red;
            this.contentLabel1.Location = new System.Drawing.Point(123, 0);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(795, 32);
            this.contentLabel1.TabIndex = 2;
            this.contentLabel1.Text = "（提示：打印盖章的检查结果异常的不显示）";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblTopRG
            // 
            this.lblTopRG.AutoEllipsis = true;
            this.lblTopRG.AutoSize = false;
            this.lblTopRG.Borders.LeftColor = System.Drawing.Color.Blue;
            this.lblTopRG.Borders.LeftWidth = 2;
            this.lblTopRG.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTopRG.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblTopRG.Location = new System.Drawing.Point(0, 5);
            this.lblTopRG.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopRG.Name = "lblTopRG";
            this.lblTopRG.Size = new System.Drawing.Size(155, 21);
            this.lblTopRG.TabIndex = 0;
            this.lblTopRG.Text = "人工核查检查";
            this.lblTopRG.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTopRG.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTopRG.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlResultZD
            // 
            this.pnlResultZD.BackColor = System.Drawing.Color.White;
            this.pnlResultZD.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlResultZD.Location = new System.Drawing.Point(10, 32);
            this.pnlResultZD.Name = "pnlResultZD";
            this.pnlResultZD.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlResultZD.RightBottom")));
            this.pnlResultZD.Size = new System.Drawing.Size(1040, 100);
            this.pnlResultZD.TabIndex = 3;
            this.pnlResultZD.Text = "dSkinPanel1";
            // 
            // pnlTopZD
            // 
            this.pnlTopZD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(240)))), ((int)(((byte)(244)))));
            this.pnlTopZD.Controls.Add(this.lblTopZD);
            this.pnlTopZD.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopZD.Location = new System.Drawing.Point(10, 0);
            this.pnlTopZD.Name = "pnlTopZD";
            this.pnlTopZD.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopZD.RightBottom")));
            this.pnlTopZD.Size = new System.Drawing.Size(1040, 32);
            this.pnlTopZD.TabIndex = 0;
            this.pnlTopZD.Text = "dSkinPanel1";
            // 
            // lblTopZD
            // 
            this.lblTopZD.AutoEllipsis = true;
            this.lblTopZD.AutoSize = false;
            this.lblTopZD.Borders.LeftColor = System.Drawing.Color.Blue;
            this.lblTopZD.Borders.LeftWidth = 2;
            this.lblTopZD.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTopZD.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.lblTopZD.Location = new System.Drawing.Point(0, 5);
            this.lblTopZD.Margin = new System.Windows.Forms.Padding(0);
            this.lblTopZD.Name = "lblTopZD";
            this.lblTopZD.Size = new System.Drawing.Size(155, 21);
            this.lblTopZD.TabIndex = 0;
            this.lblTopZD.Text = "智能校验检查";
            this.lblTopZD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTopZD.TextInnerPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblTopZD.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // pnlTopTitle
            // 
            this.pnlTopTitle.BackColor = System.Drawing.Color.White;
            this.pnlTopTitle.Controls.Add(this.headerSitename);
            this.pnlTopTitle.Controls.Add(this.picSitename);
            this.pnlTopTitle.Controls.Add(this.picDropDown);
            this.pnlTopTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTopTitle.Location = new System.Drawing.Point(0, 0);
            this.pnlTopTitle.Name = "pnlTopTitle";
            this.pnlTopTitle.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTopTitle.RightBottom")));
            this.pnlTopTitle.Size = new System.Drawing.Size(1060, 44);
            this.pnlTopTitle.TabIndex = 0;
            this.pnlTopTitle.Text = "dSkinPanel1";
            // 
            // headerSitename
            // 
            this.headerSitename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.headerSitename.AutoEllipsis = true;
            this.headerSitename.AutoSize = false;
            this.headerSitename.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.headerSitename.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.headerSitename.Location = new System.Drawing.Point(40, 12);
            this.headerSitename.Margin = new System.Windows.Forms.Padding(0);
            this.headerSitename.MinimumSize = new System.Drawing.Size(0, 24);
            this.headerSitename.Name = "headerSitename";
            this.headerSitename.Size = new System.Drawing.Size(942, 24);
            this.headerSitename.TabIndex = 5;
            this.headerSitename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.headerSitename.TextInnerPadding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.headerSitename.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picSitename
            // 
            this.picSitename.BackgroundImage = global::TorveRex.Pro.Properties.Resources.error_s;
            this.picSitename.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picSitename.Image = null;
            this.picSitename.Images = null;
            this.picSitename.Location = new System.Drawing.Point(6, 12);
            this.picSitename.Name = "picSitename";
            this.picSitename.Size = new System.Drawing.Size(24, 24);
            this.picSitename.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSitename.TabIndex = 4;
            this.picSitename.Text = "dSkinPictureBox1";
            // 
            // picDropDown
            // 
            this.picDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picDropDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picDropDown.Image = global::TorveRex.Pro.Properties.Resources.combox_Up;
            this.picDropDown.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.combox_Up};
            this.picDropDown.Location = new System.Drawing.Point(985, 3);
            this.picDropDown.Name = "picDropDown";
            this.picDropDown.Size = new System.Drawing.Size(61, 37);
            this.picDropDown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picDropDown.TabIndex = 3;
            this.picDropDown.Click += new System.EventHandler(this.PicDropDown_Click);
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CtrQBResult2Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlTopTitle);
            this.Name = "CtrQBResult2Detail";
            this.Size = new System.Drawing.Size(1060, 334);
            this.Load += new System.EventHandler(this.CtrQBResult2Detail_Load);
            this.pnlList.ResumeLayout(false);
            this.pnlTopRG.ResumeLayout(false);
            this.pnlTopZD.ResumeLayout(false);
            this.pnlTopTitle.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void PicDropDown_Click(object sender, EventArgs e)
        {
            // Each click toggles between expanded and collapsed.
            this.SetControlHeight();
        }

        private void CtrQBResult2Detail_Load(object sender, EventArgs e)
        {
            // Labels are built on Load and copy TempPathAll when they are created, so TempPathAll
            // must be set before the control is shown.
            this.BindResult();

        }
    }
}

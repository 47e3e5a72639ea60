/*
 * Shows a check result in a tabbed window. Callers fill the public fields before ShowLoad runs.
 * ShowLoad then places a CtrQBResult control, carrying those fields, in the first tab. When the
 * global project's IsKzj flag is set, it also appends a second tab that hosts CtrKZJResult.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CefSharp;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Bizlogic.ManagerPro;
using TorveRex.Pro.Component;
using TorveRex.Bizlogic.Dto;

namespace TorveRex.ProForm.QingBiao
{
    /// <summary>
    /// 清标查看结果
    /// </summary>
    public class CheckBSResult : BaseForm
    {
        private IContainer components;

        protected DSkin.Controls.DSkinTabControl tabControl;

        private DSkin.Controls.DSkinTabPage tabPageQD;

        private DSkin.Controls.DSkinPanel panQDResult;

        protected DSkin.Controls.DSkinLabel KZJTips;

        /// <summary>
        /// Check item handed to the first tab's control; the value "kzjResult" also makes ShowLoad
        /// open the last tab.
        /// </summary>
        public string chkItem;
        public List<BSCheckEntity.BSCheckTitle> bsCheckTitles;
        public string title;
        public Dictionary<string, CheckChildEntity> dicTechCheckItems;
        public List<ZnpsCheckEntity> lstZnpsInfo;
        /// <summary>
        /// Passed unchanged to both hosted controls.
        /// </summary>
        public string TempPathAll;
        public BSCheckInfo checkInfo;
        
        public CheckBSResult()
        {
            // Set before InitializeComponent; ShowQDResult copies it onto the first tab, so a
            // caller may replace it before ShowLoad.
            title = "标书信息";
            InitializeComponent();
        }

        /// <summary>
        /// 页面Load事件
        /// </summary>
        public override void ShowLoad()
        {
            // Screens narrower than 1366 pixels get a 1280x700 window instead of the 1366x800
            // designer size.
            if (Screen.PrimaryScreen.Bounds.Width < 1366)
                this.Size = new Size(1280, 700);

            //清单展示
            this.ShowQDResult();

            // Without this flag the form keeps only the first tab.
            if (Alvorio.QB.QingBiaoModel.GlobalQingBiao.gPro.IsKzj)
            {
                //控制价相关信息展示
                this.ShowKZJResult();

                if (this.chkItem != null && this.chkItem == "kzjResult")
                {
                    // TabCount - 1 is the page ShowKZJResult has just appended, because it adds
                    // its page last.
                    this.tabControl.SelectTab(this.tabControl.TabCount - 1);
                }
            }
        }

        /// <summary>
        /// 清单信息
        /// </summary>
        protected void ShowQDResult()
        {
            tabPageQD.Text = title;
            // The field values are assigned here, so reassigning a field on this form after
            // ShowLoad does not reach the control.
            var ctrl = TBContext.GetExtType<Pro.Component.CtrQBResult>();
            //路由传参
            ctrl.parentFrm = this;
            ctrl.TBContext = this.TBContext;
            ctrl.bsCheckTitles = this.bsCheckTitles;
            ctrl.dicTechCheckItems = this.dicTechCheckItems;
            ctrl.lstZnpsInfo = this.lstZnpsInfo;
            ctrl.checkInfo = this.checkInfo;
            ctrl.TempPathAll = TempPathAll;
            ctrl.selCheckItem = this.chkItem;
            ctrl.Dock = DockStyle.Fill;
            panQDResult.Controls.Add(ctrl);
        }

        /// <summary>
        /// 控制价相关信息
        /// </summary>
        public virtual void ShowKZJResult()
        {
            //信息展示
            DSkin.Controls.DSkinTabPage TabPage = new DSkin.Controls.DSkinTabPage();
            // Built in code with the same layout as tabPageQD, placed at y = 32 below the
            // 32-pixel-high tab strip.
            TabPage.BackColor = System.Drawing.Color.White;
            TabPage.Text = "控制价信息";
            TabPage.Dock = System.Windows.Forms.DockStyle.Fill;
            TabPage.Location = new System.Drawing.Point(0, 32);
            TabPage.Margin = new System.Windows.Forms.Padding(0);
            TabPage.TabItemImage = global::TorveRex.Pro.Properties.Resources.kzjResult;
            tabControl.Controls.Add(TabPage);

            DSkin.Controls.DSkinPanel Panel = new DSkin.Controls.DSkinPanel();
            Panel.BackColor = System.Drawing.Color.Transparent;
            Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            Panel.Margin = new System.Windows.Forms.Padding(0);
            TabPage.Controls.Add(Panel);

            // Unlike the first tab's control, this one receives only the context, checkInfo and
            // the temp path.
            var ctrl = TBContext.GetExtType<CtrKZJResult>();
            //路由传参
            ctrl.TBContext = this.TBContext;
            ctrl.checkInfo = this.checkInfo;
            ctrl.TempPathAll = TempPathAll;
            ctrl.Dock = DockStyle.Fill;
            Panel.Controls.Add(ctrl);
        }

        /// <summary>
        /// Disposes the designer container, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region 设计器生成的代码

        /// <summary>
        /// Creates the tab control with its single first page, and adds KZJTips to panTop with
        /// Visible set to false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckBSResult));
            this.tabControl = new DSkin.Controls.DSkinTabControl();
            this.tabPageQD = new DSkin.Controls.DSkinTabPage();
            this.panQDResult = new DSkin.Controls.DSkinPanel();
            this.KZJTips = new DSkin.Controls.DSkinLabel();
            this.panTop.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageQD.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Controls.Add(this.KZJTips);
            this.panTop.Controls.SetChildIndex(this.KZJTips, 0);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tabControl);
            this.mainPanel.Size = new System.Drawing.Size(1366, 752);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // tabControl
            // 
            this.tabControl.BitmapCache = false;
            this.tabControl.Controls.Add(this.tabPageQD);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.tabControl.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))))};
            this.tabControl.ImgSize = new System.Drawing.Size(21, 21);
            this.tabControl.ImgTxtOffset = new System.Drawing.Point(-12, 0);
            this.tabControl.ImgTxtSpace = -10;
            this.tabControl.ItemBackgroundImage = null;
            this.tabControl.ItemBackgroundImageHover = null;
            this.tabControl.ItemBackgroundImageSelected = null;
            this.tabControl.ItemSize = new System.Drawing.Size(170, 32);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.WhiteSmoke};
            this.tabControl.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.tabControl.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tabControl.SelectedBottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.tabControl.SelectedBottomLineHeight = ((uint)(2u));
            this.tabControl.Size = new System.Drawing.Size(1366, 752);
            this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl.TabIndex = 2;
            this.tabControl.TextOffset = new System.Drawing.Point(-5, 0);
            this.tabControl.UpdownBtnArrowNormalColor = System.Drawing.Color.Empty;
            this.tabControl.UpdownBtnArrowPressColor = System.Drawing.Color.Empty;
            this.tabControl.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tabControl.UpdownBtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            // 
            // tabPageQD
            // 
            this.tabPageQD.BackColor = System.Drawing.Color.Transparent;
            this.tabPageQD.Controls.Add(this.panQDResult);
            this.tabPageQD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageQD.ImageIndex = 0;
            this.tabPageQD.Location = new System.Drawing.Point(0, 32);
            this.tabPageQD.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageQD.Name = "tabPageQD";
            this.tabPageQD.Size = new System.Drawing.Size(1366, 720);
            this.tabPageQD.TabIndex = 0;
            this.tabPageQD.TabItemImage = global::TorveRex.Pro.Properties.Resources.img_icon_bsxx;
            this.tabPageQD.Text = "标书信息";
            // 
            // panQDResult
            // 
            this.panQDResult.BackColor = System.Drawing.Color.Transparent;
            this.panQDResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panQDResult.Location = new System.Drawing.Point(0, 0);
            this.panQDResult.Margin = new System.Windows.Forms.Padding(0);
            this.panQDResult.Name = "panQDResult";
            this.panQDResult.RightBottom = ((System.Drawing.Image)(resources.GetObject("panQDResult.RightBottom")));
            this.panQDResult.Size = new System.Drawing.Size(1366, 720);
            this.panQDResult.TabIndex = 1;
            // 
            // KZJTips
            // 
            this.KZJTips.AutoSize = false;
            this.KZJTips.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.KZJTips.ForeColor = System.Drawing.Color.Red;
            this.KZJTips.Location = new System.Drawing.Point(187, 13);
            this.KZJTips.Margin = new System.Windows.Forms.Padding(0);
            this.KZJTips.Name = "KZJTips";
            this.KZJTips.Size = new System.Drawing.Size(413, 24);
            this.KZJTips.TabIndex = 114;
            this.KZJTips.Text = "该标书未启用智能评审，暂无控制价相关信息";
            this.KZJTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.KZJTips.Visible = false;
            // 
            // CheckBSResult
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1366, 800);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "CheckBSResult";
            this.ShowInTaskbar = true;
            this.Text = "查看结果";
            this.panTop.ResumeLayout(false);
            this.panTop.PerformLayout();
            this.mainPanel.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageQD.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

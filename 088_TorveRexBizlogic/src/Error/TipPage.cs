/*
 * Shows a white content area with a no-file picture and a bottom tip bar whose contents depend on
 * settings read when the control loads. The bar is hidden when editing is allowed or when a flag
 * in an INI file in the startup folder matches a set value. Otherwise its help link is pointed at
 * a configured URL or at a fallback from the message table, and InfoType decides whether the
 * export tip shows. Clicking the link opens whatever URL the load step stored in its Tag.
 */
#pragma warning disable IDE0017
namespace TorveRex.Bizlogic.Error
{
    using DSkin.Controls;
    using TalreNex.Controls;
    using TorveRex.Bizlogic.@global;
    using TorveRex.Bizlogic.Common;

    #pragma warning disable CS1591
    public class TipPage : DSkinUserControl
    {
        private string m_InfoType;
        private System.ComponentModel.IContainer components;
        private DSkinPanel panContent;
        private DSkinPanel pnlNoFile;
        private DSkinLabel lblNoFileTip;
        private DSkinPictureBox picBoxNoFile;
        private BlueLinkLabel linkDetail;
        private DSkinFlowLayoutPanel pnlOfficeInfo;
        private DSkinLabel lblTipInfoImport;
        private DSkinPictureBox picTip;
        private DSkinToolTip dSkinToolTip1;
        private DSkinLabel lblTipExport;
        #pragma warning restore CS1591

        public TipPage()
        {
            #pragma warning disable S1699
            InitializeComponent();
            #pragma warning restore S1699
        }

        /// <summary>
        /// 信息类型
        /// </summary>
        public string InfoType
        {
            // Read only in TipPage_Load, so it must be assigned before the control is first shown,
            // and later changes have no effect on the bar.
            get { return m_InfoType; }
            set { m_InfoType = value; }
        }

        private void TipPage_Load(object sender, System.EventArgs e)
        {
            // Returns before any file, profile or database lookup when the control is hosted in
            // the designer.
            if (DesignMode) return;
            bool isBJ = false;
            string path = TBContext.Instance.GetApplicationStartupPath() + l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58294);
            if (System.IO.File.Exists(path))
            {
                TorveRex.Bizlogic.Profile.Profile profile = new TorveRex.Bizlogic.Profile.Ini(path);
                var RecordValue = profile.GetValue(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58322), l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58348), "");
                // GetValue is given an empty default, and the flag is set only when the stored
                // text equals the compared value exactly, so a missing file, a missing key or a
                // different value leaves isBJ false.
                if (RecordValue != null)
                {
                    if (RecordValue.ToString() == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7756)) isBJ = true;
                }
            }

            if (SystemInfo.IsAllowEdit() || isBJ)
            {
                this.pnlOfficeInfo.Visible = false;
                return;
            }

            // An empty or null configured URL falls back to the message-table entry, and because
            // the click handler reads this Tag, Tag is set only on the path where the bar stays
            // visible.
            this.linkDetail.Tag = string.IsNullOrEmpty(BasicDB.Instance.WordToPdfUrl) ? TBContext.MsgCodeList[l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7744)].MsgUrl : BasicDB.Instance.WordToPdfUrl;

            // Only these three values and the empty string are handled, and any other value,
            // including null, leaves the export tip at its designer default of hidden.
            if (m_InfoType == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7330))
            {
                this.lblTipExport.Visible = false;
            }
            else if (m_InfoType == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58386))
            {
                this.lblTipExport.Visible = true;
            }
            else if (m_InfoType == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7352))
            {
                this.lblTipExport.Visible = false;
            }
            else if (m_InfoType == "")
            {
                // An empty InfoType hides the whole bar, while null does not match here and keeps
                // it shown.
                this.pnlOfficeInfo.Visible = false;
            }


            // Runs after the InfoType branch, so when this setting matches it replaces the import
            // tip text and hides the link even though Tag has already been set.
            if (BasicDB.Instance.T_SHOW_QUrl == l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7756))
            {
                this.lblTipInfoImport.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58424);
                this.linkDetail.Visible = false;
            }
        }

        private void linkDetail_Click(object sender, System.EventArgs e)
        {
            ComFunction.CallWebBrowserRun(this.linkDetail.Tag.ToString(), false);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so disposing it releases the tooltip, and the base
            // Dispose handles the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TipPage));
            this.panContent = new DSkin.Controls.DSkinPanel();
            this.pnlOfficeInfo = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.picTip = new DSkin.Controls.DSkinPictureBox();
            this.lblTipInfoImport = new DSkin.Controls.DSkinLabel();
            this.linkDetail = new TalreNex.Controls.BlueLinkLabel();
            this.pnlNoFile = new DSkin.Controls.DSkinPanel();
            this.lblNoFileTip = new DSkin.Controls.DSkinLabel();
            this.picBoxNoFile = new DSkin.Controls.DSkinPictureBox();
            this.dSkinToolTip1 = new DSkin.Controls.DSkinToolTip(this.components);
            this.lblTipExport = new DSkin.Controls.DSkinLabel();
            this.panContent.SuspendLayout();
            this.pnlOfficeInfo.SuspendLayout();
            this.pnlNoFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // panContent
            // 
            this.panContent.BackColor = System.Drawing.Color.White;
            this.panContent.Controls.Add(this.pnlOfficeInfo);
            this.panContent.Controls.Add(this.pnlNoFile);
            this.panContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panContent.Location = new System.Drawing.Point(0, 0);
            this.panContent.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7774);
            this.panContent.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58520))));
            this.panContent.Size = new System.Drawing.Size(920, 420);
            this.panContent.TabIndex = 0;
            // 
            // pnlOfficeInfo
            // 
            this.pnlOfficeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOfficeInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(251)))));
            this.pnlOfficeInfo.BitmapCache = false;
            this.pnlOfficeInfo.Controls.Add(this.picTip);
            this.pnlOfficeInfo.Controls.Add(this.lblTipInfoImport);
            this.pnlOfficeInfo.Controls.Add(this.linkDetail);
            this.pnlOfficeInfo.Controls.Add(this.lblTipExport);
            this.pnlOfficeInfo.DuiBackgroundRender.BorderColor = System.Drawing.Color.Transparent;
            this.pnlOfficeInfo.DuiBackgroundRender.Radius = 4;
            this.pnlOfficeInfo.DuiBackgroundRender.RenderBorders = true;
            this.pnlOfficeInfo.Location = new System.Drawing.Point(10, 377);
            this.pnlOfficeInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOfficeInfo.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58568);
            this.pnlOfficeInfo.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58598))));
            this.pnlOfficeInfo.Size = new System.Drawing.Size(900, 35);
            this.pnlOfficeInfo.TabIndex = 7;
            this.pnlOfficeInfo.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(8168);
            // 
            // picTip
            // 
            this.picTip.BackgroundImage = global::TorveRex.Bizlogic.Properties.Resources.blueTip;
            this.picTip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picTip.Image = null;
            this.picTip.Images = ((System.Drawing.Image[])(null));
            this.picTip.Location = new System.Drawing.Point(3, 8);
            this.picTip.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.picTip.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58652);
            this.picTip.Size = new System.Drawing.Size(23, 21);
            this.picTip.TabIndex = 39;
            // 
            // lblTipInfoImport
            // 
            this.lblTipInfoImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipInfoImport.AutoEllipsis = true;
            this.lblTipInfoImport.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7762), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTipInfoImport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTipInfoImport.Location = new System.Drawing.Point(32, 9);
            this.lblTipInfoImport.Margin = new System.Windows.Forms.Padding(3, 9, 0, 3);
            this.lblTipInfoImport.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58668);
            this.lblTipInfoImport.Size = new System.Drawing.Size(190, 21);
            this.lblTipInfoImport.TabIndex = 37;
            this.lblTipInfoImport.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58704);
            this.lblTipInfoImport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkDetail
            // 
            this.linkDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkDetail.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7762), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.linkDetail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.linkDetail.Location = new System.Drawing.Point(222, 9);
            this.linkDetail.Margin = new System.Windows.Forms.Padding(0, 9, 0, 3);
            this.linkDetail.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(27956);
            this.linkDetail.Size = new System.Drawing.Size(149, 21);
            this.linkDetail.TabIndex = 36;
            this.linkDetail.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58742);
            this.linkDetail.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkDetail.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.linkDetail.Click += new System.EventHandler(this.linkDetail_Click);
            // 
            // pnlNoFile
            // 
            this.pnlNoFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlNoFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlNoFile.Controls.Add(this.lblNoFileTip);
            this.pnlNoFile.Controls.Add(this.picBoxNoFile);
            this.pnlNoFile.Location = new System.Drawing.Point(342, 47);
            this.pnlNoFile.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58766);
            this.pnlNoFile.RightBottom = ((System.Drawing.Image)(resources.GetObject(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58788))));
            this.pnlNoFile.Size = new System.Drawing.Size(253, 220);
            this.pnlNoFile.TabIndex = 4;
            // 
            // lblNoFileTip
            // 
            this.lblNoFileTip.AutoSize = false;
            this.lblNoFileTip.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7762), 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblNoFileTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(133)))), ((int)(((byte)(133)))));
            this.lblNoFileTip.Location = new System.Drawing.Point(52, 191);
            this.lblNoFileTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblNoFileTip.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58834);
            this.lblNoFileTip.Size = new System.Drawing.Size(190, 23);
            this.lblNoFileTip.TabIndex = 1;
            this.lblNoFileTip.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58862);
            this.lblNoFileTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picBoxNoFile
            // 
            this.picBoxNoFile.Image = global::TorveRex.Bizlogic.Properties.Resources.noImportFile;
            this.picBoxNoFile.Images = new System.Drawing.Image[] {
        global::TorveRex.Bizlogic.Properties.Resources.noImportFile};
            this.picBoxNoFile.Location = new System.Drawing.Point(0, 0);
            this.picBoxNoFile.Margin = new System.Windows.Forms.Padding(0);
            this.picBoxNoFile.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58878);
            this.picBoxNoFile.Size = new System.Drawing.Size(253, 185);
            this.picBoxNoFile.TabIndex = 0;
            // 
            // dSkinToolTip1
            // 
            this.dSkinToolTip1.AutoPopDelay = 5000;
            this.dSkinToolTip1.InitialDelay = 500;
            this.dSkinToolTip1.OwnerDraw = true;
            this.dSkinToolTip1.ReshowDelay = 800;
            this.dSkinToolTip1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblTipExport
            // 
            this.lblTipExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTipExport.AutoEllipsis = true;
            this.lblTipExport.Font = new System.Drawing.Font(l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(7762), 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTipExport.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblTipExport.Location = new System.Drawing.Point(374, 9);
            this.lblTipExport.Margin = new System.Windows.Forms.Padding(3, 9, 0, 3);
            this.lblTipExport.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58906);
            this.lblTipExport.Size = new System.Drawing.Size(423, 21);
            this.lblTipExport.TabIndex = 40;
            this.lblTipExport.Text = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(58934);
            this.lblTipExport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTipExport.Visible = false;
            // 
            // TipPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panContent);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = l2vD8Fitdl8qSVEp19.mEqmoE9UxRmX9ogcto.qZdWvqGMnV(59000);
            this.Size = new System.Drawing.Size(920, 420);
            this.Load += new System.EventHandler(this.TipPage_Load);
            this.panContent.ResumeLayout(false);
            this.pnlOfficeInfo.ResumeLayout(false);
            this.pnlOfficeInfo.PerformLayout();
            this.pnlNoFile.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
#pragma warning restore IDE0017

/*
 * Lets the user pick one file through a dialog and open it in an external viewer program. ShowLoad
 * loads the allowed-type text and disables the view button. Picking a file stores its path and
 * switches the panel to its "selected" look through ChangeControlState(1). The delete icon
 * switches the panel back with ChangeControlState(0), and the view button launches the viewer with
 * the stored path.
 */
using DSkin;
using DSkin.Controls;
using DSkin.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Pro.Properties;
using AlvorioWinLib.Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    /// <summary>
    /// 文件查看
    /// </summary>
    public class ViewToolForm : BaseForm
    {
        /// <summary>
        /// Full path of the chosen file; the view button reads it.
        /// </summary>
        private string selFilePath;
        /// <summary>
        /// Allowed-type text filled by ShowLoad; it is shown in the label and also decides the
        /// dialog filter.
        /// </summary>
        private string selFileFileter;

        private DSkinPanel pnlMid;
        private IContainer components;
        private GridTitle lblSelFileFilter;
        private DSkinPictureBox picSelFile;
        private GridTitle lblSelFileTip;
        private DSkinPanel pnlTop;
        private GridTitle pnlTitle;
        private BlueButton btnView;
        private DSkinPanel pnlSelFile;
        private OpenFileDialogEx openFileDialogBox;
        private DSkinPictureBox btnDelFile;
        private DSkinPictureBox picDelFile;

        public ViewToolForm()
        {
            selFilePath = "";
            selFileFileter = "";
            InitializeComponent();
        }

        public override void ShowLoad()
        {
            btnView.EnableClick = false;
            // The type list comes from the basic database for the given category names.
            selFileFileter = TBContext.BasicDB.GetAllFileFilter(new string[] { "Zip WinRAR ZipX高压缩格式文件压缩包", "Zip 压缩包", "压缩包", "rar winrar rar格式文件压缩包", "Rar 压缩包", "rar", "pdf", "Pdf" }, true, "");
            lblSelFileFilter.Text = "（" + selFileFileter + "）";
            dSkinToolTip.SetToolTip(lblSelFileFilter, lblSelFileFilter.Text);
        }

        private void picSelFile_Click(object sender, EventArgs e)
        {
            openFileDialogBox.Title = "加载文件";
            // If the type text names archives, the dialog offers only .zip and .rar. Otherwise the
            // whole type text is used as one extension pattern.
            openFileDialogBox.Filter = selFileFileter.Contains("压缩包") ? "Zip和Rar|*.zip;*.rar" : "文件|*." + selFileFileter;
            openFileDialogBox.FileName = "";
            // On cancel, the previous path and panel state stay as they were.
            if (openFileDialogBox.ShowDialog() == DialogResult.Cancel) return;
            selFilePath = openFileDialogBox.FileName;
            ChangeControlState(1);
        }

        /// <summary>
        /// State 1 shows the chosen file's name and enables viewing; any other value restores the
        /// empty "pick a file" look.
        /// </summary>
        private void ChangeControlState(int state)
        {
            if (state == 1)
            {
                btnView.EnableClick = true;
                picDelFile.Visible = true;
                btnDelFile.Visible = true;
                // The small delete icon overlaps the larger file picture, so it is raised to stay
                // clickable.
                btnDelFile.BringToFront();
                picSelFile.Visible = false;
                lblSelFileFilter.Visible = false;
                lblSelFileTip.Text = Path.GetFileName(selFilePath);
                dSkinToolTip.SetToolTip(lblSelFileTip, lblSelFileTip.Text);
            }
            else
            {
                btnView.EnableClick = false;
                picDelFile.Visible = false;
                btnDelFile.Visible = false;
                picSelFile.Visible = true;
                lblSelFileFilter.Visible = true;
                lblSelFileTip.Text = "";
            }
        }

        private void btnDelFile_Click(object sender, EventArgs e)
        {
            ChangeControlState(0);
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // The path is checked at click time, since the file may have been moved or deleted
            // after it was picked.
            if (!File.Exists(selFilePath))
            {
                MsgBox.ShowInformation("文件无效，请给出有效的输入文件！");
                return;
            }

            // The chosen path is passed as the argument to the viewer executable in the configured
            // viewer folder.
            ComFunction.CallAppExRun(TBContext.ZTBFileViewPath + "\\ZTBFileView.exe", selFilePath, true);
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewToolForm));
            this.pnlMid = new DSkin.Controls.DSkinPanel();
            this.pnlSelFile = new DSkin.Controls.DSkinPanel();
            this.btnDelFile = new DSkin.Controls.DSkinPictureBox();
            this.picDelFile = new DSkin.Controls.DSkinPictureBox();
            this.lblSelFileFilter = new TalreNex.Controls.GridTitle();
            this.lblSelFileTip = new TalreNex.Controls.GridTitle();
            this.picSelFile = new DSkin.Controls.DSkinPictureBox();
            this.pnlTop = new DSkin.Controls.DSkinPanel();
            this.pnlTitle = new TalreNex.Controls.GridTitle();
            this.btnView = new TalreNex.Controls.BlueButton();
            this.openFileDialogBox = new TalreNex.Controls.OpenFileDialogEx();
            this.mainPanel.SuspendLayout();
            this.pnlMid.SuspendLayout();
            this.pnlSelFile.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(1051, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.btnView);
            this.mainPanel.Controls.Add(this.pnlMid);
            this.mainPanel.Size = new System.Drawing.Size(1051, 553);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // pnlMid
            // 
            this.pnlMid.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlMid.BackColor = System.Drawing.Color.White;
            this.pnlMid.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlMid.Controls.Add(this.pnlSelFile);
            this.pnlMid.Controls.Add(this.pnlTop);
            this.pnlMid.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlMid.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(114)))), ((int)(((byte)(161)))), ((int)(((byte)(251)))));
            this.pnlMid.DuiBackgroundRender.Radius = 10;
            this.pnlMid.DuiBackgroundRender.RenderBorders = true;
            this.pnlMid.Location = new System.Drawing.Point(200, 100);
            this.pnlMid.Margin = new System.Windows.Forms.Padding(0);
            this.pnlMid.MinimumSize = new System.Drawing.Size(0, 200);
            this.pnlMid.Name = "pnlMid";
            this.pnlMid.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlMid.RightBottom")));
            this.pnlMid.Size = new System.Drawing.Size(651, 328);
            this.pnlMid.TabIndex = 8;
            // 
            // pnlSelFile
            // 
            this.pnlSelFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlSelFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSelFile.Controls.Add(this.btnDelFile);
            this.pnlSelFile.Controls.Add(this.picDelFile);
            this.pnlSelFile.Controls.Add(this.lblSelFileFilter);
            this.pnlSelFile.Controls.Add(this.lblSelFileTip);
            this.pnlSelFile.Controls.Add(this.picSelFile);
            this.pnlSelFile.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlSelFile.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.pnlSelFile.Location = new System.Drawing.Point(50, 77);
            this.pnlSelFile.Margin = new System.Windows.Forms.Padding(0);
            this.pnlSelFile.Name = "pnlSelFile";
            this.pnlSelFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlSelFile.RightBottom")));
            this.pnlSelFile.Size = new System.Drawing.Size(551, 210);
            this.pnlSelFile.TabIndex = 12;
            // 
            // btnDelFile
            // 
            this.btnDelFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnDelFile.BackColor = System.Drawing.Color.White;
            this.btnDelFile.BackgroundImage = global::TorveRex.Pro.Properties.Resources.delFileIcon;
            this.btnDelFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDelFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelFile.Image = null;
            this.btnDelFile.Images = null;
            this.btnDelFile.Location = new System.Drawing.Point(323, 46);
            this.btnDelFile.Name = "btnDelFile";
            this.btnDelFile.Size = new System.Drawing.Size(17, 17);
            this.btnDelFile.TabIndex = 12;
            this.btnDelFile.Visible = false;
            this.btnDelFile.Click += new System.EventHandler(this.btnDelFile_Click);
            // 
            // picDelFile
            // 
            this.picDelFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picDelFile.BackgroundImage = global::TorveRex.Pro.Properties.Resources.delFile;
            this.picDelFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picDelFile.Cursor = System.Windows.Forms.Cursors.Default;
            this.picDelFile.Image = null;
            this.picDelFile.Images = null;
            this.picDelFile.Location = new System.Drawing.Point(215, 50);
            this.picDelFile.Name = "picDelFile";
            this.picDelFile.Size = new System.Drawing.Size(122, 84);
            this.picDelFile.TabIndex = 11;
            this.picDelFile.Visible = false;
            // 
            // lblSelFileFilter
            // 
            this.lblSelFileFilter.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSelFileFilter.AutoEllipsis = true;
            this.lblSelFileFilter.AutoSize = false;
            this.lblSelFileFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSelFileFilter.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelFileFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(115)))), ((int)(((byte)(133)))));
            this.lblSelFileFilter.Location = new System.Drawing.Point(30, 187);
            this.lblSelFileFilter.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelFileFilter.Name = "lblSelFileFilter";
            this.lblSelFileFilter.Size = new System.Drawing.Size(491, 20);
            this.lblSelFileFilter.TabIndex = 10;
            this.lblSelFileFilter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSelFileFilter.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // lblSelFileTip
            // 
            this.lblSelFileTip.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblSelFileTip.AutoSize = false;
            this.lblSelFileTip.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSelFileTip.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblSelFileTip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(31)))), ((int)(((byte)(36)))));
            this.lblSelFileTip.Location = new System.Drawing.Point(30, 155);
            this.lblSelFileTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblSelFileTip.Name = "lblSelFileTip";
            this.lblSelFileTip.Size = new System.Drawing.Size(491, 21);
            this.lblSelFileTip.TabIndex = 8;
            this.lblSelFileTip.Text = "";
            this.lblSelFileTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSelFileTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // picSelFile
            // 
            this.picSelFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picSelFile.BackgroundImage = global::TorveRex.Pro.Properties.Resources.selFile;
            this.picSelFile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picSelFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picSelFile.Image = null;
            this.picSelFile.Images = null;
            this.picSelFile.Location = new System.Drawing.Point(150, 20);
            this.picSelFile.Name = "picSelFile";
            this.picSelFile.Size = new System.Drawing.Size(245, 132);
            this.picSelFile.TabIndex = 9;
            this.picSelFile.Click += new System.EventHandler(this.picSelFile_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlTop.BackgroundImage = global::TorveRex.Pro.Properties.Resources.pnlTopBanner;
            this.pnlTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTop.Controls.Add(this.pnlTitle);
            this.pnlTop.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.DuiBackgroundRender.BorderColor = System.Drawing.Color.Empty;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlTop.RightBottom")));
            this.pnlTop.Size = new System.Drawing.Size(651, 37);
            this.pnlTop.TabIndex = 11;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlTitle.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.pnlTitle.ForeColor = System.Drawing.Color.White;
            this.pnlTitle.Location = new System.Drawing.Point(15, 8);
            this.pnlTitle.Margin = new System.Windows.Forms.Padding(0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(138, 24);
            this.pnlTitle.TabIndex = 9;
            this.pnlTitle.Text = "文件查看";
            this.pnlTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.pnlTitle.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnView
            // 
            this.btnView.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnView.AutoSize = false;
            this.btnView.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnView.ButtonBorderWidth = 1;
            this.btnView.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnView.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnView.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnView.DuiBackgroundRender.Radius = 4;
            this.btnView.DuiBackgroundRender.RenderBorders = true;
            this.btnView.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnView.ForeColor = System.Drawing.Color.White;
            this.btnView.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnView.HoverImage = null;
            this.btnView.Location = new System.Drawing.Point(483, 450);
            this.btnView.Margin = new System.Windows.Forms.Padding(0);
            this.btnView.Name = "btnView";
            this.btnView.NormalImage = null;
            this.btnView.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnView.PressedImage = null;
            this.btnView.Radius = 4;
            this.btnView.ShowButtonBorder = true;
            this.btnView.Size = new System.Drawing.Size(85, 32);
            this.btnView.TabIndex = 0;
            this.btnView.Text = "查 看";
            this.btnView.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnView.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnView.TextPadding = 0;
            this.btnView.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // openFileDialogBox
            // 
            this.openFileDialogBox.FileName = "openFileDialogEx1";
            // 
            // ViewToolForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1051, 601);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "ViewToolForm";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "文件查看";
            this.mainPanel.ResumeLayout(false);
            this.pnlMid.ResumeLayout(false);
            this.pnlSelFile.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}

namespace TorveRex.UI.IxriRen
{
    partial class ScanFileUpload
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScanFileUpload));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog1 = new TalreNex.Controls.OpenFileDialogEx();
            this.flowPanelTop = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.btnImport = new TalreNex.Controls.BlueButton();
            this.btnOCR = new TalreNex.Controls.WhiteBlueButton();
            this.panelMid = new DSkin.Controls.DSkinPanel();
            this.panelMidright = new DSkin.Controls.DSkinPanel();
            this.dgvOcrInfo = new TalreNex.Controls.NormalDataGridView();
            this.lblTip1 = new TalreNex.Controls.OrangeLabel();
            this.panelMidrightBtn = new DSkin.Controls.DSkinPanel();
            this.lblTip = new TalreNex.Controls.OrangeLabel();
            this.btnOK = new TalreNex.Controls.BlueButton();
            this.panelMidleft = new DSkin.Controls.DSkinPanel();
            this.pnlNoFile = new DSkin.Controls.DSkinPanel();
            this.picBox = new DSkin.Controls.DSkinPictureBox();
            this.picInfo = new DSkin.Controls.DSkinLabel();
            this.fileShowCtlPdf = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mainPanel.SuspendLayout();
            this.flowPanelTop.SuspendLayout();
            this.panelMid.SuspendLayout();
            this.panelMidright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOcrInfo)).BeginInit();
            this.panelMidrightBtn.SuspendLayout();
            this.panelMidleft.SuspendLayout();
            this.pnlNoFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(1021, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.Color.White;
            this.mainPanel.Controls.Add(this.panelMid);
            this.mainPanel.Controls.Add(this.flowPanelTop);
            this.mainPanel.Size = new System.Drawing.Size(1021, 566);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "图片文件(*.jpg,*.png)|*.jpg;*.png";
            this.openFileDialog1.Multiselect = true;
            // 
            // flowPanelTop
            // 
            this.flowPanelTop.BackColor = System.Drawing.Color.Transparent;
            this.flowPanelTop.BitmapCache = false;
            this.flowPanelTop.Borders.BottomColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.flowPanelTop.Controls.Add(this.btnImport);
            this.flowPanelTop.Controls.Add(this.btnOCR);
            this.flowPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowPanelTop.Location = new System.Drawing.Point(0, 0);
            this.flowPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.flowPanelTop.Name = "flowPanelTop";
            this.flowPanelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("flowPanelTop.RightBottom")));
            this.flowPanelTop.Size = new System.Drawing.Size(1021, 50);
            this.flowPanelTop.TabIndex = 13;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnImport.AutoSize = false;
            this.btnImport.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnImport.ButtonBorderWidth = 1;
            this.btnImport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnImport.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnImport.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnImport.DuiBackgroundRender.Radius = 4;
            this.btnImport.DuiBackgroundRender.RenderBorders = true;
            this.btnImport.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnImport.ForeColor = System.Drawing.Color.White;
            this.btnImport.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnImport.HoverImage = null;
            this.btnImport.Location = new System.Drawing.Point(10, 9);
            this.btnImport.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.NormalImage = null;
            this.btnImport.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnImport.PressedImage = null;
            this.btnImport.Radius = 4;
            this.btnImport.ShowButtonBorder = true;
            this.btnImport.Size = new System.Drawing.Size(90, 32);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "导入";
            this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImport.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnImport.TextPadding = 0;
            this.btnImport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnOCR
            // 
            this.btnOCR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOCR.AutoSize = false;
            this.btnOCR.ButtonBorderWidth = 1;
            this.btnOCR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOCR.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOCR.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOCR.DuiBackgroundRender.Radius = 4;
            this.btnOCR.DuiBackgroundRender.RenderBorders = true;
            this.btnOCR.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOCR.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOCR.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOCR.HoverImage = null;
            this.btnOCR.Location = new System.Drawing.Point(110, 9);
            this.btnOCR.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
            this.btnOCR.Name = "btnOCR";
            this.btnOCR.NormalImage = null;
            this.btnOCR.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnOCR.PressedImage = null;
            this.btnOCR.Radius = 4;
            this.btnOCR.ShowButtonBorder = true;
            this.btnOCR.Size = new System.Drawing.Size(90, 32);
            this.btnOCR.TabIndex = 0;
            this.btnOCR.Text = "识别";
            this.btnOCR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOCR.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnOCR.TextPadding = 0;
            this.btnOCR.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOCR.Click += new System.EventHandler(this.btnOCR_Click);
            // 
            // panelMid
            // 
            this.panelMid.AutoScroll = true;
            this.panelMid.BackColor = System.Drawing.Color.White;
            this.panelMid.Controls.Add(this.panelMidright);
            this.panelMid.Controls.Add(this.panelMidleft);
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMid.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelMid.DuiBackgroundRender.BorderType = DSkin.DirectUI.BorderTypes.Solid;
            this.panelMid.Location = new System.Drawing.Point(0, 50);
            this.panelMid.Margin = new System.Windows.Forms.Padding(0);
            this.panelMid.Name = "panelMid";
            this.panelMid.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMid.RightBottom")));
            this.panelMid.Size = new System.Drawing.Size(1021, 516);
            this.panelMid.TabIndex = 14;
            this.panelMid.SizeChanged += new System.EventHandler(this.panelMid_SizeChanged);
            // 
            // panelMidright
            // 
            this.panelMidright.BackColor = System.Drawing.Color.Transparent;
            this.panelMidright.Controls.Add(this.dgvOcrInfo);
            this.panelMidright.Controls.Add(this.lblTip1);
            this.panelMidright.Controls.Add(this.panelMidrightBtn);
            this.panelMidright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMidright.Location = new System.Drawing.Point(430, 0);
            this.panelMidright.Margin = new System.Windows.Forms.Padding(0);
            this.panelMidright.Name = "panelMidright";
            this.panelMidright.Padding = new System.Windows.Forms.Padding(15, 30, 15, 15);
            this.panelMidright.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidright.RightBottom")));
            this.panelMidright.Size = new System.Drawing.Size(591, 516);
            this.panelMidright.TabIndex = 1;
            // 
            // dgvOcrInfo
            // 
            this.dgvOcrInfo.AllowUserToAddRows = false;
            this.dgvOcrInfo.AlternatingCellBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgvOcrInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvOcrInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvOcrInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvOcrInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvOcrInfo.ColumnFont = null;
            this.dgvOcrInfo.ColumnForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvOcrInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOcrInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvOcrInfo.ColumnHeadersVisible = false;
            this.dgvOcrInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvOcrInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.key,
            this.value});
            this.dgvOcrInfo.ColumnSelectBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.dgvOcrInfo.ColumnSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvOcrInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvOcrInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvOcrInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvOcrInfo.EnableHeadersVisualStyles = false;
            this.dgvOcrInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvOcrInfo.GridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.dgvOcrInfo.HeadFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvOcrInfo.HeadForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvOcrInfo.HeadSelectBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvOcrInfo.HeadSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvOcrInfo.LineNumber = false;
            this.dgvOcrInfo.LineNumberForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvOcrInfo.Location = new System.Drawing.Point(15, 30);
            this.dgvOcrInfo.MouseCellBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvOcrInfo.Name = "dgvOcrInfo";
            this.dgvOcrInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvOcrInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvOcrInfo.RowHeadersVisible = false;
            this.dgvOcrInfo.RowHeadersWidth = 50;
            this.dgvOcrInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvOcrInfo.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvOcrInfo.RowTemplate.Height = 50;
            this.dgvOcrInfo.Size = new System.Drawing.Size(561, 401);
            this.dgvOcrInfo.SkinGridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.dgvOcrInfo.TabIndex = 5;
            this.dgvOcrInfo.TitleBack = null;
            this.dgvOcrInfo.TitleBackColorBegin = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvOcrInfo.TitleBackColorEnd = System.Drawing.Color.FromArgb(250, 250, 250);
            // 
            // lblTip1
            // 
            this.lblTip1.AutoEllipsis = true;
            this.lblTip1.AutoSize = false;
            this.lblTip1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTip1.ForeColor = System.Drawing.Color.Red;
            this.lblTip1.Location = new System.Drawing.Point(16, 8);
            this.lblTip1.Margin = new System.Windows.Forms.Padding(0);
            this.lblTip1.Name = "lblTip1";
            this.lblTip1.Size = new System.Drawing.Size(437, 18);
            this.lblTip1.TabIndex = 4;
            this.lblTip1.Text = "以下各项均为必填项，请确保全部填写无误后再点击确定修改！";
            this.lblTip1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTip1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // panelMidrightBtn
            // 
            this.panelMidrightBtn.BackColor = System.Drawing.Color.Transparent;
            this.panelMidrightBtn.Controls.Add(this.lblTip);
            this.panelMidrightBtn.Controls.Add(this.btnOK);
            this.panelMidrightBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMidrightBtn.Location = new System.Drawing.Point(15, 431);
            this.panelMidrightBtn.Margin = new System.Windows.Forms.Padding(0);
            this.panelMidrightBtn.Name = "panelMidrightBtn";
            this.panelMidrightBtn.Padding = new System.Windows.Forms.Padding(10);
            this.panelMidrightBtn.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidrightBtn.RightBottom")));
            this.panelMidrightBtn.Size = new System.Drawing.Size(561, 70);
            this.panelMidrightBtn.TabIndex = 3;
            // 
            // lblTip
            // 
            this.lblTip.AutoEllipsis = true;
            this.lblTip.AutoSize = false;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTip.ForeColor = System.Drawing.Color.FromArgb(252, 175, 49);
            this.lblTip.Location = new System.Drawing.Point(1, 10);
            this.lblTip.Margin = new System.Windows.Forms.Padding(0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(437, 18);
            this.lblTip.TabIndex = 3;
            this.lblTip.Text = "请您仔细核对文件识别信息，如有问题请修改补充，修改完成后点击确定修改！";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTip.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOK.AutoSize = false;
            this.btnOK.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOK.ButtonBorderWidth = 1;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnOK.DuiBackgroundRender.Radius = 4;
            this.btnOK.DuiBackgroundRender.RenderBorders = true;
            this.btnOK.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnOK.HoverImage = null;
            this.btnOK.Location = new System.Drawing.Point(225, 35);
            this.btnOK.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = null;
            this.btnOK.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnOK.PressedImage = null;
            this.btnOK.Radius = 4;
            this.btnOK.ShowButtonBorder = true;
            this.btnOK.Size = new System.Drawing.Size(111, 32);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定修改";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnOK.TextPadding = 0;
            this.btnOK.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelMidleft
            // 
            this.panelMidleft.BackColor = System.Drawing.Color.Transparent;
            this.panelMidleft.Borders.RightColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelMidleft.Controls.Add(this.pnlNoFile);
            this.panelMidleft.Controls.Add(this.fileShowCtlPdf);
            this.panelMidleft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMidleft.Location = new System.Drawing.Point(0, 0);
            this.panelMidleft.Margin = new System.Windows.Forms.Padding(0);
            this.panelMidleft.Name = "panelMidleft";
            this.panelMidleft.Padding = new System.Windows.Forms.Padding(15);
            this.panelMidleft.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidleft.RightBottom")));
            this.panelMidleft.Size = new System.Drawing.Size(430, 516);
            this.panelMidleft.TabIndex = 0;
            // 
            // pnlNoFile
            // 
            this.pnlNoFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlNoFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlNoFile.Controls.Add(this.picBox);
            this.pnlNoFile.Controls.Add(this.picInfo);
            this.pnlNoFile.Location = new System.Drawing.Point(89, 143);
            this.pnlNoFile.Name = "pnlNoFile";
            this.pnlNoFile.RightBottom = ((System.Drawing.Image)(resources.GetObject("pnlNoFile.RightBottom")));
            this.pnlNoFile.Size = new System.Drawing.Size(253, 230);
            this.pnlNoFile.TabIndex = 4;
            // 
            // picBox
            // 
            this.picBox.BackgroundImage = global::TorveRex.UI.IxriRen.Properties.Resources.noImportFile;
            this.picBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBox.Image = null;
            this.picBox.Images = new System.Drawing.Image[1];
            this.picBox.Location = new System.Drawing.Point(0, 0);
            this.picBox.Margin = new System.Windows.Forms.Padding(0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new System.Drawing.Size(253, 200);
            this.picBox.TabIndex = 0;
            // 
            // picInfo
            // 
            this.picInfo.AutoSize = false;
            this.picInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.picInfo.ForeColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.picInfo.Location = new System.Drawing.Point(49, 203);
            this.picInfo.Margin = new System.Windows.Forms.Padding(0);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(202, 23);
            this.picInfo.TabIndex = 1;
            this.picInfo.Text = "暂未导入扫描件";
            this.picInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fileShowCtlPdf
            // 
            this.fileShowCtlPdf.BZTCode = null;
            this.fileShowCtlPdf.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileShowCtlPdf.Location = new System.Drawing.Point(15, 15);
            this.fileShowCtlPdf.Margin = new System.Windows.Forms.Padding(0);
            this.fileShowCtlPdf.Name = "fileShowCtlPdf";
            this.fileShowCtlPdf.PDFViewMode = 6;
            this.fileShowCtlPdf.Size = new System.Drawing.Size(400, 486);
            this.fileShowCtlPdf.TabIndex = 5;
            this.fileShowCtlPdf.Visible = false;
            // 
            // key
            // 
            this.key.DataPropertyName = "key";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.key.DefaultCellStyle = dataGridViewCellStyle6;
            this.key.HeaderText = "名称";
            this.key.Name = "key";
            this.key.ReadOnly = true;
            this.key.Width = 200;
            // 
            // value
            // 
            this.value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.value.DataPropertyName = "value";
            this.value.HeaderText = "值";
            this.value.Name = "value";
            // 
            // ScanFileUpload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1021, 614);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.IsLayeredWindowForm = true;
            this.Name = "ScanFileUpload";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "上传扫描件";
            this.mainPanel.ResumeLayout(false);
            this.flowPanelTop.ResumeLayout(false);
            this.panelMid.ResumeLayout(false);
            this.panelMidright.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvOcrInfo)).EndInit();
            this.panelMidrightBtn.ResumeLayout(false);
            this.panelMidleft.ResumeLayout(false);
            this.pnlNoFile.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DSkin.Controls.DSkinFlowLayoutPanel flowPanelTop;
        private DSkin.Controls.DSkinPanel panelMid;
        private DSkin.Controls.DSkinPanel pnlNoFile;
        private DSkin.Controls.DSkinLabel picInfo;
        private DSkin.Controls.DSkinPictureBox picBox;
        private DSkin.Controls.DSkinPanel panelMidright;
        private DSkin.Controls.DSkinPanel panelMidleft;
        private TalreNex.Controls.BlueButton btnImport;
        private TalreNex.Controls.WhiteBlueButton btnOCR;
        protected TorveRex.Bizlogic.Component.FileShowCtl fileShowCtlPdf;
        private TalreNex.Controls.BlueButton btnOK;
        private DSkin.Controls.DSkinPanel panelMidrightBtn;
        private TalreNex.Controls.OrangeLabel lblTip;
        private TalreNex.Controls.OrangeLabel lblTip1;
        protected TalreNex.Controls.NormalDataGridView dgvOcrInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn key;
        private System.Windows.Forms.DataGridViewTextBoxColumn value;
    }
}

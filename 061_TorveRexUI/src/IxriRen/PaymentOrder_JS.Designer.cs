namespace TorveRex.UI.IxriRen
{
    partial class PaymentOrder_JS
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentOrder_JS));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog = new TalreNex.Controls.OpenFileDialogEx();
            this.flowPanelTop = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.btnImport = new TalreNex.Controls.BlueButton();
            this.btnGetBaoHan = new TalreNex.Controls.BlueButton();
            this.btnDelete = new TalreNex.Controls.WhiteBlueButton();
            this.panelTop = new DSkin.Controls.DSkinPanel();
            this.RadioPanel = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.lblTotal = new DSkin.Controls.DSkinLabel();
            this.panelMid = new DSkin.Controls.DSkinPanel();
            this.panelMidright = new DSkin.Controls.DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.dgvInfo = new TalreNex.Controls.NormalDataGridView();
            this.key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelMidleft = new DSkin.Controls.DSkinPanel();
            this.pnlNoFile = new DSkin.Controls.DSkinPanel();
            this.picBox = new DSkin.Controls.DSkinPictureBox();
            this.picInfo = new DSkin.Controls.DSkinLabel();
            this.fileShowCtl = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.panelTop2 = new DSkin.Controls.DSkinPanel();
            this.panelTop2Right = new DSkin.Controls.DSkinPanel();
            this.RadioPanel2 = new DSkin.Controls.DSkinFlowLayoutPanel();
            this.panTip = new DSkin.Controls.DSkinPanel();
            this.lblhelp = new DSkin.Controls.DSkinLabel();
            this.lblInfo1 = new DSkin.Controls.DSkinLabel();
            this.lblSource = new DSkin.Controls.DSkinLabel();
            this.mainPanel.SuspendLayout();
            this.flowPanelTop.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelMid.SuspendLayout();
            this.panelMidright.SuspendLayout();
            this.controlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).BeginInit();
            this.panelMidleft.SuspendLayout();
            this.pnlNoFile.SuspendLayout();
            this.panelTop2.SuspendLayout();
            this.panelTop2Right.SuspendLayout();
            this.panTip.SuspendLayout();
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
            this.mainPanel.Controls.Add(this.panelTop2);
            this.mainPanel.Controls.Add(this.panelTop);
            this.mainPanel.Size = new System.Drawing.Size(1021, 566);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            this.openFileDialog.Filter = "图片文件(*.jpg,*.png)|*.jpg;*.png";
            this.openFileDialog.Multiselect = true;
            // 
            // flowPanelTop
            // 
            this.flowPanelTop.BackColor = System.Drawing.Color.Transparent;
            this.flowPanelTop.BitmapCache = false;
            this.flowPanelTop.Borders.BottomColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.flowPanelTop.Controls.Add(this.btnImport);
            this.flowPanelTop.Controls.Add(this.btnGetBaoHan);
            this.flowPanelTop.Controls.Add(this.btnDelete);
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
            this.btnImport.Location = new System.Drawing.Point(20, 9);
            this.btnImport.Margin = new System.Windows.Forms.Padding(20, 9, 0, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.NormalImage = null;
            this.btnImport.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnImport.PressedImage = null;
            this.btnImport.Radius = 4;
            this.btnImport.ShowButtonBorder = true;
            this.btnImport.Size = new System.Drawing.Size(118, 32);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "导入支付凭证";
            this.btnImport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnImport.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnImport.TextPadding = 0;
            this.btnImport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnGetBaoHan
            // 
            this.btnGetBaoHan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGetBaoHan.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnGetBaoHan.ButtonBorderWidth = 1;
            this.btnGetBaoHan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnGetBaoHan.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnGetBaoHan.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnGetBaoHan.DuiBackgroundRender.Radius = 4;
            this.btnGetBaoHan.DuiBackgroundRender.RenderBorders = true;
            this.btnGetBaoHan.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnGetBaoHan.ForeColor = System.Drawing.Color.White;
            this.btnGetBaoHan.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnGetBaoHan.HoverImage = null;
            this.btnGetBaoHan.Location = new System.Drawing.Point(148, 9);
            this.btnGetBaoHan.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
            this.btnGetBaoHan.Name = "btnGetBaoHan";
            this.btnGetBaoHan.NormalImage = null;
            this.btnGetBaoHan.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnGetBaoHan.PressedImage = null;
            this.btnGetBaoHan.Radius = 4;
            this.btnGetBaoHan.ShowButtonBorder = true;
            this.btnGetBaoHan.Size = new System.Drawing.Size(118, 32);
            this.btnGetBaoHan.TabIndex = 3;
            this.btnGetBaoHan.Text = "获取保函数据";
            this.btnGetBaoHan.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetBaoHan.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnGetBaoHan.TextPadding = 0;
            this.btnGetBaoHan.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnGetBaoHan.Click += new System.EventHandler(this.BtnGetBaoHan_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = false;
            this.btnDelete.ButtonBorderWidth = 1;
            this.btnDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelete.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDelete.DuiBackgroundRender.Radius = 4;
            this.btnDelete.DuiBackgroundRender.RenderBorders = true;
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnDelete.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnDelete.HoverColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnDelete.HoverImage = null;
            this.btnDelete.Location = new System.Drawing.Point(276, 9);
            this.btnDelete.Margin = new System.Windows.Forms.Padding(10, 9, 0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.NormalImage = null;
            this.btnDelete.PressColor = System.Drawing.Color.FromArgb(245, 248, 255);
            this.btnDelete.PressedImage = null;
            this.btnDelete.Radius = 4;
            this.btnDelete.ShowButtonBorder = true;
            this.btnDelete.Size = new System.Drawing.Size(73, 32);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnDelete.TextPadding = 0;
            this.btnDelete.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.FromArgb(237, 242, 246);
            this.panelTop.Borders.BottomColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelTop.Controls.Add(this.RadioPanel);
            this.panelTop.Controls.Add(this.lblTotal);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelTop.RightBottom")));
            this.panelTop.Size = new System.Drawing.Size(1021, 42);
            this.panelTop.TabIndex = 13;
            // 
            // RadioPanel
            // 
            this.RadioPanel.BackColor = System.Drawing.Color.Transparent;
            this.RadioPanel.BitmapCache = false;
            this.RadioPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioPanel.Location = new System.Drawing.Point(142, 0);
            this.RadioPanel.Name = "RadioPanel";
            this.RadioPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.RadioPanel.RightBottom = ((System.Drawing.Image)(resources.GetObject("RadioPanel.RightBottom")));
            this.RadioPanel.Size = new System.Drawing.Size(879, 42);
            this.RadioPanel.TabIndex = 30;
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = false;
            this.lblTotal.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTotal.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblTotal.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.lblTotal.Location = new System.Drawing.Point(0, 0);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(142, 42);
            this.lblTotal.TabIndex = 29;
            this.lblTotal.Text = "支付凭证类型：";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelMid
            // 
            this.panelMid.AutoScroll = true;
            this.panelMid.BackColor = System.Drawing.Color.White;
            this.panelMid.Controls.Add(this.panelMidright);
            this.panelMid.Controls.Add(this.panelMidleft);
            this.panelMid.Controls.Add(this.flowPanelTop);
            this.panelMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMid.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelMid.DuiBackgroundRender.BorderType = (DSkin.DirectUI.BorderTypes)1;
            this.panelMid.Location = new System.Drawing.Point(0, 106);
            this.panelMid.Margin = new System.Windows.Forms.Padding(0);
            this.panelMid.Name = "panelMid";
            this.panelMid.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMid.RightBottom")));
            this.panelMid.Size = new System.Drawing.Size(1021, 460);
            this.panelMid.TabIndex = 14;
            this.panelMid.SizeChanged += new System.EventHandler(this.panelMid_SizeChanged);
            // 
            // panelMidright
            // 
            this.panelMidright.BackColor = System.Drawing.Color.Transparent;
            this.panelMidright.Controls.Add(this.controlHost);
            this.panelMidright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMidright.Location = new System.Drawing.Point(525, 50);
            this.panelMidright.Margin = new System.Windows.Forms.Padding(0);
            this.panelMidright.Name = "panelMidright";
            this.panelMidright.Padding = new System.Windows.Forms.Padding(15);
            this.panelMidright.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidright.RightBottom")));
            this.panelMidright.Size = new System.Drawing.Size(496, 410);
            this.panelMidright.TabIndex = 1;
            // 
            // controlHost
            // 
            this.controlHost.BackColor = System.Drawing.Color.White;
            this.controlHost.Controls.Add(this.dgvInfo);
            this.controlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlHost.Location = new System.Drawing.Point(15, 15);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new System.Drawing.Size(466, 380);
            this.controlHost.TabIndex = 5;
            this.controlHost.Text = "controlHost1";
            this.controlHost.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // dgvInfo
            // 
            this.dgvInfo.AllowUserToAddRows = false;
            this.dgvInfo.AllowUserToDeleteRows = false;
            this.dgvInfo.AlternatingCellBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dgvInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvInfo.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvInfo.ColumnFont = null;
            this.dgvInfo.ColumnForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInfo.ColumnHeadersHeight = 50;
            this.dgvInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.key,
            this.value});
            this.dgvInfo.ColumnSelectBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.dgvInfo.ColumnSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvInfo.EnableHeadersVisualStyles = false;
            this.dgvInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvInfo.GridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.dgvInfo.HeadFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dgvInfo.HeadForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvInfo.HeadSelectBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvInfo.HeadSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvInfo.LineNumber = false;
            this.dgvInfo.LineNumberForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvInfo.MouseCellBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvInfo.Name = "dgvInfo";
            this.dgvInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvInfo.RowHeadersVisible = false;
            this.dgvInfo.RowHeadersWidth = 50;
            this.dgvInfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.dgvInfo.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvInfo.RowTemplate.Height = 50;
            this.dgvInfo.Size = new System.Drawing.Size(466, 380);
            this.dgvInfo.SkinGridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.dgvInfo.TabIndex = 4;
            this.dgvInfo.TitleBack = null;
            this.dgvInfo.TitleBackColorBegin = System.Drawing.Color.FromArgb(250, 250, 250);
            this.dgvInfo.TitleBackColorEnd = System.Drawing.Color.FromArgb(250, 250, 250);
            // 
            // key
            // 
            this.key.DataPropertyName = "key";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.key.DefaultCellStyle = dataGridViewCellStyle6;
            this.key.HeaderText = "名称";
            this.key.MinimumWidth = 10;
            this.key.Name = "key";
            this.key.ReadOnly = true;
            this.key.Width = 200;
            // 
            // value
            // 
            this.value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.value.DataPropertyName = "value";
            this.value.HeaderText = "值";
            this.value.MinimumWidth = 10;
            this.value.Name = "value";
            // 
            // panelMidleft
            // 
            this.panelMidleft.BackColor = System.Drawing.Color.Transparent;
            this.panelMidleft.Borders.RightColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelMidleft.Controls.Add(this.pnlNoFile);
            this.panelMidleft.Controls.Add(this.fileShowCtl);
            this.panelMidleft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMidleft.Location = new System.Drawing.Point(0, 50);
            this.panelMidleft.Margin = new System.Windows.Forms.Padding(0);
            this.panelMidleft.Name = "panelMidleft";
            this.panelMidleft.Padding = new System.Windows.Forms.Padding(15);
            this.panelMidleft.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelMidleft.RightBottom")));
            this.panelMidleft.Size = new System.Drawing.Size(525, 410);
            this.panelMidleft.TabIndex = 0;
            // 
            // pnlNoFile
            // 
            this.pnlNoFile.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlNoFile.BackColor = System.Drawing.Color.Transparent;
            this.pnlNoFile.Controls.Add(this.picBox);
            this.pnlNoFile.Controls.Add(this.picInfo);
            this.pnlNoFile.Location = new System.Drawing.Point(136, 65);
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
            this.picInfo.Text = "暂未导入凭证";
            this.picInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fileShowCtl
            // 
            this.fileShowCtl.BZTCode = null;
            this.fileShowCtl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileShowCtl.Location = new System.Drawing.Point(15, 15);
            this.fileShowCtl.Margin = new System.Windows.Forms.Padding(0);
            this.fileShowCtl.Name = "fileShowCtl";
            this.fileShowCtl.PDFViewMode = 6;
            this.fileShowCtl.Size = new System.Drawing.Size(495, 380);
            this.fileShowCtl.TabIndex = 5;
            this.fileShowCtl.Visible = false;
            // 
            // panelTop2
            // 
            this.panelTop2.BackColor = System.Drawing.Color.FromArgb(237, 242, 246);
            this.panelTop2.Borders.BottomColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelTop2.Controls.Add(this.panelTop2Right);
            this.panelTop2.Controls.Add(this.lblSource);
            this.panelTop2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop2.Location = new System.Drawing.Point(0, 42);
            this.panelTop2.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop2.Name = "panelTop2";
            this.panelTop2.RightBottom = ((System.Drawing.Image)(resources.GetObject("panelTop2.RightBottom")));
            this.panelTop2.Size = new System.Drawing.Size(1021, 64);
            this.panelTop2.TabIndex = 15;
            // 
            // panelTop2Right
            // 
            this.panelTop2Right.BackColor = System.Drawing.Color.FromArgb(237, 242, 246);
            this.panelTop2Right.Borders.BottomColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelTop2Right.Controls.Add(this.RadioPanel2);
            this.panelTop2Right.Controls.Add(this.panTip);
            this.panelTop2Right.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop2Right.Location = new System.Drawing.Point(142, 0);
            this.panelTop2Right.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop2Right.Name = "panelTop2Right";
            this.panelTop2Right.RightBottom = null;
            this.panelTop2Right.Size = new System.Drawing.Size(879, 64);
            this.panelTop2Right.TabIndex = 15;
            // 
            // RadioPanel2
            // 
            this.RadioPanel2.BackColor = System.Drawing.Color.Transparent;
            this.RadioPanel2.BitmapCache = false;
            this.RadioPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RadioPanel2.Location = new System.Drawing.Point(0, 0);
            this.RadioPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.RadioPanel2.Name = "RadioPanel2";
            this.RadioPanel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.RadioPanel2.RightBottom = ((System.Drawing.Image)(resources.GetObject("RadioPanel2.RightBottom")));
            this.RadioPanel2.Size = new System.Drawing.Size(879, 37);
            this.RadioPanel2.TabIndex = 30;
            // 
            // panTip
            // 
            this.panTip.AutoSize = true;
            this.panTip.BackColor = System.Drawing.Color.Transparent;
            this.panTip.Controls.Add(this.lblhelp);
            this.panTip.Controls.Add(this.lblInfo1);
            this.panTip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panTip.Location = new System.Drawing.Point(0, 37);
            this.panTip.Margin = new System.Windows.Forms.Padding(0);
            this.panTip.Name = "panTip";
            this.panTip.RightBottom = ((System.Drawing.Image)(resources.GetObject("panTip.RightBottom")));
            this.panTip.Size = new System.Drawing.Size(879, 27);
            this.panTip.TabIndex = 17;
            this.panTip.Text = "dSkinPanel1";
            // 
            // lblhelp
            // 
            this.lblhelp.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblhelp.ForeColor = System.Drawing.Color.FromArgb(255, 128, 0);
            this.lblhelp.Location = new System.Drawing.Point(9, 3);
            this.lblhelp.Margin = new System.Windows.Forms.Padding(0);
            this.lblhelp.Name = "lblhelp";
            this.lblhelp.Size = new System.Drawing.Size(221, 21);
            this.lblhelp.TabIndex = 14;
            this.lblhelp.Click += new System.EventHandler(this.lblhelp_Click);
            // 
            // lblInfo1
            // 
            this.lblInfo1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblInfo1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblInfo1.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lblInfo1.Location = new System.Drawing.Point(632, 8);
            this.lblInfo1.Name = "lblInfo1";
            this.lblInfo1.Size = new System.Drawing.Size(2, 16);
            this.lblInfo1.TabIndex = 8;
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = false;
            this.lblSource.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSource.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.lblSource.ForeColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.lblSource.Location = new System.Drawing.Point(0, 0);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(142, 64);
            this.lblSource.TabIndex = 29;
            this.lblSource.Text = "保单来源：";
            this.lblSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // PaymentOrder_JS
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1021, 614);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.IsLayeredWindowForm = true;
            this.Name = "PaymentOrder_JS";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "支付凭证";
            this.mainPanel.ResumeLayout(false);
            this.flowPanelTop.ResumeLayout(false);
            this.flowPanelTop.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelMid.ResumeLayout(false);
            this.panelMidright.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).EndInit();
            this.panelMidleft.ResumeLayout(false);
            this.pnlNoFile.ResumeLayout(false);
            this.panelTop2.ResumeLayout(false);
            this.panelTop2Right.ResumeLayout(false);
            this.panelTop2Right.PerformLayout();
            this.panTip.ResumeLayout(false);
            this.panTip.PerformLayout();
            this.ResumeLayout(false);

        }

        private TalreNex.Controls.OpenFileDialogEx openFileDialog;
        private DSkin.Controls.DSkinFlowLayoutPanel flowPanelTop;
        private DSkin.Controls.DSkinPanel panelTop;
        private DSkin.Controls.DSkinPanel panelMid;
        protected DSkin.Controls.DSkinPanel pnlNoFile;
        private DSkin.Controls.DSkinLabel picInfo;
        private DSkin.Controls.DSkinPictureBox picBox;
        private DSkin.Controls.DSkinPanel panelMidright;
        private DSkin.Controls.DSkinPanel panelMidleft;
        protected TalreNex.Controls.BlueButton btnImport;
        protected TorveRex.Bizlogic.Component.FileShowCtl fileShowCtl;
        protected TalreNex.Controls.NormalDataGridView dgvInfo;
        private DSkin.Controls.ControlHost controlHost;
        private System.Windows.Forms.DataGridViewTextBoxColumn key;
        private System.Windows.Forms.DataGridViewTextBoxColumn value;
        private TalreNex.Controls.WhiteBlueButton btnDelete;
        protected TalreNex.Controls.BlueButton btnGetBaoHan;
        private DSkin.Controls.DSkinLabel lblTotal;
        private DSkin.Controls.DSkinFlowLayoutPanel RadioPanel;
        private DSkin.Controls.DSkinPanel panelTop2;
        private DSkin.Controls.DSkinPanel panelTop2Right;
        private DSkin.Controls.DSkinLabel lblSource;
        private DSkin.Controls.DSkinFlowLayoutPanel RadioPanel2;
        private DSkin.Controls.DSkinPanel panTip;
        protected DSkin.Controls.DSkinLabel lblInfo1;
        public DSkin.Controls.DSkinLabel lblhelp;
    }
}

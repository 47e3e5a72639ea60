namespace App_SignUtility
{
    partial class FormMain : FormBase
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.panelHandling = new System.Windows.Forms.Panel();
            this.panelHand2 = new System.Windows.Forms.Panel();
            this.buttonOpenfiles = new System.Windows.Forms.Button();
            this.panelHand20 = new System.Windows.Forms.Panel();
            this.buttonScanSign = new System.Windows.Forms.Button();
            this.panelHand24 = new System.Windows.Forms.Panel();
            this.buttonExitSign = new System.Windows.Forms.Button();
            this.panelHand23 = new System.Windows.Forms.Panel();
            this.buttonRemoveSign = new System.Windows.Forms.Button();
            this.panelHand22 = new System.Windows.Forms.Panel();
            this.buttonOutput = new System.Windows.Forms.Button();
            this.panelHand21 = new System.Windows.Forms.Panel();
            this.panelHand1 = new System.Windows.Forms.Panel();
            this.panelAppEdition = new System.Windows.Forms.Panel();
            this.btnVersion = new System.Windows.Forms.Panel();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listBoxFileList = new System.Windows.Forms.ListBox();
            this.labelFileList = new System.Windows.Forms.Label();
            this.axAxPDFViewer1 = new AxPDFViewerLib.AxAxPDFViewer();
            this.panelMain.SuspendLayout();
            this.panelHeader.SuspendLayout();
            this.panelHandling.SuspendLayout();
            this.panelHand2.SuspendLayout();
            this.panelAppEdition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axAxPDFViewer1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.splitContainer1);
            this.panelMain.Controls.Add(this.panelHandling);
            this.panelMain.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panelMain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.panelMain.Size = new System.Drawing.Size(1135, 591);
            // 
            // panelHeader
            // 
            this.panelHeader.Controls.Add(this.buttonSettings);
            this.panelHeader.Margin = new System.Windows.Forms.Padding(2);
            this.panelHeader.Size = new System.Drawing.Size(1135, 32);
            this.panelHeader.Controls.SetChildIndex(this.buttonSettings, 0);
            // 
            // panelHandling
            // 
            this.panelHandling.BackColor = System.Drawing.Color.White;
            this.panelHandling.Controls.Add(this.panelHand2);
            this.panelHandling.Controls.Add(this.panelHand1);
            this.panelHandling.Controls.Add(this.panelAppEdition);
            this.panelHandling.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHandling.Location = new System.Drawing.Point(0, 0);
            this.panelHandling.Margin = new System.Windows.Forms.Padding(2);
            this.panelHandling.Name = "panelHandling";
            this.panelHandling.Size = new System.Drawing.Size(1135, 46);
            this.panelHandling.TabIndex = 0;
            // 
            // panelHand2
            // 
            this.panelHand2.BackColor = System.Drawing.Color.Transparent;
            this.panelHand2.Controls.Add(this.buttonOpenfiles);
            this.panelHand2.Controls.Add(this.panelHand20);
            this.panelHand2.Controls.Add(this.buttonScanSign);
            this.panelHand2.Controls.Add(this.panelHand24);
            this.panelHand2.Controls.Add(this.buttonExitSign);
            this.panelHand2.Controls.Add(this.panelHand23);
            this.panelHand2.Controls.Add(this.buttonRemoveSign);
            this.panelHand2.Controls.Add(this.panelHand22);
            this.panelHand2.Controls.Add(this.buttonOutput);
            this.panelHand2.Controls.Add(this.panelHand21);
            this.panelHand2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHand2.Location = new System.Drawing.Point(0, 10);
            this.panelHand2.Margin = new System.Windows.Forms.Padding(2);
            this.panelHand2.Name = "panelHand2";
            this.panelHand2.Size = new System.Drawing.Size(1081, 29);
            this.panelHand2.TabIndex = 2;
            // 
            // buttonOpenfiles
            // 
            this.buttonOpenfiles.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(143)))), ((int)(((byte)(253)))));
            this.buttonOpenfiles.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOpenfiles.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonOpenfiles.FlatAppearance.BorderSize = 0;
            this.buttonOpenfiles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOpenfiles.ForeColor = System.Drawing.Color.White;
            this.buttonOpenfiles.Image = global::App_SignUtility.Properties.Resources.action_loadfile;
            this.buttonOpenfiles.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOpenfiles.Location = new System.Drawing.Point(14, 0);
            this.buttonOpenfiles.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOpenfiles.Name = "buttonOpenfiles";
            this.buttonOpenfiles.Size = new System.Drawing.Size(120, 29);
            this.buttonOpenfiles.TabIndex = 9;
            this.buttonOpenfiles.Text = "导入文件";
            this.buttonOpenfiles.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOpenfiles.UseVisualStyleBackColor = false;
            // 
            // panelHand20
            // 
            this.panelHand20.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelHand20.Location = new System.Drawing.Point(0, 0);
            this.panelHand20.Margin = new System.Windows.Forms.Padding(2);
            this.panelHand20.Name = "panelHand20";
            this.panelHand20.Size = new System.Drawing.Size(14, 29);
            this.panelHand20.TabIndex = 8;
            // 
            // buttonScanSign
            // 
            this.buttonScanSign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.buttonScanSign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonScanSign.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonScanSign.FlatAppearance.BorderSize = 0;
            this.buttonScanSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonScanSign.ForeColor = System.Drawing.Color.White;
            this.buttonScanSign.Image = global::App_SignUtility.Properties.Resources.action_sign;
            this.buttonScanSign.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonScanSign.Location = new System.Drawing.Point(563, 0);
            this.buttonScanSign.Margin = new System.Windows.Forms.Padding(2);
            this.buttonScanSign.Name = "buttonScanSign";
            this.buttonScanSign.Size = new System.Drawing.Size(120, 29);
            this.buttonScanSign.TabIndex = 7;
            this.buttonScanSign.Text = "扫码签章";
            this.buttonScanSign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonScanSign.UseVisualStyleBackColor = false;
            // 
            // panelHand24
            // 
            this.panelHand24.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelHand24.Location = new System.Drawing.Point(683, 0);
            this.panelHand24.Margin = new System.Windows.Forms.Padding(2);
            this.panelHand24.Name = "panelHand24";
            this.panelHand24.Size = new System.Drawing.Size(8, 29);
            this.panelHand24.TabIndex = 6;
            // 
            // buttonExitSign
            // 
            this.buttonExitSign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(165)))), ((int)(((byte)(255)))));
            this.buttonExitSign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonExitSign.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonExitSign.FlatAppearance.BorderSize = 0;
            this.buttonExitSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExitSign.ForeColor = System.Drawing.Color.White;
            this.buttonExitSign.Image = global::App_SignUtility.Properties.Resources.action_stop;
            this.buttonExitSign.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonExitSign.Location = new System.Drawing.Point(691, 0);
            this.buttonExitSign.Margin = new System.Windows.Forms.Padding(2);
            this.buttonExitSign.Name = "buttonExitSign";
            this.buttonExitSign.Size = new System.Drawing.Size(120, 29);
            this.buttonExitSign.TabIndex = 5;
            this.buttonExitSign.Text = "退出签章";
            this.buttonExitSign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonExitSign.UseVisualStyleBackColor = false;
            this.buttonExitSign.Visible = false;
            // 
            // panelHand23
            // 
            this.panelHand23.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelHand23.Location = new System.Drawing.Point(811, 0);
            this.panelHand23.Margin = new System.Windows.Forms.Padding(2);
            this.panelHand23.Name = "panelHand23";
            this.panelHand23.Size = new System.Drawing.Size(8, 29);
            this.panelHand23.TabIndex = 4;
            this.panelHand23.Visible = false;
            // 
            // buttonRemoveSign
            // 
            this.buttonRemoveSign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(144)))), ((int)(((byte)(144)))), ((int)(((byte)(144)))));
            this.buttonRemoveSign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonRemoveSign.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonRemoveSign.FlatAppearance.BorderSize = 0;
            this.buttonRemoveSign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRemoveSign.ForeColor = System.Drawing.Color.White;
            this.buttonRemoveSign.Image = global::App_SignUtility.Properties.Resources.action_cancel;
            this.buttonRemoveSign.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonRemoveSign.Location = new System.Drawing.Point(819, 0);
            this.buttonRemoveSign.Margin = new System.Windows.Forms.Padding(2);
            this.buttonRemoveSign.Name = "buttonRemoveSign";
            this.buttonRemoveSign.Size = new System.Drawing.Size(120, 29);
            this.buttonRemoveSign.TabIndex = 3;
            this.buttonRemoveSign.Text = "扫码撤章";
            this.buttonRemoveSign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonRemoveSign.UseVisualStyleBackColor = false;
            // 
            // panelHand22
            // 
            this.panelHand22.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelHand22.Location = new System.Drawing.Point(939, 0);
            this.panelHand22.Margin = new System.Windows.Forms.Padding(2);
            this.panelHand22.Name = "panelHand22";
            this.panelHand22.Size = new System.Drawing.Size(8, 29);
            this.panelHand22.TabIndex = 2;
            // 
            // buttonOutput
            // 
            this.buttonOutput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(143)))), ((int)(((byte)(253)))));
            this.buttonOutput.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOutput.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonOutput.FlatAppearance.BorderSize = 0;
            this.buttonOutput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOutput.ForeColor = System.Drawing.Color.White;
            this.buttonOutput.Image = global::App_SignUtility.Properties.Resources.action_output;
            this.buttonOutput.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOutput.Location = new System.Drawing.Point(947, 0);
            this.buttonOutput.Margin = new System.Windows.Forms.Padding(2);
            this.buttonOutput.Name = "buttonOutput";
            this.buttonOutput.Size = new System.Drawing.Size(120, 29);
            this.buttonOutput.TabIndex = 1;
            this.buttonOutput.Text = "完成签章";
            this.buttonOutput.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOutput.UseVisualStyleBackColor = false;
            // 
            // panelHand21
            // 
            this.panelHand21.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelHand21.Location = new System.Drawing.Point(1067, 0);
            this.panelHand21.Margin = new System.Windows.Forms.Padding(2);
            this.panelHand21.Name = "panelHand21";
            this.panelHand21.Size = new System.Drawing.Size(14, 29);
            this.panelHand21.TabIndex = 0;
            // 
            // panelHand1
            // 
            this.panelHand1.BackColor = System.Drawing.Color.Transparent;
            this.panelHand1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHand1.Location = new System.Drawing.Point(0, 0);
            this.panelHand1.Margin = new System.Windows.Forms.Padding(2);
            this.panelHand1.Name = "panelHand1";
            this.panelHand1.Size = new System.Drawing.Size(1081, 10);
            this.panelHand1.TabIndex = 1;
            // 
            // panelAppEdition
            // 
            this.panelAppEdition.BackColor = System.Drawing.Color.Transparent;
            this.panelAppEdition.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelAppEdition.Controls.Add(this.btnVersion);
            this.panelAppEdition.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelAppEdition.Location = new System.Drawing.Point(1081, 0);
            this.panelAppEdition.Margin = new System.Windows.Forms.Padding(2);
            this.panelAppEdition.Name = "panelAppEdition";
            this.panelAppEdition.Size = new System.Drawing.Size(54, 46);
            this.panelAppEdition.TabIndex = 0;
            // 
            // btnVersion
            // 
            this.btnVersion.BackgroundImage = global::App_SignUtility.Properties.Resources.appcommon;
            this.btnVersion.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnVersion.Location = new System.Drawing.Point(0, 12);
            this.btnVersion.Margin = new System.Windows.Forms.Padding(2);
            this.btnVersion.Name = "btnVersion";
            this.btnVersion.Size = new System.Drawing.Size(45, 24);
            this.btnVersion.TabIndex = 1;
            // 
            // buttonSettings
            // 
            this.buttonSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonSettings.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(143)))), ((int)(((byte)(253)))));
            this.buttonSettings.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.HotTrack;
            this.buttonSettings.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Highlight;
            this.buttonSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSettings.Location = new System.Drawing.Point(1015, 0);
            this.buttonSettings.Margin = new System.Windows.Forms.Padding(2);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(30, 32);
            this.buttonSettings.TabIndex = 5;
            this.buttonSettings.Text = "≡";
            this.buttonSettings.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 46);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.splitContainer1.Panel1.Controls.Add(this.listBoxFileList);
            this.splitContainer1.Panel1.Controls.Add(this.labelFileList);
            this.splitContainer1.Panel1.Padding = new System.Windows.Forms.Padding(4, 5, 2, 2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.axAxPDFViewer1);
            this.splitContainer1.Size = new System.Drawing.Size(1135, 545);
            this.splitContainer1.SplitterDistance = 153;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 3;
            // 
            // listBoxFileList
            // 
            this.listBoxFileList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxFileList.FormattingEnabled = true;
            this.listBoxFileList.ItemHeight = 20;
            this.listBoxFileList.Location = new System.Drawing.Point(4, 35);
            this.listBoxFileList.Margin = new System.Windows.Forms.Padding(2);
            this.listBoxFileList.Name = "listBoxFileList";
            this.listBoxFileList.Size = new System.Drawing.Size(147, 508);
            this.listBoxFileList.TabIndex = 3;
            // 
            // labelFileList
            // 
            this.labelFileList.BackColor = System.Drawing.Color.Transparent;
            this.labelFileList.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFileList.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelFileList.Location = new System.Drawing.Point(4, 5);
            this.labelFileList.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labelFileList.Name = "labelFileList";
            this.labelFileList.Size = new System.Drawing.Size(147, 30);
            this.labelFileList.TabIndex = 2;
            this.labelFileList.Text = "文件列表";
            this.labelFileList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // axAxPDFViewer1
            // 
            this.axAxPDFViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axAxPDFViewer1.Enabled = true;
            this.axAxPDFViewer1.Location = new System.Drawing.Point(0, 0);
            this.axAxPDFViewer1.Margin = new System.Windows.Forms.Padding(2);
            this.axAxPDFViewer1.Name = "axAxPDFViewer1";
            this.axAxPDFViewer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAxPDFViewer1.OcxState")));
            this.axAxPDFViewer1.Size = new System.Drawing.Size(979, 545);
            this.axAxPDFViewer1.TabIndex = 2;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1137, 625);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormMain";
            this.panelMain.ResumeLayout(false);
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.panelHandling.ResumeLayout(false);
            this.panelHand2.ResumeLayout(false);
            this.panelAppEdition.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axAxPDFViewer1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panelHandling;
        private System.Windows.Forms.Panel panelAppEdition;
        private System.Windows.Forms.Panel panelHand1;
        private System.Windows.Forms.Panel panelHand2;
        private System.Windows.Forms.Button buttonOutput;
        private System.Windows.Forms.Panel panelHand21;
        private System.Windows.Forms.Button buttonRemoveSign;
        private System.Windows.Forms.Panel panelHand22;
        private System.Windows.Forms.Button buttonOpenfiles;
        private System.Windows.Forms.Panel panelHand20;
        private System.Windows.Forms.Button buttonScanSign;
        private System.Windows.Forms.Panel panelHand24;
        private System.Windows.Forms.Button buttonExitSign;
        private System.Windows.Forms.Panel panelHand23;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Panel btnVersion;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListBox listBoxFileList;
        private System.Windows.Forms.Label labelFileList;
        private AxPDFViewerLib.AxAxPDFViewer axAxPDFViewer1;
    }
}

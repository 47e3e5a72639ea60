namespace ElteVik
{
    partial class frmSetField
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
            this.lbRelateBMName = new System.Windows.Forms.Label();
            this.txtRelateBMName = new System.Windows.Forms.TextBox();
            this.lbShowNeedContent = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtHideNeedContent = new System.Windows.Forms.TextBox();
            this.txtQuickCharactor = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtFieldName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFieldInfo = new System.Windows.Forms.TextBox();
            this.lbFieldInfo = new System.Windows.Forms.Label();
            this.lbTips1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRelateBMName
            // 
            this.lbRelateBMName.AutoSize = true;
            this.lbRelateBMName.Location = new System.Drawing.Point(12, 15);
            this.lbRelateBMName.Name = "lbRelateBMName";
            this.lbRelateBMName.Size = new System.Drawing.Size(89, 12);
            this.lbRelateBMName.TabIndex = 0;
            this.lbRelateBMName.Text = "关联书签名称：";
            // 
            // txtRelateBMName
            // 
            this.txtRelateBMName.Location = new System.Drawing.Point(151, 12);
            this.txtRelateBMName.Name = "txtRelateBMName";
            this.txtRelateBMName.Size = new System.Drawing.Size(210, 21);
            this.txtRelateBMName.TabIndex = 1;
            // 
            // lbShowNeedContent
            // 
            this.lbShowNeedContent.AutoSize = true;
            this.lbShowNeedContent.Location = new System.Drawing.Point(12, 51);
            this.lbShowNeedContent.Name = "lbShowNeedContent";
            this.lbShowNeedContent.Size = new System.Drawing.Size(125, 12);
            this.lbShowNeedContent.TabIndex = 2;
            this.lbShowNeedContent.Text = "隐藏域内容需要内容：";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(281, 164);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtHideNeedContent
            // 
            this.txtHideNeedContent.Location = new System.Drawing.Point(151, 48);
            this.txtHideNeedContent.Multiline = true;
            this.txtHideNeedContent.Name = "txtHideNeedContent";
            this.txtHideNeedContent.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtHideNeedContent.Size = new System.Drawing.Size(210, 88);
            this.txtHideNeedContent.TabIndex = 7;
            this.txtHideNeedContent.Text = "□";
            // 
            // txtQuickCharactor
            // 
            this.txtQuickCharactor.Location = new System.Drawing.Point(45, 115);
            this.txtQuickCharactor.Name = "txtQuickCharactor";
            this.txtQuickCharactor.ReadOnly = true;
            this.txtQuickCharactor.Size = new System.Drawing.Size(100, 21);
            this.txtQuickCharactor.TabIndex = 11;
            this.txtQuickCharactor.Text = "☑ □";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.BurlyWood;
            this.panel1.Controls.Add(this.txtFieldName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtFieldInfo);
            this.panel1.Controls.Add(this.lbFieldInfo);
            this.panel1.Location = new System.Drawing.Point(17, 193);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(339, 100);
            this.panel1.TabIndex = 16;
            // 
            // txtFieldName
            // 
            this.txtFieldName.Location = new System.Drawing.Point(62, 76);
            this.txtFieldName.Name = "txtFieldName";
            this.txtFieldName.ReadOnly = true;
            this.txtFieldName.Size = new System.Drawing.Size(274, 21);
            this.txtFieldName.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "域名称：";
            // 
            // txtFieldInfo
            // 
            this.txtFieldInfo.Location = new System.Drawing.Point(62, 4);
            this.txtFieldInfo.Multiline = true;
            this.txtFieldInfo.Name = "txtFieldInfo";
            this.txtFieldInfo.ReadOnly = true;
            this.txtFieldInfo.Size = new System.Drawing.Size(274, 65);
            this.txtFieldInfo.TabIndex = 17;
            // 
            // lbFieldInfo
            // 
            this.lbFieldInfo.AutoSize = true;
            this.lbFieldInfo.Location = new System.Drawing.Point(3, 7);
            this.lbFieldInfo.Name = "lbFieldInfo";
            this.lbFieldInfo.Size = new System.Drawing.Size(53, 12);
            this.lbFieldInfo.TabIndex = 16;
            this.lbFieldInfo.Text = "域信息：";
            // 
            // lbTips1
            // 
            this.lbTips1.AutoSize = true;
            this.lbTips1.ForeColor = System.Drawing.Color.Blue;
            this.lbTips1.Location = new System.Drawing.Point(149, 149);
            this.lbTips1.Name = "lbTips1";
            this.lbTips1.Size = new System.Drawing.Size(119, 12);
            this.lbTips1.TabIndex = 17;
            this.lbTips1.Text = "多个内容用英文;隔开";
            // 
            // frmSetField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(372, 305);
            this.Controls.Add(this.lbTips1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtQuickCharactor);
            this.Controls.Add(this.txtHideNeedContent);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lbShowNeedContent);
            this.Controls.Add(this.txtRelateBMName);
            this.Controls.Add(this.lbRelateBMName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSetField";
            this.ShowInTaskbar = false;
            this.Text = "设置域信息";
            this.Load += new System.EventHandler(this.frmSetField_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label lbRelateBMName;
        private System.Windows.Forms.TextBox txtRelateBMName;
        private System.Windows.Forms.Label lbShowNeedContent;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtHideNeedContent;
        private System.Windows.Forms.TextBox txtQuickCharactor;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtFieldName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtFieldInfo;
        private System.Windows.Forms.Label lbFieldInfo;
        private System.Windows.Forms.Label lbTips1;
    }
}

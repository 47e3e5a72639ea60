namespace TorveRex.UI.RaldaRio
{
    partial class frmBZJArea
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBZJArea));
            this.label1 = new System.Windows.Forms.Label();
            this.cboArea = new System.Windows.Forms.ComboBox();
            this.btnOK = new Alvorio.CtlSkin.EpButton(this.components);
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(331, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btnOK);
            this.mainPanel.Controls.Add(this.cboArea);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Size = new System.Drawing.Size(331, 138);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(274, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "请选择保证金缴纳地区：";
            // 
            // cboArea
            // 
            this.cboArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboArea.FormattingEnabled = true;
            this.cboArea.Location = new System.Drawing.Point(158, 27);
            this.cboArea.Name = "cboArea";
            this.cboArea.Size = new System.Drawing.Size(134, 39);
            this.cboArea.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(78, 134, 219);
            this.btnOK.BaseColor = System.Drawing.Color.Empty;
            this.btnOK.BorderColor = System.Drawing.Color.Empty;
            this.btnOK.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnOK.DownBack = null;
            this.btnOK.DownBaseColor = System.Drawing.Color.Empty;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.IsDrawBorder = false;
            this.btnOK.IsDrawGlass = false;
            this.btnOK.Location = new System.Drawing.Point(127, 62);
            this.btnOK.MouseBack = null;
            this.btnOK.MouseBaseColor = System.Drawing.Color.FromArgb(102, 149, 223);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormlBack = null;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmBZJArea
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(331, 186);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBZJArea";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "保证金缴纳地区";
            this.Load += new System.EventHandler(this.frmBZJArea_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cboArea;
        private System.Windows.Forms.Label label1;
        private Alvorio.CtlSkin.EpButton btnOK;
    }
}

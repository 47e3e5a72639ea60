namespace TorveRex.UI.MiriRix
{
    partial class QDExcelIn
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
            this.toolStrip5 = new System.Windows.Forms.ToolStrip();
            this.tsbAddWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDelWord = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.basePdfWord = new TorveRex.Bizlogic.Component.FileShowCtl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolStrip5.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip5
            // 
            this.toolStrip5.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddWord,
            this.toolStripSeparator8,
            this.tsbDelWord,
            this.toolStripSeparator9,
            this.toolStripLabel4});
            this.toolStrip5.Location = new System.Drawing.Point(0, 0);
            this.toolStrip5.Name = "toolStrip5";
            this.toolStrip5.Size = new System.Drawing.Size(950, 25);
            this.toolStrip5.TabIndex = 2;
            this.toolStrip5.Text = "toolStrip5";
            // 
            // tsbAddWord
            // 
            this.tsbAddWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAddWord.ForeColor = System.Drawing.Color.Black;
            this.tsbAddWord.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbAddWord.Name = "tsbAddWord";
            this.tsbAddWord.Size = new System.Drawing.Size(36, 22);
            this.tsbAddWord.Text = "新增";
            this.tsbAddWord.Click += new System.EventHandler(this.tsbAddWord_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbDelWord
            // 
            this.tsbDelWord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDelWord.ForeColor = System.Drawing.Color.Black;
            this.tsbDelWord.ImageTransparentColor = System.Drawing.Color.Black;
            this.tsbDelWord.Name = "tsbDelWord";
            this.tsbDelWord.Size = new System.Drawing.Size(36, 22);
            this.tsbDelWord.Text = "删除";
            this.tsbDelWord.Click += new System.EventHandler(this.tsbDelWord_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.ForeColor = System.Drawing.Color.Red;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(224, 22);
            this.toolStripLabel4.Text = "提示：新增文件前请确保文件已经关闭。";
            // 
            // basePdfWord
            // 
            this.basePdfWord.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.basePdfWord.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.basePdfWord.Location = new System.Drawing.Point(0, 25);
            this.basePdfWord.Name = "basePdfWord";
            this.basePdfWord.PDFViewMode = 6;
            this.basePdfWord.Size = new System.Drawing.Size(950, 399);
            this.basePdfWord.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 47);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(992, 620);
            this.panel2.TabIndex = 6;
            // 
            // QDExcelIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.basePdfWord);
            this.Controls.Add(this.toolStrip5);
            this.Name = "QDExcelIn";
            this.Size = new System.Drawing.Size(950, 424);
            this.toolStrip5.ResumeLayout(false);
            this.toolStrip5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip5;
        private System.Windows.Forms.ToolStripButton tsbAddWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripButton tsbDelWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        public TorveRex.Bizlogic.Component.FileShowCtl basePdfWord;
        private System.Windows.Forms.Panel panel2;
    }
}

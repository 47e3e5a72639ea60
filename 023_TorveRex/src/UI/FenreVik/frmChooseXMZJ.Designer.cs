namespace TorveRex.UI.FenreVik
{
    partial class frmChooseXMZJ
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.xmjl = new System.Windows.Forms.Label();
            this.textxmjl = new System.Windows.Forms.TextBox();
            this.textxmjlid = new System.Windows.Forms.TextBox();
            this.xmjlid = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textxmjlzs = new System.Windows.Forms.TextBox();
            this.xmjlzs = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.textxmjlzs);
            this.mainPanel.Controls.Add(this.xmjlzs);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.button2);
            this.mainPanel.Controls.Add(this.Btn_OK);
            this.mainPanel.Controls.Add(this.textxmjlid);
            this.mainPanel.Controls.Add(this.xmjlid);
            this.mainPanel.Controls.Add(this.textxmjl);
            this.mainPanel.Controls.Add(this.xmjl);
            this.mainPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new System.Drawing.Point(4, 29);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(5);
            this.mainPanel.Size = new System.Drawing.Size(666, 333);
            // 
            // xmjl
            // 
            this.xmjl.AutoSize = true;
            this.xmjl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xmjl.ForeColor = System.Drawing.Color.Black;
            this.xmjl.Location = new System.Drawing.Point(83, 82);
            this.xmjl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.xmjl.Name = "xmjl";
            this.xmjl.Size = new System.Drawing.Size(114, 20);
            this.xmjl.TabIndex = 0;
            this.xmjl.Text = "总监理工程师：";
            // 
            // textxmjl
            // 
            this.textxmjl.Location = new System.Drawing.Point(205, 79);
            this.textxmjl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textxmjl.Name = "textxmjl";
            this.textxmjl.ReadOnly = true;
            this.textxmjl.Size = new System.Drawing.Size(389, 27);
            this.textxmjl.TabIndex = 2;
            // 
            // textxmjlid
            // 
            this.textxmjlid.Location = new System.Drawing.Point(205, 124);
            this.textxmjlid.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textxmjlid.Name = "textxmjlid";
            this.textxmjlid.ReadOnly = true;
            this.textxmjlid.Size = new System.Drawing.Size(389, 27);
            this.textxmjlid.TabIndex = 5;
            // 
            // xmjlid
            // 
            this.xmjlid.AutoSize = true;
            this.xmjlid.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xmjlid.ForeColor = System.Drawing.Color.Black;
            this.xmjlid.Location = new System.Drawing.Point(23, 127);
            this.xmjlid.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.xmjlid.Name = "xmjlid";
            this.xmjlid.Size = new System.Drawing.Size(174, 20);
            this.xmjlid.TabIndex = 4;
            this.xmjlid.Text = "总监理工程师身份证号：";
            // 
            // Btn_OK
            // 
            this.Btn_OK.BackColor = System.Drawing.Color.CornflowerBlue;
            this.Btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_OK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn_OK.Location = new System.Drawing.Point(205, 238);
            this.Btn_OK.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(116, 38);
            this.Btn_OK.TabIndex = 8;
            this.Btn_OK.Text = "确  定";
            this.Btn_OK.UseVisualStyleBackColor = false;
            this.Btn_OK.Click += new System.EventHandler(this.Btn_OK_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.CornflowerBlue;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button2.Location = new System.Drawing.Point(456, 238);
            this.button2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(115, 38);
            this.button2.TabIndex = 9;
            this.button2.Text = "取 消";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(41, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(579, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "您本次投标拟投入的总监理工程师如下，如有问题请返回总监理工程师页面重新挑选。";
            // 
            // textxmjlzs
            // 
            this.textxmjlzs.Location = new System.Drawing.Point(204, 175);
            this.textxmjlzs.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.textxmjlzs.Name = "textxmjlzs";
            this.textxmjlzs.ReadOnly = true;
            this.textxmjlzs.Size = new System.Drawing.Size(389, 27);
            this.textxmjlzs.TabIndex = 12;
            this.textxmjlzs.Visible = false;
            // 
            // xmjlzs
            // 
            this.xmjlzs.AutoSize = true;
            this.xmjlzs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xmjlzs.ForeColor = System.Drawing.Color.Black;
            this.xmjlzs.Location = new System.Drawing.Point(7, 175);
            this.xmjlzs.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.xmjlzs.Name = "xmjlzs";
            this.xmjlzs.Size = new System.Drawing.Size(189, 20);
            this.xmjlzs.TabIndex = 11;
            this.xmjlzs.Text = "总监理工程师注册证书号：";
            this.xmjlzs.Visible = false;
            // 
            // frmChooseXMZJ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(674, 366);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmChooseXMZJ";
            this.Text = "项目总监理工程师确认";
            this.Load += new System.EventHandler(this.frmChooseXMJL_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label xmjl;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.TextBox textxmjlid;
        private System.Windows.Forms.Label xmjlid;
        private System.Windows.Forms.TextBox textxmjl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textxmjlzs;
        private System.Windows.Forms.Label xmjlzs;
    }
}

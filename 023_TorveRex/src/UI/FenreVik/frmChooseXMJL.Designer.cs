namespace TorveRex.UI.FenreVik
{
    partial class frmChooseXMJL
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
            this.aqy = new System.Windows.Forms.Label();
            this.textxmjl = new System.Windows.Forms.TextBox();
            this.textaqy = new System.Windows.Forms.TextBox();
            this.textxmjlid = new System.Windows.Forms.TextBox();
            this.xmjlid = new System.Windows.Forms.Label();
            this.textaqyid = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.button2);
            this.mainPanel.Controls.Add(this.Btn_OK);
            this.mainPanel.Controls.Add(this.textaqyid);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.textxmjlid);
            this.mainPanel.Controls.Add(this.xmjlid);
            this.mainPanel.Controls.Add(this.textaqy);
            this.mainPanel.Controls.Add(this.textxmjl);
            this.mainPanel.Controls.Add(this.aqy);
            this.mainPanel.Controls.Add(this.xmjl);
            this.mainPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Location = new System.Drawing.Point(4, 29);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(6);
            this.mainPanel.Size = new System.Drawing.Size(750, 444);
            // 
            // xmjl
            // 
            this.xmjl.AutoSize = true;
            this.xmjl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xmjl.ForeColor = System.Drawing.Color.Black;
            this.xmjl.Location = new System.Drawing.Point(100, 124);
            this.xmjl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.xmjl.Name = "xmjl";
            this.xmjl.Size = new System.Drawing.Size(100, 24);
            this.xmjl.TabIndex = 0;
            this.xmjl.Text = "项目经理：";
            // 
            // aqy
            // 
            this.aqy.AutoSize = true;
            this.aqy.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.aqy.ForeColor = System.Drawing.Color.Black;
            this.aqy.Location = new System.Drawing.Point(118, 234);
            this.aqy.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.aqy.Name = "aqy";
            this.aqy.Size = new System.Drawing.Size(82, 24);
            this.aqy.TabIndex = 1;
            this.aqy.Text = "安全员：";
            // 
            // textxmjl
            // 
            this.textxmjl.Location = new System.Drawing.Point(222, 120);
            this.textxmjl.Margin = new System.Windows.Forms.Padding(4);
            this.textxmjl.Name = "textxmjl";
            this.textxmjl.ReadOnly = true;
            this.textxmjl.Size = new System.Drawing.Size(437, 31);
            this.textxmjl.TabIndex = 2;
            // 
            // textaqy
            // 
            this.textaqy.Location = new System.Drawing.Point(222, 230);
            this.textaqy.Margin = new System.Windows.Forms.Padding(4);
            this.textaqy.Name = "textaqy";
            this.textaqy.ReadOnly = true;
            this.textaqy.Size = new System.Drawing.Size(437, 31);
            this.textaqy.TabIndex = 3;
            // 
            // textxmjlid
            // 
            this.textxmjlid.Location = new System.Drawing.Point(222, 174);
            this.textxmjlid.Margin = new System.Windows.Forms.Padding(4);
            this.textxmjlid.Name = "textxmjlid";
            this.textxmjlid.ReadOnly = true;
            this.textxmjlid.Size = new System.Drawing.Size(437, 31);
            this.textxmjlid.TabIndex = 5;
            // 
            // xmjlid
            // 
            this.xmjlid.AutoSize = true;
            this.xmjlid.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.xmjlid.ForeColor = System.Drawing.Color.Black;
            this.xmjlid.Location = new System.Drawing.Point(28, 178);
            this.xmjlid.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.xmjlid.Name = "xmjlid";
            this.xmjlid.Size = new System.Drawing.Size(172, 24);
            this.xmjlid.TabIndex = 4;
            this.xmjlid.Text = "项目经理身份证号：";
            // 
            // textaqyid
            // 
            this.textaqyid.Location = new System.Drawing.Point(222, 286);
            this.textaqyid.Margin = new System.Windows.Forms.Padding(4);
            this.textaqyid.Name = "textaqyid";
            this.textaqyid.ReadOnly = true;
            this.textaqyid.Size = new System.Drawing.Size(437, 31);
            this.textaqyid.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(46, 291);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 24);
            this.label2.TabIndex = 6;
            this.label2.Text = "安全员身份证号：";
            // 
            // Btn_OK
            // 
            this.Btn_OK.BackColor = System.Drawing.Color.CornflowerBlue;
            this.Btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_OK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn_OK.Location = new System.Drawing.Point(208, 352);
            this.Btn_OK.Margin = new System.Windows.Forms.Padding(4);
            this.Btn_OK.Name = "Btn_OK";
            this.Btn_OK.Size = new System.Drawing.Size(130, 46);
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
            this.button2.Location = new System.Drawing.Point(490, 352);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(129, 46);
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
            this.label1.Location = new System.Drawing.Point(46, 28);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(622, 24);
            this.label1.TabIndex = 10;
            this.label1.Text = "您本次投标拟投入的项目经理和专职安全员如下，如有问题请返回项目经理简";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(46, 69);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(316, 24);
            this.label3.TabIndex = 11;
            this.label3.Text = "历表和安全生产考核合格证重新挑选。";
            // 
            // frmChooseXMJL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(758, 477);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "frmChooseXMJL";
            this.Text = "项目经理及安全员确认";
            this.Load += new System.EventHandler(this.frmChooseXMJL_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label aqy;
        private System.Windows.Forms.Label xmjl;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.TextBox textaqyid;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textxmjlid;
        private System.Windows.Forms.Label xmjlid;
        private System.Windows.Forms.TextBox textaqy;
        private System.Windows.Forms.TextBox textxmjl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
    }
}

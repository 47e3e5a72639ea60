namespace TorveRex.UI.FenreVik
{
    partial class frmChooseZCBXMJL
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
            this.ZCBXMJL = new System.Windows.Forms.Label();
            this.SGXMJL = new System.Windows.Forms.Label();
            this.TEXTZCBXMJL = new System.Windows.Forms.TextBox();
            this.TEXTSGXMJL = new System.Windows.Forms.TextBox();
            this.TEXTZCBXMJLID = new System.Windows.Forms.TextBox();
            this.ZCBXMJLID = new System.Windows.Forms.Label();
            this.TEXTSGXMJLID = new System.Windows.Forms.TextBox();
            this.SGXMJLID = new System.Windows.Forms.Label();
            this.Btn_OK = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.TEXTSJFZR = new System.Windows.Forms.TextBox();
            this.SJFZR = new System.Windows.Forms.Label();
            this.TEXTAQYID = new System.Windows.Forms.TextBox();
            this.AQYID = new System.Windows.Forms.Label();
            this.TEXTAQY = new System.Windows.Forms.TextBox();
            this.TEXTSJFZRID = new System.Windows.Forms.TextBox();
            this.AQY = new System.Windows.Forms.Label();
            this.SJFZRID = new System.Windows.Forms.Label();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.TEXTAQYID);
            this.mainPanel.Controls.Add(this.AQYID);
            this.mainPanel.Controls.Add(this.TEXTAQY);
            this.mainPanel.Controls.Add(this.TEXTSJFZRID);
            this.mainPanel.Controls.Add(this.AQY);
            this.mainPanel.Controls.Add(this.SJFZRID);
            this.mainPanel.Controls.Add(this.TEXTSJFZR);
            this.mainPanel.Controls.Add(this.SJFZR);
            this.mainPanel.Controls.Add(this.label3);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Controls.Add(this.button2);
            this.mainPanel.Controls.Add(this.Btn_OK);
            this.mainPanel.Controls.Add(this.TEXTSGXMJLID);
            this.mainPanel.Controls.Add(this.SGXMJLID);
            this.mainPanel.Controls.Add(this.TEXTZCBXMJLID);
            this.mainPanel.Controls.Add(this.ZCBXMJLID);
            this.mainPanel.Controls.Add(this.TEXTSGXMJL);
            this.mainPanel.Controls.Add(this.TEXTZCBXMJL);
            this.mainPanel.Controls.Add(this.SGXMJL);
            this.mainPanel.Controls.Add(this.ZCBXMJL);
            this.mainPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.mainPanel.Margin = new System.Windows.Forms.Padding(6);
            this.mainPanel.Size = new System.Drawing.Size(753, 501);
            // 
            // ZCBXMJL
            // 
            this.ZCBXMJL.AutoSize = true;
            this.ZCBXMJL.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZCBXMJL.ForeColor = System.Drawing.Color.Black;
            this.ZCBXMJL.Location = new System.Drawing.Point(95, 124);
            this.ZCBXMJL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ZCBXMJL.Name = "ZCBXMJL";
            this.ZCBXMJL.Size = new System.Drawing.Size(129, 20);
            this.ZCBXMJL.TabIndex = 0;
            this.ZCBXMJL.Text = "总承包项目经理：";
            // 
            // SGXMJL
            // 
            this.SGXMJL.AutoSize = true;
            this.SGXMJL.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SGXMJL.ForeColor = System.Drawing.Color.Black;
            this.SGXMJL.Location = new System.Drawing.Point(106, 194);
            this.SGXMJL.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SGXMJL.Name = "SGXMJL";
            this.SGXMJL.Size = new System.Drawing.Size(114, 20);
            this.SGXMJL.TabIndex = 1;
            this.SGXMJL.Text = "施工项目经理：";
            // 
            // TEXTZCBXMJL
            // 
            this.TEXTZCBXMJL.Location = new System.Drawing.Point(262, 121);
            this.TEXTZCBXMJL.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTZCBXMJL.Name = "TEXTZCBXMJL";
            this.TEXTZCBXMJL.ReadOnly = true;
            this.TEXTZCBXMJL.Size = new System.Drawing.Size(437, 27);
            this.TEXTZCBXMJL.TabIndex = 2;
            // 
            // TEXTSGXMJL
            // 
            this.TEXTSGXMJL.Location = new System.Drawing.Point(262, 191);
            this.TEXTSGXMJL.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTSGXMJL.Name = "TEXTSGXMJL";
            this.TEXTSGXMJL.ReadOnly = true;
            this.TEXTSGXMJL.Size = new System.Drawing.Size(437, 27);
            this.TEXTSGXMJL.TabIndex = 3;
            // 
            // TEXTZCBXMJLID
            // 
            this.TEXTZCBXMJLID.Location = new System.Drawing.Point(262, 156);
            this.TEXTZCBXMJLID.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTZCBXMJLID.Name = "TEXTZCBXMJLID";
            this.TEXTZCBXMJLID.ReadOnly = true;
            this.TEXTZCBXMJLID.Size = new System.Drawing.Size(437, 27);
            this.TEXTZCBXMJLID.TabIndex = 5;
            // 
            // ZCBXMJLID
            // 
            this.ZCBXMJLID.AutoSize = true;
            this.ZCBXMJLID.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZCBXMJLID.ForeColor = System.Drawing.Color.Black;
            this.ZCBXMJLID.Location = new System.Drawing.Point(35, 159);
            this.ZCBXMJLID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ZCBXMJLID.Name = "ZCBXMJLID";
            this.ZCBXMJLID.Size = new System.Drawing.Size(189, 20);
            this.ZCBXMJLID.TabIndex = 4;
            this.ZCBXMJLID.Text = "总承包项目经理身份证号：";
            // 
            // TEXTSGXMJLID
            // 
            this.TEXTSGXMJLID.Location = new System.Drawing.Point(262, 226);
            this.TEXTSGXMJLID.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTSGXMJLID.Name = "TEXTSGXMJLID";
            this.TEXTSGXMJLID.ReadOnly = true;
            this.TEXTSGXMJLID.Size = new System.Drawing.Size(437, 27);
            this.TEXTSGXMJLID.TabIndex = 7;
            // 
            // SGXMJLID
            // 
            this.SGXMJLID.AutoSize = true;
            this.SGXMJLID.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SGXMJLID.ForeColor = System.Drawing.Color.Black;
            this.SGXMJLID.Location = new System.Drawing.Point(46, 229);
            this.SGXMJLID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SGXMJLID.Name = "SGXMJLID";
            this.SGXMJLID.Size = new System.Drawing.Size(174, 20);
            this.SGXMJLID.TabIndex = 6;
            this.SGXMJLID.Text = "施工项目经理身份证号：";
            // 
            // Btn_OK
            // 
            this.Btn_OK.BackColor = System.Drawing.Color.CornflowerBlue;
            this.Btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_OK.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Btn_OK.Location = new System.Drawing.Point(180, 421);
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
            this.button2.Location = new System.Drawing.Point(462, 421);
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
            this.label1.Size = new System.Drawing.Size(519, 20);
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
            this.label3.Size = new System.Drawing.Size(264, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "历表和安全生产考核合格证重新挑选。";
            // 
            // TEXTSJFZR
            // 
            this.TEXTSJFZR.Location = new System.Drawing.Point(262, 261);
            this.TEXTSJFZR.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTSJFZR.Name = "TEXTSJFZR";
            this.TEXTSJFZR.ReadOnly = true;
            this.TEXTSJFZR.Size = new System.Drawing.Size(437, 27);
            this.TEXTSJFZR.TabIndex = 13;
            // 
            // SJFZR
            // 
            this.SJFZR.AutoSize = true;
            this.SJFZR.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SJFZR.ForeColor = System.Drawing.Color.Black;
            this.SJFZR.Location = new System.Drawing.Point(121, 264);
            this.SJFZR.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SJFZR.Name = "SJFZR";
            this.SJFZR.Size = new System.Drawing.Size(99, 20);
            this.SJFZR.TabIndex = 12;
            this.SJFZR.Text = "设计负责人：";
            // 
            // TEXTAQYID
            // 
            this.TEXTAQYID.Location = new System.Drawing.Point(262, 366);
            this.TEXTAQYID.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTAQYID.Name = "TEXTAQYID";
            this.TEXTAQYID.ReadOnly = true;
            this.TEXTAQYID.Size = new System.Drawing.Size(437, 27);
            this.TEXTAQYID.TabIndex = 21;
            // 
            // AQYID
            // 
            this.AQYID.AutoSize = true;
            this.AQYID.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AQYID.ForeColor = System.Drawing.Color.Black;
            this.AQYID.Location = new System.Drawing.Point(95, 369);
            this.AQYID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.AQYID.Name = "AQYID";
            this.AQYID.Size = new System.Drawing.Size(129, 20);
            this.AQYID.TabIndex = 20;
            this.AQYID.Text = "安全员身份证号：";
            // 
            // TEXTAQY
            // 
            this.TEXTAQY.Location = new System.Drawing.Point(262, 331);
            this.TEXTAQY.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTAQY.Name = "TEXTAQY";
            this.TEXTAQY.ReadOnly = true;
            this.TEXTAQY.Size = new System.Drawing.Size(437, 27);
            this.TEXTAQY.TabIndex = 17;
            // 
            // TEXTSJFZRID
            // 
            this.TEXTSJFZRID.Location = new System.Drawing.Point(262, 296);
            this.TEXTSJFZRID.Margin = new System.Windows.Forms.Padding(4);
            this.TEXTSJFZRID.Name = "TEXTSJFZRID";
            this.TEXTSJFZRID.ReadOnly = true;
            this.TEXTSJFZRID.Size = new System.Drawing.Size(437, 27);
            this.TEXTSJFZRID.TabIndex = 16;
            // 
            // AQY
            // 
            this.AQY.AutoSize = true;
            this.AQY.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AQY.ForeColor = System.Drawing.Color.Black;
            this.AQY.Location = new System.Drawing.Point(121, 334);
            this.AQY.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.AQY.Name = "AQY";
            this.AQY.Size = new System.Drawing.Size(99, 20);
            this.AQY.TabIndex = 15;
            this.AQY.Text = "专职安全员：";
            // 
            // SJFZRID
            // 
            this.SJFZRID.AutoSize = true;
            this.SJFZRID.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SJFZRID.ForeColor = System.Drawing.Color.Black;
            this.SJFZRID.Location = new System.Drawing.Point(61, 299);
            this.SJFZRID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.SJFZRID.Name = "SJFZRID";
            this.SJFZRID.Size = new System.Drawing.Size(159, 20);
            this.SJFZRID.TabIndex = 14;
            this.SJFZRID.Text = "设计负责人身份证号：";
            // 
            // frmChooseZCBXMJL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 534);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "frmChooseZCBXMJL";
            this.Text = "项目经理及安全员确认";
            this.Load += new System.EventHandler(this.frmChooseXMJL_Load);
            this.Controls.SetChildIndex(this.mainPanel, 0);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label SGXMJL;
        private System.Windows.Forms.Label ZCBXMJL;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button Btn_OK;
        private System.Windows.Forms.TextBox TEXTSGXMJLID;
        private System.Windows.Forms.Label SGXMJLID;
        private System.Windows.Forms.TextBox TEXTZCBXMJLID;
        private System.Windows.Forms.Label ZCBXMJLID;
        private System.Windows.Forms.TextBox TEXTSGXMJL;
        private System.Windows.Forms.TextBox TEXTZCBXMJL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TEXTAQYID;
        private System.Windows.Forms.Label AQYID;
        private System.Windows.Forms.TextBox TEXTAQY;
        private System.Windows.Forms.TextBox TEXTSJFZRID;
        private System.Windows.Forms.Label AQY;
        private System.Windows.Forms.Label SJFZRID;
        private System.Windows.Forms.TextBox TEXTSJFZR;
        private System.Windows.Forms.Label SJFZR;

    }
}

/*
 * Shows a dialog with two checkboxes and copies their states into QDFXB and QDJSB only when the OK
 * button is clicked, then closes. Callers read these properties after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.MiriRix
{
    public   class Choose:BaseForm
    {
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.CheckBox CBFXB;
        protected System.Windows.Forms.CheckBox CBJSB;
        private System.Windows.Forms.Button btn_OK;
        

        private  bool qDFXB;

        public bool QDFXB
        {
          get { return qDFXB; }
          set { qDFXB = value; }
        }

        

        private bool qDJSB;
        public bool QDJSB
        {
            get { return qDJSB; }
            set { qDJSB = value; }
        }
        

        public Choose()
        {
            InitializeComponent();
            
        }
       
        /// <summary>
        /// If the form closes any other way, the properties keep their earlier values, which are
        /// false unless a caller set them.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {

            qDFXB = CBFXB.Checked;
            qDJSB = CBJSB.Checked;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The controls go into the inherited mainPanel, with layout suspended until all of them
        /// are configured.
        /// </summary>
        private void InitializeComponent()
        {
            this.CBFXB = new System.Windows.Forms.CheckBox();
            this.CBJSB = new System.Windows.Forms.CheckBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.btn_OK);
            this.mainPanel.Controls.Add(this.CBJSB);
            this.mainPanel.Controls.Add(this.CBFXB);
         
            this.mainPanel.Size = new System.Drawing.Size(395, 111);
            
            this.CBFXB.AutoSize = true;
            this.CBFXB.ForeColor = System.Drawing.Color.Black;
            this.CBFXB.Location = new System.Drawing.Point(73, 30);
            this.CBFXB.Name = "CBFXB";
            this.CBFXB.Size = new System.Drawing.Size(84, 16);
            this.CBFXB.TabIndex = 0;
            this.CBFXB.Text = "打印分析表";
            this.CBFXB.UseVisualStyleBackColor = true;
            // 
            // CBJSB
            // 
            this.CBJSB.AutoSize = true;
            this.CBJSB.ForeColor = System.Drawing.Color.Black;
            this.CBJSB.Location = new System.Drawing.Point(73, 67);
            this.CBJSB.Name = "CBJSB";
            this.CBJSB.Size = new System.Drawing.Size(84, 16);
            this.CBJSB.TabIndex = 1;
            this.CBJSB.Text = "打印计算表";
            this.CBJSB.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            this.btn_OK.ForeColor = System.Drawing.Color.Black;
            this.btn_OK.Location = new System.Drawing.Point(275, 67);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
           
            // 
            // Choose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(403, 144);
            this.Name = "Choose";
            this.Text = "是否打印计算表和分析表";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

       

    }

}

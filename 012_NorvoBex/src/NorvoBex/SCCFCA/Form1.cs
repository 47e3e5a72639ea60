/*
 * Designer-built form that places one AxDeCryptAx control and restores its saved OCX state from
 * the form's resources, keeping the control's setup between BeginInit and EndInit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoBex.SCCFCA
{
    public class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components only when called with disposing true, and then always runs
        /// the base Dispose.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axDeCryptAx1 = new NorvoBex.SCCFCA.AxDeCryptAxLib.AxDeCryptAx();
            ((System.ComponentModel.ISupportInitialize)(this.axDeCryptAx1)).BeginInit();
            this.SuspendLayout();
            // 
            // axDeCryptAx1
            // 
            this.axDeCryptAx1.Enabled = true;
            this.axDeCryptAx1.Location = new System.Drawing.Point(111, 57);
            this.axDeCryptAx1.Name = "axDeCryptAx1";
            this.axDeCryptAx1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axDeCryptAx1.OcxState")));
            this.axDeCryptAx1.Size = new System.Drawing.Size(100, 50);
            this.axDeCryptAx1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 261);
            this.Controls.Add(this.axDeCryptAx1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axDeCryptAx1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public NorvoBex.SCCFCA.AxDeCryptAxLib.AxDeCryptAx axDeCryptAx1;
    }

}

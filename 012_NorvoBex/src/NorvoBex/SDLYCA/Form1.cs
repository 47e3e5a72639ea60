/*
 * Designer-built form that creates one AxJITDSign control and restores that control's saved
 * OcxState from the form's resources. The control field is public so that SDLYCAImp can take the
 * control after constructing the form.
 */
using System.Windows.Forms;

namespace NorvoBex.SDLYCA {
    public class Form1 : System.Windows.Forms.Form {
#region Windows 窗体设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        public AxJITDSIGNLib.QUAVINO.AxJITDSign axJITDSign1;


        public Form1() {
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axJITDSign1 = new AxJITDSIGNLib.QUAVINO.AxJITDSign();
            ((System.ComponentModel.ISupportInitialize)(this.axJITDSign1)).BeginInit();
            this.SuspendLayout();
            // 
            // axJITDSign1
            // 
            this.axJITDSign1.Enabled = true;
            this.axJITDSign1.Location = new System.Drawing.Point(82, 108);
            this.axJITDSign1.Name = "axJITDSign1";
            this.axJITDSign1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axJITDSign1.OcxState")));
            this.axJITDSign1.Size = new System.Drawing.Size(100, 50);
            this.axJITDSign1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.axJITDSign1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axJITDSign1)).EndInit();
            this.ResumeLayout(false);

        }

#endregion
    }
}

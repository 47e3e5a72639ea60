/*
 * Hosts the ActiveX security control on a form. The control's saved state is loaded from the
 * form's resources during construction.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoBex
{
    class NMCAFrm : Form
    {
        /// <summary>
        /// This field is public so NMCAImp can take the control right after constructing the form.
        /// </summary>
        public AxAXSECURITYLib.AxAXSecurity axAXSecurity1;
        private System.ComponentModel.IContainer components = null;

        public NMCAFrm()
        {
            InitializeComponent();

        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NMCAFrm));
            this.axAXSecurity1 = new AxAXSECURITYLib.AxAXSecurity();
            ((System.ComponentModel.ISupportInitialize)(this.axAXSecurity1)).BeginInit();
            this.SuspendLayout();
            // 
            // axAXSecurity1
            // 
            this.axAXSecurity1.Enabled = true;
            this.axAXSecurity1.Location = new System.Drawing.Point(64, 103);
            this.axAXSecurity1.Name = "axAXSecurity1";
            this.axAXSecurity1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAXSecurity1.OcxState")));
            this.axAXSecurity1.Size = new System.Drawing.Size(100, 50);
            this.axAXSecurity1.TabIndex = 0;
            // 
            // NMCAFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.axAXSecurity1);
            this.Name = "Form2";
            this.Text = "Form2";
            ((System.ComponentModel.ISupportInitialize)(this.axAXSecurity1)).EndInit();
            this.ResumeLayout(false);
        }
    }

}

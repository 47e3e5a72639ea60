/*
 * A Windows Forms form whose only job here is to host the AXSecurity ActiveX control;
 * JLCAImp.CAInit creates one and takes its control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoBex.JLCA
{
    public class JLFrm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public so JLCAImp can read it; it is created in InitializeComponent.
        /// </summary>
        public AxAXSECURITYLib.JL.AxAXSecurity axAXSecurity1;

        public JLFrm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JLFrm));
            this.axAXSecurity1 = new AxAXSECURITYLib.JL.AxAXSecurity();
            ((System.ComponentModel.ISupportInitialize)(this.axAXSecurity1)).BeginInit();
            this.SuspendLayout();
            // axAXSecurity1
            this.axAXSecurity1.Enabled = true;
            this.axAXSecurity1.Location = new System.Drawing.Point(36, 12);
            this.axAXSecurity1.Name = "axAXSecurity1";
            this.axAXSecurity1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAXSecurity1.OcxState")));
            this.axAXSecurity1.Size = new System.Drawing.Size(204, 164);
            this.axAXSecurity1.TabIndex = 0;
            // JLFrm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.axAXSecurity1);
            this.Name = "JLFrm";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axAXSecurity1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}

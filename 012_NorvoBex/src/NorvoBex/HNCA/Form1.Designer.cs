namespace NorvoBex.HNCA
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axHncaCtrl1 = new AxHncaCtrlLib.AxHncaCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.axHncaCtrl1)).BeginInit();
            this.SuspendLayout();
            // 
            // axHncaCtrl1
            // 
            this.axHncaCtrl1.Enabled = true;
            this.axHncaCtrl1.Location = new System.Drawing.Point(110, 79);
            this.axHncaCtrl1.Name = "axHncaCtrl1";
            this.axHncaCtrl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axHncaCtrl1.OcxState")));
            this.axHncaCtrl1.Size = new System.Drawing.Size(100, 50);
            this.axHncaCtrl1.TabIndex = 0;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(363, 262);
            this.Controls.Add(this.axHncaCtrl1);
            this.Name = "Form1";
            this.Text = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axHncaCtrl1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

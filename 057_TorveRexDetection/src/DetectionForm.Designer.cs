namespace TorveRex.Detection
{
    partial class DetectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(800, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Size = new System.Drawing.Size(800, 402);
            // 
            // DetectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "DetectionForm";
            this.Text = "DetectionForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}

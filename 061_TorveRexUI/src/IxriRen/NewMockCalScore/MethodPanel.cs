/*
 * Shows a calculation method's description and one editable row per parameter inside a scrolling
 * flow panel, and writes each edit back to the parameter objects. SetMethod stores the method,
 * removes the rows built for the previous method through ClearControl, sets the description label,
 * then calls RenderingParamter once per parameter. Each row is its own flow panel holding an icon,
 * a name label, a numeric box and a unit label. SizeChanged keeps the description label 30 pixels
 * narrower than the control.
 */
using DSkin.Controls;
using TorveRex.Bizlogic;
using System;

using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace TorveRex.UI.IxriRen.NewMockCalScore
{
    public partial class MethodPanel : DSkinUserControl
    {
        /// <summary>
        /// Method currently shown, as set by SetMethod; may be null.
        /// </summary>
        protected BaseCalMethod calMethod;
        public MethodPanel()
        {
            InitializeComponent();
        }

        private void MethodPanel_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
        }
        private void MethodPanel_SizeChanged(object sender, EventArgs e)
        {
            // For example, a 700-pixel-wide control gives a 670-pixel label.
            lblMethodDesp.Width = this.Width - 30;
        }

        public void SetMethod(BaseCalMethod method)
        {
            this.calMethod = method;
            // Clearing happens before the null check, so passing null leaves an empty panel.
            ClearControl();

            if (method != null)
            {

                // Entries of MethodDescription are joined with CRLF, so each shows on its own
                // line.
                lblMethodDesp.Text= string.Join("\r\n", calMethod.MethodDescription);
                foreach (var parm in calMethod.Parameters)
                {
                    RenderingParamter(parm);
                }
            }
        }

        protected void ClearControl()
        {
            lblMethodDesp.Text = "";
            // ToList takes a snapshot so rows can be removed without changing the collection being
            // looped over; only DSkinFlowLayoutPanel children are removed, so the description
            // label stays.
            foreach (DSkinFlowLayoutPanel panel in pnlOfficeInfo.Controls.OfType<DSkinFlowLayoutPanel>().ToList())
            {
                pnlOfficeInfo.Controls.Remove(panel);
                // Removed rows are disposed here, since nothing else holds them after removal.
                panel.Dispose();
            }
        }

        /// <summary>
        /// Builds one parameter row; its control names are suffixed with ParmName.
        /// </summary>
        protected void RenderingParamter(FormulaParameter parm)
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MethodPanel));
            DSkinPictureBox iconImg = new DSkinPictureBox();
            DSkinLabel label = new DSkinLabel();
            DSkinNumericUpDown numeric = new DSkinNumericUpDown();
            DSkinLabel unitLabel = new DSkinLabel();

            DSkinFlowLayoutPanel parmPanel = new DSkinFlowLayoutPanel();
            // The row is added before its children are configured; the flow layout places it after
            // the description label and any earlier rows.
            this.pnlOfficeInfo.Controls.Add(parmPanel);

            iconImg.BackgroundImage = TorveRex.Bizlogic.Properties.Resources.blueTip;
            iconImg.BackgroundImageLayout = ImageLayout.Center;
            iconImg.Location = new System.Drawing.Point(3, 8);
            iconImg.Size = new System.Drawing.Size(23, 21);

            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.AutoEllipsis = true;
            label.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            label.ForeColor = Color.FromArgb(51, 51, 51);
            label.Location = new Point(32, 8);
            label.Margin = new Padding(3, 3, 0, 3);
            label.Name = "parmLabel_" + parm.ParmName;
            label.Size = new Size(95, 21);
            label.Text = parm.ParmDescription;
            label.TextAlign = ContentAlignment.MiddleLeft;

            numeric.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            numeric.BackColor = Color.White;
            numeric.BitmapCache = false;
            numeric.DuiBackgroundRender.BorderColor = Color.FromArgb(217, 217, 217);
            numeric.DuiBackgroundRender.Radius = 4;
            numeric.DuiBackgroundRender.RenderBorders = true;
            numeric.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            numeric.ForeColor = Color.FromArgb(37, 38, 38);
            numeric.Location = new Point(130, 5);
            numeric.Margin = new Padding(3, 0, 0, 0);
            numeric.Name = "parmTextBox_" + parm.ParmName;
            numeric.RightBottom = null;
            numeric.Size = new Size(120, 27);
            numeric.TextAlign = HorizontalAlignment.Right;
            // The bounds are assigned before Value so Value is applied within this parameter's
            // range.
            numeric.Maximum = parm.MaxValue;
            numeric.Minimum = parm.MinValue;
            numeric.Value = parm.Value;
            // The handler captures parm, so every change is written straight into the parameter
            // object held by calMethod, with no separate save step.
            numeric.ValueChanged += (serder, e) =>
            {
                parm.Value = ((DSkinNumericUpDown)serder).Value;
            };

            unitLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            unitLabel.AutoEllipsis = true;
            unitLabel.Font = new Font("微软雅黑", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            unitLabel.ForeColor = Color.FromArgb(51, 51, 51);
            unitLabel.Location = new Point(327, 8);
            unitLabel.Margin = new Padding(3, 3, 0, 3);
            unitLabel.Name = "unitLabel_" + parm.ParmName;
            unitLabel.Size = new Size(29, 21);
            unitLabel.Text = parm.ParmUnit;
            unitLabel.TextAlign = ContentAlignment.MiddleLeft;

            parmPanel.BackColor = System.Drawing.Color.Transparent;
            parmPanel.BitmapCache = false;
            parmPanel.Controls.Add(iconImg);
            parmPanel.Controls.Add(label);
            parmPanel.Controls.Add(numeric);
            parmPanel.Controls.Add(unitLabel);
            parmPanel.Name = "parmPanel_" + parm.ParmName;
            parmPanel.Padding = new Padding(0, 0, 0, 0);
            // Row width is taken from the control width at render time, e.g. 700 gives 650;
            // SizeChanged does not resize existing rows.
            parmPanel.Size = new Size(this.Width - 50, 38);
            parmPanel.ResumeLayout(false);
            parmPanel.PerformLayout();
        }
    }
}

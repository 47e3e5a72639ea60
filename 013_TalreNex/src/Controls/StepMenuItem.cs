using System.Drawing;
using System.Windows.Forms;
using DSkin.DirectUI;

namespace TalreNex.Controls
{
    /// <summary>
    /// One step of a horizontal step menu (written from its caller 081
    /// OptStepMenu): the step button showing the step's name, the arrow to the next step right of
    /// it, and an optional line under the step (IsShowLine). The menu sets the images and colours.
    /// </summary>
    public class StepMenuItem : DuiBaseControl
    {
        public DuiButton btnStep = new DuiButton { Name = "btnStep", Size = new Size(130, 60), Location = new Point(0, 0), TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
        public DuiLabel lblArrow = new DuiLabel { Name = "lblArrow", Size = new Size(30, 60), Location = new Point(130, 0), BackgroundImageLayout = ImageLayout.Center };
        private readonly DuiLabel lblLine = new DuiLabel { Name = "lblLine", Size = new Size(130, 1), Location = new Point(0, 59), BackColor = Color.FromArgb(230, 230, 230), Visible = false };

        public StepMenuItem(string stepName)
        {
            Size = new Size(160, 60);
            btnStep.Text = stepName;
            Controls.Add(btnStep);
            Controls.Add(lblArrow);
            Controls.Add(lblLine);
        }

        /// <summary>Shows the line under the step.</summary>
        public bool IsShowLine
        {
            get { return lblLine.Visible; }
            set { lblLine.Visible = value; }
        }
    }
}

// The group title row of the check list, written from DetectionPage(New)'s use:
// a docked row showing one label, tagged with the check group it heads.
using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TorveRex.Detection.Component
{
    public class TitleUserControl : DSkinUserControl
    {
        private readonly Label lblTitle = new Label();

        /// <summary>The check group (checkitemtype) this title heads.</summary>
        public string GroupName { get; set; }

        public TitleUserControl()
        {
            Height = 30;
            lblTitle.AutoSize = false;
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.Font = new Font("微软雅黑", 10.5F, FontStyle.Bold);
            Controls.Add(lblTitle);
        }

        /// <summary>With changeTitleColor set the title is drawn black (as NewCheckResult does).</summary>
        public TitleUserControl(bool changeTitleColor) : this()
        {
            if (changeTitleColor)
                lblTitle.ForeColor = Color.Black;
        }

        public void setControlChildLabel(string txt)
        {
            lblTitle.Text = txt;
        }
    }
}

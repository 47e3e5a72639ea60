// One section of a multi-section tender file in 061's frmNew list
// (a check box and the section's "number|name"), written from that caller.
using System.Drawing;
using DSkin.DirectUI;

namespace TalreNex.Template
{
    public class BDListItemTemplate : DuiBaseControl
    {
        /// <summary>Ticked: this section is the one the project is made for.</summary>
        public DuiCheckBox chk = new DuiCheckBox { Size = new Size(20, 24), Location = new Point(4, 0) };
        /// <summary>The section's number and name.</summary>
        public DuiLabel BDInfo = new DuiLabel { Size = new Size(400, 24), Location = new Point(28, 0) };

        public BDListItemTemplate()
        {
            Size = new Size(430, 24);
            Controls.Add(chk);
            Controls.Add(BDInfo);
        }
    }
}

// The dialog frmXMLQD (湖州 bill) asks before printing the bill, with its caption set by the
// caller: which analysis report to print with it (QDFXB: the bill's unit-price analysis; DJQDFXB: the
// unit-price bill's analysis). Written from that caller, which reads the two choices after ShowDialog.
using System.Windows.Forms;

namespace TorveRex.UI.MiriRix
{
    public class HZChoosenew : Form
    {
        private readonly CheckBox chkQDFX = new CheckBox { Text = "工程量清单单价分析表", AutoSize = true, Left = 20, Top = 20 };
        private readonly CheckBox chkDJQDFX = new CheckBox { Text = "单价清单分析表", AutoSize = true, Left = 20, Top = 50 };

        public HZChoosenew()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 130);
            Button btnOK = new Button { Text = "确定", Left = 110, Top = 90, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { chkQDFX, chkDJQDFX, btnOK });
            AcceptButton = btnOK;
        }

        /// <summary>Print the bill's unit-price analysis.</summary>
        public bool QDFXB { get { return chkQDFX.Checked; } }
        /// <summary>Print the unit-price bill's analysis.</summary>
        public bool DJQDFXB { get { return chkDJQDFX.Checked; } }
    }
}

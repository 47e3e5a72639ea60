// The certificate PIN dialog, written from its callers: shown as a dialog,
// OK hands the typed PIN back through UserPin.
using System;
using System.Windows.Forms;

namespace TorveRex.Detection.Component
{
    public class InputForm : Form
    {
        private readonly TextBox txtPin = new TextBox();

        public string UserPin { get; private set; }

        public InputForm()
        {
            Text = "请输入证书PIN码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 110);
            Label lbl = new Label { Text = "PIN码：", Left = 20, Top = 22, Width = 60 };
            txtPin.SetBounds(80, 18, 190, 24);
            txtPin.UseSystemPasswordChar = true;
            Button btnOK = new Button { Text = "确定", Left = 110, Top = 65, Width = 75 };
            Button btnCancel = new Button { Text = "取消", Left = 195, Top = 65, Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lbl, txtPin, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            UserPin = txtPin.Text;
            DialogResult = DialogResult.OK;
        }
    }
}

// ParameterWindow, missing from the first commit. Written from its callers (the
// ribbon's Upload, SetupBarcode and replaceBarcode buttons), which only build it with a caption and show
// it modally: a dialog titled with that caption taking one value.
using System.Windows.Forms;

namespace ElteVik
{
    public class ParameterWindow : Form
    {
        private readonly TextBox txtValue = new TextBox();

        public ParameterWindow(string caption)
        {
            Text = caption;
            Width = 360;
            Height = 120;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            txtValue.SetBounds(12, 12, 320, 21);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            ok.SetBounds(176, 44, 75, 23);
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.SetBounds(257, 44, 75, 23);
            Controls.AddRange(new Control[] { txtValue, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>The value entered.</summary>
        public string Value { get { return txtValue.Text; } }
    }
}

// Written from its callers: the PIN dialog (frmPassWord) and the
// hidden forms that host a vendor's ActiveX control, for the vendor classes whose form file is
// not in the part (JXCA, SDCA, SZCA, SELBEVEX). Built like the part's own HNCA/SDLYCA Form1.
using System.Windows.Forms;

namespace NorvoBex
{
    /// <summary>Asks for the key's PIN; passText holds what was typed when the dialog closed.</summary>
    public class frmPassWord : Form
    {
        public string passText = "";
        private TextBox txtPass;

        public frmPassWord()
        {
            txtPass = new TextBox();
            txtPass.PasswordChar = '*';
            txtPass.SetBounds(12, 12, 200, 21);
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.SetBounds(137, 40, 75, 23);
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Click += (s, e) => { passText = txtPass.Text; };
            AcceptButton = btnOK;
            Controls.Add(txtPass);
            Controls.Add(btnOK);
            ClientSize = new System.Drawing.Size(224, 75);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "请输入证书密码";
        }
    }

    /// <summary>Adds an ActiveX control to a hidden host form, as the designer code does.</summary>
    internal static class AxHostForm
    {
        internal static T Add<T>(Form form, T ax) where T : AxHost
        {
            ((System.ComponentModel.ISupportInitialize)ax).BeginInit();
            ax.Enabled = true;
            ax.Size = new System.Drawing.Size(100, 50);
            form.Controls.Add(ax);
            ((System.ComponentModel.ISupportInitialize)ax).EndInit();
            return ax;
        }
    }
}

namespace NorvoBex.JXCA
{
    public class Form1 : Form
    {
        public AxJITDSIGNLib_JXCA.AxJITDSign axJITDSign2;
        public Form1() { axJITDSign2 = AxHostForm.Add(this, new AxJITDSIGNLib_JXCA.AxJITDSign()); }
    }
}

namespace NorvoBex.SDCA
{
    /// <summary>Hosts the signing control; shown as a dialog it asks for the PIN (passText).</summary>
    public class Form1 : frmPassWord
    {
        public AxJITDSIGNLib.AxJITDSign axJITDSign1;
        public Form1() { axJITDSign1 = AxHostForm.Add(this, new AxJITDSIGNLib.AxJITDSign()); }
    }

    public class Form2 : Form
    {
        public AxJITSECURITYTOOLLib.AxJITSecurityTool axJITSecurityTool1;
        public Form2() { axJITSecurityTool1 = AxHostForm.Add(this, new AxJITSECURITYTOOLLib.AxJITSecurityTool()); }
    }
}

namespace NorvoBex.SZCA
{
    public class Form1 : Form
    {
        public AxSZCAPKIALib2.AxSZCAPKIA axSZCAPKIA1;
        public Form1() { axSZCAPKIA1 = AxHostForm.Add(this, new AxSZCAPKIALib2.AxSZCAPKIA()); }
    }
}

namespace NorvoBex.SELBEVEX
{
    public class Form1 : Form
    {
        public AxHNPRTLib.AxHNPRT axHNPRT1;
        public Form1() { axHNPRT1 = AxHostForm.Add(this, new AxHNPRTLib.AxHNPRT()); }
    }
}

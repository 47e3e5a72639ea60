// DetectionTool2's own dialogs and helpers that frmMain opens, missing from the repository.
// MessageBoxEx, ConstString, UpdateFxCallBack and InputForm are written from their use; the
// certificate, key-mode and uninstall windows and the CA connection are not known beyond their
// names, so creating them throws NotImplementedException.
using System;
using System.Windows.Forms;

namespace DetectionTool2.Forms
{
    /// <summary>The message box with the program's own button captions (the stand-in shows the standard ones).</summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, object[] buttonTexts)
        {
            return MessageBox.Show(owner, text, caption, buttons);
        }
    }

    /// <summary>Button captions.</summary>
    public static class ConstString
    {
        public const string 确定 = "确定";
        public const string 取消 = "取消";
    }

    public delegate void UpdateFxCallBack(string str);

    /// <summary>The certificate PIN dialog: OK hands the typed PIN back through UserPin.</summary>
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
            Button btnOK = new Button { Text = ConstString.确定, Left = 110, Top = 65, Width = 75 };
            Button btnCancel = new Button { Text = ConstString.取消, Left = 195, Top = 65, Width = 75, DialogResult = DialogResult.Cancel };
            btnOK.Click += delegate { UserPin = txtPin.Text; DialogResult = DialogResult.OK; };
            Controls.AddRange(new Control[] { lbl, txtPin, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }

    public class CAExistForm : Form
    {
        public CAExistForm()
        {
            throw new NotImplementedException("CAExistForm is not in the repository");
        }
    }

    public class CAExistForm2 : Form
    {
        public CAExistForm2()
        {
            throw new NotImplementedException("CAExistForm2 is not in the repository");
        }
    }

    public class CAMode : Form
    {
        public CAMode()
        {
            throw new NotImplementedException("CAMode is not in the repository");
        }
    }

    public class UninstallMsg : Form
    {
        public UninstallMsg()
        {
            throw new NotImplementedException("UninstallMsg is not in the repository");
        }
    }

    public class UninstallDeve
    {
        public void Show_UninstallDeveForm()
        {
            throw new NotImplementedException("UninstallDeve is not in the repository");
        }
    }

    public class UninstallkeyRSA
    {
        public void MainSB2Func()
        {
            throw new NotImplementedException("UninstallkeyRSA is not in the repository");
        }
    }

    public class ConnectParm
    {
        public void Connection()
        {
            throw new NotImplementedException("ConnectParm is not in the repository");
        }
    }
}

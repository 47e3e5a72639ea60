// Own code of LorroLin written for the build: the small input pieces the member-credential forms use, written from
// their callers (052 LocalZiLiaoSelector, 061 GetHuiYuanInfo and ComMessageBoxFun, 031 GetHuiYuanInfo):
// the login-name dialog and the unit-type tile.
using System;
using System.Drawing;
using System.Windows.Forms;
using TalreNex.Controls;
using TorveRex;

namespace LorroLin
{
    /// <summary>Asks for the member's login name (or a password / certificate number, per the caption).</summary>
    /// <summary>Asks for the member's identity card number (the credit library reads a person's data by it).</summary>
    public class InputHYSFZNo : InputHYLoginID
    {
        public InputHYSFZNo()
        {
            lblUserName.Text = "身份证号";
        }

        /// <summary>The number entered.</summary>
        public string SFZNo
        {
            get { return LoginID; }
            set { LoginID = value; }
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            if (SFZNo.Length == 0)
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("请输入身份证号码！");
                return;
            }
            base.btnOK_Click(sender, e);
        }
    }

    public class InputHYLoginID : BaseForm
    {
        public Label lblUserName;
        public NormalTextBox txtUserName;
        protected Button btnOK;
        protected Button btnCancel;

        public InputHYLoginID()
        {
            lblUserName = new Label { Name = "lblUserName", Text = "登录名", Location = new Point(20, 24), AutoSize = true };
            txtUserName = new NormalTextBox { Name = "txtUserName", Location = new Point(100, 18), Size = new Size(240, 30) };
            btnOK = new Button { Name = "btnOK", Text = "确定", Location = new Point(160, 70) };
            btnCancel = new Button { Name = "btnCancel", Text = "取消", Location = new Point(250, 70), DialogResult = DialogResult.Cancel };
            mainPanel.Controls.AddRange(new Control[] { lblUserName, txtUserName, btnOK, btnCancel });
            StartPosition = FormStartPosition.CenterParent;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) => btnOK_Click(s, e);
        }

        /// <summary>The text entered.</summary>
        public string LoginID
        {
            get { return txtUserName.Text.Trim(); }
            set { txtUserName.Text = value; }
        }

        protected virtual void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>A tile for one unit type; Tag holds the type code.</summary>
    public class OneHyControl : UserControl
    {
        public Label lblName;
        private bool isSelected;

        public OneHyControl(string description, string type)
        {
            Size = new Size(150, 40);
            Tag = type;
            BorderStyle = BorderStyle.FixedSingle;
            lblName = new Label { Name = "lblName", Text = description, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Controls.Add(lblName);
            IsSelected = false;
        }

        /// <summary>Chosen tile: drawn blue on white text.</summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                BackColor = value ? Color.FromArgb(46, 108, 249) : Color.White;
                lblName.ForeColor = value ? Color.White : Color.Black;
            }
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// The bidder-type dialog GetHuiYuanInfo shows before fetching member data (written from that caller):
    /// one radio button per code of the registry's ';'-separated <see cref="UserTypes"/>, labelled by its
    /// member-type name; <see cref="SelResult"/> comes in as the project's type (checked) and goes out as the picked code.
    /// </summary>
    public class SelUserType : Form
    {
        public string UserTypes { get; set; }

        public string SelResult { get; set; }

        private readonly FlowLayoutPanel panUserList = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(10) };

        public SelUserType()
        {
            Text = "选择身份类型";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(480, 160);
            Button btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            bottom.Controls.Add(btnCancel);
            bottom.Controls.Add(btnOK);
            Controls.Add(panUserList);
            Controls.Add(bottom);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (s, e) =>
            {
                foreach (Control c in panUserList.Controls)
                {
                    RadioButton rb = c as RadioButton;
                    if (rb != null && rb.Checked) SelResult = (string)rb.Tag;
                }
            };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string[] codes = (UserTypes ?? "").Trim().Split(';');
            if (string.IsNullOrEmpty(UserTypes)) codes[0] = "13";
            foreach (string code in codes)
            {
                int n;
                if (!int.TryParse(code, out n)) continue;
                RadioButton rb = new RadioButton { AutoSize = true, Tag = code, Text = ((LorroLin.GetHuiYuanInfo.Sys_DanWeiType)n).ToString() };
                rb.Checked = code == SelResult || (string.IsNullOrEmpty(SelResult) && panUserList.Controls.Count == 0);
                panUserList.Controls.Add(rb);
            }
        }
    }
}

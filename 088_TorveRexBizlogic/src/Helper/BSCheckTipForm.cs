// Written for TorveRex.Bizlogic: BSCheckTipForm, the home page's periodic prompt to run the
// bid self-check (AdvertisingHelper shows it at most once a week; OK opens the self-check module).
// Written from its one caller: sized from the home window, with the area; its pictures and texts
// are not in the sources, so it is a plain dialog with an OK and a Cancel button.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.Bizlogic.Helper
{
    public class BSCheckTipForm : Form
    {
        public string Area { get; private set; }

        public BSCheckTipForm(int homeWidth, int homeHeight, string area)
        {
            Area = area;
            Text = "标书自检";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(Math.Max(320, homeWidth / 3), Math.Max(160, homeHeight / 4));
            Label lbl = new Label { Text = "是否现在进行标书自检？", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(lbl);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}

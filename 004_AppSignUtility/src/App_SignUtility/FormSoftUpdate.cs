// Written from its caller (FormMain.UpdateInstall, only when <exe>.xml names an updateUrl): the
// update dialog. The update site is not to be had here; the dialog reports that no update was found (Cancel), so
// the program keeps running.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App_SignUtility
{
    public class FormSoftUpdate : Form
    {
        public FormSoftUpdate()
        {
            Text = "软件更新";
            Size = new Size(320, 140);
            StartPosition = FormStartPosition.CenterParent;
            Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "未检测到更新。" };
            Button ok = new Button { Dock = DockStyle.Bottom, Text = "确定", DialogResult = DialogResult.Cancel };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}

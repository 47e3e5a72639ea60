// Own code written for the build: three notice dialogs frmScreen shows while starting (CA driver not installed,
// a newer CA driver needed, Word-to-PDF service unusable). Written from the callers: each is
// created without arguments and shown with ShowDialog(); their pages were not shipped.
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex
{
    public class NoticeDialog : Form
    {
        public NoticeDialog(string text)
        {
            Text = "提示";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 140);
            Controls.Add(new Label { Dock = DockStyle.Fill, Padding = new Padding(12), Text = text });
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>The CA driver is not installed.</summary>
    public class InstallQD : NoticeDialog
    {
        public InstallQD() : base("您的电脑没有安装驱动，请下载安装驱动后重新打开制作软件。") { }
    }

    /// <summary>A newer CA driver is needed.</summary>
    public class InstallNewQD : NoticeDialog
    {
        public InstallNewQD() : base("请安装最新驱动后重新打开制作软件。") { }
    }

    /// <summary>The Word-to-PDF service the area requires is not usable.</summary>
    public class OfficeError : NoticeDialog
    {
        public OfficeError() : base("Word 转 PDF 服务不可用，请检查 Office 安装。") { }
    }
}

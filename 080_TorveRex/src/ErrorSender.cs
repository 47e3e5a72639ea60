// Own code written for the build: the error report dialog Program.DealException shows. Written from the caller:
// ErrorInfo, Icon, ProjectFilePath, SysNameAndVersion, LogFile, BackColor, ShowDialog().
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex
{
    public class ErrorSender : Form
    {
        readonly TextBox txt = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };

        public ErrorSender()
        {
            Text = "错误";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(480, 240);
            Controls.Add(txt);
        }

        public string ErrorInfo { get; set; }
        public string ProjectFilePath { get; set; }
        public string SysNameAndVersion { get; set; }
        public string LogFile { get; set; }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (!string.IsNullOrEmpty(SysNameAndVersion))
            {
                Text = SysNameAndVersion;
            }
            txt.Text = ErrorInfo + "\r\n\r\n" + ProjectFilePath + "\r\n" + LogFile;
        }
    }
}

// Own code written for the build: the start-up tips dialog Program and frmScreen show (another copy running,
// files missing, no BasicDB.db3, VC++ runtime missing, system clock wrong). Written from the
// callers: new MsgTipsForStart(MsgType).ShowDialog(); Retry means "look again" (Process).
using System.Drawing;
using System.Windows.Forms;
using AlvorioWinLib.Common;

namespace TorveRex
{
    public class MsgTipsForStart : Form
    {
        public enum MsgType
        {
            Process,
            Start,
            StartNoDB,
            VCredist,
            CheckTime
        }

        public MsgTipsForStart(MsgType type)
        {
            Text = "提示";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 150);
            Label lbl = new Label { Dock = DockStyle.Top, Height = 100, Padding = new Padding(12), Text = GetText(type) };
            Controls.Add(lbl);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(ok);
            if (type == MsgType.Process)
            {
                buttons.Controls.Add(new Button { Text = "重试", DialogResult = DialogResult.Retry });
            }
            Controls.Add(buttons);
            AcceptButton = ok;
        }

        static string GetText(MsgType type)
        {
            switch (type)
            {
                case MsgType.Process:
                    return "软件已经在运行中。";
                case MsgType.StartNoDB:
                    return "安装目录下数据库不存在，请重新安装软件。";
                case MsgType.VCredist:
                    return "缺少运行库，请安装 Visual C++ 运行库后再试。";
                case MsgType.CheckTime:
                    return "系统时间不正确，请校准计算机时间后再试。";
                default:
                    return "软件文件缺失或损坏，请重新安装软件。";
            }
        }
    }
}

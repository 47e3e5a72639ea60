using System.Drawing;
using System.Windows.Forms;
using DSkin.Controls;

namespace TalreNex
{
    /// <summary>
    /// Message box of the controls (written from its callers). The type code
    /// picks the buttons as in the suite's other message forms: 0 to 3 one OK button, 4 Yes/No,
    /// 5 OK/Cancel, 6 Yes/No/Cancel.
    /// </summary>
    public class MessageForm : EpBaseForm
    {
        private readonly DSkinLabel lblInfo = new DSkinLabel();
        private readonly FlowLayoutPanel panelBottom = new FlowLayoutPanel();

        /// <summary>The box for an error: like the suite's other message forms, it shows msg (ex is not shown).</summary>
        public MessageForm(string msg, int type, System.Exception ex)
            : this(msg, type)
        {
        }

        public MessageForm(string msg, int type)
        {
            Text = "";
            ClientSize = new Size(420, 170);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowMaxButton = false;
            ShowMinButton = false;
            lblInfo.Text = msg;
            lblInfo.AutoSize = false;
            lblInfo.AutoEllipsis = true;
            lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            lblInfo.Dock = DockStyle.Fill;
            panelBottom.Dock = DockStyle.Bottom;
            panelBottom.Height = 44;
            panelBottom.FlowDirection = FlowDirection.RightToLeft;
            if (type == 6)
            {
                AddButton("取消", DialogResult.Cancel);
                AddButton("否", DialogResult.No);
                AddButton("是", DialogResult.Yes);
            }
            else if (type == 4 || type == 5)
            {
                AddButton(type == 4 ? "否" : "取消", DialogResult.Cancel);
                AddButton(type == 4 ? "是" : "确定", type == 4 ? DialogResult.Yes : DialogResult.OK);
            }
            else
            {
                AddButton("确定", DialogResult.OK);
            }
            Controls.Add(lblInfo);
            Controls.Add(panelBottom);
        }

        private void AddButton(string text, DialogResult result)
        {
            DSkinButton b = new DSkinButton { Text = text, DialogResult = result, Size = new Size(72, 30), ForeColor = Color.White, Radius = 4 };
            panelBottom.Controls.Add(b);
        }
    }
}

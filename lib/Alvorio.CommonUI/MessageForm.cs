// Alvorio.CommonUI.Forms.MessageForm (own class not in the repo), written from its callers: a modal
// message box with one OK button; the type / colour picks the caption.
using System.Drawing;
using System.Windows.Forms;

namespace Alvorio.CommonUI.Forms
{
    /// <summary>The message kinds (the callers name Info).</summary>
    public enum EnumCommonColor
    {
        Info,
        Warning,
        Error
    }

    public class MessageForm : Form
    {
        /// <summary>type: 1 information, 2 warning, 3 error.</summary>
        public MessageForm(string message, int type)
            : this(message, type == 3 ? EnumCommonColor.Error : type == 2 ? EnumCommonColor.Warning : EnumCommonColor.Info)
        {
        }

        public MessageForm(string message, EnumCommonColor color)
        {
            Text = color == EnumCommonColor.Error ? "错误" : color == EnumCommonColor.Warning ? "警告" : "提示";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 140);
            Label label = new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}

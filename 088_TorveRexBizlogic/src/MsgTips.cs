// Written for TorveRex.Bizlogic: the coded tip dialog (new MsgTips("GZ012", values).ShowDialog()).
// The texts of the tip codes are not in the sources: the dialog shows the code and the values it is
// given (Message, NodeList, FileSize...), with OK and Cancel.
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace TorveRex.Bizlogic
{
    public class MsgTips : Form
    {
        public MsgTips(string code) : this(code, null)
        {
        }

        /// <summary>A tip given by its own texts (MsgTitle, Msgcontent, MsgDesp, MsgUrlTitle, MsgUrl): the title stands where a code would.</summary>
        public MsgTips(Dictionary<string, string> values) : this(values != null && values.ContainsKey("MsgTitle") ? values["MsgTitle"] : "", values)
        {
        }

        public MsgTips(string code, Dictionary<string, string> values)
        {
            Code = code;
            Values = values ?? new Dictionary<string, string>();
            Text = "提示";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 200);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("[" + code + "]");
            foreach (KeyValuePair<string, string> item in Values)
            {
                sb.AppendLine(item.Key.StartsWith("_") ? item.Value : item.Key + "：" + item.Value);
            }
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = sb.ToString(), Location = new Point(12, 12), Size = new Size(396, 140) });
            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(252, 162) };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(333, 162) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>Tip code.</summary>
        public string Code { get; private set; }

        /// <summary>Values put into the tip.</summary>
        public Dictionary<string, string> Values { get; private set; }
    }
}

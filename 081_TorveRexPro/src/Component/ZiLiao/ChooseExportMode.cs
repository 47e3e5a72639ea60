// Own code of TorveRex.Pro written for the build: the choice of how the custom information view (ZDYZiLiaoView)
// makes its reading file. Written from that caller: OK merges the chosen files into one PDF, No
// keeps them as separate files, Cancel makes nothing.
using System.Windows.Forms;
using TalreNex.Controls;

namespace TorveRex.Pro.Component.ZiLiao
{
    public class ChooseExportMode : BaseForm
    {
        public ChooseExportMode()
        {
            this.Size = new System.Drawing.Size(400, 180);
            this.Text = "选择生成方式";
            Label lblTip = new Label { Name = "lblTip", Text = "请选择阅档资料的生成方式：", AutoSize = true, Location = new System.Drawing.Point(28, 30) };
            BlueButton btnMerge = new BlueButton { Name = "btnMerge", Text = "合并为一个文件", Size = new System.Drawing.Size(130, 30), Location = new System.Drawing.Point(28, 80) };
            WhiteGrayButton btnSeparate = new WhiteGrayButton { Name = "btnSeparate", Text = "分别生成", Size = new System.Drawing.Size(130, 30), Location = new System.Drawing.Point(200, 80) };
            btnMerge.Click += (s, e) => this.DialogResult = DialogResult.OK;
            btnSeparate.Click += (s, e) => this.DialogResult = DialogResult.No;
            this.mainPanel.Controls.Add(lblTip);
            this.mainPanel.Controls.Add(btnMerge);
            this.mainPanel.Controls.Add(btnSeparate);
        }
    }
}

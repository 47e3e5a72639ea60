// Members of TorveRex.UI.GenBiaoShu.CheckBSForm that the areas' bill-check screens
// (030, 031, 033, 034) use: the result tree's leaves, the summary pane (its unit-project choice, its
// caption, the summary rows the page shows, and the counts of each check), and the error-type text of a
// check table. Written from those callers.
using System.Data;
using System.Windows.Forms;

namespace TorveRex.UI.GenBiaoShu
{
    public partial class CheckBSForm
    {
        /// <summary>The summary pane over the grid: caption and unit-project choice.</summary>
        protected Panel panBasicInfo = new Panel { Name = "panBasicInfo", Dock = DockStyle.Top, Height = 176, Visible = false };
        protected Label label1 = new Label { Name = "label1", Left = 10, Top = 10, AutoSize = true };
        protected ComboBox cbxDWGC = new ComboBox { Name = "cbxDWGC", Left = 200, Top = 6, Width = 240, DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>The summary rows (Name, Value) the result page shows.</summary>
        protected DataTable table;
        /// <summary>The error counts of the checks (bill, zero prices, measures, other items, fees, calculation), each
        /// shown on the summary pane beside its caption (label10 … label20).</summary>
        protected Label label10 = SummaryLabel("label10", "清单符合性检查错误：", 10, 40), lblQDFHX = SummaryLabel("lblQDFHX", "0", 200, 40);
        protected Label label12 = SummaryLabel("label12", "清单单价为零检查错误：", 10, 62), lblQDDJ = SummaryLabel("lblQDDJ", "0", 200, 62);
        protected Label label14 = SummaryLabel("label14", "措施项目符合性检查错误：", 10, 84), lblCSXM = SummaryLabel("lblCSXM", "0", 200, 84);
        protected Label label16 = SummaryLabel("label16", "其他项目符合性检查错误：", 10, 106), lblQTXM = SummaryLabel("lblQTXM", "0", 200, 106);
        protected Label label18 = SummaryLabel("label18", "取费检查错误：", 10, 128), lblQF = SummaryLabel("lblQF", "0", 200, 128);
        protected Label label20 = SummaryLabel("label20", "计算错误检查：", 10, 150), lblJS = SummaryLabel("lblJS", "0", 200, 150);
        protected string txtQDFHX { get { return lblQDFHX.Text; } set { lblQDFHX.Text = value; } }
        protected string txtQDDJ { get { return lblQDDJ.Text; } set { lblQDDJ.Text = value; } }
        protected string txtCSXM { get { return lblCSXM.Text; } set { lblCSXM.Text = value; } }
        protected string txtQTXM { get { return lblQTXM.Text; } set { lblQTXM.Text = value; } }
        protected string txtQF { get { return lblQF.Text; } set { lblQF.Text = value; } }
        protected string txtJS { get { return lblJS.Text; } set { lblJS.Text = value; } }

        static Label SummaryLabel(string name, string text, int left, int top)
        {
            return new Label { Name = name, Text = text, Left = left, Top = top, AutoSize = true };
        }

        /// <summary>Adds a leaf text under the root rootIndex of the tree; its tag is the table it shows.</summary>
        protected TreeNode AddNode(string text, string tag, int rootIndex)
        {
            if (panBasicInfo.Parent == null)
            {
                panBasicInfo.Controls.AddRange(new Control[] { label1, cbxDWGC, label10, lblQDFHX, label12, lblQDDJ, label14, lblCSXM, label16, lblQTXM, label18, lblQF, label20, lblJS });
                mainPanel.Controls.Add(panBasicInfo);
                panBasicInfo.BringToFront();
                dgDataShow.BringToFront();
            }
            TreeNode node = leftTree.Nodes[rootIndex].Nodes.Add(text);
            node.Tag = tag;
            return node;
        }

        /// <summary>Adds a summary row.</summary>
        protected void AddRow(string Name, string Value)
        {
            table.Rows.Add(Name, Value);
        }

        /// <summary>
        /// The error type of a check table's rows as the grid shows it. The checker (009's QD_Data_Errors)
        /// stores the error's text itself, so there is no code to turn into text here and the rows stay as read.
        /// </summary>
        protected void ReplaceErrorTypeCode(DataView dv)
        {
        }
    }
}

// Panel_AlvorioBookmark, the bookmark task pane, missing from the first commit.
// Written from its callers: ThisAddIn fills its controls cboField (sysTableName), cboSubTable
// (sysFieldName), cboControl (ControlType), txbID (id), cbCalMethod and Control_Panel (PropHelper) from a
// selected bookmark and calls BindField to rebuild the field tree. The lists come from DBHelper for the
// open form; the buttons call BookmarkHelper's insert and delete helpers.
using System;
using System.Data;
using System.Windows.Forms;

namespace ElteVik
{
    public class Panel_AlvorioBookmark : UserControl
    {
        private readonly ComboBox cboField = new ComboBox { Name = "cboField" };
        private readonly ComboBox cboSubTable = new ComboBox { Name = "cboSubTable" };
        private readonly ComboBox cboControl = new ComboBox { Name = "cboControl" };
        private readonly TextBox txbID = new TextBox { Name = "txbID", ReadOnly = true };
        private readonly ComboBox cbCalMethod = new ComboBox { Name = "cbCalMethod" };
        private readonly Panel Control_Panel = new Panel { Name = "Control_Panel", BorderStyle = BorderStyle.FixedSingle };
        private readonly TreeView tvField = new TreeView { Name = "tvField" };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Name = "buttons" };
        private DataView fields;

        public Panel_AlvorioBookmark()
        {
            Width = 260;
            Height = 640;
            int y = 6;
            foreach (var pair in new Tuple<string, Control>[] {
                Tuple.Create("数据表", (Control)cboField), Tuple.Create("字段", (Control)cboSubTable),
                Tuple.Create("控件类型", (Control)cboControl), Tuple.Create("书签ID", (Control)txbID),
                Tuple.Create("计算方法", (Control)cbCalMethod) })
            {
                Label lb = new Label { Text = pair.Item1, AutoSize = true };
                lb.SetBounds(3, y + 3, 70, 12);
                pair.Item2.SetBounds(76, y, 178, 21);
                Controls.Add(lb);
                Controls.Add(pair.Item2);
                y += 27;
            }
            Control_Panel.SetBounds(3, y, 251, 130);
            buttons.SetBounds(3, y + 136, 251, 90);
            tvField.SetBounds(3, y + 232, 251, 250);
            Controls.AddRange(new Control[] { Control_Panel, buttons, tvField });

            AddButton("插入书签", InsertControl);
            AddButton("分页标记", () => BookmarkHelper.InsertPageBreak(cboField.Text));
            AddButton("选取开始", () => BookmarkHelper.InsertSelectBegin(cboField.Text));
            AddButton("选取结束", () => BookmarkHelper.InsertSelectEnd(cboField.Text));
            AddButton("替换标记", () => BookmarkHelper.InsertReplace(cboField.Text));
            AddButton("域标记", BookmarkHelper.InsertFieldsBookmark);
            AddButton("删除书签", () => { if (Globals.ThisAddIn.currentBm != null) BookmarkHelper.DeleteBookmark(Globals.ThisAddIn.currentBm); });

            cboField.SelectedIndexChanged += (s, e) => FillSubTable();
            tvField.AfterSelect += TvField_AfterSelect;
            Load += Panel_AlvorioBookmark_Load;
        }

        private void AddButton(string text, Action action)
        {
            Button b = new Button { Text = text, Width = 76 };
            b.Click += (s, e) =>
            {
                try { action(); }
                catch (Exception ex) { MessageBox.Show(ex.Message); }
            };
            buttons.Controls.Add(b);
        }

        private void Panel_AlvorioBookmark_Load(object sender, EventArgs e)
        {
            try
            {
                Fill(cboControl, DBHelper.GetSupportControl());
                Fill(cbCalMethod, DBHelper.GetSupportCalMethod());
                BindField();
            }
            catch (Exception ex)
            {
                MessageBox.Show("获取数据源失败" + ex.Message);
            }
        }

        private static void Fill(ComboBox cb, DataView view)
        {
            cb.Items.Clear();
            if (view.Table.Columns.Count == 0) return;
            foreach (DataRowView row in view) cb.Items.Add(Convert.ToString(row[0]));
        }

        /// <summary>Rebuilds the field tree (tables, then their fields) of the open form.</summary>
        public void BindField()
        {
            fields = DBHelper.GetSupportSysField(ThisAddIn.FormID);
            tvField.Nodes.Clear();
            cboField.Items.Clear();
            if (!fields.Table.Columns.Contains("sysTableName")) return;
            foreach (DataRowView row in fields)
            {
                string table = Convert.ToString(row["sysTableName"]);
                TreeNode node = tvField.Nodes[table];
                if (node == null)
                {
                    node = tvField.Nodes.Add(table, table);
                    cboField.Items.Add(table);
                }
                if (fields.Table.Columns.Contains("sysFieldName"))
                {
                    string field = Convert.ToString(row["sysFieldName"]);
                    node.Nodes.Add(field, field);
                }
            }
        }

        private void FillSubTable()
        {
            cboSubTable.Items.Clear();
            TreeNode node = tvField.Nodes[cboField.Text];
            if (node == null) return;
            foreach (TreeNode n in node.Nodes) cboSubTable.Items.Add(n.Text);
        }

        private void TvField_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Parent == null) return;
            cboField.Text = e.Node.Parent.Text;
            FillSubTable();
            cboSubTable.Text = e.Node.Text;
        }

        /// <summary>Inserts a bookmark for the chosen field and control over the selection.</summary>
        private void InsertControl()
        {
            string name = Guid.NewGuid().ToString().Replace("-", "");
            Control prop = Control_Panel.Controls["txtProp"];
            Control mark = Control_Panel.Controls["txtMark"];
            System.Xml.XmlDocument xd = new System.Xml.XmlDocument();
            System.Xml.XmlElement el = xd.CreateElement("Control");
            el.SetAttribute("id", "EB" + name);
            el.SetAttribute("sysTableName", cboField.Text);
            el.SetAttribute("sysFieldName", cboSubTable.Text);
            el.SetAttribute("ControlType", cboControl.Text);
            el.SetAttribute("Prop", prop == null ? "" : prop.Text);
            el.SetAttribute("Mark", mark == null ? "" : mark.Text);
            el.SetAttribute("CalMethod", cbCalMethod.Text);
            BookmarkHelper.InsertBookmarkAndSelection(name, el.OuterXml, "[" + cboSubTable.Text + "]");
        }
    }
}

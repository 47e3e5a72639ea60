/*
 * Sets up the form that creates a new project: the rows of the table bound to `dwgctbl` get
 * hierarchical sequence numbers, and the header and rows are checked before the project is saved.
 * `NewDX_Click` adds a top-level number. `NewDW_Click` adds an "N.MM" child under the selected
 * row's top-level number. Both then recompute `ordXH` for every row, move to the new row and
 * refresh the buttons and grid. `OK_Btn_Click` runs `IsEmpty`, `IsCheck` and `IsRepeat` in that
 * order and stops at the first failure. It then picks a path, recreates the project file, records
 * the project and writes the table with `WriteToDB`.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlvorioExcelConverter.Bizlogic;
using AlvorioExcelConverter.Dom;
using AlvorioExcelConverter.Service;
using AlvorioExcelConverter.UI;

namespace ObraVan
{
    public class FormNewZB : AlvorioExcelConverter.UI.FormNewZB
    {
        #region 构造方法

        public FormNewZB()
        {

        }

        public FormNewZB(string ProjectType)
            : base(ProjectType)
        {

        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 设置专业类型
        /// </summary>
        public override void InitCombobox()
        {
            // Each row pairs a display name with its 1-based position as a string, which serves as
            // the combo column's stored value.
            DataTable zytable = new DataTable();
            zytable.Columns.Add("name");
            zytable.Columns.Add("value");

            string Specline = "";

            if (ConvertContext.Instance.ProjectType == "2")
                Specline = "【09清单】08公路工程清单计价依据(2009范本),【08清单】08公路工程清单计价依据,【18清单】2018部颁清单计价依据";
            else if (ConvertContext.Instance.ProjectType == "3")
                Specline = "";
            else
                Specline = "建筑工程,装饰工程,安装工程,市政工程,园林绿化工程";

            

            // The loop runs once per comma-separated entry, with `i` starting at 1. The default
            // list gives five rows valued "1" to "5". The empty list for type "3" splits into one
            // empty entry, so the combo gets a single blank item valued "1".
            for (int i = 1; i < Specline.Split(',').Length + 1; i++)
            {
                DataRow dr = zytable.NewRow();
                dr["name"] = Specline.Split(',')[i - 1];
                dr["value"] = i.ToString();
                zytable.Rows.Add(dr);
            }

            (this.dataGridView1.Columns["专业"] as DataGridViewComboBoxColumn).DataSource = zytable.DefaultView;
            (this.dataGridView1.Columns["专业"] as DataGridViewComboBoxColumn).DisplayMember = "name";
            (this.dataGridView1.Columns["专业"] as DataGridViewComboBoxColumn).ValueMember = "value";
        }

        /// <summary>
        /// 新建单位工程按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void NewDW_Click(object sender, EventArgs e)
        {
            if (this.dataGridView1.CurrentRow == null)
            {
                System.Windows.Forms.MessageBox.Show("请选择单项工程！");
                return;
            }
            DataRowView drv1 = dataGridView1.CurrentRow.DataBoundItem as DataRowView;
            string xh = drv1["xh"].ToString();

            // Reduces a selected child number such as "2.03" to "2", so a child row also gets a
            // sibling under the same parent.
            if (xh.Split('.').Length > 1)
            {
                xh = xh.Split('.')[0];
            }

            DataRow dr = dwgctbl.Table.NewRow();
            int max = 0;
            foreach (DataRow dr1 in dwgctbl.Table.Rows)
            {
                string xh1 = dr1["xh"].ToString();
                if (xh1.Contains(xh + "."))
                {
                    // Keeps the highest numeric suffix after the dot. A suffix that is not an
                    // integer makes `int.Parse` throw.
                    max = Math.Max(max, int.Parse(xh1.Split('.')[1]));
                }
            }
            max++;

            // Pads the suffix to two digits: with children up to .02, the new number is "2.03",
            // while a max of 12 gives "2.12".
            if (max < 10)
            {
                dr["xh"] = xh + ".0" + max;
            }
            else
            {
                dr["xh"] = xh + "." + max;
            }
            
            

            dwgctbl.Table.Rows.Add(dr);

            // Commits the added row, so it no longer shows as a pending insert in the table.
            dwgctbl.Table.AcceptChanges();

            foreach (DataRowView drv in dwgctbl)
            {
                double d = 0;
                // Rows whose number does not parse after `RemovePoint` get `double.MaxValue` as
                // their `ordXH` key.
                if (!double.TryParse(FormNewZB.RemovePoint(drv["XH"].ToString()), out d)) d = double.MaxValue;

                drv["ordXH"] = d;
            }

            // The text number, for example "2.03", is parsed back to 2.03 so that `Position` can
            // find the new row.
            double a = Convert.ToDouble(dr["xh"]);

            base.Position(a);

            base.DisplayButton();

            ShowData();
        }

        /// <summary>
        /// 新增单项按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void NewDX_Click(object sender, EventArgs e)
        {
            DataRow dr = dwgctbl.Table.NewRow();
            int index = 0;
            foreach (DataRow dr1 in dwgctbl.Table.Rows)
            {
                string xh = dr1["xh"].ToString();
                // Only the part before the dot counts, so "3.02" contributes 3. With an empty
                // table, `index` stays 0 and the first row gets 1.
                index = Math.Max(index, int.Parse(xh.Split('.')[0]));
            }

           
            index++;
            dr["xh"] = index;
            dwgctbl.Table.Rows.Add(dr);

            dwgctbl.Table.AcceptChanges();

            foreach (DataRowView drv in dwgctbl)
            {
                double d = 0;
                if (!double.TryParse(FormNewZB.RemovePoint(drv["XH"].ToString()), out d)) d = double.MaxValue;

                drv["ordXH"] = d;
            }

            double a = Convert.ToDouble(dr["xh"]);

            base.Position(a);

            base.DisplayButton();

            ShowData();
        }

        /// <summary>
        /// Returns true when the input is complete. It shows a message for the first missing value
        /// and returns false.
        /// </summary>
        public override bool IsEmpty()
        {
            if (string.IsNullOrEmpty(this.ItemCodesTX.Text))
            {
                MessageBox.Show(this.label1.Text + "不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(this.ItemNameTX.Text))
            {
                MessageBox.Show(this.label4.Text + "不能为空");
                return false;
            }

            if (string.IsNullOrEmpty(this.JSDanWei.Text))
            {
                MessageBox.Show(this.label3.Text + "不能为空");
                return false;
            }
            else
            {
                // The unit-project requirement applies only when `groupBox2` is shown and the
                // `NewDX` button is hidden.
                if ((dwgctbl.Count == 0 && !NewDX.Visible) && this.groupBox2.Visible)
                {
                    MessageBox.Show("请添加单位工程");
                    return false;
                }
                else if ((dwgctbl.Count != 0 && !NewDX.Visible) && this.groupBox2.Visible)
                {
                    if (!CheckIsHave(dwgctbl))
                    {
                        MessageBox.Show("请添加单位工程");
                        return false;
                    }
                }
                // Every row needs both a code (`bh`) and a name (`mc`). The message names the
                // row's `xh` so the user can find it.
                foreach (DataRowView drv in dwgctbl)
                {
                    if (drv["bh"].ToString()=="")
                    {
                        string TS = "节点" + drv["xh"].ToString() + "处，编码为空！";
                        MessageBox.Show(TS);
                        return false;
                    }
                    if (drv["mc"].ToString() == "")
                    {
                        string TS = "节点" + drv["xh"].ToString() + "处，名称为空！";
                        MessageBox.Show(TS);
                        return false;
                    }
                }
                return true;
            }
        }

        public override void OK_Btn_Click(object sender, EventArgs e)
        {
            if (!IsEmpty())
                return;

            if (!IsCheck()) return;

            if (!IsRepeat()) return;

            string path = "";
            // Without a current project path, the user picks one, and the file extension follows
            // `SysType`. Cancelling the dialog aborts the save.
            if (string.IsNullOrEmpty(ConvertContext.Instance.CurrentProjectFilePath))
            {
                SaveFileDialog openfiledialog1 = new SaveFileDialog();
                openfiledialog1.Filter = ConvertContext.Instance.SysType == "1" ? "工程文件(*.ezcp)|*.ezcp" : "工程文件(*.etcp)|*.etcp";
                openfiledialog1.FileName = this.ItemNameTX.Text;
                if (openfiledialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                path = openfiledialog1.FileName;
            }
            else
            {
                path = ConvertContext.Instance.CurrentProjectFilePath;
            }


            // Removes any existing file so that `GenProjectFile` starts from a fresh file at that
            // path.
            if (File.Exists(path))
                File.Delete(path);

            AlvorioExcelConverter.Bizlogic.Common.GenProjectFile(path);

            ConvertContext.Instance.CurrentProjectFilePath = path;


            string c = ItemCodesTX.Text.Trim().ToString();
            string n = ItemNameTX.Text.Trim().ToString();
            string d = JSDanWei.Text.Trim().ToString();

            ConvertContext.Instance.addDataToDB(c, n, d, ConvertContext.Instance.ProjectType);

            // The project is recorded through `AddDataToHSDB` only when `IsFromZTBTool` is not
            // set.
            if (!ConvertContext.Instance.IsFromZTBTool)
            {
                ConvertContext.Instance.AddDataToHSDB(this.ItemCodesTX.Text.ToString(), n, path, ConvertContext.Instance.ProjectType);
            }

            // Project type "5" gets a fixed row numbered "1" before `WriteToDB`, so that row is
            // saved with the rest of the table.
            if (base.ProjectType == "5")
            {
                DataRow dr = dwgctbl.Table.NewRow();
                dr["xh"] = "1";
                dr["bh"] = "土整项目";
                dr["mc"] = "土整项目";
                dwgctbl.Table.Rows.Add(dr);
            }

            WriteToDB();


            // Setting `DialogResult` closes the modal form. Pending messages are processed, then
            // the thread pauses for one second before returning.
            this.DialogResult = DialogResult.OK;

            Application.DoEvents();
            System.Threading.Thread.Sleep(1000);
        }
        #endregion
    }
}

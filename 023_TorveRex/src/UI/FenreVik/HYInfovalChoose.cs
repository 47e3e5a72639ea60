/*
 * A dialog that shows each ';'-separated value of Choosevalall as a checkbox, pre-ticks those also
 * listed in Chooseval, and on OK writes the ticked values back into a single column with an UPDATE
 * statement. The constructor stores all six inputs before InitializeComponent runs. The Load
 * handler builds the checkboxes, and the OK handler rebuilds the joined string and the SQL from
 * TableName, ColunmName, vslGuid and Tbwhere. It then runs that SQL through
 * tbcontext.ProjectFileInfo, so the caller must set tbcontext before OK is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.UI;
using TorveRex.Bizlogic.global;

namespace TorveRex.UI.FenreVik
{
    public partial class HYInfovalChoose : BaseForm
    {
        /// <summary>
        /// 上下文
        /// </summary>
        public TorveRex.Bizlogic.global.TBContext tbcontext { get; set; }

        public string Chooseval = "";//来自事件附件后缀
        public string Choosevalall = "";//来自数据库类型
        public string TableName = "";
        public string Tbwhere = "";
        public string vslGuid = "";
        public string ColunmName = "";

        public HYInfovalChoose(string chooseval, string choosevalall, string tableName, string tbwhere, string guid, string columnnem)
        {
            this.Chooseval = chooseval;
            this.Choosevalall = choosevalall;
            this.TableName = tableName;
            this.Tbwhere = tbwhere;
            this.vslGuid = guid;
            this.ColunmName = columnnem;
            InitializeComponent();
        }

        private void frmChooseXMJL_Load(object sender, EventArgs e)
        {
            PanelList.Controls.Clear();
            
            // One trailing ';' is dropped so Split yields no empty last option, e.g. "A;B;"
            // becomes "A;B" and gives two checkboxes.
            if (Choosevalall.Substring(Choosevalall.Length-1, 1) == ";")
            {
                Choosevalall = Choosevalall.Substring(0, Choosevalall.Length - 1);
            }

            List<string> Choosevalalllist = new List<string>();
            Choosevalalllist.AddRange(Choosevalall.Split(';').ToArray());
            foreach (string infoval in Choosevalalllist)
            {

                CheckBox infoChecst = new CheckBox();
                infoChecst.Text = infoval;
                infoChecst.ForeColor = Color.Black;
                PanelList.Controls.Add(infoChecst);
                // An option is pre-ticked only when it equals one of the ';'-separated entries
                // in Chooseval.
                if (Chooseval.Split(';').Contains(infoval))
                {
                    infoChecst.Checked = true;
                }

                // Rough width so the label fits: 20 pixels for the box plus 15 per character, e.g.
                // a two-character option gets 20 + 2*15 = 50.
                infoChecst.Width = 20 + infoval.Length * 15;
            }
        }


        private void Btn_OK_Click(object sender, EventArgs e)
        {
            //根据控件状态，写入字符
            string str = "";
            // Each control is cast to CheckBox, which holds because Load puts only checkboxes into
            // PanelList.
            foreach (CheckBox ch in this.PanelList.Controls)
            {
                if (ch.Checked == true)
                    str += (ch.Text += ";");

            }

            // Removes the separator after the last ticked value, e.g. "A;B;" becomes "A;B". If
            // nothing is ticked, str stays empty and the column is set to ''.
            if(str.Length>0)
                str = str.Substring(0,  str.Length - 1);

            // Single quotes are doubled so the value stays inside the SQL string literal.
            string safeStr = str.Replace("'", "''");
            string safeGuid = (vslGuid ?? "").Replace("'", "''");

            //更新数据库数据
            string sqlStr = "update " + TableName + " set " + ColunmName + " = '" + safeStr + "'where IsChoose = true and isnode=0 and Guid = '" + safeGuid + "'";
            // Collects extra conditions that are appended after the base WHERE clause at the end.
            string sqlwelhere = "";
            // Table names are matched after lowercasing and removing spaces. For these tables, the
            // ChooseXM column is keyed by SFZH instead of Guid, and Type 'A14' rows are excluded
            // unless Tbwhere selects mytype=2.
            if (TableName.ToLower().Replace(" ", "").Contains("qyxmmanagelist"))
            {
                if (ColunmName == "ChooseXM")
                {
                    sqlStr = "update " + TableName + " set " + ColunmName + " = '" + safeStr + "'where IsChoose = true and isnode=0 and SFZH = '" + safeGuid + "'";
                }
                if (!Tbwhere.ToLower().Replace(" ", "").Contains("mytype=2"))
                {
                    sqlwelhere += " and Type <> 'A14' ";
                }
            }
            // Only the first matching mytype is used, checked in the order 0 to 6 and then -1. For
            // example, "MyType = 3" normalises to "mytype=3" and adds " and mytype = 3". If no
            // value matches, no mytype condition is added.
            if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=0"))
            {
                sqlwelhere += " and mytype = 0";
            }
            else if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=1"))
            {
                sqlwelhere += " and mytype = 1";
            }
            else if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=2"))
            {
                sqlwelhere += " and mytype = 2";
            }
            else if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=3"))
            {
                sqlwelhere += " and mytype = 3";
            }
            else if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=4"))
            {
                sqlwelhere += " and mytype = 4";
            }
            else if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=5"))
            {
                sqlwelhere += " and mytype = 5";
            }
            else if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=6"))
            {
                sqlwelhere += " and mytype = 6";
            }
            else if (Tbwhere.ToLower().Replace(" ", "").Contains("mytype=-1"))
            {
                sqlwelhere += " and mytype = -1";
            }

            if (TableName.ToLower().Replace(" ", "").Contains("qyxmmanagelist"))
            {
                sqlwelhere += " and Type <> 'A1'";
            }
            // Example result: "... and SFZH = 'x' and Type <> 'A14'  and mytype = 3 and Type <>
            // 'A1'".
            sqlStr += sqlwelhere;
            tbcontext.ProjectFileInfo.ExecuteNonQuery(sqlStr);
            // Setting DialogResult closes the dialog when it was opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}

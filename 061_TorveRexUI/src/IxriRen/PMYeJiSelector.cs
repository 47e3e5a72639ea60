/*
 * A selection dialog that lists performance records from QyYeJiList, grouped under each person
 * whose row is marked ischoose in the person table. CLBM or the MyType text inside tbWhere picks
 * that person table. The load handler builds the groups and items, checks the records stored with
 * IsChoose true, and may clear stale choices in the database. Each real item's Tag carries the
 * record Guid and DanWeiGuid joined by ☆; btnOK_Click splits that tag to write every check state
 * back. Placeholder rows have no Tag and are skipped by every loop that writes or selects. The
 * DQSZYuanQu area takes its own load path, and DQNanTongGGZY can cap how many items may be
 * checked.
 */
using TorveRex.UI.HyZiLiao;
using TorveRex.UI;
using AlvorioWinLib.Common;
using Alvorio.ZTB.QingBiao.DefaultProject;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace TorveRex.UI.IxriRen
{
	/// <summary>
	/// 项目经理业绩选择器 
	/// </summary>
	public class PMYeJiSelector :  TorveRex.UI.HyZiLiao.PMYeJiSelector
    {
        /// <summary>
        /// MyType of the records being shown. The load handler sets it, and ResetQyYeJiList and
        /// btnOK_Click then use it, so the load has to run first. It starts at 1 and becomes 4, 5
        /// or 6 when tbWhere contains MyType=2, 3 or 4.
        /// </summary>
        protected int YeJiType = 1;
        /// <summary>
        /// Filled only for DQNanTongGGZY from the YeJiNum project setting; the check limit is
        /// hooked up only when it parses to a number above 0.
        /// </summary>
        protected int maxYeJiNum;
        public override void PMYeJiSelector_Load(object sender,EventArgs e)
        {
            // Adds a third column for the award amount; only the non-DQSZYuanQu path below fills a
            // third subitem (ZhongBiaoJia) for it.
            if(TBContext.DQInfo == "DQTaiZhouGZZY")
            {
                listView.Columns.Add("中标金额", 160);
                listView.Width = 780;
                this.Width = 822;
            }
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQSZYuanQu")
            {
                string strSelect = "";
                listView.Items.Clear();
                listView.Groups.Clear();
                if (CLBM == "A11")
                {
                    strSelect = "SELECT Guid ,Name,DanWeiGuid from QyZJLGCSList where isNode=0 and ischoose=true";
                }
                else if (CLBM == "A1" || CLBM == "A15" || CLBM == "A16")
                {
                    strSelect = "SELECT Guid ,PmName,DanWeiGuid from QyPMList where isNode=0 and ischoose=true";
                }
                else if (tbWhere.Contains("MyType=2") || tbWhere.Contains("MyType=3") || tbWhere.Contains("MyType=4"))
                {
                    strSelect = "SELECT Guid ,Name,DanWeiGuid from QyXMManageList where isNode=0 and ischoose=true";
                }
                if (!string.IsNullOrEmpty(tbWhere))
                {
                    // tbWhere is appended after a query that already has a WHERE clause, so its
                    // text has to continue that clause.
                    strSelect = strSelect + " " + tbWhere;
                }
                DataView dvPM = TBContext.ProjectFileInfo.ExecuteDataView(strSelect, null);
                DataView dvProject;
                // The person filter maps to the record type, for example MyType=2 in tbWhere loads
                // records with MyType=4.
                if (tbWhere.Contains("MyType=2"))
                {
                    YeJiType = 4;
                    dvProject = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=4", null);
                }
                else if (tbWhere.Contains("MyType=3"))
                {
                    YeJiType = 5;
                    dvProject = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=5", null);
                }
                else if (tbWhere.Contains("MyType=4"))
                {
                    YeJiType = 6;
                    dvProject = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=6", null);
                } 
                else
                {
                    dvProject = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=1", null); 
                }
                bool isCheck = false;
                string guids = "";
                // Each person gets one group, whose header is the name column of the chosen table.
                foreach(DataRowView drvPM in dvPM){
                    ListViewGroup lvg = new ListViewGroup();
                    if (CLBM == "A11")
                    {
                        lvg.Header = drvPM["Name"].ToString();
                    }
                    else if (CLBM == "A1" || CLBM == "A15" || CLBM == "A16")
                    {
                        lvg.Header = drvPM["PmName"].ToString();
                    }
                    else if (tbWhere.Contains("MyType=2") || tbWhere.Contains("MyType=3") || tbWhere.Contains("MyType=4"))
                    {
                        lvg.Header = drvPM["Name"].ToString();
                    }
                    listView.Groups.Add(lvg);
                    // The records were loaded once; this filter narrows them to the current person
                    // by owner Guid, by name matched against PName, and by DanWeiGuid.
                    dvProject.RowFilter = "PGuid='" + drvPM["Guid"]?.ToString() + "' and PName='" + lvg.Header + "' and DanWeiGuid='" + drvPM["DanWeiGuid"]?.ToString() + "'";
                    foreach (DataRowView drv in dvProject)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { drv["XmName"].ToString(), drv["ZhongBiaoDate"].ToString() }, lvg);
                        if (drv["IsChoose"].ToString() == "True")
                        {
                            lvi.Checked = true;
                            isCheck = true;
                        }
                        // The ☆ separator lets btnOK_Click recover the two keys with Split.
                        lvi.Tag = drv["Guid"]?.ToString() + "☆" + drv["DanWeiGuid"]?.ToString();
                        listView.Items.Add(lvi);
                    }
                    // A person with no matching records gets a placeholder row with no Tag, so it
                    // is never selected or written back.
                    if (dvProject.Count == 0)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { "无此人项目信息", "" }, lvg);
                        listView.Items.Add(lvi);
                    }
                    // Builds a quoted list with inner single quotes doubled; for guids a and b
                    // this gives a','b, which the update wraps as 'a','b'.
                    if (string.IsNullOrEmpty(guids))
                    {
                        guids = drvPM["Guid"].ToString().Replace("'", "''");
                    }
                    else
                    {
                        guids = guids + "','" + drvPM["Guid"].ToString().Replace("'", "''");
                    }
                }
                if (!string.IsNullOrEmpty(guids))
                {
                    // Clears the choice on type-1 records whose owner is not among the listed
                    // people.
                    string strUpdate = "update QyYeJiList set  IsChoose = false  where IsNode=0 and MyType=1 and PGuid not in (" +
                       "'" + guids + "')";
                    TBContext.ProjectFileInfo.ExecuteNonQuery(strUpdate, null);
                }
                if(!isCheck)
                {
                    foreach (ListViewItem lvi in listView.Items)
                    {
                        if (lvi.Tag != null)
                            lvi.Selected = true;
                    }
                }
                listView.SelectedItems.Clear();
                // Setting DialogResult closes a modal dialog, so one person with no records ends
                // the dialog as OK without user input.
                if (dvPM.Count == 1 && dvProject.Count == 0)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
            else
            {
                // Passes the name of the class that declares this method, together with listView,
                // to the project file.
                TBContext.ProjectFileInfo.SetControl(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, listView);
                string strSelect = "";
                listView.Items.Clear();
                listView.Groups.Clear();
                if (CLBM == "A11")
                {
                    strSelect = "SELECT Guid ,Name,DanWeiGuid from QyZJLGCSList where isNode=0 and ischoose=true";
                }
                else if (CLBM == "A1" || CLBM == "A15" || CLBM == "A16")
                {
                    strSelect = "SELECT Guid ,PmName,DanWeiGuid from QyPMList where isNode=0 and ischoose=true";
                }
                else if (tbWhere.Contains("MyType=2") || tbWhere.Contains("MyType=3") || tbWhere.Contains("MyType=4"))
                {
                    strSelect = "SELECT Guid ,Name,DanWeiGuid from QyXMManageList where isNode=0 and ischoose=true";
                }
                if (!string.IsNullOrEmpty(tbWhere))
                {
                    strSelect = strSelect + " " + tbWhere;
                }
                DataView dvPM = TBContext.ProjectFileInfo.ExecuteDataView(strSelect, null);

                if (tbWhere.Contains("MyType=2"))
                {
                    YeJiType = 4;
                }
                else if (tbWhere.Contains("MyType=3"))
                {
                    YeJiType = 5;
                }
                else if (tbWhere.Contains("MyType=4"))
                {
                    YeJiType = 6;
                }

                // A single query serves every person; ZhongBiaoJia is included here to fill the
                // third column.
                DataView dvProject = TBContext.ProjectFileInfo.ExecuteDataView($"SELECT Guid,PGuid,XmName,ZhongBiaoDate,ZhongBiaoJia,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType={YeJiType}", null);
                bool isCheck = false;
                foreach (DataRowView drvPM in dvPM)
                {
                    ListViewGroup lvg = new ListViewGroup();
                    if (CLBM == "A11")
                    {
                        lvg.Header = drvPM["Name"].ToString();
                    }
                    else if (CLBM == "A1" || CLBM == "A15" || CLBM == "A16")
                    {
                        lvg.Header = drvPM["PmName"].ToString();
                    }
                    else if (tbWhere.Contains("MyType=2") || tbWhere.Contains("MyType=3") || tbWhere.Contains("MyType=4"))
                    {
                        lvg.Header = drvPM["Name"].ToString();
                    }
                    listView.Groups.Add(lvg);
                    dvProject.RowFilter = "PGuid='" + drvPM["Guid"]?.ToString() + "' and PName='" + lvg.Header + "' and DanWeiGuid='" + drvPM["DanWeiGuid"]?.ToString() + "'";
                    foreach (DataRowView drv in dvProject)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { drv["XmName"].ToString(), drv["ZhongBiaoDate"].ToString(), drv["ZhongBiaoJia"].ToString() }, lvg);
                        if (drv["IsChoose"].ToString() == "True")
                        {
                            lvi.Checked = true;
                            isCheck = true;
                        }
                        lvi.Tag = drv["Guid"]?.ToString() + "☆" + drv["DanWeiGuid"]?.ToString();
                        // The tooltip repeats the first column text, the project name.
                        lvi.ToolTipText = lvi.Text;
                        listView.Items.Add(lvi);
                    }
                    if (dvProject.Count == 0)
                    {
                        ListViewItem lvi = new ListViewItem(new string[] { "无此人项目信息", "" }, lvg);
                        lvi.ToolTipText = lvi.Text;
                        listView.Items.Add(lvi);
                    }
                }
                // Except in DQYangZhouJava, choices held by records of unchosen people are cleared
                // in the database.
                if(TBContext.DQInfo != "DQYangZhouJava")
                {
                    ResetQyYeJiList();
                }
                
                if (!isCheck)
                {
                    foreach (ListViewItem lvi in listView.Items)
                    {
                        if (lvi.Tag != null)
                            lvi.Selected = true;
                    }
                }
                listView.SelectedItems.Clear();
                // Unlike the DQSZYuanQu path, this path also closes with OK when there is no
                // chosen person at all.
                if (dvPM.Count == 0 || (dvPM.Count == 1 && dvProject.Count == 0))
                {
                    this.DialogResult = DialogResult.OK;
                }
                if (TBContext.DQInfo == "DQNanTongGGZY")
                {
                    if (int.TryParse(TBContext.ProjectFileInfo.GetProjectInforEx("YeJiNum"), out maxYeJiNum) && maxYeJiNum > 0)
                    {
                        // The handler is attached on each load that reaches this point, and only
                        // when a positive limit was read.
                        listView.ItemCheck += new ItemCheckEventHandler(ListView_ItemCheck);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a subquery of DanWeiGuid || Guid for people who are not chosen, with tbWhere
        /// appended. It then clears ischoose on records of the current YeJiType whose DanWeiGuid ||
        /// pguid falls in that set. For example, DanWeiGuid D1 with Guid G1 gives D1G1, which
        /// matches a record with DanWeiGuid D1 and pguid G1.
        /// </summary>
        public override void ResetQyYeJiList()
        {
            string strSelect = "";
            if (CLBM == "A11")
            {
                strSelect = "SELECT DanWeiGuid || Guid from QyZJLGCSList where isNode=0 and ischoose=false";
            }
            else if (CLBM == "A1" || CLBM == "A15" || CLBM == "A16")
            {
                strSelect = "SELECT DanWeiGuid || Guid from QyPMList where isNode=0 and ischoose=false";
            }
            else if (tbWhere.Contains("MyType=2") || tbWhere.Contains("MyType=3") || tbWhere.Contains("MyType=4"))
            {
                strSelect = "SELECT DanWeiGuid || Guid from QyXMManageList where isNode=0 and ischoose=false";
            }
            if(!string.IsNullOrEmpty(tbWhere))
            {
                strSelect = strSelect + " "+tbWhere;
            }
            string sql = $"UPDATE QyYeJiList SET ischoose = 'False' WHERE isNode = 0 AND MyType = {YeJiType} AND DanWeiGuid || pguid IN ({strSelect}) ";
            TBContext.ProjectFileInfo.ExecuteNonQuery(sql, null);
        }

        public override void btnOK_Click(object sender, EventArgs e)
        {
            // Items.Count includes placeholder rows, so the notice can also appear when every
            // group is a placeholder. It only informs and does not stop the saving below.
            if (listView.Items.Count > 0 && listView.CheckedItems.Count == 0)
            {
                MsgBox.ShowInformation("还有项目经理业绩未勾选！请确认是否需要勾选？\r\n1、若需要，请在业绩框中勾选需要的业绩；\r\n2、若不需要，请忽略此提示。");
            }
            // Every real item is written back, so unchecked items are set to false as well as
            // checked ones set to true.
            foreach (ListViewItem lvi in listView.Items)
            {
                if (lvi.Tag != null)
                {
                    string[] arr = lvi.Tag.ToString().Split(new char[] { '☆' });
                    string strUpdate = "update QyYeJiList set ";
                    if (lvi.Checked)
                    {
                        strUpdate += " IsChoose = true";
                    }
                    else
                    {
                        strUpdate += " IsChoose = false";
                    }
                    // Both keys have single quotes doubled before they are embedded in the SQL
                    // literal.
                    strUpdate += $" where IsNode=0 and MyType={YeJiType} and Guid='" + arr[0].Replace("'", "''") + "' and DanWeiGuid='" + arr[1].Replace("'", "''") + "'";

                    TBContext.ProjectFileInfo.ExecuteNonQuery(strUpdate, null);
                }
            }
        }

        /// <summary>
        /// ItemCheck fires before the state changes, so Checked still shows the old states and
        /// CurrentValue is the state of the item being changed. Unchecking is always allowed. With
        /// a limit of 3 and three items already checked, checking a fourth counts 3, which is at
        /// least 3, so the new value is forced back to Unchecked.
        /// </summary>
        private void ListView_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.CurrentValue != CheckState.Checked)
            {
                if (listView.Items.Cast<ListViewItem>().Count(i => i.Tag != null && i.Checked) >= maxYeJiNum)
                {
                    e.NewValue = CheckState.Unchecked;
                    MsgBox.ShowInformation($"最多能选择{maxYeJiNum}项业绩！");
                }
            }
        }
    }
}

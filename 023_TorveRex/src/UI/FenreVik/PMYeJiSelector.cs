/*
 * Shows performance records as a checkbox list grouped by person and writes their check states
 * back to QyYeJiList. On load, a person query is chosen from CLBM, the project flag FenreVikZJT2
 * and the MyType value in tbWhere, and a record query picks one MyType. For each person, the same
 * record view is re-filtered to add that person's items, or a placeholder with no Tag if none
 * match. Each real item keeps its keys in Tag, joined by ☆. btnOK_Click works out the MyType again
 * from CLBM and tbWhere and runs one update per tagged item, so the two selection chains must stay
 * in step.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System;
using System.Data;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    public class PMYeJiSelector : TorveRex.UI.HyZhiLiao.PMYeJiSelector
    {
        public override void PMYeJiSelector_Load(object sender, EventArgs e)
        {
            string SqlList = "";
            listView1.Items.Clear();
            listView1.Groups.Clear();
            // Names the identity column of the person query that is matched against idcardNo in
            // the records. It is set only in the FenreVikZJT2 mode, the only place it is used.
            string valField = "";

            // In this mode, people are linked to records by ID-card number and unit. In the other
            // mode they are linked by Guid, name and unit.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
            {
                if (this.CLBM == "A1")
                {
                    //目前暂定 只有项目经理
                    SqlList = "SELECT PmSFZH ,Pmname,DanWeiGuid from QyPMList where isNode=0 and ischoose=true";
                    valField = "PmSFZH";
                }
                else if (this.CLBM == "A2" || this.CLBM == "A15" || this.CLBM == "A16")
                {
                    SqlList = "SELECT RYSFZH ,RYName,DanWeiGuid from QyAQSCList where isNode=0 and ischoose=true";
                    valField = "RYSFZH";
                }
                else if (this.CLBM == "A3")
                {
                    SqlList = "SELECT SFZH ,Name,DanWeiGuid from QyXMManageList where isNode=0 and ischoose=true";
                    valField = "SFZH";
                }
            }
            else
            {
                //工程监理 总监理工程师
                if (this.CLBM == "A11")
                {
                    SqlList = "SELECT Guid ,Name,DanWeiGuid from QyZJLGCSList where isNode=0 and ischoose=true";
                }
                //项目经理
                else if (this.CLBM == "A1" || this.CLBM == "A15" || this.CLBM == "A16")
                {
                    SqlList = "SELECT Guid ,PmName,DanWeiGuid from QyPMList where isNode=0 and ischoose=true";
                }
                //监理机构、施工单位、勘察\设计单位
                else if (tbWhere.Contains("MyType=2") || tbWhere.Contains("MyType=3") || tbWhere.Contains("MyType=4"))
                {
                    SqlList = "SELECT Guid ,Name,DanWeiGuid from QyXMManageList where isNode=0 and ischoose=true";
                }
            }

            // tbWhere is appended verbatim after a query that already ends in a WHERE condition,
            // so it has to start with a connector. For example, " and MyType=2" gives
            // "...ischoose=true and MyType=2".
            if (!string.IsNullOrEmpty(tbWhere))
            {
                SqlList = SqlList + " " + tbWhere;
            }

            DataView dvList = TBContext.ProjectFileInfo.ExecuteDataView(SqlList);
            DataView dvYeJi = null;


            // Picks the record type. For A1, tbWhere MyType 1 to 6 map to record MyType 4, 5, 6,
            // 11, 12 and 13, defaulting to 4. A2 maps to 7, A3 to 8, and anything else to 1.
            // btnOK_Click repeats this mapping, so a change here must be made there too, or saves
            // would hit other rows.
            if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
            {
                //当为施工单位项目经理的时候
                if (this.CLBM == "A1" && HasMyType(1))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=4");
                }
                else if (this.CLBM == "A1" && HasMyType(2))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=5");
                }
                else if (this.CLBM == "A1" && HasMyType(3))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=6");
                }
                else if (this.CLBM == "A1" && HasMyType(4))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=11");
                }
                else if (this.CLBM == "A1" && HasMyType(5))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=12");
                }
                else if (this.CLBM == "A1" && HasMyType(6))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=13");
                }
                else if (this.CLBM == "A1")
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=4");
                }
                else if (this.CLBM == "A2")
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=7");
                }
                else if (this.CLBM == "A3")
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=8");
                }
                else
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,idcardNo,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=1");
                }
            }
            else
            {
                //工程监理 总监理工程师
                //监理机构、施工单位、勘察\设计单位
                //项目经理
                if (HasMyType(2))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=4");
                }
                else if (HasMyType(3))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=5");
                }
                else if (HasMyType(4))
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=6");
                }
                else
                {
                    dvYeJi = TBContext.ProjectFileInfo.ExecuteDataView("SELECT Guid,PGuid,XmName,ZhongBiaoDate,IsChoose,PName,DanWeiGuid from QyYeJiList where IsNode=0 and MyType=1");
                }
            }

            bool IsSel = false;
            if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
            {
                foreach (DataRowView drv in dvList)
                {
                    //分组
                    ListViewGroup group = new ListViewGroup();
                    // The header column follows the CLBM branches of the person query above, so
                    // the field read here must exist in that query.
                    if (this.CLBM == "A1")
                    {
                        group.Header = drv["PmName"].ToString();
                    }
                    else if (this.CLBM == "A2" || this.CLBM == "A15" || this.CLBM == "A16")
                    {
                        group.Header = drv["RYName"].ToString();
                    }
                    else
                    {
                        group.Header = drv["Name"].ToString();
                    }

                    listView1.Groups.Add(group);
                    // One DataView is reused, and setting RowFilter for each person replaces the
                    // previous filter. Count and the enumeration below therefore reflect only the
                    // current person.
                    dvYeJi.RowFilter = "idcardNo='" + drv[valField] + "' and DanWeiGuid='" + drv["DanWeiGuid"] + "'";
                    foreach (DataRowView drv2 in dvYeJi)
                    {
                        ListViewItem item = new ListViewItem(new String[] { drv2["XmName"].ToString(), drv2["ZhongBiaoDate"].ToString() }, group);
                        if (drv2["IsChoose"].ToString() == "True")
                        {
                            item.Checked = true;
                            IsSel = true;
                        }

                        // The four keys are joined with ☆ in a fixed order: Guid, DanWeiGuid,
                        // PGuid, PName. btnOK_Click splits them by position.
                        item.Tag = (drv2["Guid"] + "☆" + drv2["DanWeiGuid"] + "☆" + drv2["PGuid"] + "☆" + drv2["PName"]);
                        listView1.Items.Add(item);
                    }
                    // A person with no records gets a placeholder row with no Tag. The auto-select
                    // loop and btnOK_Click both skip such rows.
                    if (dvYeJi.Count == 0)
                    {
                        ListViewItem item2 = new ListViewItem(new String[] { "无此人项目信息", "" }, group);
                        listView1.Items.Add(item2);
                    }
                }
            }
            else
            {
                foreach (DataRowView drv in dvList)
                {
                    //分组
                    ListViewGroup group = new ListViewGroup();
                    if (this.CLBM == "A11")
                    {
                        group.Header = drv["Name"].ToString();
                    }
                    //项目经理
                    else if (this.CLBM == "A1" || this.CLBM == "A15" || this.CLBM == "A16")
                    {
                        group.Header = drv["PmName"].ToString();
                    }
                    //监理机构、施工单位、勘察\设计单位
                    else if (tbWhere.Contains("MyType=2") || tbWhere.Contains("MyType=3") || tbWhere.Contains("MyType=4"))
                    {
                        group.Header = drv["Name"].ToString();
                    }

                    listView1.Groups.Add(group);
                    // The group header, which is the person's displayed name, is used as the PName
                    // filter. A record therefore appears only when its PName equals that name
                    // exactly.
                    dvYeJi.RowFilter = "PGuid='" + drv["Guid"] + "' and PName='" + group.Header + "' and DanWeiGuid='" + drv["DanWeiGuid"] + "'";
                    foreach (DataRowView drv2 in dvYeJi)
                    {
                        ListViewItem item = new ListViewItem(new String[] { drv2["XmName"].ToString(), drv2["ZhongBiaoDate"].ToString() }, group);
                        if (drv2["IsChoose"].ToString() == "True")
                        {
                            item.Checked = true;
                            IsSel = true;
                        }

                        item.Tag = (drv2["Guid"] + "☆" + drv2["DanWeiGuid"] + "☆" + drv2["PGuid"] + "☆" + drv2["PName"]);
                        listView1.Items.Add(item);
                    }
                    if (dvYeJi.Count == 0)
                    {
                        ListViewItem item2 = new ListViewItem(new String[] { "无此人项目信息", "" }, group);
                        listView1.Items.Add(item2);
                    }
                }
            }

            // When no record was already chosen, every tagged item is marked Selected. This sets
            // highlight, not Checked, so it does not change what is saved.
            if (!IsSel)
            {
                foreach (ListViewItem item in listView1.Items)
                {
                    if (item.Tag != null)
                    {
                        item.Selected = true;
                    }
                }
            }

            // For these four template codes, IsChoose is cleared in the database for MyType=1
            // records right after the list is filled. The check marks shown still come from the
            // values read before the update. For A3, the clear applies to records owned by chosen
            // QyXMManageList entries and to those not owned by chosen QyPMList entries; A1 uses
            // the opposite pair of tables.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG" 
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLKC2019" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTSJ2021" )
            {
                string SqlUpdate1 = "";
                string SqlUpdate2 = "";
                if (this.CLBM == "A3")
                {
                    SqlUpdate1 = "update QyYeJiList set IsChoose = false where IsNode=0 and MyType=1 and PGuid in (select Guid from QyXMManageList where IsNode=0 and IsChoose = true ) ";
                    SqlUpdate2 = "update QyYeJiList set IsChoose = false where IsNode=0 and MyType=1 and PGuid not in (select Guid from QyPMList where IsNode=0 and IsChoose = true ) ";
                }
                if (this.CLBM == "A1")
                {
                    SqlUpdate1 = "update QyYeJiList set IsChoose = false where IsNode=0 and MyType=1 and PGuid in (select Guid from QyPMList where IsNode=0 and IsChoose = true ) ";
                    SqlUpdate2 = "update QyYeJiList set IsChoose = false where IsNode=0 and MyType=1 and PGuid not in (select Guid from QyXMManageList where IsNode=0 and IsChoose = true )";
                }
                TBContext.ProjectFileInfo.ExecuteNonQuery(SqlUpdate1);
                TBContext.ProjectFileInfo.ExecuteNonQuery(SqlUpdate2);
            }

            // btnOK_Click reads only Checked, so clearing the selection has no effect on what is
            // saved.
            listView1.SelectedItems.Clear();
            // dvYeJi still carries the filter of the last person. With exactly one person who has
            // no records, the dialog closes straight away with OK.
            if (dvList.Count == 1 && dvYeJi.Count == 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
        }

        public override void btnOK_Click(object sender, EventArgs e)
        {
            string MYType = "MyType=1";
            if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
            {
                // This is only a notice; the updates below still run. Placeholder rows count in
                // Items.Count, so a list made only of placeholders also shows it.
                if (listView1.Items.Count > 0 && listView1.CheckedItems.Count == 0)
                {
                    MsgBoxA.ShowInformation("还有业绩未勾选！请确认是否需要勾选？\r\n1、若需要，请在业绩框中勾选需要的业绩；\r\n2、若不需要，请忽略此提示。");
                }

                //当为施工单位项目经理的时候
                if (this.CLBM == "A1")
                {
                    if (HasMyType(1))
                    {
                        MYType = "MyType=4";
                    }
                    else if (HasMyType(2))
                    {
                        MYType = "MyType=5";
                    }
                    else if (HasMyType(3))
                    {
                        MYType = "MyType=6";
                    }
                    else if (HasMyType(4))
                    {
                        MYType = "MyType=11";
                    }
                    else if (HasMyType(5))
                    {
                        MYType = "MyType=12";
                    }
                    else if (HasMyType(6))
                    {
                        MYType = "MyType=13";
                    }
                    else
                    {
                        MYType = "MyType=4";
                    }
                }
                else if (this.CLBM == "A2")
                {
                    MYType = "MyType=7";
                }
                else if (this.CLBM == "A3")
                {
                    MYType = "MyType=8";
                }
            }
            else
            {
                if (HasMyType(2))
                {
                    MYType = "MyType=4";
                }
                else if (HasMyType(3))
                {
                    MYType = "MyType=5";
                }
                else if (HasMyType(4))
                {
                    MYType = "MyType=6";
                }
                else
                {
                    MYType = "MyType=1";
                }
            }

            // Each tagged item gets its own update, and unchecked items write false, so unticking
            // a record is saved too.
            foreach (ListViewItem l1 in listView1.Items)
            {
                if (l1.Tag == null) { continue; }


                // Quotes are doubled before splitting so each key can sit inside an SQL literal.
                // For example, a Tag "g☆d☆p☆A'B" gives "A''B" as v2[3].
                string[] v2 = l1.Tag.ToString().Replace("'", "''").Split(new char[] { '☆' });
                string sqlUpdate = "update QyYeJiList set ";
                if (l1.Checked)
                {
                    sqlUpdate = sqlUpdate + " IsChoose = true";
                }
                else
                {
                    sqlUpdate = sqlUpdate + " IsChoose = false";
                }



                // MyType=1 rows are matched on all four keys. Other types are matched on Guid and
                // DanWeiGuid only.
                if (MYType == "MyType=1")
                {
                    sqlUpdate = sqlUpdate + " where IsNode=0 and MyType=1 and " + "Guid='" + v2[0] + "' and DanWeiGuid='" + v2[1] + "' and PGuid='" + v2[2] + "' and PName = '" + v2[3] + "'";
                }
                else
                {
                    sqlUpdate = sqlUpdate + " where IsNode=0 and " + MYType + " and Guid ='" + v2[0] + "' and DanWeiGuid='" + v2[1] + "'";
                }
                TBContext.ProjectFileInfo.ExecuteNonQuery(sqlUpdate);
                
            }
        }

        /// <summary>
        /// True when tbWhere, with spaces removed and lower-cased, contains "mytype=" followed by n.
        /// </summary>
        private bool HasMyType(int n)
        {
            // Spaces are removed first, so "and MyType = 3" becomes "andmytype=3" and HasMyType(3)
            // returns true.
            return tbWhere.Replace(" ", "").ToLower().Contains("mytype=" + n);
        }
    }
}

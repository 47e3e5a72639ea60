/*
 * Shows a grid of member materials that the user can pick for a tender project, then saves the
 * picks and opens follow-up pickers. On load, the base grid is set up from a material code (CLBM)
 * or a table name, and a SQL query is built from the table, an optional filter (tbwhere) and, for
 * four template codes, the bidder's unit name taken from the certificate key. The resulting table
 * (dt) is kept on the form and bound through a view that shows only leaf rows (IsNode=0). OK
 * either checks the chosen project managers through a web service or saves the picks, by one of
 * three paths picked by area name and template code. The link label opens a member login page in a
 * browser.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    /// <summary>
    /// Replaces the load, OK and link handlers of the base selector; the CLBM, TableName, tbwhere
    /// and dt fields it shares with them are declared on the base class.
    /// </summary>
    public class ZhiLiaoSelector : HyZhiLiao.ZhiLiaoSelector
    {
        /// <summary>
        /// Turns the value into text and doubles each single quote so it can sit inside a quoted
        /// SQL literal, e.g. O'Neil becomes O''Neil; a null object becomes an empty string through
        /// Convert.ToString.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Builds the grid columns, the titles, the query and the bound view, in that order,
        /// because the header at the title step reads the columns that InitGrid or InitGrid2 just
        /// made.
        /// </summary>
        protected override void ZhiShengSelector_Load(object sender, EventArgs e)
        {
            // Columns are cleared first so that InitGrid or InitGrid2 rebuilds them from scratch
            // each time the form loads.
            this.dgBasicInfo.Columns.Clear();
            string text = "";
            string text2 = "";
            // A code starting with "A" sets up the grid and yields TableName and both group
            // titles; otherwise a non-empty TableName is used to set up the grid and yields CLBM.
            bool flag = !string.IsNullOrEmpty(this.CLBM) && this.CLBM.StartsWith("A");
            if (flag)
            {
                base.TBContext.HyZhiLiaoManage.InitGrid(this.CLBM, out this.TableName, this.dgBasicInfo, out text, out text2, false);
            }
            else
            {
                flag = !string.IsNullOrEmpty(this.TableName);
                if (flag)
                {
                    base.TBContext.HyZhiLiaoManage.InitGrid2(out this.CLBM, this.TableName, this.dgBasicInfo, out text, out text2);
                }
            }
            // Needs at least two columns, so one of the two set-up calls must have run; with
            // neither CLBM nor TableName given the columns stay empty and this index throws.
            this.lblTitle.Text = this.dgBasicInfo.Columns[1].HeaderText + "：";
            this.groupBox1.Text = text;
            this.groupBox2.Text = text2;
            // CLBM must be non-null by this point; in the TableName branch it is filled in by
            // InitGrid2.
            flag = this.CLBM.Equals("A2");
            if (flag)
            {
                // For code A2 a note is appended to the second group title and the title turns
                // red.
                this.groupBox2.Text += "——项目经理安全生产考核合格证请到项目经理页面进行挑选";
                this.groupBox2.ForeColor = Color.Red;
                // Sets the cell text colour on dataGridView2 itself, so it stays black even if the
                // grid inherits ForeColor from a red container.
                this.dataGridView2.DefaultCellStyle.ForeColor = Color.Black;
            }
            base.Text = text;
            string text3 = "";
            string text4 = "";
            // These four template codes switch on a filter that limits the rows to the bidder's
            // own unit; the same test is repeated before the query is finished below.
            flag = (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LZYLFB2019");
            if (flag)
            {
                try
                {
                    // The placeholder is set before the lookups, so if any lookup throws, the unit
                    // filter below still runs but matches only rows whose unit column holds this
                    // placeholder.
                    text4 = "无单位";
                    // Reads the certificate serial number from the bidder's CA key; the next line
                    // uses that serial as the key to fetch the unit name from the project
                    // information.
                    text3 = new ZtbCaExternalProxy().GetCertInfo(base.TBContext.BasicDB.Bid_CAType, base.TBContext.BasicDB.Bid_KeyType, "GetCertSN", null).CertSN;
                    text4 = base.TBContext.ProjectFileInfo.GetProjectInforEx(text3);
                }
                catch
                {
                }
            }
            // Selects every row of the table plus an empty ViewAddr column; the checks below test
            // whether the string still ends with the table name to know if a where clause has been
            // added.
            string sqlStr = "select *,'' as ViewAddr from " + this.TableName;
            flag = !string.IsNullOrEmpty(this.tbwhere);
            if (flag)
            {
                // A filter that starts with "and" (leading white space ignored) needs a leading
                // condition, e.g. " and MyType=2" gives "... where 1=1 and MyType=2"; any other
                // filter follows "where" directly.
                flag = this.tbwhere.TrimStart(new char[0]).StartsWith("and");
                if (flag)
                {
                    sqlStr = sqlStr + " where 1=1 " + this.tbwhere;
                }
                else
                {
                    sqlStr = sqlStr + " where " + this.tbwhere;
                }
            }
            // For this table an empty filter is replaced by "mytype is null", which leaves out the
            // rows that the OK handler inserts with mytype=1; the result is always sorted by
            // ZhiWu.
            flag = (this.TableName.ToLower() == "qyxmmanagelist");
            if (flag)
            {
                flag = string.IsNullOrEmpty(this.tbwhere);
                if (flag)
                {
                    sqlStr += " where mytype is null";
                }
                sqlStr += " order by ZhiWu";
            }
            flag = (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LZYLFB2019");
            if (flag)
            {
                // The unit name column is danweiname in every table except QyXinYongList, where it
                // is DWName.
                string text5 = "danweiname";
                flag = (this.TableName == "QyXinYongList");
                if (flag)
                {
                    text5 = "DWName";
                }
                // With no where clause yet, the unit condition is appended, e.g. "... from
                // QyXinYongList where DWName = 'X' ".
                flag = sqlStr.EndsWith(this.TableName);
                if (flag)
                {
                    sqlStr = sqlStr + " where " + text5 + " = '" + SqlEscape(text4) + "' ";
                }
                else
                {
                    // With a where clause already present, the unit condition is inserted in front
                    // of it by replacing the keyword, e.g. "where 1=1 and ..." becomes "where
                    // danweiname = 'X' and  1=1 and ...".
                    string text6 = " where " + text5 + " = '" + SqlEscape(text4) + "' and ";
                    sqlStr = sqlStr.Replace("where", text6);
                }
            }
            // The loaded table is kept in dt because the OK handler reads the choices from it, so
            // the grid edits the same rows that are saved later.
            this.dt = base.TBContext.ProjectFileInfo.ExecuteDataView(sqlStr).Table;
            DataView dataView = new DataView(this.dt);
            // Only leaf rows are listed; the header rows marked IsNode=1 stay in dt but are hidden
            // from the grid.
            dataView.RowFilter = "IsNode=0";
            this.dgBasicInfo.AutoGenerateColumns = false;
            this.dgBasicInfo.DataSource = dataView;
            // The shdate column is hidden when the base check finds no value for it in the view.
            flag = (this.dgBasicInfo.Columns.Contains("shdate") && !base.ColContainsVal(dataView, "shdate"));
            if (flag)
            {
                this.dgBasicInfo.Columns["shdate"].Visible = false;
            }
            // The multi-manager box is shown only for code A1.
            this.ckbMultXMJL.Visible = (this.CLBM == "A1");
            string rowFilter = dataView.RowFilter;
            // Swaps the filter for a moment to count the rows already chosen; the box starts
            // checked when two or more are chosen, and the old filter is restored because the grid
            // is bound to this view.
            dataView.RowFilter = "isNode=0 and ischoose=true";
            this.ckbMultXMJL.Checked = (dataView.Count >= 2);
            dataView.RowFilter = rowFilter;
            // For template JGXSLSG2019 with code A1 the box is hidden and forced on, overriding
            // the count above.
            flag = (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019" && this.CLBM == "A1");
            if (flag)
            {
                this.ckbMultXMJL.Visible = false;
                this.ckbMultXMJL.Checked = true;
            }
        }
        /// <summary>
        /// Three paths: for A1 outside the listed areas and template, the chosen managers are first
        /// checked by a web service and a non-empty reply stops here; Nanning with A1 and
        /// FenreVikJiDian with A1 each save, rebuild the manager list and return; every other case,
        /// and a passed check, falls through to the general save.
        /// </summary>
        protected override void bnOK_Click(object sender, EventArgs e)
        {
            // True only for code A1 when the area is none of the five listed and the template is
            // not JGXSLSG2019.
            bool flag = base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQNanNing" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQLiuZhou" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQBeiHai" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "FenreVikJiDian" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXSLSG2019" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQLuZhai" && this.CLBM == "A1";
            if (flag)
            {
                DataView dataView = new DataView(this.dt);
                // Reads the chosen leaf rows from dt rather than from the grid's view; with
                // nothing chosen the check is skipped and the general save runs.
                dataView.RowFilter = "IsNode=0 and IsChoose=true";
                flag = (dataView.Count != 0);
                if (flag)
                {
                    // One Guid per chosen row, in view order, e.g. two chosen managers give a
                    // two-item array.
                    string[] pmGuids = new string[dataView.Count];
                    for (int i = 0; i < dataView.Count; i++)
                    {
                        pmGuids[i] = Convert.ToString(dataView[i]["Guid"]);
                    }
                    // The qualification requirement comes from the project information under this
                    // key, and the unit type from the current project; both go to the web method
                    // with the Guid array.
                    string zjyq = base.TBContext.ProjectFileInfo.GetProjectInforEx("项目经理资质要求");
                    string dwType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    object result = ComFunction.InvokeWebService(base.TBContext.BasicDB.WebServiceIP, "WebService", "CheckBaoMingZhiZi", new object[] { pmGuids, zjyq, dwType });
                    Golobal.Log.Info(string.Concat(new string[]
                    {
                        "项目经理资质要求获取：WebServiceIP ：",
                        base.TBContext.BasicDB.WebServiceIP,
                        "pmguids:",
                        string.Join(",", pmGuids),
                        "zjyq:",
                        zjyq,
                        "dwtype:",
                        dwType
                    }));
                    string message = "";
                    // A null reply counts as empty, so a check that returns nothing lets the save
                    // go on.
                    flag = (result != null);
                    if (flag)
                    {
                        message = result.ToString();
                    }
                    // Any non-empty text from the service is shown to the user and the method
                    // returns, so nothing is saved and the form stays open.
                    flag = !string.IsNullOrEmpty(message);
                    if (flag)
                    {
                        MsgBox.ShowInformation(message);
                        return;
                    }
                }
            }
            else
            {
                flag = (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQNanNing" && this.CLBM == "A1");
                if (flag)
                {
                    try
                    {
                        DataView dataView = new DataView(this.dt);
                        dataView.RowFilter = "IsNode=0 and ischoose=true";
                        base.TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + SqlEscape(this.CLBM) + "%' and Depth=2");
                        // For each chosen row, every row of dt with the same Guid is marked
                        // chosen; outside code A0 the DanWeiGuid must match too.
                        foreach (DataRowView dataRowView in dataView)
                        {
                            flag = (bool)dataRowView["ischoose"];
                            if (flag)
                            {
                                for (int i = 0; i < this.dt.Rows.Count; i++)
                                {
                                    flag = (dataRowView["Guid"].ToString() != this.dt.Rows[i]["Guid"].ToString());
                                    if (!flag)
                                    {
                                        flag = (this.CLBM != "A0" && dataRowView["DanWeiGuid"].ToString() != this.dt.Rows[i]["DanWeiGuid"].ToString());
                                        if (!flag)
                                        {
                                            this.dt.Rows[i]["IsChoose"] = true;
                                            // A row still marked Unchanged is set to Modified so
                                            // that it carries a changed state into the save that
                                            // follows.
                                            flag = (this.dt.Rows[i].RowState == DataRowState.Unchanged);
                                            if (flag)
                                            {
                                                this.dt.Rows[i].SetModified();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Writes the choices in dt back to TableName before the manager list is
                        // rebuilt from those choices.
                        base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(this.dt, this.TableName);
                        // Deletes the rows an earlier OK added (Type starting with A1 and
                        // mytype=1) before inserting again, so confirming twice does not leave
                        // duplicates.
                        base.TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyXMManageList where Type like 'A1%' and mytype=1");
                        foreach (DataRowView dataRowView in dataView)
                        {
                            // Each chosen Guid is looked up in QyPMList, and every matching row
                            // that is still chosen is copied into QyXMManageList.
                            foreach (DataRowView dataRowView2 in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from QyPMList where Guid='" + SqlEscape(dataRowView["Guid"]) + "' and ischoose=true"))
                            {
                                string text = "Insert Into QyXMManageList (MC,Type,[Guid],Name,ZhiWu,FileId,FileGuid,IsNode,IsChoose,DanWeiGuid,DanWeiName,mytype)";
                                text += " Values (";
                                text = string.Concat(new object[]
                                {
                                    text,
                                    "'",
                                    SqlEscape(dataRowView2["MC"]),
                                    "','",
                                    SqlEscape(dataRowView2["Type"]),
                                    "','",
                                    SqlEscape(dataRowView2["Guid"]),
                                    "','",
                                    SqlEscape(dataRowView2["PMName"]),
                                    "','",
                                    SqlEscape(dataRowView2["PMZhiWu"]),
                                    "','",
                                    SqlEscape(dataRowView2["FileId"]),
                                    "'"
                                });
                                // IsNode is written unquoted as a number and IsChoose as its text
                                // form, e.g. 'True'; the trailing 1 fills mytype, which marks
                                // these rows for the delete above and the "mytype is null" filter
                                // on load.
                                text = text + ",'" + SqlEscape(dataRowView2["FileGuid"]) + "'," + dataRowView2["IsNode"] + ",'" + dataRowView2["IsChoose"].ToString() + "','" + SqlEscape(dataRowView2["DanWeiGuid"]) + "','" + SqlEscape(dataRowView2["DanWeiName"]) + "',1)";
                                base.TBContext.ProjectFileInfo.ExecuteNonQuery(text);
                            }
                        }
                        // A non-empty result lists entries to report; it is shown in the ZL004 tip
                        // dialog under NodeList with the step heading, and the save still goes on.
                        string zhiliaoUpInfoNew = new HyZhiLiaoManage().GetZhiliaoUpInfoNew(base.TBContext, this.CLBM, this.tbwhere);
                        flag = !string.IsNullOrEmpty(zhiliaoUpInfoNew);
                        if (flag)
                        {
                            Form form = new MsgTips("ZL004", new Dictionary<string, string>
                            {
                                {
                                    "NodeList",
                                    zhiliaoUpInfoNew
                                },
                                {
                                    "_solutionTitle",
                                    "步骤："
                                }
                            });
                            form.ShowDialog();
                        }
                        string cLBM = this.CLBM;
                        // Only codes A1, A11, A3, A15 and A16 go on to a follow-up picker for the
                        // chosen people's work records.
                        flag = (cLBM == "A1" || cLBM == "A11" || cLBM == "A3" || cLBM == "A15" || cLBM == "A16");
                        if (flag)
                        {
                            // Counts chosen leaf rows in the database rather than in dt, so it
                            // reflects what the save just wrote; with none chosen no picker opens.
                            flag = (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + this.TableName + " where isNode=0 and ischoose=true") > 0);
                            if (flag)
                            {
                                // The picker gets the same filter; its title depends on the code,
                                // and A3 opens it only when the filter names MyType 2, 3 or 4.
                                PMYeJiSelector pMYeJiSelector = new PMYeJiSelector();
                                pMYeJiSelector.tbWhere = this.tbwhere;
                                if (cLBM == "A1")
                                {
                                    pMYeJiSelector.Text = "项目经理业绩挑选";
                                    pMYeJiSelector.CLBM = this.CLBM;
                                    pMYeJiSelector.TBContext = base.TBContext;
                                    pMYeJiSelector.ShowDialog();
                                }
                                else if (cLBM == "A15")
                                {
                                    pMYeJiSelector.Text = "勘察人员业绩挑选";
                                    pMYeJiSelector.CLBM = this.CLBM;
                                    pMYeJiSelector.TBContext = base.TBContext;
                                    pMYeJiSelector.ShowDialog();
                                }
                                else if (cLBM == "A16")
                                {
                                    pMYeJiSelector.Text = "设计人员业绩挑选";
                                    pMYeJiSelector.CLBM = this.CLBM;
                                    pMYeJiSelector.TBContext = base.TBContext;
                                    pMYeJiSelector.ShowDialog();
                                }
                                else if (cLBM == "A11")
                                {
                                    pMYeJiSelector.Text = "监理工程师业绩挑选";
                                    pMYeJiSelector.CLBM = this.CLBM;
                                    pMYeJiSelector.TBContext = base.TBContext;
                                    pMYeJiSelector.ShowDialog();
                                }
                                else
                                {
                                    flag = string.IsNullOrEmpty(this.tbwhere);
                                    if (!flag)
                                    {
                                        flag = (this.tbwhere.Contains("MyType=2") || this.tbwhere.Contains("MyType=3") || this.tbwhere.Contains("MyType=4"));
                                        if (flag)
                                        {
                                            pMYeJiSelector.Text = "项目管理机构人员业绩挑选";
                                            pMYeJiSelector.CLBM = this.CLBM;
                                            pMYeJiSelector.TBContext = base.TBContext;
                                            pMYeJiSelector.ShowDialog();
                                        }
                                    }
                                }
                            }
                        }
                        // Setting the result closes this modal form as confirmed; the return skips
                        // the order list at the end of the method.
                        base.DialogResult = DialogResult.OK;
                        return;
                    }
                    catch (Exception ex)
                    {
                        // A failure at any step is logged and shown, and the form stays open;
                        // steps that ran before the failure are not rolled back here.
                        Golobal.Log.Error("保存选择的会员资料失败", ex);
                        MsgBox.ShowError("保存失败：" + ex.Message);
                        return;
                    }
                }
                // Same save and rebuild as the Nanning path, except that pending entries are shown
                // in a plain warning box instead of the tip dialog.
                flag = (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "FenreVikJiDian" && this.CLBM == "A1");
                if (flag)
                {
                    try
                    {
                        string sql = "select * from NetZiLiao where CLBM like '" + SqlEscape(this.CLBM) + "%' and Depth=2";
                        DataView dataView = new DataView(this.dt);
                        dataView.RowFilter = "IsNode=0 and ischoose=true";
                        base.TBContext.ProjectFileInfo.ExecuteDataView(sql);
                        foreach (DataRowView dataRowView in dataView)
                        {
                            flag = (bool)dataRowView["ischoose"];
                            if (flag)
                            {
                                for (int i = 0; i < this.dt.Rows.Count; i++)
                                {
                                    flag = (dataRowView["Guid"].ToString() != this.dt.Rows[i]["Guid"].ToString());
                                    if (!flag)
                                    {
                                        flag = (this.CLBM != "A0" && dataRowView["DanWeiGuid"].ToString() != this.dt.Rows[i]["DanWeiGuid"].ToString());
                                        if (!flag)
                                        {
                                            this.dt.Rows[i]["IsChoose"] = true;
                                            flag = (this.dt.Rows[i].RowState == DataRowState.Unchanged);
                                            if (flag)
                                            {
                                                this.dt.Rows[i].SetModified();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(this.dt, this.TableName);
                        base.TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyXMManageList where Type like 'A1%' and mytype=1");
                        // Deletes and re-inserts the QyXMManageList rows in the same order as the
                        // Nanning path, so repeated confirms do not leave duplicates.
                        foreach (DataRowView dataRowView in dataView)
                        {
                            foreach (DataRowView dataRowView2 in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from QyPMList where Guid='" + SqlEscape(dataRowView["Guid"]) + "' and ischoose=true"))
                            {
                                string insertSql = "Insert Into QyXMManageList (MC,Type,[Guid],Name,ZhiWu,FileId,FileGuid,IsNode,IsChoose,DanWeiGuid,DanWeiName,mytype)";
                                insertSql += " Values (";
                                insertSql = string.Concat(new object[]
                                {
                                    insertSql,
                                    "'",
                                    SqlEscape(dataRowView2["MC"]),
                                    "','",
                                    SqlEscape(dataRowView2["Type"]),
                                    "','",
                                    SqlEscape(dataRowView2["Guid"]),
                                    "','",
                                    SqlEscape(dataRowView2["PMName"]),
                                    "','",
                                    SqlEscape(dataRowView2["PMZhiWu"]),
                                    "','",
                                    SqlEscape(dataRowView2["FileId"]),
                                    "'"
                                });
                                insertSql = insertSql + ",'" + SqlEscape(dataRowView2["FileGuid"]) + "'," + dataRowView2["IsNode"] + ",'" + dataRowView2["IsChoose"].ToString() + "','" + SqlEscape(dataRowView2["DanWeiGuid"]) + "','" + SqlEscape(dataRowView2["DanWeiName"]) + "',1)";
                                base.TBContext.ProjectFileInfo.ExecuteNonQuery(insertSql);
                            }
                        }
                        {
                            // The warning does not stop the save; the follow-up picker and the
                            // confirmed result still follow.
                            string zhiliaoUpInfoNew2 = new HyZhiLiaoManage().GetZhiliaoUpInfoNew(base.TBContext, this.CLBM, this.tbwhere);
                            flag = !string.IsNullOrEmpty(zhiliaoUpInfoNew2);
                            if (flag)
                            {
                                MsgBox.ShowWarning("还有以下资料未在诚信库中提交，请上传后再挑选：\r\n" + zhiliaoUpInfoNew2);
                            }
                            string cLBM = this.CLBM;
                            flag = (cLBM == "A1" || cLBM == "A11" || cLBM == "A3" || cLBM == "A15" || cLBM == "A16");
                            if (flag)
                            {
                                flag = (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + this.TableName + " where isNode=0 and ischoose=true") > 0);
                                if (flag)
                                {
                                    PMYeJiSelector pMYeJiSelector = new PMYeJiSelector();
                                    pMYeJiSelector.tbWhere = this.tbwhere;
                                    if (cLBM == "A1")
                                    {
                                        pMYeJiSelector.Text = "项目经理业绩挑选";
                                        pMYeJiSelector.CLBM = this.CLBM;
                                        pMYeJiSelector.TBContext = base.TBContext;
                                        pMYeJiSelector.ShowDialog();
                                    }
                                    else if (cLBM == "A15")
                                    {
                                        pMYeJiSelector.Text = "勘察人员业绩挑选";
                                        pMYeJiSelector.CLBM = this.CLBM;
                                        pMYeJiSelector.TBContext = base.TBContext;
                                        pMYeJiSelector.ShowDialog();
                                    }
                                    else if (cLBM == "A16")
                                    {
                                        pMYeJiSelector.Text = "设计人员业绩挑选";
                                        pMYeJiSelector.CLBM = this.CLBM;
                                        pMYeJiSelector.TBContext = base.TBContext;
                                        pMYeJiSelector.ShowDialog();
                                    }
                                    else if (cLBM == "A11")
                                    {
                                        pMYeJiSelector.Text = "监理工程师业绩挑选";
                                        pMYeJiSelector.CLBM = this.CLBM;
                                        pMYeJiSelector.TBContext = base.TBContext;
                                        pMYeJiSelector.ShowDialog();
                                    }
                                    else
                                    {
                                        flag = string.IsNullOrEmpty(this.tbwhere);
                                        if (!flag)
                                        {
                                            flag = (this.tbwhere.Contains("MyType=2") || this.tbwhere.Contains("MyType=3") || this.tbwhere.Contains("MyType=4"));
                                            if (flag)
                                            {
                                                pMYeJiSelector.Text = "项目管理机构人员业绩挑选";
                                                pMYeJiSelector.CLBM = this.CLBM;
                                                pMYeJiSelector.TBContext = base.TBContext;
                                                pMYeJiSelector.ShowDialog();
                                            }
                                        }
                                    }
                                }
                            }
                            // Closes the form as confirmed; the return after this block keeps the
                            // order list from opening for this area.
                            base.DialogResult = DialogResult.OK;
                        }
                        return;
                    }
                    catch (Exception ex2)
                    {
                        Golobal.Log.Error("保存选择的会员资料失败", ex2);
                        MsgBox.ShowError("保存失败：" + ex2.Message);
                        return;
                    }
                }
            }
            // The general save, reached by every case that neither returned early nor was stopped
            // by the web check.
            try
            {
                DataView dataView = new DataView(this.dt);
                dataView.RowFilter = "IsNode=0 and ischoose=true";
                string sql = "select * from NetZiLiao where CLBM like '" + SqlEscape(this.CLBM) + "%' and Depth=2";
                base.TBContext.ProjectFileInfo.ExecuteDataView(sql);
                foreach (DataRowView dataRowView in dataView)
                {
                    flag = !(dataRowView["ischoose"].ToString().ToLower() == "true");
                    if (flag)
                    {
                        for (int i = 0; i < this.dt.Rows.Count; i++)
                        {
                            flag = (dataRowView["Guid"].ToString() != this.dt.Rows[i]["Guid"].ToString());
                            if (!flag)
                            {
                                flag = (this.CLBM != "A0" && dataRowView["DanWeiGuid"].ToString() != this.dt.Rows[i]["DanWeiGuid"].ToString());
                                if (!flag)
                                {
                                    this.dt.Rows[i]["IsChoose"] = true;
                                    flag = (this.dt.Rows[i].RowState == DataRowState.Unchanged);
                                    if (flag)
                                    {
                                        this.dt.Rows[i].SetModified();
                                    }
                                }
                            }
                        }
                    }
                }
                // Saves dt to TableName; unlike the two area paths, QyXMManageList is not rebuilt
                // here.
                base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(this.dt, this.TableName);
                {
                    // Reports pending entries in the ZL004 tip dialog, then opens the same
                    // follow-up pickers by code as the other paths.
                    string zhiliaoUpInfoNew3 = new HyZhiLiaoManage().GetZhiliaoUpInfoNew(base.TBContext, this.CLBM, this.tbwhere);
                    flag = !string.IsNullOrEmpty(zhiliaoUpInfoNew3);
                    if (flag)
                    {
                        Form form = new MsgTips("ZL004", new Dictionary<string, string>
                        {
                            {
                                "NodeList",
                                zhiliaoUpInfoNew3
                            },
                            {
                                "_solutionTitle",
                                "步骤："
                            }
                        });
                        form.ShowDialog();
                    }
                    string cLBM = this.CLBM;
                    flag = (cLBM == "A1" || cLBM == "A11" || cLBM == "A3" || cLBM == "A15" || cLBM == "A16");
                    if (flag)
                    {
                        flag = (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + this.TableName + " where isNode=0 and ischoose=true") > 0);
                        if (flag)
                        {
                            PMYeJiSelector pMYeJiSelector = new PMYeJiSelector();
                            pMYeJiSelector.tbWhere = this.tbwhere;
                            if (cLBM == "A1")
                            {
                                pMYeJiSelector.Text = "项目经理业绩挑选";
                                pMYeJiSelector.CLBM = this.CLBM;
                                pMYeJiSelector.TBContext = base.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                            else if (cLBM == "A15")
                            {
                                pMYeJiSelector.Text = "勘察人员业绩挑选";
                                pMYeJiSelector.CLBM = this.CLBM;
                                pMYeJiSelector.TBContext = base.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                            else if (cLBM == "A16")
                            {
                                pMYeJiSelector.Text = "设计人员业绩挑选";
                                pMYeJiSelector.CLBM = this.CLBM;
                                pMYeJiSelector.TBContext = base.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                            else if (cLBM == "A11")
                            {
                                pMYeJiSelector.Text = "监理工程师业绩挑选";
                                pMYeJiSelector.CLBM = this.CLBM;
                                pMYeJiSelector.TBContext = base.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                            else
                            {
                                flag = string.IsNullOrEmpty(this.tbwhere);
                                if (!flag)
                                {
                                    flag = (this.tbwhere.Contains("MyType=2") || this.tbwhere.Contains("MyType=3") || this.tbwhere.Contains("MyType=4"));
                                    if (flag)
                                    {
                                        pMYeJiSelector.Text = "项目管理机构人员业绩挑选";
                                        pMYeJiSelector.CLBM = this.CLBM;
                                        pMYeJiSelector.TBContext = base.TBContext;
                                        pMYeJiSelector.ShowDialog();
                                    }
                                }
                            }
                        }
                    }
                    // Marks the form confirmed; the method still runs on to the order list below.
                    base.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex3)
            {
                // On failure the error is logged and shown, but there is no return, so the order
                // list below still opens.
                Golobal.Log.Error("保存选择的会员资料失败", ex3);
                MsgBox.ShowError("保存失败：" + ex3.Message);
            }
            // For every table except QyXinYongList, FrmOrderList is opened with the same table,
            // filter and context after the general save, whether that save succeeded or failed.
            flag = (this.TableName != "QyXinYongList");
            if (flag)
            {
                FrmOrderList frmOrderList = new FrmOrderList();
                frmOrderList.TableName = this.TableName;
                frmOrderList.tbwhere = this.tbwhere;
                frmOrderList.tbcontext = base.TBContext;
                frmOrderList.ShowDialog();
            }
        }
        protected override void linkLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The FenreVikJiDian area and template JGXSLSG2019 open the address held in HuiYuanIP;
            // all other projects open a fixed login page.
            bool flag = base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "FenreVikJiDian" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019";
            if (flag)
            {
                ComFunction.CallWebBrowserRun(base.TBContext.BasicDB.HuiYuanIP);
            }
            else
            {
                ComFunction.CallWebBrowserRun("http://portal.example:1131/OnlineServieHall/Login_JZ/Pages/login.aspx");
            }
        }
    }
}

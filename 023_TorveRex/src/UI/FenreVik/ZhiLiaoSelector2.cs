/*
 * Lets the user pick member records from one table and saves the choice, extending the base
 * selector with region and template-specific rules. On load, the grid columns come from
 * HyZhiLiaoManage. The table is queried into base.dt and shown through a DataView whose RowFilter
 * hides node rows. The search button and the check-box click handler both rewrite that RowFilter
 * later. OK saves base.dt, may first check the chosen managers through a web service, and then
 * opens follow-up dialogs that depend on CLBM, area and flags. Load must run first, because it
 * fills base.dt, the grid DataSource, TableName and CLBM, which every other handler reads.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.HyZhiLiao;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    /// <summary>
    /// 选择页面
    /// </summary>
    public class ZhiLiaoSelector2 : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2
    {
        /// <summary>
        /// Industry filter box. It is placed on the panel only during load for template JGXSLSG2019
        /// with CLBM A5 or A7, and btnSearch_Click reads it only under that same condition.
        /// </summary>
        private ComboBox industryBox = new ComboBox();

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value gives null, which the callers' string concatenation
        /// turns into nothing.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value?.ToString()?.Replace("'", "''");
        }

        protected override void ZhiShengSelector2_Load(object sender, EventArgs e)
        {
            // Clears the columns first so that InitGrid or InitGrid2 builds the full set from
            // scratch each time the form loads.
            this.dgBasicInfo.Columns.Clear();
            string title = "";
            string footerHtml = "";
            HyZhiLiaoManage hyZhiLiaoManage = new HyZhiLiaoManage
            {
                TBContext = base.TBContext
            };
            // A CLBM starting with "A" decides the grid layout and yields TableName. Otherwise an
            // existing TableName is used to work out CLBM, so one of the two has to be set before
            // the form loads.
            if (!string.IsNullOrEmpty(base.CLBM) && base.CLBM.StartsWith("A"))
            {
                hyZhiLiaoManage.InitGrid(base.CLBM, out base.TableName, this.dgBasicInfo, out title, out footerHtml, false);
            }
            else if (!string.IsNullOrEmpty(base.TableName))
            {
                hyZhiLiaoManage.InitGrid2(out base.CLBM, base.TableName, this.dgBasicInfo, out title, out footerHtml);
            }
            // The link column is omitted only when the FenreVikZJT2 flag is "1" and the table is
            // QyQtTBCLZMList together.
            if (!(base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1") || !(base.TableName == "QyQtTBCLZMList"))
            {
                // Its DataPropertyName matches the constant ViewAddr column that the select query
                // below adds, and dgBasicInfo_CellContentClick looks for this column by the name
                // ViewAddr.
                DataGridViewLinkColumn dataGridViewLinkColumn = new DataGridViewLinkColumn();
                dataGridViewLinkColumn.Name = "ViewAddr";
                dataGridViewLinkColumn.DataPropertyName = "ViewAddr";
                dataGridViewLinkColumn.HeaderText = "链接地址";
                dataGridViewLinkColumn.ReadOnly = true;
                dataGridViewLinkColumn.Width = 90;
                dataGridViewLinkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgBasicInfo.Columns.Add(dataGridViewLinkColumn);
            }
            // For this template, the A5 and A7 lists get a caption label plus the industry combo
            // at the top of the main panel.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
            {
                if (CLBM == "A5" || CLBM == "A7")
                {
                    Label dataGridViewLinkColumn = new Label();
                    dataGridViewLinkColumn.AutoSize = true;
                    dataGridViewLinkColumn.Font = new Font("宋体", 8.5F, FontStyle.Regular, GraphicsUnit.Point, 134);
                    dataGridViewLinkColumn.ForeColor = System.Drawing.Color.Black;
                    dataGridViewLinkColumn.Location = new System.Drawing.Point(195, 11);
                    dataGridViewLinkColumn.Name = "label2";
                    dataGridViewLinkColumn.Size = new System.Drawing.Size(115, 21);
                    dataGridViewLinkColumn.TabIndex = 10;
                    dataGridViewLinkColumn.Text = "行业分类：";
                    this.industryBox.FormattingEnabled = true;
                    this.industryBox.Items.AddRange(new Object[] { "全部","住建","水利","交通","铁路"});
                    this.industryBox.Location = new System.Drawing.Point(256, 7);
                    this.industryBox.Name = "industryBox";
                    this.industryBox.Size = new System.Drawing.Size(66, 26);
                    this.industryBox.TabIndex = 9;
                    this.mainPanel.Controls.Add(this.industryBox);
                    this.mainPanel.Controls.Add(dataGridViewLinkColumn);
                    // SetChildIndex 0 brings a control to the front of the z-order. The combo is
                    // moved last, so it ends up frontmost and is not covered by the label or older
                    // panel controls.
                    this.mainPanel.Controls.SetChildIndex(dataGridViewLinkColumn, 0);
                    this.mainPanel.Controls.SetChildIndex(this.industryBox, 0);
                }

            }
            // Column index 1 is treated as the searchable column. Its header becomes the search
            // caption, and btnSearch_Click filters on its DataPropertyName.
            this.lblTitle.Text = this.dgBasicInfo.Columns[1].HeaderText + "：";
            this.Text = (this.groupBox1.Text = title);
            string filter = "";
            // Selects the names of the direct children of CLBM: codes with CLBM as prefix, Depth
            // 2, and exactly two characters longer. For CLBM "A1" (length 2) the length test is
            // length-2 = 2, so "A101" matches but "A1001" does not.
            string text = "select CLMC from NetZiLiao where (CLBM like '" + CLBM + "%' and Depth=2 and (length(CLBM)-2)=" + Convert.ToString(CLBM).Length.ToString() + ")";
            // Per-code adjustments. A1 gains A202 through an OR outside the parentheses, A2 drops
            // A202, A7 drops A702, A703 and A799, and A10 gains those three.
            if (CLBM == "A1")
            {
                text += " or CLBM='A202'";
            }
            else if (CLBM == "A2")
            {
                text += " and CLBM not in ('A202')";
            }
            else if (CLBM == "A7")
            {
                text += "and CLBM  not in('A702','A703','A799')";
            }
            else if (CLBM == "A10")
            {
                text += " or CLBM='A702' or CLBM='A703' or CLBM='A799'  ";
            }

            // Each child name is appended followed by a full-width comma; a null CLMC adds just
            // the comma.
            foreach (DataRowView item in base.TBContext.ProjectFileInfo.ExecuteDataView(text))
            {
                filter = filter + ((item["CLMC"] != null) ? item["CLMC"].ToString() : null) + "，";
            }
            this.label4.Visible = false;
            this.lblUnSM.Visible = false;
            string text2 = "";
            string text3 = "";
            // For these four templates, the certificate serial number from the CA proxy is used as
            // a key into the project info, giving the unit name used to filter rows further down.
            // Any exception is swallowed, and the two strings keep whatever they held when it was
            // thrown.
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LZYLFB2019")
            {
                try
                {
                    text2 = new ZtbCaExternalProxy().GetCertInfo(base.TBContext.BasicDB.Bid_CAType, base.TBContext.BasicDB.Bid_KeyType, "GetCertSN", null).CertSN;
                    text3 = base.TBContext.ProjectFileInfo.GetProjectInforEx(text2);
                }
                catch
                {
                }
            }
            // The constant text column ViewAddr gives every row a clickable cell in the link
            // column.
            string CmdText = "select *, '点击查看' as ViewAddr from " + base.TableName;
            if (!string.IsNullOrEmpty(base.tbwhere))
            {
                // A tbwhere that begins with "and" gets a "where 1=1" prefix, so it joins validly.
                // For example, " and MyType=2" yields "... where 1=1  and MyType=2". TrimStart
                // with an empty char array trims white space.
                if (base.tbwhere.TrimStart(new char[0]).StartsWith("and"))
                {
                    CmdText = CmdText + " where 1=1 " + base.tbwhere;
                }
                else
                {
                    CmdText = CmdText + " where " + base.tbwhere;
                }
            }
            if (base.TableName.ToLower() == "qyxmmanagelist")
            {
                // Appends to an existing where clause when tbwhere is set, or opens one that also
                // requires mytype to be null. The order by is added after all where parts built so
                // far.
                CmdText = ((!string.IsNullOrEmpty(base.tbwhere)) ? (CmdText + " and guid <> ''") : (CmdText + " where guid <> '' and mytype is null"));
                CmdText += " order by ZhiWu";
            }
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZSGFB-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LZYLFB2019")
            {
                // The unit-name column is DWName for QyXinYongList and danweiname for every other
                // table.
                string text4 = "danweiname";
                if (base.TableName == "QyXinYongList")
                {
                    text4 = "DWName";
                }
                // If no where clause exists yet, the query still ends with the table name and the
                // condition is appended. Otherwise every occurrence of the text "where" is
                // replaced, putting the unit condition first. For example, "from T where 1=1 and
                // X" becomes "from T where danweiname = 'N' and  1=1 and X".
                if (CmdText.EndsWith(base.TableName))
                {
                    CmdText = CmdText + " where " + text4 + " = '" + EscapeSql(text3) + "' ";
                }
                else
                {
                    string newValue = " where " + text4 + " = '" + EscapeSql(text3) + "' and ";
                    CmdText = CmdText.Replace("where", newValue);
                }
            }
            // base.dt is shared with bnOK_Click and ckbMultXMJL_CheckedChanged. The two extra
            // columns give the grid's image and validity-display bindings a place to read from.
            base.dt = base.TBContext.ProjectFileInfo.ExecuteDataView(CmdText).Table;
            base.dt.Columns.Add("ChooseImg", typeof(Image));
            base.dt.Columns.Add("yxqShow");
            DataView dataView = new DataView(base.dt);
            // IsNode=0 hides the grouping rows. For A2, rows whose HeGeZhengType is like 'B证' are
            // hidden as well. btnSearch_Click restores this same filter when the search box is
            // empty.
            if (CLBM.Equals("A2"))
            {
                dataView.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
            }
            else
            {
                dataView.RowFilter = "IsNode=0";
            }
            this.dgBasicInfo.AutoGenerateColumns = false;
            this.dgBasicInfo.DataSource = dataView;
            // The shdate column is hidden when base.ColContainsVal reports no value for it in the
            // filtered view.
            if (base.dgBasicInfo.Columns.Contains("shdate") && !base.ColContainsVal(dataView, "shdate"))
            {
                base.dgBasicInfo.Columns["shdate"].Visible = false;
            }
            // For A1, the multi-select box starts checked when base.dt already holds two or more
            // chosen leaf rows. The handler is attached after that assignment, so the initial
            // value does not run it.
            if (CLBM == "A1")
            {
                this.ckbMultXMJL.Visible = true;                
                this.ckbMultXMJL.Checked = (base.dt.Select("isNode=0 and ischoose=true").Length >= 2);
                this.ckbMultXMJL.CheckedChanged += new EventHandler(this.ckbMultXMJL_CheckedChanged);
                if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
                {
                    // Under this template the box is hidden and forced on. The handler is already
                    // attached, but with Checked true it changes nothing, so multiple selection
                    // stays allowed.
                    this.ckbMultXMJL.Visible = false;
                    this.ckbMultXMJL.Checked = true;
                }
            }
            else
            {
                this.ckbMultXMJL.Visible = false;
            }
        }

        protected override void bnOK_Click(object sender, EventArgs e)
        {
            // Outside the listed areas and templates, an A1 selection is first checked through the
            // CheckBaoMingZhiZi web service. A non-empty reply is shown and the method returns, so
            // nothing is saved and the dialog stays open. An empty reply, or no chosen rows, falls
            // through to the flag check and the default save below.
            if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQNanNing" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQLiuZhou" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQBeiHai" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "FenreVikJiDian" && base.TBContext.ProjectFileInfo.CurrentProject.AreaName != "DQLuZhai" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXSLSG2019" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXJTTSYSG2020" && base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JGXJTTGLSG201801" && CLBM == "A1")
            {
                DataView dataView = new DataView(dt);
                dataView.RowFilter = "IsNode=0 and IsChoose=true";
                if (dataView.Count != 0)
                {
                    string[] array = new string[dataView.Count];
                    object obj = "";
                    for (int i = 0; i < dataView.Count; i++)
                    {
                        // Collects the Guid of each chosen leaf row in view order. These Guids are
                        // sent with the qualification requirement and the unit type.
                        array[i] = Convert.ToString(dataView[i]["Guid"]);
                    }
                    string projectInforEx = base.TBContext.ProjectFileInfo.GetProjectInforEx("项目经理资质要求");
                    string danWeType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    obj = ComFunction.InvokeWebService(base.TBContext.BasicDB.WebServiceIP, "WebService", "CheckBaoMingZhiZi", new object[3]
                    {
                        array,
                        projectInforEx,
                        danWeType
                    });
                    // Logs the service address and every argument sent, so a rejected check can be
                    // traced.
                    Golobal.Log.Info("项目经理资质要求获取：WebServiceIP ：" + base.TBContext.BasicDB.WebServiceIP + "pmguids:" + ((array != null) ? string.Join(",", array) : null) + "zjyq:" + projectInforEx + "dwtype:" + danWeType);
                    string text = "";
                    if (obj != null)
                    {
                        text = obj.ToString();
                    }
                    if (!string.IsNullOrEmpty(text))
                    {
                        MessageBox.Show(text);
                        return;
                    }
                }
            }
            else if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQNanNing" && CLBM == "A1")
            {
                // Nanning A1 path. It saves the selection, deletes the A1 rows with mytype=1 from
                // QyXMManageList, and re-inserts one such row for each chosen QyPMList record
                // matching a chosen Guid. This keeps the copy in step with the current choice.
                try
                {
                    base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(base.dt, base.TableName);
                    base.TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyXMManageList where Type like 'A1%' and mytype=1");
                    DataView dataView2 = new DataView(base.dt);
                    dataView2.RowFilter = "IsNode=0 and ischoose=true";
                    foreach (DataRowView item2 in dataView2)
                    {
                        foreach (DataRowView item3 in base.TBContext.ProjectFileInfo.ExecuteDataView("select * from QyPMList where Guid='" + EscapeSql(item2["Guid"]) + "' and ischoose=true"))
                        {
                            string cmdText = "Insert Into QyXMManageList (MC,Type,[Guid],Name,ZhiWu,FileId,FileGuid,IsNode,IsChoose,DanWeiGuid,DanWeiName,mytype)";
                            cmdText += " Values (";
                            cmdText = cmdText + "'" + EscapeSql(item3["MC"]) + "','" + EscapeSql(item3["Type"]) + "','" + EscapeSql(item3["Guid"]) + "','" + EscapeSql(item3["PMName"]) + "','" + EscapeSql(item3["PMZhiWu"]) + "','" + EscapeSql(item3["FileId"]) + "'";
                            // IsNode is written unquoted as a number, while IsChoose is written as
                            // a quoted string of its ToString value.
                            cmdText = cmdText + ",'" + EscapeSql(item3["FileGuid"]) + "'," + ((item3["IsNode"] != null) ? item3["IsNode"].ToString() : null) + ", '" + item3["IsChoose"].ToString() + "' ,'" + EscapeSql(item3["DanWeiGuid"]) + "','" + EscapeSql(item3["DanWeiName"]) + "',1)";
                            base.TBContext.ProjectFileInfo.ExecuteNonQuery(cmdText);
                        }
                    }
                    // A non-empty result is passed as NodeList to the ZL004 tips dialog, which
                    // lists the steps still to do.
                    string hTMLPagePath = new HyZhiLiaoManage().GetZhiliaoUpInfoNew(base.TBContext, CLBM, base.tbwhere);
                    if (!string.IsNullOrEmpty(hTMLPagePath))
                    {
                        new MsgTips("ZL004", new Dictionary<string, string>
                        {
                            {
                                "NodeList",
                                hTMLPagePath
                            },
                            {
                                "_solutionTitle",
                                "步骤："
                            }
                        }).ShowDialog();
                    }
                    // This branch requires CLBM A1, so the A1 case below is the one taken. The
                    // selector opens only when the table holds at least one chosen leaf row.
                    if (CLBM == "A1" || CLBM == "A11" || CLBM == "A3" || CLBM == "A15" || CLBM == "A16")
                    {
                        if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + base.TableName + " where isNode=0 and ischoose=true") > 0)
                        {
                            PMYeJiSelector obj2 = new PMYeJiSelector
                            {
                                tbWhere = base.tbwhere
                            };
                            if (CLBM == "A1")
                            {
                                obj2.Text = "项目经理业绩挑选";
                                obj2.CLBM = CLBM;
                                obj2.TBContext = base.TBContext;
                                obj2.ShowDialog();
                            }
                            else if (CLBM == "A11")
                            {
                                obj2.Text = "监理工程师业绩挑选";
                                obj2.CLBM = CLBM;
                                obj2.TBContext = base.TBContext;
                                obj2.ShowDialog();
                            }
                            else if (CLBM == "A15")
                            {
                                obj2.Text = "勘察人员业绩挑选";
                                obj2.CLBM = CLBM;
                                obj2.TBContext = base.TBContext;
                                obj2.ShowDialog();
                            }
                            else if (CLBM == "A16")
                            {
                                obj2.Text = "设计人员业绩挑选";
                                obj2.CLBM = CLBM;
                                obj2.TBContext = base.TBContext;
                                obj2.ShowDialog();
                            }
                            else if (!string.IsNullOrEmpty(base.tbwhere) && (base.tbwhere.Contains("MyType=2") || base.tbwhere.Contains("MyType=3")))
                            {
                                obj2.Text = "项目管理机构人员业绩挑选";
                                obj2.CLBM = CLBM;
                                obj2.TBContext = base.TBContext;
                                obj2.ShowDialog();
                            }
                        }
                    }
                    // DialogResult is set only when every step before it succeeded. On an
                    // exception the error is logged and shown, and the form stays open.
                    base.DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("保存选择的会员资料失败", ex);
                    MsgBox.ShowError("保存失败：" + ex.Message);
                }
                // The order list opens after the try block whether or not the save succeeded, for
                // every table except QyXinYongList. The method then returns so the default path
                // does not save a second time.
                if (TableName != "QyXinYongList")
                {
                    new FrmOrderList
                    {
                        TableName = base.TableName,
                        tbwhere = base.tbwhere,
                        tbcontext = base.TBContext
                    }.ShowDialog();
                }
                return;
            }
            // When the FenreVikZJT2 flag is "1", the path returned by GetZhiliaoUpInfoNew is
            // ignored and no tips dialog appears. Only A1 and A2 reach the performance selector.
            if (base.TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
            {
                try
                {
                    base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(base.dt, base.TableName);
                    new HyZhiLiaoManage().GetZhiliaoUpInfoNew(base.TBContext, CLBM, base.tbwhere);
                    if (CLBM == "A1" || CLBM == "A2")
                    {
                        if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + base.TableName + " where isNode=0 and ischoose=true") > 0)
                        {
                            PMYeJiSelector pMYeJiSelector = new PMYeJiSelector();
                            pMYeJiSelector.tbWhere = base.tbwhere;
                            if (CLBM == "A1")
                            {
                                pMYeJiSelector.Text = "项目经理业绩挑选";
                                pMYeJiSelector.CLBM = CLBM;
                                pMYeJiSelector.TBContext = base.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                            else if (CLBM == "A2")
                            {
                                pMYeJiSelector.Text = "项目安全员业绩挑选";
                                pMYeJiSelector.CLBM = CLBM;
                                pMYeJiSelector.TBContext = base.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                            else if (CLBM == "A3")
                            {
                                pMYeJiSelector.Text = "项目管理人员业绩挑选";
                                pMYeJiSelector.CLBM = CLBM;
                                pMYeJiSelector.TBContext = base.TBContext;
                                pMYeJiSelector.ShowDialog();
                            }
                        }
                    }
                    base.DialogResult = DialogResult.OK;
                }
                catch (Exception ex2)
                {
                    Golobal.Log.Error("保存选择的会员资料失败", ex2);
                    MsgBox.ShowError("保存失败：" + ex2.Message);
                }
                if (TableName != "QyXinYongList")
                {
                    new FrmOrderList
                    {
                        TableName = base.TableName,
                        tbwhere = base.tbwhere,
                        tbcontext = base.TBContext
                    }.ShowDialog();
                }
                // After the order list, A1, A2 and A3 also get the certificate choice dialog,
                // again whatever the outcome of the save.
                if (CLBM == "A1" || CLBM == "A2" || CLBM == "A3")
                {
                    new FrmZSChoose
                    {
                        TableName = base.TableName,
                        tbwhere = base.tbwhere,
                        tbcontext = base.TBContext
                    }.ShowDialog();
                }
                return;
            }
            try
            {
                // Default path. It saves, shows any pending-steps tips, opens the performance
                // selector for the listed codes when at least one chosen leaf row exists, then
                // opens the order list.
                base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(base.dt, base.TableName);
                string hTMLPagePath2 = new HyZhiLiaoManage().GetZhiliaoUpInfoNew(base.TBContext, CLBM, base.tbwhere);
                if (!string.IsNullOrEmpty(hTMLPagePath2))
                {
                    new MsgTips("ZL004", new Dictionary<string, string>
                    {
                        {
                            "NodeList",
                            hTMLPagePath2
                        },
                        {
                            "_solutionTitle",
                            "步骤："
                        }
                    }).ShowDialog();
                }
                if (CLBM == "A1" || CLBM == "A11" || CLBM == "A3" || CLBM == "A15" || CLBM == "A16")
                {
                    if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + base.TableName + " where isNode=0 and ischoose=true") > 0)
                    {
                        PMYeJiSelector pMYeJiSelector2 = new PMYeJiSelector();
                        pMYeJiSelector2.tbWhere = base.tbwhere;
                        if (CLBM == "A1")
                        {
                            pMYeJiSelector2.Text = "项目经理业绩挑选";
                            pMYeJiSelector2.CLBM = CLBM;
                            pMYeJiSelector2.TBContext = base.TBContext;
                            pMYeJiSelector2.ShowDialog();
                        }
                        else if (CLBM == "A11")
                        {
                            pMYeJiSelector2.Text = "监理工程师业绩挑选";
                            pMYeJiSelector2.CLBM = CLBM;
                            pMYeJiSelector2.TBContext = base.TBContext;
                            pMYeJiSelector2.ShowDialog();
                        }
                        else if (CLBM == "A15")
                        {
                            pMYeJiSelector2.Text = "勘察人员业绩挑选";
                            pMYeJiSelector2.CLBM = CLBM;
                            pMYeJiSelector2.TBContext = base.TBContext;
                            pMYeJiSelector2.ShowDialog();
                        }
                        else if (CLBM == "A16")
                        {
                            pMYeJiSelector2.Text = "设计人员业绩挑选";
                            pMYeJiSelector2.CLBM = CLBM;
                            pMYeJiSelector2.TBContext = base.TBContext;
                            pMYeJiSelector2.ShowDialog();
                        }
                        else if (!string.IsNullOrEmpty(base.tbwhere) && (base.tbwhere.Contains("MyType=2") || base.tbwhere.Contains("MyType=3")))
                        {
                            pMYeJiSelector2.Text = "项目管理机构人员业绩挑选";
                            pMYeJiSelector2.CLBM = CLBM;
                            pMYeJiSelector2.TBContext = base.TBContext;
                            pMYeJiSelector2.ShowDialog();
                        }
                    }
                }
                base.DialogResult = DialogResult.OK;
            }
            catch (Exception ex3)
            {
                Golobal.Log.Error("保存选择的会员资料失败", ex3);
                MsgBox.ShowError("保存失败：" + ex3.Message);
            }
            if (TableName != "QyXinYongList")
            {
                new FrmOrderList
                {
                    TableName = base.TableName,
                    tbwhere = base.tbwhere,
                    tbcontext = base.TBContext
                }.ShowDialog();
            }
        }

        protected override void linkLogin_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Area FenreVikJiDian and template JGXSLSG2019 open the member site address from the
            // basic database; all others open a fixed login page.
            if (base.TBContext.ProjectFileInfo.CurrentProject.AreaName == "FenreVikJiDian" || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
            {
                ComFunction.CallWebBrowserRun(base.TBContext.BasicDB.HuiYuanIP);
            }
            else
            {
                ComFunction.CallWebBrowserRun("http://portal.example:1131/OnlineServieHall/Login_JZ/Pages/login.aspx");
            }
        }

        private void ckbMultXMJL_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking multi-select while two or more leaf rows are chosen clears the
            // first-column cell of every row the grid currently shows. Rows hidden by the active
            // filter keep their value.
            if (dt.Select("isNode=0 and ischoose=true").Length >= 2 && !ckbMultXMJL.Checked)
            {
                for (int i = 0; i < dgBasicInfo.RowCount; i++)
                {
                    dgBasicInfo.Rows[i].Cells[0].Value = false;
                }
            }
        }

        public override void btnSearch_Click(object sender, EventArgs e)
        {
            DataView dataView = dgBasicInfo.DataSource as DataView;
            if (dataView == null)
            {
                return;
            }
            // Searches the same column whose header labels the search box. Doubling quotes keeps
            // the text valid inside the RowFilter literal, for example O'K becomes '%O''K%'.
            string dataPropertyName = dgBasicInfo.Columns[1].DataPropertyName;
            string text = txtFind.Text.Replace("'", "''");
            string text2 = "";
            if (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
            {
                if (CLBM.Equals("A5") || CLBM.Equals("A7"))
                {
                    // Choosing "全部" empties the industry value, so it behaves like no industry
                    // filter. A null selection turns into an empty string through
                    // Convert.ToString.
                    text2 = Convert.ToString(this.industryBox.SelectedItem);
                    if (text2 == "全部")
                    {
                        text2 = "";
                    }
                }
            }
            // Four cases. Neither value set restores the load filter. Text alone filters column 1.
            // Industry alone filters industry, and both combine with AND. The A2 'B证' exclusion
            // applies only when the search text is empty.
            if (string.IsNullOrEmpty(text2))
            {
                if (string.IsNullOrEmpty(text))
                {
                    if (CLBM.Equals("A2"))
                    {
                        dataView.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
                    }
                    else
                    {
                        dataView.RowFilter = "IsNode=0";
                    }
                }
                else
                {
                    dataView.RowFilter = "IsNode=0 and " + dataPropertyName + " like '%" + text + "%'";
                }
            }
            else if (string.IsNullOrEmpty(text))
            {
                if (CLBM.Equals("A2"))
                {
                    dataView.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
                }
                else
                {
                    dataView.RowFilter = "IsNode=0 and industry like'%" + text2 + "%'";
                }
            }
            else
            {
                dataView.RowFilter = "IsNode=0 and " + dataPropertyName + " like '%" + text + "%' and industry like'%" + text2 + "%'";
            }
        }

        protected override void dgBasicInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Single-choice mode applies when the multi-select box is visible and unchecked and a
            // check box in colCK is being ticked. The edit is committed first so the new value
            // reaches the data row.
            if (ckbMultXMJL.Visible && !ckbMultXMJL.Checked && e.RowIndex != -1 && e.ColumnIndex == colCK.Index && (bool)((DataGridViewCheckBoxCell)dgBasicInfo.Rows[e.RowIndex].Cells[e.ColumnIndex]).EditingCellFormattedValue)
            {
                dgBasicInfo.EndEdit();
                DataView dataView = dgBasicInfo.DataSource as DataView;
                string text = dataView[e.RowIndex]["Id"].ToString();
                string rowFilter = dataView.RowFilter;
                // Temporarily removes the exact search clause built by btnSearch_Click, so rows
                // hidden by the search can also be unchecked. For example, "IsNode=0 and Name like
                // '%li%'" becomes "IsNode=0". Other clauses, such as industry, stay in place.
                dataView.RowFilter = rowFilter.Replace(" and " + dgBasicInfo.Columns[1].DataPropertyName + " like '%" + txtFind.Text.Replace("'", "''") + "%'", "");
                for (int i = 0; i < dgBasicInfo.Rows.Count; i++)
                {
                    // Grid row i is paired with view row i, which holds because the grid is bound
                    // to this view. Every row whose Id differs from the clicked row is unchecked,
                    // and then the saved filter is put back.
                    if (!text.Equals(dataView[i]["Id"].ToString()))
                    {
                        dgBasicInfo.Rows[i].Cells[e.ColumnIndex].Value = false;
                    }
                }
                dataView.RowFilter = rowFilter;
            }
            // A link click sends the row's Guid. For every CLBM except A0, the row's DanWeiGuid is
            // sent as the unit Guid; for A0 the row Guid fills both places. GetMeterialLink builds
            // the address, and the browser opens it.
            if (dgBasicInfo.Columns[e.ColumnIndex].Name == "ViewAddr" && e.RowIndex >= 0)
            {
                DataRowView dataRowView = dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
                string text2 = dataRowView["Guid"].ToString();
                string danWeType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                string text3 = text2;
                if (CLBM != "A0")
                {
                    text3 = dataRowView["DanWeiGuid"].ToString();
                }
                ComFunction.CallWebBrowserRun(ZhiLiaoSelector2.GetMeterialLink(base.TBContext, text3, text2, danWeType, CLBM, "", ""));
            }
        }
    }
}

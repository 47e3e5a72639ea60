/*
 * Specializes a material selection dialog. On load it builds the main grid from a material code
 * (CLBM) or a table name, reads every row of that table into the shared DataTable dt, and shows
 * the top-level rows (IsNode=0); for code A5 it can also add a block-chain tab. Entering a row
 * fills the detail grid with that row's IsNode=1 entries. Each entry is marked by whether matching
 * IsNode=2 entries exist and by how its validity date compares with the bid-opening time. On OK,
 * chosen rows are checked for name clashes, saved, and for some codes a follow-up performance
 * selector opens before the dialog closes. The project's template code (UseZBTempCode) switches
 * many of these steps on or off.
 */
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI.HyZhiLiao;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.TelmeLin
{
	/// <summary>
	/// Each method overrides the base selector's handler of the same name; dt, CLBM, TableName,
	/// tbwhere, the images and GetCondition are inherited members shared by all four handlers.
	/// </summary>
	public class ZhiLiaoSelector2 : HyZhiLiao.ZhiLiaoSelector2
	{
        protected override void ZhiShengSelector2_Load(object sender, EventArgs e)
        {
            // Columns are cleared first so the grid initializers below start from an empty column
            // set.
            this.dgBasicInfo.Columns.Clear();
            string UseFunCode = "";
            string BigCLBM = "";
            HyZhiLiaoManage hyZhiLiaoManage = new HyZhiLiaoManage();
            hyZhiLiaoManage.TBContext = TBContext;
            // A code starting with "A" drives the grid setup and yields TableName; otherwise
            // TableName drives it and yields CLBM, so at least one of the two must be set before
            // load.
            if (!string.IsNullOrEmpty(CLBM) && CLBM.StartsWith("A"))
            {
                hyZhiLiaoManage.InitGrid(CLBM, out TableName, dgBasicInfo, out UseFunCode, out BigCLBM, false);
            }
            else if (!string.IsNullOrEmpty(TableName))
            {
                hyZhiLiaoManage.InitGrid2(out CLBM, TableName, dgBasicInfo, out UseFunCode, out BigCLBM);
            }
            // The link column is added only if the grid setup did not already create one, and
            // never for the five listed template codes, which also drop the detail link column on
            // row enter.
            if (!dgBasicInfo.Columns.Contains("ViewAddr") && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJL" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSGWFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZZCB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJLFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFWSZXXQZ")
            {
                DataGridViewLinkColumn viewCol = new DataGridViewLinkColumn();
                viewCol.Name = "ViewAddr";
                viewCol.DataPropertyName = "ViewAddr";
                viewCol.HeaderText = "链接地址";
                viewCol.ReadOnly = true;
                viewCol.Width = 90;
                viewCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgBasicInfo.Columns.Add(viewCol);
            }
            // The block-chain tab exists only when a block-chain address is configured and the
            // code is A5; its grid gets the same columns plus its own link column, and the tab is
            // added to the tab control only here.
            if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
            {
                this.dgvBlockChain.Columns.Clear();
                hyZhiLiaoManage.InitGrid(CLBM, out TableName, dgvBlockChain, out UseFunCode, out BigCLBM, true);
                this.tabControl.Controls.Add(this.tabBlockChain);
                DataGridViewLinkColumn viewCol = new DataGridViewLinkColumn();
                viewCol.Name = "ViewAddr";
                viewCol.DataPropertyName = "ViewAddr";
                viewCol.HeaderText = "链接地址";
                viewCol.ReadOnly = true;
                viewCol.Width = 90;
                viewCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvBlockChain.Columns.Add(viewCol);
            }
            // Column 1 is taken as the name column for the title label, so the grid setup must
            // produce at least two columns.
            lblTitle.Text = dgBasicInfo.Columns[1].HeaderText + "：";
            // UseFunCode, returned by the grid setup, titles both the form and the group box.
            this.Text = this.groupBox1.Text = UseFunCode;
            string SMClBM = "";
            // Selects the names of direct child categories: for CLBM "A1" (length 2) the filter is
            // CLBM like 'A1%' with length 4, so "A101" matches but a grandchild "A10101" does not.
            string clssql = string.Concat(new object[]
            {
                "select CLMC from NetZiLiao where (CLBM like '",
                CLBM,
                "%' and Depth=2 and (length(CLBM)-2)=",
                Convert.ToString(CLBM).Length,
                ")"
            });
            if (CLBM == "A1")
            {
                // Appended outside the closing parenthesis, so A202 is added by OR regardless of
                // the depth and length conditions.
                clssql += " or CLBM='A202'";
            }
            else if (CLBM == "A2")
            {
                // Removes A202 from the A2 list, the counterpart of adding it to A1 above.
                clssql += " and CLBM not in ('A202')";
            }
            else if (CLBM == "A7")
            {
                // A702, A703 and A799 are removed from A7 here and listed under A10 below.
                clssql += "and CLBM  not in('A702','A703','A799')";
            }
            else if (CLBM == "A10")
            {
                clssql += " or CLBM='A702' or CLBM='A703' or CLBM='A799'  ";
            }
            DataView clsDataView = TBContext.ProjectFileInfo.ExecuteDataView(clssql, null);
            foreach (DataRowView rw in clsDataView)
            {
                // Names are joined with a full-width comma; the trailing one is trimmed when the
                // label is set.
                SMClBM = SMClBM + rw["CLMC"] + "，";
            }
            this.lblUnSM.Text = SMClBM.TrimEnd(new char[]
            {
                '，'
            });
			{
                // The constant ViewAddr column gives every row link text, which the detail grid
                // later overwrites per row.
                string sql = "select *, '点击查看' as ViewAddr from " + this.TableName;
                if (!string.IsNullOrEmpty(this.tbwhere))
                {
                    // A filter that begins with "and" needs the "where 1=1" prefix to form valid
                    // SQL; any other filter is used as the whole where clause.
                    if (this.tbwhere.TrimStart(new char[0]).StartsWith("and"))
                    {
                        sql = sql + " where 1=1 " + this.tbwhere;
                    }
                    else
                    {
                        sql = sql + " where " + this.tbwhere;
                    }
                }
                // dt holds every level of rows (IsNode 0, 1 and 2); the grids below show filtered
                // views of this one table.
                this.dt = TBContext.ProjectFileInfo.ExecuteDataView(sql, null).Table;
                // ChooseImg and yxqShow are display-only columns filled in by the row-enter
                // handler.
                this.dt.Columns.Add("ChooseImg", typeof(System.Drawing.Image));
                this.dt.Columns.Add("yxqShow");
				{
                    DataView dv = new DataView(this.dt);
                    // For A2, rows whose HeGeZhengType is like 'B证' are kept out of the main grid.
                    if (CLBM.Equals("A2"))
                    {
                        dv.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
                    }
                    else
                    {
                        dv.RowFilter = "IsNode=0";
                    }
                    // With the block-chain tab active, rows split by IsQKL: non-null rows go to
                    // the tab's grid, null rows stay in the main grid.
                    if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
                    {
                        this.dgvBlockChain.AutoGenerateColumns = false;
                        DataView bcView = new DataView(this.dt);
                        bcView.RowFilter = "IsNode=0 and IsQKL is not null";
                        this.dgvBlockChain.DataSource = bcView;
                        // The main grid leaves out block-chain rows, which are shown on their own
                        // tab.
                        dv.RowFilter = "IsNode=0 and IsQKL is null";
                    }
                    this.dgBasicInfo.AutoGenerateColumns = false;
                    this.dgBasicInfo.DataSource = dv;
                    // The shdate column is hidden when the base ColContainsVal check on the view
                    // fails for it.
                    if (!base.ColContainsVal(dv, "shdate"))
                    {
                        this.dgBasicInfo.Columns["shdate"].Visible = false;
                    }
                    // The multi-select box appears only for A1 outside template CJZFJSZJLFB; it
                    // starts checked when dt already has two or more chosen top-level rows, so an
                    // earlier multiple choice is not collapsed to one.
                    if (CLBM == "A1" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJLFB")
                    {
                        this.ckbMultXMJL.Visible = true;
                        this.ckbMultXMJL.Checked = (dt.Select("isNode=0 and ischoose=true").Length >= 2);
                    }
                    else
                    {
                        this.ckbMultXMJL.Visible = false;
                    }
                  // For these two templates the login link and the second group box are hidden,
                  // and a red notice label is placed on the main panel at a fixed position.
                  if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB")
                    {
                        this.groupBox2.Visible = false;
                        this.linkLogin.Visible = false;
                        Label label = new Label();
                        label.AutoSize = true;
                        label.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
                        label.ForeColor = Color.Red;
                        label.Location = new Point(15, 268);
                        label.Name = "lblMsg";
                        label.Size = new Size(198, 17);
                        label.TabIndex = 10;
                        label.Text = "项目负责人及项目管理人员只同步人员信息，其他所需投标材料以及扫描件请单独上传至项目负责人简历或项目管理人员简历中对应模块。";
                        mainPanel.Controls.Add(label);
                    }
                }
            }
        }
        /// <summary>
        /// Enforces single selection on the check column when required, and opens the material link
        /// when the link column is clicked.
        /// </summary>
        protected override void dgBasicInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Single selection applies when the multi-select box is shown but unchecked, or under
            // template CJZFJSZJLFB when the filter holds "mytype=0" in any letter case.
            if (ckbMultXMJL.Visible && !ckbMultXMJL.Checked || (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB" && tbwhere.ToLower().Contains("mytype=0")))
            {
                if (e.RowIndex != -1 && e.ColumnIndex == this.colCK.Index)
                {
                    // EditingCellFormattedValue is the value being edited, before it is committed
                    // to the bound row, so it reflects the click just made.
                    bool check=(bool)((DataGridViewCheckBoxCell)this.dgBasicInfo.Rows[e.RowIndex].Cells[e.ColumnIndex]).EditingCellFormattedValue;
                    if (check)
                    {
                        for (int i = 0; i < this.dgBasicInfo.Rows.Count; i++)
                        {
                            if (i != e.RowIndex)
                            {
                                ((DataGridViewCheckBoxCell)this.dgBasicInfo.Rows[i].Cells[e.ColumnIndex]).Value = false;
                            }
                        }
                        // EndEdit commits the clicked cell after the other rows have been cleared,
                        // leaving exactly one checked row.
                        this.dgBasicInfo.EndEdit();
                    }
                }
            }
            if (this.dgBasicInfo.Columns[e.ColumnIndex].Name == "ViewAddr" && e.RowIndex >= 0)
            {
                DataRowView rowview = this.dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
                string guid = rowview["Guid"].ToString();
                string danweiType = this.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                string bcGuid = guid;
                // For every code except A0 the link is built from the row's DanWeiGuid, with the
                // row Guid passed as well; for A0 both arguments are the row Guid.
                if (CLBM != "A0")
                {
                    bcGuid = rowview["DanWeiGuid"].ToString();
                }
                ComFunction.CallWebBrowserRun(GetMeterialLink(this.TBContext, bcGuid, guid, danweiType, CLBM,"",""));
            }
        }
        /// <summary>
        /// Validates the chosen rows, saves them, shows follow-up tips or selectors, then closes
        /// with OK; any exception is logged and shown, and the dialog stays open.
        /// </summary>
        protected override void bnOK_Click(object sender, EventArgs e)
        {
            try
            {
				// Under these templates, A3 choices whose Name also appears among rows already
				// saved as chosen in the same table are rejected with a message.
				if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJL" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZZHPGF")
                {
                    if (this.CLBM == "A3")
                    {
                        // This query reads the stored state, while drr reads dt's in-memory
                        // choices, so the two can differ until the save below.
                        System.Data.DataView Anzrens = TBContext.ProjectFileInfo.ExecuteDataView("select * from "+TableName+" where isNode=0 and ischoose=true", null);
                        System.Data.DataView drr = this.dt.DefaultView;
                        drr.RowFilter = "IsNode=0 and IsChoose='True'";
                        string anzrenStr = "";
                        for (int i = 0; i < drr.Count; i++)
                        {
                            for (int a = 0; a < Anzrens.Count; a++)
                            {
                                if (drr[i]["Name"].ToString() == Anzrens[a]["Name"].ToString())
                                {
                                    // The string is assigned, not appended, so the message names
                                    // only the last matching name found.
                                    anzrenStr = drr[i]["Name"] + "\r\n";
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(anzrenStr)) { 
                            MsgBox.ShowInformation(anzrenStr+"你挑选的人员有重复，请作废其中的重复人员保留一个，再进行同步诚信库并挑选人员!");
                            return;
                        }
                    }
                }
				// Under these templates a person may be chosen in only one list: A1 choices
				// (PMName) are compared with QyXMManageList choices (Name), and any other code's
				// choices (Name) are compared with QyPMList choices (PMName).
				if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJL" ||
					this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
				{
					string PMYeJiSql = "";
					DataView Anzrens = null;
					DataView drr = null;
					// For A1, dt must have a PMName column, because the comparison below reads
					// PMName from drr.
					if (CLBM == "A1")
					{
						PMYeJiSql = "select * from QyXMManageList where isNode=0 and ischoose=true";
						Anzrens = TBContext.ProjectFileInfo.ExecuteDataView(PMYeJiSql, null);
						drr = this.dt.DefaultView;
						drr.RowFilter = "IsNode=0 and IsChoose='True'";
					}
					else
					{
						// Here the roles swap: the database view supplies PMName and dt's view
						// supplies Name.
						PMYeJiSql = "select * from QyPMList where isNode=0 and ischoose=true";
						drr = TBContext.ProjectFileInfo.ExecuteDataView(PMYeJiSql, null);
						Anzrens = this.dt.DefaultView;
						Anzrens.RowFilter = "IsNode=0 and IsChoose='True'";
					}
					string anzrenStr = "";
					for (int i = 0; i < drr.Count; i++)
					{
						for (int a = 0; a < Anzrens.Count; a++)
						{
							// As above, only the last clashing name is kept in the message.
							if (drr[i]["PMName"].ToString() == Anzrens[a]["Name"].ToString())
							{
								anzrenStr = drr[i]["PMName"] + "\r\n";
							}
						}
					}
					if (!string.IsNullOrEmpty(anzrenStr))
					{
						MsgBox.ShowInformation(anzrenStr + "你挑选的人员已被其他类型挑选，不能重复挑选!");
						return;
					}
				}
				// Saving happens only after both clash checks pass; dt.DefaultView may still carry
				// a RowFilter set above.
				this.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(this.dt, this.TableName);
                string ziliaoTips = new HyZhiLiaoManage().GetZhiliaoUpInfo(this.TBContext, this.CLBM, this.tbwhere);
                // The upload tips dialog is skipped for the five listed templates and when
                // GetZhiliaoUpInfo returns an empty string.
                if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJLFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZZCB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSZJL" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFJSGWFB" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "CJZFWSZXXQZ" && !string.IsNullOrEmpty(ziliaoTips))
                {
                    var msgTips = new MsgTips("ZL004", new Dictionary<string, string>() { 
                    { "NodeList", ziliaoTips }, { "_solutionTitle", "步骤：" } });
                    msgTips.ShowDialog();
                }
				{
                    // Setting RowFilter on dt.DefaultView changes the shared default view of dt,
                    // not a copy.
                    DataView dv = this.dt.DefaultView;
                    dv.RowFilter = "IsNode=0 and IsChoose='True'";
                    // Runs after the save, so the count below reflects what was just stored.
                    if (CLBM == "A1" || CLBM == "A11" || CLBM == "A3" || this.CLBM == "A15" || this.CLBM == "A16")
                    {
                        // The performance selector opens only if at least one top-level row is
                        // stored as chosen.
                        int count = this.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + TableName + " where isNode=0 and ischoose=true", null);
                        if (count > 0)
                        {
                            var frm = new PMYeJiSelector();
                            frm.tbWhere = tbwhere;
                            if (CLBM == "A1")
                            {
                                frm.Text = "项目经理业绩挑选";
                                frm.CLBM = CLBM;
                                frm.TBContext = this.TBContext;
                                frm.ShowDialog();
                            }
                            else if (CLBM == "A11")
                            {
                                frm.Text = "监理工程师业绩挑选";
                                frm.CLBM = CLBM;
                                frm.TBContext = this.TBContext;
                                frm.ShowDialog();
                            }
                            else if (this.CLBM == "A15")
                            {
                                frm.Text = "勘察人员业绩挑选";
                                frm.CLBM = CLBM;
                                frm.TBContext = this.TBContext;
                                frm.ShowDialog();
                            }
                            else if (this.CLBM == "A16")
                            {
                                frm.Text = "设计人员业绩挑选";
                                frm.CLBM = CLBM;
                                frm.TBContext = this.TBContext;
                                frm.ShowDialog();
                            }
                            else if (!string.IsNullOrEmpty(tbwhere))
                            {
                                // A3 is the only code in the outer list not handled by an earlier
                                // branch, so only A3 reaches this check; it matches "MyType=2" or
                                // "MyType=3" with that exact case.
                                if (tbwhere.Contains("MyType=2") || tbwhere.Contains("MyType=3"))
                                {
                                    frm.Text = "项目管理机构人员业绩挑选";
                                    frm.CLBM = CLBM;
                                    frm.TBContext = this.TBContext;
                                    frm.ShowDialog();
                                }
                            }
                        }
                    }
                    // Setting DialogResult closes the modal form with OK; the early returns above
                    // leave it open.
                    base.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // On failure DialogResult is not set, so the user can correct the choice and try
                // again.
                Log.Error("保存选择的会员资料失败", ex);
                Bizlogic.Common.MsgBoxA.ShowError("保存失败：" + ex.Message);
            }
        }
        /// <summary>
        /// Rebuilds the detail grid for the entered main row and marks each detail entry with an
        /// image, a validity text and, for some templates, a link state.
        /// </summary>
        protected override void dgBasicInfo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index is a header position, with no bound row to read, so the detail grid
            // is cleared.
            if (e.RowIndex < 0 || e.RowIndex > this.dgBasicInfo.Rows.Count)
            {
                this.dataGridView2.DataSource = null;
                return;
            }
            // 当前选中区块链标签时不刷新小列表
            if (tabControl.SelectedTab == tabBlockChain)
            {
                // Returning keeps the detail grid as it was.
                return;
            }
            // These five templates show no link column in the detail grid; the Contains check
            // keeps a second row enter from trying to remove a column that is already gone.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJL" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZZCB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
            {
                if (dataGridView2.Columns.Contains("Column7"))
                {
                    dataGridView2.Columns.Remove("Column7");
                }
            }
            // Guid and DanWeiGuid link a main row to its IsNode=1 and IsNode=2 rows in dt; A0 rows
            // are matched by Guid alone.
            DataRowView currv = this.dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
            string guid = currv["Guid"].ToString();
            string danweiGuid = "";
            if (CLBM != "A0")
            {
                danweiGuid = currv["DanWeiGuid"].ToString();
            }
            // Detail rows are the IsNode=1 rows of the same Guid, narrowed by the inherited
            // GetCondition.
            DataView dv = new DataView(dt);
            string condition = " IsNode=1 and [Guid]='" + guid + "'";
            condition = this.GetCondition(condition, danweiGuid, CLBM, dt, false);
            dv.RowFilter = condition;
            this.dataGridView2.AutoGenerateColumns = false;
            this.dataGridView2.DataSource = dv;
            // dv2 is reused for each detail row below with a filter that also matches that row's
            // Type.
            DataView dv2 = new DataView(dt);
            condition = " IsNode=2 and [Guid]='" + guid + "'";
            condition = this.GetCondition(condition, danweiGuid, CLBM, dt, false);
            dv2.RowFilter = condition;

            // This branch builds the DanWeiGuid filter directly instead of through GetCondition
            // and does not touch the link column.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJL" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSGWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZZCB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZXXQZ")
            {
                // Writing ChooseImg and yxqShow through the bound DataRowView changes the rows of
                // dt itself, so the marks stay in the table after the row changes.
                foreach (DataGridViewRow dr in this.dataGridView2.Rows)
                {
                    DataRowView rowv = dr.DataBoundItem as DataRowView;
                    condition = " IsNode=2 and [Guid]='" + guid + "' and Type='" + rowv["Type"] + "'";
                    if (CLBM != "A0")
                    {
                        dv2.RowFilter = condition + " and DanWeiGuid='" + danweiGuid + "'";
                    }
                    else
                    {
                        dv2.RowFilter = condition;
                    }
                    // No IsNode=2 row of this Type gives the empty image; one or more give the
                    // tick image, then the validity date is checked.
                    if (dv2.Count == 0)
                    {
                        rowv["ChooseImg"] = this.kongImage;
                    }
                    else
                    {
                        rowv["ChooseImg"] = this.gouImage;
                        string yxq = rowv["yxq"].ToString();
                        if (!string.IsNullOrEmpty(yxq))
                        {
                            // TryParse sets the out value even on failure, so the Now initial
                            // value is never used; an unparsable yxq skips the date display.
                            DateTime yxrq = DateTime.Now;
                            if (DateTime.TryParse(yxq, out yxrq))
                            {
                                rowv["yxqShow"] = yxrq.ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                                string jssj = TBContext.ProjectFileInfo.GetProjectInforEx("开标时间完整");
                                DateTime dtjssj = DateTime.Now;
                                // If the bid-opening time cannot be parsed, dtjssj becomes
                                // DateTime.MinValue, ts is large and positive, and no suffix is
                                // added.
                                DateTime.TryParse(jssj, out dtjssj);
                                TimeSpan ts = yxrq - dtjssj;
                                // A date before the bid-opening time turns the validity cell red,
                                // shows the warning image and adds the days overdue: 2.4 days
                                // before gives "(过期2天)".
                                if (ts.TotalMilliseconds < 0)
                                {
                                    dr.Cells[this.Column6.Index].Style.ForeColor = System.Drawing.Color.Red;
                                    rowv["ChooseImg"] = this.warnImage;
                                    rowv["yxqShow"] = rowv["yxqShow"] + "(过期" + (-ts.TotalDays).ToString("0") + "天)";
                                }
                                else if (ts.TotalDays < 30)
                                {
                                    // Under 30 days left adds the rounded count: 29.6 days prints
                                    // "(剩30天)".
                                    rowv["yxqShow"] = rowv["yxqShow"] + "(剩" + ts.TotalDays.ToString("0") + "天)";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Other templates also set the link text per detail row.
                foreach (DataGridViewRow dr in this.dataGridView2.Rows)
                {
                    DataRowView rowv = dr.DataBoundItem as DataRowView;
                    condition = " IsNode=2 and [Guid]='" + guid + "' and Type='" + rowv["Type"] + "'";
                    condition = this.GetCondition(condition, danweiGuid, CLBM, dt, false);
                    dv2.RowFilter = condition;
                    if (dv2.Count == 0)
                    {
                        // Without scanned files, the link cell is replaced by a red read-only text
                        // cell, so the row shows plain text instead of a clickable link.
                        rowv["ViewAddr"] = "未上传扫描件";
                        DataGridViewTextBoxCell tebc = new DataGridViewTextBoxCell();
                        tebc.Style.ForeColor = System.Drawing.Color.Red;
                        dr.Cells[this.Column7.Index] = tebc;
                        tebc.ReadOnly = true;
                        rowv["ChooseImg"] = this.kongImage;
                    }
                    else
                    {
						// With scanned files the row keeps the link text; the date handling that
						// follows is the same as in the branch above.
						rowv["ViewAddr"] = "点击查看";
                        rowv["ChooseImg"] = this.gouImage;
                        string yxq = rowv["yxq"].ToString();
                        if (!string.IsNullOrEmpty(yxq))
                        {
                            DateTime yxrq = DateTime.Now;
                            if (DateTime.TryParse(yxq, out yxrq))
                            {
                                rowv["yxqShow"] = yxrq.ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                                string jssj = TBContext.ProjectFileInfo.GetProjectInforEx("开标时间完整");
                                DateTime dtjssj = DateTime.Now;
                                DateTime.TryParse(jssj, out dtjssj);
                                TimeSpan ts = yxrq - dtjssj;
                                if (ts.TotalMilliseconds < 0)
                                {
                                    dr.Cells[this.Column6.Index].Style.ForeColor = System.Drawing.Color.Red;
                                    rowv["ChooseImg"] = this.warnImage;
                                    rowv["yxqShow"] = rowv["yxqShow"] + "(过期" + (-ts.TotalDays).ToString("0") + "天)";
                                }
                                else if (ts.TotalDays < 30)
                                {
                                    rowv["yxqShow"] = rowv["yxqShow"] + "(剩" + ts.TotalDays.ToString("0") + "天)";
                                }
                            }
                        }
                    }
                }
            }

            // The validity column is shown only when the base ColContainsVal check on the bound
            // view succeeds for yxqShow.
            this.dataGridView2.Columns["Column6"].Visible = base.ColContainsVal(this.dataGridView2.DataSource as DataView, "yxqShow");
        }
	}
}

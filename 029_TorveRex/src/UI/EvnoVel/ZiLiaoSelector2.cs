/*
 * Builds and drives the material selection panel. ShowLoad sets up the grid columns from CLBM or
 * TableName, lists the sub-category names, loads TableName (narrowed by tbwhere) into the shared
 * table dt, and binds IsNode=0 rows as the main list. For code A5 with a block-chain IP
 * configured, rows are split between the main grid and a block-chain grid.
 * dgBasicInfo_CellContentClick keeps the tick column to a single row in single-choice mode and
 * opens a row's link. dgBasicInfo_RowEnter reads dt again to show the IsNode=1 detail rows for the
 * current row's Guid, and marks each detail row by whether a matching IsNode=2 row exists and by
 * its validity date. ShowLoad must run first, because the handlers rely on dt and on the ChooseImg
 * and yxqShow columns it adds.
 */
using DSkin;
using DSkin.DirectUI;
using TalreNex;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.HyZiLiao;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.EvnoVel
{
    public class ZiLiaoSelector2 : TorveRex.UI.HyZiLiao.ZiLiaoSelector2
    {
        public override void ShowLoad()
        {


            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFWSZJL")//隐藏批量上传
            {
                this.dSkinPanel1.Visible = false;
            }


            // Clearing the columns lets ShowLoad run again without stacking column sets.
            this.dgBasicInfo.Columns.Clear();

            string cn = "";
            string tbName = "";
            HyZhiLiaoManage hyZhiLiaoManage = new HyZhiLiaoManage();
            hyZhiLiaoManage.TBContext = TBContext;
            // A code starting with "A" drives InitGrid, which sets TableName; otherwise a known
            // TableName drives InitGrid2, which sets CLBM. If both are empty, neither runs.
            if (!string.IsNullOrEmpty(CLBM) && CLBM.StartsWith("A"))
            {
                hyZhiLiaoManage.InitGrid(CLBM, out TableName, dgBasicInfo, out cn, out tbName);
            }
            else if (!string.IsNullOrEmpty(TableName))
            {
                hyZhiLiaoManage.InitGrid2(out CLBM, TableName, dgBasicInfo, out cn, out tbName);
            }

            // The link column is added only when InitGrid did not create it, and is then removed
            // again for the two template codes below.
            if (!this.dgBasicInfo.Columns.Contains("ViewAddr"))
            {

                DataGridViewLinkColumn linCol = new DataGridViewLinkColumn();
                linCol.Name = "ViewAddr";
                linCol.DataPropertyName = "ViewAddr";
                linCol.HeaderText = "链接地址";
                linCol.ReadOnly = true;
                linCol.Width = 90;
                linCol.LinkColor = Color.FromArgb(46, 108, 249);
                linCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dgBasicInfo.Columns.Add(linCol);

            }

            if (this.dgBasicInfo.Columns.Contains("ViewAddr"))
            {

                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFWSZJL")//隐藏链接地址列
                {
                    this.dgBasicInfo.Columns.Remove("ViewAddr");
                }
            }

            if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
            {
                this.dgvBlockChain.Columns.Clear();
                // InitGrid writes TableName again here, from the same CLBM.
                hyZhiLiaoManage.InitGrid(CLBM, out TableName, dgvBlockChain, out cn, out tbName, true);
                tabItemBC.Visible = true;

            }

            // This reads the header of the second column, so the grid needs at least two columns.
            txtFind.WaterText = "请输入" + dgBasicInfo.Columns[1].HeaderText;
            this.Text = this.tabItemBasicInfo.Text = cn;
            string clmcnotsm = "";

            // Selects the child names of CLBM: codes that start with it and are exactly two
            // characters longer. Example: "A1" binds "A1%" and 2, which matches "A101" but not
            // "A1" or "A10101".
            string sqlstr = "select CLMC from NetZiLiao where (CLBM like @CLBM and Depth=2 and (length(CLBM)-2)=@CLBM0)";
            if (CLBM == "A1")
            {
                // These extra codes are joined with OR outside the parenthesis, so the Depth and
                // length tests do not apply to them.
                sqlstr += " or CLBM='A202'";
            }
            else if (CLBM == "A2")
            {
                sqlstr += " and CLBM not in ('A202')";
            }
            else if (CLBM == "A7")
            {
                // The A7 list excludes three codes, which the A10 branch adds instead.
                sqlstr += "and CLBM  not in('A702','A703','A799')";
            }
            else if (CLBM == "A10")
            {
                sqlstr += " or CLBM='A702' or CLBM='A703' or CLBM='A799'  ";
            }
            foreach (DataRowView item in TBContext.ProjectFileInfo.ExecuteDataView(sqlstr, new { CLBM = CLBM + "%", CLBM0 = Convert.ToString(CLBM).Length }))
            {
                clmcnotsm += item["CLMC"]?.ToString() + "，";
            }
            // Names are joined with full-width commas, and the trailing comma is trimmed.
            lblUnSM.Text = clmcnotsm.TrimEnd('，');

            // ViewAddr is a constant text column, so every row starts with the same link caption.
            string sql = "select *, '点击查看' as ViewAddr from " + TableName;


            if (!string.IsNullOrEmpty(tbwhere))
            {
                // A filter that begins with "and" gets a "1=1" base. Example: "and Type=1" gives
                // "where 1=1 and Type=1", while "Type=1" gives "where Type=1".
                if (tbwhere.TrimStart().StartsWith("and"))
                {
                    sql += " where 1=1 " + tbwhere;
                }
                else
                {
                    sql += " where " + tbwhere;
                }
            }



            dt = TBContext.ProjectFileInfo.ExecuteDataView(sql).Table;

            // These columns are empty after loading; dgBasicInfo_RowEnter fills them in per detail
            // row.
            dt.Columns.Add("ChooseImg", typeof(Image));
            dt.Columns.Add("yxqShow");

            DataView dv = new DataView(dt);

            if (CLBM.Equals("A2"))
            {
                // IsNode=0 rows make up the main list; for A2, rows whose HeGeZhengType matches
                // "B证" are also left out.
                dv.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
            }
            else
            {
                dv.RowFilter = "IsNode=0";
            }

            if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
            {
                this.dgvBlockChain.AutoGenerateColumns = false;
                DataView bcView = new DataView(dt);
                bcView.RowFilter = "IsNode=0 and IsQKL is not null";
                this.dgvBlockChain.DataSource = bcView;
                // The main grid leaves out block-chain rows, which are shown on their own tab.
                dv.RowFilter = "IsNode=0 and IsQKL is null";
            }

            this.dgBasicInfo.AutoGenerateColumns = false;
            this.dgBasicInfo.DataSource = dv;
            // Columns for which ColContainsVal finds no value in the bound view are hidden.
            if (!ColContainsVal(dv, "shdate") && this.dgBasicInfo.Columns.Contains("shdate"))
            {
                this.dgBasicInfo.Columns["shdate"].Visible = false;
            }

            if (!ColContainsVal(dv, "Auditstatus_cn") && this.dgBasicInfo.Columns.Contains("Auditstatus_cn"))
            {
                this.dgBasicInfo.Columns["Auditstatus_cn"].Visible = false;
            }

            if (CLBM == "A1")
            {
                this.ckbMultXMJL.Visible = true;
                // Multi-choice mode starts ticked when two or more top-level rows are already
                // chosen. The checkbox is shown only for A1, so for other codes the single-choice
                // test in the click handler does not apply through it.
                ckbMultXMJL.Checked = dt.Select("isNode=0 and ischoose=true").Length >= 2;
            }
            else
            {
                this.ckbMultXMJL.Visible = false;
            }

            ResetControlInfo();

            // The name passed is that of the class declaring this method, taken from the current
            // stack frame.
            TBContext.ProjectFileInfo.SetControl(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, this.mainPanel);

        }

        protected override void dgBasicInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Single-choice mode applies when the multi checkbox is shown but unticked, or, for
            // template TLFFWSZJL, when tbwhere contains "mytype=0" in any letter case.
            if ((ckbMultXMJL.Visible && !ckbMultXMJL.Checked) || (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFWSZJL" && tbwhere.ToLower().Contains("mytype=0")))
            {
                if (e.ColumnIndex == colCK.Index)
                {
                    // Only ticking a box triggers the unticking; EndEdit commits the tick before
                    // the rows are read.
                    if ((bool)((DataGridViewCheckBoxCell)dgBasicInfo.Rows[e.RowIndex].Cells[e.ColumnIndex]).EditingCellFormattedValue)
                    {
                        dgBasicInfo.EndEdit();
                        DataView dv = dgBasicInfo.DataSource as DataView;
                        string id = dv[e.RowIndex]["Id"].ToString();

                        string currentFilter = dv.RowFilter;
                        // The search clause built from txtFind, with quotes doubled, is removed
                        // for the loop, so rows hidden by the search are also unticked. The saved
                        // filter is restored afterwards.
                        dv.RowFilter = dv.RowFilter.Replace(
                            " and " + dgBasicInfo.Columns[1].DataPropertyName + " like '%"
                            + txtFind.Text.Replace("'", "''") + "%'", "");
                        for (int i = 0; i < dgBasicInfo.Rows.Count; i++)
                        {
                            // Each row other than the one just ticked, matched by Id, is unticked.
                            if (!id.Equals(dv[i]["Id"].ToString()))
                            {
                                ((DataGridViewCheckBoxCell)dgBasicInfo.Rows[i].Cells[e.ColumnIndex]).Value = false;
                            }

                        }
                        dv.RowFilter = currentFilter;
                    }
                }
            }
            if (dgBasicInfo.Columns[e.ColumnIndex].Name == "ViewAddr" && e.RowIndex >= 0)
            {
                DataRowView row = dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
                string guid = row["Guid"].ToString();
                string DanWeType = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                string OneGuid = guid;
                // For A0 the row's own Guid is used for both link arguments; other codes use
                // DanWeiGuid for the first one.
                if (CLBM != "A0")
                {
                    OneGuid = row["DanWeiGuid"].ToString();

                }
                TorveRex.Bizlogic.ComFunction.CallWebBrowserRun(GetMeterialLink(TBContext, OneGuid, guid, DanWeType, CLBM));
            }
        }

        protected override void dgBasicInfo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // An out-of-range row index clears the detail grid.
            if (e.RowIndex < 0 || e.RowIndex > dgBasicInfo.Rows.Count)
            {
                dataGridView2.DataSource = null;
                return;
            }

            // On the block-chain tab the detail grid is left unchanged.
            if (this.tabControl.SelectedTab == tabPageBlockChain)
            {
                return;
            }

            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFWSZJL")
            {
                if (dataGridView2.Columns.Contains("Column7"))//链接地址
                {
                    dataGridView2.Columns.Remove("Column7");
                }
            }

            DataRowView row = dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
            string guid = row["Guid"].ToString();
            string oneGuid = "";
            if (CLBM != "A0")
            {
                oneGuid = row["DanWeiGuid"].ToString();
            }


            DataView dv = new DataView(dt);
            // Detail rows are the IsNode=1 rows that share the selected Guid; the filter is passed
            // through GetCondition with oneGuid and CLBM, and its result is applied.
            string RowFilter = " IsNode=1 and [Guid]='" + guid + "'";

            RowFilter = GetCondition(RowFilter, oneGuid, CLBM, dt, false);

            dv.RowFilter = RowFilter;


            dataGridView2.AutoGenerateColumns = false;
            dataGridView2.DataSource = dv;


            DataView dv1 = new DataView(dt);
            RowFilter = " IsNode=2 and [Guid]='" + guid + "'";

            RowFilter = GetCondition(RowFilter, oneGuid, CLBM, dt, false);

            dv1.RowFilter = RowFilter;

            // Both branches tick a detail row when an IsNode=2 row with the same Guid and Type
            // exists. Only the other branch also writes link text and replaces the link cell.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFJSZSG" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TLFFWSZJL")
            {
                foreach (DataGridViewRow item in dataGridView2.Rows)
                {
                    DataRowView itRow = item.DataBoundItem as DataRowView;

                    // The dv1 filter is rebuilt for each detail row, so the filter set before the
                    // loop only counts when there are no detail rows.
                    RowFilter = " IsNode=2 and [Guid]='" + guid + "' and Type='" + itRow["Type"]?.ToString() + "'";

                    RowFilter = GetCondition(RowFilter, oneGuid, CLBM, dt, false);

                    dv1.RowFilter = RowFilter;
                    if (dv1.Count == 0)
                    {
                        itRow["ChooseImg"] = kongImage;
                    }
                    else
                    {
                        itRow["ChooseImg"] = gouImage;

                        //新增有效期

                        string yixiaoqi = itRow["yxq"].ToString();
                        if (!string.IsNullOrEmpty(yixiaoqi))
                        {
                            DateTime time = DateTime.Now;
                            // An empty or unparsable yxq leaves yxqShow empty and keeps the tick.
                            if (DateTime.TryParse(yixiaoqi, out time))
                            {
                                itRow["yxqShow"] = time.ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);

                                string kbTime = TBContext.ProjectFileInfo.GetProjectInforEx("开标时间完整");
                                DateTime kbdate = DateTime.Now;
                                if (!DateTime.TryParse(kbTime, out kbdate))
                                {
                                    kbdate = DateTime.Now;
                                }
                                // Validity is measured against bid opening. If the bid date fails
                                // to parse, kbdate falls back to the current time. Example: validity
                                // ending 10 days before opening shows "(过期10天)" and clears the
                                // tick; 20 days after shows "(剩20天)".
                                TimeSpan ts = time - kbdate;//证件日期-开标日期
                                if (ts.TotalMilliseconds < 0)//小于0表示证件已过期
                                {
                                    item.Cells[Column6.Index].Style.ForeColor = Color.Red;//标红
                                    itRow["ChooseImg"] = kongImage;
                                    itRow["yxqShow"] += "(过期" + (-ts.TotalDays).ToString("0") + "天)";
                                }
                                else if (ts.TotalDays < 30)
                                {
                                    itRow["yxqShow"] += "(剩" + ts.TotalDays.ToString("0") + "天)";
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (DataGridViewRow item in dataGridView2.Rows)
                {
                    DataRowView itRow = item.DataBoundItem as DataRowView;

                    RowFilter = " IsNode=2 and [Guid]='" + guid + "' and Type='" + itRow["Type"]?.ToString() + "'";

                    RowFilter = GetCondition(RowFilter, oneGuid, CLBM, dt, false);

                    dv1.RowFilter = RowFilter;
                    if (dv1.Count == 0)
                    {
                        // The link cell is replaced with a red, read-only text cell, so rows with
                        // no IsNode=2 match show a message instead of a link.
                        itRow["ViewAddr"] = "未上传扫描件";

                        DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                        cell.Style.ForeColor = Color.Red;
                        item.Cells[Column7.Index] = cell;
                        cell.ReadOnly = true;
                        itRow["ChooseImg"] = kongImage;
                    }
                    else
                    {
                        itRow["ViewAddr"] = "点击查看";
                        itRow["ChooseImg"] = gouImage;

                        //新增有效期

                        string yixiaoqi = itRow["yxq"].ToString();
                        if (!string.IsNullOrEmpty(yixiaoqi))
                        {
                            DateTime time = DateTime.Now;
                            if (DateTime.TryParse(yixiaoqi, out time))
                            {
                                itRow["yxqShow"] = time.ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);

                                string kbTime = TBContext.ProjectFileInfo.GetProjectInforEx("开标时间完整");
                                DateTime kbdate = DateTime.Now;
                                if (!DateTime.TryParse(kbTime, out kbdate))
                                {
                                    kbdate = DateTime.Now;
                                }
                                // Same rule as the other branch. The "0" format rounds the day
                                // count, so 29.6 days remaining displays as "(剩30天)" even though
                                // it is under 30.
                                TimeSpan ts = time - kbdate;//证件日期-开标日期
                                if (ts.TotalMilliseconds < 0)//小于0表示证件已过期
                                {
                                    item.Cells[Column6.Index].Style.ForeColor = Color.Red;//标红
                                    itRow["ChooseImg"] = kongImage;
                                    itRow["yxqShow"] += "(过期" + (-ts.TotalDays).ToString("0") + "天)";
                                }
                                else if (ts.TotalDays < 30)
                                {
                                    itRow["yxqShow"] += "(剩" + ts.TotalDays.ToString("0") + "天)";
                                }
                            }
                        }
                    }
                }
            }

            // Column6 is shown only when some detail row has a validity text.
            dataGridView2.Columns["Column6"].Visible = ColContainsVal(dataGridView2.DataSource as DataView, "yxqShow");
        }
    }
}

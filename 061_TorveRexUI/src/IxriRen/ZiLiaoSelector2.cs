/*
 * Lets the user pick member records from one data table, see the scan files behind each record,
 * and on close save the picks and build scan-file PDFs for the bid document. ShowLoad builds the
 * grids through one of three HyZhiLiaoManage classes, loads TableName into the shared table dt,
 * and splits it into views for the main grid and the block-chain grid. dgBasicInfo_RowEnter
 * filters dt again for the entered record to fill the detail grid dataGridView2. OnPrepareClose
 * takes one of three save paths chosen by DQInfo and template code; two of them call
 * GetAllScanFileID and then GenScanFilePDF or the JSExtensions variants. ShowLoad must run first,
 * because the handlers, JudgeZiLiaoInfoChanged and SaveSelectInfo all read dt, TableName and CLBM,
 * which it fills.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Alvorio.Data;
using Alvorio.Minonor.Api;
using TorveRex.Bizlogic;
using TorveRex.UI.RaldaRio;
using TorveRex.UI.RaldaRio.UI;
using AlvorioWinLib.Common;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// Rows in dt use IsNode as a level: 0 is a record shown in the main grid, 1 is a scan type
    /// attached to a record, and 2 is an uploaded file of that type carrying a Fileid. The level-1
    /// and level-2 rows are linked to their record through Guid, and to each other through Type.
    /// </summary>
    public class ZiLiaoSelector2 : UI.HyZiLiao.ZiLiaoSelector2
    {
        public ZiLiaoSelector2()
            : base()
        {


        }
        /// <summary>
        /// First point of the progress band used by DoProcess. OnPrepareClose sets it to 20 before
        /// starting the attachment download.
        /// </summary>
        protected int startPos = 0;
        /// <summary>
        /// Width of that band in percent. OnPrepareClose sets it to 80, so the sub-task's 0 to 100
        /// is mapped onto 20 to 100.
        /// </summary>
        protected int Percent = 0;
        /// <summary>
        /// Rebuilds the main grid columns on each call, loads the rows, and sets which columns,
        /// tabs and links are visible for the current region and mode.
        /// </summary>
        public override void ShowLoad()
        {
            dgBasicInfo.Columns.Clear();
            string strSM = "";
            string strDesc = "";
            TorveRex.Bizlogic.HyZhiLiaoManage Manage;

            // Picks the manager class from DQInfo and the template code. The first branch casts
            // the context with as, so the manager's TBContext is null when the context is not a
            // lorvenia TBContext.
            if (base.TBContext.DQInfo == "DQSuQianX")
            {
                Manage = new TorveRex.Bizlogic.lorvenia.HyZhiLiaoManage();
                Manage.TBContext = (TorveRex.Bizlogic.@global.TBContext)base.TBContext as TorveRex.Bizlogic.lorvenia.TBContext;
            }
            else if (base.TBContext.DQInfo.Contains("DQChangShu") || base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZBJMHSZBFB(WFB)")
            {
                Manage = new TorveRex.UI.RaldaRio.UI.HyZhiLiaoManage();
                Manage.TBContext = base.TBContext;
            }
            else
            {
                Manage = new TorveRex.Bizlogic.HyZhiLiaoManage();
                Manage.TBContext = base.TBContext;
            }
            // A CLBM beginning with "A" drives InitGrid, which fills TableName as an out value.
            // Otherwise a known TableName drives InitGrid2, which fills CLBM. When both are empty,
            // neither runs and no grid columns are built.
            if (!string.IsNullOrEmpty(CLBM) && CLBM.StartsWith("A"))
                Manage.InitGrid(CLBM, out TableName, this.dgBasicInfo, out strSM, out strDesc, false);
            else if (!string.IsNullOrEmpty(TableName))
                Manage.InitGrid2(out CLBM, TableName, this.dgBasicInfo, out strSM, out strDesc);
            // Three ways of handling the ViewAddr link column. In local member mode with
            // LocalZiLiaoForm open, the column and the scan links are hidden. In ZhuTi mode the
            // column is removed. Otherwise a link column is added, but only if InitGrid did not
            // already create one.
            if (base.TBContext.BasicDB.IsLocalHuiYuan && ComFunction.IsFormOpen(LocalZiLiaoForm))
            {
                dgBasicInfo.Columns["ViewAddr"].Visible = false;
                this.dataGridView2.Columns["Column7"].Visible = false;
                this.linkScanFile.Visible = false;
                this.linkLogin.Visible = false;
            }
            else if (JSExtensions.IsZhuTi(base.TBContext))
            {
                var col = this.dgBasicInfo.Columns["ViewAddr"];
                if (col != null)
                {
                    this.dgBasicInfo.Columns.Remove(col);
                }
            }
            else if (!dgBasicInfo.Columns.Contains("ViewAddr"))
            {
                DataGridViewLinkColumn dc = new DataGridViewLinkColumn();
                dc.Name = "ViewAddr";
                dc.DataPropertyName = "ViewAddr";
                dc.HeaderText = "链接地址";
                dc.ReadOnly = true;
                dc.Width = 90;
                dc.LinkColor = Color.FromArgb(46, 108, 249);
                dc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgBasicInfo.Columns.Add(dc);
            }
            // A T_SHOW_QUrl of "1" hides the scan-file link even where the branch above left it
            // visible.
            if (base.TBContext.BasicDB.T_SHOW_QUrl == "1")
            {
                this.linkScanFile.Visible = false;
            }

            // The block-chain tab is shown only for CLBM "A5" when a BlockChainIP is set. Its grid
            // is built by the same InitGrid call, with the last flag set to true.
            if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
            {
                dgvBlockChain.Columns.Clear();
                Manage.InitGrid(CLBM, out TableName, this.dgvBlockChain, out strSM, out strDesc, true);
                this.tabItemBC.Visible = true;
            }


            // Takes the watermark from the second column's header, so the grid must have at least
            // two columns at this point.
            this.txtFind.WaterText = "请输入" + this.dgBasicInfo.Columns[1].HeaderText;
            // strSM from InitGrid becomes both the form caption and the first tab's text.
            base.Text = this.tabItemBasicInfo.Text = strSM;
            string ZiLiaoContent = "";
            //取规范说明
            string _sql = "select CLMC from NetZiLiao where (CLBM like @CLBM and Depth=2 and (length(CLBM)-2)=@CLBM0)";
            if (CLBM == "A1")
                _sql += " or CLBM='A202'";
            else if (CLBM == "A2")
                _sql += " and CLBM not in ('A202')";
            else if (CLBM == "A7")
                _sql += "and CLBM  not in('A702','A703','A799')";
            else if (CLBM == "A10")
                _sql += " or CLBM='A702' or CLBM='A703' or CLBM='A799'  ";

            // The query runs against the project file first. In local member mode with the local
            // form open, the result is replaced by the same query run on the local database.
            var dvNoLimit = base.TBContext.ProjectFileInfo.ExecuteDataView(_sql, new { CLBM = CLBM + "%", CLBM0 = Convert.ToString(CLBM).Length });
            if (base.TBContext.BasicDB.IsLocalHuiYuan && TorveRex.Bizlogic.ComFunction.IsFormOpen(LocalZiLiaoForm))
            {
                dvNoLimit = new TorveRex.Bizlogic.@global.LocalHyDB(base.TBContext.LocalProjectDbPath).ExecuteDataView(_sql, new { CLBM = CLBM + "%", CLBM0 = Convert.ToString(CLBM).Length });

            }
            // Joins the matched names with a full-width comma, and the trailing comma is trimmed
            // below. No matches leave lblUnSM empty.
            foreach (DataRowView dr in dvNoLimit)
            {
                ZiLiaoContent += dr["CLMC"] + "，";
            }
            lblUnSM.Text = ZiLiaoContent.TrimEnd('，');

            // Adds a constant ViewAddr column to every row. A tbwhere such as " and MyType=2" gets
            // a "where 1=1" prefix so it stays valid SQL. A tbwhere such as "MyType=2" is used
            // directly after "where".
            string _strsql = "select *, '点击查看' as ViewAddr from " + TableName;
            if (!string.IsNullOrEmpty(base.tbwhere))
            {
                if (base.tbwhere.TrimStart().StartsWith("and"))
                {
                    _strsql = _strsql + " where 1=1 " + base.tbwhere;
                }
                else
                {
                    _strsql = _strsql + " where " + base.tbwhere;
                }
            }
            // dt keeps every IsNode level. The grids see it only through filtered views, so later
            // edits to grid cells change dt itself.
            dt = base.TBContext.ProjectFileInfo.ExecuteDataView(_strsql, null).Table;
            if (base.TBContext.BasicDB.IsLocalHuiYuan && TorveRex.Bizlogic.ComFunction.IsFormOpen(LocalZiLiaoForm))
            {
                dt = new TorveRex.Bizlogic.@global.LocalHyDB(base.TBContext.LocalProjectDbPath).ExecuteDataView(_strsql, null).Table;

            }
            // These two display-only columns are filled by dgBasicInfo_RowEnter.
            // JudgeZiLiaoInfoChanged and SaveSelectInfo remove them, together with ViewAddr,
            // before they compare or save.
            dt.Columns.Add("ChooseImg", typeof(System.Drawing.Image));
            dt.Columns.Add("yxqShow");
            // The main grid shows only level-0 records. For "A2", rows whose HeGeZhengType matches
            // 'B证' are also left out.
            DataView dv = new DataView(dt);
            if (CLBM.Equals("A2"))
            {
                dv.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
            }
            else
            {
                dv.RowFilter = "IsNode=0";
            }
            // The chain grid has its own view of the block-chain rows, which the main grid
            // leaves out.
            if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
            {
                // Rows with IsQKL set go only to the chain grid, and the main view is narrowed to
                // rows where IsQKL is null, so a record appears in only one of the two grids.
                dgvBlockChain.AutoGenerateColumns = false;
                DataView bcView = new DataView(dt);
                bcView.RowFilter = "IsNode=0 and IsQKL is not null";
                dgvBlockChain.DataSource = bcView;
                dv.RowFilter = "IsNode=0 and IsQKL is null";
            }
            this.dgBasicInfo.AutoGenerateColumns = false;
            dgBasicInfo.DataSource = dv;
            // A column is hidden when ColContainsVal returns false for it on the current view.
            // Contains is checked first because InitGrid may not have created the column.
            if (!ColContainsVal(dv, "shdate") && dgBasicInfo.Columns.Contains("shdate"))
                dgBasicInfo.Columns["shdate"].Visible = false;
            if (!ColContainsVal(dv, "DanWeiType_cn") && dgBasicInfo.Columns.Contains("DanWeiType_cn"))
                dgBasicInfo.Columns["DanWeiType_cn"].Visible = false;
            if (!ColContainsVal(dv, "Auditstatus_cn") && dgBasicInfo.Columns.Contains("Auditstatus_cn"))
                dgBasicInfo.Columns["Auditstatus_cn"].Visible = false;

            // The multi-select box exists only for "A1". It starts checked when two or more
            // level-0 records are already chosen in dt.
            if (CLBM == "A1")
            {
                ckbMultXMJL.Visible = true;
                ckbMultXMJL.Checked = dt.Select("isNode=0 and ischoose=true").Length >= 2;
            }
            else
            {
                ckbMultXMJL.Visible = false;
            }



            // In scan-selection mode the upload column is shown and headers are renamed. Edits in
            // dataGridView2 are committed as soon as a cell turns dirty, and format errors in that
            // grid are absorbed.
            if (JSExtensions.AllowScanSelection(base.TBContext))
            {
                Column4.Visible = true;
                this.选择.HeaderText = "上传";
                Column6.HeaderText = "文件名";
                Column6.Width = 350;
                this.dataGridView2.CurrentCellDirtyStateChanged += new EventHandler(DataGridView2_CurrentCellDirtyStateChanged);
                this.dataGridView2.DataError += new DataGridViewDataErrorEventHandler(DataGridView2_DataError);
            }
            // SetControl receives the name of the type that declares this running method, taken
            // from the current stack frame, together with the main panel.
            this.ResetControlInfo();
            base.TBContext.ProjectFileInfo.SetControl(new System.Diagnostics.StackTrace().GetFrame(0).GetMethod().ReflectedType.Name, this.mainPanel);
        }


        /// <summary>
        /// A FormatException clears the bad cell to DBNull and stops the grid from rethrowing it. A
        /// failed clear is swallowed so that ThrowException is still set. Other exceptions are left
        /// as they are.
        /// </summary>
        private void DataGridView2_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception is FormatException)
            {
                try
                {
                    dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = DBNull.Value;
                }
                catch { /* ignore */ }

                // 阻止继续抛异常
                e.ThrowException = false;
            }
        }

        /// <summary>
        /// Commits a pending edit as soon as the cell turns dirty, so a checkbox or value change
        /// reaches the bound row without the user leaving the cell.
        /// </summary>
        private void DataGridView2_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dataGridView2.IsCurrentCellDirty)
            {
                dataGridView2.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }






        /// <summary>
        /// Used as the PDF catalog in OnPrepareClose when IsDownloadAttachment2025 is true;
        /// otherwise CLBM is used.
        /// </summary>
        public string NodeFileCatalog = "";




        /// <summary>
        /// Fills dataGridView2 with the scan types and files of the entered record. It has three
        /// modes: scan selection, ZhuTi, and the default, which also evaluates validity dates.
        /// </summary>
        protected override void dgBasicInfo_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index empties the detail grid rather than leaving the previous
            // record's files on show.
            if (e.RowIndex < 0 || e.RowIndex > this.dgBasicInfo.Rows.Count)
            {
                this.dataGridView2.DataSource = null;
                return;
            }
            DataRowView curRow;
            string cellValue;
            string strDanWeiGuid;
            // While the block-chain tab is selected, the detail grid is left unchanged.
            if (this.tabControl.SelectedTab == this.tabPageBlockChain)
            {
                return;
            }
            curRow = this.dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
            cellValue = curRow["Guid"].ToString();
            strDanWeiGuid = "";
            // For "A0", strDanWeiGuid stays empty and is passed to GetCondition that way.
            if (CLBM != "A0") //企业资质业绩才会有DanWeiGuid
            {
                strDanWeiGuid = curRow["DanWeiGuid"].ToString();
            }
            if (JSExtensions.AllowScanSelection(base.TBContext))
            {
                // Collects the distinct Types that have level-2 upload rows for this Guid. For
                // example, if types X and Y are required and only X has an uploaded file,
                // selectedTypes is {X}.
                DataView dataView = new DataView(dt);
                string condition = " IsNode=2 and [Guid]='" + cellValue + "'";
                condition = this.GetCondition(condition, strDanWeiGuid, CLBM, dt);
                dataView.RowFilter = condition;
                string[] selectedTypes = dataView.ToTable(true, "Type").AsEnumerable().Select(r => r["Type"].ToString()).ToArray();

                // An empty list becomes '' so that the NOT IN clause below still parses, and then
                // it excludes nothing real.
                string tempTypes = selectedTypes.Length > 0
                ? string.Join(",", selectedTypes.Select(t => "'" + t + "'"))
                : "''";

                DataView dataView2 = new DataView(dt);
                // Shows every upload row, plus the requirement rows whose Type has no upload. In
                // the X/Y example, the view holds the X file row and the Y requirement row.
                condition = " ( IsNode=2 OR (IsNode=1 AND Type NOT IN ("+ tempTypes + ") ) ) and [Guid]='" + cellValue + "'";
                condition = this.GetCondition(condition, strDanWeiGuid, CLBM, dt);
                dataView2.RowFilter = condition;
                this.dataGridView2.AutoGenerateColumns = false;
                this.dataGridView2.DataSource = dataView2;
                foreach (DataGridViewRow dataGridViewRow in dataGridView2.Rows)
                {
                    var dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
                    // The boxed Type value is compared against the uploaded types using object
                    // equality, which for strings compares their text.
                    if (selectedTypes.Contains(dataRowView["Type"]))
                    {
                        // Uploaded rows get the view link, the BeiZhu text as their validity
                        // display, and the tick image.
                        dataRowView["ViewAddr"] = "点击查看";
                        dataRowView["yxqShow"] = string.Format("{0}", dataRowView["BeiZhu"]);
                        dataRowView["ChooseImg"] = this.gouImage;
                    }
                    else
                    {
                        dataRowView["ViewAddr"] = "未上传扫描件";
                        // Swapping in a plain red, read-only text cell stops the Column7 link from
                        // being clickable for a type that has no upload.
                        DataGridViewTextBoxCell CellScanFile = new DataGridViewTextBoxCell();
                        CellScanFile.Style.ForeColor = Color.Red;
                        dataGridViewRow.Cells[this.Column7.Index] = CellScanFile;
                        CellScanFile.ReadOnly = true;
                        dataRowView["ChooseImg"] = this.kongImage;
                        // The Column4 cell is also replaced with an empty text cell, so a missing
                        // type offers no upload control.
                        DataGridViewTextBoxCell Cell = new DataGridViewTextBoxCell();
                        dataGridViewRow.Cells[this.Column4.Index] = Cell;
                        Cell.Value = "";
                    }
                }
            }
            else if (JSExtensions.IsZhuTi(base.TBContext))
            {
                // ZhuTi mode builds the same two views as scan-selection mode. It sets no yxqShow
                // and leaves Column4 as it is.
                DataView dataView = new DataView(dt);
                string condition = " IsNode=2 and [Guid]='" + cellValue + "'";
                condition = this.GetCondition(condition, strDanWeiGuid, CLBM, dt);
                dataView.RowFilter = condition;
                string[] selectedTypes = dataView.ToTable(true, "Type").AsEnumerable().Select(r => r["Type"].ToString()).ToArray();

                string tempTypes = selectedTypes.Length > 0
                ? string.Join(",", selectedTypes.Select(t => "'" + t + "'"))
                : "''";

                DataView dataView2 = new DataView(dt);
                condition = " ( IsNode=2 OR (IsNode=1 AND Type NOT IN (" + tempTypes + ") ) ) and [Guid]='" + cellValue + "'";
                condition = this.GetCondition(condition, strDanWeiGuid, CLBM, dt);
                dataView2.RowFilter = condition;
                this.dataGridView2.AutoGenerateColumns = false;
                this.dataGridView2.DataSource = dataView2;
                foreach (DataGridViewRow dataGridViewRow in dataGridView2.Rows)
                {
                    var dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
                    if (selectedTypes.Contains(dataRowView["Type"]))
                    {
                        dataRowView["ViewAddr"] = "点击查看";
                        dataRowView["ChooseImg"] = this.gouImage;
                    }
                    else
                    {
                        dataRowView["ViewAddr"] = "未上传扫描件";
                        DataGridViewTextBoxCell CellScanFile = new DataGridViewTextBoxCell();
                        CellScanFile.Style.ForeColor = Color.Red;
                        dataGridViewRow.Cells[this.Column7.Index] = CellScanFile;
                        CellScanFile.ReadOnly = true;
                        dataRowView["ChooseImg"] = this.kongImage;
                    }
                }
            }
            else
            {
                // In default mode the detail grid shows the level-1 type rows. A second view is
                // filtered once per row to check whether that type has any level-2 file.
                DataView dataView = new DataView(dt);
                string condition = " IsNode=1 and [Guid]='" + cellValue + "'";
                condition = this.GetCondition(condition, strDanWeiGuid, CLBM, dt);
                dataView.RowFilter = condition;
                this.dataGridView2.AutoGenerateColumns = false;
                this.dataGridView2.DataSource = dataView;
                DataView dataView2 = new DataView(dt);
                condition = " IsNode=2 and [Guid]='" + cellValue + "'";
                condition = this.GetCondition(condition, strDanWeiGuid, CLBM, dt);
                dataView2.RowFilter = condition;
                foreach (DataGridViewRow dataGridViewRow in dataGridView2.Rows)
                {
                    var dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
                    // The filter is narrowed to this row's Type, so a Count of 0 means nothing has
                    // been uploaded for it.
                    condition = " IsNode=2 and [Guid]='" + cellValue + "' and Type='" + dataRowView["Type"] + "'";
                    condition = this.GetCondition(condition, strDanWeiGuid, CLBM, dt);
                    dataView2.RowFilter = condition;
                    if (dataView2.Count == 0)
                    {
                        dataRowView["ViewAddr"] = "未上传扫描件";
                        DataGridViewTextBoxCell CellScanFile = new DataGridViewTextBoxCell();
                        CellScanFile.Style.ForeColor = Color.Red;
                        dataGridViewRow.Cells[this.Column7.Index] = CellScanFile;
                        CellScanFile.ReadOnly = true;
                        dataRowView["ChooseImg"] = this.kongImage;
                    }
                    else
                    {
                        dataRowView["ViewAddr"] = "点击查看";
                        dataRowView["ChooseImg"] = this.gouImage;
                        // The check image set just above can be cleared again if the validity date
                        // in yxq has already passed when measured against the bid-opening time.
                        string yxqValue = dataRowView["yxq"].ToString();
                        if (!string.IsNullOrEmpty(yxqValue))
                        {
                            // If TryParse fails, the branch is skipped, so the preset value of Now
                            // is never used. An empty or unparsable yxq leaves yxqShow blank.
                            DateTime yxqDt = System.DateTime.Now;
                            if (System.DateTime.TryParse(yxqValue, out yxqDt))
                            {
                                dataRowView["yxqShow"] = yxqDt.ToString("yyyy年MM月dd日", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                                // When the open time will not parse, the current time is used.
                                var openDate = base.TBContext.ProjectFileInfo.GetProjectInforEx("开标时间完整");
                                // The reference time is the project's "开标时间完整" value when it
                                // parses, and the current time otherwise.
                                var openDt = DateTime.Now;
                                var isParse = System.DateTime.TryParse(openDate, out openDt);
                                if (!isParse)
                                {
                                    openDt = DateTime.Now;
                                }

                                // Days are rounded by the "0" format. An expiry 10.2 days before
                                // the reference shows "(过期10天)" with red text and the empty image.
                                // An expiry 12.6 days after it shows "(剩13天)". Expiries 30 or more
                                // days away get no suffix.
                                var timeSpan = yxqDt - openDt;

                                if (timeSpan.TotalMilliseconds < 0)
                                {

                                    dataGridViewRow.Cells[Column6.Index].Style.ForeColor = Color.Red;
                                    dataRowView["ChooseImg"] = this.kongImage;
                                    dataRowView["yxqShow"] = dataRowView["yxqShow"].ToString() + "(过期" + ((-timeSpan.TotalDays).ToString("0")) + "天)";
                                }
                                else if (timeSpan.TotalDays < 30)
                                {

                                    dataRowView["yxqShow"] = dataRowView["yxqShow"].ToString() + "(剩" + timeSpan.TotalDays.ToString("0") + "天)";
                                }

                            }

                        }
                    }
                }
            }

            // Column6 is shown only when some detail row has a yxqShow value. Every branch above
            // binds a DataView, so the cast holds.
            if (!ColContainsVal(dataGridView2.DataSource as DataView, "yxqShow"))
            {
                this.dataGridView2.Columns["Column6"].Visible = false;
            }
            else
            {
                this.dataGridView2.Columns["Column6"].Visible = true;
            }
        }

        /// <summary>
        /// EndEdit pushes a pending checkbox click into the rows before counting. Unchecking while
        /// two or more records are chosen clears the first cell of every grid row. The count covers
        /// only rows that pass the view's current filter.
        /// </summary>
        protected override void ckbMultXMJL_CheckedChanged(object sender, EventArgs e)
        {
            dgBasicInfo.EndEdit();

            if ((dgBasicInfo.DataSource as DataView).ToTable().Select("isNode=0 and ischoose=true").Length >= 2 && !ckbMultXMJL.Checked)
            {
                for (int i = 0; i < dgBasicInfo.RowCount; i++)
                {
                    dgBasicInfo.Rows[i].Cells[0].Value = false;
                }
            }
        }
        /// <summary>
        /// Saves the picks along one of three paths chosen by DQInfo and the template code. Save
        /// errors caught in the try blocks are logged and shown, and the method still returns true,
        /// so closing goes ahead.
        /// </summary>
        public override bool OnPrepareClose()
        {
            // The picks are saved before GetZhiliaoUpInfo runs. Its node list, when it is not
            // empty, is shown in the ZL004 tip before any follow-up selector opens.
            if (base.TBContext.DQInfo == "DQSuQianX")
            {
                try
                {
                    base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(dt, TableName);
                    var nodeList = new TorveRex.Bizlogic.lorvenia.HyZhiLiaoManage().GetZhiliaoUpInfo(base.TBContext, CLBM, base.tbwhere);
                    if (!string.IsNullOrEmpty(nodeList))
                    {
                        new MsgTips("ZL004", new Dictionary<string, string>() { { "NodeList", nodeList }, { "_solutionTitle", "步骤：" } }).ShowDialog();
                    }
                    // For "A3", no CLBM branch below matches. The selector opens only when tbwhere
                    // contains MyType=2 or MyType=3, and otherwise nothing is shown.
                    if ((CLBM == "A1") || (CLBM == "A11") || (CLBM == "A3") || (CLBM == "A15") || (CLBM == "A16"))
                    {
                        // The follow-up selector is offered only when at least one level-0 record
                        // in TableName is saved as chosen.
                        if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + TableName + " where isNode=0 and ischoose=true") > 0)
                        {
                            PMYeJiSelector pmYeJiSelector = new PMYeJiSelector();
                            pmYeJiSelector.tbWhere = base.tbwhere;

                            if (CLBM == "A1")
                            {
                                pmYeJiSelector.Text = "项目经理业绩挑选";
                                pmYeJiSelector.CLBM = CLBM;
                                pmYeJiSelector.TBContext = base.TBContext;
                                pmYeJiSelector.ShowDialog();
                            }
                            else if (CLBM == "A11")
                            {
                                pmYeJiSelector.Text = "监理工程师业绩挑选";
                                pmYeJiSelector.CLBM = CLBM;
                                pmYeJiSelector.TBContext = base.TBContext;
                                pmYeJiSelector.ShowDialog();
                            }
                            else if (CLBM == "A15")
                            {
                                pmYeJiSelector.Text = "勘察人员业绩挑选";
                                pmYeJiSelector.CLBM = CLBM;
                                pmYeJiSelector.TBContext = base.TBContext;
                                pmYeJiSelector.ShowDialog();
                            }
                            else if (CLBM == "A16")
                            {
                                pmYeJiSelector.Text = "设计人员业绩挑选";
                                pmYeJiSelector.CLBM = CLBM;
                                pmYeJiSelector.TBContext = base.TBContext;
                                pmYeJiSelector.ShowDialog();
                            }
                            else if (!string.IsNullOrEmpty(base.tbwhere))
                            {
                                if (base.tbwhere.Contains("MyType=2") || base.tbwhere.Contains("MyType=3"))
                                {
                                    pmYeJiSelector.Text = "项目管理机构人员业绩挑选";
                                    pmYeJiSelector.CLBM = CLBM;
                                    pmYeJiSelector.TBContext = base.TBContext;
                                    pmYeJiSelector.ShowDialog();
                                }
                            }

                        }
                    }
                    // Reached only when nothing above threw, so a failed save leaves DialogResult
                    // unchanged.
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception err)
                {
                    Golobal.Log.Error("保存选择的会员资料失败", err);
                    MsgBox.ShowError("保存失败：" + err.Message);
                }
            }
            else if ((base.TBContext.DQInfo.ToLower().Contains("raldario")) && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZGDJTYSZBFBWFB") && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZJLHSDZZBFB(WFB)"))
            {
                try
                {
                    // EndEdit commits the last checkbox click into dt before the change check
                    // compares dt with the database.
                    this.dgBasicInfo.EndEdit();
                    // The file record and step menu are refreshed only when the chosen rows differ
                    // from what the database held.
                    if (this.JudgeZiLiaoInfoChanged())
                    {
                        string strFileName = base.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFileForm where FileCatalog=@FileCatalog", new { FileCatalog = this.FileCatalog });
                        base.TBContext.ProjectFileInfo.SaveFile(strFileName, this.FileCatalog, "", "0", "", false);
                        base.TBContext.ProjectFileInfo.UpdateStepMenuState("-203", false, true);
                    }

                    //保存选择的会员资料
                    base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(dt, TableName);
                    var nodeList = new TorveRex.Bizlogic.HyZhiLiaoManage().GetZhiliaoUpInfo(base.TBContext, CLBM, base.tbwhere);
                    if (!string.IsNullOrEmpty(nodeList))
                    {
                        var dicList = new Dictionary<string, string>() { { "NodeList", nodeList }, { "_solutionTitle", "步骤：" } };
                        if (Bizlogic.lorvenia.ComFunction.IsThirdParty(base.TBContext))
                        {
                            // For third-party contexts, an extra line in the tip lets the user
                            // dismiss the scan-file reminder.
                            dicList.Add("Msgcontent", "请先确认是否需要以上扫描件，若不需要，请点击【确定】忽略此提示.");
                        }
                        new MsgTips("ZL004", dicList).ShowDialog();
                    }
                    this.DialogResult = DialogResult.OK;
                }
                catch (Exception err)
                {
                    Golobal.Log.Error("保存选择的会员资料失败", err);
                    MsgBox.ShowError("保存失败：" + err.Message);
                }

                // Runs outside the try block, so the existing PDF for CLBM is deleted even after a
                // failed save, and an exception from here on is not caught by this method.
                base.TBContext.ProjectFileInfo.DeletePDF(CLBM, "0");
                //需要检查是否为新系统 新系统统一重新生成汇总文件
                if (new IsNeedBSCheck(base.TBContext).isNew() && (base.TBContext.DQInfo.ToLower().Contains("raldario")) && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSLFWZBWFB") &&
                    (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSLSGZBWFB") && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZGDJTZGYSWFB") &&
                        (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZBJMHSZBFB(WFB)") && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZBJMYSZBFB(WFB)") &&
                    (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZJLZGYSWJFB(WFB)") && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZJLYSDZZBFB(WFB)") &&
                    (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZJLHSDZZBFB(WFB)") && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSGZGYSWJFB(WFB)") &&
                    (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSGYSDZZBFB(WFB)") && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZSGHSDZZBFB(WFB)") &&
                     (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZKCSJZGYSFB") && (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZKCSJHSZBFB") &&
                    (base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "SZKCSJYSZBFB") && base.TBContext.DQInfo != "RaldaRio8.0")
                {
                    //先判断所有的网站扫描件是否下载
                    DataView dv = GetAllScanFileID(TableName);
                    // Duplicate file rows are collapsed to one row for each combination of Fileid,
                    // Type and FileGuid, with IsQKL added for QyYeJiList, before the PDF is built.
                    if (TableName.Equals("QyYeJiList"))
                    {
                        dv = dv.ToTable(true, "Fileid", "Type", "IsQKL", "FileGuid").DefaultView;
                    }
                    else
                    {
                        dv = dv.ToTable(true, "Fileid", "Type", "FileGuid").DefaultView;
                    }
                    // With no files to include, or when GenScanFilePDF returns an empty path, the
                    // blank PDF under StartupPath\lorvenia is saved instead, so the catalog still
                    // has a PDF.
                    if (dv.Count > 0)
                    {
                        string pdfpath = GenScanFilePDF(dv, TableName);
                        if (pdfpath != "")
                        {
                            base.TBContext.ProjectFileInfo.SavePDF(CLBM, "0", pdfpath);
                        }
                        else
                        {
                            MsgBox.ShowWarning("未下载到相关扫描件，请联系系统管理员！");
                            string scanPath = Application.StartupPath + "\\lorvenia\\空白文档.pdf";
                            base.TBContext.ProjectFileInfo.SavePDF(CLBM, "0", scanPath);
                        }
                    }
                    else
                    {
                        string scanPath = Application.StartupPath + "\\lorvenia\\空白文档.pdf";
                        base.TBContext.ProjectFileInfo.SavePDF(CLBM, "0", scanPath);
                    }

                }
            }
            else
            {
                // The progress bar opened here is closed in the finally block, even when saving
                // throws.
                try
                {
                    base.TBContext.FireInitProcessBar("保存挑选信息", 0, 100, TorveRex.Bizlogic.ProcessEventArgs.SowType.Percent, false, "", null);
                    this.dgBasicInfo.EndEdit();
                    bool isChanged = JudgeZiLiaoInfoChanged();
                    if (isChanged)
                    {
                        string strFileName = base.TBContext.ProjectFileInfo.ExecuteToString("select FileName from TBFileForm where FileCatalog=@FileCatalog", new { FileCatalog = this.FileCatalog });
                        base.TBContext.ProjectFileInfo.SaveFile(strFileName, this.FileCatalog, "", "0", "", false);
                        // Besides saving the file record, this path also clears the first PDF, so
                        // the document is rebuilt from the new picks.
                        base.TBContext.ProjectFileInfo.ClearFirstPDFFile(strFileName, this.FileCatalog);
                        base.TBContext.ProjectFileInfo.UpdateStepMenuState("-201", false, true);

                        // For "A0" in DQYangZhouJava, a changed selection also removes the PDFs of
                        // every form entry with the named file, so it is regenerated as well.
                        if (CLBM == "A0" && base.TBContext.DQInfo == "DQYangZhouJava")
                        {
                            DataView dv3 = base.TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where FileName='投标保证金企业信用承诺函' ", null);
                            foreach (DataRowView dr3 in dv3)
                            {
                                base.TBContext.ProjectFileInfo.DeletePDF(dr3["FileName"].ToString(), dr3["FileCatalog"].ToString());
                                base.TBContext.ProjectFileInfo.ClearFirstPDFFile(dr3["FileName"].ToString(), dr3["FileCatalog"].ToString());
                            }
                        }

                    }

                    //保存选择的会员资料
                    base.TBContext.ProjectFileInfo.SaveZhiShengSelectInfo(dt, TableName);
                    // Runs after SaveZhiShengSelectInfo and writes selected column values into
                    // project fields; see SaveSelectInfo.
                    SaveSelectInfo();
                    var nodeList = new TorveRex.Bizlogic.HyZhiLiaoManage().GetZhiliaoUpInfo(base.TBContext, CLBM, base.tbwhere);
                    if (!string.IsNullOrEmpty(nodeList))
                    {
                        var dicList = new Dictionary<string, string>() { { "NodeList", nodeList }, { "_solutionTitle", "步骤：" } };
                        if (Bizlogic.lorvenia.ComFunction.IsThirdParty(base.TBContext))
                        {
                            dicList.Add("Msgcontent", "请先确认是否需要以上扫描件，若不需要，请点击【确定】忽略此提示.");
                        }
                        new MsgTips("ZL004", dicList).ShowDialog();
                    }
                    // The selector offer follows the same CLBM rules as the DQSuQianX path, but
                    // can be turned off by HidePMYeJiSelector or by the excluded area and template
                    // codes.
                    if ((CLBM == "A1") || (CLBM == "A11") || (CLBM == "A3") || (CLBM == "A15") || (CLBM == "A16"))
                    {
                        if (!base.TBContext.BasicDB.HidePMYeJiSelector)
                        {
                            if ((base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from " + TableName + " where isNode=0 and ischoose=true") > 0) &&
                                (!base.TBContext.ProjectFileInfo.CurrentProject.AreaName.Equals("DQChangShuNew")) && (!base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JSJLZGYS_WJ")) &&
                                (!base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JSFJSGZGYS_WJGGZY")) && (!base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("JSFJHSHA001"))
                                && (!base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("YXJLZBX")) && (!base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("WXJSGCSGPDFLLJDNEW")))
                            {
                                PMYeJiSelector pmYeJiSelector = new PMYeJiSelector();
                                pmYeJiSelector.tbWhere = base.tbwhere;

                                if (CLBM == "A1")
                                {
                                    pmYeJiSelector.Text = "项目经理业绩挑选";
                                    pmYeJiSelector.CLBM = CLBM;
                                    pmYeJiSelector.TBContext = base.TBContext;
                                    pmYeJiSelector.ShowDialog();
                                }
                                else if (CLBM == "A11")
                                {
                                    pmYeJiSelector.Text = "监理工程师业绩挑选";
                                    pmYeJiSelector.CLBM = CLBM;
                                    pmYeJiSelector.TBContext = base.TBContext;
                                    pmYeJiSelector.ShowDialog();
                                }
                                else if (CLBM == "A15")
                                {
                                    pmYeJiSelector.Text = "勘察人员业绩挑选";
                                    pmYeJiSelector.CLBM = CLBM;
                                    pmYeJiSelector.TBContext = base.TBContext;
                                    pmYeJiSelector.ShowDialog();
                                }
                                else if (CLBM == "A16")
                                {
                                    pmYeJiSelector.Text = "设计人员业绩挑选";
                                    pmYeJiSelector.CLBM = CLBM;
                                    pmYeJiSelector.TBContext = base.TBContext;
                                    pmYeJiSelector.ShowDialog();
                                }
                                else if (!string.IsNullOrEmpty(base.tbwhere))
                                {
                                    if (base.tbwhere.Contains("MyType=2") || base.tbwhere.Contains("MyType=3"))
                                    {
                                        pmYeJiSelector.Text = "项目管理机构人员业绩挑选";
                                        pmYeJiSelector.CLBM = CLBM;
                                        pmYeJiSelector.TBContext = base.TBContext;
                                        pmYeJiSelector.ShowDialog();
                                    }
                                }

                            }
                            else
                            {
                                // The else branch is taken both when nothing is chosen and when
                                // the project is excluded. In both cases the selector's list is
                                // reset without showing the dialog.
                                PMYeJiSelector pmYeJiSelector = new PMYeJiSelector() { TBContext = this.TBContext, CLBM = CLBM };
                                pmYeJiSelector.ResetQyYeJiList();
                            }
                        }
                    }

                    //当需要引入诚信库附件时，如果当前菜单保存状态或者 挑选状态没有完成，则重新生成pdf
                    if (JSExtensions.IsNeedAttachmentNode(base.TBContext) && string.IsNullOrEmpty(JSExtensions.GetExtDicValue(base.TBContext, "诚信库同步中")))
                    {
                        // The attachment PDF is rebuilt only when CLBM has a Depth 1 row in
                        // NetZiLiao and either no PDF exists or the picks changed. It is skipped
                        // while the sync flag "诚信库同步中" has a value.
                        string tempCatalog = JSExtensions.IsDownloadAttachment2025(base.TBContext) ? NodeFileCatalog : CLBM;
                        string strPdf = base.TBContext.ProjectFileInfo.GetPDFFile(tempCatalog, "0", true);
                        if (base.TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from NetZiLiao where Depth='1' and CLBM=@CLBM", new { CLBM = CLBM }) > 0 && (string.IsNullOrEmpty(strPdf) || isChanged))
                        {
                            base.TBContext.ProjectFileInfo.DeletePDF(tempCatalog, "0");
                            //准备开启下载
                            DataView dv = JSExtensions.GetAllScanFileIDByTableName(base.TBContext, TableName, base.tbwhere);
                            if (dv.Count > 0)
                            {
                                base.TBContext.FireDoProcess("准备下载诚信库附件", 10, "", -1, false);

                                // With these values, the ZhuTi generator's progress is mapped by
                                // DoProcess onto 20 to 100. For example, a reported 50 shows as
                                // 60, after the earlier step at 10.
                                startPos = 20;
                                Percent = 80;
                                // The ZhuTi path reports progress through DoProcess. The other
                                // path calls the JSExtensions generator, not this class's
                                // GenScanFilePDF.
                                string pdfpath = JSExtensions.IsZhuTi(base.TBContext) ? JSExtensions.GenScanFilePDF_ZhuTiKu(base.TBContext, dv, DoProcess) : JSExtensions.GenScanFilePDF(base.TBContext, dv, true);
                                if (!string.IsNullOrEmpty(pdfpath))
                                {
                                    //绑定到投标文件的资料中
                                    base.TBContext.ProjectFileInfo.SavePDF(tempCatalog, "0", pdfpath);
                                }
                                else
                                {
                                    MsgBox.ShowWarning("未下载到相关扫描件，请确认！");
                                    string scanPath = Application.StartupPath + "\\lorvenia\\空白文档.pdf";
                                    base.TBContext.ProjectFileInfo.SavePDF(tempCatalog, "0", scanPath);
                                }
                            }
                            else
                            {
                                string scanPath = Application.StartupPath + "\\lorvenia\\空白文档.pdf";
                                base.TBContext.ProjectFileInfo.SavePDF(tempCatalog, "0", scanPath);
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    Golobal.Log.Error("保存选择的会员资料失败", err);
                    MsgBox.ShowError("保存失败：" + err.Message);
                }
                finally
                {
                    // Closes the progress bar opened at the start of this branch, whether or not
                    // an exception was caught.
                    base.TBContext.FireProcessEnd();
                }
            }
            return true;
        }

        /// <summary>
        /// Declared without override, so callers typed as this class reach this version, while
        /// calls made through the base type reach the base method. Outside scan-selection mode it
        /// defers to the base.
        /// </summary>
        protected bool JudgeZiLiaoInfoChanged()
        {
            if (!JSExtensions.AllowScanSelection(base.TBContext))
            {
                return base.JudgeZiLiaoInfoChanged();
            }
            // Rebuilds the same TableName query, with the same tbwhere rule, that ShowLoad used,
            // so both sides cover the same rows.
            string str = "select * from " + TableName;
            if (!string.IsNullOrEmpty(base.tbwhere))
            {
                if (base.tbwhere.TrimStart().StartsWith("and"))
                {
                    str = str + " where 1=1 " + base.tbwhere;
                }
                else
                {
                    str = str + " where " + base.tbwhere;
                }
            }
            DataView dv = base.TBContext.ProjectFileInfo.ExecuteDataView(str, null);
            // Chosen rows at levels 0 and 2 are compared, so picking or unpicking an uploaded file
            // counts as a change, not only picking a record.
            if (CLBM.Equals("A2"))
            {
                dv.RowFilter = "IsNode in (0,2) and ischoose=true and HeGeZhengType not like 'B证'";
            }
            else
            {
                dv.RowFilter = "IsNode in (0,2) and ischoose=true";
            }
            // The three display columns are dropped so the in-memory rows have the same schema as
            // the database query, which has none of them.
            DataTable oldtb = GetAllSelectDataTable(dt);
            oldtb.Columns.Remove("ViewAddr");
            oldtb.Columns.Remove("ChooseImg");
            oldtb.Columns.Remove("yxqShow");
            // Any difference reported by CompareDataTable, whether in row count or content, counts
            // as a change.
            if (ComFunction.CompareDataTable(dv.ToTable(), oldtb) == false)
            {
                return true;
            }
            return false;
        }

        /// 获得查询结果集的所有选择记录,同时删除未选择记录
        /// 
        /// 数据集，包含所选和未选的记录
        /// 所有被选择的记录集
        public static DataTable GetAllSelectDataTable(DataTable dtSource)
        {
            // Keeps the schema of dtSource and copies only the chosen rows at level 0 or 2. The
            // tests compare text, so a bool IsChoose of true matches "True", while DBNull or false
            // rows are skipped. For example, a chosen level-1 row is dropped.
            try
            {
                DataTable dt = dtSource.Clone();
                foreach (DataRow row in dtSource.Rows)
                {
                    if (row["IsNode"].ToString() == "0" || row["IsNode"].ToString() == "2")
                    {
                        if (row["IsChoose"].ToString() == "True")
                        {
                            //添加选择的记录
                            dt.ImportRow(row);
                        }
                    }
                }
                return dt;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        /// <summary>
        /// Maps a sub-task's 0 to 100 onto the band from startPos to startPos+Percent. With 20 and
        /// 80, a value of 50 gives 20+50*80/100=60. The multiplication comes first, so a value of 1
        /// gives 20 through integer division.
        /// </summary>
        public virtual void DoProcess(string msg, int value)
        {
            value = startPos + value * this.Percent / 100;
            this.TBContext.FireDoProcess(msg, value, "", -1, false);
        }

        /// <summary>
        /// 保存业绩系统信息
        /// </summary>
        private void SaveSelectInfo()
        {
            // Writes the values of the chosen records into the project fields configured for this
            // template and CLBM. The display columns are removed first so their names cannot match
            // a configured colName.
            DataTable dtSave = GetSelectDataTable(dt);
            dtSave.Columns.Remove("ViewAddr");
            dtSave.Columns.Remove("ChooseImg");
            dtSave.Columns.Remove("yxqShow");

            DataView dv = TorveRex.Bizlogic.@global.BasicDB.Instance.GetSaveItems(base.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode);
            // The empty check happens before the CLBM filter, so a template with items but none
            // for this CLBM just loops zero times.
            if (dv.Count == 0) return;
            dv.RowFilter = "colType='" + CLBM + "'";

            // For each configured item, the values of its colName are concatenated across all
            // chosen rows.
            foreach (DataRowView rvR in dv)
            {
                string strValue = "";
                for (int irow = 0; irow < dtSave.Rows.Count; irow++)
                {
                    for (int icol = 0; icol < dtSave.Columns.Count; icol++)
                    {
                        if (rvR["colName"].ToString() == dtSave.Columns[icol].ColumnName)
                        {
                            if (CLBM == "A1")
                            {
                                strValue += dtSave.Rows[irow][icol].ToString();
                            }
                            else
                            {
                                strValue += dtSave.Rows[irow][icol].ToString() + "、";
                            }


                        }
                    }
                }
                // For "A1", the values are joined with no separator; for other codes they are
                // joined with "、" and the trailing one is cut. For example, rows with P and Q give
                // "PQ" for "A1" and "P、Q" for other codes. An empty result is saved as empty.
                TBContext.ProjectFileInfo.SaveEptInfor(rvR["colID"].ToString(), (CLBM == "A1") || string.IsNullOrEmpty(strValue) ? strValue : strValue.Substring(0, strValue.Length - 1), "CXK");
            }

        }

        /// <summary>
        /// Enforces single selection when the multi-select box is shown but unchecked. It also
        /// opens the material page for ViewAddr clicks, and caps the number of checked records for
        /// one region.
        /// </summary>
        protected override void dgBasicInfo_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ckbMultXMJL.Visible)
            {
                if (ckbMultXMJL.Checked == false)
                {
                    if (e.ColumnIndex == colCK.Index)
                    {
                        // EditingCellFormattedValue holds the value the click is producing, so
                        // this runs only when a box is being checked, not cleared.
                        if ((bool)(dgBasicInfo.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell).EditingCellFormattedValue == true)
                        {
                            //选中时判断只允许选中一项
                            dgBasicInfo.EndEdit();
                            DataView dv = dgBasicInfo.DataSource as DataView;
                            string id = dv[e.RowIndex]["Id"].ToString();
                            string rowFilter = dv.RowFilter;
                            // The search clause is removed by exact text match, so it must be
                            // built elsewhere with this same format and quote escaping. Otherwise
                            // rows hidden by the search keep their ticks.
                            dv.RowFilter = rowFilter.Replace(" and " + this.dgBasicInfo.Columns[1].DataPropertyName + " like '%" + txtFind.Text.Replace("'", "''") + "%'", "");
                            for (int i = 0; i < dgBasicInfo.Rows.Count; i++)
                            {
                                // Every record except the clicked Id is unticked, across all rows
                                // while the search filter is lifted. The original filter is then
                                // put back.
                                if (!id.Equals(dv[i]["Id"].ToString()))
                                {
                                    (dgBasicInfo.Rows[i].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell).Value = false;

                                }
                            }
                            dv.RowFilter = rowFilter;
                        }
                    }

                }
            }
            //前显示查看文件菜单
            if (this.dgBasicInfo.Columns[e.ColumnIndex].Name == "ViewAddr" && e.RowIndex >= 0)
            {
                // Here "A0" uses the record's own Guid as strDanWeiGuid, whereas
                // dgBasicInfo_RowEnter passes an empty value for it.
                DataRowView curRow = this.dgBasicInfo.Rows[e.RowIndex].DataBoundItem as DataRowView;
                string cellValue = curRow["Guid"].ToString();
                string DanWeiType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                string strDanWeiGuid = cellValue;
                if (CLBM != "A0") //企业资质业绩才会有DanWeiGuid
                {
                    strDanWeiGuid = curRow["DanWeiGuid"].ToString();
                }
                ComFunction.CallWebBrowserRun(GetMeterialLink(base.TBContext, strDanWeiGuid, cellValue, DanWeiType, CLBM, "", ""), false);

            }
            // In DQNanTongGGZY with "A5", a check that makes the chosen count exceed YeJiNum is
            // reverted. For example, with YeJiNum 3, ticking a fourth record gives 4 > 3, so that
            // tick is cleared. A missing, non-numeric or zero YeJiNum sets no limit.
            if (base.TBContext.DQInfo == "DQNanTongGGZY" && CLBM == "A5")
            {
                if (e.ColumnIndex == colCK.Index)
                {
                    if ((bool)(dgBasicInfo.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell).EditingCellFormattedValue == true)
                    {
                        //选中时判断只允许选中一项
                        this.dgBasicInfo.EndEdit();
                        DataView dv = dgBasicInfo.DataSource as DataView;
                        string rowFilter = dv.RowFilter;
                        dv.RowFilter = rowFilter.Replace(" and " + this.dgBasicInfo.Columns[1].DataPropertyName + " like '%" + txtFind.Text.Replace("'", "''") + "%'", "");
                        // The count covers every level-0 row, including rows hidden by the current
                        // search, because the search clause is stripped while counting.
                        int SelectedNum = dv.ToTable().Select("isNode=0 and ischoose=true").Length;
                        dv.RowFilter = rowFilter;

                        this.dgBasicInfo.EndEdit();
                        var strNum = "YeJiNum";

                        if (Int32.TryParse(base.TBContext.ProjectFileInfo.GetProjectInforEx(strNum), out int Num))
                        {
                            if (Num > 0 && SelectedNum > Num)
                            {
                                this.dgBasicInfo.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = false;
                                MsgBox.ShowInformation(string.Format("最多能选择{0}项业绩！", Num));

                            }
                        }

                    }
                }
            }
        }
        /// <summary>
        /// Opens the file behind a detail row when column index 4 is clicked. It needs a row
        /// selected in dgBasicInfo, because SelectedRows[0] is read.
        /// </summary>
        protected override void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex > this.dataGridView2.Rows.Count - 1)
            {
                return;
            }
            if (e.ColumnIndex == 4)
            {
                // Rows marked "未上传扫描件" by dgBasicInfo_RowEnter have nothing to open.
                if (this.dataGridView2.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() == "未上传扫描件")
                {
                    return;
                }
                DataRowView row = this.dgBasicInfo.SelectedRows[0].DataBoundItem as DataRowView;
                string cellValue = row["Guid"].ToString();
                string DanWeiType = base.TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                string strDanWeiGuid = cellValue;
                if (CLBM != "A0") //企业资质业绩才会有DanWeiGuid
                {
                    strDanWeiGuid = row["DanWeiGuid"].ToString();
                }
                DataRowView selectedRow = this.dataGridView2.Rows[e.RowIndex].DataBoundItem as DataRowView;

                // In ZhuTi mode the row's own Url value is opened directly, with no link built.
                if (JSExtensions.IsZhuTi(base.TBContext))
                {
                    ComFunction.CallWebBrowserRun(selectedRow.Row.Field<string>("Url"), false);
                    return;
                }

              
                // On the block-chain tab, with BCShowZhiLiaoIP set, the chain link builder is used
                // instead of the normal material link.
                if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BCShowZhiLiaoIP) && this.tabControl.SelectedTab == this.tabPageBlockChain)
                {
                    ComFunction.CallWebBrowserRun(GetBlockChainMaterialLink(base.TBContext, strDanWeiGuid, cellValue, DanWeiType, CLBM, selectedRow["Type"].ToString(), ""), false);
                    return;
                }

                ComFunction.CallWebBrowserRun(GetMeterialLink(base.TBContext, strDanWeiGuid, cellValue, DanWeiType, CLBM, selectedRow["Type"].ToString(), ""), false);
            }
        }


        /// <summary>
        /// Returns the level-2 file rows whose Type is a chosen level-1 type of a chosen level-0
        /// record with the same Guid. These are the files that belong in the generated PDF.
        /// </summary>
        public DataView GetAllScanFileID(string tableName)
        {
            string _strsql = "";
            // Only the SqlServer form returns FileGuid, and for QyYeJiList also IsQKL. Other
            // providers return only Type and Fileid.
            if (base.TBContext.ProjectFileInfo.GetProjectDB().DBProviderType == ProviderType.SqlServer)
            {
                if (tableName.Equals("QyYeJiList"))
                {
                    _strsql = _strsql + "select t.Type Type,t.Fileid Fileid,IsQKL,FileGuid from " + tableName + " t, " +
                  "(SELECT Guid,Type from " + tableName + " where ischoose=true and isnode=1)b, " + "" +
                  " (SELECT Guid from " + tableName + " where ischoose=true and isnode=0)c " +
                " where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
                }
                else
                {
                    _strsql = _strsql + "select t.Type Type,t.Fileid Fileid,FileGuid from " + tableName + " t, " +
                      "(SELECT Guid,Type from " + tableName + " where ischoose=true and isnode=1)b, " + "" +
                      " (SELECT Guid from " + tableName + " where ischoose=true and isnode=0)c " +
                    " where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
                }

            }
            else
            {
                _strsql = _strsql + "select t.Type,t.Fileid from " + tableName + " t, " +
                    "(SELECT Guid,Type from " + tableName + " where ischoose=true and isnode=1)b, " + "" +
                    " (SELECT Guid from " + tableName + " where ischoose=true and isnode=0)c " +
                  " where t.Guid=b.Guid and b.guid=c.guid and t.Type=b.Type and t.IsNode=2";
            }
            // tbwhere is appended only when it begins with "and". A tbwhere of any other form is
            // left out of this query.
            if (!string.IsNullOrEmpty(base.tbwhere) && base.tbwhere.TrimStart().StartsWith("and"))
            {
                _strsql = _strsql + base.tbwhere;
            }
            return base.TBContext.ProjectFileInfo.ExecuteDataView(_strsql, null);
        }

        /// <summary>
        /// Downloads missing scan files, groups them, turns each group into one PDF, and merges the
        /// groups into a new file under the template tmp folder. It returns that path, or "" when
        /// there is nothing to include or the download is refused.
        /// </summary>
        public virtual string GenScanFilePDF(DataView dzjDV, string TableName)
        {
            string pdffullpath = "";
            if (dzjDV.Count > 0)
            {
                // When the manager does not allow package downloads, the empty path is returned
                // and the caller falls back to the blank PDF.
                if (!base.TBContext.HyZhiLiaoManage.CheckCanDonloadPackage())
                {
                    return pdffullpath;
                }
                //当前系统加载路径
                string templatepath = base.TBContext.GetTemplatePath();
               
                string pdfFileName = @"\tmp\扫描件PDF";
                Guid id = Guid.NewGuid();
                pdffullpath = templatepath + pdfFileName + id.ToString() + ".pdf";
                string ScanFileDir = Application.StartupPath + "\\ScanFileDownloads";
                if (!System.IO.Directory.Exists(ScanFileDir))
                {
                    System.IO.Directory.CreateDirectory(ScanFileDir);
                }
                if (TableName.Equals("QyYeJiList"))
                {
                    // For QyYeJiList, chain rows are left out here and handled through
                    // DowloadChains further down.
                    dzjDV.RowFilter = "IsQKL is null";
                }
                //分离需要下载的扫描件
                Hashtable NeedDownFileTable = base.TBContext.HyZhiLiaoManage.GetScanFileNeedDownload(ScanFileDir, dzjDV);
                if (NeedDownFileTable.Count > 0)
                {
                    base.TBContext.FireInitProcessBar("下载扫描件", 0, 100, Bizlogic.ProcessEventArgs.SowType.Percent, false, "", null);
                    int iindex = 1;
                    // Progress is split into equal steps with one spare. With 3 keys, iPercent is
                    // 25, and the bar reads 25, 50 and 75.
                    int iPercent = 100 / (NeedDownFileTable.Count + 1);
                    try
                    {
                        foreach (string clbm in NeedDownFileTable.Keys)
                        {
                            base.TBContext.FireDoProcess("下载扫描件" + UI.HyZiLiao.ZDYZiLiaoInfo.GetCLBM(clbm), iindex * iPercent);
                            iindex++;
                            string[] downfileids = NeedDownFileTable[clbm].ToString().Split(',');
                            if (downfileids.Length > 0)
                            {
                                string downids = "";
                                int num = 0;
                                // Sends ids in batches of up to 20, each id prefixed with a comma,
                                // and the loop stops before the last element of the split. With 45
                                // elements, it sends 20, then 20, then 4, and index 44 is not
                                // sent. A single-element list sends nothing.
                                for (int i = 0; i < downfileids.Length - 1; i++)
                                {
                                    if (num++ < 20)
                                    {
                                        downids += "," + downfileids[i];
                                    }
                                    if (num == 20 || i == downfileids.Length - 2)
                                    {
                                        base.TBContext.HyZhiLiaoManage.DownLoadPackage(downids, clbm, ScanFileDir);
                                        num = 0;
                                        downids = "";
                                    }
                                }

                            }
                        }
                    }
                    catch (Exception perr)
                    {
                        // The error is always shown. Only the unsupported-download message aborts
                        // with ""; for other errors, the PDF is built from whatever files are
                        // already on disk.
                        MsgBox.ShowError(perr.Message);
                        if (perr.Message.Contains("系统暂且不支持下载扫描件"))
                        {
                            base.TBContext.FireProcessEnd();
                            return "";
                        }
                    }

                    base.TBContext.FireProcessEnd();
                }

                Dictionary<string, ArrayList> ht = new Dictionary<string, ArrayList>();

                foreach (DataRowView drv in dzjDV)
                {
                    // Type must have at least two characters. Its last two are cut off to form the
                    // folder name, and the rest is passed to GetCLBM for the group key.
                    string type = drv["Type"].ToString();//类型+对应项
                    type = type.Substring(0, type.Length - 2);
                    string clbm = UI.HyZiLiao.ZDYZiLiaoInfo.GetCLBM(type);//类型
                    // Extensions are tried in this order: jpg, gif, png, jpeg, bmp, pdf. The first
                    // file that exists is used, and rows with no file on disk are skipped.
                    var strPath = ScanFileDir + "\\" + type + "\\" + drv["Fileid"].ToString() + ".jpg";
                    if (!System.IO.File.Exists(strPath))
                    {
                        strPath = ScanFileDir + "\\" + type + "\\" + drv["Fileid"].ToString() + ".gif";
                    }
                    if (!System.IO.File.Exists(strPath))
                    {
                        strPath = ScanFileDir + "\\" + type + "\\" + drv["Fileid"].ToString() + ".png";
                    }
                    if (!System.IO.File.Exists(strPath))
                    {
                        strPath = ScanFileDir + "\\" + type + "\\" + drv["Fileid"].ToString() + ".jpeg";
                    }
                    if (!System.IO.File.Exists(strPath))
                    {
                        strPath = ScanFileDir + "\\" + type + "\\" + drv["Fileid"].ToString() + ".bmp";
                    }
                    if (!System.IO.File.Exists(strPath))
                    {
                        strPath = ScanFileDir + "\\" + type + "\\" + drv["Fileid"].ToString() + ".pdf";
                    }
                    if (System.IO.File.Exists(strPath))
                    {
                        // Files are grouped by the key from GetCLBM, so each type becomes one
                        // section of the merged PDF.
                        if (ht.ContainsKey(clbm))
                        {
                            (ht[clbm] as ArrayList).Add(strPath);
                        }
                        else
                        {
                            ArrayList al = new ArrayList();
                            al.Add(strPath);
                            ht.Add(clbm, al);
                        }
                    }
                }
                // Chain files for QyYeJiList are fetched through DowloadChains into BlockChain.xml
                // and added under one fixed key. The view's filter is switched to IsQKL='1' for
                // this step.
                if (!string.IsNullOrEmpty(base.TBContext.BasicDB.BlockChainIP) && TableName.Equals("QyYeJiList"))
                {
                    UI.RaldaRio.DowloadChains dowloadChains = new UI.RaldaRio.DowloadChains();
                    dzjDV.RowFilter = "IsQKL='1'";
                    var chainFilePath = this.TBContext.TemplateHyDataPath + "BlockChain.xml";
                    ArrayList arrList = dowloadChains.DowloadChain(dzjDV, chainFilePath);
                    if (arrList != null && arrList.Count > 0)
                    {
                        if (ht.ContainsKey("易采虹可信业绩"))
                        {
                            (ht["易采虹可信业绩"] as ArrayList).AddRange(arrList);
                        }
                        else
                        {
                            ht.Add("易采虹可信业绩", arrList);
                        }
                    }
                }
                string strPdfs = "";
                Dictionary<string, string> typefileht = new Dictionary<string, string>();
                // In each group, images are converted together into one PDF, and existing PDFs are
                // merged with it into a new temporary file. A group with no PDFs uses the
                // converted image file directly.
                foreach (KeyValuePair<string, ArrayList> oneType in ht)
                {
                    ArrayList pdfList = new ArrayList();
                    //当前系统加载路径
                    string sTemplatepath = base.TBContext.GetTemplatePath();

                    string spdfFileName = @"\tmp\扫描件PDF";
                    Guid sid = Guid.NewGuid();

                    string pdffilename = sTemplatepath + spdfFileName + sid.ToString() + ".pdf";
                    ArrayList typeFileList = oneType.Value;
                    //先判断是否有PDF格式
                    string docs = "";
                    for (int i = 0; i < typeFileList.Count; i++)
                    {
                        if (typeFileList[i].ToString().ToLower().EndsWith(".pdf"))
                        {
                            pdfList.Add(typeFileList[i].ToString());
                        }
                        else
                        {
                            docs = docs + typeFileList[i].ToString() + ";";
                        }

                    }
                    string pdffilename2 = "";
                    if (!string.IsNullOrEmpty(docs))
                    {
                        string sTemplatepath2 = base.TBContext.GetTemplatePath();

                        string spdfFileName2 = @"\tmp\扫描件IMG";
                        Guid sid2 = Guid.NewGuid();
                        pdffilename2 = sTemplatepath2 + spdfFileName2 + sid2.ToString() + ".pdf";
                        Bizlogic.Common.ZtbFileExternalProxy ZtbFileExternalProxy = new Bizlogic.Common.ZtbFileExternalProxy();
                        string[] FileList = docs.TrimEnd(';').Split(';');
                        string strConvert = ZtbFileExternalProxy.ConvertFile2PDF(docs.TrimEnd(';'), pdffilename2, false, true);

                        // A non-empty string from ConvertFile2PDF is an error. It is shown and
                        // then thrown, so it ends GenScanFilePDF and goes to the caller's catch.
                        if (!string.IsNullOrEmpty(strConvert))
                        {
                            MsgBox.ShowError(strConvert);
                            throw new Exception(strConvert);
                        }
                    }

                    if (pdfList.Count == 0)//没有PDF
                    {
                        pdffilename = pdffilename2;
                    }
                    else
                    {
                        strPdfs = "<files>";
                        foreach (string path in pdfList)
                        {
                            strPdfs = strPdfs + "<file id='' bname='' NodePage='0'>" + path + "</file>";
                        }
                        if (!string.IsNullOrEmpty(pdffilename2))
                        {
                            strPdfs = strPdfs + "<file id='' bname='' NodePage='0'>" + pdffilename2 + "</file>";
                        }
                        strPdfs += "</files>";
                        // PdfOpenType "3", "9" or "38" selects the merge that includes the QZ and
                        // log handling. Merge errors are shown, but the group's path is still
                        // recorded.
                        if (this.TBContext.BasicDB.PdfOpenType == "3" || this.TBContext.BasicDB.PdfOpenType == "9" || this.TBContext.BasicDB.PdfOpenType == "38")
                        {
                            var mpError = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZandLog(pdffilename, strPdfs, false, false);
                            if (!string.IsNullOrEmpty(mpError))
                            {
                                MsgBox.ShowError(mpError);
                            }
                        }
                        else
                        {
                            var mpError = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDF(pdffilename, strPdfs, false, false);
                            if (!string.IsNullOrEmpty(mpError))
                            {
                                MsgBox.ShowError(mpError);
                            }

                        }
                    }
                    // A group ends with a path after either branch above, so each group from ht is
                    // recorded here.
                    if (!string.IsNullOrEmpty(pdffilename))
                    {
                        typefileht.Add(oneType.Key.ToString(), pdffilename);
                    }
                }

                if (typefileht.Count == 0)
                {
                    return "";
                }
                // Builds the final file list, giving each group its running index and its key as
                // bname. For example, groups K1 and K2 give id '0' with bname 'K1', then id '1'
                // with bname 'K2', in that order.
                strPdfs = "<files>";
                int index = 0;
                foreach (KeyValuePair<string, string> oneType in typefileht)
                {
                    strPdfs = strPdfs + "<file id='" + index++ + "' bname='" + oneType.Key + "' NodePage='0'>";
                    strPdfs = strPdfs + oneType.Value + "</file>";
                }
                strPdfs += "</files>";
                if (this.TBContext.BasicDB.PdfOpenType == "3" || this.TBContext.BasicDB.PdfOpenType == "9" || this.TBContext.BasicDB.PdfOpenType == "38")
                {
                    // A merge error is shown, but pdffullpath is still returned, so the caller
                    // saves it whether or not the merge succeeded.
                    var mpError = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZandLog(pdffullpath, strPdfs, false, false);
                    if (!string.IsNullOrEmpty(mpError))
                    {
                        MsgBox.ShowError(mpError);
                    }
                }
                else
                {

                    var mpError = TorveRex.Bizlogic.Common.MergePdfFiles.MergePDFWidhQZandLog(pdffullpath, strPdfs, false, false);
                    if (!string.IsNullOrEmpty(mpError))
                    {
                        MsgBox.ShowError(mpError);
                    }
                }
            }
            // When dzjDV is empty, the initial "" is returned, and callers treat that like a
            // failed download.
            return pdffullpath;

        }
    }
}

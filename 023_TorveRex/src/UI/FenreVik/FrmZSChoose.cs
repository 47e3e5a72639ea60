/*
 * Lists the people of one of three tables (QyPMList, QyAQSCList or QyXMManageList, picked by
 * TableName) and, when a field cell is clicked, opens a dialog showing that person's stored Choose
 * value next to candidate values from a source column. On load, sqlval builds a filtered select,
 * the rows come back through tbcontext.ProjectFileInfo, InitGrid3 adds table-specific bound
 * columns after the designer's hidden Guid column, and the grid is bound. A cell click reads the
 * person's ID number by column position. It then fetches the current and candidate values and
 * hands them to HYInfovalChoose, after which ReLoad re-queries and restores the scroll position.
 * tbcontext, TableName and tbwhere must be set before the form loads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using Alvorio.CtlSkin;

namespace TorveRex.UI.FenreVik
{
    public partial class FrmZSChoose : BaseForm
    {
        /// <summary>
        /// Data access used by every query here. The Load handler reads it, so it must be assigned
        /// before the form is shown, and it is passed on to each HYInfovalChoose dialog.
        /// </summary>
        public TorveRex.Bizlogic.@global.TBContext tbcontext { get; set; }

        public FrmZSChoose()
        {
            // Creates the designer controls, including the hidden Guid column, which becomes
            // column 0 of the grid. The columns InitGrid3 adds therefore start at index 1, which
            // the positional ID reads in the cell click handler rely on.
            InitializeComponent();
        }

        /// <summary>
        /// Caller's filter text. It is never appended to SQL as it stands: sqlval only scans it,
        /// lower-cased with spaces removed, for a mytype=N marker, and it is passed unchanged to
        /// the choice dialog.
        /// </summary>
        public string tbwhere = "";
        /// <summary>
        /// Scratch buffer for the extra WHERE conditions that sqlval builds. sqlval clears it on
        /// each call, and the cell click handler declares its own local of the same name, so the
        /// two do not mix.
        /// </summary>
        private string sql1 = "";
        /// <summary>
        /// Name of the table to list. It picks the column set in InitGrid3, the ID-column position
        /// and source columns in the click handler, and the FROM clause and ID filter in sqlval.
        /// </summary>
        public string TableName = "";
        private void frmChooseXMJL_Load(object sender, EventArgs e)
        {
            // An empty ID skips the per-person filter in sqlval, so this selects every flagged,
            // non-node row of the table that passes the mytype filter.
            string sql = sqlval("*","");
            DataView dv = tbcontext.ProjectFileInfo.ExecuteDataView(sql);
            // Columns are added before binding and AutoGenerateColumns is turned off, so only
            // these columns and the Guid column appear, each bound to its source field through
            // DataPropertyName.
            InitGrid3(this.TableName, this.dataGridView1);
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = dv;
        }
        #region  初始化列
        /// <summary>
        /// 初始化列
        /// </summary>
        public virtual void InitGrid3(string TableName, DataGridView dgBasicInfo)
        {
            // Each branch appends columns in a fixed order that the click handler depends on. With
            // Guid at 0, the ID-number column lands at index 9 for the first two tables and at 8
            // for QyXMManageList, so inserting or reordering columns here shifts those indexes. A
            // TableName matching none of the three adds nothing, leaving only the hidden Guid
            // column.
            if (TableName.ToLower() == "QyPMList".ToLower())  //人员类型
            {
                DataGridViewTextBoxColumn dgcTextName11 = new DataGridViewTextBoxColumn();
                dgcTextName11.DataPropertyName = "PMName";
                dgcTextName11.HeaderText = "姓名";
                dgcTextName11.ReadOnly = true;
                dgcTextName11.Width = 250;
                dgBasicInfo.Columns.Add(dgcTextName11);

                DataGridViewTextBoxColumn dgcTextName1 = new DataGridViewTextBoxColumn();
                dgcTextName1.DataPropertyName = "ChooseZC";
                // The click handler's switch matches on header text, so renaming a header here
                // means a click on that column no longer opens the chooser.
                dgcTextName1.HeaderText = "职称";
                dgcTextName1.ReadOnly = true;
                dgcTextName1.Width = 100;
                dgBasicInfo.Columns.Add(dgcTextName1);

                DataGridViewTextBoxColumn dgcTextName2 = new DataGridViewTextBoxColumn();
                dgcTextName2.DataPropertyName = "ChooseCSMC";
                dgcTextName2.HeaderText = "证书名称及级别";
                dgcTextName2.ReadOnly = true;
                dgcTextName2.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName2);

                DataGridViewTextBoxColumn dgcTextName3 = new DataGridViewTextBoxColumn();
                dgcTextName3.DataPropertyName = "ChooseZH";
                dgcTextName3.HeaderText = "证书编号";
                dgcTextName3.ReadOnly = true;
                dgcTextName3.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName3);

                DataGridViewTextBoxColumn dgcTextName4 = new DataGridViewTextBoxColumn();
                dgcTextName4.DataPropertyName = "ChooseZY";
                dgcTextName4.HeaderText = "注册专业";
                dgcTextName4.ReadOnly = true;
                dgcTextName4.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName4);

                DataGridViewTextBoxColumn dgcTextName5 = new DataGridViewTextBoxColumn();
                dgcTextName5.DataPropertyName = "ChooseZCSJ";
                dgcTextName5.HeaderText = "注册时间";
                dgcTextName5.ReadOnly = true;
                dgcTextName5.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName5);

                DataGridViewTextBoxColumn dgcTextName6 = new DataGridViewTextBoxColumn();
                dgcTextName6.DataPropertyName = "ChooseZCDW";
                dgcTextName6.HeaderText = "注册单位";
                dgcTextName6.ReadOnly = true;
                dgcTextName6.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName6);

                DataGridViewTextBoxColumn dgcTextNam7 = new DataGridViewTextBoxColumn();
                dgcTextNam7.DataPropertyName = "ChooseZCYXQ";
                dgcTextNam7.HeaderText = "注册有效期";
                dgcTextNam7.ReadOnly = true;
                dgcTextNam7.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextNam7);

                DataGridViewTextBoxColumn dgSFZH = new DataGridViewTextBoxColumn();
                dgSFZH.DataPropertyName = "PmSFZH";   //身份证号
                dgSFZH.HeaderText = "身份证号";
                dgSFZH.ReadOnly = true;
                dgSFZH.Width = 150;
                // This ID column is left visible for QyPMList, while the other two tables hide
                // theirs; either way the click handler reads it by position 9.
                dgSFZH.Visible = true;
                dgBasicInfo.Columns.Add(dgSFZH);
            }
            else if (TableName.ToLower() == "QyAQSCList".ToLower())  //安全生产
            {
                DataGridViewTextBoxColumn dgcTextName11 = new DataGridViewTextBoxColumn();
                dgcTextName11.DataPropertyName = "RYName";
                dgcTextName11.HeaderText = "姓名";
                dgcTextName11.ReadOnly = true;
                dgcTextName11.Width = 250;
                dgBasicInfo.Columns.Add(dgcTextName11);

                DataGridViewTextBoxColumn dgcTextName1 = new DataGridViewTextBoxColumn();
                dgcTextName1.DataPropertyName = "ChooseZC";
                dgcTextName1.HeaderText = "职称";
                dgcTextName1.ReadOnly = true;
                dgcTextName1.Width = 100;
                dgBasicInfo.Columns.Add(dgcTextName1);

                DataGridViewTextBoxColumn dgcTextName2 = new DataGridViewTextBoxColumn();
                dgcTextName2.DataPropertyName = "ChooseCSMC";
                dgcTextName2.HeaderText = "证书名称及级别";
                dgcTextName2.ReadOnly = true;
                dgcTextName2.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName2);

                DataGridViewTextBoxColumn dgcTextName3 = new DataGridViewTextBoxColumn();
                dgcTextName3.DataPropertyName = "ChooseZH";
                dgcTextName3.HeaderText = "证书编号";
                dgcTextName3.ReadOnly = true;
                dgcTextName3.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName3);

                DataGridViewTextBoxColumn dgcTextName4 = new DataGridViewTextBoxColumn();
                dgcTextName4.DataPropertyName = "ChooseZY";
                dgcTextName4.HeaderText = "注册专业";
                dgcTextName4.ReadOnly = true;
                dgcTextName4.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName4);

                DataGridViewTextBoxColumn dgcTextName5 = new DataGridViewTextBoxColumn();
                dgcTextName5.DataPropertyName = "ChooseZCSJ";
                dgcTextName5.HeaderText = "注册时间";
                dgcTextName5.ReadOnly = true;
                dgcTextName5.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName5);

                DataGridViewTextBoxColumn dgcTextName6 = new DataGridViewTextBoxColumn();
                dgcTextName6.DataPropertyName = "ChooseZCDW";
                dgcTextName6.HeaderText = "注册单位";
                dgcTextName6.ReadOnly = true;
                dgcTextName6.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName6);

                DataGridViewTextBoxColumn dgcTextNam7 = new DataGridViewTextBoxColumn();
                dgcTextNam7.DataPropertyName = "ChooseZCYXQ";
                dgcTextNam7.HeaderText = "注册有效期";
                dgcTextNam7.ReadOnly = true;
                dgcTextNam7.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextNam7);

                DataGridViewTextBoxColumn dgSFZH = new DataGridViewTextBoxColumn();
                // Index 9 in this branch (Guid, name, seven Choose columns, then this one), read
                // positionally by the click handler.
                dgSFZH.DataPropertyName = "RYSFZH";   //身份证号
                dgSFZH.HeaderText = "身份证号";
                dgSFZH.ReadOnly = true;
                dgSFZH.Width = 150;
                dgSFZH.Visible = false;
                dgBasicInfo.Columns.Add(dgSFZH);
            }
            else if (TableName.ToLower() == "QyXMManageList".ToLower())  //项目管理人员
            {
                // This table has a post column (岗位) and a project column (项目) but no registration
                // time, unit or validity columns, so its ID column ends up at index 8.
                DataGridViewTextBoxColumn dgName = new DataGridViewTextBoxColumn();
                dgName.DataPropertyName = "Name";
                dgName.HeaderText = "姓名";
                dgName.ReadOnly = true;
                dgName.Width = 100;
                dgBasicInfo.Columns.Add(dgName);

                DataGridViewTextBoxColumn dgcTextName10 = new DataGridViewTextBoxColumn();
                dgcTextName10.DataPropertyName = "ChooseGW";
                dgcTextName10.HeaderText = "岗位";
                dgcTextName10.ReadOnly = true;
                dgcTextName10.Width = 100;
                dgBasicInfo.Columns.Add(dgcTextName10);

                DataGridViewTextBoxColumn dgcTextName1 = new DataGridViewTextBoxColumn();
                dgcTextName1.DataPropertyName = "ChooseZC";
                dgcTextName1.HeaderText = "职称";
                dgcTextName1.ReadOnly = true;
                dgcTextName1.Width = 100;
                dgBasicInfo.Columns.Add(dgcTextName1);

                DataGridViewTextBoxColumn dgcTextName2 = new DataGridViewTextBoxColumn();
                dgcTextName2.DataPropertyName = "ChooseCSMC";
                dgcTextName2.HeaderText = "证书名称及级别";
                dgcTextName2.ReadOnly = true;
                dgcTextName2.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextName2);

                DataGridViewTextBoxColumn dgcTextNam3 = new DataGridViewTextBoxColumn();
                dgcTextNam3.DataPropertyName = "ChooseZH";
                // The header here is 证号, not 证书编号 as in the other tables, and the click handler's
                // QyXMManageList switch uses this exact text.
                dgcTextNam3.HeaderText = "证号";
                dgcTextNam3.ReadOnly = true;
                dgcTextNam3.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextNam3);

                DataGridViewTextBoxColumn dgcTextNam7 = new DataGridViewTextBoxColumn();
                dgcTextNam7.DataPropertyName = "ChooseZY";
                dgcTextNam7.HeaderText = "专业";
                dgcTextNam7.ReadOnly = true;
                dgcTextNam7.Width = 150;
                dgBasicInfo.Columns.Add(dgcTextNam7);

                DataGridViewTextBoxColumn dg = new DataGridViewTextBoxColumn();
                // In the click handler this is the one column whose candidates come from another
                // table (QyYeJiList) instead of a column of this table.
                dg.DataPropertyName = "ChooseXM";
                dg.HeaderText = "项目";
                dg.ReadOnly = true;
                dg.Width = 150;
                dgBasicInfo.Columns.Add(dg);

                DataGridViewTextBoxColumn dgSFZH = new DataGridViewTextBoxColumn();
                dgSFZH.DataPropertyName = "SFZH";   //身份证号
                dgSFZH.HeaderText = "身份证号";
                dgSFZH.ReadOnly = true;
                dgSFZH.Width = 150;
                dgSFZH.Visible = false;
                dgBasicInfo.Columns.Add(dgSFZH);
            }
        }
        #endregion
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header row or the row header report -1 and are ignored, so the
            // Rows and Columns lookups below never get a negative index.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
            {
                return;
            }
            string SFZH = "";
            // The ID number is read by position, following the order InitGrid3 built: index 9 for
            // QyPMList and QyAQSCList, index 8 for QyXMManageList. For any other TableName it
            // stays empty and no case below matches.
            if (TableName.ToLower() == "QyPMList".ToLower())//证书人员
            {
                SFZH = dataGridView1.Rows[e.RowIndex].Cells[9].Value.ToString();//身份证号
            }
            else if (TableName.ToLower() == "QyAQSCList".ToLower())//证书人员
            {
                SFZH = dataGridView1.Rows[e.RowIndex].Cells[9].Value.ToString();//身份证号
            }

            else if (TableName.ToLower() == "QyXMManageList".ToLower())//证书人员
            {
                SFZH = dataGridView1.Rows[e.RowIndex].Cells[8].Value.ToString();//身份证号
            }
            // Dispatch is by header text, so only columns whose header matches a case label open a
            // chooser. Clicking the name column matches nothing and leaves sql1 empty.
            string Colomn = dataGridView1.Columns[e.ColumnIndex].HeaderText.ToString();

            string guid = "";
            string sql = "";
            // Local that shadows the field of the same name. It collects the candidate text for
            // the dialog; if it is still empty at the end, no dialog opens.
            string sql1 = "";
            string ChooseValue = "";
            string colomn = "";

            if (TableName.ToLower() == "QyPMList".ToLower())
            {

                // Each case takes two steps. First it reads the person's current Choose value with
                // sqlval(colomn, SFZH). Then it reads the candidate text from the matching source
                // column of the same filtered rows. guid comes from the hidden Guid cell of the
                // clicked row.
                switch (Colomn)
                {
                    case "职称"://职称
                        colomn = "ChooseZC";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("PmZhiChen", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "证书名称及级别"://证书名称及级别
                        colomn = "ChooseCSMC";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zigexulie", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "证书编号"://证书编号
                        colomn = "ChooseZH";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        // Two source columns are read together, and the merged candidate list is
                        // built only when exactly one row comes back; otherwise sql1 stays empty
                        // and no dialog opens.
                        sql = sqlval("registno , huojiangqingkuang", SFZH);
                        DataView dv = tbcontext.ProjectFileInfo.ExecuteDataView(sql);
                        if (dv.Count == 1)
                        {
                            // A field counts as empty when nothing remains after removing
                            // semicolons, so ";;" is treated like "". If one side is empty, the
                            // other is used alone.
                            if (dv[0]["registno"].ToString().Replace(";","") == "")
                            {
                                sql1 = dv[0]["huojiangqingkuang"].ToString();
                            }
                            else if (dv[0]["huojiangqingkuang"].ToString().Replace(";","") == "")
                            {
                                sql1 = dv[0]["registno"].ToString();
                            }
                            else
                            {
                                // Joins both lists with a single separator: "A1;B2" and "C3" give
                                // "A1;B2;C3", while "A1;" and "C3" give "A1;C3" without a doubled
                                // semicolon.
                                if (dv[0]["registno"].ToString().EndsWith(";"))
                                {
                                    sql1 = dv[0]["registno"].ToString() + dv[0]["huojiangqingkuang"].ToString();
                                }
                                else
                                {
                                    sql1 = dv[0]["registno"].ToString() + ";" + dv[0]["huojiangqingkuang"].ToString();
                                }
                            }
                        }
                        break;
                    case "注册专业"://注册专业
                        colomn = "ChooseZY";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zhucezy", SFZH);
                        sql1= tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "注册时间"://注册时间
                        colomn = "ChooseZCSJ";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zhucedate", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "注册单位"://注册单位
                        colomn = "ChooseZCDW";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zhucedanweiname", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "注册有效期"://注册有效期
                        colomn = "ChooseZCYXQ";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zsgraduatedate", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                }
            }
            else if (TableName.ToLower() == "QyAQSCList".ToLower())
            {
                // Same pattern as the QyPMList branch. Here the title, certificate number and
                // validity candidates come from RYZhiChen, ZhengShuBM and FaZhengDate, and the
                // certificate number is read from one column rather than merged.
                switch (Colomn)
                {
                    case "职称":
                        #region 选择该列的值并且更新
                        colomn = "ChooseZC";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("RYZhiChen", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        #endregion
                        break;
                    case "证书名称及级别":
                        #region 选择该列的值并且更新
                        colomn = "ChooseCSMC";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zigexulie", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        #endregion
                        break;
                    case "证书编号"://证书编号
                        #region 选择该列的值并且更新
                        colomn = "ChooseZH";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("ZhengShuBM", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        #endregion
                        break;
                    case "注册专业"://注册专业
                        #region 选择该列的值并且更新
                        colomn = "ChooseZY";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zhucezy", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        #endregion
                        break;
                    case "注册时间"://注册时间
                        #region 选择该列的值并且更新
                        colomn = "ChooseZCSJ";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zhucedate", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        #endregion
                        break;
                    case "注册单位"://注册单位
                        #region 选择该列的值并且更新
                        colomn = "ChooseZCDW";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zhucedanweiname", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        #endregion
                        break;
                    case "注册有效期"://注册有效期
                        #region 选择该列的值并且更新
                        colomn = "ChooseZCYXQ";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("FaZhengDate", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        #endregion
                        break;
                }
            }
            else if (TableName.ToLower() == "QyXMManageList".ToLower())
            {
                // Header labels here differ from the other tables (岗位, 证号, 专业, 项目). The source
                // columns are ZhiWu, ZhiChen, zigexuliecodename and zhucezy, plus the merged
                // zgregistno/registno pair.
                switch (Colomn)
                {
                    case "岗位":
                        colomn = "ChooseGW";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval("ChooseGW", SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("ZhiWu", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "职称":
                        colomn = "ChooseZC";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("ZhiChen", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "证书名称及级别":
                        colomn = "ChooseCSMC";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zigexuliecodename", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "证号"://证号
                        colomn = "ChooseZH";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zgregistno , registno", SFZH);
                        DataView dv = tbcontext.ProjectFileInfo.ExecuteDataView(sql);
                        if (dv.Count == 1)
                        {
                            // Same merge rule as the QyPMList certificate-number case, with
                            // zgregistno first: "Z1" and "R1" give "Z1;R1".
                            if (dv[0]["zgregistno"].ToString().Replace(";", "") == "")
                            {
                                sql1 = dv[0]["registno"].ToString();
                            }
                            else if (dv[0]["registno"].ToString().Replace(";", "") == "")
                            {
                                sql1 = dv[0]["zgregistno"].ToString();
                            }
                            else
                            {
                                if (dv[0]["zgregistno"].ToString().EndsWith(";"))
                                {
                                    sql1 = dv[0]["zgregistno"].ToString() + dv[0]["registno"].ToString();
                                }
                                else
                                {
                                    sql1 = dv[0]["zgregistno"].ToString() + ";" + dv[0]["registno"].ToString();
                                }
                            }
                        }
                        break;
                    case "专业"://专业
                        colomn = "ChooseZY";
                        guid = dataGridView1.Rows[e.RowIndex].Cells["Guid"].Value.ToString();
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        sql = sqlval("zhucezy", SFZH);
                        sql1 = tbcontext.ProjectFileInfo.ExecuteToString(sql);
                        break;
                    case "项目"://项目
                        #region 选择同一人的项目
                        colomn = "ChooseXM";
                        // For the project column the ID number itself is passed to the dialog as
                        // the key, in place of the row Guid.
                        guid = SFZH;
                        sql = sqlval(colomn, SFZH);
                        ChooseValue = tbcontext.ProjectFileInfo.ExecuteToString(sql);

                        // Single quotes in the ID are doubled before it is embedded in the
                        // literal. Rows are limited to mytype '4' whatever tbwhere holds.
                        DataView dv1 = tbcontext.ProjectFileInfo.ExecuteDataView("select XMname from QyYeJiList where idcardno = '" + guid.Replace("'", "''") + "' and mytype = '4'");
                        foreach (DataRowView item in dv1)
                        {
                            // Every project name is followed by a semicolon, so rows "P1" and "P2"
                            // give "P1;P2;". With no rows, sql1 stays empty and the dialog is
                            // skipped.
                            sql1 += item["XMname"].ToString() + ";";
                        }
                        #endregion
                        break;
                }
            }
            // The dialog opens only when candidate text was found. An unmatched header, an unknown
            // table, a lookup yielding empty text, or a merged lookup not returning exactly one
            // row all end here with nothing shown.
            if (!string.IsNullOrEmpty(sql1))
            {
                // The dialog receives the current value, the candidate text, the table, the
                // caller's filter, the row key and the target Choose column. tbcontext is handed
                // over through the object initializer, so both forms share the same data access.
                HYInfovalChoose tongji = new HYInfovalChoose(ChooseValue, sql1, TableName, tbwhere, guid, colomn)
                {
                    tbcontext = tbcontext
                };
                // ShowDialog blocks until the dialog closes, so ReLoad re-reads the table only
                // afterwards.
                tongji.ShowDialog();
                ReLoad();
            }
        }
        private void ReLoad()
        {
            DataView dv;
            // The first visible row index is saved before rebinding so the view can return to it
            // afterwards, provided that row still exists.
            int index = dataGridView1.FirstDisplayedScrollingRowIndex;
            string sql = sqlval("*", "");
            // Same query as the Load handler. InitGrid3 is not called again; the existing columns
            // stay in place, and AutoGenerateColumns stays off.
            dv = tbcontext.ProjectFileInfo.ExecuteDataView(sql);

            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = dv;

            //表格滚动定位到原来的位置
            if (index >= 0 && index < dataGridView1.RowCount)
                dataGridView1.FirstDisplayedScrollingRowIndex = index;
        }
        /// <summary>
        /// 生成sql
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private string sqlval(string text, string SFZH)
        {
            // Base query with text as the select list and TableName as the table, keeping rows
            // with IsChoose=true and isnode=0. Further conditions collect in the field sql1 and
            // are appended at the end.
            string sql = "select " + text + " from " + TableName + " where IsChoose=true and isnode=0";
            // Clears the field so conditions from an earlier call do not carry over into this one.
            sql1 = "";
            // Doubles single quotes for embedding in the string literal. A null ID stays null, but
            // the IsNullOrEmpty checks below then skip it.
            string safeSFZH = SFZH == null ? SFZH : SFZH.Replace("'", "''");
            // Table names are matched after lower-casing and removing spaces, using Contains. For
            // QyXMManageList, Type A14 rows are excluded unless tbwhere selects mytype=2.
            if (TableName.ToLower().Replace(" ", "").Contains("qyxmmanagelist") && !tbwhere.ToLower().Replace(" ", "").Contains("mytype=2"))
            {
                sql1 += " and Type <> 'A14' ";
            }
            // The ID filter column differs per table (PmSFZH, RYSFZH, SFZH) and is added only when
            // an ID is given, so Load and ReLoad, which pass an empty ID, list every person.
            if (TableName.ToLower().Replace(" ", "").Contains("QyPMList".ToLower()) && !string.IsNullOrEmpty(SFZH))
            {
                sql1 = sql1 + " and PmSFZH = '" + safeSFZH + "' ";
            }
            else if (TableName.ToLower().Replace(" ", "").Contains("QyAQSCList".ToLower()) && !string.IsNullOrEmpty(SFZH))
            {
                sql1 = sql1 + " and RYSFZH = '" + safeSFZH + "' ";
            }
            else if(TableName.ToLower().Replace(" ","").Contains("qyxmmanagelist".ToLower()) && !string.IsNullOrEmpty(SFZH))
            {
                sql1 = sql1 + " and SFZH = '" + safeSFZH + "' ";
            }
            // Only the first mytype marker found in tbwhere is copied, checked in the order 0 to
            // 6, then -1. Example: tbwhere "MyType = 3" normalises to "mytype=3" and adds " and
            // mytype = 3". With no marker, no mytype condition is added.
            if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=0"))
            {
                sql1 += " and mytype = 0";
            }
            else if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=1"))
            {
                sql1 += " and mytype = 1";
            }
            else if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=2"))
            {
                sql1 += " and mytype = 2";
            }
            else if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=3"))
            {
                sql1 += " and mytype = 3";
            }
            else if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=4"))
            {
                sql1 += " and mytype = 4";
            }
            else if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=5"))
            {
                sql1 += " and mytype = 5";
            }
            else if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=6"))
            {
                sql1 += " and mytype = 6";
            }
            else if (tbwhere.ToLower().Replace(" ", "").Contains("mytype=-1"))
            {
                sql1 += " and mytype = -1";
            }
            // This is an exact, case-sensitive comparison, unlike the Contains checks above, so
            // Type A1 rows are excluded only when TableName is spelled exactly QyXMManageList.
            if (TableName == "QyXMManageList")
            {
                sql1 += " and Type <> 'A1'";
            }
            // Example: TableName QyPMList, text ChooseZC, SFZH X and a tbwhere holding mytype=1
            // give select ChooseZC from QyPMList where IsChoose=true and isnode=0 and PmSFZH = 'X'
            // and mytype = 1.
            sql += sql1;
            return sql;
        }

        private void Btn_OK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}

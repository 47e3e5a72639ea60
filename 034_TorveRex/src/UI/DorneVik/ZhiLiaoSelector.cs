/*
 * Lets the user pick records from one of several company data tables, chosen by a CLBM code or by
 * a table name, and writes the picks back to a local Access database. On load, InitGrid (or
 * TBContext.HyZhiLiaoManage.InitGrid2) builds the grid columns and sets the table name and
 * captions. The form then queries that table, with the optional tbwhere filter, into the inherited
 * dt. For one A5 table it collapses rows that share a Guid, then binds a view of the non-node rows
 * to the grid. On OK, five template codes mark the matching rows chosen and call
 * SaveZhiShengSelectInfo, which writes IsChoose for each row of dt; any other template uses the
 * base handler.
 */
using System;
using System.Windows.Forms;
using System.Data;
using TorveRex.UI;

namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// Overrides the base selector's Load and OK handlers. CLBM, TableName, tbwhere, TagName and dt
    /// are inherited and shared by Load, OK and the save method, so Load must run before OK for dt
    /// and TableName to hold this table's data.
    /// </summary>
    public class ZhiLiaoSelector : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector
    {
        /// <summary>
        /// Builds the columns first, then queries and binds. The order matters: the label and
        /// captions read the columns that InitGrid adds, and the query needs the TableName it
        /// returns.
        /// </summary>
        protected override void ZhiShengSelector_Load(object sender, EventArgs e)
        {
            // Only the select-all box's background depends on TBContext.isAdvanceVersion here;
            // nothing later in the method reads it.
            if (TBContext.isAdvanceVersion)
            {
                ckbCheckAll.BackColor = System.Drawing.Color.White;
            }
            //初始化会员网站返回的列信息
            this.dgBasicInfo.Columns.Clear();
            // These defaults stay empty when neither branch below runs, so the captions and form
            // title are then set to empty text.
            string tbTitle = "";
            string tbLbl = "";
            // Codes starting with "A" are handled by InitGrid in this class, which also overwrites
            // the TableName field through its out parameter; for example, "A5" sets it to
            // "QyYeJiList". Otherwise an existing TableName is handed to InitGrid2, which fills
            // CLBM in turn.
            if (!String.IsNullOrEmpty(CLBM) && CLBM.StartsWith("A"))
            {
                InitGrid(CLBM, out TableName, dgBasicInfo, out tbTitle, out tbLbl);
            }
            else if (!String.IsNullOrEmpty(TableName))
            {
                TBContext.HyZhiLiaoManage.InitGrid2(out CLBM, TableName, this.dgBasicInfo, out tbTitle, out tbLbl);
            }
            // InitGrid adds the 选择 check-box column first, at index 0, so index 1 is the first
            // data column; for A1 the label becomes "姓名：".
            lblTitle.Text = dgBasicInfo.Columns[1].HeaderText + "：";
            groupBox1.Text = tbTitle;
            groupBox2.Text = tbLbl;
            // Exact, case-sensitive match. For A2 the detail caption gets an appended note in red,
            // and dataGridView2's cell text is set to black explicitly.
            if (CLBM.Equals("A2"))
            {
                groupBox2.Text = groupBox2.Text + "——项目经理安全生产考核合格证请到项目经理页面进行挑选";
                groupBox2.ForeColor = System.Drawing.Color.Red;
                this.dataGridView2.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            }
            // The form's title bar shows the same caption as groupBox1.
            this.Text = tbTitle;
            // Selects every column plus an extra empty-string ViewAddr column. TableName is
            // concatenated into the statement, so it must already hold the table chosen above.
            string strSQL = "select *,'' as ViewAddr from " + TableName;
            if (!string.IsNullOrEmpty(tbwhere))
            {
                // TrimStart with an empty array strips leading white space. A filter that already
                // begins with "and" gets "where 1=1" in front so the clause stays well formed: "
                // and X=1" becomes "... where 1=1  and X=1", while "X=1" becomes "... where X=1".
                if (tbwhere.TrimStart(new char[] { }).StartsWith("and"))
                    strSQL = strSQL + " where 1=1 " + tbwhere;
                else
                    strSQL = strSQL + " where " + tbwhere;
            }
            // dt is the inherited table that bnOK_Click and SaveZhiShengSelectInfo later read and
            // update; the view starts unfiltered.
            dt = TBContext.ProjectFileInfo.ExecuteDataView(strSQL).Table;
            DataView dv = new DataView(dt);
            //  1.有的有多行，这种类型只保留一行（如，近年类似项目表）
            if (CLBM.Equals("A5") && this.TagName == "近年完成的类似项目情况汇总表（房建工程）")
            {
                // Sorting by Guid puts equal Guids next to each other, so the loop only compares
                // each row with the last kept Guid. The first row of each run is kept and the
                // later ones are deleted. For example, Guids g1, g1, g2 keep rows 0 and 2 and
                // delete row 1.
                System.Data.DataRow[] rows = dt.Select("", "Guid");
                // null means "nothing kept yet", so the first row is always kept. This is separate
                // from DBNull, which ColumnEqual treats as a real value, so rows without a Guid
                // also collapse into one.
                object GuidAlr = null;
                for (int i = 0; i < rows.Length; i++)
                {
                    if (GuidAlr == null || !ColumnEqual(GuidAlr, rows[i]["Guid"]))
                    {
                        GuidAlr = rows[i]["Guid"];
                    }
                    else
                    {
                        // Delete only marks the row. The array returned by Select is a fixed
                        // snapshot, so marking rows while looping does not shift the indexes.
                        rows[i].Delete();
                    }
                }
                // AcceptChanges removes the deleted rows from dt for good, so they are neither
                // shown nor written by SaveZhiShengSelectInfo. The view is then rebuilt over the
                // trimmed table.
                dt.AcceptChanges();
                dv = new DataView(dt);
            }
            //1.在选择了两个及以上项目经理后，在页面上打开时，勾选中勾选框
            ckbMultXMJL.Visible = (CLBM == "A1");
            // The filter is swapped in only to count the saved choices among non-node rows, then
            // restored. Two or more chosen rows tick the box; one or none leave it unticked.
            string oldRowFilter = dv.RowFilter;
            dv.RowFilter = "isNode=0 and ischoose=true";
            ckbMultXMJL.Checked = dv.Count >= 2;
            dv.RowFilter = oldRowFilter;
            //2.评估招标文件专用
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode=="JXGL-ZHPG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ")
            {
                // For these five template codes, the detail group and login link are hidden, and
                // groupBox1 is resized to a fixed size with the grid docked to fill it. The same
                // five codes select the local save path in bnOK_Click, so both lists must be kept
                // in step.
                groupBox2.Visible = false;
                linkLogin.Visible = false;
                groupBox1.Size = new System.Drawing.Size(621, 428);
                dgBasicInfo.Dock = DockStyle.Fill;
                //1.不再允许选择多个项目经理，并把勾选项目经理多选框的效果去掉。
                this.ckbMultXMJL.Checked = false;
                // For these templates this overrides the count-based value set above, so the
                // multi-select box is always unticked and cannot be changed.
                this.ckbMultXMJL.Enabled = false;
            }
            // Replaces the filter restored above, hiding node rows. The grid is bound to this
            // view, so ticking the check-box column writes IsChoose straight into the matching
            // rows of dt.
            dv.RowFilter = "IsNode=0";
            // With auto-generation off, only the columns that InitGrid added are shown; Guid, ID,
            // ViewAddr and the other query columns stay in dt without being displayed.
            dgBasicInfo.AutoGenerateColumns = false;
            dgBasicInfo.DataSource = dv;
        }
        /// <summary>
        /// 判段两个对象是否相等
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        private bool ColumnEqual(object A, object B)
        {
            // DBNull.Value is a single shared instance, so reference comparison identifies it. Two
            // DBNulls count as equal, which lets the duplicate loop treat missing Guids as one
            // value.
            if (A == DBNull.Value && B == DBNull.Value) //  both are DBNull.Value 
                return true;
            // A DBNull never equals a real value; checking this before Equals keeps the comparison
            // one-sided-free.
            if (A == DBNull.Value || B == DBNull.Value) //  only one is DBNull.Value 
                return false;
            // Boxed Equals compares type and value, so a Guid and a string with the same text are
            // not equal. Both arguments here come from the same column, so their types match.
            return (A.Equals(B));  //  value type standard comparison 

        }

        //确定，并保存会员资料
        protected override void bnOK_Click(object sender, EventArgs e)
        {
            //资料挑选，
            //1.可以有多个安全生产考核合格证
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHS" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSFJ"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZHPG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSLH" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXGL-ZGHSJTAQ")
            {
                try
                {
                    // A new view over dt, independent of the grid's filter, lists the chosen
                    // non-node rows.
                    System.Data.DataView dv = new DataView(dt);
                    dv.RowFilter = "IsNode=0 and ischoose=true";
                    //把数据返回给外部调用者
                    foreach (System.Data.DataRowView gridDr in dv)
                    {
                        // The view's filter already requires ischoose=true, so this test holds for
                        // each row it yields. The cast would throw on DBNull, but the filter
                        // excludes such rows.
                        if ((bool)gridDr["ischoose"])
                        {
                            // Every row of dt with the same Guid as a chosen row is marked chosen,
                            // so rows that share a Guid are selected as a group. The scan covers
                            // all of dt, including node rows hidden from the grid.
                            for (int j = 0; j < dt.Rows.Count; j++)
                            {
                                // DataColumnCollection.Contains ignores case, so the "mytype"
                                // lookups below reach a column named MyType. When that column
                                // exists, a row must match on both Guid and mytype.
                                if(dt.Columns.Contains("MyType"))
                                {
                                    if (gridDr["Guid"].ToString() != dt.Rows[j]["Guid"].ToString()) continue;
                                    //有的表是私有属性列ischoose过滤时又需要ischoose=1，改为过滤myType=用于区分结果，对应的表中需增加mytype列、默认值为1，匹配该条件
                                    if (gridDr["mytype"].ToString() != dt.Rows[j]["mytype"].ToString()) continue;
                                }
                                else
                                {
                                    if (gridDr["Guid"].ToString() != dt.Rows[j]["Guid"].ToString()) continue;
                                }
                                // Rows that are already true are simply set again. SetModified
                                // only accepts rows in the Unchanged state, which is why the state
                                // is checked before calling it.
                                dt.Rows[j]["IsChoose"] = true;
                                if (dt.Rows[j].RowState == DataRowState.Unchanged) dt.Rows[j].SetModified();
                            }
                        }
                    }
                    //保存
                    SaveZhiShengSelectInfo(dt, TableName);
                    // Reached only if the save did not throw; setting DialogResult closes the form
                    // when it is shown as a modal dialog.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception ex)
                {
                    // On any failure the error is logged and shown, and DialogResult is left
                    // unset, so the dialog stays open for another try.
                    TorveRex.Bizlogic.Golobal.Log.Error("保存选择的会员资料失败", ex);
                    AlvorioWinLib.Common.MsgBox.ShowError("保存失败：" + ex.Message);
                }
            }
            else
            {
                // Templates outside the five codes keep the base class's OK handling unchanged.
                base.bnOK_Click(sender, e);
            }
        }
        /// <summary>
        /// Writes IsChoose back for every row in dt, whatever its RowState. Unticked rows are
        /// written with their current value just like ticked ones, so the database ends up matching
        /// the grid for all loaded rows.
        /// </summary>
        public void SaveZhiShengSelectInfo(System.Data.DataTable dt, string TableName)
        {
            // Opens Project.accdb under TBContext.GetTemplatePath() through an Access 2007
            // connection string; the finally block closes it on every path.
            System.Data.OleDb.OleDbConnection oConn = new System.Data.OleDb.OleDbConnection(Alvorio.Data.Connection.GetConnectionString_Access2007(TBContext.GetTemplatePath() + "\\Project.accdb", "<db-password>"));            
            try
            {
                oConn.Open();
                // One command object is reused for every row, which is why its parameters are
                // cleared at the top of each pass.
                System.Data.OleDb.OleDbCommand oCmd = oConn.CreateCommand();
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    oCmd.Parameters.Clear();
                    // Rows whose MC equals this title are matched on XmName, Guid and MC rather
                    // than on ID; all other rows are updated by ID.
                    if (dr["MC"].ToString() == "近年完成的类似项目情况汇总表（房建工程）")
                    {
                        // OleDb binds ? placeholders by position, not by name, so the AddWithValue
                        // calls must stay in the same order as the placeholders; the @ names are
                        // labels only.
                        oCmd.CommandText = "update " + TableName + " set IsChoose=? where XmName=? and Guid=? and MC=?";
                        oCmd.Parameters.AddWithValue("@IsChoose", dr["IsChoose"]);
                        oCmd.Parameters.AddWithValue("@XmName", dr["XmName"].ToString());
                        oCmd.Parameters.AddWithValue("@Guid", dr["Guid"].ToString());
                        oCmd.Parameters.AddWithValue("@MC", dr["MC"].ToString());
                    }
                    else
                    {
                        // The ID value is passed as it comes from the row, not converted to text
                        // as in the branch above.
                        oCmd.CommandText = "update " + TableName + " set IsChoose=? where ID=?";
                        oCmd.Parameters.AddWithValue("@IsChoose", dr["IsChoose"]);
                        oCmd.Parameters.AddWithValue("@ID", dr["ID"]);
                    }
                    // One UPDATE runs per row. Rows updated before a failure keep their new
                    // values, because no transaction wraps the loop.
                    oCmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Passes the failure to the caller; bnOK_Click logs it and shows the message.
                throw ex;
            }
            finally
            {
                // Runs whether Open, an update or nothing failed, so the connection is never left
                // open by this method.
                oConn.Close();
            }
        }

        /// <summary>
        /// Adds the grid columns for the given CLBM and returns the table name and two captions
        /// through out parameters. Every branch, including the fallback, assigns all three. The
        /// text columns are read-only, so only the check box can be edited; in most branches the
        /// first text column is set to Fill so it takes the remaining width.
        /// </summary>
        public void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            // The check-box column is always added first, at index 0, and bound to IsChoose. Load
            // relies on this when it reads index 1 for the label, and bnOK_Click and the save
            // method rely on IsChoose holding the user's ticks.
            DataGridViewCheckBoxColumn ischeck = new DataGridViewCheckBoxColumn();
            ischeck.DataPropertyName = "IsChoose";
            ischeck.HeaderText = "选择";
            ischeck.Width = 50;
            dgBasicInfo.Columns.Add(ischeck);

            if (CLBM == "A0")
            {
                // A0 reads QyXinYongList and shows the unit name, legal representative, technical
                // lead and licence number, with the unit name filling the width.
                TableName = "QyXinYongList";
                Title = "投标人基本信息";
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";

                DataGridViewTextBoxColumn DWName = new DataGridViewTextBoxColumn();
                DWName.DataPropertyName = "DWName";
                DWName.HeaderText = "单位名称";
                DWName.ReadOnly = true;
                DWName.Width = 250;
                DWName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(DWName);

                DataGridViewTextBoxColumn faDingDBR = new DataGridViewTextBoxColumn();
                faDingDBR.DataPropertyName = "FaDingDBR";
                faDingDBR.HeaderText = "法定代表人";
                faDingDBR.ReadOnly = true;
                faDingDBR.Width = 100;
                dgBasicInfo.Columns.Add(faDingDBR);

                DataGridViewTextBoxColumn jsfzr = new DataGridViewTextBoxColumn();
                jsfzr.DataPropertyName = "JiShuFuZeRen";
                jsfzr.HeaderText = "技术负责人";
                jsfzr.ReadOnly = true;
                jsfzr.Width = 100;
                dgBasicInfo.Columns.Add(jsfzr);

                DataGridViewTextBoxColumn yyzzh = new DataGridViewTextBoxColumn();
                yyzzh.DataPropertyName = "YingYeZHiZHaoHao";
                yyzzh.HeaderText = "营业证号";
                yyzzh.ReadOnly = true;
                yyzzh.Width = 100;
                dgBasicInfo.Columns.Add(yyzzh);
            }
            else if (CLBM == "A1")
            {
                // A1 reads QyPMList; A15 and A16 read the same table with the same bound columns.
                // Only A1 shows the multi-select box in Load.
                TableName = "QyPMList";
                Title = "项目经理资料表";
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";

                DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
                xm.DataPropertyName = "PMName";
                xm.HeaderText = "姓名";
                xm.ReadOnly = true;
                xm.Width = 100;
                xm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(xm);

                DataGridViewTextBoxColumn nianling = new DataGridViewTextBoxColumn();
                nianling.DataPropertyName = "PmAge";
                nianling.HeaderText = "年龄";
                nianling.ReadOnly = true;
                nianling.Width = 90;
                dgBasicInfo.Columns.Add(nianling);

                DataGridViewTextBoxColumn zhiwu = new DataGridViewTextBoxColumn();
                zhiwu.DataPropertyName = "PMZhiWu";
                zhiwu.HeaderText = "职务";
                zhiwu.ReadOnly = true;
                zhiwu.Width = 100;
                dgBasicInfo.Columns.Add(zhiwu);

                DataGridViewTextBoxColumn zhichen = new DataGridViewTextBoxColumn();
                zhichen.DataPropertyName = "PMZhiChen";
                zhichen.HeaderText = "职称";
                zhichen.ReadOnly = true;
                zhichen.Width = 100;
                dgBasicInfo.Columns.Add(zhichen);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);

            }
            else if (CLBM == "A2")
            {
                // A2 reads QyAQSCList with RY-prefixed columns; Load appends the red note to its
                // detail caption.
                TableName = "QyAQSCList";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";

                DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
                xm.DataPropertyName = "RYName";
                xm.HeaderText = "姓名";
                xm.ReadOnly = true;
                xm.Width = 100;
                xm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(xm);

                DataGridViewTextBoxColumn nianling = new DataGridViewTextBoxColumn();
                nianling.DataPropertyName = "RYAge";
                nianling.HeaderText = "年龄";
                nianling.ReadOnly = true;
                nianling.Width = 90;
                dgBasicInfo.Columns.Add(nianling);

                DataGridViewTextBoxColumn zhiwu = new DataGridViewTextBoxColumn();
                zhiwu.DataPropertyName = "RYZhiWu";
                zhiwu.HeaderText = "职务";
                zhiwu.ReadOnly = true;
                zhiwu.Width = 100;
                dgBasicInfo.Columns.Add(zhiwu);

                DataGridViewTextBoxColumn zhichen = new DataGridViewTextBoxColumn();
                zhichen.DataPropertyName = "RYZhiChen";
                zhichen.HeaderText = "职称";
                zhichen.ReadOnly = true;
                zhichen.Width = 100;
                dgBasicInfo.Columns.Add(zhichen);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);

            }
            else if (CLBM == "A3")
            {
                // A3 reads QyXMManageList and shows five text columns, including the certificate
                // name.
                TableName = "QyXMManageList";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";
                DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
                xm.DataPropertyName = "Name";
                xm.HeaderText = "姓名";
                xm.ReadOnly = true;
                xm.Width = 100;
                xm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(xm);

                DataGridViewTextBoxColumn zhiwu = new DataGridViewTextBoxColumn();
                zhiwu.DataPropertyName = "ZhiWu";
                zhiwu.HeaderText = "职务";
                zhiwu.ReadOnly = true;
                zhiwu.Width = 107;
                dgBasicInfo.Columns.Add(zhiwu);

                DataGridViewTextBoxColumn zhichen = new DataGridViewTextBoxColumn();
                zhichen.DataPropertyName = "ZhiChen";
                zhichen.HeaderText = "职称";
                zhichen.ReadOnly = true;
                zhichen.Width = 100;
                dgBasicInfo.Columns.Add(zhichen);

                DataGridViewTextBoxColumn zs = new DataGridViewTextBoxColumn();
                zs.DataPropertyName = "ZhengShuMingCheng";
                zs.HeaderText = "证书名称";
                zs.ReadOnly = true;
                zs.Width = 100;
                dgBasicInfo.Columns.Add(zs);


                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);
            }
            else if (CLBM == "A4")
            {
                // A4 reads QyZCZJSList and shows qualification, issuing authority and practising
                // body next to the name.
                TableName = "QyZCZJSList";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";

                DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
                xm.DataPropertyName = "Name";
                xm.HeaderText = "姓名";
                xm.ReadOnly = true;
                xm.Width = 100;
                xm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(xm);

                DataGridViewTextBoxColumn ZhiYeZiGe = new DataGridViewTextBoxColumn();
                ZhiYeZiGe.DataPropertyName = "ZhiYeZiGe";
                ZhiYeZiGe.HeaderText = "执业资格";
                ZhiYeZiGe.ReadOnly = true;
                ZhiYeZiGe.Width = 90;
                dgBasicInfo.Columns.Add(ZhiYeZiGe);

                DataGridViewTextBoxColumn FaZhengJiGuan = new DataGridViewTextBoxColumn();
                FaZhengJiGuan.DataPropertyName = "FaZhengJiGuan";
                FaZhengJiGuan.HeaderText = "发证机关";
                FaZhengJiGuan.ReadOnly = true;
                FaZhengJiGuan.Width = 100;
                dgBasicInfo.Columns.Add(FaZhengJiGuan);

                DataGridViewTextBoxColumn ZhiYeJiGou = new DataGridViewTextBoxColumn();
                ZhiYeJiGou.DataPropertyName = "ZhiYeJiGou";
                ZhiYeJiGou.HeaderText = "执业机构";
                ZhiYeJiGou.ReadOnly = true;
                ZhiYeJiGou.Width = 100;
                dgBasicInfo.Columns.Add(ZhiYeJiGou);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);
            }
            else if (CLBM == "A5")
            {
                // A5 reads QyYeJiList. Its XmName column is one of the keys the save method uses
                // for rows whose MC is the similar-projects title, and Load collapses duplicate
                // Guids only for A5 with that TagName.
                TableName = "QyYeJiList";
                Title = "业绩资料";
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";

                DataGridViewTextBoxColumn xmname = new DataGridViewTextBoxColumn();
                xmname.DataPropertyName = "XmName";
                xmname.HeaderText = "项目名称";
                xmname.ReadOnly = true;
                xmname.Width = 100;
                xmname.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(xmname);

                DataGridViewTextBoxColumn wordjingyan = new DataGridViewTextBoxColumn();
                wordjingyan.DataPropertyName = "WordJingYan";
                wordjingyan.HeaderText = "标段名称";
                wordjingyan.ReadOnly = true;
                wordjingyan.Width = 143;
                dgBasicInfo.Columns.Add(wordjingyan);

                DataGridViewTextBoxColumn jsdw = new DataGridViewTextBoxColumn();
                jsdw.DataPropertyName = "JianSheDW";
                jsdw.HeaderText = "建设单位";
                jsdw.ReadOnly = true;
                jsdw.Width = 90;
                dgBasicInfo.Columns.Add(jsdw);

                DataGridViewTextBoxColumn Pname = new DataGridViewTextBoxColumn();
                Pname.DataPropertyName = "Pname";
                Pname.HeaderText = "项目经理";
                Pname.ReadOnly = true;
                Pname.Width = 100;
                dgBasicInfo.Columns.Add(Pname);

                DataGridViewTextBoxColumn hetongjia = new DataGridViewTextBoxColumn();
                hetongjia.DataPropertyName = "ZhongBiaoJia";
                hetongjia.HeaderText = "合同价";
                hetongjia.ReadOnly = true;
                hetongjia.Width = 100;
                dgBasicInfo.Columns.Add(hetongjia);


            }
            else if (CLBM == "A6")
            {
                // A6 reads QyCaiWuList, with the year column filling the width.
                TableName = "QyCaiWuList";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";

                DataGridViewTextBoxColumn year = new DataGridViewTextBoxColumn();
                year.DataPropertyName = "Year";
                year.HeaderText = "年度";
                year.ReadOnly = true;
                year.Width = 150;
                year.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(year);

                DataGridViewTextBoxColumn remark = new DataGridViewTextBoxColumn();
                remark.DataPropertyName = "ReMark";
                remark.HeaderText = "说明";
                remark.ReadOnly = true;
                remark.Width = 240;
                dgBasicInfo.Columns.Add(remark);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);

            }
            else if (CLBM == "A7")
            {
                // A7 reads QyXinYuList and shows MC as the certificate name.
                TableName = "QyXinYuList";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";


                DataGridViewTextBoxColumn mc = new DataGridViewTextBoxColumn();
                mc.DataPropertyName = "MC";
                mc.HeaderText = "证书名称";
                mc.ReadOnly = true;
                mc.Width = 390;
                mc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(mc);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);
            }
            else if (CLBM == "A8")
            {
                // A8 reads QySuSongList and shows MC as the litigation description.
                TableName = "QySuSongList";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";

                DataGridViewTextBoxColumn mc = new DataGridViewTextBoxColumn();
                mc.DataPropertyName = "MC";
                mc.HeaderText = "诉讼及仲裁说明";
                mc.ReadOnly = true;
                mc.Width = 390;
                mc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(mc);
                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);

            }
            else if (CLBM == "A9")
            {
                // A9 reads QyZaiJianXMList, with the project name filling the width and the
                // contract price beside it.
                TableName = "QyZaiJianXMList";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";

                DataGridViewTextBoxColumn xmmc = new DataGridViewTextBoxColumn();
                xmmc.DataPropertyName = "XMMC";
                xmmc.HeaderText = "项目名称";
                xmmc.ReadOnly = true;
                xmmc.Width = 290;
                xmmc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(xmmc);

                DataGridViewTextBoxColumn Hetongjia = new DataGridViewTextBoxColumn();
                Hetongjia.DataPropertyName = "Hetongjia";
                Hetongjia.HeaderText = "合同价";
                Hetongjia.ReadOnly = true;
                Hetongjia.Width = 100;
                dgBasicInfo.Columns.Add(Hetongjia);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);

            }
            else if (CLBM == "A10")
            {
                // A10 reads QyQiTaList and shows only the certificate name and unit.
                TableName = "QyQiTaList";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";
                DataGridViewTextBoxColumn zhengname = new DataGridViewTextBoxColumn();
                zhengname.DataPropertyName = "ZhengName";
                zhengname.HeaderText = "证书名称";
                zhengname.ReadOnly = true;
                zhengname.Width = 390;
                zhengname.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(zhengname);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);
            }
            else if (CLBM == "A11")
            {
                // A11 reads QyZJLGCSList and shows name, age, two title columns and unit.
                TableName = "QyZJLGCSList";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";


                DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
                xm.DataPropertyName = "Name";
                xm.HeaderText = "姓名";
                xm.ReadOnly = true;
                xm.Width = 100;
                xm.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(xm);

                DataGridViewTextBoxColumn nianling = new DataGridViewTextBoxColumn();
                nianling.DataPropertyName = "Age";
                nianling.HeaderText = "年龄";
                nianling.ReadOnly = true;
                nianling.Width = 90;
                dgBasicInfo.Columns.Add(nianling);

                DataGridViewTextBoxColumn zhiwu = new DataGridViewTextBoxColumn();
                zhiwu.DataPropertyName = "ZhiWu";
                zhiwu.HeaderText = "职务";
                zhiwu.ReadOnly = true;
                zhiwu.Width = 100;
                dgBasicInfo.Columns.Add(zhiwu);

                DataGridViewTextBoxColumn zhichen = new DataGridViewTextBoxColumn();
                zhichen.DataPropertyName = "ZhiChen";
                zhichen.HeaderText = "职务";
                zhichen.ReadOnly = true;
                zhichen.Width = 100;
                dgBasicInfo.Columns.Add(zhichen);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);

            }
            else if (CLBM == "A12")
            {
                // A12 reads QyQtTBCLZMList and shows MC as the material name.
                TableName = "QyQtTBCLZMList";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";
                DataGridViewTextBoxColumn mc = new DataGridViewTextBoxColumn();
                mc.DataPropertyName = "MC";
                mc.HeaderText = "材料名称";
                mc.ReadOnly = true;
                mc.Width = 390;
                mc.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(mc);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);
            }
            else if (CLBM == "A15")
            {
                // A15 builds the same columns from QyPMList as A1 but sets no Fill column, so
                // every column keeps its fixed width.
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";

                DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
                xm.DataPropertyName = "PMName";
                xm.HeaderText = "姓名";
                xm.ReadOnly = true;
                xm.Width = 100;
                dgBasicInfo.Columns.Add(xm);

                DataGridViewTextBoxColumn nianling = new DataGridViewTextBoxColumn();
                nianling.DataPropertyName = "PmAge";
                nianling.HeaderText = "年龄";
                nianling.ReadOnly = true;
                nianling.Width = 90;
                dgBasicInfo.Columns.Add(nianling);

                DataGridViewTextBoxColumn zhiwu = new DataGridViewTextBoxColumn();
                zhiwu.DataPropertyName = "PMZhiWu";
                zhiwu.HeaderText = "职务";
                zhiwu.ReadOnly = true;
                zhiwu.Width = 100;
                dgBasicInfo.Columns.Add(zhiwu);

                DataGridViewTextBoxColumn zhichen = new DataGridViewTextBoxColumn();
                zhichen.DataPropertyName = "PMZhiChen";
                zhichen.HeaderText = "职称";
                zhichen.ReadOnly = true;
                zhichen.Width = 100;
                dgBasicInfo.Columns.Add(zhichen);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);

            }
            else if (CLBM == "A16")
            {
                // A16 sets the same table, captions and columns as A15.
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";

                DataGridViewTextBoxColumn xm = new DataGridViewTextBoxColumn();
                xm.DataPropertyName = "PMName";
                xm.HeaderText = "姓名";
                xm.ReadOnly = true;
                xm.Width = 100;
                dgBasicInfo.Columns.Add(xm);

                DataGridViewTextBoxColumn nianling = new DataGridViewTextBoxColumn();
                nianling.DataPropertyName = "PmAge";
                nianling.HeaderText = "年龄";
                nianling.ReadOnly = true;
                nianling.Width = 90;
                dgBasicInfo.Columns.Add(nianling);

                DataGridViewTextBoxColumn zhiwu = new DataGridViewTextBoxColumn();
                zhiwu.DataPropertyName = "PMZhiWu";
                zhiwu.HeaderText = "职务";
                zhiwu.ReadOnly = true;
                zhiwu.Width = 100;
                dgBasicInfo.Columns.Add(zhiwu);

                DataGridViewTextBoxColumn zhichen = new DataGridViewTextBoxColumn();
                zhichen.DataPropertyName = "PMZhiChen";
                zhichen.HeaderText = "职称";
                zhichen.ReadOnly = true;
                zhichen.Width = 100;
                dgBasicInfo.Columns.Add(zhichen);

                DataGridViewTextBoxColumn danwei = new DataGridViewTextBoxColumn();
                danwei.DataPropertyName = "DanWeiName";
                danwei.HeaderText = "所在单位";
                danwei.ReadOnly = true;
                danwei.Width = 143;
                dgBasicInfo.Columns.Add(danwei);
            }
            else
            {
                // An unrecognised code leaves only the check-box column and empty outputs. Load
                // then reads Columns[1] and queries with this empty TableName.
                TableName = "";
                Title = "";
                DetailTitle = "";

            }
        }
    }
}

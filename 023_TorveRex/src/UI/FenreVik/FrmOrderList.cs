/*
 * Shows a modal grid of chosen, non-node rows from a table named by the caller, and writes back
 * the sort numbers the user types. The caller sets TableName, tbwhere and tbcontext before the
 * form loads. FrmOrderList_Load turns tbwhere into a filter suffix kept in sql1, queries the rows
 * ordered by OrderNum, and has InitGrid3 append read-only columns chosen by the table name.
 * dataGridView1_CellValidating accepts only empty text or a non-negative integer in the order
 * column. bnOK_Click then runs one update per grid row, keyed by that row's Guid and limited by
 * the same sql1 suffix, and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    public partial class FrmOrderList : BaseForm
    {
        /// <summary>
        /// Filter text from the caller. It is never appended to SQL itself; Load only scans a
        /// lowercased, space-stripped copy of it for mytype=N patterns to decide which conditions
        /// go into sql1.
        /// </summary>
        public string tbwhere = "";
        /// <summary>
        /// Extra WHERE conditions, each beginning with " and", built by FrmOrderList_Load and
        /// reused unchanged by bnOK_Click. The update therefore touches only rows the grid could
        /// have shown, so Load must run before OK is pressed.
        /// </summary>
        private string sql1 = "";
        /// <summary>
        /// Name of the table to read and update. It is concatenated directly into both the select
        /// and the update statements, and InitGrid3 uses it to pick the column layout. It must be
        /// set before the form loads.
        /// </summary>
        public string TableName = "";
        public FrmOrderList()
        {
            // The designer creates two columns first: colOrderNum bound to OrderNum at index 0,
            // and Guid at index 1. bnOK_Click reads cells by those two positions.
            InitializeComponent();
        }

        /// <summary>
        /// Source of the database calls (ExecuteDataView, ExecuteNonQuery) and of the project flags
        /// read through GetProjectInforEx. It must be assigned before Load, or the first query
        /// dereferences null.
        /// </summary>
        public TorveRex.Bizlogic.global.TBContext tbcontext { get; set; }

        private void FrmOrderList_Load(object sender, EventArgs e)
        {
            // Base query: only rows with IsChoose true and isnode 0 are listed for ordering.
            // bnOK_Click repeats these same two conditions in its update.
            string sql = "select * from " + TableName + " where IsChoose=true and isnode=0";
            // sql1 is a field, so it is cleared here; if Load ran twice on one instance, the
            // conditions would otherwise pile up.
            sql1 = "";
            // This containment test ignores case and spaces, so "QyXMManageList" and
            // "qyxmmanagelist" both match. The exact-case test further down does not.
            if (TableName.ToLower().Replace(" ", "").Contains("qyxmmanagelist"))
            {
                // Rows of Type 'A14' are hidden from this table unless the caller's filter asks
                // for mytype=2.
                if (!tbwhere.ToLower().Replace(" ", "").Contains("mytype=2"))
                {
                    sql1 += " and Type <> 'A14' ";
                }
            }
            // Only the first matching pattern adds a condition, tested in the order 0 through 6
            // and then -1. For example, a tbwhere of "MyType = 3" normalizes to "mytype=3" and
            // adds " and mytype = 3". A tbwhere with no mytype pattern adds nothing here.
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

            // This is an exact, case-sensitive comparison. With this spelling the table gets both
            // exclusions, 'A14' (unless mytype=2) and 'A1'; a differently cased name gets only the
            // 'A14' one.
            if (TableName == "QyXMManageList")
            {
                sql1 += " and Type <> 'A1'";
            }
            // Worked example: TableName "QyXMManageList" and tbwhere "mytype=1" give "select *
            // from QyXMManageList where IsChoose=true and isnode=0 and Type <> 'A14'  and mytype =
            // 1 and Type <> 'A1' order by OrderNum ".
            sql += sql1 + " order by OrderNum ";
            // The Guid column stays in the grid so bnOK_Click can read each row's key from cell 1,
            // but the user never sees it.
            dataGridView1.Columns["Guid"].Visible = false;
            // The rows come back already sorted by their stored OrderNum, so the grid opens in the
            // current order.
            System.Data.DataView dv = tbcontext.ProjectFileInfo.ExecuteDataView(sql);
            // Columns are appended after the two designer columns, starting at index 2 with the
            // check box column.
            InitGrid3(TableName, dataGridView1);
            // Turning off auto-generation keeps the grid from adding a column for every field
            // returned by "select *". Only the declared columns bind, through their
            // DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
            // Binding matches columns to fields by DataPropertyName: colOrderNum to OrderNum, Guid
            // to Guid, and the InitGrid3 columns to their own fields.
            dataGridView1.DataSource = dv;
            // Index 2 is the IsChoose check box column that InitGrid3 added first. Removing it
            // leaves order number, hidden Guid, then the table-specific read-only columns. If
            // TableName matched no branch in InitGrid3, only the first two remain.
            dataGridView1.Columns.RemoveAt(2);
        }

        /// <summary>
        /// 初始化成绩表
        /// </summary>
        public virtual void InitGrid3(string TableName, DataGridView dgBasicInfo)
        {
            // Always added first, whatever the table, so its position is fixed at index 2 and
            // FrmOrderList_Load can remove it by position.
            DataGridViewCheckBoxColumn colCheck = new DataGridViewCheckBoxColumn();
            colCheck.DataPropertyName = "IsChoose";
            colCheck.HeaderText = "选择";
            colCheck.Width = 50;
            dgBasicInfo.Columns.Add(colCheck);

            // Only this branch compares names without regard to case. Every later branch needs the
            // exact spelling, and a name matching none of them gets no extra columns.
            if (TableName.ToLower() == "QyXinYongList".ToLower())
            {
                DataGridViewTextBoxColumn ColDWName = new DataGridViewTextBoxColumn();
                ColDWName.DataPropertyName = "DWName";
                ColDWName.HeaderText = "单位名称";
                ColDWName.ReadOnly = true;
                ColDWName.Width = 250;
                dgBasicInfo.Columns.Add(ColDWName);

                DataGridViewTextBoxColumn ColFaDingDBR = new DataGridViewTextBoxColumn();
                ColFaDingDBR.DataPropertyName = "FaDingDBR";
                ColFaDingDBR.HeaderText = "法定代表人";
                ColFaDingDBR.ReadOnly = true;
                ColFaDingDBR.Width = 100;
                dgBasicInfo.Columns.Add(ColFaDingDBR);
                // When the project flag FenreVikZJT2 is "1", the layout stops at unit name and
                // legal representative.
                if (tbcontext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    // A second flag, FenreVikShuiLi, drops only the technical-lead column; the
                    // licence-number column after it is still added.
                    if (tbcontext.ProjectFileInfo.GetProjectInforEx("FenreVikShuiLi") != "1")
                    {
                        DataGridViewTextBoxColumn ColJiShuFuZeRen = new DataGridViewTextBoxColumn();
                        ColJiShuFuZeRen.DataPropertyName = "JiShuFuZeRen";
                        ColJiShuFuZeRen.HeaderText = "技术负责人";
                        ColJiShuFuZeRen.ReadOnly = true;
                        ColJiShuFuZeRen.Width = 100;
                        dgBasicInfo.Columns.Add(ColJiShuFuZeRen);
                    }

                    DataGridViewTextBoxColumn ColYingYeZHiZHaoHao = new DataGridViewTextBoxColumn();
                    ColYingYeZHiZHaoHao.DataPropertyName = "YingYeZHiZHaoHao";
                    ColYingYeZHiZHaoHao.HeaderText = "营业证号";
                    ColYingYeZHiZHaoHao.ReadOnly = true;
                    ColYingYeZHiZHaoHao.Width = 100;
                    dgBasicInfo.Columns.Add(ColYingYeZHiZHaoHao);
                }
            }


            //项目经理
            else if (TableName == "QyPMList")
            {
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "PMName";
                ColName.HeaderText = "姓名";
                ColName.ReadOnly = true;
                ColName.Width = 100;
                dgBasicInfo.Columns.Add(ColName);


                DataGridViewTextBoxColumn ColAge = new DataGridViewTextBoxColumn();
                ColAge.DataPropertyName = "PmAge";
                ColAge.HeaderText = "年龄";
                ColAge.ReadOnly = true;
                ColAge.Width = 90;
                dgBasicInfo.Columns.Add(ColAge);


                DataGridViewTextBoxColumn ColZhiWu = new DataGridViewTextBoxColumn();
                ColZhiWu.DataPropertyName = "PMZhiWu";
                ColZhiWu.HeaderText = "职务";
                ColZhiWu.ReadOnly = true;
                ColZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(ColZhiWu);

                DataGridViewTextBoxColumn ColZhiChen = new DataGridViewTextBoxColumn();
                ColZhiChen.DataPropertyName = "PMZhiChen";
                ColZhiChen.HeaderText = "职称";
                ColZhiChen.ReadOnly = true;
                ColZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(ColZhiChen);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);

            }
            //安全生产
            else if (TableName == "QyAQSCList")
            {
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "RYName";
                ColName.HeaderText = "姓名";
                ColName.ReadOnly = true;
                ColName.Width = 100;
                dgBasicInfo.Columns.Add(ColName);

                DataGridViewTextBoxColumn ColAge = new DataGridViewTextBoxColumn();
                ColAge.DataPropertyName = "RYAge";
                ColAge.HeaderText = "年龄";
                ColAge.ReadOnly = true;
                ColAge.Width = 90;
                dgBasicInfo.Columns.Add(ColAge);

                DataGridViewTextBoxColumn ColZhiWu = new DataGridViewTextBoxColumn();
                ColZhiWu.DataPropertyName = "RYZhiWu";
                ColZhiWu.HeaderText = "职务";
                ColZhiWu.ReadOnly = true;
                ColZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(ColZhiWu);

                DataGridViewTextBoxColumn ColZhiChen = new DataGridViewTextBoxColumn();
                ColZhiChen.DataPropertyName = "RYZhiChen";
                ColZhiChen.HeaderText = "职称";
                ColZhiChen.ReadOnly = true;
                ColZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(ColZhiChen);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
            //管理体系人员
            else if (TableName == "QyXMManageList")
            {
                // In this layout the name column is always shown; the position column depends on
                // the FenreVikZJT2 flag.
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "Name";
                ColName.HeaderText = "姓名";
                ColName.ReadOnly = true;
                ColName.Width = 100;
                dgBasicInfo.Columns.Add(ColName);

                // With FenreVikZJT2 equal to "1", the position column is left out and the grid
                // shows name, title and unit.
                if (tbcontext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    DataGridViewTextBoxColumn ColZhiWu = new DataGridViewTextBoxColumn();
                    ColZhiWu.DataPropertyName = "ZhiWu";
                    ColZhiWu.HeaderText = "职务";
                    ColZhiWu.ReadOnly = true;
                    ColZhiWu.Width = 100;
                    dgBasicInfo.Columns.Add(ColZhiWu);
                }

                DataGridViewTextBoxColumn ColZhiChen = new DataGridViewTextBoxColumn();
                ColZhiChen.DataPropertyName = "ZhiChen";
                ColZhiChen.HeaderText = "职称";
                ColZhiChen.ReadOnly = true;
                ColZhiChen.Width = 150;
                dgBasicInfo.Columns.Add(ColZhiChen);

                DataGridViewTextBoxColumn ColAge7 = new DataGridViewTextBoxColumn();
                ColAge7.DataPropertyName = "ZhengShuMingCheng";
                ColAge7.HeaderText = "证书名称";
                ColAge7.ReadOnly = true;
                ColAge7.Width = 150;
                // The certificate-name column is bound but created hidden, so its data is present
                // while the user cannot see it.
                ColAge7.Visible = false;
                dgBasicInfo.Columns.Add(ColAge7);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                // The unit column here is 193 wide rather than the 143 used in the other layouts.
                ColDwName1.Width = 193;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
             //中级工程师
            else if (TableName == "QyZCZJSList")
            {
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "Name";
                ColName.HeaderText = "姓名";
                ColName.ReadOnly = true;
                ColName.Width = 100;
                dgBasicInfo.Columns.Add(ColName);

                DataGridViewTextBoxColumn ColZhiYe = new DataGridViewTextBoxColumn();
                ColZhiYe.DataPropertyName = "ZhiYeZiGe";
                ColZhiYe.HeaderText = "执业资格";
                ColZhiYe.ReadOnly = true;
                ColZhiYe.Width = 90;
                dgBasicInfo.Columns.Add(ColZhiYe);

                DataGridViewTextBoxColumn ColFaZheng = new DataGridViewTextBoxColumn();
                ColFaZheng.DataPropertyName = "FaZhengJiGuan";
                ColFaZheng.HeaderText = "发证机关";
                ColFaZheng.ReadOnly = true;
                ColFaZheng.Width = 100;
                dgBasicInfo.Columns.Add(ColFaZheng);


                DataGridViewTextBoxColumn ColZhiyeJiGou = new DataGridViewTextBoxColumn();
                ColZhiyeJiGou.DataPropertyName = "ZhiYeJiGou";
                ColZhiyeJiGou.HeaderText = "执业机构";
                ColZhiyeJiGou.ReadOnly = true;
                ColZhiyeJiGou.Width = 100;
                dgBasicInfo.Columns.Add(ColZhiyeJiGou);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
                //企业业绩
            else if (TableName == "QyYeJiList")
            {
                DataGridViewTextBoxColumn ColXmName = new DataGridViewTextBoxColumn();
                ColXmName.DataPropertyName = "XmName";
                ColXmName.HeaderText = "项目名称";
                ColXmName.ReadOnly = true;
                ColXmName.Width = 100;
                dgBasicInfo.Columns.Add(ColXmName);

                DataGridViewTextBoxColumn ColJianSheDW = new DataGridViewTextBoxColumn();
                ColJianSheDW.DataPropertyName = "JianSheDW";
                ColJianSheDW.HeaderText = "建设单位";
                ColJianSheDW.ReadOnly = true;
                ColJianSheDW.Width = 90;
                dgBasicInfo.Columns.Add(ColJianSheDW);

                DataGridViewTextBoxColumn ColPname = new DataGridViewTextBoxColumn();
                ColPname.DataPropertyName = "Pname";
                ColPname.HeaderText = "项目经理";
                ColPname.ReadOnly = true;
                ColPname.Width = 100;
                dgBasicInfo.Columns.Add(ColPname);


                // The header of this price column is picked in three steps: the listed template
                // codes first, then the FenreVikZJT2 flag, then a default.
                DataGridViewTextBoxColumn ColZhongBiaoJia = new DataGridViewTextBoxColumn();
                ColZhongBiaoJia.DataPropertyName = "ZhongBiaoJia";
                // UseZBTempCode must equal one of these codes exactly. A match gives the header
                // with the unit in brackets, and this check is made before the flag.
                if (tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXGLBZWB（2017）" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017CX" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2017" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2018FCG" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2017-1" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXFJSZJL-2017" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNEPC" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJLN" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017HJ" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXSGGC" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJIANCE" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017YL" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017GP" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXLZSGFB-2017" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTJL2017QZ" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019LB" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NBSZJGC2019" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020" || tbcontext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB")
                {
                   ColZhongBiaoJia.HeaderText = "合同价（万元）";
                }
                else if (tbcontext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                {
                    ColZhongBiaoJia.HeaderText = "中标价";
                }
                else
                {
                    // This default header is used when neither the template list nor the flag
                    // applies.
                    ColZhongBiaoJia.HeaderText = "合同价";
                }
                ColZhongBiaoJia.ReadOnly = true;
                ColZhongBiaoJia.Width = 100;
                dgBasicInfo.Columns.Add(ColZhongBiaoJia);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
            //财务
            else if (TableName == "QyCaiWuList")
            {
                DataGridViewTextBoxColumn ColNianDu = new DataGridViewTextBoxColumn();
                ColNianDu.DataPropertyName = "Year";
                ColNianDu.HeaderText = "年度";
                ColNianDu.ReadOnly = true;
                ColNianDu.Width = 150;
                dgBasicInfo.Columns.Add(ColNianDu);
                // With FenreVikZJT2 equal to "1", the remarks column is omitted and only year and
                // unit are shown.
                if (tbcontext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    DataGridViewTextBoxColumn ColReMarkcw = new DataGridViewTextBoxColumn();
                    ColReMarkcw.DataPropertyName = "ReMark";
                    ColReMarkcw.HeaderText = "说明";
                    ColReMarkcw.ReadOnly = true;
                    ColReMarkcw.Width = 240;
                    dgBasicInfo.Columns.Add(ColReMarkcw);
                }
    
                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
            //信誉等级证书
            else if (TableName == "QyXinYuList")
            {
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "MC";
                ColName.HeaderText = "证书名称";
                ColName.ReadOnly = true;
                ColName.Width = 390;
                dgBasicInfo.Columns.Add(ColName);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
            //诉讼及仲裁
            else if (TableName == "QySuSongList")
            {
                DataGridViewTextBoxColumn ColReMarkss = new DataGridViewTextBoxColumn();
                ColReMarkss.DataPropertyName = "ReMark";
                ColReMarkss.HeaderText = "诉讼及仲裁说明";
                ColReMarkss.ReadOnly = true;
                ColReMarkss.Width = 390;
                dgBasicInfo.Columns.Add(ColReMarkss);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
            //在建项目
            else if (TableName == "QyZaiJianXMList")
            {
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "XMMC";
                ColName.HeaderText = "项目名称";
                ColName.ReadOnly = true;
                ColName.Width = 290;
                dgBasicInfo.Columns.Add(ColName);

                DataGridViewTextBoxColumn ColAge = new DataGridViewTextBoxColumn();
                ColAge.DataPropertyName = "Hetongjia";
                ColAge.HeaderText = "合同价";
                ColAge.ReadOnly = true;
                ColAge.Width = 100;
                dgBasicInfo.Columns.Add(ColAge);


                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
            //其他材料
            else if (TableName == "QyQiTaList")
            {
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "ZhengName";
                ColName.HeaderText = "证书名称";
                ColName.ReadOnly = true;
                ColName.Width = 390;
                dgBasicInfo.Columns.Add(ColName);

                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
                //自建质量工程师 
            else if (TableName == "QyZJLGCSList")
            {
                DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                ColName.DataPropertyName = "Name";
                ColName.HeaderText = "姓名";
                ColName.ReadOnly = true;
                ColName.Width = 100;
                dgBasicInfo.Columns.Add(ColName);

                DataGridViewTextBoxColumn ColAge = new DataGridViewTextBoxColumn();
                ColAge.DataPropertyName = "Age";
                ColAge.HeaderText = "年龄";
                ColAge.ReadOnly = true;
                ColAge.Width = 90;
                dgBasicInfo.Columns.Add(ColAge);

                DataGridViewTextBoxColumn ColZhiWu = new DataGridViewTextBoxColumn();
                ColZhiWu.DataPropertyName = "ZhiWu";
                ColZhiWu.HeaderText = "职务";
                ColZhiWu.ReadOnly = true;
                ColZhiWu.Width = 100;
                dgBasicInfo.Columns.Add(ColZhiWu);

                DataGridViewTextBoxColumn ColZhiChen = new DataGridViewTextBoxColumn();
                ColZhiChen.DataPropertyName = "ZhiChen";
                ColZhiChen.HeaderText = "职称";
                ColZhiChen.ReadOnly = true;
                ColZhiChen.Width = 100;
                dgBasicInfo.Columns.Add(ColZhiChen);


                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
            else if (TableName == "QyQtTBCLZMList")
            {
                // The same table binds to a different field depending on the flag: zizhicode when
                // it is "1", MC otherwise. Both versions keep the same index position in the grid.
                if (tbcontext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                {
                    DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                    ColName.DataPropertyName = "zizhicode";
                    ColName.HeaderText = "证书等级";
                    ColName.ReadOnly = true;
                    ColName.Width = 390;
                    // Fill mode makes this column take up the grid width left over after the other
                    // columns, so its set Width of 390 only serves as a starting value.
                    ColName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgBasicInfo.Columns.Add(ColName);
                }
                else
                {
                    DataGridViewTextBoxColumn ColName = new DataGridViewTextBoxColumn();
                    ColName.DataPropertyName = "MC";
                    ColName.HeaderText = "材料名称";
                    ColName.ReadOnly = true;
                    ColName.Width = 390;
                    dgBasicInfo.Columns.Add(ColName);
                }

                // In every matched layout a unit-name column bound to DanWeiName is added last.
                DataGridViewTextBoxColumn ColDwName1 = new DataGridViewTextBoxColumn();
                ColDwName1.DataPropertyName = "DanWeiName";
                ColDwName1.HeaderText = "所在单位";
                ColDwName1.ReadOnly = true;
                ColDwName1.Width = 143;
                dgBasicInfo.Columns.Add(ColDwName1);
            }
        }
        private void bnOK_Click(object sender, EventArgs e)
        {

            // The designer disables user-added rows, so Rows.Count equals the number of bound
            // records. Every row is written, even one whose number did not change.
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                // Cell 0 is the order-number column; its text is placed into the SQL as a number.
                string appOrder = dataGridView1.Rows[i].Cells[0].Value.ToString();
                // A blank order number is stored as 0, as the form's red label tells the user. The
                // validator lets blanks through for this step to handle.
                if (String.IsNullOrEmpty(dataGridView1.Rows[i].Cells[0].Value.ToString()))
                {
                    appOrder = "0";
                }
                // The hidden Guid in cell 1 picks the row. Doubling any single quote keeps the
                // value inside its quoted SQL literal.
                string rowGuid = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value).Replace("'", "''");
                // Example: order "5", Guid "abc" and sql1 " and mytype = 1" give "update T set
                // OrderNum = 5 where Guid= 'abc' and IsChoose = true and isnode=0 and mytype = 1".
                // The order value goes in without quotes, so it relies on the validator having
                // held it to digits.
                string sql = "update " + TableName + " set OrderNum = " + appOrder + " where Guid= '" + rowGuid + "' and IsChoose = true and isnode=0" + sql1;
                // Each update runs on its own as the loop goes. If a later row fails, the rows
                // already written keep their new numbers.
                tbcontext.ProjectFileInfo.ExecuteNonQuery(sql);
            }
            // Setting DialogResult closes a form shown with ShowDialog and tells the caller the
            // updates ran. btnCancel's Cancel result closes the form without any writes.
            this.DialogResult = DialogResult.OK;
        }
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // This check skips the placeholder row. User-added rows are disabled, so it matters
            // only if that setting changes.
            if (dataGridView1.Rows[e.RowIndex].IsNewRow) return;

            // Only column 0 is checked, and empty text is accepted here so that bnOK_Click can
            // store it as 0.
            if (e.ColumnIndex == 0 && e.FormattedValue != null && e.FormattedValue.ToString().Length > 0)
            {
                int appOrder;
                // Text must parse as an Int32 and be zero or more. "12" passes; "-3", "1.5", "abc"
                // and any value above int.MaxValue are rejected.
                if (int.TryParse(e.FormattedValue.ToString(), out appOrder) == false || appOrder < 0)
                {

                    // Cancelling keeps the cell in edit mode with the bad text, so the user must
                    // correct it before leaving the cell. The message asks for a number.
                    e.Cancel = true;
                    System.Windows.Forms.MessageBox.Show("请输入数字",
                        "提示", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}

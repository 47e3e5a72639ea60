/*
 * Builds the column layout of a DataGridView for one list of company credit records, and sums up
 * which chosen records still lack entries. InitGrid starts from a material code such as "A0" to
 * "A12", "A15" or "A16" and returns the table name and two titles. InitGrid2 goes the other way,
 * from a table name back to a code. Both add a selection checkbox column and then read-only text
 * columns, some of them shown or hidden by project flags and template codes. GetZhiliaoUpInfoNew
 * reads the same tables through the base class's code-to-table lookup and walks their three node
 * levels (0, 1 and 2). It returns one line per chosen record whose chosen level-1 items have no
 * level-2 row.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.global;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TorveRex.UI.FenreVik
{
    /// <summary>
    /// Overrides the two grid setup methods of Bizlogic.HyZhiLiaoManage and adds a summary method.
    /// That method uses the inherited GetTableNameByCLBM and GetMainInfoField lookups, so its table
    /// and key field come from the base class.
    /// </summary>
    public class HyZhiLiaoManage : Bizlogic.HyZhiLiaoManage
    {
        /// <summary>
        /// 初始化窗口
        /// </summary>
        /// <param name="CLBM">材料编码</param>
        /// <param name="TableName">数据库表名</param>
        /// <param name="dgBasicInfo">数据表格控件</param>
        /// <param name="Title">标题</param>
        /// <param name="DetailTitle">详细标题</param>
        public override void InitGrid(string CLBM, out string TableName, DataGridView dgBasicInfo, out string Title, out string DetailTitle, bool IsBlockChain = false)
        {

            // The checkbox is added before any branch runs, so it is always column 0, even for an
            // unknown code. It binds to IsChoose, the same field GetZhiliaoUpInfoNew filters on
            // when it reads the table back. It is the only column here that is not marked
            // read-only.
            DataGridViewCheckBoxColumn isChooseColumn = new DataGridViewCheckBoxColumn();
            isChooseColumn.DataPropertyName = "IsChoose";
            isChooseColumn.HeaderText = "选择";
            isChooseColumn.Width = 50;
            // Columns are appended to whatever the grid already holds, so the grid is expected to
            // be empty when this runs. Otherwise the new columns follow the old ones.
            dgBasicInfo.Columns.Add(isChooseColumn);
            // Codes are matched with ordinal, case-sensitive string equality, so "a0" or " A0"
            // falls through to the final else. Every branch must assign TableName, Title and
            // DetailTitle because they are out parameters, and a new branch has to do the same.
            if (CLBM == "A0")
            {
                // Code A0 maps to QyXinYongList. InitGrid2 maps this table name back to A0, and
                // that is the only name it matches without regard to case.
                TableName = "QyXinYongList";
                Title = "投标人基本信息";
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "DWName";
                c0.HeaderText = "单位名称";
                c0.ReadOnly = true;
                c0.Width = 250;
                // Fill lets this column stretch into the grid's spare width, so its real width can
                // differ from the 250 set above.
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "FaDingDBR";
                c3.HeaderText = "法定代表人";
                c3.ReadOnly = true;
                c3.Width = 100;
                dgBasicInfo.Columns.Add(c3);
                // When the project flag FenreVikZJT2 is "1", the technical lead and licence
                // number columns are left out. Only exactly "1" counts as set.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    // The FenreVikShuiLi flag removes only the technical lead column. The
                    // licence number column still depends on FenreVikZJT2 alone.
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikShuiLi") != "1")
                    {
                        DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                        c4.DataPropertyName = "JiShuFuZeRen";
                        c4.HeaderText = "技术负责人";
                        c4.ReadOnly = true;
                        c4.Width = 100;
                        dgBasicInfo.Columns.Add(c4);
                    }
                    // Worked count for A0: with neither flag set the grid has 6 columns (checkbox,
                    // unit name, legal representative, technical lead, licence number, approval
                    // time). With only FenreVikShuiLi set it has 5. With FenreVikZJT2 set it has
                    // 4, whatever FenreVikShuiLi says.
                    DataGridViewTextBoxColumn c3_1 = new DataGridViewTextBoxColumn();
                    c3_1.DataPropertyName = "YingYeZHiZHaoHao";
                    c3_1.HeaderText = "营业证号";
                    c3_1.ReadOnly = true;
                    c3_1.Width = 100;
                    dgBasicInfo.Columns.Add(c3_1);
                }
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                // This is the only column in either method that is given a Name, so code that
                // looks a column up by name can only find "shdate". Every other column has to be
                // reached by index or by DataPropertyName.
                c5.Name = "shdate";
                c5.DataPropertyName = "shdate";
                c5.HeaderText = "审核通过时间";
                c5.ReadOnly = true;
                c5.Width = 100;
                dgBasicInfo.Columns.Add(c5);
            }
            else if (CLBM == "A1")
            {
                // A1 shares the table QyPMList with A15 and A16. Only the titles differ, and the
                // columns bind the same PM* fields.
                TableName = "QyPMList";
                Title = "项目经理资料表";
                // The template code changes the window title only. The table name, the detail
                // title and the columns stay as they are for A1.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
                {
                    Title = "人员资料表";
                }
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "PMName";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                // Column order for A1 is checkbox, name, age, post, professional title, unit. Code
                // that reads cells by index depends on this order.
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "PmAge";
                c5.HeaderText = "年龄";
                c5.ReadOnly = true;
                c5.Width = 90;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "PMZhiWu";
                c3.HeaderText = "职务";
                c3.ReadOnly = true;
                c3.Width = 100;
                dgBasicInfo.Columns.Add(c3);
                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "PMZhiChen";
                c4.HeaderText = "职称";
                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "DanWeiName";
                c6.HeaderText = "所在单位";
                c6.ReadOnly = true;
                c6.Width = 143;
                dgBasicInfo.Columns.Add(c6);
            }
            else if (CLBM == "A2")
            {
                // A2 binds RY* fields from QyAQSCList. Its detail title does not have the wording
                // about the credit store that the other codes use.
                TableName = "QyAQSCList";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn1.DataPropertyName = "RYName";
                dataGridViewTextBoxColumn1.HeaderText = "姓名";
                dataGridViewTextBoxColumn1.ReadOnly = true;
                dataGridViewTextBoxColumn1.Width = 100;
                dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn1);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn5.DataPropertyName = "RYAge";
                dataGridViewTextBoxColumn5.HeaderText = "年龄";
                dataGridViewTextBoxColumn5.ReadOnly = true;
                dataGridViewTextBoxColumn5.Width = 90;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn5);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn3.DataPropertyName = "RYZhiWu";
                dataGridViewTextBoxColumn3.HeaderText = "职务";
                dataGridViewTextBoxColumn3.ReadOnly = true;
                dataGridViewTextBoxColumn3.Width = 100;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn3);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn4.DataPropertyName = "RYZhiChen";
                dataGridViewTextBoxColumn4.HeaderText = "职称";
                dataGridViewTextBoxColumn4.ReadOnly = true;
                dataGridViewTextBoxColumn4.Width = 100;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn4);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn6.DataPropertyName = "DanWeiName";
                dataGridViewTextBoxColumn6.HeaderText = "所在单位";
                dataGridViewTextBoxColumn6.ReadOnly = true;
                dataGridViewTextBoxColumn6.Width = 143;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn6);
            }
            else if (CLBM == "A3")
            {
                // Code A3 maps to QyXMManageList. Its columns bind the plain field names Name,
                // ZhiWu and ZhiChen rather than prefixed ones.
                TableName = "QyXMManageList";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "Name";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                // The job title column is dropped when FenreVikZJT2 is "1", so the next columns
                // move left by one.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                    c4.DataPropertyName = "ZhiWu";
                    c4.HeaderText = "职务";
                    c4.ReadOnly = true;
                    c4.Width = 107;
                    dgBasicInfo.Columns.Add(c4);
                }
                // Because the job title column is optional, the professional title column sits at
                // index 3 when FenreVikZJT2 is not "1" and at index 2 when it is. Here the
                // checkbox is counted as index 0.
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "ZhiChen";
                c5.HeaderText = "职称";
                c5.ReadOnly = true;
                c5.Width = 100;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "ZhengShuMingCheng";
                c6.HeaderText = "证书名称";
                c6.ReadOnly = true;
                c6.Width = 100;
                // The certificate name column is bound but hidden. The field can be read from the
                // row, it still takes an index in Columns, and the user never sees it.
                c6.Visible = false;
                dgBasicInfo.Columns.Add(c6);
                DataGridViewTextBoxColumn c7 = new DataGridViewTextBoxColumn();
                c7.DataPropertyName = "DanWeiName";
                c7.HeaderText = "所在单位";
                c7.ReadOnly = true;
                c7.Width = 143;
                dgBasicInfo.Columns.Add(c7);
            }
            else if (CLBM == "A4")
            {
                // Code A4 maps to QyZCZJSList. Here the name column fills the spare width.
                // InitGrid2 gives that role to the practice organisation column instead.
                TableName = "QyZCZJSList";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "Name";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "ZhiYeZiGe";
                c3.HeaderText = "执业资格";
                c3.ReadOnly = true;
                c3.Width = 90;
                dgBasicInfo.Columns.Add(c3);
                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "FaZhengJiGuan";
                c4.HeaderText = "发证机关";
                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "ZhiYeJiGou";
                c5.HeaderText = "执业机构";
                c5.ReadOnly = true;
                c5.Width = 100;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "DanWeiName";
                c6.HeaderText = "所在单位";
                c6.ReadOnly = true;
                c6.Width = 143;
                dgBasicInfo.Columns.Add(c6);
            }
            else if (CLBM == "A5")
            {
                // Code A5 maps to QyYeJiList, which GetZhiliaoUpInfoNew treats on its own terms by
                // also checking the linked project manager.
                TableName = "QyYeJiList";
                Title = "业绩资料";
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "XmName";
                c0.HeaderText = "项目名称";
                c0.ReadOnly = true;
                c0.Width = 100;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
                c1.DataPropertyName = "JianSheDW";
                c1.HeaderText = "建设单位";
                c1.ReadOnly = true;
                c1.Width = 90;
                dgBasicInfo.Columns.Add(c1);

                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "Pname";
                c3.HeaderText = "项目经理";
                c3.ReadOnly = true;
                c3.Width = 100;
                dgBasicInfo.Columns.Add(c3);

                // The price column always binds ZhongBiaoJia. Only its header text changes with
                // the template and flag checks below.
                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "ZhongBiaoJia";
                // The current project's template code is compared with 33 literal codes by exact,
                // case-sensitive equality. One code in the list uses full-width brackets, so a
                // half-width spelling of it would not match.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXGLBZWB（2017）"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017CX"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2018FCG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2017-1"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXFJSZJL-2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNEPC"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJLN"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017HJ"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXSGGC"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJIANCE"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH-1"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019BH"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019QZ"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017YL"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017GP"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXLZSGFB-2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTJL2017QZ"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNZJTGC2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXHZGC2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019LB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NBSZJGC2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NNZJTGC2019NEW"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019GJY"
                )
                {
                    // Example: with template code "GXSGGC" the header reads "合同价（万元）", whatever
                    // value FenreVikZJT2 has.
                    c4.HeaderText = "合同价（万元）";
                }
                else
                {
                    // For templates outside the list, FenreVikZJT2 decides between "中标价" and
                    // "合同价". Only the header text differs.
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                    {
                        c4.HeaderText = "中标价";
                    }
                    else
                    {
                        c4.HeaderText = "合同价";
                    }
                }

                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "DanWeiName";
                c5.HeaderText = "所在单位";
                c5.ReadOnly = true;
                c5.Width = 143;
                // In this branch the unit column, and not the project name, takes the spare width.
                c5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c5);
            }
            else if (CLBM == "A6")
            {
                // Code A6 maps to QyCaiWuList. Both the year and unit columns are set to Fill
                // here, so they share the spare width.
                TableName = "QyCaiWuList";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "Year";
                c0.HeaderText = "年度";
                c0.ReadOnly = true;
                c0.Width = 150;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                // The remarks column is dropped when FenreVikZJT2 is "1". The year and unit
                // columns are always shown.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
                    c2.DataPropertyName = "ReMark";
                    c2.HeaderText = "说明";
                    c2.ReadOnly = true;
                    c2.Width = 240;
                    dgBasicInfo.Columns.Add(c2);
                }
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                c3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (CLBM == "A7")
            {
                // Code A7 maps to QyXinYuList. The grid shows the certificate name, the award
                // project and the unit, and the award project column fills the spare width.
                TableName = "QyXinYuList";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "MC";
                c0.HeaderText = "证书名称";
                c0.ReadOnly = true;
                c0.Width = 240;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();
                c1.DataPropertyName = "AwardProject";
                c1.HeaderText = "获奖项目";
                c1.ReadOnly = true;
                c1.Width = 240;
                c1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c1);

                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (CLBM == "A8")
            {
                // Code A8 maps to QySuSongList. It has a single descriptive column bound to
                // ReMark, with a wide starting width of 390, followed by the unit.
                TableName = "QySuSongList";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "ReMark";
                c0.HeaderText = "诉讼及仲裁说明";
                c0.ReadOnly = true;
                c0.Width = 390;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (CLBM == "A9")
            {
                // Code A9 maps to QyZaiJianXMList. Its contract price header is fixed, and no
                // template or flag check applies to it, unlike the A5 price column.
                TableName = "QyZaiJianXMList";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "XMMC";
                c0.HeaderText = "项目名称";
                c0.ReadOnly = true;
                c0.Width = 290;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
                c2.DataPropertyName = "Hetongjia";
                c2.HeaderText = "合同价";
                c2.ReadOnly = true;
                c2.Width = 100;
                dgBasicInfo.Columns.Add(c2);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (CLBM == "A10")
            {
                // Code A10 maps to QyQiTaList. GetZhiliaoUpInfoNew also refers to A10 when it
                // checks the item types A702, A703 and A799.
                TableName = "QyQiTaList";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "ZhengName";
                c0.HeaderText = "证书名称";
                c0.ReadOnly = true;
                c0.Width = 390;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (CLBM == "A11")
            {
                // Code A11 maps to QyZJLGCSList. It uses the same five-column personnel layout as
                // A1 and A2, bound to unprefixed field names.
                TableName = "QyZJLGCSList";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "Name";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
                c2.DataPropertyName = "Age";
                c2.HeaderText = "年龄";
                c2.ReadOnly = true;
                c2.Width = 90;
                dgBasicInfo.Columns.Add(c2);
                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "ZhiWu";
                c4.HeaderText = "职务";
                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "ZhiChen";
                c5.HeaderText = "职称";
                c5.ReadOnly = true;
                c5.Width = 100;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "DanWeiName";
                c6.HeaderText = "所在单位";
                c6.ReadOnly = true;
                c6.Width = 143;
                dgBasicInfo.Columns.Add(c6);
            }
            else if (CLBM == "A12")
            {
                // Code A12 maps to QyQtTBCLZMList in both cases of the flag, so only the titles
                // and the first bound field change.
                TableName = "QyQtTBCLZMList";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";

                // Under FenreVikZJT2, this table is shown as qualification certificates. The
                // titles and the first column change together, and the table name does not.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                {
                    Title = "企业资质证书";
                    DetailTitle = "您已提交到企业诚信库的【企业资质证书明细】如下";
                }

                // The flag is read a second time here. When set, the first column binds zizhicode;
                // otherwise it binds MC. Both start at width 390 and fill the spare width.
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                {
                    DataGridViewTextBoxColumn c01 = new DataGridViewTextBoxColumn();
                    c01.DataPropertyName = "zizhicode";
                    c01.HeaderText = "资质等级";
                    c01.ReadOnly = true;
                    c01.Width = 390;
                    c01.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgBasicInfo.Columns.Add(c01);
                }
                else
                {
                    DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                    c0.DataPropertyName = "MC";
                    c0.HeaderText = "材料名称";
                    c0.ReadOnly = true;
                    c0.Width = 390;
                    c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgBasicInfo.Columns.Add(c0);
                }
                // Every branch ends with a DanWeiName unit column, so this field has to exist in
                // each of the listed tables.
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (CLBM == "A15" || CLBM == "A16")
            {
                // A15 and A16 both return QyPMList. Because InitGrid2 maps QyPMList back to A1, a
                // round trip through both methods turns A15 or A16 into A1.
                TableName = "QyPMList";
                Title = "设计人员资料表";
                DetailTitle = "您已提交到企业诚信库的【勘察人员资料表明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "PMName";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
                c2.DataPropertyName = "PmAge";
                c2.HeaderText = "年龄";
                c2.ReadOnly = true;
                c2.Width = 90;
                dgBasicInfo.Columns.Add(c2);
                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "PMZhiWu";
                c4.HeaderText = "职务";
                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "PMZhiChen";
                c5.HeaderText = "职称";
                c5.ReadOnly = true;
                c5.Width = 100;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "DanWeiName";
                c6.HeaderText = "所在单位";
                c6.ReadOnly = true;
                c6.Width = 143;
                dgBasicInfo.Columns.Add(c6);
            }
            else
            {
                // For an unknown code all three outputs are empty strings, and the grid keeps the
                // lone checkbox column added at the top.
                TableName = "";
                Title = "";
                DetailTitle = "";
            }
        }

        /// <summary>
        /// 初始化界面Grid配置
        /// </summary>
        /// <param name="CLBM">返回材料编码</param>
        /// <param name="TableName">数据库表名</param>
        /// <param name="dgBasicInfo">当前grid</param>
        /// <param name="Title">标题</param>
        /// <param name="DetailTitle">详细标题</param>
        public override void InitGrid2(out string CLBM, string TableName, System.Windows.Forms.DataGridView dgBasicInfo, out string Title, out string DetailTitle)
        {
            // InitGrid2 starts from a table name rather than a code and returns the matching code
            // in CLBM. It builds mostly the same columns as InitGrid, and the widths and Fill
            // settings are noted where they differ.
            DataGridViewCheckBoxColumn isChooseColumn = new DataGridViewCheckBoxColumn();
            isChooseColumn.DataPropertyName = "IsChoose";
            isChooseColumn.HeaderText = "选择";
            isChooseColumn.Width = 50;
            dgBasicInfo.Columns.Add(isChooseColumn);
            // Only this comparison lowers both sides, so "qyxinyonglist" matches here while the
            // other names must match exactly. A null TableName throws at this ToLower call before
            // any branch is chosen.
            if (TableName.ToLower() == "QyXinYongList".ToLower())
            {
                CLBM = "A0";
                Title = "投标人基本信息";
                DetailTitle = "您已提交到企业诚信库的【投标人基本信息明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "DWName";
                c0.HeaderText = "单位名称";
                c0.ReadOnly = true;
                c0.Width = 250;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "FaDingDBR";
                c3.HeaderText = "法定代表人";
                c3.ReadOnly = true;
                c3.Width = 100;
                dgBasicInfo.Columns.Add(c3);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikShuiLi") != "1")
                    {
                        DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                        c4.DataPropertyName = "JiShuFuZeRen";
                        c4.HeaderText = "技术负责人";
                        c4.ReadOnly = true;
                        c4.Width = 100;
                        dgBasicInfo.Columns.Add(c4);
                    }
                    DataGridViewTextBoxColumn c3_1 = new DataGridViewTextBoxColumn();
                    c3_1.DataPropertyName = "YingYeZHiZHaoHao";
                    c3_1.HeaderText = "营业证号";
                    c3_1.ReadOnly = true;
                    c3_1.Width = 100;
                    dgBasicInfo.Columns.Add(c3_1);
                }
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.Name = "shdate";
                c5.DataPropertyName = "shdate";
                c5.HeaderText = "审核通过时间";
                c5.ReadOnly = true;
                c5.Width = 100;
                dgBasicInfo.Columns.Add(c5);
            }
            else if (TableName == "QyPMList")
            {
                // Any QyPMList table name returns A1. No table name yields A15 or A16, so the
                // personnel design titles are never produced here.
                CLBM = "A1";
                Title = "项目经理资料表";
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXSLSG2019")
                {
                    Title = "人员资料表";
                }
                DetailTitle = "您已提交到企业诚信库的【项目经理资料表明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "PMName";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "PmAge";
                c5.HeaderText = "年龄";
                c5.ReadOnly = true;
                c5.Width = 90;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "PMZhiWu";
                c3.HeaderText = "职务";
                c3.ReadOnly = true;
                c3.Width = 100;
                dgBasicInfo.Columns.Add(c3);
                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "PMZhiChen";
                c4.HeaderText = "职称";
                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "DanWeiName";
                c6.HeaderText = "所在单位";
                c6.ReadOnly = true;
                c6.Width = 143;
                dgBasicInfo.Columns.Add(c6);
            }
            else if (TableName == "QyAQSCList")
            {
                // The A2 layout matches InitGrid's, with the name column set to Fill and the RY*
                // fields bound in the same order.
                CLBM = "A2";
                Title = "安全生产考核合格证";
                DetailTitle = "您已提交的【安全生产考核合格证明细】如下";

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn1.DataPropertyName = "RYName";
                dataGridViewTextBoxColumn1.HeaderText = "姓名";
                dataGridViewTextBoxColumn1.ReadOnly = true;
                dataGridViewTextBoxColumn1.Width = 100;
                dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn1);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn5.DataPropertyName = "RYAge";
                dataGridViewTextBoxColumn5.HeaderText = "年龄";
                dataGridViewTextBoxColumn5.ReadOnly = true;
                dataGridViewTextBoxColumn5.Width = 90;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn5);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn3.DataPropertyName = "RYZhiWu";
                dataGridViewTextBoxColumn3.HeaderText = "职务";
                dataGridViewTextBoxColumn3.ReadOnly = true;
                dataGridViewTextBoxColumn3.Width = 100;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn3);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn4.DataPropertyName = "RYZhiChen";
                dataGridViewTextBoxColumn4.HeaderText = "职称";
                dataGridViewTextBoxColumn4.ReadOnly = true;
                dataGridViewTextBoxColumn4.Width = 100;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn4);

                DataGridViewTextBoxColumn dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
                dataGridViewTextBoxColumn6.DataPropertyName = "DanWeiName";
                dataGridViewTextBoxColumn6.HeaderText = "所在单位";
                dataGridViewTextBoxColumn6.ReadOnly = true;
                dataGridViewTextBoxColumn6.Width = 143;
                dgBasicInfo.Columns.Add(dataGridViewTextBoxColumn6);
            }
            else if (TableName == "QyXMManageList")
            {
                // A3 here uses widths 100, 150, 150 and 193 for post, title, certificate and unit,
                // against 107, 100, 100 and 143 in InitGrid. The hidden certificate column stays
                // hidden.
                CLBM = "A3";
                Title = "项目管理机构组成表";
                DetailTitle = "您已提交到企业诚信库的【项目管理机构组成表明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "Name";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                    c4.DataPropertyName = "ZhiWu";
                    c4.HeaderText = "职务";
                    c4.ReadOnly = true;
                    c4.Width = 100;
                    dgBasicInfo.Columns.Add(c4);
                }
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "ZhiChen";
                c5.HeaderText = "职称";
                c5.ReadOnly = true;
                c5.Width = 150;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "ZhengShuMingCheng";
                c6.HeaderText = "证书名称";
                c6.ReadOnly = true;
                c6.Width = 150;
                c6.Visible = false;
                dgBasicInfo.Columns.Add(c6);
                DataGridViewTextBoxColumn c7 = new DataGridViewTextBoxColumn();
                c7.DataPropertyName = "DanWeiName";
                c7.HeaderText = "所在单位";
                c7.ReadOnly = true;
                c7.Width = 193;
                dgBasicInfo.Columns.Add(c7);
            }
            else if (TableName == "QyZCZJSList")
            {
                CLBM = "A4";
                Title = "注册造价师证书信息";
                DetailTitle = "您已提交到企业诚信库的【注册造价师证书信息明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                c0.DataPropertyName = "Name";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;

                dgBasicInfo.Columns.Add(c0);
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "ZhiYeZiGe";
                c3.HeaderText = "执业资格";
                c3.ReadOnly = true;
                c3.Width = 90;
                dgBasicInfo.Columns.Add(c3);
                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "FaZhengJiGuan";
                c4.HeaderText = "发证机关";
                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "ZhiYeJiGou";
                c5.HeaderText = "执业机构";
                c5.ReadOnly = true;
                c5.Width = 100;
                c5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c5);
                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();
                c6.DataPropertyName = "DanWeiName";
                c6.HeaderText = "所在单位";
                c6.ReadOnly = true;
                c6.Width = 143;
                dgBasicInfo.Columns.Add(c6);
            }
            else if (TableName == "QyYeJiList")
            {
                // The A5 layout mirrors InitGrid's: project name, construction unit and project
                // manager, then the price column with a variable header, then the unit column set
                // to Fill.
                CLBM = "A5";
                Title = "业绩资料";
                DetailTitle = "您已提交到企业诚信库的【业绩资料明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();

                c0.DataPropertyName = "XmName";
                c0.HeaderText = "项目名称";
                c0.ReadOnly = true;
                c0.Width = 100;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();

                c1.DataPropertyName = "JianSheDW";
                c1.HeaderText = "建设单位";
                c1.ReadOnly = true;
                c1.Width = 90;
                dgBasicInfo.Columns.Add(c1);

                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "Pname";
                c3.HeaderText = "项目经理";
                c3.ReadOnly = true;
                c3.Width = 100;
                dgBasicInfo.Columns.Add(c3);

                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();
                c4.DataPropertyName = "ZhongBiaoJia";
                // This list holds 24 codes, against 33 in InitGrid. Codes such as "GXZJTGC2019"
                // appear only there, so here they go on to the FenreVikZJT2 check and show "中标价"
                // or "合同价".
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXGLBZWB（2017）"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017CX"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2018FCG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTGC2017-1"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXFJSZJL-2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNEPC"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJLN"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017HJ"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXSGGC"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXNNJIANCE"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZFJSZJL-2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017YL"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2017GP"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXLZSGFB-2017"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2017GG"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXLZJCFB-2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "GXZJTJL2017QZ"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2019LB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "NBSZJGC2019"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJC2020"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTJL2020"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JGXZJTGC2020LB"
                )
                {
                    c4.HeaderText = "合同价（万元）";
                }
                else
                {
                    if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                    {
                        c4.HeaderText = "中标价";
                    }
                    else
                    {
                        c4.HeaderText = "合同价";
                    }
                }

                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);
                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();
                c5.DataPropertyName = "DanWeiName";
                c5.HeaderText = "所在单位";
                c5.ReadOnly = true;
                c5.Width = 143;
                c5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c5);
            }
            else if (TableName == "QyCaiWuList")
            {
                // A6 here leaves the year column without Fill. Only the unit column takes the
                // spare width.
                CLBM = "A6";
                Title = "近年财务状况表";
                DetailTitle = "您已提交到企业诚信库的【近年财务状况表明细】如下";

                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();

                c0.DataPropertyName = "Year";
                c0.HeaderText = "年度";
                c0.ReadOnly = true;
                c0.Width = 150;
                dgBasicInfo.Columns.Add(c0);
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") != "1")
                {
                    DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();
                    c2.DataPropertyName = "ReMark";
                    c2.HeaderText = "说明";
                    c2.ReadOnly = true;
                    c2.Width = 240;
                    dgBasicInfo.Columns.Add(c2);
                }
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                c3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (TableName == "QyXinYuList")
            {
                // A7 matches InitGrid exactly, including the Fill on the award project column.
                CLBM = "A7";
                Title = "企业信誉";
                DetailTitle = "您已提交到企业诚信库的【企业信誉明细】如下";
                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();

                c0.DataPropertyName = "MC";
                c0.HeaderText = "证书名称";
                c0.ReadOnly = true;
                c0.Width = 240;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c1 = new DataGridViewTextBoxColumn();

                c1.DataPropertyName = "AwardProject";
                c1.HeaderText = "获奖项目";
                c1.ReadOnly = true;
                c1.Width = 240;
                c1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c1);

                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (TableName == "QySuSongList")
            {
                CLBM = "A8";
                Title = "诉讼及仲裁情况";
                DetailTitle = "您已提交到企业诚信库的【诉讼及仲裁情况明细】如下";
                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();

                // A8 here does not set Fill on the description column, so it keeps its 390 width
                // unless the grid's own sizing says otherwise.
                c0.DataPropertyName = "ReMark";
                c0.HeaderText = "诉讼及仲裁说明";
                c0.ReadOnly = true;
                c0.Width = 390;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (TableName == "QyZaiJianXMList")
            {
                // A9 matches InitGrid, with the project name column set to Fill.
                CLBM = "A9";
                Title = "在建项目和新承接项目信息";
                DetailTitle = "您已提交到企业诚信库的【在建项目和新承接项目信息明细】如下";
                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();

                c0.DataPropertyName = "XMMC";
                c0.HeaderText = "项目名称";
                c0.ReadOnly = true;
                c0.Width = 290;
                c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();

                c2.DataPropertyName = "Hetongjia";
                c2.HeaderText = "合同价";
                c2.ReadOnly = true;
                c2.Width = 100;
                dgBasicInfo.Columns.Add(c2);

                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();

                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (TableName == "QyQiTaList")
            {
                CLBM = "A10";
                Title = "各类证书";
                DetailTitle = "您已提交到企业诚信库的【各类证书明细】如下";
                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();

                // Unlike InitGrid, the certificate name column for A10 is not set to Fill here.
                c0.DataPropertyName = "ZhengName";
                c0.HeaderText = "证书名称";
                c0.ReadOnly = true;
                c0.Width = 390;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();

                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else if (TableName == "QyZJLGCSList")
            {
                CLBM = "A11";
                Title = "总监理工程师资格";
                DetailTitle = "您已提交到企业诚信库的【总监理工程师资格明细】如下";
                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();

                // The A11 name column is not set to Fill here, while InitGrid sets it.
                c0.DataPropertyName = "Name";
                c0.HeaderText = "姓名";
                c0.ReadOnly = true;
                c0.Width = 100;
                dgBasicInfo.Columns.Add(c0);

                DataGridViewTextBoxColumn c2 = new DataGridViewTextBoxColumn();

                c2.DataPropertyName = "Age";
                c2.HeaderText = "年龄";
                c2.ReadOnly = true;
                c2.Width = 90;
                dgBasicInfo.Columns.Add(c2);

                DataGridViewTextBoxColumn c4 = new DataGridViewTextBoxColumn();

                c4.DataPropertyName = "ZhiWu";
                c4.HeaderText = "职务";
                c4.ReadOnly = true;
                c4.Width = 100;
                dgBasicInfo.Columns.Add(c4);

                DataGridViewTextBoxColumn c5 = new DataGridViewTextBoxColumn();

                c5.DataPropertyName = "ZhiChen";
                c5.HeaderText = "职称";
                c5.ReadOnly = true;
                c5.Width = 100;
                dgBasicInfo.Columns.Add(c5);

                DataGridViewTextBoxColumn c6 = new DataGridViewTextBoxColumn();

                c6.DataPropertyName = "DanWeiName";
                c6.HeaderText = "所在单位";
                c6.ReadOnly = true;
                c6.Width = 143;
                dgBasicInfo.Columns.Add(c6);
            }
            else if (TableName == "QyQtTBCLZMList")
            {
                // The titles for A12 follow the same FenreVikZJT2 switch as in InitGrid.
                CLBM = "A12";
                Title = "投标需要说明的其它材料";
                DetailTitle = "您已提交到企业诚信库的【投标需要说明的其它材料明细】如下";
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                {
                    Title = "企业资质证书";
                    DetailTitle = "您已提交到企业诚信库的【企业资质证书明细】如下";
                }
                // One column object serves both outcomes of the flag and is added in exactly one
                // of them. Only the zizhicode case sets Fill.
                DataGridViewTextBoxColumn c0 = new DataGridViewTextBoxColumn();
                if (TBContext.ProjectFileInfo.GetProjectInforEx("FenreVikZJT2") == "1")
                {
                    c0.DataPropertyName = "zizhicode";
                    c0.HeaderText = "资质等级";
                    c0.ReadOnly = true;
                    c0.Width = 390;
                    c0.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    dgBasicInfo.Columns.Add(c0);
                }
                else
                {

                    c0.DataPropertyName = "MC";
                    c0.HeaderText = "材料名称";
                    c0.ReadOnly = true;
                    c0.Width = 390;
                    dgBasicInfo.Columns.Add(c0);
                }
                DataGridViewTextBoxColumn c3 = new DataGridViewTextBoxColumn();
                c3.DataPropertyName = "DanWeiName";
                c3.HeaderText = "所在单位";
                c3.ReadOnly = true;
                c3.Width = 143;
                dgBasicInfo.Columns.Add(c3);
            }
            else
            {
                // An unmatched table name gives empty strings for the code and both titles, and
                // the grid keeps only the checkbox column.
                CLBM = "";
                Title = "";
                DetailTitle = "";
            }
        }
        /// <summary>
        ///  获取上传资料
        /// </summary>
        /// <param name="TBContext"></param>
        /// <param name="CLMC"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        public string GetZhiliaoUpInfoNew(TBContext TBContext, string CLMC = "", string where = "")
        {
            // Collects one message line per chosen top-level record that has chosen level-1 items
            // without a level-2 row, as "MainInfo的name1,name2;" followed by a line break. The
            // final separator is trimmed off. An empty string means nothing was found or the code
            // is unknown. Inside this method TBContext is the parameter, so the queries run
            // against the caller's project file.
            string UploadError = "";
            // CLMC is passed to the code-to-table lookup and is later compared with "A1" and
            // "A10", so it carries a material code such as "A5".
            string TableName = base.GetTableNameByCLBM(CLMC);
            string MainInfoField = base.GetMainInfoField(TableName);
            // An unknown code gives an empty table name, and the method returns the empty string
            // before any query runs.
            if (string.IsNullOrEmpty(TableName))
                return UploadError;
            DataView dv2 = null;
            DataView dv3 = null;
            // The performance table is matched without regard to case. It needs two more columns
            // and a second view for the project manager check at the end of the loop.
            if (TableName.ToLower().Equals("qyyejilist"))
            {
                // The caller's where text is appended right after "where 1=1 ", so it must start
                // with a connective such as "and ..." or be empty. The table must have Type,
                // IsNode, Guid, MC and IsChoose columns as well as the main info field.
                dv2 = TBContext.ProjectFileInfo.ExecuteDataView("select Type,IsNode,[Guid],MC," + MainInfoField + ",IsChoose,Pguid,myType from " + TableName + " where 1=1 " + where);
                // This view holds the guids of chosen top-level project manager rows. A type-1
                // performance record is only reported when its Pguid is among them.
                dv3 = TBContext.ProjectFileInfo.ExecuteDataView("select guid from QyPMList where 1=1 and IsChoose=1 and IsNode=0 ");
            }
            else
            {
                dv2 = TBContext.ProjectFileInfo.ExecuteDataView("select Type,IsNode,[Guid],MC," + MainInfoField + ",IsChoose from " + TableName + " where 1=1 " + where);
            }
            // Only chosen top-level rows (IsNode=0) drive the loop. The level-1 and level-2 rows
            // are reached through separate views over the same table.
            dv2.RowFilter = "IsChoose='True' and IsNode=0";
            foreach (DataRowView drv in dv2)
            {
                string MainInfo = drv[MainInfoField].ToString();
                string NameL = "";
                // A separate view over the same table leaves dv2's filter, and the loop that is
                // enumerating it, untouched. Reassigning dv2.RowFilter inside the loop would
                // change the set being enumerated.
                DataView dv3_ = new DataView(dv2.Table);
                // Level-1 rows are found by the same Guid as their top-level row, not by a parent
                // field. They also have to be chosen themselves.
                dv3_.RowFilter = "IsChoose='True' and IsNode=1 and [Guid]='" + drv["Guid"]?.ToString() + "'";
                for (int i = 0; i < dv3_.Count; i++)
                {
                    DataView dv21 = new DataView(dv2.Table);
                    // A level-1 item counts as complete when any level-2 row shares its Guid and
                    // Type. That row's own IsChoose is not checked.
                    dv21.RowFilter = " IsNode=2 and [Guid]='" + dv3_[i]["Guid"]?.ToString() + "' and Type='" + dv3_[i]["Type"]?.ToString() + "'";
                    // The repeat check is a substring test on the comma-joined list. After "ABC,"
                    // has been added, a later item named "BC" is treated as already listed and is
                    // left out.
                    if (dv21.Count == 0 && !NameL.Contains(dv3_[i]["MC"].ToString()))
                    {
                        NameL += dv3_[i]["MC"]?.ToString() + ",";
                    }
                    if (dv3_[i]["Type"].ToString() == "A202" && CLMC == "A1"
                        && dv21.Count == 0
                        && !NameL.Contains(dv3_[i]["MC"].ToString()))
                    {
                        NameL += dv3_[i]["MC"]?.ToString() + ",";
                    }
                    if (dv3_[i]["Type"].ToString() == "A702" || dv3_[i]["Type"].ToString() == "A703"
                        || dv3_[i]["Type"].ToString() == "A799"
                        )
                    {
                        if (CLMC == "A10")
                        {
                            if (dv21.Count == 0 && !NameL.Contains(dv3_[i]["MC"].ToString()))
                            {
                                NameL += dv3_[i]["MC"]?.ToString() + ",";
                            }
                        }
                    }
                }
                // Performance rows of myType "1" are reported only if their Pguid matches a chosen
                // project manager in dv3. All other rows are reported whenever they have missing
                // items.
                if (TableName.ToLower().Equals("qyyejilist") && drv["myType"].ToString() == "1")
                {
                    string Pguid = drv["Pguid"].ToString();
                    // dv3's filter is replaced on every pass, so each check sees only the guid of
                    // the current row.
                    dv3.RowFilter = "guid='" + Pguid + "'";
                    // This check keeps two top-level rows with the same main info and the same
                    // missing names from producing two identical lines. It too is a substring test
                    // on the whole message so far.
                    if (dv3.Count > 0 && !string.IsNullOrEmpty(NameL) && !UploadError.Contains(MainInfo + "的" + NameL.TrimEnd(',')))
                    {
                        UploadError += MainInfo + "的" + NameL.TrimEnd(',') + ";\r\n";
                    }
                }
                else if (!string.IsNullOrEmpty(NameL) && !UploadError.Contains(MainInfo + "的" + NameL.TrimEnd(',')))
                {
                    // Each line ends with ";\r\n", so later lines start on a new row of the
                    // message.
                    UploadError += MainInfo + "的" + NameL.TrimEnd(',') + ";\r\n";
                }
            }
            // Example: "X的a;\r\nY的b,c;\r\n" loses its trailing "\n", then "\r", then ";", giving
            // "X的a;\r\nY的b,c". Only the last separator is removed, and an empty string stays
            // empty.
            UploadError = UploadError.TrimEnd('\n').TrimEnd('\r').TrimEnd(';');
            return UploadError;
        }
    }
}

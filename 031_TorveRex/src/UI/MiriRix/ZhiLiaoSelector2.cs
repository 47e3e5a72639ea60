/*
 * Extends the base selector to load a grid of qualification material rows, list related material
 * names, and save extra project info when OK is clicked. On load, the grid is built by
 * HyZhiLiaoManage from CLBM or TableName, a link column is added, and the rows of TableName are
 * bound through a view that keeps only leaf rows. Names of related NetZiLiao materials are joined
 * into lblUnSM. Some controls are shown, hidden or retitled according to the region code and the
 * project's template code. On OK, for region DQHuZhou and table QyPMList, the chosen leaf rows'
 * names and levels are saved as project extra info.
 */
using System;
using System.Data;
using System.Drawing;
using TorveRex.UI.HyZhiLiao;
using System.Windows.Forms;
using TorveRex.UI.ZhiLiao;
using TorveRex.UI.HYFengMian;


namespace TorveRex.UI.MiriRix
{
    public class ZhiLiaoSelector2 : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2
    {
        /// <summary>
        /// The query below runs after the base handler, so it reads ischoose as the base handler
        /// left it.
        /// </summary>
        protected override void bnOK_Click(object sender, EventArgs e)
        {

            base.bnOK_Click(sender, e);

            if (this.TBContext.DQInfo == "DQHuZhou" && this.TableName == "QyPMList")
            {
               // Only leaf rows (isNode=0) marked chosen are read; the view is walked twice, once
               // for names and once for levels.
               DataView dv = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from " + this.TableName + " where isNode=0 and ischoose=true");
                string Xmfzr = "";
                foreach (DataRowView dr in dv)
                {
                    // Values are joined with a full-width comma: names "X" and "Y" give "X，Y，",
                    // trimmed to "X，Y" below.
                    Xmfzr += dr["PMName"].ToString() + "，";
                }
                if (!string.IsNullOrEmpty(Xmfzr))
                {
                    // With no chosen rows the string stays empty, and an empty value is still
                    // saved.
                    Xmfzr = Xmfzr.Substring(0, Xmfzr.Length - 1);
                }
                this.TBContext.ProjectFileInfo.SaveProjectExInfor("Xmfzr", Xmfzr);


                string Zydj = "";
                foreach (DataRowView dr in dv)
                {
                    Zydj += dr["PMJZSlevel"].ToString() + "，";
                }
                if (!string.IsNullOrEmpty(Zydj))
                {
                    Zydj = Zydj.Substring(0, Zydj.Length - 1);
                }
                this.TBContext.ProjectFileInfo.SaveProjectExInfor("Zydj", Zydj);

                // Only the first matching row's FileCatalog is used; if no row matches, nothing is
                // deleted.
                DataView dv2 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFileForm where FileName = '投标函' ");
                if (dv2.Count > 0)
                {
                    this.TBContext.ProjectFileInfo.DeletePDF("投标函", dv2[0]["FileCatalog"].ToString());
                }

            }
        }

        protected override void ZhiShengSelector2_Load(object sender, System.EventArgs e)
        {
            // Clearing first lets InitGrid rebuild the columns and keeps the link column from
            // being added twice on a reload.
            this.dgBasicInfo.Columns.Clear();
            string header = "";
            string title = "";

            TorveRex.Bizlogic.浙江省.HyZhiLiaoManage l = new TorveRex.Bizlogic.浙江省.HyZhiLiaoManage();
            l.TBContext = this.TBContext;
            // A CLBM starting with "A" wins, and TableName is derived from it; otherwise CLBM is
            // derived from TableName; if neither applies both keep their values.
            if (CLBM!=null&&CLBM.StartsWith("A"))
            {
                l.InitGrid(CLBM, out TableName, this.dgBasicInfo, out header, out title);
            }
            else if (!string.IsNullOrEmpty(TableName))
            {
                l.InitGrid2(out CLBM,TableName, this.dgBasicInfo, out header, out title);
            }

            //增加链接地址列
            DataGridViewLinkColumn viewAddr = new DataGridViewLinkColumn();
            viewAddr.Name = "ViewAddr";
            viewAddr.DataPropertyName = "ViewAddr";
            viewAddr.HeaderText = "链接地址";
            viewAddr.ReadOnly = true;
            viewAddr.Width = 90;
            viewAddr.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            this.dgBasicInfo.Columns.Add(viewAddr);

            // Columns[1] needs at least two columns, so InitGrid must have added at least one.
            lblTitle.Text = this.dgBasicInfo.Columns[1].HeaderText + "：";
            this.Text = this.groupBox1.Text = header;
            //加载未上传资料
            string strUnSM = "";
            // This matches direct children only: for CLBM "A1" the code must start with "A1" and
            // be four characters long, so "A101" matches but "A10" and "A1001" do not.
            string sqlUnSM = "select CLMC from NetZiLiao where (CLBM like '" + Convert.ToString(CLBM).Replace("'", "''") + "%' and Depth=2 and (length(CLBM)-2)=" + Convert.ToString(CLBM).Length + ")";
            // The appended clauses join the whole parenthesised condition: A202 moves from A2 to
            // A1, and A702, A703 and A799 move from A7 to A10.
            if (CLBM == "A1") { sqlUnSM += " or CLBM='A202'"; }
            else if (CLBM == "A2")
            {
                sqlUnSM += " and CLBM not in ('A202')";
            }
            else if (CLBM == "A7")
            {
                sqlUnSM += "and CLBM  not in('A702','A703','A799')";
            }
            else if (CLBM == "A10")
            {
                sqlUnSM += " or CLBM='A702' or CLBM='A703' or CLBM='A799'  ";
            }

            DataView dv2 = this.TBContext.ProjectFileInfo.ExecuteDataView(sqlUnSM);
            foreach (DataRowView dr in dv2)
            {
                strUnSM += dr["CLMC"]?.ToString() + "，";
            }

            // TrimEnd drops the trailing full-width comma, and an empty list gives an empty label.
            lblUnSM.Text = strUnSM.TrimEnd(new char[] { '，' });

            string sqlStr = "select *, '点击查看' as ViewAddr from " + TableName;
            if (!string.IsNullOrEmpty(tbwhere))
            {
                // A condition starting with "and" is put after "where 1=1" so the clause stays
                // valid; any other condition follows "where" directly.
                if (tbwhere.TrimStart(new char[0]).StartsWith("and"))
                {
                    sqlStr += " where 1=1 " + tbwhere;
                }
                else
                {
                    sqlStr += " where " + tbwhere;
                }
            }
            dt = this.TBContext.ProjectFileInfo.ExecuteDataView(sqlStr).Table;
            // Both columns are added empty, and this method never fills them.
            dt.Columns.Add("ChooseImg", typeof(Image));
            dt.Columns.Add("yxqShow");
           
            DataView dv = new DataView(dt);
            if (CLBM.Equals("A2"))
            {
                // For A2, rows whose HeGeZhengType is like 'B证' are also left out of the grid.
                dv.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
            }
            else
            {
                dv.RowFilter = string.Format("{0}", "IsNode =" + "0");
            }


            dgBasicInfo.AutoGenerateColumns = false;
            this.dgBasicInfo.DataSource = dv;
            // The shdate column is hidden when ColContainsVal reports no value for it in the view.
            if (this.dgBasicInfo.Columns.Contains("shdate") && !this.ColContainsVal(dv, "shdate"))
            {
                this.dgBasicInfo.Columns["shdate"].Visible = false;
            }
            if (CLBM == "A1")
            {
                ckbMultXMJL.Visible = true;
                // The box starts checked when two or more chosen leaf rows exist in the table.
                ckbMultXMJL.Checked = dt.Select("isNode=0 and ischoose=true").Length >= 2;
            }
            else
            {
                ckbMultXMJL.Visible = false;
            }
            if (this.TBContext.DQInfo == "DQSydaZa")
            {
                if (CLBM == "A1" || CLBM == "A3")
                {
                    // Sydaza hides the missing-scan list for A1 and A3 unless this template code
                    // is in use.
                    if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "ZSFJSZSGZSY")
                    {
                        this.label4.Visible = false;
                        this.lblUnSM.Visible = false;
                    }
                    
                }
            }
            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYWFB" || this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "PYLHFB")
            {
                //基本信息资料表
                if (CLBM.StartsWith("A"))
                {
                    label4.Text = "相关扫描件";
                }
            }
            // Here the region is compared case-insensitively, unlike the exact checks above.
            if (this.TBContext.DQInfo.ToLower() == "dqanjinew" || this.TBContext.DQInfo.ToLower() == "dqanji")
            {
                if (CLBM == "A2")
                {
                    // This replaces the lblUnSM text set earlier; with no length limit, deeper
                    // codes are included, and names are made distinct through ToTable(true).
                    DataView dv3 = this.TBContext.ProjectFileInfo.ExecuteDataView("select * from NetZiLiao where CLBM like '" + CLBM + "%' and Depth=2 and CLBM!='A202'");//有统一格式的A202就去除了
                    string test = "";
                    DataTable dt = new DataTable();

                    dt = dv3.ToTable(true, new string[] { "CLMC" });
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        test += dt.Rows[i]["CLMC"].ToString()+",";
                    }

                    // This list uses an ASCII comma, not the full-width one used above.
                    lblUnSM.Text = test.TrimEnd(new char[] { ',' });
                }
                
            }
        }
    }
}

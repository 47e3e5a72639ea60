/*
 * Fills the material picker when it loads. It first sets up grid columns for the material code or
 * table and lists the sub-material names allowed for scanning. It then loads the table's rows with
 * an optional where clause and binds them through row filters. When a block-chain address is
 * configured and the code is A5, block-chain rows go to a tab of their own. The link column and
 * the layout depend on the project's template code.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using System.Linq;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.UI.RenvoNo
{
    public class ZhiLiaoSelector2 : TorveRex.UI.HyZhiLiao.ZhiLiaoSelector2
    {

        protected override void ZhiShengSelector2_Load(object sender, EventArgs e)
        {
            dgBasicInfo.Columns.Clear();
            string xmmc = "";
            string rowFilterStr = "";
            HyZhiLiaoManage z = new HyZhiLiaoManage();
            z.TBContext = TBContext;
            // Codes starting with "A" set TableName from CLBM; otherwise CLBM is filled from an
            // existing TableName, and when both are empty neither is set.
            if (!string.IsNullOrEmpty(CLBM) && CLBM.StartsWith("A"))
            {
                z.InitGrid(CLBM, out this.TableName, dgBasicInfo, out xmmc, out rowFilterStr, false);
            }
            else
            {
                if (!string.IsNullOrEmpty(TableName))
                {
                    z.InitGrid2(out this.CLBM, this.TableName, dgBasicInfo, out xmmc, out rowFilterStr);
                }
            }
            // The link column binds to ViewAddr, which the row query below supplies as the same
            // constant text on every row.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "KZYTHFJSZ")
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
            if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
            {
                dgvBlockChain.Columns.Clear();
                z.InitGrid(CLBM, out this.TableName, dgvBlockChain, out xmmc, out rowFilterStr, true);
                tabControl.Controls.Add(tabBlockChain);
                DataGridViewLinkColumn viewCol = new DataGridViewLinkColumn();
                viewCol.Name = "ViewAddr";
                viewCol.DataPropertyName = "ViewAddr";
                viewCol.HeaderText = "链接地址";
                viewCol.ReadOnly = true;
                viewCol.Width = 90;
                viewCol.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvBlockChain.Columns.Add(viewCol);
            }
            // The title uses the second grid column's header, so InitGrid or InitGrid2 must have
            // created at least two columns.
            lblTitle.Text = dgBasicInfo.Columns[1].HeaderText + "：";
            this.Text = groupBox1.Text = xmmc;
            string canSM = "";
            // Picks names of depth-2 codes exactly two characters longer than CLBM: for "A1" that
            // means four-character codes starting with "A1", such as "A101".
            string sql = "select CLMC from NetZiLiao where (CLBM like '" + CLBM + "%' and Depth=2 and (length(CLBM)-2)=" + (Convert.ToString(CLBM).Length) + ")";
            // These branches move A202 from the A2 list to the A1 list, and A702, A703 and A799
            // from the A7 list to the A10 list; the A1 and A10 ORs sit outside the bracketed
            // condition.
            if (CLBM == "A1")
            {
                sql += " or CLBM='A202'";
            }
            else if (CLBM == "A2")
            {
                sql += " and CLBM not in ('A202')";
            }else if (CLBM == "A7")
            {
                sql += "and CLBM  not in('A702','A703','A799')";
            }else if (CLBM == "A10")
            {
                sql += " or CLBM='A702' or CLBM='A703' or CLBM='A799'  ";
            }
            DataView dvSm = TBContext.ProjectFileInfo.ExecuteDataView(sql);
            // Names are joined with a full-width comma and the last one is trimmed off, which
            // leaves an empty label when no rows match.
            foreach (DataRowView r in dvSm)
            {
                canSM += r["CLMC"] + "，";
            }
            lblUnSM.Text = canSM.TrimEnd('，');
            var strwhere = "select *, '点击查看' as ViewAddr from " + TableName;
            // A tbwhere such as " and IsQKL is null" becomes "where 1=1  and IsQKL is null"; any
            // other text follows "where" directly.
            if (!string.IsNullOrEmpty(tbwhere))
            {
                if (tbwhere.TrimStart().StartsWith("and"))
                {
                    strwhere += " where 1=1 " + tbwhere;
                }
                else
                {
                    strwhere += " where " + tbwhere;
                }
            }
            this.dt = TBContext.ProjectFileInfo.ExecuteDataView(strwhere).Table;
            
            // DataColumnCollection.Add throws on a name that already exists, so the query result
            // must not already contain these two columns.
            dt.Columns.Add("ChooseImg", typeof(System.Drawing.Image));
            dt.Columns.Add("yxqShow");
            var view = new DataView(this.dt);
            // Node rows are hidden; for A2, rows whose HeGeZhengType matches 'B证' are hidden too.
            if (CLBM.Equals("A2"))
            {
                view.RowFilter = "IsNode=0 and HeGeZhengType not like 'B证'";
            }
            else
            {
                view.RowFilter = "IsNode=0";
            }
            //20200324  要求区块链数据独立显示
            if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP) && CLBM.Equals("A5"))
            {
                dgvBlockChain.AutoGenerateColumns = false;
                var bcView = new DataView(this.dt);
                bcView.RowFilter = "IsNode=0 and IsQKL is not null";
                this.dgvBlockChain.DataSource = bcView;
                // The main grid leaves out block-chain rows, which are shown on their own tab.
                view.RowFilter = "IsNode=0 and IsQKL is null";
            }

            dgBasicInfo.AutoGenerateColumns = false;
            dgBasicInfo.DataSource = view;
            // The shdate column is hidden when ColContainsVal returns false for the filtered view.
            if (!ColContainsVal(view, "shdate"))
            {
                dgBasicInfo.Columns["shdate"].Visible = false;
            }
            if (CLBM == "A1")
            {
                this.ckbMultXMJL.Visible = true;
                // Counts chosen non-node rows in the whole table, not just the filtered view; two
                // or more check ckbMultXMJL.
                this.ckbMultXMJL.Checked = dt.Select("isNode=0 and ischoose=true").Length >= 2;
            }
            else
            {
                this.ckbMultXMJL.Visible = false;
            }
            // For "KZYTHFJSZ", the same code that skips the link column, the second group box is
            // hidden and the grid fills an enlarged tab area.
            if(TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "KZYTHFJSZ")
            {
                groupBox2.Visible = false;
                tabControl.Size = new Size(849, 450);
                groupBox1.Size = new Size(849, 440);
                dgBasicInfo.Dock = DockStyle.Fill;
                dgBasicInfo.Columns["shdate"].Width = 140;
            }
           
        }
    }
}

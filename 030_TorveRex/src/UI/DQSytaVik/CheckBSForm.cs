/*
 * Shows bid-clearing check results for a project. Each method here takes over only when
 * TBContext.QDHandAreaPath is set; otherwise it hands the call unchanged to CheckBSBaseForm.
 * ShowLoad loads an HTML page into webBrowser1 and builds a three-root tree whose leaves, chosen
 * by the project's XMType, carry a table name in their Tag. Selecting a node makes
 * leftTree_AfterSelect open the SQLite file 123.db3 under TBContext.TemplateTmpPath, rebind the
 * unit-project combo when the root group changes, and call ShowTable. ShowTable either fills the
 * shared Name/Value `table` with error counts or sets grid columns and binds a filtered query.
 * CallQDCheck writes that same 123.db3 through ZtbQingBiaoProxy, and webBrowser1_DocumentCompleted
 * sends the current `table` to the page as JSON.
 */
using Alvorio.Data;
using TorveRex.UI.GenBiaoShu;
using TorveRex.Bizlogic;
using static TorveRex.Bizlogic.ProcessEventArgs;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;

namespace TorveRex.UI.DQSytaVik
{
    /// <summary>
    /// Each override in this class starts with the same empty-path check and returns right after
    /// calling the base member, so with no QDHandAreaPath the form keeps the base behaviour.
    /// </summary>
    [TBUIAttribute("-101", true)]
    public class CheckBSForm : CheckBSBaseForm
    {
        /// <summary>
        /// Builds the page and the navigation tree. The tree's last step sets SelectedNode, which
        /// raises leftTree_AfterSelect, so the first view is loaded before this method returns.
        /// </summary>
        public override void ShowLoad()
        {
            if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                base.ShowLoad();
                return;
            }
            // Script running in the loaded page can reach this form's public members through
            // window.external.
            this.webBrowser1.ObjectForScripting = this;
            // The template is read from the EpHtml folder beside the executable; its
            // DocumentCompleted handler later fills it with the summary rows.
            string ClearTemplate = Application.StartupPath + @"\EpHtml\QingBiaoCheck.html";
            this.webBrowser1.Url = new Uri(ClearTemplate);

            // Root order is significant: the index of each root (0 results, 1 tender list, 2 bid
            // list) is the third AddNode argument and the group number NoNo computed in
            // leftTree_AfterSelect.
            this.leftTree.Nodes.Clear();
            Font fontNode = new Font(this.leftTree.Font, FontStyle.Bold);
            this.leftTree.Nodes.Add("清标结果查看  ").NodeFont = fontNode;
            this.leftTree.Nodes.Add("招标清单查看  ").NodeFont = fontNode;
            this.leftTree.Nodes.Add("投标清单查看  ").NodeFont = fontNode;

            // XMType selects the set of leaves. Values "1", "2", "3" and "5" are handled. Any
            // other value leaves the three roots without children, and then only the root is
            // selected below.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                // Several leaves share the tag QD_Eval_Errors. ShowTable tells them apart only by
                // node text, so these titles must match its switch cases exactly or the grid shows
                // every error row unfiltered.
                this.AddNode("清标结果汇总", "QBHZ", 0);
                this.AddNode("清单符合性检查", "QD_Eval_Errors", 0);
                // This leaf reuses the bid list table under root 0. ShowTable adds a Dj=0 filter
                // only for this exact title.
                this.AddNode("清单单价为零一览表", "QD_TB_QingDan", 0);
                this.AddNode("措施项目符合性检查", "QD_Eval_Errors", 0);
                this.AddNode("其他项目符合性检查", "QD_Eval_Errors", 0);
                this.AddNode("取费检查", "QD_Eval_Errors", 0);
                this.AddNode("计算错误检查", "QD_Eval_Errors", 0);

                this.AddNode("分部分项工程清单", "QD_ZB_QingDan", 1);
                this.AddNode("其他项目清单", "QD_ZB_QiTaXm", 1);
                this.AddNode("暂列金额明细表", "QD_ZB_ZanLieJe", 1);
                this.AddNode("材料暂估单价表", "QD_ZB_CaiLiaoZg", 1);
                this.AddNode("专业工程暂估价表", "QD_ZB_ZhuanYeGczg", 1);
                this.AddNode("计日工表", "QD_ZB_JiRiGmx", 1);
                this.AddNode("总承包服务费计价表", "QD_ZB_ZongChengBfwf", 1);
                this.AddNode("发包人供应材料一览表", "QD_ZB_FaBaoRgycl", 1);
                this.AddNode("规费、税金项目清单与计价表", "QD_ZB_GuiFeiSj", 1);

                // Both "单位工程费汇总表" and the last leaf of this group are tagged QD_TB_FeiYongWj.
                // ShowTable picks a different column set for the fee-and-tax title.
                this.AddNode("工程项目总价表", "QD_TB_GuiFeiSj", 2);
                this.AddNode("单位工程费汇总表", "QD_TB_FeiYongWj", 2);
                this.AddNode("分部分项清单计价表", "QD_TB_QingDan", 2);
                this.AddNode("其他项目清单计价表", "QD_TB_QiTaXm", 2);
                this.AddNode("暂列金额明细表", "QD_TB_ZanLieJe", 2);
                this.AddNode("材料暂估单价表", "QD_TB_CaiLiaoZg", 2);
                this.AddNode("专业工程暂估价表", "QD_TB_ZhuanYeGczg", 2);
                this.AddNode("计日工表", "QD_TB_JiRiGmx", 2);
                this.AddNode("总承包服务费计价表", "QD_TB_ZongChengBfwf", 2);
                this.AddNode("规费、税金项目清单与计价表", "QD_TB_FeiYongWj", 2);

            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                // XMType "2" offers only two error views and three list tables per side.
                this.AddNode("清标结果汇总", "QBHZ", 0);
                this.AddNode("清单符合性检查", "QD_Eval_Errors", 0);
                this.AddNode("计算错误检查", "QD_Eval_Errors", 0);
                this.AddNode("工程量清单表", "QD_ZB_QingDan", 1);
                this.AddNode("计日工明细", "QD_ZB_JiRiGmx", 1);
                this.AddNode("甲评材料供应一览表", "QD_ZB_FaBaoRgycl", 1);
                this.AddNode("工程项目总价表", "QD_TB_GuiFeiSj", 2);
                this.AddNode("工程量清单表", "QD_TB_QingDan", 2);
                this.AddNode("计日工明细", "QD_TB_JiRiGmx", 2);
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                // XMType "3" has no calculation-error leaf.
                this.AddNode("清标结果汇总", "QBHZ", 0);
                this.AddNode("清单符合性检查", "QD_Eval_Errors", 0);
                this.AddNode("分部分项工程清单", "QD_ZB_QingDan", 1);
                this.AddNode("工程项目总价表", "QD_TB_GuiFeiSj", 2);
                this.AddNode("单位工程费汇总表", "QD_TB_FeiYongWj", 2);
                this.AddNode("分部分项清单计价表", "QD_TB_QingDan", 2);
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
            {
                // XMType "5" shows a single list table on each side.
                this.AddNode("清标结果汇总", "QBHZ", 0);
                this.AddNode("清单符合性检查", "QD_Eval_Errors", 0);
                this.AddNode("计算错误检查", "QD_Eval_Errors", 0);
                this.AddNode("工程量清单表", "QD_ZB_QingDan", 1);
                this.AddNode("工程量清单报价表", "QD_TB_QingDan", 2);
            }

            // Example: for XMType "1" the first child of root 0 is the QBHZ leaf, so it is
            // selected and the summary shows. For an unhandled XMType root 0 has no children, the
            // root itself stays selected, and AfterSelect shows the summary through the NoNo of
            // -1.
            this.leftTree.ExpandAll();
            //选择第一个节点
            this.leftTree.SelectedNode = this.leftTree.Nodes[0];
            this.leftTree.AutoScrollOffset = new Point(0, 0);
            if (this.leftTree.Nodes[0].Nodes.Count > 0)
            {
                this.leftTree.SelectedNode = this.leftTree.Nodes[0].Nodes[0];
            }
        }

        /// <summary>
        /// Decides which panel is visible for the selected node. It then opens the result database
        /// and passes the title, table tag and group number to ShowTable, closing the connection
        /// whatever happens.
        /// </summary>
        protected override void leftTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                base.leftTree_AfterSelect(sender, e);
                return;
            }
            TreeNode Node = e.Node;
            string Title = Node.Text ;
            string TableName = Node.Tag != null ? Node.Tag.ToString() : "";

            // The tree is two levels deep. Roots get -1; a leaf gets its parent's position among
            // the roots, 0, 1 or 2.
            int NoNo = Node.Parent == null ? -1 : leftTree.Nodes.IndexOf(Node.Parent);

            // Roots and the QBHZ leaf both end in the summary view. The table name is forced to
            // QBHZ so a root node, whose Tag is empty, still reaches the summary branch of
            // ShowTable.
            if (NoNo == -1 || TableName == "QBHZ")
            {
                panBasicInfo.Visible = true;
                dgDataShow.Visible = false;
                cbxDWGC.Visible = false;
                label1.Text = "清标结果汇总";
                TableName = "QBHZ";
            }
            else
            {
                panBasicInfo.Visible = false;
                dgDataShow.Visible = true;

                // Error and check views under root 0 span all unit projects, so the unit-project
                // combo is shown only for the tender and bid list groups.
                if (NoNo == 0)
                {
                    cbxDWGC.Visible = false;
                }
                else
                {
                    cbxDWGC.Visible = true;
                }
                label1.Text = Title;
            }

            // TemplateTmpPath is joined to the file name without a separator, so it must already
            // end with one. If the file does not exist yet (no check has been run), the panel
            // visibility above has changed but nothing is bound.
            string File = TBContext.TemplateTmpPath + "123.db3";
            if (!System.IO.File.Exists(File))
            {
                return;
            }
            DB db = new DB(File, "", ProviderType.SQLite);
            try
            {

                // cbxDWGC.Tag remembers the group of the previous selection and must hold an
                // integer before the first call; otherwise int.Parse throws and the catch below
                // reports it. Example: moving from a root-1 leaf to another root-1 leaf keeps the
                // combo and its selected unit; moving to root 2 rebinds it.
                int DWGCTag = int.Parse(cbxDWGC.Tag.ToString());
                if (NoNo != DWGCTag)
                {
                    if (NoNo == 1)
                    {
                        // Lists the unit projects with a non-empty name whose BiaoDuanGuid is the
                        // literal 'Test' and whose GCType is '3'. The display text is the name and
                        // the value used in ShowTable's filter is DanWeiGcNo.
                        DataView dv = db.ExecuteDataView("select * from  QD_ZB_DanWeiGc where BiaoDuanGuid='Test' and DanWeiGCName<>'' and DanWeiGCName  is not null and GCType='3'");
                        cbxDWGC.DataSource = dv;

                        cbxDWGC.DisplayMember = "DanWeiGCName";
                        cbxDWGC.ValueMember = "DanWeiGcNo";
                    }
                    else if (NoNo == 2)
                    {
                        DataView dv = db.ExecuteDataView("select * from  QD_ZB_DanWeiGc where BiaoDuanGuid='Test' and DanWeiGCName<>'' and DanWeiGCName  is not null and GCType='3'");
                        cbxDWGC.DataSource = dv;
                        cbxDWGC.DisplayMember = "DanWeiGCName";
                        cbxDWGC.ValueMember = "DanWeiGcNo";
                    }
                }
                // Stored after the rebind so the next selection can compare against this group.
                cbxDWGC.Tag = NoNo;
                ShowTable(Title, TableName, NoNo, db);
            }
            catch (Exception ex)
            {
                // Any failure in parsing the tag, querying or building the view is shown to the
                // user instead of propagating out of the event.
                MsgBox.ShowError("查询结果失败!" + ex.Message);
            }
            finally
            {
                // Runs on success and failure alike, so each selection releases the SQLite
                // connection it opened.
                db.CloseConn();
            }
        }
        /// <summary>
        /// Fills the right-hand area for one tree node. tp is the group number from
        /// leftTree_AfterSelect. The summary branch only fills `table` for the web page and
        /// returns; every other branch sets grid columns and a WHERE clause and falls through to
        /// the shared query at the end.
        /// </summary>
        protected override void ShowTable(string Title, string TableName, int tp, DB db)
        {
            if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                base.ShowTable(Title, TableName, tp, db);
                return;
            }

            // A leaf with no Tag produces an empty table name and leaves the current grid as it
            // is, apart from nothing being rebound.
            if (string.IsNullOrEmpty(TableName))

            {
                return;
            }

            string Where = "";
            // Columns are rebuilt on every call because each table has its own column set.
            dgDataShow.Columns.Clear();

            // Every root-0 or root selection replaces `table` with a new empty Name/Value table,
            // even when the chosen view is a grid. The page only receives what the latest such
            // call built.
            if (tp == 0 || tp == -1)
            {
                table = new DataTable();
                table.Columns.Add("Name");
                table.Columns.Add("Value");

                if (TableName == "QBHZ")
                {

                    // With no rows in QD_BiaoDuan no check has produced data, so each count is
                    // shown as "-" instead of a number.
                    if (db.ExecuteToInt("select count(1) from QD_BiaoDuan") == 0)
                    {
                        // Only XMType "1", "2" and "5" add summary rows; for "3" the summary stays
                        // empty.
                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                        {
                            AddRow("清单符合性检查错误：", "-");
                            AddRow("清单单价为零检查错误：", "-");
                            AddRow("措施项目符合性检查错误：", "-");
                            AddRow("其他项目符合性检查错误：", "-");
                            AddRow("取费检查错误：", "-");
                            AddRow("计算错误检查：", "-");
                        }
                        else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
                        {
                            AddRow("计算错误检查：", "-");
                        }
                    }
                    else
                    {

                        if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                        {
                            // Each count uses the same IsOK and ErrorCode filter as the matching
                            // QD_Eval_Errors leaf, so the number shown here equals the row count
                            // of that leaf's grid. The zero-price count likewise matches the Dj=0
                            // view.
                            string sql = "select count(1) from QD_Eval_Errors where IsOK = '0' and ErrorCode='10'";
                            txtQDFHX = db.ExecuteToString(sql);
                            AddRow("清单符合性检查错误：", txtQDFHX);

                            sql = "select count(1) from QD_TB_QingDan WHERE Dj=0";
                            txtQDDJ = db.ExecuteToString(sql);
                            AddRow("清单单价为零检查错误：", txtQDDJ);

                            sql = "select count(1) from QD_Eval_Errors where IsOK = '0' and ErrorCode='11'";
                            txtCSXM = db.ExecuteToString(sql);
                            AddRow("措施项目符合性检查错误：", txtCSXM);

                            sql = "select count(1) from QD_Eval_Errors where IsOK = '0' and ErrorCode='12'";
                            txtQTXM = db.ExecuteToString(sql);
                            AddRow("其他项目符合性检查错误：", txtQTXM);

                            sql = "select count(1) from QD_Eval_Errors where IsOK = '0' and (ErrorCode='20' or ErrorCode='21')";
                            txtQF = db.ExecuteToString(sql);
                            AddRow("取费检查错误：", txtQF);

                            sql = "select count(1) from QD_Eval_Errors where IsOK = '0' and (ErrorCode='34' or ErrorCode='35' or ErrorCode='36' or ErrorCode='37')";
                            txtJS = db.ExecuteToString(sql);
                            AddRow("清单错误检查：", txtJS);

                        }
                        else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2" || TBContext.ProjectFileInfo.CurrentProject.XMType == "5")
                        {
                            string sql = "select count(1) from QD_Eval_Errors where IsOK = '0' and (ErrorCode='34' or ErrorCode='35' or ErrorCode='36' or ErrorCode='37')";
                            txtJS = db.ExecuteToString(sql);
                            AddRow("计算错误检查：", txtJS);
                        }

                    }
                    // The summary lives in the web page, not the grid, so the grid query below is
                    // skipped.
                    return;
                }
                else if (TableName == "QD_Eval_Errors")
                {
                    // Error codes per view: 10 list conformity, 11 measures items, 12 other items,
                    // 20 or 21 fee charging, and 34 to 37 calculation. A title that matches no
                    // case leaves Where empty and lists all rows of QD_Eval_Errors.
                    switch (Title)
                    {
                        case "清单符合性检查":
                            Where = " where IsOK = '0' and ErrorCode='10'";
                            break;
                        case "措施项目符合性检查":
                            Where = " where IsOK = '0' and ErrorCode='11'";
                            break;
                        case "其他项目符合性检查":
                            Where = " where IsOK = '0' and ErrorCode='12'";
                            break;
                        case "取费检查":
                            Where = " where IsOK = '0' and (ErrorCode='20' or ErrorCode='21')";
                            break;
                        case "计算错误检查":
                            Where = " where IsOK = '0' and (ErrorCode='34' or ErrorCode='35' or ErrorCode='36' or ErrorCode='37')";
                            break;
                    }
                    AddColumn(dgDataShow, "单位工程编号", "DanWeiGCNo", -2);
                    AddColumn(dgDataShow, "单位工程名称", "DanWeiGCName", -2);
                    AddColumn(dgDataShow, "清单项编码", "Bh", -2);
                    AddColumn(dgDataShow, "清单项名称", "Mc", -2);
                    AddColumn(dgDataShow, "错误描述", "Summary", -2);
                    AddColumn(dgDataShow, "错误类型", "ErrorCode", -2);
                    AddColumn(dgDataShow, "错误项", "StrError", -2);
                    AddColumn(dgDataShow, "正确项", "StrRight", -2);

                }
                else if (TableName == "QD_TB_QingDan")
                {
                    // Under root 0 this table is narrowed to zero-price items. Under root 2 the
                    // same columns are shown without a filter.
                    if (Title.Equals("清单单价为零一览表"))
                    {
                        Where = " where Dj=0";
                    }
                    AddTBQingDanColumns();
                }
            }
            else if (tp == 1)
            {
                // Limits rows to the unit project chosen in the combo, doubling any single quote
                // so the value stays one SQL literal, e.g. A'B becomes 'A''B'. With no selection
                // the null-conditional chain yields null, and the clause becomes DanWeiGcNo=''.
                Where = " where  DanWeiGcNo='" + cbxDWGC.SelectedValue?.ToString()?.Replace("'", "''") + "'";
                // Each branch below sets only the grid columns for one tender-side table.
                // AutoGenerateColumns is switched off later, so any table column not added here
                // stays hidden.
                if (TableName == "QD_ZB_QingDan")
                {
                    AddColumn(dgDataShow, "序号", "Row_id", 50);
                    AddColumn(dgDataShow, "清单编码", "Bh", 100);
                    AddColumn(dgDataShow, "项目名称", "Mc", 100);
                    AddColumn(dgDataShow, "项目特征", "Xmtz", -2);
                    AddColumn(dgDataShow, "计量单位", "Dw", 60);
                    AddColumn(dgDataShow, "工程数量", "Sl", 100, "0.000");

                }
                else if (TableName == "QD_ZB_QiTaXm")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "项目名称", "Mc", -2);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "计量单位", "DW", 100);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                }
                else if (TableName == "QD_ZB_ZanLieJe")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "项目名称", "Mc", -2);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "计量单位", "Dw", 100);
                    AddColumn(dgDataShow, "暂定金额(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                    
                }
                else if (TableName == "QD_ZB_CaiLiaoZg")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "材料、名称、规格型号", "Mc", 200);
                    AddColumn(dgDataShow, "计量单位", "Dw", 100);
                    AddColumn(dgDataShow, "单价(元)", "Dj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                
                }
                else if (TableName == "QD_ZB_ZhuanYeGczg")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "工程名称", "Mc", 100);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "工程内容", "Gcnr", -2);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
               
                }
                else if (TableName == "QD_ZB_JiRiGmx")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "名称", "Mc", -2);
                    AddColumn(dgDataShow, "单位", "Dw", 50);
                    AddColumn(dgDataShow, "暂定数量(确认)", "Sl", 100);
                    AddColumn(dgDataShow, "综合单价(确认)", "Dj", 100);
                    AddColumn(dgDataShow, "合价(确认)", "Hj", 100);
                }
                else if (TableName == "QD_ZB_ZongChengBfwf")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 50);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "工程名称", "Mc", 100);
                    AddColumn(dgDataShow, "项目价值(元)", "Xmjz", 100);
                    AddColumn(dgDataShow, "服务内容", "Fwnr", -2);
                    AddColumn(dgDataShow, "费率(%)", "Fl", 100);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 100);
                }
                else if (TableName == "QD_ZB_FaBaoRgycl")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 50);
                    AddColumn(dgDataShow, "材料编码", "Bh", 100);
                    AddColumn(dgDataShow, "材料名称", "Mc", 100);
                    AddColumn(dgDataShow, "规格、型号等特殊要求", "Gg", -2);
                    AddColumn(dgDataShow, "单位", "Dw", 50);
                    AddColumn(dgDataShow, "数量", "Sl", 50);
                    AddColumn(dgDataShow, "单价(元)", "Dj", 100);
                    AddColumn(dgDataShow, "合价(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                }
                else if (TableName == "QD_ZB_GuiFeiSj")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 50);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "名称", "Mc", 100);
                    AddColumn(dgDataShow, "费率", "Fl", 100);
                }
            }
            else if (tp == 2)
            {
                // Same unit-project filter as the tender group, applied to the bid-side tables.
                Where = " where  DanWeiGcNo='" + cbxDWGC.SelectedValue?.ToString()?.Replace("'", "''") + "'";
                if (TableName == "QD_TB_GuiFeiSj")
                {
                    AddColumn(dgDataShow, "序号", "Row_ID", 50);
                    AddColumn(dgDataShow, "单位工程名称", "DanWeiGcName", -2);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 100);
                    AddColumn(dgDataShow, "暂估价", "Zgj", 100);
                }
                else if (TableName == "QD_TB_FeiYongWj" && !Title.Equals("规费、税金项目清单与计价表"))
                {
                    AddColumn(dgDataShow, "序号", "Xh", 50);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", -2);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "汇总内容", "Mc", -2);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 150);
                    AddColumn(dgDataShow, "其中：暂估价(元)", "Zgj", 150);
                }
                else if (TableName == "QD_TB_QingDan")
                {
                    AddTBQingDanColumns();
                }
                else if (TableName == "QD_TB_QiTaXm")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "项目名称", "Mc", -2);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "计量单位", "Dw", 100);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                }
                else if (TableName == "QD_TB_ZanLieJe")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "项目名称", "Mc", -1);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "计量单位", "Dw", 100);
                    AddColumn(dgDataShow, "暂定金额(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                }
                else if (TableName == "QD_TB_CaiLiaoZg")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", -2);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "材料名称", "Mc", 200);
                    AddColumn(dgDataShow, "规格型号等要求", "Gg", 100);
                    AddColumn(dgDataShow, "计量单位", "Dw", 100);
                    AddColumn(dgDataShow, "数量", "Sl", 100);
                    AddColumn(dgDataShow, "单价(元)", "Dj", 100);
                    AddColumn(dgDataShow, "合价(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                }
                else if (TableName == "QD_TB_ZhuanYeGczg")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "工程名称", "Mc", 100);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "名称", "Mc", 100);
                    AddColumn(dgDataShow, "工程内容", "Gcnr", -2);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 100);
                    AddColumn(dgDataShow, "备注", "Bz", -2);
                  
                }
                else if (TableName == "QD_TB_JiRiGmx")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 100);
                    AddColumn(dgDataShow, "名称", "Mc", -2);
                    AddColumn(dgDataShow, "单位", "Dw", 50);
                    AddColumn(dgDataShow, "暂定数量(确认)", "Sl", 100);
                    AddColumn(dgDataShow, "综合单价(确认)", "Dj", 100);
                    AddColumn(dgDataShow, "合价(确认)", "Hj", 100);
                }
                else if (TableName == "QD_TB_ZongChengBfwf")
                {
                    AddColumn(dgDataShow, "序号", "Xh", 50);
                    AddColumn(dgDataShow, "工程名称", "DanWeiGCName", 100);
                    AddColumn(dgDataShow, "工程编号", "DanWeiGCNo", 100);
                    AddColumn(dgDataShow, "名称", "Mc", -2);
                    AddColumn(dgDataShow, "项目价值(元)", "Xmjz", 100);
                    AddColumn(dgDataShow, "服务内容", "Fwnr", -2);
                    AddColumn(dgDataShow, "费率(%)", "Fl", 100);
                    AddColumn(dgDataShow, "金额(元)", "Hj", 100);
                }
                else if (TableName == "QD_TB_FeiYongWj")
                {
                    AddColumn(dgDataShow, "序号", "Row_ID", 50);
                    AddColumn(dgDataShow, "项目名称", "Mc", 100);
                    AddColumn(dgDataShow, "计算基础", "JsJc", 100);
                    AddColumn(dgDataShow, "费率(%)", "Fl", 100);
                    AddColumn(dgDataShow, "金额(元)", "Hj", -2);
                }
            }

            // With automatic columns off, only the columns added above appear, bound through their
            // property names.
            dgDataShow.AutoGenerateColumns = false;
            // The table name comes from the node Tag (or QBHZ-free branches above) and the filter
            // from the branch taken. Example: a root-1 leaf tagged QD_ZB_JiRiGmx with unit 01 runs
            // select * from QD_ZB_JiRiGmx with the filter where DanWeiGcNo='01'.
            DataView dv = db.ExecuteDataView("select * from " + TableName + " " + Where);
            // The view is passed to ReplaceErrorTypeCode before binding, so the grid shows
            // whatever values that call leaves in it.
            ReplaceErrorTypeCode(dv);
            // Rows grow to fit every cell, so long text such as item features or error
            // descriptions is not cut off.
            dgDataShow.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            dgDataShow.DataSource = dv;
        }

        /// <summary>
        /// Adds the grid columns of the bid list table QD_TB_QingDan.
        /// </summary>
        private void AddTBQingDanColumns()
        {
            // Shared by the root-0 zero-price view and the root-2 bid list view, so both show
            // these eight columns in the same order.
            AddColumn(dgDataShow, "序号", "Row_ID", 50);
            AddColumn(dgDataShow, "清单编码", "QingDanNO", 100);
            AddColumn(dgDataShow, "项目名称", "QingDanName", 100);
            AddColumn(dgDataShow, "项目特征", "Xmtz", -2);
            AddColumn(dgDataShow, "计量单位", "Dw", 50);
            AddColumn(dgDataShow, "工程数量", "Sl", 100);
            AddColumn(dgDataShow, "综合单价", "Dj", 100);
            AddColumn(dgDataShow, "其中：暂估价", "Zgj", 100);
        }
        /// <summary>
        /// Runs the clearing check for the given tender and bid list XML and writes its results
        /// into 123.db3, the file every view in this form reads. In this branch only the first two
        /// XML arguments are passed on.
        /// </summary>
        public override void CallQDCheck(string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo)
        {
            if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                base.CallQDCheck(ZBQDXML, TBQDXML, BDQDXML, DQInfo);
                return;
            }
            // Same path as in leftTree_AfterSelect and webBrowser1_DocumentCompleted, so the views
            // read exactly what this check writes.
            string JLLOutSolePath = TBContext.TemplateTmpPath + "123.db3";
            try
            {
                // Sets up a 0-to-100 progress display; the check reports 30 when it starts and 100
                // when it is done.
                TBContext.FireInitProcessBar(CheckName, 0, 100, ProcessEventArgs.SowType.InfoAPercent, false);
                TBContext.FireDoProcess("开始清标", 30m);
                ZtbQingBiaoProxy proxy = new ZtbQingBiaoProxy();
                // The proxy receives the hand-area path, both XML strings, the output database
                // path and an empty last argument. It returns a QingBiaoInfo whose ErrorInfo is
                // non-empty on failure.
                QingBiaoInfo qbinfo = proxy.DoQingBiao(TBContext.QDHandAreaPath, ZBQDXML, TBQDXML, JLLOutSolePath, "");
                // A reported error is turned into an exception so it follows the same
                // log-and-message path as a thrown one.
                if (!string.IsNullOrEmpty(qbinfo.ErrorInfo))
                {
                    throw new Exception(qbinfo.ErrorInfo);
                }
                TBContext.FireDoProcess("完成", 100m);
                // The progress display is ended on both the success and the error path, so it
                // never stays open after the call.
                TBContext.FireProcessEnd();
            }
            catch (Exception ce)
            {
                // The full exception goes to the log; the user sees only the check name and the
                // message.
                Golobal.Log.Error("清标出错", ce);
                MsgBox.ShowError(CheckName + "出错：" + ce.Message);
                TBContext.FireProcessEnd();
            }
        }
        /// <summary>
        /// Fills the loaded HTML page once: it enables the page's button with the QD_BiaoDuan row
        /// count when there is data and inserts the summary rows from `table`.
        /// </summary>
        public override void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
            {
                base.webBrowser1_DocumentCompleted(sender, e);
                return;
            }
            // DocumentCompleted also fires for frames and other navigations inside the page; only
            // the event for the form's own URL is handled.
            if (e.Url.ToString() != this.webBrowser1.Url.ToString()) return;
            // Script calls need the document to be fully loaded.
            if (this.webBrowser1.ReadyState != WebBrowserReadyState.Complete) return;
            string File = TBContext.TemplateTmpPath + "123.db3";
            if (!System.IO.File.Exists(File))
            {
                return;
            }
            DB db = new DB(File, "", ProviderType.SQLite);
            int Num = 0;
            // The same count ShowTable uses to choose between real numbers and "-" placeholders.
            Num = db.ExecuteToInt("select count(*) from QD_BiaoDuan");
            if (Num > 0)
            {
                // With no rows in QD_BiaoDuan the page's RefreshButton function is not called.
                webBrowser1.Document.InvokeScript("RefreshButton", new object[] { Num });
            }
            // Sends whatever `table` holds now, normally the summary rows built by the first
            // selection in ShowLoad, serialized as JSON to the page's InsertRow function.
            webBrowser1.Document.InvokeScript("InsertRow", new object[] { JSONHelper.JsonSerializer(table) });
        }
    }
}

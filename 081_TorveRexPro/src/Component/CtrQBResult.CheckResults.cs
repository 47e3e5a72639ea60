/*
 * Fills the result tabs of a check-result control when tree nodes or result items are clicked.
 * Each node handler cuts the node text at its first "(" and routes by that text, or by the node's
 * tag, to a routine that fills a grid from a DataTable or a flow panel of result items, then calls
 * formHelper.InitPage to show the target tab. The smart-review routines read lstZnpsInfo,
 * checkInfo and the OCR list on TBContext.CheckBSManage, and a clicked result item redraws the
 * detail panel from the OcrData in its Tag. Handlers take either real mouse args or a null e with
 * the node itself as sender, so they can also be called directly.
 */
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TalreNex.Template;
using System;
using System.Data;
using System.Windows.Forms;
using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.EntityPro;
using TorveRex.Pro.Component.QingBiao;
using System.Linq;
using System.Drawing;
using System.Collections.Generic;

namespace TorveRex.Pro.Component
{
    public partial class CtrQBResult : DSkinUserControl
    {
        #region main
        /// <summary>
        /// Does nothing while the tab named "CheckTab" is selected; otherwise passes the trimmed
        /// node text and the raw node tag to ShowTechCheckResult.
        /// </summary>
        protected void ChangeTechResult(object sender, DuiMouseEventArgs e)
        {
            //只切换显示checkShow下的树解构
            if (ResultTabControl.SelectedTab.Name == "CheckTab")
            {
                return;
            }
            // With a null e the sender must be a DSkinTreeViewNode, or the cast throws.
            string nodeText = e == null ? ((DSkinTreeViewNode)sender).Text : e.OriginalSource.Text;
            object checkTagObj = e == null ? ((DSkinTreeViewNode)sender).Tag : e.OriginalSource.Tag;
            if (!String.IsNullOrEmpty(nodeText))
            {
                // Cuts at the first "(": for "Item(3)" IndexOf gives 4 and the name becomes
                // "Item"; text with no "(" is kept whole.
                int index = nodeText.IndexOf("(") > -1 ? nodeText.IndexOf("(") : nodeText.Length;
                nodeText = nodeText.Substring(0, index);
                ShowTechCheckResult(nodeText, checkTagObj);
            }
        }
        /// <summary>
        /// Same text trimming as ChangeTechResult, but with no tab check, and the item code comes
        /// from the node's tag.
        /// </summary>
        protected void ChangZnpsResult(object sender, DuiMouseEventArgs e)
        {
            string nodeText = e == null ? ((DSkinTreeViewNode)sender).Text : e.OriginalSource.Text;
            object checkTagObj = e == null ? ((DSkinTreeViewNode)sender).Tag : e.OriginalSource.Tag;
            if (!String.IsNullOrEmpty(nodeText))
            {
                int index = nodeText.IndexOf("(") > -1 ? nodeText.IndexOf("(") : nodeText.Length;
                nodeText = nodeText.Substring(0, index);
                // The tag must be a non-null TemplateNodeTagClass; its CheckTag is the code
                // matched against CheckItemValue in lstZnpsInfo.
                TemplateNodeTagClass templateNodeTag = (TemplateNodeTagClass)checkTagObj;
                ShowZnpsCheckResult(nodeText, templateNodeTag.CheckTag);
            }
        }

        /// <summary>
        /// Picks one of two layouts by the IfIntelligentCheck flag of the function context for the
        /// last checked function code: a summary grid on tabZnpsResultNew, or per-item panels with
        /// OCR details on tabZnpsResult.
        /// </summary>
        private void ShowZnpsCheckResult(string itemName, string itemCode)
        {
            if (TBContext.FuncContext[TBContext.CheckBSManage.LastCheckFuncCode].BasicDB.IfIntelligentCheck)
            {
                // Only the first entry whose CheckItemValue equals itemCode is shown; later
                // duplicates are ignored, and no match leaves the labels and tab unchanged.
                var lstCurShowZnpsInfo = lstZnpsInfo.Where(o => o.CheckItemValue == itemCode).ToList();
                var curShowZnpsInfo = lstCurShowZnpsInfo.Count > 0 ? lstCurShowZnpsInfo.ToList()[0] : null;
                if (curShowZnpsInfo != null)
                {
                    ZnpsLableTitle.Text = curShowZnpsInfo.AsscessItemValue;
                    lableZnpsYQ.Text = TBContext.CheckBSManage.GetReviewStandard(checkInfo, curShowZnpsInfo.AsscessItemValue);
                    // With no markList the method stops after the title and standard are set, so
                    // the status label keeps its old text and the tab is not switched.
                    if (curShowZnpsInfo.markList == null) { return; }
                    lableZnpsResult.Text = curShowZnpsInfo.markList.status;
                    // Only the exact status "合规" gets the green style; any other status, empty
                    // included, is shown red.
                    if (lableZnpsResult.Text == "合规")
                    {
                        lableZnpsResult.ForeColor = Color.FromArgb(13, 178, 129);
                        lableZnpsResult.BackColor = Color.FromArgb(219, 234, 213);
                    }
                    else
                    {
                        lableZnpsResult.ForeColor = Color.Red;
                        lableZnpsResult.BackColor = Color.FromArgb(249, 215, 217);

                    }
                    // Calls the grid overload, which rebuilds ZnpsResultGridList from the formula
                    // details.
                    ShowZnpsCheckResult(curShowZnpsInfo.markList.formuladetail);
                    formHelper.InitPage(this.tabZnpsResultNew, this.ResultTabControl.TabPages, this.ResultTabControl);
                }
            }
            else
            {
                // Both panels are emptied first so repeated clicks do not stack old items under
                // new ones.
                if (fpnlZS.Controls.Count > 0)
                {
                    fpnlZS.Controls.Clear();
                }
                if (fpnlZSDetail.Controls.Count > 0)
                {
                    fpnlZSDetail.Controls.Clear();
                }
                var lstCurShowZnpsInfo = lstZnpsInfo.Where(o => o.CheckItemValue == itemCode).ToList();
                var curShowZnpsInfo = lstCurShowZnpsInfo.Count > 0 ? lstCurShowZnpsInfo.ToList()[0] : null;
                if (curShowZnpsInfo != null)
                {
                    lblCheckBZ.Text = TBContext.CheckBSManage.GetReviewStandard(checkInfo, curShowZnpsInfo.AsscessItemValue);
                    // This return also skips the InitPage call at the end, so the panels stay
                    // cleared without switching the tab.
                    if (curShowZnpsInfo.markList == null) { return; }
                    List<Formuladetail> lstShowZnps = curShowZnpsInfo.markList.formuladetail;
                    List<OcrData> lstFirstOcrInfo = new List<OcrData>();
                    foreach (Formuladetail oneDetail in lstShowZnps)
                    {
                        // The result counts as passed only when it equals "true" in any letter
                        // case; a null result throws.
                        var checkPass = oneDetail.result.ToLower() == "true" ? true : false;
                        // Input and OCR values are joined with a comma, so "A" and "B" give "A,B".
                        var reasonMsg = oneDetail.reason.inputvalue + "," + oneDetail.reason.ocrvalue;
                        ZnpsResultItem oneZnpsResult = new ZnpsResultItem(fpnlZS.Width, oneDetail.name, reasonMsg, checkPass);
                        if (!String.IsNullOrEmpty(oneDetail.attachGuid))
                        {
                            // The OCR record is matched by FileName equal to the detail's
                            // attachGuid, and only the first match is used.
                            var lstOcrInfo = TBContext.CheckBSManage.OcrDataList.Where(o => o.FileName == oneDetail.attachGuid).ToList();
                            var oneOcrInfo = lstOcrInfo.Count > 0 ? lstOcrInfo.ToList()[0] : null;
                            if (oneOcrInfo != null)
                            {
                                lstFirstOcrInfo.Add(oneOcrInfo);
                                // The same OcrData goes on the item and on its three child
                                // controls, so a click on any of them reaches OneZsItem_MouseClick
                                // with a usable Tag.
                                oneZnpsResult.Tag=oneZnpsResult.lblMsgTitle.Tag = oneZnpsResult.lblMsgDetail.Tag = oneZnpsResult.picResult.Tag = oneOcrInfo;
                                //绑定Click事件
                                oneZnpsResult.MouseClick += OneZsItem_MouseClick;
                                oneZnpsResult.lblMsgTitle.MouseClick += OneZsItem_MouseClick;
                                oneZnpsResult.lblMsgDetail.MouseClick += OneZsItem_MouseClick;
                                oneZnpsResult.picResult.MouseClick += OneZsItem_MouseClick;
                            }
                        }
                        // A 30-pixel bottom margin separates stacked items in the flow panel.
                        oneZnpsResult.Margin=new Padding(0,0,0,30);
                        fpnlZS.Controls.Add(oneZnpsResult);
                    }
                    // The first item that has OCR data is shown in the detail panel by default;
                    // when none has any, only the detail header label is hidden.
                    if (lstFirstOcrInfo.Count > 0)
                    {
                        RefreshZsDetailInfo(lstFirstOcrInfo[0]);
                    }
                    else
                    {
                        lblSbmxH.Visible = false;
                    }
                }
                // Runs even when no entry matched itemCode, showing the tab with both panels
                // empty.
                formHelper.InitPage(this.tabZnpsResult, this.ResultTabControl.TabPages, this.ResultTabControl);
            }

        }

        /// <summary>
        /// Rebuilds the columns on every call, then binds a fresh table with rows numbered from 1
        /// in list order.
        /// </summary>
        protected void ShowZnpsCheckResult(List<Formuladetail> formuladetail)
        {
            //设置grid样式
            ZnpsResultGridList.Columns.Clear();
            ZnpsResultGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "序号",
                DataPropertyName = "XH",
                EnabledOrder = true
            });
            ZnpsResultGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "审查项名称",
                DataPropertyName = "ItemName",
                EnabledOrder = false
            });
            ZnpsResultGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "审查结果",
                DataPropertyName = "ItemResult",
                EnabledOrder = false
            });
            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("XH");
            dataSource.Columns.Add("ItemName");
            dataSource.Columns.Add("ItemResult");

            int index = 1;

            foreach (var one in formuladetail)
            {
                //先把列创建好 通过datarow()添加的
                DataRow row = dataSource.NewRow();
                row["XH"] = index;
                row["ItemName"] = one.name;
                // Maps the raw result to "合规" when it equals "true" in any case, otherwise "不合规".
                row["ItemResult"] = one.result.ToLower() == "true" ? "合规" : "不合规";
                dataSource.Rows.Add(row);
                index++;
            }
            // Keys are column indexes; the three values 5, 75 and 20 sum to 100.
            ComFunction.SetGridListColumnsWidth(ZnpsResultGridList, new Dictionary<int, int> { { 0, 5 }, { 1, 75 }, { 2, 20 } });
            ZnpsResultGridList.DataSource = dataSource;
            ComFunction.SetGridListToolTip(ZnpsResultGridList);
        }

        //显示清单开标前符合性检查结果  
        protected void ShowQDTBFileCheckResult()
        {
            //设置grid样式
            QDTBFileCheckGridList.Columns.Clear();
            QDTBFileCheckGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "序号",
                DataPropertyName = "XH",
                EnabledOrder = true
            });
            QDTBFileCheckGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "检查项",
                DataPropertyName = "CheckItemValue",
                EnabledOrder = false
            });
            QDTBFileCheckGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "清单文件",
                DataPropertyName = "QDFile",
                EnabledOrder = false
            });
            QDTBFileCheckGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "投标文件章节",
                DataPropertyName = "TBFile",
                EnabledOrder = false
            });
            QDTBFileCheckGridList.Columns.Add(new DSkinGridListColumn
            {
                Name = "检查结果",
                DataPropertyName = "CheckResult",
                EnabledOrder = false
            });
            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("XH");
            dataSource.Columns.Add("CheckItemValue");
            dataSource.Columns.Add("QDFile");
            dataSource.Columns.Add("TBFile");
            dataSource.Columns.Add("CheckResult");
            // Row numbers come from each item's own XH field rather than from a counter, so the
            // grid keeps whatever order and numbering the JSON holds.
            var qdCheckResultObj = JSONHelper.DeserializeObject<QDTBCheckResult>(this.TBContext.BSCheckProResult.Result["QDTBFileCheck"].content);
            foreach (var one in qdCheckResultObj.ResultItem)
            {
                //先把列创建好 通过datarow()添加的
                DataRow row = dataSource.NewRow();
                row["XH"] = one.XH;
                row["CheckItemValue"] = one.CheckItems;
                row["QDFile"] = one.QDFile;
                row["TBFile"] = one.TBWJ;
                row["CheckResult"] = one.Result;
                dataSource.Rows.Add(row);

            }

            // The five values 5, 10, 35, 35 and 15 sum to 100.
            ComFunction.SetGridListColumnsWidth(QDTBFileCheckGridList, new Dictionary<int, int> { { 0, 5 }, { 1, 10 }, { 2, 35 }, { 3, 35 }, { 4, 15 } });
            QDTBFileCheckGridList.DataSource = dataSource;
            ComFunction.SetGridListToolTip(QDTBFileCheckGridList);
            this.formHelper.InitPage(this.qdtbfilecheck, this.ResultTabControl.TabPages, this.ResultTabControl);

        }

        private void OneZsItem_MouseClick(object sender, MouseEventArgs e)
        {
            Control ctrl = (Control)sender;
            // A control without a tag passes null, which hides the detail panel and its header.
            OcrData tag = ctrl.Tag != null ? (OcrData)ctrl.Tag : null;
            RefreshZsDetailInfo(tag);
        }

        /// <summary>
        /// Rebuilds six label rows from the OCR columns; each row shows "暂无" when ColumnData is
        /// null or that field is empty, and a null record hides the panel and its header instead.
        /// </summary>
        private void RefreshZsDetailInfo(OcrData orcInfo)
        {
            if (orcInfo != null)
            {
                if (fpnlZSDetail.Controls.Count > 0)
                {
                    fpnlZSDetail.Controls.Clear();
                }
                ZnpsResultIDetailtem zsDetial = new ZnpsResultIDetailtem(fpnlZSDetail.Width, "企业名称", (orcInfo.ColumnData == null||String.IsNullOrEmpty(orcInfo.ColumnData.company)) ?"暂无":orcInfo.ColumnData.company);
                fpnlZSDetail.Controls.Add(zsDetial);
                ZnpsResultIDetailtem zsDetial1 = new ZnpsResultIDetailtem(fpnlZSDetail.Width, "统一社会\n信用代码", (orcInfo.ColumnData == null || String.IsNullOrEmpty(orcInfo.ColumnData.uniformCreditCode)) ? "暂无" : orcInfo.ColumnData.uniformCreditCode);
                fpnlZSDetail.Controls.Add(zsDetial1);
                ZnpsResultIDetailtem zsDetial2 = new ZnpsResultIDetailtem(fpnlZSDetail.Width, "有效期限", (orcInfo.ColumnData == null || String.IsNullOrEmpty(orcInfo.ColumnData.validity_time)) ? "暂无" : orcInfo.ColumnData.validity_time);
                fpnlZSDetail.Controls.Add(zsDetial2);
                ZnpsResultIDetailtem zsDetial3 = new ZnpsResultIDetailtem(fpnlZSDetail.Width, "经济类型", (orcInfo.ColumnData == null || String.IsNullOrEmpty(orcInfo.ColumnData.economic_type)) ? "暂无" : orcInfo.ColumnData.economic_type);
                fpnlZSDetail.Controls.Add(zsDetial3);
                ZnpsResultIDetailtem zsDetial4 = new ZnpsResultIDetailtem(fpnlZSDetail.Width, "注册资金", (orcInfo.ColumnData == null || String.IsNullOrEmpty(orcInfo.ColumnData.registered_capital)) ? "暂无" : orcInfo.ColumnData.registered_capital);
                fpnlZSDetail.Controls.Add(zsDetial4);
                ZnpsResultIDetailtem zsDetial5 = new ZnpsResultIDetailtem(fpnlZSDetail.Width, "地址", (orcInfo.ColumnData == null || String.IsNullOrEmpty(orcInfo.ColumnData.address)) ? "暂无" : orcInfo.ColumnData.address);
                fpnlZSDetail.Controls.Add(zsDetial5);
                fpnlZSDetail.Visible = true;
                lblSbmxH.Visible = true;
            }
            else
            {
                lblSbmxH.Visible = false;
                fpnlZSDetail.Visible = false;
            }
        }

        /// <summary>
        /// Virtual router for child nodes: the trimmed text picks a detail view, and a view with
        /// nothing to show falls back to SetCorrectLblLocation with the same text.
        /// </summary>
        protected virtual void ChangeChildResult(object sender, DuiMouseEventArgs e)
        {
            string nodeText = e == null ? ((DSkinTreeViewNode)sender).Text : e.OriginalSource.Text;
            if (!String.IsNullOrEmpty(nodeText))
            {
                int index = nodeText.IndexOf("(") > -1 ? nodeText.IndexOf("(") : nodeText.Length;
                nodeText = nodeText.Substring(0, index);
                switch (nodeText)
                {
                    case "标准经营者承诺书":
                        ShowSpecialUseCheckResult(nodeText);
                        return;
                    case "清标校正完成":
                        {
                            SetCorrectLblLocation(nodeText);
                            // The label is placed first; stored content is shown only when it is
                            // non-empty.
                            if (!string.IsNullOrEmpty(this.TBContext.BSCheckProResult.PDFLink.content))
                            {
                                SetResultContent(this.TBContext.BSCheckProResult.PDFLink.content);
                            }
                            break;
                        }
                    case "投标文件格式符合性复核":
                        {
                            SetCorrectLblLocation(nodeText);
                            if (!string.IsNullOrEmpty(this.TBContext.BSCheckProResult.TBFileForm.content))
                            {
                                SetResultContent(this.TBContext.BSCheckProResult.TBFileForm.content);
                            }
                            break;
                        }
                    case "电子签章检查完成":
                        // Sign details need both the ShowSignCheckDetail setting and non-empty
                        // sign content; otherwise only the label is placed.
                        if (this.TBContext.BasicDB.ShowSignCheckDetail && !string.IsNullOrEmpty(this.TBContext.BSCheckProResult.PDFSign.content))
                        {
                            ShowSignCheckResult();
                        }
                        else
                        {
                            SetCorrectLblLocation(nodeText);
                        }
                        break;
                    case "投标价格检查":
                        if (!string.IsNullOrEmpty(this.TBContext.BSCheckProResult.TBPriceCheck.content))
                        {
                            ShowTBPriceCheckResult();
                        }
                        else
                        {
                            SetCorrectLblLocation(nodeText);
                        }
                        break;
                    case "投标人名称检查":
                        if (!string.IsNullOrEmpty(this.TBContext.BSCheckProResult.TBNameCheck.content))
                        {
                            ShowTBNameCheckResult();
                        }
                        else
                        {
                            SetCorrectLblLocation(nodeText);
                        }
                        break;
                    // Always tries to show this grid, with no empty-content check before the JSON
                    // is read.
                    case "清单开标前符合性检查":
                        ShowQDTBFileCheckResult();
                        break;
                    // Any text not listed, including text that was shortened at "(", gets just the
                    // label placement.
                    default:
                        SetCorrectLblLocation(nodeText);
                        return;
                }
            }
        }

        /// <summary>
        /// Only a node whose text contains "标准清标" reacts, showing the tech result with an empty
        /// name and tag; a null text throws.
        /// </summary>
        protected void SelectParentNode(object sender, DuiMouseEventArgs e)
        {
            string nodeText;
            if (e != null)
            {
                nodeText = e.OriginalSource.Text;
            }
            else
            {
                nodeText = ((DSkinTreeViewNode)sender).Text;
            }
            if (nodeText.Contains("标准清标"))
            {
                ShowTechCheckResult("", "");
            }
        }

        /// <summary>
        /// Stores mc in TableName and fills WJJYGridList only when tableName has at least one
        /// result row; otherwise it just places the label for mc.
        /// </summary>
        protected virtual void ShowWJJYResult(string tableName, string mc)
        {
            TableName = mc;
            if (QingBiaoCommonHelper.getCheckItemResultCnt(tableName) > 0)
            {
                WJJYGridList.Columns.Clear();
                QBItemResult resultObj;
                string reasonColumnName = "";
                // The column layout and the reason column name both follow the same new-or-old
                // flag, so they always describe the same table shape.
                if (GlobalQingBiao.gPro.IsNewQb)
                {
                    resultObj = GetNewQBListColumn(tableName, WJJYGridList);
                    reasonColumnName = GetReasonColumnName(tableName, true);
                }
                else
                {
                    resultObj = GetOldQBListColumn(tableName, WJJYGridList);
                    reasonColumnName = GetReasonColumnName(tableName, false);
                }

                // When a reason column exists, the data source is replaced by the one
                // ProcessBrTagInDataSource returns for that column before binding.
                if (!string.IsNullOrEmpty(reasonColumnName))
                {
                    resultObj.dataSource = ProcessBrTagInDataSource(resultObj.dataSource, reasonColumnName);
                }

                foreach (var item in resultObj.listColumn)
                {
                    WJJYGridList.Columns.Add(item);
                }

                // Only the first column gets a width value, 10; the other columns keep whatever
                // width they already have.
                ComFunction.SetGridListColumnsWidth(WJJYGridList, new Dictionary<int, int> { { 0, 10 } });
                WJJYGridList.DataSource = resultObj.dataSource;
                ComFunction.SetGridListToolTip(WJJYGridList);
                this.formHelper.InitPage(this.WJJYTabPage, this.ResultTabControl.TabPages, this.ResultTabControl);
            }
            else
            {
                SetCorrectLblLocation(mc);
            }
        }

        #endregion
    }
}

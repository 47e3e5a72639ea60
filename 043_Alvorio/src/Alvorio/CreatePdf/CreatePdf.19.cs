/*
 * Builds the rows of a list-style PDF table from report data using iTextSharp, filters report data
 * by an allowed-number list, and flattens a data tree. BuildTableRows resolves one list of
 * QingBiaoData for a page configuration and writes one row per item. It recurses into detail
 * sub-rows, which append their cells into the parent's PdfPTable. Finished tables are added to the
 * chapter only at depth 0. SearchChildren and IsAllowed are independent helpers that share no
 * state with the table code.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System.Data;
using System.Linq;
using PdfTableSummaries;
using PdfTableModels;
using PdfWriting;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 生成pdf
    /// </summary>
    public partial class CreatePdf : ICreatePdf, IInit
    {
        private DataBaseInterFace.DataCommon dataCommon = new DataBaseInterFace.DataCommon();
        /// <summary>
        /// Binds to the StringSet entry point of the native StringCal.Dll; the returned IntPtr is
        /// not interpreted in this code.
        /// </summary>
        [DllImport("StringCal.Dll", EntryPoint = "StringSet")]
        public static extern IntPtr StringSet(String content);
        private int maxRowsPerPage = 50;
        /// <summary>
        /// Maps a string key to a function reading a float from a PositionInfo; it starts empty.
        /// </summary>
        private Dictionary<string, Func<PositionInfo, float>> columnGetters = new Dictionary<string, Func<PositionInfo, float>>();

        #region 清表页信息
        /// <summary>
        /// 创建清表页
        /// </summary>
        /// <param name="chapter"></param>
        /// <param name="Me"></param>
        /// <param name="dwgc"></param>
        /// <param name="pageConfig"></param>
        /// <param name="pageDepth"></param>
        /// <param name="detailItem"></param>
        /// <param name="qbTable"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool BuildTableRows(iTextSharp.text.Section chapter, PdfReportWriter Me, ReportData dwgc, TableCell pageConfig, int pageDepth = 0, QingBiaoData detailItem = null, PdfPTable qbTable = null)
        {
            // Auto-number counter passed by ref to ResetAutoNumber for every sub-row of every
            // item.
            int myInt = 0;
            List<QingBiaoData> qbList = null;
            if (pageDepth == 0)
            {
                qbList = ResolveDataList(dwgc, pageConfig.ItemSource, null);
            }
            else
            {
                string itemListType = null;
                // Nested levels normally take their items from the parent row, but an
                // IsFilterSource attribute equal to "False" makes them read from the whole report
                // instead.
                if (pageConfig.GetAttributes().TryGetValue(QBYFPageConfigForm.IsFilterSource, out itemListType) && itemListType == false.ToString())
                    qbList = ResolveDataList(dwgc, pageConfig.ItemSource, null);
                else
                    qbList = ResolveDataList(detailItem, pageConfig.ItemSource, dwgc);
            }
            // True means no header is written, so a page with CreateHeader off never gets a header
            // row.
            bool headerState = false;
            if (!pageConfig.CreateHeader)
            {
                headerState = true;
            }
            PdfPTable table = qbTable;
            // Counts row-span columns across all items of this call, so only the first one emits a
            // cell.
            int a = 1;
            foreach (var row in qbList)
            {
                // Simple pages reuse one table for all items at depth 0, while other pages start a
                // new table per item; deeper levels write into the table passed in by the caller.
                if (pageConfig.isSimple)
                {
                    if (pageDepth == 0 && table == null)
                    {
                        table = CreateTable(Me, pageConfig, false);
                    }
                }
                else
                {
                    if (pageDepth == 0)
                    {
                        table = CreateTable(Me, pageConfig, false);
                    }
                }
                if (!headerState)
                {
                    // The header is written once, before the first item's cells.
                    AddCells(Me, pageConfig, table, 0, -1);
                    headerState = true;
                }
                // Auto-number columns are left out of these cells.
                foreach (var col in pageConfig.GetChildren().Where(o => o.IsColumn && o.CellType != CellType.AutoNumber).ToList())
                {
                    string value = ResolveCellText(row, col);
                    // An unresolved cell aborts the whole page with false, leaving any rows
                    // already added in the table.
                    if (value == null)
                        return false;
                    int rowSpan = 1;
                    if (col.GetAttributes().ContainsKey(QBYFPageColumnSetForm.RowSpanField))
                    {
                        // A row span of 0 is treated as 1; the span comes from the parent detail
                        // item, not the current row.
                        rowSpan = this.GetRowSpan(detailItem, col) == 0 ? 1 : this.GetRowSpan(detailItem, col);

                        // Later items skip this cell because the first cell spans their rows. For
                        // example, with 3 items and rowSpan 3, only item 1 adds the cell.
                        if (a == 1)
                        {
                            Me.AddTableCell(table, value, rowSpan, col.ColSpan, col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                        }
                        a++;
                    }
                    else
                    {
                        Me.AddTableCell(table, value, 1, col.ColSpan, col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                    }
                }
                foreach (var col in pageConfig.GetSubRows())
                {
                    // 重置自增列计数器
                    this.ResetAutoNumber(col, QBYFPageColumnSetForm.AutoNumberResetCondition, ref myInt, 0);
                    // A null isEnable means the sub-row is always written for this item.
                    if (col.isEnable == null || col.isEnable(row))
                    {
                        if (col.CellType == CellType.QBDetail)
                        {
                            // Recursion passes the current row as the detail item and the same
                            // table, so nested rows land inside this table.
                            BuildTableRows(chapter, Me, dwgc, col, pageDepth + 1, row, table);
                        }
                        else
                        {
                            string value = "";
                            string itemListType = null;
                            if (col.GetAttributes().TryGetValue(QBYFPageConfigForm.IsFilterSource, out itemListType) && itemListType == false.ToString())
                                value = ResolveCellValue2(dwgc, col);
                            else
                                value = ResolveCellValue2(row, col);
                            if (value == null)
                                return false;
                            int rowSpan = this.GetRowSpan(row, col);
                            int colSpan = this.GetColSpan(row, col);
                            Me.AddTableCell(table, value, rowSpan, colSpan, col.hAlign, col.vAlign, col.ResolveFont(), col.GetGroupId());
                        }
                    }
                }
                // Non-simple pages add each per-item table to the chapter as soon as it is filled.
                if (pageDepth == 0 && !pageConfig.isSimple)
                {
                    Me.AddElementToSection(table, chapter);
                }
            }
            if (table != null)
            {
                // BackgroundIsEnable must parse as a bool, and BackgroundSize, BackgroundLow and
                // BackgroundHigh must be present and integer, or Parse throws.
                if (pageConfig.GetAttributes().ContainsKey(QBYFPageConfigForm.BackgroundIsEnable) && bool.Parse(pageConfig.GetAttributes()[QBYFPageConfigForm.BackgroundIsEnable]))
                {
                    SummaryTableEvent pRBackground = new SummaryTableEvent(table, Me);
                    var size = int.Parse(pageConfig.GetAttributes()[QBYFPageConfigForm.BackgroundSize]);
                    var low = int.Parse(pageConfig.GetAttributes()[QBYFPageConfigForm.BackgroundLow]);
                    var high = int.Parse(pageConfig.GetAttributes()[QBYFPageConfigForm.BackgroundHigh]);

                    // Attaches a table event that draws a "Zebra_Double" background from the
                    // configured size, low and high values.
                    pRBackground.SetTextPosition(size, low, "Zebra_Double", high);
                    table.TableEvent = pRBackground;
                }
                // A simple page's single shared table is added once, after all items.
                if (pageDepth == 0 && pageConfig.isSimple)
                {
                    Me.AddElementToSection(table, chapter);
                }
            }
            // Only reached when the list was empty and a header is wanted, so the page still shows
            // a header-only table.
            if (!headerState)
            {
                if (table == null)
                {
                    table = CreateTable(Me, pageConfig, false);
                }
                AddCells(Me, pageConfig, table, 0, -1);
                headerState = true;
                if (pageDepth == 0)
                {
                    Me.AddElementToSection(table, chapter);
                }
            }
            return true;
        }
        /// <summary>
        /// 创建清表页
        /// </summary>
        /// <param name="pageConfig"></param>
        /// <param name="table"></param>
        /// <param name="writer"></param>
        /// <param name="val"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsureTable(TableCell pageConfig, PdfPTable table, PdfReportWriter writer, int val)
        {
            // Uses the same rule as BuildTableRows for creating a table: simple configurations
            // create one only at level 0 when none exists, others at every level-0 call.
            if (pageConfig.isSimple)
            {
                if (val == 0 && table == null)
                {
                    table = CreateTable(writer, pageConfig, false);
                    return;
                }
            }
            else
            {
                if (val == 0)
                {
                    table = CreateTable(writer, pageConfig, false);
                    return;
                }
            }
        }

        #endregion

        #region 简表页信息
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SearchChildren(List<QingBiaoData> qList, QingBiaoData qData)
        {
            // Depth-first, pre-order flattening that leaves qData itself out. For example, A with
            // children B (child C) and D appends B, C, D.
            foreach (var item in qData.Children)
            {
                qList.Add(item);
                SearchChildren(qList, item);
            }
        }
        #endregion

        #region 判断允许包含的建设单位
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsAllowed(List<ReportData> dwgcList, string[] softNumList)
        {
            // Every report must pass, and an empty list returns true.
            foreach (var item in dwgcList) {
                string itemValue = item.SoftNum;
                // The number is transformed before matching, and the checks below run on the
                // result.
                itemValue = StringSetHelper.StringSet(itemValue);
                if (!itemValue.Contains("1.0.0.0") && softNumList != null)
                {
                    // An empty transformed value is rejected once an allowed list is in force.
                    if (string.IsNullOrEmpty(itemValue))
                    {
                        return false;
                    }
                    bool flag = false;
                    foreach (string number in softNumList)
                    {
                        // Blank entries in the allowed list are ignored. A match is a substring
                        // test on the trimmed entry, so "12" accepts "A123".
                        if (number.Trim() != "")
                        {
                            if (itemValue.Contains(number.Trim()))
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    if (!flag)
                    {
                        return false;
                    }

                }
            }
            return true;

        }
        #endregion

    }
}

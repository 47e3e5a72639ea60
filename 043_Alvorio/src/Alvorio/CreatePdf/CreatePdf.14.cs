/*
 * Turns one report definition into a section of an iTextSharp PDF chapter. It walks the
 * definition's items in order and picks a handler by each item's name. Paragraph items and
 * standalone tables are filled straight from the report data. Table-row items pull record lists,
 * filter them, and write one cell per column or sub row into a running table that all of them
 * share. Marker texts returned for a cell become dotted serial numbers kept in counters that live
 * for the whole call. Footer and summary items only configure the running table, which is added to
 * the section after the last item; a null cell text, a failed config step or any exception ends
 * the call with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.xml;
using iTextSharp.text.pdf;
using iTextSharp.text.html.simpleparser;
using System.Data;
using iTextSharp.text.xml.simpleparser;
using App.Reporting;
using PdfTableModels;
using PdfTableSummaries;
using PdfWriting;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// pdf生成
    /// </summary>
    public partial class CreatePdf : DataBaseInterFace.ICreatePdf, DataBaseInterFace.IInit
    {

        /// <summary>
        /// 生成报表，行为处理
        /// </summary>
        /// <param name="reportData"></param>
        /// <param name="chapter"></param>
        /// <param name="report"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool WriteReportChapter(DataBaseInterFace.Model.ReportData reportData, iTextSharp.text.Chapter chapter, PrintReport report, PdfReportWriter writer)
        {
            // A non-empty IsPrintItemSource whose list resolves to no records skips the whole
            // chapter: no section is created and true is returned, so the caller sees success
            // while nothing is printed.
            if (!string.IsNullOrEmpty(report.IsPrintItemSource) && ResolveDataList(reportData, report.IsPrintItemSource, null).Count == 0)
            {
                return true;
            }

            // The writer's level is set to 1 before the section is added, and AddSection2 receives
            // the same level.
            writer.SetLevel(1);
            iTextSharp.text.Section section = null;
            if (report.ReportChapterData != null)
            {
                // ReportChapterData holds "key" or "key,extra", and the title is read from the
                // report data through GetKeyString. For example "k1,k2" calls
                // GetKeyString(reportData, "k1", "k2") and "k1" calls it with "k1" and "". A value
                // with three or more parts uses only the first part, with "" as the second
                // argument.
                string[] chapterKeys = report.ReportChapterData.Split(',');
                string keyString = dataCommon.GetKeyString(reportData, chapterKeys[0], chapterKeys.Length == 2 ? chapterKeys[1] : "");
                section = writer.AddSection2(keyString, 1, chapter);
            }
            else
            {
                // Without ReportChapterData the fixed ReportChapter text becomes the section
                // title.
                section = writer.AddSection2(report.ReportChapter, 1, chapter);
            }
            // table is the running table shared by the W blocks, the E block, EFFORT, B and the
            // looked-up item types. It persists across items until a B item replaces it or the E
            // paging resets it, and it is added to the section only once, after all items.
            PdfPTable table = null;
            // hasFooter and footerCell carry a footer item forward. The footer item only records
            // itself; its sub rows are written into the table when the next row block starts, and
            // then the flag is cleared so the footer prints once.
            bool hasFooter = false;
            TableCell footerCell = null;
            // columns is the column template list for the running table. It is filled the first
            // time a table block finds it empty, so later blocks reuse the same columns unless
            // ResetColumns is set or the E paging clears the list.
            List<TableCell> columns = new List<TableCell>();

            // Numbering counters shared by every item of the chapter. serial is the top level, and
            // sub1 to sub4 are the nested levels printed as "serial.sub1.sub2...". Every counter
            // starts at 0 on each call.
            int serial = 0;
            int sub1 = 0;
            int sub2 = 0;
            int sub3 = 0;
            int sub4 = 0;
            // blockSerial is separate from the dotted numbers: only the AUTO_ADD_CN_5 marker
            // raises it and only KUAIXU resets touch it.
            int blockSerial = 0;

            // Together with levelReset, this stops the CN_LEVE reset of sub1 from being applied
            // again on later rows of the same block; both flags persist across rows and are
            // cleared when the block ends.
            bool levelChanged = false;//标记第一次进入

            bool levelReset = false;//标记已经判断过一次不变

            // levelStarted makes the first sub row's CN_LEVE reset of sub1 run only once per
            // block; each table-row block sets it back to 0 on entry.
            int levelStarted = 0;

            // Items are handled strictly in definition order, and the order matters: a footer or
            // summary item acts on whatever table earlier items built, and a recorded footer is
            // only printed by a later row block.
            foreach (TableCell cell in report.ReportItems)
            {
                // ApplyConfig runs before the item is parsed. A false result ends the chapter at
                // once, outside the try block, so nothing is logged for it here.
                if (!ApplyConfig(writer, cell, false))
                {
                    return false;
                }
                try
                {
                    // The item's name picks the handler; names that match no literal case are
                    // compared against looked-up strings in the default branch.
                    string cellType = cell.GetName();
                    switch (cellType)
                    {
                        case "D"://文本，带换行和分页，标题
                            {
                                // A null text is treated as failure of the whole chapter, while an
                                // empty string is still passed on to CreateParagraph.
                                string text = ResolveCellValue2(reportData, cell);
                                if (text == null)
                                {
                                    return false;
                                }
                                Paragraph paragraph = CreateParagraph(writer, text, cell);
                                section.Add(paragraph);
                                break;
                            }
                        case "A"://表格开始行
                            {
                                // An A item builds its own table, fills it with its sub rows
                                // resolved against the whole report data, and adds it to the
                                // section straight away. It never touches the running table, the
                                // footer or the column list, and every cell gets group id 0.
                                PdfPTable plainTable = CreateTable(writer, cell, false);
                                string text;
                                // Sub rows are written in list order, so their RowSpan and ColSpan
                                // values decide how the cells wrap into rows of the new table.
                                foreach (TableCell subCell in cell.GetSubRows())
                                {
                                    // ResetAutoNumber receives serial by reference under the CN
                                    // key before each cell is resolved, so the shared counter can
                                    // change here even though this table prints no marker numbers
                                    // itself.
                                    ResetAutoNumber(subCell, "CN", ref serial, 0);
                                    text = ResolveCellValue2(reportData, subCell);
                                    if (text == null)
                                    {
                                        return false;
                                    }
                                    writer.AddTableCell(plainTable, text, subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), 0);
                                }
                                writer.AddElementToSection(plainTable, section);
                                break;
                            }
                        case "M"://复杂表格开始行
                            {
                                // An M item works like an A item, except that each cell keeps its
                                // own group id from GetGroupId instead of 0.
                                PdfPTable groupTable = CreateTable(writer, cell, false);
                                string text;
                                foreach (TableCell subCell in cell.GetSubRows())
                                {
                                    ResetAutoNumber(subCell, "CN", ref serial, 0);
                                    text = ResolveCellValue2(reportData, subCell);
                                    if (text == null)
                                    {
                                        return false;
                                    }
                                    writer.AddTableCell(groupTable, text, subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                }
                                writer.AddElementToSection(groupTable, section);
                                break;
                            }
                        case "W"://表格开始行
                            {
                                // Entering a W block resets levelStarted, so the first sub row's
                                // CN_LEVE step runs again for this block.
                                levelStarted = 0;
                                // The running table and its header are created only once; a later
                                // W block appends rows to the same table. This happens before the
                                // isEnable check below, so a disabled first block still leaves the
                                // table and its header in place.
                                if (table == null)
                                {
                                    table = CreateTable(writer, cell, false);
                                }
                                if (columns.Count == 0)
                                {
                                    // The columns are the children accepted by
                                    // RootCellWithMarkerU. CreateHeader is called only on this
                                    // first pass, so later blocks add no second header.
                                    columns = cell.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerU).ToList();
                                    CreateHeader(writer, cell, table);
                                }

                                bool enabled = true;
                                // An isEnable attribute on the item names a data source. When that
                                // source resolves to no records, the rest of the item is skipped.
                                if (cell.GetAttributes().ContainsKey("isEnable"))
                                {
                                    string enableSource = cell.GetAttributes()["isEnable"];
                                    if (ResolveDataList(reportData, enableSource, null).Count == 0)
                                    {
                                        enabled = false;
                                    }
                                }

                                // This continue applies to the enclosing foreach, so it leaves the
                                // switch and moves on to the next report item.
                                if (!enabled)
                                    continue;

                                // ResetColumns swaps in the children accepted by
                                // RootCellWithMarkerV for this block and later ones, without
                                // writing a new header.
                                if (cell.ResetColumns)
                                    columns = cell.GetChildren().Where(PredicateCache.Instance.RootCellWithMarkerV).ToList();

                                // A CN attribute restarts top-level numbering for this block, so
                                // its first AUTO_ADD_CN prints 1. The sub counters keep their
                                // values until that marker resets them.
                                if (cell.GetAttributes().ContainsKey("CN"))
                                {
                                    serial = 0;
                                }
                                // A pending footer is written at the start of this block, before
                                // its data rows, with cells resolved against the whole report
                                // data; clearing the flag afterwards keeps it from printing twice.
                                if (hasFooter)
                                {
                                    foreach (TableCell footer in footerCell.GetSubRows())
                                    {
                                        string footerText = ResolveCellValue2(reportData, footer);
                                        if (footerText == null)
                                        {
                                            return false;
                                        }
                                        writer.AddTableCell(table, footerText, footer.RowSpan, footer.ColSpan, footer.hAlign, footer.vAlign, footer.ResolveFont(), footer.GetGroupId());
                                    }
                                    hasFooter = false;
                                }
                                // The block's records come from ItemSource. The ItemSourceEx
                                // checks below then narrow or replace the list in a fixed order:
                                // v/w tree filter, S cross-match, then the "--" exclusion. These
                                // are substring tests, so any ItemSourceEx containing the letter v
                                // or w gets the tree filter.
                                List<DataBaseInterFace.Model.QingBiaoData> rows = ResolveDataList(reportData, cell.ItemSource, null);
                                if (!string.IsNullOrEmpty(cell.ItemSourceEx))
                                {
                                    // ItemSourceEx holds comma-separated parts, and the second
                                    // part is the key list handed to the filter. Each record
                                    // yields a list or null, and all non-null lists are joined in
                                    // record order. A value without a comma makes Split(',')[1]
                                    // throw, which the catch block turns into a false result.
                                    if (cell.ItemSourceEx.Contains("v"))
                                    {
                                        List<DataBaseInterFace.Model.QingBiaoData> filtered = new List<DataBaseInterFace.Model.QingBiaoData>();
                                        foreach (DataBaseInterFace.Model.QingBiaoData item in rows)
                                        {
                                            // The split is repeated for each record; the key
                                            // string is the same every time.
                                            List<DataBaseInterFace.Model.QingBiaoData> found = FilterTreeByKeys(item, cell.ItemSourceEx.Split(',')[1]);
                                            if (found != null)
                                            {
                                                filtered.AddRange(found);
                                            }
                                        }
                                        rows = filtered;
                                    }
                                    else if (cell.ItemSourceEx.Contains("w"))
                                    {
                                        List<DataBaseInterFace.Model.QingBiaoData> filtered = new List<DataBaseInterFace.Model.QingBiaoData>();
                                        foreach (DataBaseInterFace.Model.QingBiaoData item in rows)
                                        {
                                            // The w variant calls FilterTreeKeepingEmptyParents
                                            // instead. v is tested first, so a value holding both
                                            // letters takes the FilterTreeByKeys path.
                                            List<DataBaseInterFace.Model.QingBiaoData> found = FilterTreeKeepingEmptyParents(item, cell.ItemSourceEx.Split(',')[1]);
                                            if (found != null)
                                            {
                                                filtered.AddRange(found);
                                            }
                                        }
                                        rows = filtered;
                                    }
                                }

                                // This check runs outside the null/empty guard above, so it
                                // repeats that guard itself.
                                if (!string.IsNullOrEmpty(cell.ItemSourceEx) && cell.ItemSourceEx.Contains("S"))
                                {
                                    // xjzbsDatas collects the reference records, rcjDatas pools
                                    // their ListRcj entries, and xjzbsDatasResult receives the
                                    // rows that survive the match.
                                    List<DataBaseInterFace.Model.QingBiaoData> xjzbsDatas = new List<DataBaseInterFace.Model.QingBiaoData>();
                                    List<DataBaseInterFace.Model.QingBiaoData> rcjDatas = new List<DataBaseInterFace.Model.QingBiaoData>();
                                    List<DataBaseInterFace.Model.QingBiaoData> xjzbsDatasResult = new List<DataBaseInterFace.Model.QingBiaoData>();

                                    // The expected shape is
                                    // "<a>_<mode>*<types>,<depth>[,<filter>]". The part after '*'
                                    // gives a ':'-separated list of EnumDataType names, a depth
                                    // and an optional filter; the part before it, split on '_',
                                    // gives the mode at index 1. A value with no '*' makes
                                    // valueKey[1] throw, which ends the chapter through the catch
                                    // block.
                                    string[] valueKey = cell.ItemSourceEx.Split('*');
                                    string[] xjzbsCondition = valueKey[1].Split(',');
                                    // Reference records are gathered only when the type list
                                    // contains the letter y; otherwise xjzbsDatas stays empty.
                                    if (xjzbsCondition[0].Contains("y"))
                                    {
                                        foreach (string xjzbsKey in xjzbsCondition[0].Split(':'))
                                        {
                                            // Each ':'-separated name must be an EnumDataType
                                            // member name, or Enum.Parse throws. The optional
                                            // third comma part is passed as the filter, and "" is
                                            // passed when it is absent.
                                            DataBaseInterFace.Model.EnumDataType enumKey = (DataBaseInterFace.Model.EnumDataType)Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), xjzbsKey);
                                            List<DataBaseInterFace.Model.QingBiaoData> qingbaoDatas = dataCommon.GetDataList_Lambda(reportData, enumKey, xjzbsCondition.Length < 3 ? "" : xjzbsCondition[2], (string)null);
                                            // Depth "1" takes only the direct Children of each
                                            // fetched record, and depth "2" takes all descendants
                                            // through GetAllChildren. Any other depth gathers
                                            // nothing for that type.
                                            if (xjzbsCondition[1] == "1")
                                            {
                                                foreach (DataBaseInterFace.Model.QingBiaoData qingbaoData in qingbaoDatas)
                                                {
                                                    xjzbsDatas.AddRange(qingbaoData.Children);
                                                }
                                            }
                                            else if (xjzbsCondition[1] == "2")
                                            {
                                                foreach (DataBaseInterFace.Model.QingBiaoData qingbaoData in qingbaoDatas)
                                                {
                                                    // GetAllChildren appends into the shared list by
                                                    // reference, so descendants of every fetched record
                                                    // and every type end up in one list.
                                                    dataCommon.GetAllChildren(qingbaoData, ref xjzbsDatas);
                                                }
                                            }
                                        }
                                    }

                                    // The ListRcj entries of all gathered records are pooled, so
                                    // mode 1 can match rows against them as well as against the
                                    // records themselves.
                                    foreach (DataBaseInterFace.Model.QingBiaoData qingbaoData in xjzbsDatas)
                                    {
                                        rcjDatas.AddRange(qingbaoData.ListRcj);
                                    }

                                    string[] xjzbsSecondCondition = valueKey[0].Split('_');
                                    // Mode "0" keeps the rows that no gathered record matches
                                    // through HasMatchingChild. Mode "1" keeps the rows matched
                                    // either by a gathered record through HasSameBhChild or by a
                                    // pooled ListRcj entry through IsSameRcjId.
                                    if (xjzbsSecondCondition[1] == "0")
                                    {
                                        foreach (DataBaseInterFace.Model.QingBiaoData xjzbsData in rows)
                                        {
                                            // A new scope object per row holds that row as
                                            // ParentItem, so the predicate passed to Any can
                                            // compare each gathered record against it.
                                            ParentChildMatchScope scope = new ParentChildMatchScope();
                                            scope.ParentItem = xjzbsData;
                                            // Rows whose ClRef.Dw equals "not_found_table" are
                                            // dropped in both modes, whatever the match result.
                                            if (!xjzbsDatas.Any(scope.HasMatchingChild) && !(scope.ParentItem.ClRef.Dw == "not_found_table"))
                                            {
                                                xjzbsDatasResult.Add(scope.ParentItem);
                                            }
                                        }
                                    }
                                    else if (xjzbsSecondCondition[1] == "1")
                                    {
                                        foreach (DataBaseInterFace.Model.QingBiaoData xjzbsData in rows)
                                        {
                                            // The holder is filled with the current row before its
                                            // predicates are handed to Any.
                                            ReportRowHolder holder = new ReportRowHolder();
                                            holder.Item = xjzbsData;
                                            if (xjzbsDatas.Any(holder.HasSameBhChild) || rcjDatas.Any(holder.IsSameRcjId))
                                            {
                                                if (!(holder.Item.ClRef.Dw == "not_found_table"))
                                                    xjzbsDatasResult.Add(holder.Item);
                                            }
                                        }
                                    }
                                    // rows is replaced even when the mode is neither "0" nor "1";
                                    // the result list is then empty and the block prints no data
                                    // rows.
                                    rows = xjzbsDatasResult;
                                }

                                if (!string.IsNullOrEmpty(cell.ItemSourceEx) && cell.ItemSourceEx == "--")
                                {
                                    // With "--", every row that is matched through MatchesRcj by
                                    // any ListQtxmEx entry accepted by IsDataTypeSixtyOne is
                                    // dropped. The excluded list is built once per block and
                                    // checked for each row.
                                    List<DataBaseInterFace.Model.QingBiaoData> excluded = reportData.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeSixtyOne).ToList();
                                    List<DataBaseInterFace.Model.QingBiaoData> kept = new List<DataBaseInterFace.Model.QingBiaoData>();
                                    foreach (DataBaseInterFace.Model.QingBiaoData item in rows)
                                    {
                                        ExcludeRowHolder holder = new ExcludeRowHolder();
                                        holder.target = item;
                                        if (!excluded.Any(holder.MatchesRcj))
                                        {
                                            kept.Add(holder.target);
                                        }
                                    }
                                    rows = kept;
                                }

                                // printedColumnRows counts the rows whose column cells were
                                // written. tjsk columns print only while it is still 0, which
                                // means only on the first such row of the block.
                                int printedColumnRows = 0;
                                foreach (DataBaseInterFace.Model.QingBiaoData row in rows)
                                {
                                    // With HeBingQueListYu, a row is skipped when any ancestor
                                    // from GetAllParent is itself in rows. Only the top-most
                                    // listed records print, and a listed parent stands in for its
                                    // listed descendants. Membership is tested with List.Contains
                                    // against the filtered list.
                                    if (!string.IsNullOrEmpty(cell.ItemSourceEx) && cell.ItemSourceEx == "HeBingQueListYu")
                                    {
                                        bool contains = false;
                                        List<DataBaseInterFace.Model.QingBiaoData> parentsData = new List<DataBaseInterFace.Model.QingBiaoData>();
                                        dataCommon.GetAllParent(row, ref parentsData);
                                        if (parentsData.Count != 0)
                                        {
                                            foreach (DataBaseInterFace.Model.QingBiaoData item in parentsData)
                                            {
                                                if (rows.Contains(item))
                                                {
                                                    contains = true;
                                                    break;
                                                }
                                            }
                                            // This continue moves to the next record, skipping
                                            // both the column cells and the sub rows of the
                                            // skipped one.
                                            if (contains) continue;
                                        }
                                    }

                                    // ColBind, when set, decides per row whether the column cells
                                    // are written. RowBind below decides the sub rows
                                    // independently, so a row can produce column cells, sub rows,
                                    // both or neither.
                                    if (cell.ColBind == null || cell.ColBind(row))
                                    {
                                        foreach (TableCell column in columns)
                                        {
                                            if (!column.GetAttributes().ContainsKey("tjsk") || printedColumnRows <= 0)
                                            {
                                                // The CN reset is offered once per column before its
                                                // text is resolved, so a column can restart serial
                                                // right before its own marker raises it.
                                                ResetAutoNumber(column, "CN", ref serial, 0);
                                                // ResolveCellText returns either the text to print
                                                // or one of the AUTO_ADD_CN marker strings, and a
                                                // null result fails the chapter.
                                                string text = ResolveCellText(row, column);
                                                if (text == null)
                                                {
                                                    return false;
                                                }
                                                // shenhuaQing passes the resolved text through
                                                // NumberToChinese before any of the marker tests
                                                // below.
                                                if (column.GetAttributes().ContainsKey("shenhuaQing"))
                                                {
                                                    text = NumberToChinese(text);
                                                }
                                                // rowSpan is computed from the whole report data and
                                                // is used only by the valueType branch below.
                                                int rowSpan = GetRowSpan(reportData, column);
                                                // AUTO_ADD_CN opens a new top-level number: serial
                                                // goes up by one and every sub level restarts. After
                                                // "3.2", the next top-level row prints 4 and its
                                                // first XIA1 prints "4.1".
                                                if (text == "AUTO_ADD_CN")
                                                {
                                                    serial++;
                                                    sub1 = 0;
                                                    sub2 = 0;
                                                    sub3 = 0;
                                                    sub4 = 0;
                                                    text = serial.ToString();

                                                    // With shenhuaQing the printed number is built from
                                                    // serial through NumberToChinese, not from the
                                                    // marker text.
                                                    if (column.GetAttributes().ContainsKey("shenhuaQing"))
                                                    {
                                                        text = NumberToChinese(serial.ToString());
                                                    }

                                                    // The top-level number is always written as a 1 by 1
                                                    // cell here.
                                                    writer.AddTableCell(table, text, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    // For records of type v, the printed serial is also
                                                    // stored in DicData under m_DataType_v, added when
                                                    // the key is missing and overwritten otherwise.
                                                    // Later readers of the same record object see the
                                                    // number it was given in this table.
                                                    if (row.DataType == DataBaseInterFace.Model.EnumDataType.v)
                                                    {
                                                        if (!row.DicData.ContainsKey("m_DataType_v"))
                                                        {
                                                            row.DicData.Add("m_DataType_v", "");
                                                            row.DicData["m_DataType_v"] = serial.ToString();
                                                        }
                                                        else
                                                        {
                                                            row.DicData["m_DataType_v"] = serial.ToString();
                                                        }
                                                    }
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA1")
                                                {
                                                    // XIA1 to XIA4 each raise their own level and
                                                    // restart only the deeper ones, then print the
                                                    // dotted path. With serial 4, sub1 2 and sub2 0,
                                                    // XIA2 prints "4.2.1".
                                                    sub1++;
                                                    sub2 = 0;
                                                    sub3 = 0;
                                                    sub4 = 0;
                                                    // Levels 1 and 2 use the column's own RowSpan and
                                                    // ColSpan; levels 3 and 4 below always use a 1 by 1
                                                    // cell.
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), column.RowSpan, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA2")
                                                {
                                                    sub2++;
                                                    sub3 = 0;
                                                    sub4 = 0;
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), column.RowSpan, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA3")
                                                {
                                                    sub3++;
                                                    sub4 = 0;
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA4")
                                                {
                                                    sub4++;
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text.Contains("AUTO_ADD_CN_XIA5"))
                                                {
                                                    // A text that contains AUTO_ADD_CN_XIA5 anywhere
                                                    // raises serial without touching the sub levels. It
                                                    // prints the text from index 13 onward, followed by
                                                    // "." and the new serial, in one row across the
                                                    // column's ColSpan.
                                                    serial++;
                                                    writer.AddTableCell(table, text.Substring(13) + "." + serial.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_ZHUANGSHI_v5")
                                                {
                                                    // The ZHUANGSHI_v5 marker prints the record's Bh
                                                    // unless it is exactly 12 characters long. In that
                                                    // case it prints the part before the first '.' of
                                                    // the first child's Bh, and with no children no cell
                                                    // is written for this column.
                                                    if (row.Bh.Length != 12)
                                                    {
                                                        writer.AddTableCell(table, row.Bh, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (row.Children.Count != 0)
                                                    {
                                                        string[] bhParts = row.Children[0].Bh.Split('.').ToArray();
                                                        writer.AddTableCell(table, bhParts[0], 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                }
                                                else if (column.GetAttributes().ContainsKey("valueType"))
                                                {
                                                    // A valueType column is written with the span from
                                                    // GetRowSpan on every row that reaches this point.
                                                    writer.AddTableCell(table, text, rowSpan, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else
                                                {
                                                    // Other columns are written as 1 by 1 cells, so the
                                                    // column's ColSpan is not applied in this block.
                                                    writer.AddTableCell(table, text, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                            }
                                        }
                                        // The counter rises once per row that passed ColBind, even
                                        // when every column of that row was a skipped tjsk column.
                                        printedColumnRows++;
                                    }

                                    if (cell.RowBind == null || cell.RowBind(row))
                                    {
                                        if (cell.GetSubRows().Count != 0 && levelStarted == 0)
                                        {
                                            // The first sub row's CN_LEVE setting is applied to
                                            // sub1 once per block, on the first row that passes
                                            // RowBind.
                                            ResetAutoNumber(cell.GetSubRows()[0], "CN_LEVE", ref sub1, 0);
                                            levelStarted++;
                                        }
                                        foreach (TableCell subCell in cell.GetSubRows())
                                        {
                                            // An isLast sub row is left out for the last record of
                                            // rows. The test compares by reference against
                                            // rows.LastOrDefault(), so only that exact record is
                                            // affected.
                                            if (!subCell.GetAttributes().ContainsKey("isLast") || !ReferenceEquals(row, rows.LastOrDefault()))
                                            {
                                                ResetAutoNumber(subCell, "CN", ref serial, 0);
                                                // Once sub1 is found at 0 before a sub row, or a
                                                // CN_LEVE reset has changed its value, no further
                                                // CN_LEVE resets run in this block. The flags stay
                                                // set across rows and are cleared after the block.
                                                int previousSub1 = sub1;
                                                if (sub1 == 0)
                                                {
                                                    levelReset = true;
                                                }
                                                if (!levelChanged && !levelReset)
                                                {
                                                    ResetAutoNumber(subCell, "CN_LEVE", ref sub1, 0);
                                                    if (previousSub1 != sub1)
                                                    {
                                                        levelChanged = true;
                                                    }
                                                }
                                                // blockSerial is offered to the KUAIXU reset before
                                                // every sub row; otherwise only AUTO_ADD_CN_5
                                                // changes it.
                                                ResetAutoNumber(subCell, "KUAIXU", ref blockSerial, 0);
                                                // A sub row is filtered twice: the isEnable delegate
                                                // judges the current record, and the isEnable
                                                // attribute checks whether a data source has
                                                // records. Both must pass, and the enabled variable
                                                // from the item check is reused for the result.
                                                if (subCell.isEnable == null || subCell.isEnable(row))
                                                {
                                                    enabled = true;
                                                    if (subCell.GetAttributes().ContainsKey("isEnable"))
                                                    {
                                                        string subSource = subCell.GetAttributes()["isEnable"];
                                                        if (ResolveDataList(reportData, subSource, null).Count == 0)
                                                        {
                                                            enabled = false;
                                                        }
                                                    }
                                                    if (!enabled)
                                                    {
                                                        // This continue moves to the next sub row, not the
                                                        // next record.
                                                        continue;
                                                    }
                                                    // A sub row named W is a nested list. Its ItemSource
                                                    // is resolved against the current record, with the
                                                    // report data as a second argument, and each child
                                                    // record is written across the block's columns. The
                                                    // continue after the loop skips the single-value
                                                    // handling below.
                                                    if (subCell.GetName() == "W")
                                                    {
                                                        foreach (DataBaseInterFace.Model.QingBiaoData child in ResolveDataList(row, subCell.ItemSource, reportData))
                                                        {
                                                            foreach (TableCell column in columns)
                                                            {
                                                                // The child's text is resolved per column with the
                                                                // same marker vocabulary as the parent rows, and it
                                                                // advances the same shared counters.
                                                                string childText = ResolveCellText(child, column);
                                                                if (childText == null)
                                                                {
                                                                    return false;
                                                                }
                                                                if (column.GetAttributes().ContainsKey("shenhuaQing"))
                                                                {
                                                                    childText = NumberToChinese(childText);
                                                                }
                                                                GetRowSpan(row, subCell);
                                                                GetColSpan(row, subCell);
                                                                // Nested child cells are always one row high. They
                                                                // take the column's ColSpan except on levels 3 and 4
                                                                // and the ZHUANGSHI_v5 case, which are 1 by 1.
                                                                if (childText == "AUTO_ADD_CN")
                                                                {
                                                                    serial++;
                                                                    sub1 = 0;
                                                                    sub2 = 0;
                                                                    sub3 = 0;
                                                                    sub4 = 0;
                                                                    string serialText = serial.ToString();
                                                                    // When the column has the attribute whose name comes
                                                                    // from the string lookup, the serial is placed
                                                                    // between two other looked-up strings as prefix +
                                                                    // serial + suffix.
                                                                    if (column.GetAttributes().ContainsKey(Resources.StringLookup.Localize(17034)))
                                                                    {
                                                                        serialText = Resources.StringLookup.Localize(17062) + serial + Resources.StringLookup.Localize(17068);
                                                                    }
                                                                    writer.AddTableCell(table, serialText, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    if (row.DataType == DataBaseInterFace.Model.EnumDataType.v)
                                                                    {
                                                                        if (!row.DicData.ContainsKey("m_DataType_v"))
                                                                        {
                                                                            row.DicData.Add("m_DataType_v", "");
                                                                            row.DicData["m_DataType_v"] = serial.ToString();
                                                                        }
                                                                        else
                                                                        {
                                                                            row.DicData["m_DataType_v"] = serial.ToString();
                                                                        }
                                                                    }
                                                                }
                                                                else if (childText == "AUTO_ADD_CN_XIA1")
                                                                {
                                                                    sub1++;
                                                                    sub2 = 0;
                                                                    sub3 = 0;
                                                                    sub4 = 0;
                                                                    // As in the parent rows, XIA1 restarts sub2 to sub4,
                                                                    // so a child numbered "4.3" is followed by "4.3.1"
                                                                    // at level 2.
                                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else if (childText == "AUTO_ADD_CN_XIA2")
                                                                {
                                                                    sub2++;
                                                                    sub3 = 0;
                                                                    sub4 = 0;
                                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else if (childText == "AUTO_ADD_CN_XIA3")
                                                                {
                                                                    sub3++;
                                                                    sub4 = 0;
                                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else if (childText == "AUTO_ADD_CN_XIA4")
                                                                {
                                                                    sub4++;
                                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else if (childText.Contains("AUTO_ADD_CN_XIA5"))
                                                                {
                                                                    serial++;
                                                                    // Same XIA5 rule as the parent rows: characters from
                                                                    // index 13 on, then "." and the raised serial.
                                                                    writer.AddTableCell(table, childText.Substring(13) + "." + serial.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else if (childText == "AUTO_ADD_CN_ZHUANGSHI_v5")
                                                                {
                                                                    // In nested rows the ZHUANGSHI_v5 marker always
                                                                    // prints the child's Bh unchanged, with no length
                                                                    // test.
                                                                    writer.AddTableCell(table, child.Bh, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else if (childText == "AUTO_ADD_CN_5")
                                                                {
                                                                    // AUTO_ADD_CN_5 raises blockSerial. When the column
                                                                    // has a DATAFORMAT attribute, the number is placed
                                                                    // into that format as argument {0}; for example
                                                                    // "({0})" with blockSerial 3 gives "(3)". Without
                                                                    // the attribute, the marker text itself is printed.
                                                                    blockSerial++;
                                                                    string format = null;
                                                                    if (column.GetAttributes().TryGetValue("DATAFORMAT", out format))
                                                                    {
                                                                        if (blockSerial.ToString() != "NO_CN" && !string.IsNullOrEmpty(blockSerial.ToString()))
                                                                        {
                                                                            childText = string.Format(format, blockSerial.ToString());
                                                                        }
                                                                        else
                                                                        {
                                                                            childText = "";
                                                                        }
                                                                    }
                                                                    writer.AddTableCell(table, childText, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else
                                                                {
                                                                    writer.AddTableCell(table, childText, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                            }
                                                        }
                                                        continue;
                                                    }
                                                    // A plain sub row resolves one value against the
                                                    // current record. Its spans come from GetRowSpan and
                                                    // GetColSpan on that record, not from the sub row's
                                                    // stored spans.
                                                    string value = ResolveCellValue2(row, subCell);
                                                    if (value == null)
                                                    {
                                                        return false;
                                                    }
                                                    if (subCell.GetAttributes().ContainsKey("shenhuaQing"))
                                                    {
                                                        value = NumberToChinese(value);
                                                    }
                                                    int valueRowSpan = GetRowSpan(row, subCell);
                                                    int valueColSpan = GetColSpan(row, subCell);
                                                    // A top-level number here uses the computed spans,
                                                    // while levels 1 to 4 use the sub row's own RowSpan
                                                    // and ColSpan, and XIA5 is one row high.
                                                    if (value == "AUTO_ADD_CN")
                                                    {
                                                        serial++;
                                                        sub1 = 0;
                                                        sub2 = 0;
                                                        sub3 = 0;
                                                        sub4 = 0;
                                                        writer.AddTableCell(table, serial.ToString(), valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        // The number given to a type v record is saved on
                                                        // the record just as for column cells.
                                                        if (row.DataType == DataBaseInterFace.Model.EnumDataType.v)
                                                        {
                                                            if (!row.DicData.ContainsKey("m_DataType_v"))
                                                            {
                                                                row.DicData.Add("m_DataType_v", "");
                                                                row.DicData["m_DataType_v"] = serial.ToString();
                                                            }
                                                            else
                                                            {
                                                                row.DicData["m_DataType_v"] = serial.ToString();
                                                            }
                                                        }
                                                    }
                                                    else if (value == "AUTO_ADD_CN_XIA1")
                                                    {
                                                        sub1++;
                                                        sub2 = 0;
                                                        sub3 = 0;
                                                        sub4 = 0;
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                    }
                                                    else if (value == "AUTO_ADD_CN_XIA2")
                                                    {
                                                        sub2++;
                                                        sub3 = 0;
                                                        sub4 = 0;
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                    }
                                                    else if (value == "AUTO_ADD_CN_XIA3")
                                                    {
                                                        sub3++;
                                                        sub4 = 0;
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                    }
                                                    else if (value == "AUTO_ADD_CN_XIA4")
                                                    {
                                                        sub4++;
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                    }
                                                    else if (value.Contains("AUTO_ADD_CN_XIA5"))
                                                    {
                                                        // XIA5 in a sub row follows the same rule: the text
                                                        // from index 13 onward, then "." and the raised
                                                        // serial.
                                                        serial++;
                                                        writer.AddTableCell(table, value.Substring(13) + "." + serial.ToString(), 1, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                    }
                                                    else if (subCell.GetAttributes().ContainsKey("chaijie"))
                                                    {
                                                        bool split;
                                                        // The chaijie attribute adds an "i" prefix to the
                                                        // value whenever its text parses through
                                                        // bool.TryParse; text that does not parse leaves the
                                                        // value unchanged. Both paths use the computed
                                                        // spans.
                                                        if (bool.TryParse(subCell.GetAttributes()["chaijie"], out split))
                                                        {
                                                            writer.AddTableCell(table, "i" + value, valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                        else
                                                        {
                                                            writer.AddTableCell(table, value, valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        writer.AddTableCell(table, value, valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // The level flags are cleared after the block so the next block
                                // starts fresh; the counters themselves carry on into later items.
                                levelChanged = false;
                                levelReset = false;
                                break;
                            }
                        case "E"://暂时处理多表头情况 P4
                            {
                                // An E item spreads its cells over as many pages as needed.
                                // pageCount starts at 1 and grows inside the loop each time a page
                                // fills before all cells are placed. pageColumns is the number of
                                // plain cells per page, taken from the children IsNotSubTable
                                // accepts unless pageNum overrides it.
                                int pageCount = 1;
                                int pageColumns = cell.GetChildren().Count(PredicateCache.Instance.IsNotSubTable);
                                // With headerSource, a header group is repeated once per record of
                                // that source and each copy is titled from one record. With no
                                // records, the cells HasDicKeyFirst accepts are removed. These
                                // changes are made to the item's own child list and remain on the
                                // item after this call.
                                if (cell.GetAttributes().ContainsKey("headerSource"))
                                {
                                    List<DataBaseInterFace.Model.QingBiaoData> datas = ResolveDataList(reportData, cell.GetAttributes()["headerSource"], null);
                                    if (datas.Count == 0)
                                    {
                                        cell.GetChildren().RemoveAll(PredicateCache.Instance.HasDicKeyFirst);
                                    }
                                    else
                                    {
                                        // dataLists is the group template, the children
                                        // HasDicKeySecond accepts, and it is captured before any
                                        // copies are inserted.
                                        List<TableCell> dataLists = cell.GetChildren().Where(PredicateCache.Instance.HasDicKeySecond).ToList();
                                        // datas.Count - 1 copies are inserted, so with 3 records
                                        // the group appears 3 times. Each pass looks up the last
                                        // cell HasDicKeyThird accepts again, because the list
                                        // grows and the insert point moves.
                                        for (int i = 0; i < datas.Count - 1; i++)
                                        {
                                            int index = cell.GetChildren().LastIndexOf(cell.GetChildren().LastOrDefault(PredicateCache.Instance.HasDicKeyThird));
                                            List<TableCell> newreports = new List<TableCell>();
                                            // Each copy is a fresh set of clones from
                                            // CloneColumns, so setting Header on one copy leaves
                                            // the others unchanged.
                                            newreports = CloneColumns(dataLists, newreports);
                                            cell.GetChildren().InsertRange(index + 1, newreports);
                                        }

                                        // Each repeated header takes its text from the next
                                        // record, in order, because the list is consumed from the
                                        // front. Header cells past the last record keep their
                                        // stored text.
                                        foreach (TableCell headerCell in cell.GetChildren().Where(PredicateCache.Instance.HasDicKeyAlt))
                                        {
                                            if (datas.Count == 0)
                                            {
                                                break;
                                            }
                                            // Header holds "key" or "key,extra", read from the
                                            // front record with GetKeyString, the same way the
                                            // section title is built.
                                            string[] datakey = headerCell.Header.Split(',');
                                            headerCell.Header = dataCommon.GetKeyString(datas.FirstOrDefault(), datakey[0], datakey.Length == 2 ? datakey[1] : "");
                                            // Removing the front record lets the next header cell
                                            // read the next record.
                                            datas.RemoveAt(0);
                                        }
                                    }
                                }

                                // The paging works on clones of all children, so the item's
                                // children can be replaced per page by SetChildren while the full
                                // list stays available for slicing.
                                List<TableCell> allCells = new List<TableCell>();
                                allCells = CloneColumns(cell.GetChildren(), allCells);

                                int count = 0;
                                // The loop bound is read again on each pass, so pages added inside
                                // the loop are processed in the same loop.
                                for (int page = 0; page < pageCount; page++)
                                {
                                    // pageNum, when present, sets the number of cells per page
                                    // again on every pass, replacing the count left from the
                                    // previous page.
                                    if (cell.GetAttributes().ContainsKey("pageNum"))
                                    {
                                        int.TryParse(cell.GetAttributes()["pageNum"], out pageColumns);
                                    }
                                    int used = 0;

                                    List<TableCell> reportList = new List<TableCell>();
                                    // Cells are taken from where the previous page stopped,
                                    // because count keeps its value between pages.
                                    for (int j = count; j < allCells.Count; j++)
                                    {
                                        // A sub-table cell ends the page when the page already
                                        // holds cells and its ColWidths would push the count of
                                        // plain cells past the limit. Another page is added for
                                        // the remaining cells.
                                        if (allCells[j].isSubTable && reportList.Count > 0 && used + allCells[j].ColWidths.Length > pageColumns)
                                        {
                                            pageCount++;
                                            break;
                                        }
                                        reportList.Add(allCells[j]);
                                        // Only plain cells count toward the limit; sub-table cells
                                        // ride along without using a slot.
                                        if (!allCells[j].isSubTable)
                                        {
                                            used++;
                                        }
                                        count++;
                                        // Reaching the limit ends the page, and another page is
                                        // added only if cells remain after this one.
                                        if (used == pageColumns)
                                        {
                                            if (j < allCells.Count - 1)
                                            {
                                                pageCount++;
                                            }
                                            break;
                                        }
                                    }
                                    // When fewer than 4 cells would remain, they join this page
                                    // instead of starting a new one. With pageNum 5 and 12 plain
                                    // cells, page 0 takes 5 and page 1 the next 5, leaving 2.
                                    // Those join page 1 and pageCount drops from 3 to 2, so page 1
                                    // prints 7 cells.
                                    if (allCells.Count - count < 4)
                                    {
                                        for (int j = count; j < allCells.Count; j++)
                                        {
                                            reportList.Add(allCells[j]);
                                        }
                                        pageCount = pageCount - 1;
                                    }
                                    // pageColumns is recounted from this page's cells, so the
                                    // sub-row limit below matches the real width of the page.
                                    pageColumns = reportList.Count(PredicateCache.Instance.IsNotSubTableAlt);

                                    // The item's children become this page's slice before the
                                    // table is built, so CreateTable and CreateHeader see only
                                    // this page's cells.
                                    cell.SetChildren(reportList);
                                    if (table == null)
                                    {
                                        table = CreateTable(writer, cell, false);
                                    }
                                    if (columns.Count == 0)
                                    {
                                        // The header is written only when the column list is
                                        // empty, which holds on the first page and after each page
                                        // reset below.
                                        columns = cell.GetChildren().Where(PredicateCache.Instance.IsNotSubTableWithKey).ToList();
                                        CreateHeader(writer, cell, table);
                                    }
                                    // If this page's own children yield no columns, the columns
                                    // are taken from all cells instead, and no header is written
                                    // for them.
                                    if (columns.Count == 0)
                                    {
                                        columns = allCells.Where(PredicateCache.Instance.IsNotSubTableWithKeyAlt).ToList();
                                    }
                                    // Every page prints all records of ItemSource again, each
                                    // against this page's columns.
                                    List<DataBaseInterFace.Model.QingBiaoData> datass = ResolveDataList(reportData, cell.ItemSource, null);
                                    foreach (DataBaseInterFace.Model.QingBiaoData data in datass)
                                    {
                                        if (cell.ColBind == null || cell.ColBind(data))
                                        {
                                            foreach (TableCell column in columns)
                                            {
                                                string text = ResolveCellText(data, column);
                                                if (text == null)
                                                {
                                                    return false;
                                                }
                                                // Only AUTO_ADD_CN and XIA1 to XIA4 are recognised
                                                // in these column cells, and all are written 1 by 1;
                                                // any other text is printed as is.
                                                if (text == "AUTO_ADD_CN")
                                                {
                                                    serial++;
                                                    sub1 = 0;
                                                    sub2 = 0;
                                                    sub3 = 0;
                                                    sub4 = 0;
                                                    writer.AddTableCell(table, serial.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA1")
                                                {
                                                    sub1++;
                                                    sub2 = 0;
                                                    sub3 = 0;
                                                    sub4 = 0;
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA2")
                                                {
                                                    sub2++;
                                                    sub3 = 0;
                                                    sub4 = 0;
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA3")
                                                {
                                                    sub3++;
                                                    sub4 = 0;
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else if (text == "AUTO_ADD_CN_XIA4")
                                                {
                                                    sub4++;
                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                                else
                                                {
                                                    writer.AddTableCell(table, text, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                }
                                            }
                                        }
                                        // RowBind decides per record whether the sub rows are
                                        // written, independently of ColBind above.
                                        if (cell.RowBind == null || cell.RowBind(data))
                                        {
                                            // number counts the cells written for this record's
                                            // sub rows and caps the output, so one record cannot
                                            // write more sub cells than the page holds.
                                            int number = 0;
                                            foreach (TableCell item in cell.GetSubRows())
                                            {
                                                // The CN reset is offered before the enable test, so
                                                // it runs even for sub rows that then print nothing.
                                                ResetAutoNumber(item, "CN", ref serial, 0);
                                                if (item.isEnable == null || item.isEnable(data))
                                                {
                                                    if (item.GetName() == "W")
                                                    {
                                                        foreach (DataBaseInterFace.Model.QingBiaoData child in ResolveDataList(data, item.ItemSource, reportData))
                                                        {
                                                            // Nested children stop once number equals the count
                                                            // of the item's children accepted by
                                                            // IsNotSubTableOnly. The test runs before each
                                                            // child, so a child that has started is always
                                                            // written across every column.
                                                            if (number == cell.GetChildren().Count(PredicateCache.Instance.IsNotSubTableOnly))
                                                            {
                                                                break;
                                                            }
                                                            foreach (TableCell column in columns)
                                                            {
                                                                string childText = ResolveCellText(child, column);
                                                                if (childText == null)
                                                                {
                                                                    return false;
                                                                }
                                                                // In this block AUTO_ADD_CN restarts only sub1, and
                                                                // only XIA1 is recognised among the sub levels.
                                                                if (childText == "AUTO_ADD_CN")
                                                                {
                                                                    serial++;
                                                                    sub1 = 0;
                                                                    writer.AddTableCell(table, serial.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else if (childText == "AUTO_ADD_CN_XIA1")
                                                                {
                                                                    sub1++;
                                                                    writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                else
                                                                {
                                                                    writer.AddTableCell(table, childText, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                }
                                                                number++;
                                                            }
                                                            // After a nested child is printed, its DicData entry
                                                            // under the looked-up key is changed to a second
                                                            // looked-up value, but only when it holds the first
                                                            // one. The record object itself changes, so later
                                                            // pages and later items see the new value.
                                                            if (child.DicData.ContainsKey(Resources.StringLookup.Localize(15956)) && child.DicData[Resources.StringLookup.Localize(15956)] == Resources.StringLookup.Localize(11482))
                                                            {
                                                                child.DicData[Resources.StringLookup.Localize(15956)] = Resources.StringLookup.Localize(11444);
                                                            }
                                                        }
                                                        // This continue moves to the next sub row once the
                                                        // nested list is written.
                                                        continue;
                                                    }
                                                    // Plain sub rows stop once the page width is
                                                    // reached.
                                                    if (number != pageColumns)
                                                    {
                                                        // A sub row is tagged with the page index under the
                                                        // looked-up key after its first print, and a tagged
                                                        // sub row prints only on that page. An untagged one
                                                        // prints and then gets the current page's tag, so
                                                        // each sub row appears on one page only.
                                                        if (!item.GetAttributes().ContainsKey(Resources.StringLookup.Localize(15956)) || item.GetAttributes()[Resources.StringLookup.Localize(15956)] == page.ToString())
                                                        {
                                                            string value = ResolveCellValue2(data, item);
                                                            if (value == null)
                                                            {
                                                                return false;
                                                            }
                                                            // Spans are computed per record; XIA1 and the
                                                            // top-level number use them as well as plain values.
                                                            int valueRowSpan = GetRowSpan(data, item);
                                                            int valueColSpan = GetColSpan(data, item);
                                                            if (value == "AUTO_ADD_CN")
                                                            {
                                                                serial++;
                                                                sub1 = 0;
                                                                writer.AddTableCell(table, serial.ToString(), valueRowSpan, valueColSpan, item.hAlign, item.vAlign, item.ResolveFont(), item.GetGroupId());
                                                            }
                                                            else if (value == "AUTO_ADD_CN_XIA1")
                                                            {
                                                                sub1++;
                                                                writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), valueRowSpan, valueColSpan, item.hAlign, item.vAlign, item.ResolveFont(), item.GetGroupId());
                                                            }
                                                            else
                                                            {
                                                                writer.AddTableCell(table, value, valueRowSpan, valueColSpan, item.hAlign, item.vAlign, item.ResolveFont(), item.GetGroupId());
                                                            }
                                                            number++;
                                                            if (!item.GetAttributes().ContainsKey(Resources.StringLookup.Localize(15956)))
                                                            {
                                                                item.GetAttributes().Add(Resources.StringLookup.Localize(15956), page.ToString());
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // When the looked-up attribute holds the looked-up value and
                                    // there are no records, one placeholder cell of looked-up text
                                    // is written for each child of this page, keeping that child's
                                    // ColSpan.
                                    bool fillEmpty = false;
                                    if (cell.GetAttributes().ContainsKey(Resources.StringLookup.Localize(15836)) && cell.GetAttributes()[Resources.StringLookup.Localize(15836)] == Resources.StringLookup.Localize(11482))
                                    {
                                        fillEmpty = true;
                                    }
                                    if (fillEmpty && datass.Count == 0)
                                    {
                                        foreach (TableCell emptyCell in cell.GetChildren())
                                        {
                                            writer.AddTableCell(table, Resources.StringLookup.Localize(15864), 1, emptyCell.ColSpan, emptyCell.hAlign, emptyCell.vAlign, emptyCell.ResolveFont(), emptyCell.GetGroupId());
                                        }
                                    }
                                    // Every page except the last is added straight to the chapter,
                                    // followed by a page break. table and columns are then reset
                                    // so the next page builds its own table and header. The last
                                    // page's table stays in table and is added to the section
                                    // after all items.
                                    if (page < pageCount - 1)
                                    {
                                        if (table != null)
                                        {
                                            chapter.Add(table);
                                            chapter.NewPage();
                                        }
                                        table = null;
                                        columns.Clear();
                                    }
                                }
                                break;
                            }
                        case "EFFORT":
                            {
                                // An EFFORT item writes its sub rows once into the running table,
                                // resolved against the whole report data rather than per record.
                                // The running table must already exist, so earlier items have to
                                // build it first.
                                bool isTrueSave = true;
                                if (cell.GetAttributes().ContainsKey("isEnable"))
                                {
                                    string valueStr = cell.GetAttributes()["isEnable"];
                                    if (ResolveDataList(reportData, valueStr, null).Count == 0)
                                    {
                                        isTrueSave = false;
                                    }
                                }

                                // As in the W block, this continue skips to the next report item
                                // when the isEnable source is empty.
                                if (!isTrueSave)
                                    continue;

                                // levelStarted is set to 0 and tested straight away, so for an
                                // EFFORT item with sub rows the first sub row's CN_LEVE reset of
                                // sub1 always runs once.
                                levelStarted = 0;
                                if (cell.GetSubRows().Count != 0 && levelStarted == 0)
                                {
                                    ResetAutoNumber(cell.GetSubRows()[0], "CN_LEVE", ref sub1, 0);
                                    levelStarted++;
                                }

                                foreach (TableCell subCell in cell.GetSubRows())
                                {
                                    ResetAutoNumber(subCell, "CN", ref serial, 0);

                                    int previousSub1 = sub1;
                                    // Here only levelChanged gates the later CN_LEVE resets: once
                                    // one of them changes sub1, no further ones run until the flag
                                    // is cleared after the item.
                                    if (!levelChanged)
                                    {
                                        ResetAutoNumber(subCell, "CN_LEVE", ref sub1, 0);
                                        if (previousSub1 != sub1)
                                        {
                                            levelChanged = true;
                                        }
                                    }

                                    // The switch attribute, whose name comes from the lookup,
                                    // holds a data source whose comma part at index 3 names
                                    // another attribute holding "a*b". That attribute becomes a
                                    // when the source has records and b otherwise, so "x*y"
                                    // becomes "x" or "y". The whole switch string, commas
                                    // included, is what ResolveDataList receives.
                                    if (subCell.GetAttributes().ContainsKey(Resources.StringLookup.Localize(16522)))
                                    {
                                        bool hasData = true;
                                        string switchSource = subCell.GetAttributes()[Resources.StringLookup.Localize(16522)];
                                        string[] switchKeys = switchSource.Split(',');
                                        if (ResolveDataList(reportData, switchSource, null).Count == 0)
                                        {
                                            hasData = false;
                                        }
                                        if (hasData)
                                        {
                                            // The overwrite stays on the item, so a later call
                                            // reads the already chosen half instead of the
                                            // original "a*b" text.
                                            subCell.GetAttributes()[switchKeys[3]] = subCell.GetAttributes()[switchKeys[3]].Split('*')[0];
                                        }
                                        else
                                        {
                                            subCell.GetAttributes()[switchKeys[3]] = subCell.GetAttributes()[switchKeys[3]].Split('*')[1];
                                        }
                                    }

                                    // Order here: the attribute switch above, then resolving the
                                    // value, then the two optional additions below, and only then
                                    // the null test.
                                    string v5 = ResolveCellValue2(reportData, subCell);

                                    if (subCell.GetAttributes().ContainsKey("ADD_REPORT_ITEM_SOURCE"))
                                    {
                                        // When ADD_REPORT_ITEM_SOURCE is present, v5 is replaced
                                        // by the result of JoinRecordFields, given the resolved
                                        // list, the current text and the source string itself.
                                        List<DataBaseInterFace.Model.QingBiaoData> AddList = ResolveDataList(reportData, subCell.GetAttributes()["ADD_REPORT_ITEM_SOURCE"], null);
                                        v5 = JoinRecordFields(AddList, v5, subCell.GetAttributes()["ADD_REPORT_ITEM_SOURCE"]);
                                    }

                                    // The JIJIAN text is appended only when the sub row's
                                    // ItemSource is not "None" and resolves to at least one
                                    // record.
                                    if (subCell.GetAttributes().ContainsKey("JIJIAN") && subCell.ItemSource != "None" && ResolveDataList(reportData, subCell.ItemSource, null).Count != 0)
                                    {
                                        v5 += subCell.GetAttributes()["JIJIAN"];
                                    }

                                    if (v5 == null)
                                    {
                                        return false;
                                    }

                                    // The marker handling matches that of W sub rows, except that
                                    // every cell here uses the sub row's own RowSpan and ColSpan
                                    // and no record gets a saved number.
                                    if (v5 == "AUTO_ADD_CN")
                                    {
                                        serial++;
                                        sub1 = 0;
                                        sub2 = 0;
                                        sub3 = 0;
                                        sub4 = 0;
                                        writer.AddTableCell(table, serial.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                    }
                                    else if (v5 == "AUTO_ADD_CN_XIA1")
                                    {
                                        sub1++;
                                        sub2 = 0;
                                        sub3 = 0;
                                        sub4 = 0;
                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                    }
                                    else if (v5 == "AUTO_ADD_CN_XIA2")
                                    {
                                        sub2++;
                                        sub3 = 0;
                                        sub4 = 0;
                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                    }
                                    else if (v5 == "AUTO_ADD_CN_XIA3")
                                    {
                                        sub3++;
                                        sub4 = 0;
                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                    }
                                    else if (v5 == "AUTO_ADD_CN_XIA4")
                                    {
                                        sub4++;
                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                    }
                                    else if (v5.Contains("AUTO_ADD_CN_XIA5"))
                                    {
                                        serial++;
                                        // XIA5 follows the same rule as elsewhere: the text from
                                        // index 13 onward, then "." and the raised serial.
                                        writer.AddTableCell(table, v5.Substring(13) + "." + serial.ToString(), 1, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                    }
                                    else if (subCell.GetAttributes().ContainsKey("chaijie"))
                                    {
                                        bool b4;
                                        // As in the W block, an "i" prefix is added whenever the
                                        // chaijie text parses through bool.TryParse.
                                        if (bool.TryParse(subCell.GetAttributes()["chaijie"], out b4))
                                        {
                                            writer.AddTableCell(table, "i" + v5, subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                        }
                                        else
                                        {
                                            writer.AddTableCell(table, v5, subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                        }
                                    }
                                    else
                                    {
                                        writer.AddTableCell(table, v5, subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                    }
                                }
                                // Only levelChanged is cleared after an EFFORT item; levelReset
                                // keeps its value.
                                levelChanged = false;
                                break;
                            }
                        case "B"://已生成 表格列头必须在最前面
                            {
                                // A B item always starts a new running table, replacing any
                                // earlier one, and fills it with its sub rows resolved against the
                                // report data, all with group id 0. Later W-type blocks append to
                                // this table, and it reaches the section only at the end of the
                                // call.
                                table = CreateTable(writer, cell, false);

                                foreach (TableCell subCell in cell.GetSubRows())
                                {
                                    // As in the A item, the CN reset is offered before each cell
                                    // even though no marker numbers are printed here.
                                    ResetAutoNumber(subCell, "CN", ref serial, 0);
                                    string text = ResolveCellValue2(reportData, subCell);
                                    if (text == null)
                                    {
                                        return false;
                                    }
                                    writer.AddTableCell(table, text, subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), 0);
                                }
                                break;
                            }
                        default:
                            {
                                // An item whose name matches the first looked-up name is handled
                                // like a W block, with its own column predicates and different
                                // span rules for column cells.
                                if (cellType == Resources.StringLookup.Localize(16692))
                                {
                                    // Entering the block resets levelStarted, so the first sub
                                    // row's CN_LEVE step runs again.
                                    levelStarted = 0;
                                    if (table == null)
                                    {
                                        table = CreateTable(writer, cell, false);
                                    }
                                    if (columns.Count == 0)
                                    {
                                        // The first pass takes columns from IsNotSubTableWithKeyB
                                        // and writes the header; on ResetColumns,
                                        // IsNotSubTableWithKeyC is used instead.
                                        columns = cell.GetChildren().Where(PredicateCache.Instance.IsNotSubTableWithKeyB).ToList();
                                        CreateHeader(writer, cell, table);
                                    }

                                    bool enabled = true;
                                    if (cell.GetAttributes().ContainsKey("isEnable"))
                                    {
                                        string enableSource = cell.GetAttributes()["isEnable"];
                                        if (ResolveDataList(reportData, enableSource, null).Count == 0)
                                        {
                                            enabled = false;
                                        }
                                    }
                                    // This continue skips the rest of the item, after the table
                                    // and header have already been set up.
                                    if (!enabled)
                                        continue;

                                    if (cell.ResetColumns)
                                        columns = cell.GetChildren().Where(PredicateCache.Instance.IsNotSubTableWithKeyC).ToList();

                                    // A CN attribute restarts top-level numbering at 0 for this
                                    // block.
                                    if (cell.GetAttributes().ContainsKey("CN"))
                                    {
                                        serial = 0;
                                    }
                                    // A pending footer is written before this block's data rows
                                    // and then cleared.
                                    if (hasFooter)
                                    {
                                        foreach (TableCell footer in footerCell.GetSubRows())
                                        {
                                            string footerText = ResolveCellValue2(reportData, footer);
                                            if (footerText == null)
                                            {
                                                return false;
                                            }
                                            writer.AddTableCell(table, footerText, footer.RowSpan, footer.ColSpan, footer.hAlign, footer.vAlign, footer.ResolveFont(), footer.GetGroupId());
                                        }
                                        hasFooter = false;
                                    }
                                    List<DataBaseInterFace.Model.QingBiaoData> rows = ResolveDataList(reportData, cell.ItemSource, null);
                                    // The same v/w tree filter as the W block: the second comma
                                    // part of ItemSourceEx is the key list, and v is tested before
                                    // w.
                                    if (!string.IsNullOrEmpty(cell.ItemSourceEx))
                                    {
                                        if (cell.ItemSourceEx.Contains("v"))
                                        {
                                            List<DataBaseInterFace.Model.QingBiaoData> filtered = new List<DataBaseInterFace.Model.QingBiaoData>();
                                            foreach (DataBaseInterFace.Model.QingBiaoData item in rows)
                                            {
                                                List<DataBaseInterFace.Model.QingBiaoData> found = FilterTreeByKeys(item, cell.ItemSourceEx.Split(',')[1]);
                                                if (found != null)
                                                {
                                                    filtered.AddRange(found);
                                                }
                                            }
                                            rows = filtered;
                                        }
                                        else if (cell.ItemSourceEx.Contains("w"))
                                        {
                                            List<DataBaseInterFace.Model.QingBiaoData> filtered = new List<DataBaseInterFace.Model.QingBiaoData>();
                                            foreach (DataBaseInterFace.Model.QingBiaoData item in rows)
                                            {
                                                List<DataBaseInterFace.Model.QingBiaoData> found = FilterTreeKeepingEmptyParents(item, cell.ItemSourceEx.Split(',')[1]);
                                                if (found != null)
                                                {
                                                    filtered.AddRange(found);
                                                }
                                            }
                                            rows = filtered;
                                        }
                                    }

                                    // The same S cross-match as the W block, with
                                    // ChildrenMatchContext and ChildRowHolder supplying the
                                    // predicates. Any mode other than "0" or "1" leaves no rows.
                                    if (!string.IsNullOrEmpty(cell.ItemSourceEx) && cell.ItemSourceEx.Contains("S"))
                                    {
                                        List<DataBaseInterFace.Model.QingBiaoData> u7Datas = new List<DataBaseInterFace.Model.QingBiaoData>();
                                        List<DataBaseInterFace.Model.QingBiaoData> u6Datas = new List<DataBaseInterFace.Model.QingBiaoData>();
                                        List<DataBaseInterFace.Model.QingBiaoData> resultDatas = new List<DataBaseInterFace.Model.QingBiaoData>();
                                        string[] valueKey = cell.ItemSourceEx.Split('*');
                                        string[] u7Condition = valueKey[1].Split(',');
                                        // Reference records are gathered only when the type list
                                        // contains the letter y; each name must parse as an
                                        // EnumDataType member.
                                        if (u7Condition[0].Contains("y"))
                                        {
                                            foreach (string u7Key in u7Condition[0].Split(':'))
                                            {
                                                DataBaseInterFace.Model.EnumDataType u7EnumKey = (DataBaseInterFace.Model.EnumDataType)Enum.Parse(typeof(DataBaseInterFace.Model.EnumDataType), u7Key);
                                                List<DataBaseInterFace.Model.QingBiaoData> u7Qingbaos = dataCommon.GetDataList_Lambda(reportData, u7EnumKey, u7Condition.Length < 3 ? "" : u7Condition[2], (string)null);
                                                if (u7Condition[1] == "1")
                                                {
                                                    foreach (DataBaseInterFace.Model.QingBiaoData u7Qingbao in u7Qingbaos)
                                                    {
                                                        u7Datas.AddRange(u7Qingbao.Children);
                                                    }
                                                }
                                                else if (u7Condition[1] == "2")
                                                {
                                                    foreach (DataBaseInterFace.Model.QingBiaoData u7Qingbao in u7Qingbaos)
                                                    {
                                                        dataCommon.GetAllChildren(u7Qingbao, ref u7Datas);
                                                    }
                                                }
                                            }
                                        }
                                        // The ListRcj entries of all gathered records are pooled
                                        // for the mode 1 match.
                                        foreach (DataBaseInterFace.Model.QingBiaoData u7Qingbao in u7Datas)
                                        {
                                            u6Datas.AddRange(u7Qingbao.ListRcj);
                                        }
                                        string[] u7SecondCondition = valueKey[0].Split('_');
                                        if (u7SecondCondition[1] == "0")
                                        {
                                            foreach (DataBaseInterFace.Model.QingBiaoData data in rows)
                                            {
                                                ChildrenMatchContext context = new ChildrenMatchContext();
                                                context.parent = data;
                                                // Mode "0" keeps the rows that no gathered record
                                                // matches through HasMatchingChild, leaving out rows
                                                // whose ClRef.Dw is "not_found_table".
                                                if (!u7Datas.Any(context.HasMatchingChild) && !(context.parent.ClRef.Dw == "not_found_table"))
                                                {
                                                    resultDatas.Add(context.parent);
                                                }
                                            }
                                        }
                                        else if (u7SecondCondition[1] == "1")
                                        {
                                            foreach (DataBaseInterFace.Model.QingBiaoData data in rows)
                                            {
                                                ChildRowHolder holder = new ChildRowHolder();
                                                holder.reference = data;
                                                // Mode "1" keeps a row matched by a gathered record
                                                // through HasChildWithSameBh or by a pooled entry
                                                // through MatchesRcjId, again leaving out
                                                // "not_found_table" rows.
                                                if (u7Datas.Any(holder.HasChildWithSameBh) || u6Datas.Any(holder.MatchesRcjId))
                                                {
                                                    if (!(holder.reference.ClRef.Dw == "not_found_table"))
                                                        resultDatas.Add(holder.reference);
                                                }
                                            }
                                        }
                                        rows = resultDatas;
                                    }

                                    if (!string.IsNullOrEmpty(cell.ItemSourceEx) && cell.ItemSourceEx == "--")
                                    {
                                        // "--" drops every row matched through MatchesRcj by a
                                        // ListQtxmEx entry accepted by IsDataTypeSixtyOneAlt.
                                        List<DataBaseInterFace.Model.QingBiaoData> excluded = reportData.ListQtxmEx.Where(PredicateCache.Instance.IsDataTypeSixtyOneAlt).ToList();
                                        List<DataBaseInterFace.Model.QingBiaoData> kept = new List<DataBaseInterFace.Model.QingBiaoData>();
                                        foreach (DataBaseInterFace.Model.QingBiaoData item in rows)
                                        {
                                            ListRowHolder holder = new ListRowHolder();
                                            holder.target = item;
                                            if (!excluded.Any(holder.MatchesRcj))
                                            {
                                                kept.Add(holder.target);
                                            }
                                        }
                                        rows = kept;
                                    }

                                    int printedColumnRows = 0;
                                    // A "valueType" column is printed only on the first row of
                                    // each span. The cell's row span then covers the following
                                    // rows, and those rows add nothing for it.
                                    foreach (DataBaseInterFace.Model.QingBiaoData row in rows)
                                    {
                                        // With HeBingQueListYu, a row whose ancestor is also in
                                        // rows is skipped, so only the top-most listed records
                                        // print.
                                        if (!string.IsNullOrEmpty(cell.ItemSourceEx) && cell.ItemSourceEx == "HeBingQueListYu")
                                        {
                                            bool contains = false;
                                            List<DataBaseInterFace.Model.QingBiaoData> parentsData = new List<DataBaseInterFace.Model.QingBiaoData>();
                                            dataCommon.GetAllParent(row, ref parentsData);
                                            if (parentsData.Count != 0)
                                            {
                                                foreach (DataBaseInterFace.Model.QingBiaoData item in parentsData)
                                                {
                                                    if (rows.Contains(item))
                                                    {
                                                        contains = true;
                                                        break;
                                                    }
                                                }
                                                if (contains) continue;
                                            }
                                        }

                                        // ColBind gates the column cells and RowBind below gates
                                        // the sub rows, each decided per record.
                                        if (cell.ColBind == null || cell.ColBind(row))
                                        {
                                            foreach (TableCell column in columns)
                                            {
                                                // tjsk columns print only on the first row whose
                                                // columns were written.
                                                if (!column.GetAttributes().ContainsKey("tjsk") || printedColumnRows <= 0)
                                                {
                                                    ResetAutoNumber(column, "CN", ref serial, 0);
                                                    // A null text fails the chapter; marker strings are
                                                    // swapped for numbers below.
                                                    string text = ResolveCellText(row, column);
                                                    if (text == null)
                                                    {
                                                        return false;
                                                    }
                                                    if (column.GetAttributes().ContainsKey("shenhuaQing"))
                                                    {
                                                        text = NumberToChinese(text);
                                                    }
                                                    // rowSpan stays 1 unless the column has valueType.
                                                    // The fixed literal value spans every row of the
                                                    // block, and any other valueType value uses
                                                    // GetRowSpan.
                                                    int rowSpan = 1;
                                                    if (column.GetAttributes().ContainsKey("valueType"))
                                                    {
                                                        if (column.GetAttributes()["valueType"] == "库房单位个数")
                                                        {
                                                            // For example, with 4 rows the column's cell gets
                                                            // row span 4.
                                                            rowSpan = rows.Count;
                                                        }
                                                        else
                                                        {
                                                            rowSpan = GetRowSpan(reportData, column);
                                                        }
                                                    }
                                                    if (text == "AUTO_ADD_CN")
                                                    {
                                                        serial++;
                                                        sub1 = 0;
                                                        sub2 = 0;
                                                        sub3 = 0;
                                                        sub4 = 0;
                                                        text = serial.ToString();

                                                        if (column.GetAttributes().ContainsKey("shenhuaQing"))
                                                        {
                                                            text = NumberToChinese(serial.ToString());
                                                        }

                                                        // The top-level number is written 1 by 1, and a type
                                                        // v record keeps its number in DicData as in the W
                                                        // block.
                                                        writer.AddTableCell(table, text, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                        if (row.DataType == DataBaseInterFace.Model.EnumDataType.v)
                                                        {
                                                            if (!row.DicData.ContainsKey("m_DataType_v"))
                                                            {
                                                                row.DicData.Add("m_DataType_v", "");
                                                                row.DicData["m_DataType_v"] = serial.ToString();
                                                            }
                                                            else
                                                            {
                                                                row.DicData["m_DataType_v"] = serial.ToString();
                                                            }
                                                        }
                                                    }
                                                    else if (text == "AUTO_ADD_CN_XIA1")
                                                    {
                                                        sub1++;
                                                        sub2 = 0;
                                                        sub3 = 0;
                                                        sub4 = 0;
                                                        // Levels 1 and 2 use the column's stored spans;
                                                        // levels 3 and 4 are 1 by 1.
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), column.RowSpan, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (text == "AUTO_ADD_CN_XIA2")
                                                    {
                                                        sub2++;
                                                        sub3 = 0;
                                                        sub4 = 0;
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), column.RowSpan, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (text == "AUTO_ADD_CN_XIA3")
                                                    {
                                                        sub3++;
                                                        sub4 = 0;
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (text == "AUTO_ADD_CN_XIA4")
                                                    {
                                                        sub4++;
                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (text.Contains("AUTO_ADD_CN_XIA5"))
                                                    {
                                                        serial++;
                                                        // XIA5: the text from index 13 onward, then "." and
                                                        // the raised serial.
                                                        writer.AddTableCell(table, text.Substring(13) + "." + serial.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                    else if (text == "AUTO_ADD_CN_ZHUANGSHI_v5")
                                                    {
                                                        // Same Bh rule as the W block: Bh unless it is 12
                                                        // characters long, else the first dotted part of the
                                                        // first child's Bh, else no cell.
                                                        if (row.Bh.Length != 12)
                                                        {
                                                            writer.AddTableCell(table, row.Bh, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                        }
                                                        else if (row.Children.Count != 0)
                                                        {
                                                            string[] bhParts = row.Children[0].Bh.Split('.').ToArray();
                                                            writer.AddTableCell(table, bhParts[0], 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                        }
                                                    }
                                                    else if (column.GetAttributes().ContainsKey("valueType"))
                                                    {
                                                        // Rows already covered by an earlier cell's span
                                                        // skip this column. A new cell starts once that
                                                        // span is used up.
                                                        if (rowSpan <= 1 || printedColumnRows % rowSpan == 0)
                                                        {
                                                            // With span 4 and printedColumnRows counting 0, 1, 2
                                                            // and 3, only row 0 writes the cell. With span 2
                                                            // over 4 rows, rows 0 and 2 each write a cell
                                                            // covering two rows.
                                                            writer.AddTableCell(table, text, rowSpan, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Unlike the W block, plain columns here keep their
                                                        // ColSpan.
                                                        writer.AddTableCell(table, text, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                    }
                                                }
                                            }
                                            // The counter rises once per row that passed ColBind,
                                            // which keeps the span test above in step with the
                                            // rows actually written.
                                            printedColumnRows++;
                                        }

                                        if (cell.RowBind == null || cell.RowBind(row))
                                        {
                                            if (cell.GetSubRows().Count != 0 && levelStarted == 0)
                                            {
                                                // The first sub row's CN_LEVE setting is applied to
                                                // sub1 once per block.
                                                ResetAutoNumber(cell.GetSubRows()[0], "CN_LEVE", ref sub1, 0);
                                                levelStarted++;
                                            }
                                            foreach (TableCell subCell in cell.GetSubRows())
                                            {
                                                // An isLast sub row is skipped for the last record,
                                                // compared by reference.
                                                if (!subCell.GetAttributes().ContainsKey("isLast") || !ReferenceEquals(row, rows.LastOrDefault()))
                                                {
                                                    ResetAutoNumber(subCell, "CN", ref serial, 0);
                                                    int previousSub1 = sub1;
                                                    if (sub1 == 0)
                                                    {
                                                        levelReset = true;
                                                    }
                                                    // The same one-time CN_LEVE gating as the W block,
                                                    // with both flags cleared after the block.
                                                    if (!levelChanged && !levelReset)
                                                    {
                                                        ResetAutoNumber(subCell, "CN_LEVE", ref sub1, 0);
                                                        if (previousSub1 != sub1)
                                                        {
                                                            levelChanged = true;
                                                        }
                                                    }
                                                    // blockSerial is offered to the KUAIXU reset before
                                                    // every sub row.
                                                    ResetAutoNumber(subCell, "KUAIXU", ref blockSerial, 0);
                                                    // The isEnable delegate and the isEnable attribute
                                                    // must both pass, and a failure moves on to the next
                                                    // sub row.
                                                    if (subCell.isEnable == null || subCell.isEnable(row))
                                                    {
                                                        enabled = true;
                                                        if (subCell.GetAttributes().ContainsKey("isEnable"))
                                                        {
                                                            string subSource = subCell.GetAttributes()["isEnable"];
                                                            if (ResolveDataList(reportData, subSource, null).Count == 0)
                                                            {
                                                                enabled = false;
                                                            }
                                                        }
                                                        if (!enabled)
                                                        {
                                                            continue;
                                                        }
                                                        // A nested W sub row writes each child of the
                                                        // current record across the columns and then skips
                                                        // the single-value path.
                                                        if (subCell.GetName() == "W")
                                                        {
                                                            foreach (DataBaseInterFace.Model.QingBiaoData child in ResolveDataList(row, subCell.ItemSource, reportData))
                                                            {
                                                                foreach (TableCell column in columns)
                                                                {
                                                                    string childText = ResolveCellText(child, column);
                                                                    if (childText == null)
                                                                    {
                                                                        return false;
                                                                    }
                                                                    if (column.GetAttributes().ContainsKey("shenhuaQing"))
                                                                    {
                                                                        childText = NumberToChinese(childText);
                                                                    }
                                                                    GetRowSpan(row, subCell);
                                                                    GetColSpan(row, subCell);
                                                                    if (childText == "AUTO_ADD_CN")
                                                                    {
                                                                        serial++;
                                                                        sub1 = 0;
                                                                        sub2 = 0;
                                                                        sub3 = 0;
                                                                        sub4 = 0;
                                                                        // Here the nested top-level number is printed
                                                                        // without the looked-up prefix and suffix that the W
                                                                        // block can add.
                                                                        writer.AddTableCell(table, serial.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                        if (row.DataType == DataBaseInterFace.Model.EnumDataType.v)
                                                                        {
                                                                            if (!row.DicData.ContainsKey("m_DataType_v"))
                                                                            {
                                                                                row.DicData.Add("m_DataType_v", "");
                                                                                row.DicData["m_DataType_v"] = serial.ToString();
                                                                            }
                                                                            else
                                                                            {
                                                                                row.DicData["m_DataType_v"] = serial.ToString();
                                                                            }
                                                                        }
                                                                    }
                                                                    else if (childText == "AUTO_ADD_CN_XIA1")
                                                                    {
                                                                        sub1++;
                                                                        sub2 = 0;
                                                                        sub3 = 0;
                                                                        sub4 = 0;
                                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                    else if (childText == "AUTO_ADD_CN_XIA2")
                                                                    {
                                                                        sub2++;
                                                                        sub3 = 0;
                                                                        sub4 = 0;
                                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                    else if (childText == "AUTO_ADD_CN_XIA3")
                                                                    {
                                                                        sub3++;
                                                                        sub4 = 0;
                                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                    else if (childText == "AUTO_ADD_CN_XIA4")
                                                                    {
                                                                        sub4++;
                                                                        writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                    else if (childText.Contains("AUTO_ADD_CN_XIA5"))
                                                                    {
                                                                        serial++;
                                                                        writer.AddTableCell(table, childText.Substring(13) + "." + serial.ToString(), 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                    else if (childText == "AUTO_ADD_CN_ZHUANGSHI_v5")
                                                                    {
                                                                        writer.AddTableCell(table, child.Bh, 1, 1, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                    else if (childText == "AUTO_ADD_CN_5")
                                                                    {
                                                                        // AUTO_ADD_CN_5 raises blockSerial and formats it
                                                                        // through DATAFORMAT when that attribute is present.
                                                                        blockSerial++;
                                                                        string format = null;
                                                                        if (column.GetAttributes().TryGetValue("DATAFORMAT", out format))
                                                                        {
                                                                            if (blockSerial.ToString() != "NO_CN" && !string.IsNullOrEmpty(blockSerial.ToString()))
                                                                            {
                                                                                childText = string.Format(format, blockSerial.ToString());
                                                                            }
                                                                            else
                                                                            {
                                                                                childText = "";
                                                                            }
                                                                        }
                                                                        writer.AddTableCell(table, childText, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                    else
                                                                    {
                                                                        writer.AddTableCell(table, childText, 1, column.ColSpan, column.hAlign, column.vAlign, column.ResolveFont(), column.GetGroupId());
                                                                    }
                                                                }
                                                            }
                                                            continue;
                                                        }
                                                        // A plain sub row resolves one value against the
                                                        // current record and uses spans computed from that
                                                        // record.
                                                        string value = ResolveCellValue2(row, subCell);
                                                        if (value == null)
                                                        {
                                                            return false;
                                                        }
                                                        if (subCell.GetAttributes().ContainsKey("shenhuaQing"))
                                                        {
                                                            value = NumberToChinese(value);
                                                        }
                                                        int valueRowSpan = GetRowSpan(row, subCell);
                                                        int valueColSpan = GetColSpan(row, subCell);
                                                        if (value == "AUTO_ADD_CN")
                                                        {
                                                            serial++;
                                                            sub1 = 0;
                                                            sub2 = 0;
                                                            sub3 = 0;
                                                            sub4 = 0;
                                                            // The top-level number uses the computed spans;
                                                            // levels 1 to 4 below use the sub row's own spans.
                                                            writer.AddTableCell(table, serial.ToString(), valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                            if (row.DataType == DataBaseInterFace.Model.EnumDataType.v)
                                                            {
                                                                if (!row.DicData.ContainsKey("m_DataType_v"))
                                                                {
                                                                    row.DicData.Add("m_DataType_v", "");
                                                                    row.DicData["m_DataType_v"] = serial.ToString();
                                                                }
                                                                else
                                                                {
                                                                    row.DicData["m_DataType_v"] = serial.ToString();
                                                                }
                                                            }
                                                        }
                                                        else if (value == "AUTO_ADD_CN_XIA1")
                                                        {
                                                            sub1++;
                                                            sub2 = 0;
                                                            sub3 = 0;
                                                            sub4 = 0;
                                                            writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                        else if (value == "AUTO_ADD_CN_XIA2")
                                                        {
                                                            sub2++;
                                                            sub3 = 0;
                                                            sub4 = 0;
                                                            writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                        else if (value == "AUTO_ADD_CN_XIA3")
                                                        {
                                                            sub3++;
                                                            sub4 = 0;
                                                            writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                        else if (value == "AUTO_ADD_CN_XIA4")
                                                        {
                                                            sub4++;
                                                            writer.AddTableCell(table, serial.ToString() + "." + sub1.ToString() + "." + sub2.ToString() + "." + sub3.ToString() + "." + sub4.ToString(), subCell.RowSpan, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                        else if (value.Contains("AUTO_ADD_CN_XIA5"))
                                                        {
                                                            serial++;
                                                            writer.AddTableCell(table, value.Substring(13) + "." + serial.ToString(), 1, subCell.ColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                        else if (subCell.GetAttributes().ContainsKey("chaijie"))
                                                        {
                                                            bool split;
                                                            // An "i" prefix is added whenever the chaijie text
                                                            // parses through bool.TryParse.
                                                            if (bool.TryParse(subCell.GetAttributes()["chaijie"], out split))
                                                            {
                                                                writer.AddTableCell(table, "i" + value, valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                            }
                                                            else
                                                            {
                                                                writer.AddTableCell(table, value, valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                            }
                                                        }
                                                        else
                                                        {
                                                            writer.AddTableCell(table, value, valueRowSpan, valueColSpan, subCell.hAlign, subCell.vAlign, subCell.ResolveFont(), subCell.GetGroupId());
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Both level flags are cleared after the block, while the
                                    // counters carry on.
                                    levelChanged = false;
                                    levelReset = false;
                                }
                                else if (cellType == Resources.StringLookup.Localize(15612))
                                {
                                    // A summary item, matched by the second looked-up name,
                                    // attaches a SummaryTableEvent to the running table;
                                    // iTextSharp calls a table event when the table is laid out.
                                    // Every setting reads its attribute name from the lookup, and
                                    // the int.Parse and bool.Parse calls throw on missing or
                                    // malformed values, which the catch block turns into false.
                                    SummaryTableEvent summaryEvent = new SummaryTableEvent(table, writer);
                                    // When the first flag is true, the row, column and size
                                    // attributes place a looked-up text through SetTextPosition.
                                    if (cell.GetAttributes().ContainsKey(Resources.StringLookup.Localize(16010)) && bool.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16010)]))
                                    {
                                        int textRow = int.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16038)]);
                                        int textColumn = int.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16054)]);
                                        int textSize = int.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16070)]);
                                        summaryEvent.SetTextPosition(textRow, textColumn, Resources.StringLookup.Localize(16090), textSize);
                                    }
                                    if (cell.GetAttributes().ContainsKey(Resources.StringLookup.Localize(16124)))
                                    {
                                        // TrimTableRows gets the table and the count parsed from
                                        // the attribute.
                                        writer.TrimTableRows(table, int.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16124)]));
                                    }
                                    if (cell.GetAttributes().ContainsKey(Resources.StringLookup.Localize(16156)))
                                    {
                                        // SkipLastFooter is iTextSharp's switch for leaving the
                                        // footer off the table's last page.
                                        table.SkipLastFooter = bool.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16156)]);
                                    }
                                    // When the sum flag is true, the target column and the source
                                    // columns are handed to SetSumByProvider with GetCellNumber as
                                    // the value provider. SetAfterXJRows then gets an int and a
                                    // bool from two more attributes.
                                    if (cell.GetAttributes().ContainsKey(Resources.StringLookup.Localize(16188)) && bool.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16188)]))
                                    {
                                        int sumColumn = int.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16208)]);
                                        string sumColumnsText = cell.GetAttributes()[Resources.StringLookup.Localize(16236)];
                                        int[] sumColumns = null;
                                        // A text containing the looked-up marker is split on
                                        // commas, so "2,4" gives {2, 4}; otherwise the whole text
                                        // is parsed as one column number.
                                        if (sumColumnsText.Contains(Resources.StringLookup.Localize(15474)))
                                        {
                                            string[] sumParts = sumColumnsText.Split(',');
                                            sumColumns = new int[sumParts.Length];
                                            for (int k = 0; k < sumParts.Length; k++)
                                            {
                                                sumColumns[k] = int.Parse(sumParts[k]);
                                            }
                                        }
                                        else
                                        {
                                            sumColumns = new int[1];
                                            sumColumns[0] = int.Parse(sumColumnsText);
                                        }
                                        summaryEvent.SetSumByProvider(sumColumn, new SummaryTableEvent.CellValueProvider(GetCellNumber), sumColumns);
                                        summaryEvent.SetAfterXJRows(int.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16264)]), bool.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16296)]));
                                    }
                                    // The event is set after the table configuration and replaces
                                    // any event already on the table.
                                    table.TableEvent = summaryEvent;
                                }
                                else if (cellType == Resources.StringLookup.Localize(15636))
                                {
                                    // A footer item, matched by the third looked-up name, only
                                    // records itself; its sub rows are written by the next row
                                    // block, before that block's data. Its optional attribute sets
                                    // FooterRows, which iTextSharp uses to treat that many of the
                                    // last header rows as a footer repeated on each page.
                                    hasFooter = true;
                                    footerCell = cell;
                                    if (cell.GetAttributes().ContainsKey(Resources.StringLookup.Localize(16332)))
                                    {
                                        table.FooterRows = int.Parse(cell.GetAttributes()[Resources.StringLookup.Localize(16332)]);
                                    }
                                }
                                break;
                            }
                    }
                }
                catch (Exception e)
                {
                    // An exception while handling any item, including attribute parse failures,
                    // logs the chapter name and the exception and returns false. Content already
                    // added to the section or the chapter stays there.
                    logger.WriteLog("解析出错，出错的报表：：" + report.ReportChapter);
                    logger.WriteLog(e);
                    return false;
                }
            }

            // Only the running table is added here. A and M tables were added when they were
            // built, and E pages before the last went straight to the chapter.
            if (table != null)
                writer.AddElementToSection(table, section);
            // The section ends with a page break, so whatever follows it starts on a fresh page.
            section.NewPage();
            return true;
        }
    }
}

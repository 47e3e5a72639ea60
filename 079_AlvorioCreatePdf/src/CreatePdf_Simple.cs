/*
 * Renders one report chapter into the PDF in the standard layout. It creates a section, then turns
 * each configured item of report.ListData into a heading paragraph, a self-contained table, or
 * cells of one table shared across the chapter. Items typed "grid" create that shared table once,
 * with its header, and append cells for the records drawn from their item source. Items typed
 * "row" append fixed cells to the same table, and the table is added to the section only after
 * every item is processed. Two counters, autoNum and autoNum2, run through the whole chapter to
 * print numbers such as "3" and "3.1", and configuration flags read by ResetAutoNumber set them
 * back to zero. MargeDwgc joins sequence numbers stored during grid output, and NumberToChinese
 * turns digit strings into Chinese numerals for cells flagged NumberToChinese.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        #region 页面生成程序(标准布局版)
        // fields of this class (path, log, curDwgc) are declared in CreatePdf.cs, datacommon in CreatePdf.Init.cs

        /// <summary>
        /// 页面生成程序(标准布局版)
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        /// <returns></returns>
        internal bool WritePdf_Simple(Dwgc gc, Chapter chap, Report2 report, PdfCommon pdfCommon)
        {
            // Called once per report, before the section heading is created.
            pdfCommon.NewPage(1);
            Section section = null;
            if (report.ReportChapterData != null)
            {
                // ReportChapterData is "key" or "key,arg": the second part is passed only when
                // there are exactly two parts. For example, "A,B" calls GetKeyString(gc, "A",
                // "B"), while "A" or "A,B,C" passes "" as the argument.
                var str = report.ReportChapterData.Split(',');
                var secname = datacommon.GetKeyString(gc, str[0], str.Length == 2 ? str[1] : "");
                section = pdfCommon.CreateSection(secname, 1, chap);
            }
            else
                section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // This is the table shared by every "grid" and "row" item of this report. The first
            // grid item creates it, later grid and row items keep appending cells, and it is added
            // to the section once, after the loop.
            PdfPTable tab = null;
            // These are the data columns of the shared table: columns that are not sub-tables and
            // carry a "Data" entry. They are set when the first grid item arrives or when an item
            // asks for ResetColumns.
            List<DataConfig> cols = new List<DataConfig>();
            // autoNum is the main sequence number and autoNum2 the sub number printed as
            // "autoNum.autoNum2". Both persist across all items of the report and change only
            // through autonumber markers or ResetAutoNumber flags.
            int autoNum = 0;
            int autoNum2 = 0;
            // resetrownum records that a row's ResetAutoNumber2 flag already changed autoNum2
            // during the current grid or row item, so later rows do not reset it again.
            bool resetrownum = false;
            // first latches true once autoNum2 is seen at zero at the start of a row of the
            // current grid item, which blocks further ResetAutoNumber2 resets in that item.
            bool first = false;
            // rowfirst makes the first row's ResetAutoNumber2 flag apply only once per grid item.
            int rowfirst = 0;

            // Items are handled strictly in order, because the counters and the shared table carry
            // over from one item to the next.
            foreach (var data in report.ListData)
            {
                // If configuration fails, the method stops at once and the shared table is never
                // added to the section.
                if (!InitialConfig(pdfCommon, data, false))
                {
                    return false;
                }

                try
                {
                    // A DataType matching no case below produces no output and no error.
                    switch (data.DataType)
                    {
                        case "title":
                            // A null string from GetDataString signals failure and aborts the
                            // whole chapter.
                            string str = GetDataString(gc, data);
                            if (str == null)
                            { return false; }
                            Paragraph title = GetParagraph(pdfCommon, str, data);
                            section.Add(title);
                            break;
                        case "no_border_grid":
                            // Unlike "grid", this kind gets its own table, which goes into the
                            // section immediately after its cells are filled.
                            PdfPTable grid = GetTable(pdfCommon, data, false);
                            foreach (var row in data.Rows)
                            {
                                //表格内自动编号
                                ResetAutoNumber(row, "ResetAutoNumber", ref autoNum);

                                string t = GetDataString(gc, row);
                                if (t == null)
                                { return false; }
                                pdfCommon.AddToCell(grid, t, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont);
                            }
                            pdfCommon.AddInSection(grid, section);
                            break;
                        case "border_grid":
                            PdfPTable grid2 = GetTable(pdfCommon, data, false);
                            foreach (var row in data.Rows)
                            {
                                ResetAutoNumber(row, "ResetAutoNumber", ref autoNum);

                                string t = GetDataString(gc, row);
                                if (t == null)
                                { return false; }
                                // The only difference from no_border_grid is that each cell's
                                // CellBorder setting is passed on.
                                pdfCommon.AddToCell(grid2, t, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                            }
                            pdfCommon.AddInSection(grid2, section);
                            break;
                        case "grid":

                            // Clearing rowfirst lets the first row's ResetAutoNumber2 flag apply
                            // once for this grid item.
                            rowfirst = 0;
                            // Only the first grid item creates the table, so the table settings of
                            // later grid items are not applied.
                            if (tab == null)
                                tab = GetTable(pdfCommon, data, false);

                            // The header is written only while cols is empty. Normally that means
                            // once, but if the filter yields no columns, the next grid item writes
                            // a header again.
                            if (cols.Count == 0)
                            {
                                cols = data.Columns.Where(s => !s.isSubTable && s.DicData.ContainsKey("Data")).ToList();

                                CreateHeader(pdfCommon, data, tab);
                            }

                            // ResetColumns changes which columns later records fill without
                            // writing a new header.
                            if (data.ResetColumns)
                            {
                                cols = data.Columns.Where(s => !s.isSubTable && s.DicData.ContainsKey("Data")).ToList();
                            }

                            var list = GetList(gc, data.ItemSource);

                            // For "...ZyChildren...,arg", each record is replaced by the children
                            // GetChildrenList finds with arg, and null results are skipped.
                            // Without a comma, Split(',')[1] throws, and the catch below turns
                            // that into a false return.
                            if (!string.IsNullOrEmpty(data.ItemSourceEx)
                                && data.ItemSourceEx.Contains("ZyChildren"))
                            {
                                var newQblst = new List<QingBiaoData>();
                                foreach (var item in list)
                                {
                                    var children = GetChildrenList(item, data.ItemSourceEx.Split(',')[1]);
                                    if (children != null)
                                    {
                                        newQblst.AddRange(children);
                                    }
                                }
                                list = newQblst;
                            }

                            // An exact "RemovePbzc" drops each record whose Rcjlb is "3" and whose
                            // RcjId matches an entry of gc.ListQtxmEx typed 暂. All other records
                            // stay.
                            if (!string.IsNullOrEmpty(data.ItemSourceEx) && data.ItemSourceEx == "RemovePbzc")
                            {
                                var list2 = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.暂).ToList();
                                var list3 = new List<QingBiaoData>();
                                foreach (QingBiaoData qbdata in list)
                                {
                                    if (!list2.Any(o => o.RcjId == qbdata.RcjId && qbdata.Rcjlb == "3"))
                                    {
                                        list3.Add(qbdata);
                                    }
                                }

                                list = list3;
                            }

                            foreach (var qbdata in list)
                            {
                                // With "OnlyParent", a record is skipped when any of its ancestors
                                // from GetAllParent is also in the list, so only the topmost
                                // records of each branch print.
                                if (!string.IsNullOrEmpty(data.ItemSourceEx) && data.ItemSourceEx == "OnlyParent")
                                {
                                    bool hasparent = false;
                                    var allparents = new List<QingBiaoData>();
                                    datacommon.GetAllParent(qbdata, ref allparents);

                                    if (allparents.Count != 0)
                                    {
                                        foreach (var item in allparents)
                                        {
                                            if (list.Contains(item))
                                            {
                                                hasparent = true;
                                                break;
                                            }
                                        }
                                        if (hasparent)
                                        { continue; }
                                    }
                                }

                                // A null ColBind means every record gets one cell per column.
                                // Otherwise only records it accepts do.
                                if (data.ColBind == null || data.ColBind(qbdata))
                                {
                                    foreach (var col in cols)
                                    {
                                        //搜索某列配置是否操作自动编号
                                        ResetAutoNumber(col, "ResetAutoNumber", ref autoNum);

                                        // GetBindStr returns null on failure, which ends the
                                        // chapter with false.
                                        var str2 = GetBindStr(qbdata, col);
                                        if (str2 == null)
                                        { return false; }

                                        //转化中文大写
                                        if (col.DicData.ContainsKey("NumberToChinese"))
                                        {
                                            str2 = NumberToChinese(str2);
                                        }

                                        // An "autonumber" marker increments the main number and
                                        // restarts the sub number. For example, with autoNum at 2
                                        // the cell shows "3", and the next autonumber2 cells show
                                        // "3.1" and "3.2".
                                        if (str2 == "autonumber")
                                        {
                                            autoNum++;
                                            autoNum2 = 0;
                                            pdfCommon.AddToCell(tab, autoNum.ToString(), 1, 1, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                            // For 表格分类 records, the printed number is kept in
                                            // DicData["DwhzXh"], which MargeDwgc later reads when
                                            // a "row" item has AdditionsItemSource.
                                            if (qbdata.DataType == EnumDataType.表格分类)
                                            {
                                                if (!qbdata.DicData.ContainsKey("DwhzXh"))
                                                {
                                                    qbdata.DicData.Add("DwhzXh", "");
                                                    qbdata.DicData["DwhzXh"] = autoNum.ToString();
                                                }
                                                else
                                                {
                                                    qbdata.DicData["DwhzXh"] = autoNum.ToString();
                                                }
                                            }
                                        }
                                        else if (str2 == "autonumber2")
                                        {
                                            autoNum2++;
                                            // This branch takes its spans from the column
                                            // configuration, while the other marker branches use a
                                            // span of 1.
                                            pdfCommon.AddToCell(tab, autoNum.ToString() + "." + autoNum2.ToString(), col.RowSpan, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                        }
                                        else if (str2.Contains("Andautonumber"))
                                        {
                                            autoNum++;
                                            // Substring(13) removes the first 13 characters, the
                                            // length of "Andautonumber". For "AndautonumberX" with
                                            // autoNum going from 2 to 3, the cell reads "X.3".
                                            var str3 = str2.Substring(13) + "." + autoNum.ToString();
                                            pdfCommon.AddToCell(tab, str3, 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                        }
                                        else if (str2 == "nobm")
                                        {
                                            // A code that is not exactly 12 characters long prints
                                            // as is. A 12-character code is replaced by the part
                                            // before the first '.' of the first child's code, so a
                                            // child "01.02" gives "01".
                                            if (qbdata.Bh.Length != 12)
                                            {
                                                pdfCommon.AddToCell(tab, qbdata.Bh, 1, 1, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                            }
                                            else
                                            {
                                                if (qbdata.Children.Count != 0)
                                                {
                                                    var strarry = qbdata.Children[0].Bh.Split('.');
                                                    var firstbh = strarry[0];
                                                    pdfCommon.AddToCell(tab, firstbh, 1, 1, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(tab, str2, 1, 1, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                        }
                                    }
                                }

                                // Row cells for a record follow its column cells in the same
                                // table. A null RowBind accepts every record.
                                if (data.RowBind == null || data.RowBind(qbdata))
                                {
                                    //第一行生成时需在此调用resetautonumber2，使得其作为总序号时自动按照模板中排序
                                    if (data.Rows.Count != 0 && rowfirst == 0)
                                    {
                                        this.ResetAutoNumber(data.Rows[0], "ResetAutoNumber2", ref autoNum2);
                                        rowfirst++;
                                    }

                                    foreach (var row in data.Rows)
                                    {
                                        //表格内自动编号
                                        ResetAutoNumber(row, "ResetAutoNumber", ref autoNum);

                                        // The snapshot shows whether this row's ResetAutoNumber2
                                        // flag actually changed autoNum2.
                                        int bn = autoNum2;
                                        //标识autonumber2的值为0
                                        if (autoNum2 == 0)
                                        {
                                            first = true;
                                        }

                                        // Only a nonzero autoNum2 can be changed here. If autoNum2
                                        // is 3 and the row's ResetAutoNumber2 is "true", it
                                        // becomes 0 and resetrownum blocks any later reset in this
                                        // item.
                                        if (!resetrownum && !first)
                                        {
                                            this.ResetAutoNumber(row, "ResetAutoNumber2", ref autoNum2);
                                            //每次循环之后，判断autoNum2的值是否发生了改变，如果改变了则不需要进行再次ResetAutoNumber2
                                            //单元个改变为true
                                            if (bn != autoNum2)
                                            {
                                                resetrownum = true;
                                            }
                                        }

                                        // The counter resets above have already run, so a row
                                        // disabled for this record still applies its reset flags.
                                        if (row.isEnable != null && !row.isEnable(qbdata))
                                        { continue; }

                                        //打印前先检测配置是否控脚
                                        var dataEnablePrint = true;
                                        // IsPrintItemSource names a source looked up on gc, and
                                        // the row is skipped for this record when that source is
                                        // empty.
                                        if (row.DicData.ContainsKey("IsPrintItemSource"))
                                        {
                                            var srctag = row.DicData["IsPrintItemSource"];
                                            var attrlist = GetList(gc, srctag);
                                            if (attrlist.Count() == 0)
                                            { dataEnablePrint = false; }
                                        }
                                        if (!dataEnablePrint)
                                        { continue; }

                                        //单元格数据类型为列表时，循环生成单元格
                                        if (row.DataType == "grid")
                                        {
                                            // For a row of type "grid", the sub-records come from
                                            // this record. Each sub-record fills one cell per
                                            // table column, so it lines up with the header.
                                            var setCell = GetList(qbdata, row.ItemSource, gc);
                                            foreach (var qbd in setCell)
                                            {
                                                foreach (var col in cols)
                                                {
                                                    var str2 = GetBindStr(qbd, col);
                                                    if (str2 == null)
                                                    { return false; }

                                                    //转化中文大写
                                                    if (col.DicData.ContainsKey("NumberToChinese"))
                                                    {
                                                        str2 = NumberToChinese(str2);
                                                    }

                                                    var newrowspan = GetDataRowSpan(qbdata, row);
                                                    var newcolspan = GetDataColSpan(qbdata, row);

                                                    if (str2 == "autonumber")
                                                    {
                                                        autoNum++;
                                                        autoNum2 = 0;
                                                        pdfCommon.AddToCell(tab, autoNum.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (str2 == "autonumber2")
                                                    {
                                                        autoNum2++;
                                                        pdfCommon.AddToCell(tab, autoNum.ToString() + "." + autoNum2.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (str2.Contains("Andautonumber"))
                                                    {
                                                        autoNum++;
                                                        var str3 = str2.Substring(13) + "." + autoNum.ToString();
                                                        pdfCommon.AddToCell(tab, str3, 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (str2 == "nobm")
                                                    {
                                                        // Inside a sub-grid, "nobm" prints the sub-record's
                                                        // code unchanged, without the 12-character rule used
                                                        // for top-level records.
                                                        pdfCommon.AddToCell(tab, qbd.Bh, 1, 1, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else
                                                    {
                                                        pdfCommon.AddToCell(tab, str2, 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A plain row yields one cell whose text comes from
                                            // the current record rather than from gc.
                                            str = GetDataString(qbdata, row);
                                            if (str == null)
                                            { return false; }
                                            //转化大写
                                            if (row.DicData.ContainsKey("NumberToChinese"))
                                            {
                                                str = NumberToChinese(str);
                                            }

                                            // These spans come from the record, so the same row
                                            // configuration can span differently per record. The
                                            // autonumber2 branch below uses the row's fixed spans
                                            // instead.
                                            var newrowspan = GetDataRowSpan(qbdata, row);
                                            var newcolspan = GetDataColSpan(qbdata, row);

                                            if (str == "autonumber")
                                            {
                                                autoNum++;
                                                autoNum2 = 0;
                                                pdfCommon.AddToCell(tab, autoNum.ToString(), newrowspan, newcolspan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                            }
                                            else if (str == "autonumber2")
                                            {
                                                autoNum2++;
                                                pdfCommon.AddToCell(tab, autoNum.ToString() + "." + autoNum2.ToString(), row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                            }
                                            else if (str.Contains("Andautonumber"))
                                            {
                                                autoNum++;
                                                var str3 = str.Substring(13) + "." + autoNum.ToString();
                                                pdfCommon.AddToCell(tab, str3, 1, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                            }
                                            else if (row.DicData.ContainsKey("AddBlank"))
                                            {
                                                if (bool.TryParse(row.DicData["AddBlank"], out bool bl))
                                                {
                                                    pdfCommon.AddToCell(tab, "  " + str, newrowspan, newcolspan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                                }
                                                else
                                                {
                                                    pdfCommon.AddToCell(tab, str, newrowspan, newcolspan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                                }
                                            }
                                            else
                                            {
                                                pdfCommon.AddToCell(tab, str, newrowspan, newcolspan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                            }
                                        }
                                    }
                                }
                            }

                            // Clearing both flags lets the next grid item apply its own
                            // ResetAutoNumber2 flags.
                            resetrownum = false;
                            first = false;
                            break;
                        // "row" items append fixed cells to the shared grid table, with values
                        // taken from gc rather than from per-record data.
                        case "row":
                            bool dataEnablePrint2 = true;
                            // An empty IsPrintItemSource source skips this whole item: the
                            // continue moves on to the next entry of ListData.
                            if (data.DicData.ContainsKey("IsPrintItemSource"))
                            {
                                var srctag = data.DicData["IsPrintItemSource"];
                                var attrlist = GetList(gc, srctag);
                                if (attrlist.Count() == 0)
                                { dataEnablePrint2 = false; }
                            }

                            //打印前先检测配置是否控脚
                            if (!dataEnablePrint2)
                            { continue; }

                            rowfirst = 0;
                            // rowfirst was just cleared, so the first row's ResetAutoNumber2 flag
                            // applies whenever Rows is non-empty.
                            if (data.Rows.Count != 0 && rowfirst == 0)
                            {
                                ResetAutoNumber(data.Rows[0], "ResetAutoNumber2", ref autoNum2);
                                rowfirst++;
                            }

                            foreach (var row in data.Rows)
                            {
                                ResetAutoNumber(row, "ResetAutoNumber", ref autoNum);

                                int bn = autoNum2;
                                // Unlike the grid case, there is no check for autoNum2 being zero
                                // here. A reset is attempted on each row until one changes
                                // autoNum2.
                                if (!resetrownum)
                                {
                                    this.ResetAutoNumber(row, "ResetAutoNumber2", ref autoNum2);
                                    if (bn != autoNum2)
                                    {
                                        resetrownum = true;
                                    }
                                }

                                string str2 = GetDataString(gc, row);
                                // The DwhzXh numbers of the listed records are appended, joined by
                                // '+'.
                                if (row.DicData.ContainsKey("AdditionsItemSource"))
                                {
                                    var additemlist = GetList(gc, row.DicData["AdditionsItemSource"]);
                                    str2 = MargeDwgc(additemlist, str2);
                                }
                                // The Addition suffix is appended only when the row's ItemSource
                                // is not ",,," and that source returns at least one record.
                                if (row.DicData.ContainsKey("Addition") && row.ItemSource != ",,,")
                                {
                                    if (GetList(gc, row.ItemSource).Count != 0)
                                    {
                                        str2 += row.DicData["Addition"];
                                    }
                                }

                                // The null check comes after the additions, so it sees the final
                                // text.
                                if (str2 == null)
                                { return false; }
                                if (str2 == "autonumber")
                                {
                                    autoNum++;
                                    autoNum2 = 0;
                                    pdfCommon.AddToCell(tab, autoNum.ToString(), row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                }
                                else if (str2 == "autonumber2")
                                {
                                    autoNum2++;
                                    pdfCommon.AddToCell(tab, autoNum.ToString() + "." + autoNum2.ToString(), row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                }
                                else if (str2.Contains("Andautonumber"))
                                {
                                    autoNum++;
                                    var str3 = str2.Substring(13) + "." + autoNum.ToString();
                                    pdfCommon.AddToCell(tab, str3, 1, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                }
                                else if (row.DicData.ContainsKey("AddBlank"))
                                {
                                    if (bool.TryParse(row.DicData["AddBlank"], out bool bl))
                                    {
                                        pdfCommon.AddToCell(tab, "  " + str2, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(tab, str2, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                    }
                                }
                                else
                                {
                                    pdfCommon.AddToCell(tab, str2, row.RowSpan, row.ColSpan, row.hAlign, row.vAlign, row.AutoFont, row.CellBorder);
                                }
                            }

                            resetrownum = false;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including ones thrown by the table helpers, is logged with
                    // the chapter name and ends the method with false. In that case the shared
                    // table is not added.
                    log.WriteLog("WritePdf_Simple失败：" + report.ReportChapter);
                    log.WriteLog(ex);
                    return false;
                }
            }

            // The shared table is added only after every item has been processed, so it follows
            // every title and standalone table added during the loop.
            if (tab != null)
            { pdfCommon.AddInSection(tab, section); }
            section.NewPage();
            return true;
        }

        /// <summary>
        /// 重置自动编号计算
        /// </summary>
        /// <param name="cfg">DataConfig</param>
        /// <param name="attr">DicData中的属性名</param>
        /// <param name="autoNum">自动编号值</param>
        /// <param name="newValue">重置的新值</param>
        internal void ResetAutoNumber(DataConfig cfg, string attr, ref int autoNum, int newValue = 0)
        {
            // A reset happens only when the key exists and its value parses as true, which
            // bool.TryParse accepts case-insensitively, such as "True" or "true". A value like
            // "1", a "false" value or a missing key leaves the counter unchanged.
            if (cfg.DicData.ContainsKey(attr) && bool.TryParse(cfg.DicData[attr], out bool blb) && blb)
            {
                autoNum = newValue;
            }
        }

        #region 补充工程量的合并代号穿插到表中
        /// <summary>
        /// 补充工程量的合并代号穿插到表中
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        internal string MargeDwgc(List<QingBiaoData> lst, string value)
        {
            // An empty list returns the value unchanged, so no trailing separator is ever trimmed
            // from it.
            if (lst.Count == 0)
            {
                return value;
            }
            foreach (var o in lst)
            {
                // Each number is appended directly after the existing text. For example, value "A"
                // with DwhzXh values "2" and "3" builds "A2+3+".
                value += o.DicData["DwhzXh"] + "+";
            }
            // Dropping the last character removes the trailing '+', giving "A2+3" for the example
            // above.
            return value.Substring(0, value.Length - 1);
        }
        #endregion

        #region NumberToChinese
        /// <summary>
        /// 阿拉伯数字转汉字
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string NumberToChinese(string number)
        {
            // The first step spells every digit with its place unit. For "12" it gives "一十二",
            // which the check below shortens to "十二".
            string result = NumberToChineseStepOne(number);
            // Only a leading "一十" is shortened. "112" gives "一百一十二" and stays unchanged.
            if (result.StartsWith("一十"))
            {
                result = result.Substring(1, result.Length - 1);
            }
            return result;
        }

        private static string NumberToChineseStepOne(string number)
        {
            try
            {
                // BArry is indexed by digit value.
                string[] BArry = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
                // BArry1 is indexed by the place counted from the right, with 万 at 4 and 亿 at 8.
                // Nine digits are the most it can spell.
                string[] BArry1 = new string[] { "", "十", "百", "千", "万", "十", "百", "千", "亿" };

                char[] cArry = number.ToCharArray();
                string restr = "";
                int i;
                for (i = 0; i < cArry.Length; i++)
                {
                    // pos is the place of this digit counted from the right, so the leftmost digit
                    // of "105" has pos 2.
                    int pos = cArry.Length - 1 - i;
                    // A zero takes no unit and a run of zeros gives one 零, so "105" gives 一百零五;
                    // the 万 of a zero ten-thousands place is kept, as in 十万.
                    if (cArry[i] == '0')
                    {
                        string trimmed = restr.TrimEnd('零');
                        // The 亿 check stops 万 from following 亿 directly. For "100000000", the
                        // zeros after "一亿" add only one 零, which the final trim removes, leaving
                        // "一亿".
                        if (pos == 4 && trimmed.Length > 0 && !trimmed.EndsWith("亿"))
                        {
                            restr = trimmed + BArry1[pos];
                        }
                        else if (!restr.EndsWith("零"))
                        {
                            restr += BArry[0];
                        }
                        continue;
                    }
                    // Subtracting '0' maps the characters '1' to '9' to their digit index. Any
                    // other character falls outside BArry and throws, which is caught below.
                    restr += BArry[cArry[i] - '0'];
                    restr += BArry1[pos];
                }
                // Trailing zeros are trimmed, so "10" becomes "一十" from "一十零". A lone "零" produced
                // by "0" is kept.
                return restr.Length > 1 ? restr.TrimEnd('零') : restr;
            }
            catch
            {
                // Input that cannot be spelled is returned unchanged: a sign, a decimal point,
                // another character, or a nonzero digit more than nine places from the right.
                return number;
            }
        }
        #endregion
        #endregion
    }
}

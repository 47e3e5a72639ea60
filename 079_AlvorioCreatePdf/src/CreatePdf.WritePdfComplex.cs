/*
 * Renders one report chapter into a PDF section with iTextSharp, driven by the DataConfig entries
 * in report.ListData, and stores derived cost figures on bill items before they are printed.
 * WritePdf_Complex walks those entries in order and dispatches on DataType: a title paragraph, one
 * table per item, one shared table that collects rows from every singlegrid and singlegridrow
 * entry, or a hand-off to WriteReport_Infinite. Before an item's rows are written, DealData puts
 * computed totals and rates into the item's DicData as strings, so the GetDataString and
 * GetBindStr lookups that follow can read them. The numbering counters and a labour-rate
 * accumulator last for the whole call, so numbering carries on from one entry and item to the
 * next. GetChildrenList filters a bill tree by key=value pairs, and ParseToDecimal2 formats the
 * labour-rate cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic;
using DataBaseInterFace;  //引用
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;  //引用
using iTextSharp.text;
using iTextSharp.text.html;
using iTextSharp.text.html.simpleparser;  //引用

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, DataBaseInterFace.IInit
    {

        /// <summary>
        /// Returns false when a config fails to initialise, a bound value comes back null, or an
        /// exception is thrown; anything already added to the section stays there. Returns true
        /// after a full render and also when the report is skipped because its IsPrintItemSource
        /// list is empty.
        /// </summary>
        internal bool WritePdf_Complex(Dwgc gc, Chapter chap, Report2 report, PdfCommon pdfCommon)
        {
            // p ends up false only when the report names an IsPrintItemSource and that list is
            // empty for this gc. With no IsPrintItemSource set, the report always prints.
            bool p = true;
            if (report.IsPrintItemSource != null)
            {
                if (GetList(gc, report.IsPrintItemSource).Count() == 0)
                {
                    p = false;
                }
            }

            // A skipped report counts as success, and nothing is written for it, not even the new
            // page or the section.
            if (!p)
            {
                return true;
            }

            // The page break and the section are created only after the print check, so a skipped
            // report leaves no blank page.
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Shared by all entries of this report: the first singlegrid entry creates it, later
            // singlegrid and singlegridrow entries add to it, and it is added to the section once,
            // after the loop.
            PdfPTable pdfPTable = null;
            // Numbering state for the autonumber tokens. audotonumber is the main counter.
            // audotonumber2 is a sub-counter that goes back to 0 each time the main counter
            // advances, giving 1, 1.1, 1.2, 2, 2.1. audotonumberRow counts the 【n】 cells within
            // one singlegrid item. All three outlive a single entry, so numbering continues across
            // the report unless ResetAutoNumber changes it.
            int audotonumber = 0;
            int audotonumberRow = 0;
            int audotonumber2 = 0;

            // Running totals for the Rgdj cell: the sum of Sl × ClRef.Xxj and the sum of Sl. They
            // keep growing across rows and items until an Rgdj cell divides them, and only then go
            // back to zero.
            decimal df_sigList_Zjf = 0;
            decimal df_sigList_slHj = 0;
            foreach (DataConfig o in report.ListData)
            {
                // A failed InitialConfig stops the whole chapter at once. It happens outside the
                // try block, so nothing is logged for it here.
                if (!this.InitialConfig(pdfCommon, o))
                {
                    return false;
                }
                // An exception from any entry is logged with the chapter name and ends the render
                // with false; later entries are not processed.
                try
                {
                    switch (o.DataType)
                    {
                        // Handled entirely by WriteReport_Infinite, called with 0 and two nulls as
                        // its extra arguments.
                        case "newgrid":
                            WriteReport_Infinite(section, pdfCommon, gc, o,0,null,null);
                            break;
                        // A title is one paragraph built from the gc-level data; a null string
                        // aborts the render.
                        case "title":
                            string message2 = GetDataString(gc, o);
                            if (message2 == null)
                            {
                                return false;
                            }
                            Paragraph paragraph2 = GetParagraph(pdfCommon, message2, o);
                            section.Add(paragraph2);
                            break;
                        // Builds a separate table for each item in o.ItemSource. Each table is
                        // added to the section right after its item's rows, so the items print one
                        // after another.
                        case "grid":
                            var fdm2 = GetList(gc, o.ItemSource);
                            var fdm3 = fdm2.Count(s => s.ClRef != null);
                            var fdm4 = fdm2.Sum(s => s.Children.Count(u => u.ClRef != null));

                            foreach (var data in fdm2)
                            {
                                // DealData runs first so that the totals it stores in the item's
                                // DicData are present when the row configs below read their
                                // values.
                                this.DealData(o, gc, data);

                                PdfPTable pdfPTable2 = GetTable(pdfCommon, o, false);
                                foreach (DataConfig dataConfig in o.Rows)
                                {
                                    // Here ResetAutoNumber gets the counter by ref before the
                                    // isEnable check, so a row that isEnable then hides still
                                    // passes through it. In the singlegrid case it is called only
                                    // for rows that print.
                                    this.ResetAutoNumber(dataConfig, "ResetAutoNumber", ref audotonumber, 0);
                                    // A row with no isEnable predicate is always written;
                                    // otherwise the predicate decides for each item.
                                    if (dataConfig.isEnable == null || dataConfig.isEnable(data))
                                    {
                                        if (dataConfig.DataType == "grid")
                                        {
                                            if (dataConfig.CreateHeader)
                                            {
                                                this.CreateHeader(pdfCommon, dataConfig, pdfPTable2);
                                            }
                                            // Nested grid: one cell for each child and column,
                                            // child by child. Each cell is one row high and uses
                                            // the column's own ColSpan.
                                            List<QingBiaoData> itemList = this.GetList(data, dataConfig.ItemSource, gc);
                                            // Only columns that have a "Data" binding and are not
                                            // sub-tables produce cells.
                                            List<DataConfig> listColumn = (from s in dataConfig.Columns.AsEnumerable<DataConfig>()
                                                                           where !s.isSubTable && s.DicData.ContainsKey("Data")
                                                                           select s).ToList<DataConfig>();
                                            foreach (QingBiaoData itemChild in itemList)
                                            {
                                                foreach (DataConfig col in listColumn)
                                                {
                                                    string message3 = this.GetBindStr(itemChild, col);
                                                    if (message3 == null)
                                                    {
                                                        return false;
                                                    }
                                                    // The bound text may be a numbering token rather
                                                    // than content. The tokens are matched as whole
                                                    // strings, except Andautonumber, which is matched
                                                    // anywhere in the text.
                                                    if (message3 == "autonumber")
                                                    {
                                                        audotonumber += 1;
                                                        audotonumber2 = 0;
                                                        pdfCommon.AddToCell(pdfPTable2, audotonumber.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (message3 == "autonumber2")
                                                    {
                                                        audotonumber2 += 1;
                                                        pdfCommon.AddToCell(pdfPTable2, audotonumber.ToString() + "." + audotonumber2.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (message3.Contains("Andautonumber"))
                                                    {
                                                        // Advances the main counter and places the text
                                                        // after the 13-character marker in front of it:
                                                        // "Andautonumber3" with the counter at 4 gives
                                                        // "3.5". The sub-counter is not reset in this
                                                        // branch.
                                                        audotonumber += 1;
                                                        pdfCommon.AddToCell(pdfPTable2, message3.Substring("Andautonumber".Length) + "." + audotonumber.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else
                                                    {
                                                        pdfCommon.AddToCell(pdfPTable2, message3, 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            string message4 = "";
                                            // With a "Dwgc" key, the value is read from the
                                            // curDwgc field rather than from the current item.
                                            if (dataConfig.DicData.ContainsKey("Dwgc"))
                                            {
                                                message4 = this.GetDataString(this.curDwgc, dataConfig);
                                            }
                                            else
                                            {
                                                message4 = this.GetDataString(data, dataConfig);
                                            }
                                            if (message4 == null)
                                            {
                                                return false;
                                            }
                                            // Unlike in singlegridrow, the spans here come from
                                            // GetDataRowSpan and GetDataColSpan, which receive the
                                            // item as well as the config.
                                            int dataRowSpan = this.GetDataRowSpan(data, dataConfig);
                                            int dataColSpan = this.GetDataColSpan(data, dataConfig);
                                            // Uses the same token handling as the nested-grid
                                            // cells, plus Rgdj, which only this branch recognises.
                                            if (message4 == "autonumber")
                                            {
                                                audotonumber += 1;
                                                audotonumber2 = 0;
                                                pdfCommon.AddToCell(pdfPTable2, audotonumber.ToString(), dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                            else if (message4 == "autonumber2")
                                            {
                                                audotonumber2 += 1;
                                                pdfCommon.AddToCell(pdfPTable2, audotonumber.ToString() + "." + audotonumber2.ToString(), dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                            else if (message4.Contains("Andautonumber"))
                                            {
                                                audotonumber += 1;
                                                pdfCommon.AddToCell(pdfPTable2, message4.Substring("Andautonumber".Length) + "." + audotonumber.ToString(), dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                            else if (message4 == "Rgdj")
                                            {
                                                // An ItemSource of ",,," adds nothing, so the cell
                                                // divides whatever earlier rows have accumulated.
                                                // Example: items with Sl 2, Xxj 100 and Sl 3, Xxj
                                                // 150 give (200 + 450) / 5 = 130, which
                                                // MathEx.Round2 and ParseToDecimal2 then turn into
                                                // the "(…)元/工日" text.
                                                if (dataConfig.ItemSource != ",,,")
                                                {
                                                    var wsList = GetList(data, dataConfig.ItemSource);
                                                    df_sigList_Zjf += wsList.Sum(w=>w.Sl * w.ClRef.Xxj);
                                                    df_sigList_slHj += wsList.Sum(w=>w.Sl);
                                                }
                                                // With no accumulated quantity, the cell reads
                                                // "(0)元/工日" and the totals stay as they are. A zero
                                                // average in the other branch prints "()元/工日"
                                                // instead, because ParseToDecimal2 turns 0 into an
                                                // empty string.
                                                if (df_sigList_slHj != 0)
                                                {
                                                    decimal df_qdmx_rgdj = MathEx.Round2(df_sigList_Zjf / df_sigList_slHj);
                                                    // The totals are reset only after a division, so
                                                    // each Rgdj cell averages everything gathered since
                                                    // the previous one.
                                                    df_sigList_Zjf = 0;
                                                    df_sigList_slHj = 0;
                                                    pdfCommon.AddToCell(pdfPTable2, $"({ParseToDecimal2(df_qdmx_rgdj)})元/工日", dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                                }
                                                else
                                                {
                                                    pdfCommon.AddToCell(pdfPTable2, $"(0)元/工日", dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                                }
                                            }
                                            else
                                            {
                                                pdfCommon.AddToCell(pdfPTable2, message4, dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                        }
                                    }
                                }
                                pdfCommon.AddInSection(pdfPTable2, section);
                            }
                            break;
                        case "singlegrid":
                            // Only the first singlegrid entry creates the table. Every later
                            // singlegrid entry adds to the same table, so the column layout comes
                            // from that first entry's config.
                            if (pdfPTable == null)
                            {
                                pdfPTable = GetTable(pdfCommon, o, true);
                            }
                            // The rows of all items go into the one shared table, in item order.
                            var fdmlist = GetList(gc, o.ItemSource);
                            foreach (var data in fdmlist)
                            {
                                this.DealData(o, gc, data);
                                // audotonumberRow starts again for each item, so 【n】 labels count
                                // 1, 2, 3… within an item while audotonumber keeps running.
                                audotonumberRow = 0;
                                foreach (DataConfig dataConfig in o.Rows)
                                {
                                    bool b = true;
                                    // A row-level IsPrintItemSource hides the row when that list,
                                    // taken from the current item, is empty. Rows without the key
                                    // always print.
                                    if (dataConfig.DicData.ContainsKey("IsPrintItemSource"))
                                    {
                                        string s = dataConfig.DicData["IsPrintItemSource"];
                                        if (GetList(data, s, gc).Count() == 0)
                                        {
                                            b = false;
                                        }
                                    }
                                    if (b)
                                    {
                                        // The counter goes through ResetAutoNumber only for rows
                                        // that passed the print check.
                                        this.ResetAutoNumber(dataConfig, "ResetAutoNumber", ref audotonumber, 0);
                                        if (dataConfig.DataType == "grid")
                                        {
                                            List<QingBiaoData> itemList = this.GetList(data, dataConfig.ItemSource, gc);
                                            List<DataConfig> listColumn = (from s in dataConfig.Columns.AsEnumerable<DataConfig>()
                                                                           where !s.isSubTable && s.DicData.ContainsKey("Data")
                                                                           select s).ToList<DataConfig>();
                                            foreach (QingBiaoData itemChild in itemList)
                                            {
                                                foreach (DataConfig col in listColumn)
                                                {
                                                    string message3 = this.GetBindStr(itemChild, col);
                                                    if (message3 == null)
                                                    {
                                                        return false;
                                                    }
                                                    if (message3 == "autonumber")
                                                    {
                                                        audotonumber += 1;
                                                        audotonumber2 = 0;
                                                        pdfCommon.AddToCell(pdfPTable, audotonumber.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (message3 == "autonumber[]")
                                                    {
                                                        // autonumber[] uses the per-item counter wrapped in
                                                        // 【】, so the third such cell for one item reads
                                                        // "【3】".
                                                        audotonumberRow += 1;
                                                        pdfCommon.AddToCell(pdfPTable, "【" + audotonumberRow.ToString() + "】", 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (message3 == "autonumber2")
                                                    {
                                                        audotonumber2 += 1;
                                                        pdfCommon.AddToCell(pdfPTable, audotonumber.ToString() + "." + audotonumber2.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else if (message3.Contains("Andautonumber"))
                                                    {
                                                        audotonumber += 1;
                                                        pdfCommon.AddToCell(pdfPTable, message3.Substring("Andautonumber".Length) + "." + audotonumber.ToString(), 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                    else
                                                    {
                                                        pdfCommon.AddToCell(pdfPTable, message3, 1, col.ColSpan, col.hAlign, col.vAlign, col.AutoFont, col.CellBorder);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // There is no Dwgc switch here: values always come
                                            // from the current item.
                                            string message4 = GetDataString(data, dataConfig);
                                            if (message4 == null)
                                            {
                                                return false;
                                            }
                                            int dataRowSpan = this.GetDataRowSpan(data, dataConfig);
                                            int dataColSpan = this.GetDataColSpan(data, dataConfig);
                                            // Uses the same tokens as the grid case except Rgdj,
                                            // which is not recognised here and falls through to be
                                            // printed as plain text.
                                            if (message4 == "autonumber")
                                            {
                                                audotonumber += 1;
                                                audotonumber2 = 0;
                                                pdfCommon.AddToCell(pdfPTable, audotonumber.ToString(), dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                            else if (message4 == "autonumber[]")
                                            {
                                                audotonumberRow += 1;
                                                pdfCommon.AddToCell(pdfPTable, "【" + audotonumberRow.ToString() + "】", dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                            else if (message4 == "autonumber2")
                                            {
                                                audotonumber2 += 1;
                                                pdfCommon.AddToCell(pdfPTable, audotonumber.ToString() + "." + audotonumber2.ToString(), dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                            else if (message4.Contains("Andautonumber"))
                                            {
                                                audotonumber += 1;
                                                pdfCommon.AddToCell(pdfPTable, message4.Substring("Andautonumber".Length) + "." + audotonumber.ToString(), dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                            else
                                            {
                                                pdfCommon.AddToCell(pdfPTable, message4, dataRowSpan, dataColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                            // Writes one set of cells from the gc-level data into the shared
                            // table. There is no item loop, no DealData call and no autonumber[]
                            // token, and the spans come straight from the config's RowSpan and
                            // ColSpan.
                            case "singlegridrow":                   
                            foreach (DataConfig dataConfig in o.Rows)
                                {
                                    this.ResetAutoNumber(dataConfig, "ResetAutoNumber", ref audotonumber, 0);
                                    string message4 = GetDataString(gc, dataConfig);
                                    if (message4 == null)
                                    {
                                        return false;
                                    }
                                    if (message4 == "autonumber")
                                    {
                                        audotonumber += 1;
                                        audotonumber2 = 0;
                                        pdfCommon.AddToCell(pdfPTable, audotonumber.ToString(), dataConfig.RowSpan, dataConfig.ColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                    }
                                    else if (message4 == "autonumber2")
                                    {
                                        audotonumber2 += 1;
                                        pdfCommon.AddToCell(pdfPTable, audotonumber.ToString() + "." + audotonumber2.ToString(), dataConfig.RowSpan, dataConfig.ColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                    }
                                    else if (message4.Contains("Andautonumber"))
                                    {
                                        audotonumber += 1;
                                        pdfCommon.AddToCell(pdfPTable, message4.Substring("Andautonumber".Length) + "." + audotonumber.ToString(), dataConfig.RowSpan, dataConfig.ColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(pdfPTable, message4, dataConfig.RowSpan, dataConfig.ColSpan, dataConfig.hAlign, dataConfig.vAlign, dataConfig.AutoFont, dataConfig.CellBorder);
                                    }                                                                    
                                }
                            break;
                    }

                }
                catch (Exception ex)
                {
                    // The chapter name is logged before the exception so that the failing report
                    // can be identified.
                    this.log.WriteLog("WritePdf_Complex失败：" + report.ReportChapter);
                    this.log.WriteLog(ex);
                    return false;
                }
            }

            // Null when no singlegrid entry ran. Otherwise the shared table is added after every
            // title and per-item table the loop put in the section, wherever its entries sat in
            // ListData.
            if (pdfPTable != null)
            {
                pdfCommon.AddInSection(pdfPTable, section);
            }

            // Ends the chapter with a page break on the section.
            section.NewPage();
            return true;
        }

        /// <summary>
        /// Formats the labour-rate figure: zero becomes an empty string, and any other value uses
        /// the "G0" general format.
        /// </summary>
        string ParseToDecimal2(decimal temp)
        {
            string str;
            if (temp == 0)
            {
                str = "";
            }
            else
            {
                str = temp.ToString("G0");
            }
            return str;
        }

        /// <summary>
        /// Filters a bill tree with a filter of "key=value" pairs separated by ':' and returns the
        /// matching nodes in pre-order, with each QingDan placed before its matching descendants. A
        /// non-matching De, or a node of any other type, gives null; a QingDan with no matches
        /// gives an empty list. Example: QingDan Q with De children A (matching) and B (not
        /// matching) gives [Q, A].
        /// </summary>
        List<QingBiaoData> GetChildrenList(QingBiaoData topdata, string filter)
        {
            string[] ss = filter.Split(new char[] { ':' });
            List<QingBiaoData> list;
            if (topdata.DataType == EnumDataType.De)
            {
                bool b = false;
                foreach (string s in ss)
                {
                    // A De node matches if any pair matches. The non-short-circuit | means every
                    // pair is evaluated. Each pair is split on '=' and must have a part after it.
                    b = (topdata.DicData[s.Split(new char[] { '=' })[0]] == s.Split(new char[] { '=' })[1]) | b;
                }
                if (b)
                {
                    list = new List<QingBiaoData>
                    {
                        topdata
                    };
                }
                else
                {
                    list = null;
                }
            }
            else if (topdata.DataType == EnumDataType.QingDan)
            {
                List<QingBiaoData> list2 = new List<QingBiaoData>();
                foreach (QingBiaoData item in topdata.Children)
                {
                    List<QingBiaoData> list3 = GetChildrenList(item, filter);
                    if (list3 != null)
                    {
                        list2.AddRange(list3);
                    }
                }
                if (list2.Count > 0)
                {
                    // The QingDan is put in front only when some descendant matched, so branches
                    // with no matches drop out of the result.
                    list2.Insert(0, topdata);
                }
                list = list2;
            }
            else
            {
                list = null;
            }
            return list;
        }
        /// <summary>
        /// Stores derived figures on an item before it is printed. Only the first of the keys
        /// initQdrcj, initQdFyhz, initQdmx and initQdFl found in cfg.DicData is acted on. Apart
        /// from initQdFyhz, which goes to SetQdFyhz, work is done only for De-type items; other
        /// items are left unchanged.
        /// </summary>
        void DealData(DataConfig cfg, Dwgc gc, QingBiaoData data)
        {
            if (cfg.DicData.ContainsKey("initQdrcj"))
            {
                if (data.DataType == EnumDataType.De)
                {
                    // For each resource on the item, Qdsl is its quantity across the child
                    // entries: the sum of resource quantity × child quantity. Example: child A (Sl
                    // 2) holding the resource at Sl 0.5 and child B (Sl 3) holding it at Sl 1 give
                    // 1 + 3 = 4.
                    foreach (var rcj in data.ListRcj)
                    {
                        string rcjId = rcj.RcjId;
                        decimal s = 0;
                        foreach (QingBiaoData qingBiaoData in data.Children)
                        {
                            foreach (QingBiaoData itemrcj in qingBiaoData.ListRcj)
                            {
                                if (rcj.RcjId == itemrcj.RcjId)
                                {
                                    s += itemrcj.Sl*qingBiaoData.Sl;
                                }
                            }
                        }
                        // The indexer overwrites any earlier "Qdsl", so the same bill item can be
                        // processed more than once.
                        rcj.DicData["Qdsl"] = s.ToString();
                    }                  
                }
            }
            else if (cfg.DicData.ContainsKey("initQdFyhz"))
            {
                 // Passes the item and gc to SetQdFyhz, whatever the item's DataType.
                 this.SetQdFyhz(gc, data);
            }
            else if (cfg.DicData.ContainsKey("initQdmx"))
            {
                if (data.DataType == EnumDataType.De)
                {
                    decimal qd_mx_zjf_hz = 0;
                    decimal qd_mx_sj_hz = 0;
                    decimal qd_mx_fjs_hz = 0;

                    // Without ByJeFlag children, the item's own Jafy_Sqzj, Fjs and Sj are used as
                    // they are. With them, each such child's values are weighted by its Sl and
                    // summed. Empty strings count as 0.
                    if (data.Children.Where(o => o.DataType == EnumDataType.ByJeFlag).Count() == 0)
                    {
                        qd_mx_zjf_hz = Convert.ToDecimal(data.DicData["Jafy_Sqzj"] =="" ?"0" : data.DicData["Jafy_Sqzj"]);
                        qd_mx_fjs_hz = Convert.ToDecimal(data.DicData["Fjs"] == "" ? "0" : data.DicData["Fjs"]);
                        qd_mx_sj_hz = data.Sj;
                    }
                    else
                    {
                        foreach (var itemde in data.Children.Where(o => o.DataType == EnumDataType.ByJeFlag))
                        {
                            // Example: children with Jafy_Sqzj "10" and Sl 2, and Jafy_Sqzj "" and
                            // Sl 5, give 20 + 0 = 20.
                            qd_mx_zjf_hz += Convert.ToDecimal(itemde.DicData["Jafy_Sqzj"] == "" ? "0" : itemde.DicData["Jafy_Sqzj"]) * itemde.Sl;
                            qd_mx_sj_hz += itemde.Sj * itemde.Sl;
                            qd_mx_fjs_hz += Convert.ToDecimal(itemde.DicData["Fjs"] == "" ? "0" : itemde.DicData["Fjs"]) * itemde.Sl;
                        }
                    }


                    // Keys are added only when absent, so a repeat call for the same item keeps
                    // the first results, whereas Qdsl is written again on every run.
                    if (!data.DicData.ContainsKey("Jafy_Sqzj_dehz"))
                    {
                        data.DicData.Add("Jafy_Sqzj_dehz", MathEx.Round2(qd_mx_zjf_hz).ToString());
                    }
                    if (!data.DicData.ContainsKey("Fjs_dehz"))
                    {
                        data.DicData.Add("Fjs_dehz", MathEx.Round2(qd_mx_fjs_hz).ToString());
                    }
                    if (!data.DicData.ContainsKey("Sj_dehz"))
                    {
                        data.DicData.Add("Sj_dehz", MathEx.Round2(qd_mx_sj_hz).ToString());
                    }
                }
            }
            else if (cfg.DicData.ContainsKey("initQdFl"))
            {
                // Works out the per-entry costs of each child, and the item's totals, from
                // resource prices and the rates in gc.ListDwhz.
                if (data.DataType == EnumDataType.De)
                {
                    //加总
                    decimal qdflhz_zjf = 0;
                    decimal qdflhz_rgf = 0;
                    decimal qdflhz_clf = 0;
                    decimal qdflhz_jxf = 0;
                    decimal qdflhz_glf = 0;
                    decimal qdflhz_qtglf = 0;
                    decimal qdflhz_lr = 0;
                    decimal qdflhz_zgj = 0;
                    // A rate stays 0 when no entry with the matching Fylb exists; if several
                    // entries match, the last one wins.
                    decimal glfQl = 0; //管理费率
                    decimal lrQl = 0;//利润率
                    decimal qtglfQl = 0;//其他管理费率
                    //提取费率（获取当前 GC）
                    if (data.DicData.ContainsKey("Cslb") && data.Cslb == 2)
                    {
                        // Reached only when DicData has "Cslb" and Cslb is 2. Such items take
                        // their management-fee and profit rates from the 措施项目 categories, while
                        // all others use 分部分项. The other-management rate always comes from
                        // 分部分项其他管理费.
                        foreach (DataBaseInterFace.Model.QingBiaoData yy in gc.ListDwhz)
                        {
                            if (yy.Fylb == "措施项目管理费")
                            {
                                glfQl = yy.Fl;
                            }
                            else if (yy.Fylb == "分部分项其他管理费")
                            {
                                qtglfQl = yy.Fl;
                            }
                            else if (yy.Fylb == "措施项目利润")
                            {
                                lrQl = yy.Fl;
                            }
                        }
                    }
                    else
                    {
                        foreach (DataBaseInterFace.Model.QingBiaoData yy in gc.ListDwhz)
                        {
                            if (yy.Fylb == "分部分项管理费")
                            {
                                glfQl = yy.Fl;
                            }
                            else if (yy.Fylb == "分部分项其他管理费")
                            {
                                qtglfQl = yy.Fl;
                            }
                            else if (yy.Fylb == "分部分项利润")
                            {
                                lrQl = yy.Fl;
                            }
                        }
                    }

              


                    foreach (QingBiaoData data1 in data.Children)
                    {
                        decimal de_rgf = 0;
                        decimal de_clf = 0;
                        decimal de_jxf = 0;
                        decimal de_zgj = 0;
                        decimal de_sbf = 0;//设备费计取
                        decimal de_jcl = 0;//计价材料费计取
                        decimal de_wjjcl = 0;//未计价材料费计取
                        decimal de_mb = 0;//模板费计取
                        decimal de_zjf = 0;
                        // Each resource with a ClRef is classified twice, independently. By Rcjlb
                        // it counts as labour, material or machine cost; by RcjLbMx it counts as
                        // equipment, priced material or unpriced material. A true Mmbz flag also
                        // counts it as template cost. The amount is Sl × ClRef.Dj.
                        foreach (QingBiaoData rcj in data1.ListRcj)
                        {
                            if (rcj.ClRef != null)
                            {
                                if (rcj.ClRef.Rcjlb == "人工")
                                {
                                    de_rgf += rcj.Sl * rcj.ClRef.Dj;
                                }
                                else if (rcj.ClRef.Rcjlb == "材料")
                                {
                                    de_clf += rcj.Sl * rcj.ClRef.Dj;
                                    // Zgjbz is compared with "true" ignoring case. The estimate
                                    // total adds amounts that are already rounded, whereas the
                                    // other sums are rounded once, after the loop.
                                    if (rcj.ClRef.DicData["Zgjbz"].ToLower() == "true")
                                    {
                                        de_zgj += MathEx.Round2(rcj.Sl * rcj.ClRef.Dj);
                                    }
                                }
                                else if (rcj.ClRef.Rcjlb == "机械")
                                {
                                    de_jxf += rcj.Sl * rcj.ClRef.Dj;
                                    if (rcj.ClRef.DicData["Zgjbz"].ToLower() == "true")
                                    {
                                        de_zgj += MathEx.Round2(rcj.Sl * rcj.ClRef.Dj);
                                    }
                                }

                                if (rcj.ClRef.RcjLbMx == "设备")
                                {
                                    de_sbf += rcj.Sl * rcj.ClRef.Dj;
                                }
                                else if (rcj.ClRef.RcjLbMx == "计价材料")
                                {
                                    de_jcl += rcj.Sl * rcj.ClRef.Dj;
                                }
                                else if (rcj.ClRef.RcjLbMx == "未计价材料")
                                {
                                   de_wjjcl += rcj.Sl * rcj.ClRef.Dj;
                                }

                                if (rcj.ClRef.DicData["Mmbz"].ToLower() == "true")
                                {
                                    de_mb += rcj.Sl * rcj.ClRef.Dj;
                                }
                            }
                        }
                        de_rgf = MathEx.Round2(de_rgf);
                        // The material cost is rebuilt from the RcjLbMx buckets plus the template
                        // amount, each rounded first, and this replaces the Rcjlb-based sum
                        // gathered in the loop. Example: priced 100, unpriced 50, equipment 200
                        // and template 30 give 380.
                        de_clf = MathEx.Round2(de_jcl)+MathEx.Round2(de_wjjcl)+MathEx.Round2(de_sbf)+MathEx.Round2(de_mb);
                        de_jxf = MathEx.Round2(de_jxf);
                        de_sbf = MathEx.Round2(de_sbf);
                        de_mb = MathEx.Round2(de_mb);
                        // Direct cost is labour plus the rebuilt material cost plus machine cost.
                        de_zjf = MathEx.Round2(de_rgf + de_clf + de_jxf);

                        decimal _de_glfQl = new decimal();
                        decimal _de_qtglfQl = new decimal();
                        decimal _de_lrQl = new decimal();
                        // For installation work (Zy "安装工程"), every fee is a rate on labour cost.
                        // Otherwise the management fee and profit apply to direct cost minus
                        // equipment and template, and the other-management fee applies to
                        // equipment plus template. Rates are percentages: zjf 1000, sbf 200, mb 50
                        // and glfQl 10 give 750 × 10 / 100 = 75, and qtglfQl 5 gives 250 × 5 / 100
                        // = 12.5.
                        if (data.DicData["Zy"] == "安装工程")
                        {
                            _de_glfQl = MathEx.Round2(de_rgf * glfQl / 100);
                            _de_qtglfQl = MathEx.Round2(de_rgf * qtglfQl / 100);
                            _de_lrQl = MathEx.Round2(de_rgf * lrQl / 100);
                        }
                        else
                        {
                            _de_glfQl = MathEx.Round2(MathEx.Round2(de_zjf - de_sbf - de_mb) * glfQl / 100);
                            _de_qtglfQl = MathEx.Round2(MathEx.Round2(de_sbf + de_mb) * qtglfQl / 100);
                            _de_lrQl = MathEx.Round2(MathEx.Round2(de_zjf - de_sbf-de_mb) * lrQl / 100);
                        }                                              

                        // Each figure is multiplied by the child's quantity and rounded before it
                        // joins the item total, so the totals are sums of rounded products.
                        qdflhz_zjf += MathEx.Round2(de_zjf * data1.Sl);
                        qdflhz_rgf += MathEx.Round2(de_rgf * data1.Sl);
                        qdflhz_clf += MathEx.Round2(de_clf * data1.Sl);
                        qdflhz_jxf += MathEx.Round2(de_jxf * data1.Sl);
                        qdflhz_glf += MathEx.Round2(_de_glfQl * data1.Sl);
                        qdflhz_qtglf += MathEx.Round2(_de_qtglfQl * data1.Sl);
                        qdflhz_lr += MathEx.Round2(_de_lrQl * data1.Sl);
                        qdflhz_zgj += MathEx.Round2(de_zgj * data1.Sl);

                        // Per-child figures are written under De* keys only when absent, so the
                        // first run over a child fixes them.
                        if (!data1.DicData.ContainsKey("DeZjf"))
                        {
                            data1.DicData.Add("DeZjf", de_zjf.ToString());
                        }
                        if (!data1.DicData.ContainsKey("DeRgf"))
                        {
                            data1.DicData.Add("DeRgf", de_rgf.ToString());
                        }
                        if (!data1.DicData.ContainsKey("DeClf"))
                        {
                            data1.DicData.Add("DeClf", de_clf.ToString());
                        }
                        if (!data1.DicData.ContainsKey("DeJxf"))
                        {
                            data1.DicData.Add("DeJxf", de_jxf.ToString());
                        }
                        if (!data1.DicData.ContainsKey("DeGlf"))
                        {
                            data1.DicData.Add("DeGlf", _de_glfQl.ToString());
                        }
                        if (!data1.DicData.ContainsKey("DeQtGlf"))
                        {
                            data1.DicData.Add("DeQtGlf", _de_qtglfQl.ToString());
                        }
                        if (!data1.DicData.ContainsKey("DeLr"))
                        {
                            data1.DicData.Add("DeLr", _de_lrQl.ToString());
                        }
                        if (!data1.DicData.ContainsKey("DeZgj"))
                        {
                            data1.DicData.Add("DeZgj", de_zgj.ToString());
                        }
                    }
                    // The rates and totals go on the item itself, again only when the key is not
                    // there yet.
                    if (!data.DicData.ContainsKey("GlfFl"))
                    {
                        data.DicData.Add("GlfFl", glfQl.ToString());
                    }
                    if (!data.DicData.ContainsKey("LrFl"))
                    {
                        data.DicData.Add("LrFl", lrQl.ToString());
                    }
                    if (!data.DicData.ContainsKey("QtGlfFl"))
                    {
                        data.DicData.Add("QtGlfFl", qtglfQl.ToString());
                    }
                    if (!data.DicData.ContainsKey("ZjfHj"))
                    {
                        data.DicData.Add("ZjfHj", qdflhz_zjf.ToString());
                    }
                    if (!data.DicData.ContainsKey("RgfHj"))
                    {
                        data.DicData.Add("RgfHj", qdflhz_rgf.ToString());
                    }
                    if (!data.DicData.ContainsKey("ClfHj"))
                    {
                        data.DicData.Add("ClfHj", qdflhz_clf.ToString());
                    }
                    if (!data.DicData.ContainsKey("JxfHj"))
                    {
                        data.DicData.Add("JxfHj", qdflhz_jxf.ToString());
                    }
                    if (!data.DicData.ContainsKey("GlfHj"))
                    {
                        data.DicData.Add("GlfHj", qdflhz_glf.ToString());
                    }
                    if (!data.DicData.ContainsKey("QtGlfHj"))
                    {
                        data.DicData.Add("QtGlfHj", qdflhz_qtglf.ToString());
                    }
                    if (!data.DicData.ContainsKey("LrHj"))
                    {
                        data.DicData.Add("LrHj", qdflhz_lr.ToString());
                    }
                    if (!data.DicData.ContainsKey("ZgjHj"))
                    {
                        data.DicData.Add("ZgjHj", qdflhz_zgj.ToString());
                    }
                }
            }
        }
    }
}

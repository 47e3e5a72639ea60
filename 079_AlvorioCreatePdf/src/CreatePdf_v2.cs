/*
 * Turns report configuration records into PDF content. GetList resolves an item-source string into
 * a list of QingBiaoData rows, reading from a project, a unit, a single row, or a static
 * ConfigPdfFuns method found by reflection. WriteFm draws a cover page as text written straight
 * onto the page, and WritePdf_Simple builds a chapter of titles, borderless grids and one shared
 * table. Failures travel upward as a null string from the binding helpers or a null list from
 * GetList, and each writer then returns false. Within one WritePdf_Simple call, the two
 * auto-number counters carry across every configuration entry.
 */
using DataBaseInterFace;
using System;
using System.Collections.Generic;
using System.Linq;

using Model = DataBaseInterFace.Model;
namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf,IInit
    {
        // fields of this class (path, log, curDwgc) are declared in CreatePdf.cs, datacommon in CreatePdf.Init.cs

        private List<Model.QingBiaoData> GetList(object data, string itemSource, object xmorgc = null)
        {
            try
            {
                // The "Method_" form is "MethodName,rest". For "Method_X,a,b,c,d", method_string1
                // becomes "Method_X" and item_array becomes ["a","b","c","d"]. If there is no
                // comma, IndexOf returns -1 and Substring throws, which the catch turns into a
                // logged null.
                if (itemSource.StartsWith("Method_"))
                {
                    int index = itemSource.IndexOf(',');
                    string method_string1 = itemSource.Substring(0, index);
                    itemSource = itemSource.Substring(index + 1);
                    string[] item_array = itemSource.Split(',');
                    // When no source object is passed in, data is used as the source only if it is
                    // XmData or Dwgc. Otherwise xmorgc stays null, and the recursive call below
                    // falls through to the empty-list branch.
                    if (xmorgc == null)
                    {
                        if (data is Model.XmData || data is Model.Dwgc)
                        {
                            xmorgc = data;
                        }
                    }
                    // The remainder is resolved as an ordinary item source, with no xmorgc. If it
                    // also starts with "Method_", the resolution recurses again.
                    List<Model.QingBiaoData> valuelist = GetList(xmorgc, itemSource);
                    List<Model.QingBiaoData> result = new List<Model.QingBiaoData>();
                    // Method_GetDePbRcjList takes the source object plus item_array[1] and
                    // item_array[2]. Every other method takes the list, data cast to QingBiaoData
                    // (null when data is not a row) and item_array[3]. Too few parts throw an
                    // IndexOutOfRangeException, which is caught below.
                    if (method_string1 == "Method_GetDePbRcjList")
                    {
                        // Invoke is called with a null target, so the named method must be a
                        // public static member of ConfigPdfFuns. If no method has that name,
                        // GetMethod returns null and the Invoke call throws, which the catch
                        // handles.
                        result = (List<Model.QingBiaoData>)
                       typeof(ConfigPdfFuns).GetMethod(method_string1).Invoke(null, new object[] {
                        xmorgc,
                        valuelist,
                        item_array[1],
                        item_array[2] });
                    }
                    else
                    {
                        result = (List<Model.QingBiaoData>)
                       typeof(ConfigPdfFuns).GetMethod(method_string1).Invoke(null, new object[] {
                        valuelist,
                        data as Model.QingBiaoData,
                        item_array[3] });
                    }
                    return result;

                }
                else if (data is Model.XmData)
                {
                    // For a project, index 0 of the source is ignored. Indexes 1 and 2 describe a
                    // filter on QtxxList, and an empty index 1 means no filtering.
                    List<Model.QingBiaoData> list = new List<Model.QingBiaoData>();
                    string[] item_array = itemSource.Split(',');
                    Func<Model.QingBiaoData, bool> fun = null;
                    if (string.IsNullOrEmpty(item_array[1]))
                    {
                        list = (data as Model.XmData).QtxxList;
                    }
                    else
                    {
                        // GetFilterFun turns the two configuration strings into a predicate, and
                        // the Where below applies it to every row.
                        fun = datacommon.GetFilterFun(item_array[1], item_array[2]);
                        list = (data as Model.XmData).QtxxList.Where(s => fun(s)).ToList();
                    }
                    return list;
                }
                else if (data is Model.Dwgc)
                {
                    // A unit needs at least three comma-separated parts. The fourth is passed only
                    // when there are exactly four, so "A,B,C" and "A,B,C,D,E" both send an empty
                    // string.
                    string[] item_array = itemSource.Split(',');

                    return datacommon.GetDataList_ListName(data as Model.Dwgc, item_array[0], item_array[1], item_array[2], item_array.Length == 4 ? item_array[3] : "");

                }
                else if (data is Model.QingBiaoData)
                {
                    // A source of ",,," or any source with an empty first part means the row
                    // itself: ",x,y" yields a one-item list holding data.
                    if (itemSource == ",,," || itemSource.StartsWith(","))
                    {
                        return new List<Model.QingBiaoData>() { data as Model.QingBiaoData };
                    }
                    string[] item_array = itemSource.Split(',');
                    // Otherwise the first three parts select child rows of this row through
                    // GetChildList_Lambda.
                    return datacommon.GetChildList_Lambda(data as Model.QingBiaoData, item_array[0], item_array[1], item_array[2]);
                }
                else
                {
                    // Any other type, including a null data, gives an empty list rather than null,
                    // so only a failure returns null.
                    return new List<Model.QingBiaoData>();
                }


            }
            catch (Exception ex)
            {
                // Only the source string and the exception are logged. The null return lets
                // callers tell a failure apart from an empty result.
                log.WriteLog("GetList出错itemSource:" + itemSource);
                log.WriteLog(ex);
                return null;
            }
        }
        /// <summary>
        /// 单位工程封面只支持横向
        /// 从上往下
        /// </summary>
        /// <param name="xm">xm、project</param>
        /// <param name="report"></param>
        /// <returns></returns>
        internal bool WriteFm(Model.XmData xm, Report2 report, PdfCommon pdfCommon)
        {
            // The chapter is added to the document first. The fields are then drawn directly on
            // the writer's DirectContent at configured positions, outside the document's flowing
            // layout.
            pdfCommon.NewPage(1);

            iTextSharp.text.Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            var cb = pdfCommon.pdfwriter.DirectContent;
            // Every SetFontAndSize and every text write must fall between BeginText and EndText.
            // Because the failure path uses break, EndText still runs and closes the text block.
            cb.BeginText();
            bool isSucceed = true;
            // One PositionInfo instance is shared by all entries in the loop.
            PositionInfo positioninfo = new PositionInfo(pdfCommon);

            foreach (DataConfig drr in report.ListData)
            {
                iTextSharp.text.Font myFont = GetFont(pdfCommon, drr, "Font");
                // When GetFont returns null, the font set by an earlier entry stays in effect for
                // this one.
                if (myFont != null)
                {
                    cb.SetFontAndSize(myFont.BaseFont, myFont.Size);
                }
                string tmpstring = GetDataString(xm, drr);
                // A null string means the field could not be resolved. Entries already drawn stay
                // on the page, the loop stops at this entry, and false is returned.
                if (tmpstring == null)
                {

                    isSucceed = false;
                    break;
                }
                StrData_Write(cb, drr, tmpstring, positioninfo);
            }

            cb.EndText();

            return isSucceed;
        }
        /// <summary>
        /// 只生成一张表格
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        internal bool WritePdf_Simple(Model.XmData xm, Report2 report, PdfCommon pdfCommon)
        {

            // Entries are processed in configuration order. Titles and borderless grids go
            // straight into the chapter, while grid and row cells collect in one table that is
            // added only after the loop. That table therefore appears after every title and
            // borderless grid, wherever it sits in the configuration.
            pdfCommon.NewPage(1);

            iTextSharp.text.Chapter zj = pdfCommon.CreateChapter(report.ReportChapter, true);

            // The first grid entry creates this table, and later grid and row entries write into
            // it. A row entry therefore needs an earlier grid entry for the table to exist.
            iTextSharp.text.pdf.PdfPTable table = null;
            List<DataConfig> ColumnsList = new List<DataConfig>();
            // autonumber counts top-level items and autonumber2 counts sub-items, which restart
            // whenever autonumber advances. The markers autonumber, autonumber2, autonumber2,
            // autonumber print 1, 1.1, 1.2, 2. ResetAutoNumber receives only autonumber.
            int autonumber = 0;
            int autonumber2 = 0;
            foreach (DataConfig drr in report.ListData)
            {
                // A failed configuration ends the method before the chapter is ever added to the
                // document.
                if (!InitialConfig(pdfCommon, drr, true))
                {
                    return false;
                }
                try
                {
                    // An entry whose DataType matches none of these cases adds nothing.
                    switch (drr.DataType)
                    {

                        case "title":
                            {
                                string tmpstring = GetDataString(xm, drr);

                                if (tmpstring == null)
                                {
                                    return false;
                                }
                                iTextSharp.text.Paragraph p1 = GetParagraph(pdfCommon, tmpstring, drr);
                                zj.Add(p1);
                                break;
                            }

                        case "no_border_grid":
                            {
                                // Each borderless grid gets its own table. Its cells are bound to
                                // the project and written with a border value of 0.
                                var myTable = GetTable(pdfCommon, drr, false);
                                foreach (DataConfig cell in drr.Rows)
                                {
                                    ResetAutoNumber(cell, "ResetAutoNumber", ref autonumber);
                                    string tmpstring = GetDataString(xm, cell);
                                    if (tmpstring == null)
                                    {
                                        return false;
                                    }
                                    pdfCommon.AddToCell(myTable, tmpstring, cell.RowSpan, cell.ColSpan, cell.hAlign, cell.vAlign, cell.AutoFont, 0);
                                }
                                zj.Add(myTable);
                                break;

                            }
                        case "grid":
                            {

                                // The table and the column list are set only once, so every later
                                // grid entry reuses the first grid's table, columns and header.
                                if (table == null)
                                {
                                    table = GetTable(pdfCommon, drr, false);
                                }
                                if (ColumnsList.Count == 0)
                                {

                                    // Only columns that are not sub-tables and that have a "Data"
                                    // key become per-unit cells. The same list formats the nested
                                    // grid rows further down.
                                    ColumnsList = drr.Columns.Where(s => !s.isSubTable && s.DicData.ContainsKey("Data")).ToList();
                                    CreateHeader(pdfCommon, drr, table);
                                }
                                // For each unit, ColBind_Xm decides whether the column cells are
                                // written and RowBind_Xm decides whether the extra Rows are
                                // written. A null delegate accepts every unit.
                                foreach (Model.Dwgc dwgc in GetListDwgc(xm, drr.ItemSource))
                                {
                                    if (drr.ColBind_Xm == null || drr.ColBind_Xm(dwgc))
                                    {
                                        foreach (var kk in ColumnsList)
                                        {
                                            string tmpstring = GetBindStr(dwgc, kk);
                                            if (tmpstring == null)
                                            {
                                                return false;
                                            }
                                            // The binding can return a marker string instead of
                                            // text. These markers are replaced by the current
                                            // counter values.
                                            if (tmpstring == "autonumber")
                                            {
                                                autonumber++;
                                                autonumber2 = 0;
                                                pdfCommon.AddToCell(table, autonumber.ToString(), 1, 1, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                            }
                                            else if (tmpstring == "autonumber2")
                                            {
                                                autonumber2++;
                                                pdfCommon.AddToCell(table, autonumber + "." + autonumber2, 1, 1, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                            }
                                            else if (tmpstring == "Zgj")
                                            {
                                                //工程总价=专业暂估价合计+材料暂估价
                                                decimal zgj = dwgc.Children.Select(o => o.ListQtxm.Where(x => x.Mc == "专业工程暂估价" || x.Mc == "材料暂估价").Sum(y => y.Hj)).Sum();
                                                // A zero total gives an empty cell instead of "0".
                                                // Child totals of 100 and 50 print as 150, using
                                                // decimal.ToString, which keeps the scale of the
                                                // summed values.
                                                if (zgj != 0)
                                                {
                                                    pdfCommon.AddToCell(table, zgj.ToString(), 1, 1, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                                }
                                                else
                                                {
                                                    pdfCommon.AddToCell(table, "", 1, 1, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                                }
                                            }
                                            else
                                            {
                                                pdfCommon.AddToCell(table, tmpstring, 1, 1, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                            }
                                        }
                                    }
                                    if (drr.RowBind_Xm == null || drr.RowBind_Xm(dwgc))
                                    {
                                        foreach (DataConfig cell in drr.Rows)
                                        {
                                            // The counter reset runs before the enable check, so a
                                            // cell that is not printed can still reset numbering.
                                            ResetAutoNumber(cell, "ResetAutoNumber", ref autonumber);
                                            // A cell is printed when isEnable is unset, when
                                            // isEnable_Xm is unset, or when isEnable_Xm accepts the
                                            // unit.
                                            if (cell.isEnable == null || cell.isEnable_Xm == null || cell.isEnable_Xm(dwgc))
                                            {
                                                // A nested grid lists the rows GetList finds under
                                                // this unit, with the project as source object,
                                                // using the shared columns and their spans. A null
                                                // list from GetList throws here, and the catch turns
                                                // that into false.
                                                if (cell.DataType == "grid")
                                                {
                                                    foreach (var item in GetList(dwgc, cell.ItemSource, xm))
                                                    {
                                                        foreach (var kk in ColumnsList)
                                                        {
                                                            string gridString = GetBindStr(item, kk);
                                                            if (gridString == null)
                                                            {
                                                                return false;
                                                            }
                                                            if (gridString == "autonumber")
                                                            {
                                                                autonumber++;
                                                                autonumber2 = 0;
                                                                pdfCommon.AddToCell(table, autonumber.ToString(), 1, kk.ColSpan, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                                            }
                                                            else if (gridString == "autonumber2")
                                                            {
                                                                autonumber2 = autonumber2 + 1;
                                                                pdfCommon.AddToCell(table, autonumber + "." + autonumber2, 1, kk.ColSpan, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                                            }
                                                            else
                                                            {
                                                                pdfCommon.AddToCell(table, gridString, 1, kk.ColSpan, kk.hAlign, kk.vAlign, kk.AutoFont, kk.CellBorder);
                                                            }
                                                        }
                                                    }
                                                    // continue skips the plain-cell path for the nested
                                                    // grid cell.
                                                    continue;
                                                }


                                                string tmpstring = GetDataString(dwgc, cell);
                                                if (tmpstring == null)
                                                {
                                                    return false;
                                                }
                                                // Spans are computed per unit here. Row entries, by
                                                // contrast, use the fixed spans stored in their
                                                // configuration.
                                                int RowSpan = GetDataRowSpan(dwgc, cell);
                                                int ColSpan = GetDataColSpan(dwgc, cell);
                                                if (tmpstring == "autonumber")
                                                {
                                                    autonumber++;
                                                    autonumber2 = 0;
                                                    pdfCommon.AddToCell(table, autonumber.ToString(), RowSpan, ColSpan, cell.hAlign, cell.vAlign, cell.AutoFont, cell.CellBorder);
                                                }
                                                else if (tmpstring == "autonumber2")
                                                {
                                                    autonumber2++;
                                                    pdfCommon.AddToCell(table, autonumber + "." + autonumber2, RowSpan, ColSpan, cell.hAlign, cell.vAlign, cell.AutoFont, cell.CellBorder);
                                                }
                                                else
                                                {
                                                    pdfCommon.AddToCell(table, tmpstring, RowSpan, ColSpan, cell.hAlign, cell.vAlign, cell.AutoFont, cell.CellBorder);
                                                }
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                        case "row":
                            {
                                // Row entries bind every cell to the project rather than to a
                                // unit, and add the cells to the shared table.
                                foreach (DataConfig cell in drr.Rows)
                                {
                                    ResetAutoNumber(cell, "ResetAutoNumber", ref autonumber);
                                    string tmpstring = GetDataString(xm, cell);
                                    if (tmpstring == null)
                                    {
                                        return false;
                                    }
                                    if (tmpstring == "autonumber")
                                    {
                                        autonumber++;
                                        autonumber2 = 0;
                                        pdfCommon.AddToCell(table, autonumber.ToString(), cell.RowSpan, cell.ColSpan, cell.hAlign, cell.vAlign, cell.AutoFont, cell.CellBorder);
                                    }
                                    else if (tmpstring == "autonumber2")
                                    {
                                        autonumber2++;
                                        pdfCommon.AddToCell(table, autonumber + "." + autonumber2, cell.RowSpan, cell.ColSpan, cell.hAlign, cell.vAlign, cell.AutoFont, cell.CellBorder);
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(table, tmpstring, cell.RowSpan, cell.ColSpan, cell.hAlign, cell.vAlign, cell.AutoFont, cell.CellBorder);
                                    }
                                }
                                break;
                            }
                    }

                }
                catch (Exception ex)
                {
                    // Any exception logs the chapter name and aborts, and the chapter is never
                    // added to the document.
                    log.WriteLog("WritePdf_Simple失败：" + report.ReportChapter);
                    log.WriteLog(ex);

                    return false;
                }
            }
            // The table is null when the report has no grid entry.
            if (table != null)
            {
                zj.Add(table);
            }
            // The chapter reaches the document only here, so a report that fails at any earlier
            // point adds no chapter.
            zj.NewPage();
            pdfCommon.document.Add(zj);
            return true;
        }
    }
}

/*
 * Builds two PDF sections of a cost report with iTextSharp from one project's data (Dwgc). Both
 * methods open a section under the given chapter, write a centred title and a project-name line,
 * then fill a six-column table whose first row repeats as a header. Rows come from walking each
 * child of every entry in ListJjcx and pulling the items from ListQtxm or ListQtxmEx whose QfID
 * entry equals that child's Fydm entry. Amounts are added to a decimal while rows are written and
 * shown in an optional total row. The finished table is then added to the section, which ends with
 * a page break.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Writes one group row per child entry, holding only its Fymc name, followed by the
        /// numbered items of that group whose Xmlb is "6", each showing its name, its Hj amount and
        /// its Bz remark. The total in the sum row is not the sum of the listed amounts: it adds
        /// the Hj of the group's items whose Xmlb is "5", which fail the "6" test and so are never
        /// printed here. With no children at all, the table holds only the header and, if enabled,
        /// a sum row built from a jsje of 0.
        /// </summary>
        public static void WriteZygczg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {

            pdfCommon.NewPage(1);
            Section subsection1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // The title text, font, size, style and colour all come from report.ReportTitle.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;

            subsection1.Add(title);

            Font fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTable = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The label and the project name Mc use the same fixed 9-point font and are joined
            // into one Phrase, so they are added to the section as a single run of text.
            Phrase p3 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            p3.Add(c1);
            subsection1.Add(p3);

            // Six widths, one per column. Every row below adds exactly six cells, and each branch
            // must keep that count or later cells shift into the wrong columns.
            float[] ws = new float[] { 1, 3, 3, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(ws);
            // HeaderRows = 1 makes iTextSharp repeat the first row, the six header cells below, at
            // the top of every page the table spans.
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);

            pdfCommon.AddToCell(table, "工程名称", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "工程内容", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "暂列金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "结算金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "备注", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);

            // jsje collects the total across all groups. It is a decimal, so repeated additions of
            // money amounts stay exact.
            decimal jsje = 0;
            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qfch.Children)
                {
                    // Group row: only the second cell carries text, and the other five are blank
                    // fillers that complete the six-cell row.
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, subqfch.DicData["Fymc"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);


                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    // Numbering restarts at 1 for each group. For example, groups with two and
                    // three qualifying items are numbered 1, 2 and then 1, 2, 3. The counter
                    // advances only for printed items, so skipped items leave no gaps.
                    int i = 1;
                    // The filter scans the whole ListQtxm once per child, so an item whose QfID
                    // matches the Fydm of several children appears under each of them.
                    foreach (QingBiaoData subsubqfch in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        // A one-element array test, equal to comparing Xmlb with "6". Adding codes
                        // to the array would print more item types.
                        if (new string[] { "6" }.Contains(subsubqfch.Xmlb))
                        {
                            pdfCommon.AddToCell(table, i++.ToString(), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, subsubqfch.Mc, 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable, "");

                            pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                            // The Hj amount goes in the fourth column, and the fifth column stays
                            // blank for each item.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subsubqfch.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, subsubqfch.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                        }
                        // This check runs separately from the block above. Xmlb cannot equal both
                        // codes, so an item is either printed or counted, never both.
                        if (subsubqfch.Xmlb == "5")
                        {
                            jsje += subsubqfch.Hj;
                        }
                    }
                }
            }
            // The total is computed even when IsPrint is false. Only its row is skipped.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "合计", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                // jsje is passed through MathRound with 2 before formatting, while the item
                // amounts above are formatted as stored.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jsje,2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
            }

            // The table joins the section only after all its rows exist. subsection1.NewPage then
            // pushes any following content onto a fresh page.
            pdfCommon.AddInSection(table, subsection1);
            subsection1.NewPage();
        }

        /// <summary>
        /// Writes a breakdown table in which each child entry gets a name row, then three
        /// categories in fixed order: labour (Fylb "1"), materials ("2") and machinery ("3"). Each
        /// category is shown as a heading row with its subtotal, followed by that category's detail
        /// rows. Items are the children of ListQtxmEx records of type Jrg whose QfID entry equals
        /// the child's Fydm entry. Each subtotal is added to jsje when its heading is written. For
        /// example, labour items of 100 and 50.5 and one material of 200 give subtotals of 150.50
        /// and 200, and jsje reaches 350.5.
        /// </summary>
        public static void WriteJrg_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section subsection1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            // Only the title text comes from report.ReportTitle. The font is fixed at 18-point
            // bold, unlike the other method, which takes every title setting from the report.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont("宋体", 18, Font.BOLD, Color.BLACK));
            title.Alignment = Element.ALIGN_CENTER;

            subsection1.Add(title);

            Phrase p3 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            p3.Add(c1);
            subsection1.Add(p3);


            // The wide second column holds item names, and the four narrow columns hold unit,
            // quantity, unit price and total price.
            float[] ws = new float[] { 1, 6, 2, 2, 2, 2 };
            Font fontTableHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontTable = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(ws);
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "编号", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "单位", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "暂定数量", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "综合单价(元)", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);
            pdfCommon.AddToCell(table, "合价（元)", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTableHeader);

            decimal jsje = 0;
            foreach (QingBiaoData qfch in gc.ListJjcx)
            {
                foreach (QingBiaoData subqfch in qfch.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, subqfch.DicData["Fymc"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);

                    // These are per-child subtotals, reset for every child so no category carries
                    // amounts from one group into the next.
                    decimal rgcb = 0;
                    decimal clfcb = 0;
                    decimal jxsbcb = 0;
                    // First pass: this loop only sums the labour subtotal, because the heading row
                    // that shows that amount must be written before the detail rows.
                    foreach (QingBiaoData qphheb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData qphch in qphheb.Children.Where(o => o.Fylb == "1"))
                        {
                            rgcb += qphch.Hj;
                        }
                    }
                    // Category heading row: a Chinese numeral in the first cell, the category
                    // name, three blank cells and the subtotal in the sixth column.
                    pdfCommon.AddToCell(table, "一", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "人工", 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgcb, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    // jsje takes rgcb as it stands at this point, so the grand total is the sum of
                    // the unrounded subtotals shown in the three heading rows of every child.
                    jsje += rgcb;
                    // Second pass over the same filter, writing one detail row per labour item in
                    // the same order the summing pass visited them.
                    foreach (QingBiaoData qphheb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData qphch in qphheb.Children.Where(o => o.Fylb == "1"))
                        {
                            decimal sl = WriteCommon.ConvertToDecimal(qphch.DicData["Sl"]);
                            // Xh is printed as stored, so detail numbering comes from the data
                            // rather than from a counter.
                            pdfCommon.AddToCell(table, qphch.Xh, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, qphch.Mc, 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                            pdfCommon.AddToCell(table, qphch.Dw, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                            // Quantity, unit price and total price all go through ConvertToJe, the
                            // same formatter used for money amounts.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Sl.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Dj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            rgcb += qphch.Hj;
                        }
                    }
                    // The materials category (Fylb "2") follows the same pattern: sum first for
                    // the heading row, then list the detail rows.
                    foreach (QingBiaoData qphheb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData qphch in qphheb.Children.Where(o => o.Fylb == "2"))
                        {
                            clfcb += qphch.Hj;
                        }
                    }
                    pdfCommon.AddToCell(table, "二", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "材料", 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfcb, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    jsje += clfcb;
                    foreach (QingBiaoData qphheb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData qphch in qphheb.Children.Where(o => o.Fylb == "2"))
                        {
                            decimal sl = WriteCommon.ConvertToDecimal(qphch.DicData["Sl"]);
                            pdfCommon.AddToCell(table, qphch.Xh, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, qphch.Mc, 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                            pdfCommon.AddToCell(table, qphch.Dw, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Sl.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Dj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            clfcb += qphch.Hj;
                        }
                    }
                    // The machinery category (Fylb "3") repeats that pattern as the last block for
                    // each child.
                    foreach (QingBiaoData qphheb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData qphch in qphheb.Children.Where(o => o.Fylb == "3"))
                        {
                            jxsbcb += qphch.Hj;
                        }
                    }
                    pdfCommon.AddToCell(table, "三", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "施工机械", 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxsbcb, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                    jsje += jxsbcb;
                    foreach (QingBiaoData qphheb in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Jrg && o.DicData["QfID"] == subqfch.DicData["Fydm"]))
                    {
                        foreach (QingBiaoData qphch in qphheb.Children.Where(o => o.Fylb == "3"))
                        {
                            decimal sl = WriteCommon.ConvertToDecimal(qphch.DicData["Sl"]);
                            pdfCommon.AddToCell(table, qphch.Xh, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, qphch.Mc, 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                            pdfCommon.AddToCell(table, qphch.Dw, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontTable, "");
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Sl.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Dj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qphch.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontTable);
                            jxsbcb += qphch.Hj;
                        }
                    }
                }
            }
            // The grand-total row puts its amount in the sixth, total-price column, the column
            // where the category subtotals sit. The row appears only when IsPrint is set.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "总计", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jsje, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fontSum);
            }

            // As in the other method, the table is placed only after all rows are built, and the
            // page break follows it.
            pdfCommon.AddInSection(table, subsection1);
            subsection1.NewPage();
        }
    }

}

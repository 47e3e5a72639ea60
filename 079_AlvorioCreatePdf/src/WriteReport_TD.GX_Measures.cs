/*
 * Builds three cost tables as iTextSharp PDF sections for one project (Dwgc): a labour, material
 * and machinery breakdown with fees for each flagged bill item, a measures table grouped by fee
 * standard, and an other-items table. Each method uses the shared PdfCommon in the same order. It
 * starts a new page, creates a section under the given chapter, adds the centred title and a
 * "工程名称：" line with gc.Mc, then builds a table whose first row is the repeating header. It appends
 * the body rows, adds the table to the section and ends with section.NewPage. Fonts come from the
 * Report's title, header, content and sum settings, and a sum row is written only when
 * report.ReportTableSum.IsPrint is true. Rows from different lists of gc are joined by string keys
 * such as RcjId, QfID and Fydm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Alvorio.CreatePdf
{
    internal partial class WriteReport_TD
    {
        #region 主要清单工料机表
        /// <summary>
        /// Writes a block of category rows for each selected bill item: labour, then materials,
        /// then machinery, then direct cost, management fee, profit and composite price. The same
        /// table then continues with the other-items rows and an optional total. If no bill item is
        /// selected, only the header row is emitted and the method returns early.
        /// </summary>
        public static void WriteZyqdGlj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);
            iTextSharp.text.Font fheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font fcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);

            // Relative widths of the six columns (code, name, unit, quantity, unit price, amount)
            // add up to 15, so the name column takes 4/15 of the table width.
            float[] setX = new float[] { 1F, 4F, 2F, 2F, 3F, 3F };
            var table = pdfCommon.CreatePDFTable(setX);
            // Marks the first row as the header, which iTextSharp repeats at the top of each page
            // when the table spans pages.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "工料机编码", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "工料机名称", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "单位", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "数量", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "单价（元）", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);

            // Keeps only QingDan entries whose Zyqd flag is exactly the string "true"; the
            // comparison is case-sensitive, so "True" is skipped. Sub-item entries are added
            // before measure entries, and the rows keep that order.
            List<QingBiaoData> listQingBiaoDataZyqd = new List<QingBiaoData>();
            foreach (var item in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                if (item.DicData["Zyqd"] == "true")
                {
                    listQingBiaoDataZyqd.Add(item);
                }
            }
            // Only measure entries with Cslb == 2 qualify here, whereas the measures table below
            // uses Cslb == 1.
            foreach (var item in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan && o.Cslb == 2))
            {
                if (item.DicData["Zyqd"] == "true")
                {
                    listQingBiaoDataZyqd.Add(item);
                }
            }
            // Guards the empty case: with no flagged items, the else branch writes the header-only
            // table and skips the other-items block entirely.
            if (listQingBiaoDataZyqd.Count() > 0)
            {
                foreach (var item in listQingBiaoDataZyqd)
                {
                    // These three stored values are read once per item and printed as the
                    // composite price, management fee and profit rows. They are not recomputed
                    // from the resource rows.
                    decimal decHj = WriteCommon.ConvertToDecimal(item.DicData["Hj"]);  //合计
                    decimal decGlf = WriteCommon.ConvertToDecimal(item.DicData["Glf"]);  //管理费
                    decimal decLr = WriteCommon.ConvertToDecimal(item.DicData["Lr"]);   //利润
                    // Category heading row: a blank code cell, the label spanning two columns,
                    // then three blanks. The spans 1+2+1+1+1 fill the six columns.
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "一、人工费", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    // Reset for each item; it collects Hj from every matched labour, material and
                    // machinery row of this item only.
                    decimal decZjf = 0; ;
                    // Each resource of the item is compared against every entry in gc.ListRcjhzMx.
                    // The printed code, name, unit, quantity, price and amount come from the
                    // matching summary entry rcj1, not from the item's own record. A resource with
                    // no match is omitted; one matching two summary entries is printed and added
                    // twice.
                    foreach (var rcj in item.ListRcj)
                    {
                        foreach (var rcj1 in gc.ListRcjhzMx)
                        {
                            if (rcj.RcjId == rcj1.RcjId)
                            {
                                // Rcjlb codes group the rows: "1" here, "2", "4", "5" and "6" as
                                // materials, "3" as machinery. A resource with any other code
                                // appears in no group and does not add to decZjf.
                                if (rcj1.Rcjlb == "1") //人工费
                                {
                                    pdfCommon.AddToCell(table, rcj1.RcjId, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, rcj1.Mc, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, rcj1.Dw, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Sl.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Dj.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Hj.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    decZjf = decZjf + rcj1.Hj;
                                }
                            }
                        }
                    }
                    // The full nested scan is repeated for each category, so rows are grouped by
                    // category regardless of their order in item.ListRcj.
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "二、材料费", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    foreach (var rcj in item.ListRcj)
                    {
                        foreach (var rcj1 in gc.ListRcjhzMx)
                        {
                            if (rcj.RcjId == rcj1.RcjId)
                            {
                                // Four separate codes are folded into the single material group.
                                if (rcj1.Rcjlb == "2" || rcj1.Rcjlb == "4" || rcj1.Rcjlb == "5" || rcj1.Rcjlb == "6") //材料费
                                {
                                    pdfCommon.AddToCell(table, rcj1.RcjId, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, rcj1.Mc, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, rcj1.Dw, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Sl.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Dj.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Hj.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    decZjf = decZjf + rcj1.Hj;
                                }
                            }
                        }
                    }
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "三、机械费", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    foreach (var rcj in item.ListRcj)
                    {
                        foreach (var rcj1 in gc.ListRcjhzMx)
                        {
                            if (rcj.RcjId == rcj1.RcjId)
                            {
                                // Machinery is the third and last category that adds to decZjf.
                                if (rcj1.Rcjlb == "3") //机械费
                                {
                                    pdfCommon.AddToCell(table, rcj1.RcjId, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, rcj1.Mc, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, rcj1.Dw, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Sl.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Dj.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rcj1.Hj.ToString()), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                                    decZjf = decZjf + rcj1.Hj;
                                }
                            }
                        }
                    }
                    // Total rows use a blank cell, a two-column label and two blanks, so the value
                    // lands in the sixth (amount) column.
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "四、直接工程费", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    // Example: labour rows with Hj 120.5, materials 300.255 and machinery 50 give
                    // decZjf 470.755, which is passed to MathRound with 2 before display.
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(decZjf, 2).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    // Management fee, profit and composite price below come from the item's stored
                    // DicData values, not from decZjf, so they need not add up with it.
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "五、管理费", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(decGlf, 2).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "六、利润", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(decLr, 2).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "七、综合单价", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, WriteCommon.MathRound(decHj, 2).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                }

            }
            else
            {
                // Empty case: the header-only table still gets its own section and page break
                // before returning.
                pdfCommon.AddInSection(table, section);
                section.NewPage();
                return;
            }
            // Other-items rows follow the bill items in the same table. Each row is Xh, Mc over
            // two columns, amount, blank and Bz, so the amount sits in the fourth column.
            decimal decHjAll = 0;
            foreach (var item in gc.ListQtxm)
            {
                // Each Hj is rounded to four places before it is displayed or summed.
                decimal decHj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["Hj"]), 4);
                // Only entries whose Xmlb has no '.' add to the total, so sub-items are shown
                // without being counted twice. Example: Xmlb "2" = 500, "2.1" = 200 and "3" = 100
                // give decHjAll = 600.
                if (item.DicData["Xmlb"].IndexOf(".") < 0)
                {
                    decHjAll = decHjAll + decHj;
                }
                pdfCommon.AddToCell(table, item.DicData["Xh"], 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 2, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                // For Xmlb "2.1" the amount cell is left blank, although the row is still written.
                if (item.DicData["Xmlb"] == "2.1")
                {
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_RIGHT, fcontent);
                } else
                {
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(decHj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fcontent);
                }
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_RIGHT, fcontent);
                pdfCommon.AddToCell(table, item.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
            }
            // The sum row uses its own font from ReportTableSum, distinct from the content font.
            if (report.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font qtxmsumfc = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans three columns, so the total lines up under the fourth-column amounts
                // of the other-items rows.
                pdfCommon.AddToCell(table, "合计", 1, 3, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, qtxmsumfc);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHjAll, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, qtxmsumfc);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, qtxmsumfc);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, qtxmsumfc);

            }
            // Adding the table to the section must come before section.NewPage so that the table
            // is placed on the current page.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        #endregion

        #region 职教措施费用表 广西
        /// <summary>
        /// Lists measure entries grouped by fee standard. Each child of each gc.ListJjcx entry gets
        /// a heading row, followed by the Cslb == 1 measures whose QfID equals that child's Fydm.
        /// The total is then taken from the unit summary rather than summed from these rows.
        /// </summary>
        public static void WriteZjcs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);
            iTextSharp.text.Font fheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font fcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);

            // Seven relative column widths: number, code, name, calculation base, rate, amount and
            // remark.
            float[] setX = new float[] { 1F, 3F, 4F, 2F, 2F, 2F, 2F };
            var table = pdfCommon.CreatePDFTable(setX);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "费率（%）或标准", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "备注", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            // The running sequence number continues across all fee-standard groups and is not
            // reset for each group.
            int iXh = 1;

            // A heading row is written for every child, even when no measure matches it.
            foreach (var dwj in gc.ListJjcx)
            {
                foreach (var subqfch in dwj.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    // A blank first cell plus a six-column heading fills the seven columns.
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 6, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                    // The match is a string comparison of DicData["QfID"] to the child's Fydm. A
                    // measure whose QfID equals no child's Fydm is never listed, and one matching
                    // several children is listed under each.
                    foreach (var qf in gc.ListCsxm.Where(o => o.Cslb == 1))
                    {
                        if (qf.DicData["QfID"] == subqfch.DicData["Fydm"])
                        {
                            // The post-increment shows 1 on the first row and advances for the
                            // next.
                            pdfCommon.AddToCell(table, (iXh++).ToString(), 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, qf.Bh, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, qf.Mc, 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qf.Js.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fcontent);
                            // The rate goes through ConvertToFl, while the base and amount go
                            // through ConvertToJe.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(qf.Fl.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qf.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, qf.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                        }
                    }
                }
            }

            // The total is taken from gc.ListDwhz, not from the listed rows. Each entry with Fylb
            // "3" overwrites decHJ, so the last one wins: Hj values of 1000 then 2000 give 2000.
            // With no match it stays 0.
            decimal decHJ = 0;
            foreach (var dwhz in gc.ListDwhz.Where(o => o.Fylb == "3"))
            {
                decHJ = dwhz.Hj;
            }
            if (report.ReportTableSum.IsPrint)
            {
                // "合计" spans five columns so the total falls in the sixth column, 金额(元). This row
                // uses the content font, not the ReportTableSum font.
                pdfCommon.AddToCell(table, "合计", 1, 5, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(decHJ.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fcontent);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
            }
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
        #endregion

        #region 其他项目表
        /// <summary>
        /// Lists other items in a four-column table. Entries with QfID "0" form a summary group,
        /// and the other entries are grouped under each fee-standard child of gc.ListJjcx. Only the
        /// summary group feeds the total row.
        /// </summary>
        public static void WriteQtxm_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            section.Add(paragraph);
            iTextSharp.text.Font fheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font fcontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, iTextSharp.text.Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);

            // Four relative widths: number, name, amount and remark.
            float[] setX = new float[] { 1F, 4F, 2F, 2F };
            var table = pdfCommon.CreatePDFTable(setX);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);
            pdfCommon.AddToCell(table, "备注", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fheader);

            // Accumulates only from the QfID "0" group below; the per-standard groups never add to
            // it.
            decimal decHj = 0;
            // The "0" heading row appears whenever any QfID "0" entry exists, even if none of them
            // passes the Xmlb filter.
            if (gc.ListQtxm.Where(o => o.DicData["QfID"] == "0").Count() > 0)
            {
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                // A blank cell plus a three-column heading fills the four columns.
                pdfCommon.AddToCell(table, "取费标准ID：0 （汇总）", 1, 3, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                foreach (var qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == "0"))  
                {
                    // Only these Xmlb codes are displayed; an entry with any other code, such as
                    // "2", is left out of every group.
                    if (new string[] { "1", "3", "4", "5", "7", "9","0" }.Contains(qtxm.Xmlb))
                    {
                        pdfCommon.AddToCell(table, qtxm.Xh, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                        pdfCommon.AddToCell(table, qtxm.Mc, 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fcontent);
                        pdfCommon.AddToCell(table, qtxm.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                        // Example: Xh "1" with Xmlb "1" and Hj 100 counts. Xh "1.1" is shown but
                        // not counted, and Xmlb "4" is shown but not counted.
                        if (!qtxm.Xh.ToString().Contains(".")  && qtxm.Xmlb.ToString() != "4")
                        {
                            decHj = decHj + qtxm.Hj;
                        }
                            
                    }
                }
            }

            // The per-standard groups only display rows and leave decHj unchanged.
            foreach (var dwj1 in gc.ListJjcx)
            {
                foreach (var subqfch in dwj1.Children)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    pdfCommon.AddToCell(table, "取费标准ID:" + subqfch.DicData["Fydm"] + "(" + subqfch.DicData["Fymc"] + ")", 1, 3, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                    // A child whose Fydm is "0" would list the QfID "0" entries a second time,
                    // still without changing decHj.
                    foreach (var qtxm in gc.ListQtxm.Where(o => o.DicData["QfID"] == subqfch.DicData["Fydm"])) 
                    {
                        // Uses the same Xmlb filter as the summary group, so both groups show the
                        // same kinds of rows.
                        if (new string[] { "1", "3", "4", "5", "7", "9","0" }.Contains(qtxm.Xmlb))
                        {
                            pdfCommon.AddToCell(table, qtxm.Xh, 1, 1, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, qtxm.Mc, 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qtxm.Hj.ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, fcontent);
                            pdfCommon.AddToCell(table, qtxm.DicData["Bz"], 1, 1, PdfPCell.ALIGN_LEFT, PdfPCell.ALIGN_MIDDLE, fcontent);
                        }
                    }
                }
            }

            // The total row reflects only the QfID "0" group's counted rows, whatever the
            // per-standard groups contain.
            if (report.ReportTableSum.IsPrint)
            {
                iTextSharp.text.Font qtxmsumfc = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, PdfPCell.ALIGN_CENTER, PdfPCell.ALIGN_MIDDLE, qtxmsumfc);
                // decHj is passed through MathRound with 2 and then ConvertToJe for display.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(decHj, 2).ToString()), 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, qtxmsumfc);
                pdfCommon.AddToCell(table, "", 1, 1, PdfPCell.ALIGN_RIGHT, PdfPCell.ALIGN_MIDDLE, qtxmsumfc);

            }
            // As in the other tables, the table is added before the page break ends the section.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }

        #endregion

    }
}

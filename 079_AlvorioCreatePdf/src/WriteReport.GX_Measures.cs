/*
 * Builds two report chapters into a PDF with iTextSharp: a per-item breakdown of labour, material
 * and machinery for flagged bill items, and a measures-cost table with a grand total. Both methods
 * follow the same order: start a new page through pdfCommon, create a section under chap, add the
 * centred title, fill PdfPTable objects cell by cell through pdfCommon helpers, add the tables to
 * the section and end with a section page break. Fonts, the title and the total-row switch come
 * from report, and all rows and figures come from gc. Numbers pass through WriteCommon helpers
 * before they reach a cell.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Writes one six-column table per bill item whose DicData["Zyqd"] is "true". Each table
        /// has the project and item header rows, resource rows grouped under labour, material and
        /// machinery headings, and four summary rows. When no item qualifies, a single table with
        /// only the column headings is written, so the chapter is never empty.
        /// </summary>
        public static void WriteZyqdGlj_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The page break comes before the section is created, so the chapter starts on a fresh
            // page.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //表格首行
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sec.Add(para);

            // Two line breaks in a 9-point paragraph act as vertical space between the title and
            // the first table.
            Paragraph para1 = new Paragraph("\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            para1.Alignment = Element.ALIGN_LEFT;
            sec.Add(para1);

            //参数1：横向显示的单元个数；参数2：纵向宽度
            float[] widths = { 2, 3, 2, 2, 3, 4 };
            // Reassigned to a new table for each item in the loop below, or once in the
            // header-only branch.
            PdfPTable table1 = null;
            //目标归档表格表头
            Font baseFontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //目标归档表格内容
            Font baseFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            List<QingBiaoData> listzyqd = new List<QingBiaoData>();
            // Only QingDan records flagged with the exact string "true" are kept, in their
            // ListFbfx order, which is also the print order.
            foreach (var fbfx in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan && o.DicData["Zyqd"] == "true"))
            {
                listzyqd.Add(fbfx);
            }
            // Numbers the printed items 1, 2, 3, … in table order, independent of any number
            // stored on the item.
            int xh = 1;//序号
            // An empty selection falls to the else branch.
            if (listzyqd.Count() > 0)
            {
                // Each item gets its own table, added to the section at the end of this iteration,
                // so items never share a table.
                foreach (var zygljfb in listzyqd)
                {
                    //创建一个单元格数为widths.Length的PDF表格
                    table1 = pdfCommon.CreatePDFTable(widths);
                    //行1
                    pdfCommon.AddCellNoBoard(table1, "工程名称：", baseFontHeader, 1, 1);
                    // The first two rows pair labels with values: project name and running item
                    // number, then item code and item name.
                    pdfCommon.AddCellNoBoard(table1, gc.Mc, baseFontHeader, 1, 1);
                    pdfCommon.AddCellNoBoard(table1, "清单序号：", baseFontHeader, 1, 2);
                    pdfCommon.AddCellNoBoard(table1, (xh++).ToString(), baseFontHeader, 1, 2);
                    //行2
                    pdfCommon.AddCellNoBoard(table1, "清单项目编码：", baseFontHeader, 1, 1);
                    pdfCommon.AddCellNoBoard(table1, zygljfb.Bh, baseFontHeader, 1, 1);
                    pdfCommon.AddCellNoBoard(table1, "清单项目名称", baseFontHeader, 1, 2);
                    pdfCommon.AddCellNoBoard(table1, zygljfb.Mc, baseFontHeader, 1, 2);
                    //行3
                    pdfCommon.AddToCell(table1, "工料机编码", 1, 1, 1, 5, baseFontHeader);
                    pdfCommon.AddToCell(table1, "工料机名称", 1, 1, 1, 5, baseFontHeader);
                    pdfCommon.AddToCell(table1, "单位", 1, 1, 1, 5, baseFontHeader);
                    pdfCommon.AddToCell(table1, "数量", 1, 1, 1, 5, baseFontHeader);
                    pdfCommon.AddToCell(table1, "单价（元）", 1, 1, 1, 5, baseFontHeader);
                    pdfCommon.AddToCell(table1, "金额（元）", 1, 1, 1, 5, baseFontHeader);
                    // Dj, Glf and Lr are printed as they are stored in the last rows; Sl is only
                    // used as the divisor for each child's quantity below.
                    decimal dj = WriteCommon.ConvertToDecimal(zygljfb.DicData["Dj"]);
                    decimal gljf = WriteCommon.ConvertToDecimal(zygljfb.DicData["Glf"]);
                    decimal lr = WriteCommon.ConvertToDecimal(zygljfb.DicData["Lr"]);
                    decimal sl = WriteCommon.ConvertToDecimal(zygljfb.DicData["Sl"]);
                    //一、人工费
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    // Each heading row is six cells with the text in the second one, matching the
                    // six entries of widths so the row is filled before resource rows start.
                    pdfCommon.AddToCell(table1, "一、人工费:", 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    // The direct-cost subtotal is built from the item's Children records, not from
                    // the resource rows printed below, so the printed rows and the subtotal can
                    // differ.
                    decimal zjrgf = 0;
                    foreach (var fb in zygljfb.Children)
                    {
                        decimal gclsl = WriteCommon.ConvertToDecimal(fb.DicData["Sl"]);
                        decimal rgf = WriteCommon.ConvertToDecimal(fb.DicData["Rgf"]);
                        decimal clf = WriteCommon.ConvertToDecimal(fb.DicData["Clf"]);
                        decimal jxf = WriteCommon.ConvertToDecimal(fb.DicData["Jxf"]);
                        decimal zcf = WriteCommon.ConvertToDecimal(fb.DicData["Zcf"]);
                        decimal sbf = WriteCommon.ConvertToDecimal(fb.DicData["Sbf"]);
                        // Converts the child's quantity into a quantity per unit of the parent
                        // item, kept to 6 places; the parent's Sl must be nonzero, since decimal
                        // division by zero throws.
                        gclsl = WriteCommon.MathRound(gclsl / sl, 6);
                        // For example, a child with Sl 3 under an item with Sl 2 gives a ratio of
                        // 1.5; cost fields summing to 12.40 then add 18.60 to the subtotal. Each
                        // child's share is rounded to 2 places before it is added.
                        zjrgf += WriteCommon.MathRound((rgf + clf + jxf + zcf + sbf) * gclsl, 2);
                    }
                    //一、人工费子目
                    foreach (var zygljzd in zygljfb.ListRcj)
                    {
                        //查找工料机汇总里存处理类别为人工的清单人材机
                        foreach (var rcj_hz in gc.ListRcjhzMx)
                        {
                            // Every summary entry in ListRcjhzMx with a matching RcjId and
                            // category "1" prints a row, so a resource listed twice there appears
                            // twice, and one missing from the summary is not printed at all.
                            if (zygljzd.RcjId == rcj_hz.RcjId && rcj_hz.Rcjlb == "1")
                            {
                                //6列
                                pdfCommon.AddToCell(table1, zygljzd.RcjId, 1, 1, 1, 5, baseFont);
                                // The row's cells come from the item's own resource record; the
                                // summary entry only decides the category.
                                pdfCommon.AddToCell(table1, zygljzd.Mc, 1, 1, 0, 5, baseFont, "");
                                pdfCommon.AddToCell(table1, zygljzd.Dw, 1, 1, 1, 5, baseFont, "");
                                // Quantity, unit price and total all go through ConvertToJe and
                                // are printed as stored, with no recalculation here.
                                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Sl.ToString()), 1, 1, 2, 5, baseFont);
                                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Dj.ToString()), 1, 1, 2, 5, baseFont);
                                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Hj.ToString()), 1, 1, 2, 5, baseFont);
                            }
                        }
                    }
                    //二、材料费
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    // The material heading is written even when no resource falls into it, and the
                    // same holds for the labour and machinery headings.
                    pdfCommon.AddToCell(table1, "二、材料费:", 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    //二、材料费子目
                    foreach (var zygljzd in zygljfb.ListRcj)
                    {
                        //查找工料机汇总里存处理类别为材料的或者暂估清单人材机
                        foreach (var rcj_hz in gc.ListRcjhzMx)
                        {
                            if (zygljzd.RcjId == rcj_hz.RcjId)
                            {
                                // Codes 2, 4, 5 and 6 all print under materials; a resource whose
                                // summary code is outside 1 to 6 appears under no heading.
                                if (rcj_hz.Rcjlb == "2" || rcj_hz.Rcjlb == "4" || rcj_hz.Rcjlb == "5" || rcj_hz.Rcjlb == "6")
                                {
                                    //6列
                                    pdfCommon.AddToCell(table1, zygljzd.RcjId, 1, 1, 1, 5, baseFont);
                                    pdfCommon.AddToCell(table1, zygljzd.Mc, 1, 1, 0, 5, baseFont, "");
                                    pdfCommon.AddToCell(table1, zygljzd.Dw, 1, 1, 1, 5, baseFont, "");
                                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Sl.ToString()), 1, 1, 2, 5, baseFont);
                                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Dj.ToString()), 1, 1, 2, 5, baseFont);
                                    pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Hj.ToString()), 1, 1, 2, 5, baseFont);
                                }
                            }
                        }
                    }
                    //三、机械费
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    // The machinery group follows the same scan as labour, matching on code "3".
                    pdfCommon.AddToCell(table1, "三、机械费:", 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    //三、机械费子目
                    foreach (var zygljzd in zygljfb.ListRcj)
                    {
                        //查找工料机汇总里存处理类别为机械的清单人材机
                        foreach (var rcj_hz in gc.ListRcjhzMx)
                        {
                            // The full summary list is scanned for every resource, so this step,
                            // like the two before it, grows with both list sizes.
                            if (zygljzd.RcjId == rcj_hz.RcjId && rcj_hz.Rcjlb == "3")
                            {
                                //6列
                                pdfCommon.AddToCell(table1, zygljzd.RcjId, 1, 1, 1, 5, baseFont);
                                pdfCommon.AddToCell(table1, zygljzd.Mc, 1, 1, 0, 5, baseFont, "");
                                pdfCommon.AddToCell(table1, zygljzd.Dw, 1, 1, 1, 5, baseFont, "");
                                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Sl.ToString()), 1, 1, 2, 5, baseFont);
                                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Dj.ToString()), 1, 1, 2, 5, baseFont);
                                pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(zygljzd.Hj.ToString()), 1, 1, 2, 5, baseFont);
                            }
                        }
                    }
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    // The four summary rows put "元" in the third column and the amount in the
                    // sixth, leaving the quantity and unit-price columns empty.
                    pdfCommon.AddToCell(table1, "四、直接费小计", 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table1, "元", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    // The subtotal is the one figure on this table computed here, from the
                    // Children loop above.
                    pdfCommon.AddToCell(table1, WriteCommon.MathRound(zjrgf, 2).ToString(), 1, 1, 2, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "五、管理费", 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table1, "元", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    // Management fee, profit and unit price are the item's stored values, rounded
                    // to 2 places for display only.
                    pdfCommon.AddToCell(table1, WriteCommon.MathRound(gljf, 2).ToString(), 1, 1, 2, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "六、利润", 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table1, "元", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, WriteCommon.MathRound(lr, 2).ToString(), 1, 1, 2, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "综合单价", 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table1, "元", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table1, WriteCommon.MathRound(dj, 2).ToString(), 1, 1, 2, 5, baseFont);
                    // A borderless cell across all six columns adds space after the table.
                    pdfCommon.AddCellNoBoard(table1, "\n\n", baseFont, 1, 6);
                    //将表格添加到章中
                    pdfCommon.AddInSection(table1, sec);
                }
            }
            else
            {
                //仅有表头
                table1 = pdfCommon.CreatePDFTable(widths);
                // Only in the header-only table is the first row marked as a header row, so it
                // repeats if the table breaks across pages.
                table1.HeaderRows = 1;
                pdfCommon.AddToCell(table1, "工料机编码", 1, 1, 1, 5, baseFontHeader);
                pdfCommon.AddToCell(table1, "工料机名称", 1, 1, 1, 5, baseFontHeader);
                pdfCommon.AddToCell(table1, "单位", 1, 1, 1, 5, baseFontHeader);
                pdfCommon.AddToCell(table1, "数量", 1, 1, 1, 5, baseFontHeader);
                pdfCommon.AddToCell(table1, "单价（元）", 1, 1, 1, 5, baseFontHeader);
                pdfCommon.AddToCell(table1, "金额（元）", 1, 1, 1, 5, baseFontHeader);
                //将表格添加到章中
                pdfCommon.AddInSection(table1, sec);
            }
            //分项清单表格添加完毕--------------------------------------
            //本章节添加到文档中后，换行
            sec.NewPage();
        }
        /// <summary>
        /// Writes the measures-cost chapter as one seven-column table. Each child of each ListJjcx
        /// group prints a category row, followed by every ListCsxm entry with Cslb 1 whose QfID
        /// equals that child's Fydm, each with a generated sequence number. Only entries outside
        /// item classes 1 to 4 add to the total, which is printed only when
        /// report.ReportTableSum.IsPrint is true.
        /// </summary>
        public static void WriteZjcs_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // A page break and then a new section, so the chapter starts on its own page.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //章标题处理------------------------------------------
            Paragraph para_zb = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para_zb.Alignment = Element.ALIGN_CENTER;
            sec.Add(para_zb);
            //章基础信息添加------------------------------------------

            //目标归档表格表头
            Font baseFontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //目标归档表格内容
            Font baseFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project name is a single phrase line above the table rather than a table row, in
            // fixed 9-point 宋体.
            Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk c1 = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            p1.Add(c1);
            sec.Add(p1);

            //参数1：横向显示的单元个数；参数2：纵向宽度
            float[] widths = { 1, 3, 4, 2, 2, 2, 2 };
            //创建一个单元格数为widths.Length的PDF表格
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            //为了便于你逐行填充各个单元格数据，请把这个表格按行分割成几段，指定这个表格的逻辑表头。当你提供了表格的表头时，
            //表头里的这些行就会一直出现在每一页表格那些行的开始部分。
            table.HeaderRows = 1;
            //表头信息
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, baseFontHeader);
            // Because HeaderRows is 1, these seven cells repeat at the top of every page the table
            // spans.
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, baseFontHeader);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, baseFontHeader);
            pdfCommon.AddToCell(table, "计算基础", 1, 1, 1, 5, baseFontHeader);
            pdfCommon.AddToCell(table, "费率（%）或标准", 1, 1, 1, 5, baseFontHeader);
            pdfCommon.AddToCell(table, "金额(元)", 1, 1, 1, 5, baseFontHeader);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, baseFontHeader);
            //合计
            decimal hj = 0;
            //费用集合
            foreach (var fylb in gc.ListJjcx)
            {
                //费用项目
                foreach (var fy in fylb.Children)
                {
                    //子目：费用类别
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                    // Each fee category gets a row with only its name in the project-name column,
                    // and it is written even when no measure item matches it.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table, fy.DicData["Fymc"], 1, 1, 0, 5, baseFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                    //费用层次序号
                    int xulie1 = 1;
                    // Both counters restart for every fee category, so numbering begins again
                    // under each category row.
                    int xulie2 = 1;
                    // The whole ListCsxm list is filtered again for every category, so an item
                    // whose QfID matches several categories prints under each of them.
                    foreach (var csxm in gc.ListCsxm.Where(o => o.Cslb == 1))
                    {
                        // Matching compares the strings exactly: an item's QfID must equal the
                        // category's Fydm.
                        if (csxm.DicData["QfID"] == fy.DicData["Fydm"])
                        {
                            //序列
                            if (csxm.Xmlb == "1" || csxm.Xmlb == "2" || csxm.Xmlb == "3" || csxm.Xmlb == "4")
                            {
                                // Classes 1 to 4 get a two-part number. For the classes
                                // "5","1","1","0","1", the numbers are "1", "1.1", "1.2", "2",
                                // "2.3", because xulie2 keeps counting when xulie1 moves on.
                                pdfCommon.AddToCell(table, xulie1 + "." + (xulie2++).ToString(), 1, 1, 1, 5, baseFont);
                            }
                            else if (csxm.Xmlb == "5")
                            {
                                // Class "5" takes the current main number without changing either
                                // counter.
                                pdfCommon.AddToCell(table, xulie1.ToString(), 1, 1, 1, 5, baseFont);
                            }
                            else
                            {
                                // Any other class increments first, so the first such item under a
                                // category is numbered 2, not 1.
                                pdfCommon.AddToCell(table, (++xulie1).ToString(), 1, 1, 1, 5, baseFont);
                            }
                            //表写入
                            pdfCommon.AddToCell(table, csxm.Bh, 1, 1, 1, 5, baseFont);
                            pdfCommon.AddToCell(table, csxm.Mc, 1, 1, 0, 5, baseFont, "");
                            pdfCommon.AddToCell(table, csxm.DicData["Jsjc"], 1, 1, 0, 5, baseFont, "");
                            // The rate goes through ConvertToFl and the amount through
                            // ConvertToJe, both from the numeric fields rather than DicData.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToFl(csxm.Fl.ToString()), 1, 1, 2, 5, baseFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(csxm.Hj.ToString()), 1, 1, 2, 5, baseFont);
                            pdfCommon.AddToCell(table, csxm.DicData["Bz"], 1, 1, 0, 5, baseFont, "");
                            //计算合计
                            if (csxm.Xmlb != "1" && csxm.Xmlb != "2" && csxm.Xmlb != "3" && csxm.Xmlb != "4")
                            {
                                // Items of classes 1 to 4 are printed but not added; every other
                                // matched item adds its Hj once for each category it is printed
                                // under.
                                hj += csxm.Hj;
                            }
                        }
                    }
                }
            }
            //合计行
            if (report.ReportTableSum.IsPrint == true)
            {
                // The total row mirrors the seven columns, with "合计" in the name column and the
                // amount in the sixth.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                pdfCommon.AddToCell(table, "合计", 1, 1, 1, 5, baseFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
                // hj is accumulated whether or not this row is printed, so the switch affects only
                // the output.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, baseFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, baseFont);
            }
            //将表格添加到章中
            pdfCommon.AddInSection(table, sec);
            //章添加基础信息完成-------------------------------------

            //本章节添加到文档中后，换行
            sec.NewPage();
        }
    }
}

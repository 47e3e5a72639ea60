/*
 * Writes three cost-summary tables of a bill of quantities into a PDF through the PdfCommon
 * helpers and iTextSharp. Each method follows the same path: it starts a new page, adds a centred
 * title styled from report.ReportTitle and a project-name line, builds a PdfPTable whose header
 * may hold a smaller nested table, and then appends cells one after another from the project data.
 * When report.ReportTableSum.IsPrint is set, a totals row closes the table. WriteDxhz_BD reads a
 * whole XmData and adds its own chapter to pdfCommon.document, while WriteDwhz and WriteFbfx read
 * one Dwgc and only put a section into the Chapter the caller passes, so that caller must add the
 * chapter to the document afterwards. A PdfPTable fills its cells in order, so each row must add
 * up to exactly as many column spans as the table has widths.
 */
using System;
using System.Linq;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// 一般工程造价汇总表
        /// </summary>
        public static void WriteDxhz_BD(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Builds one project-wide table with a row for each child Dwgc of every Lb == 2 entry
            // in xm.gGcList, and adds the finished chapter straight into pdfCommon.document at the
            // end.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            var title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            chapter.Add(title);
            var context = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            var name = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            context.Add(name);
            chapter.Add(context);

            // Six columns: number, name and four amounts. The headers of the last three amounts
            // come from tableSub, which is added into one cell spanning three of these columns.
            float[] width = { 1f, 4f, 3f, 2f, 2f, 2f };
            var font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var sectionSub = pdfCommon.CreatePDFTable(width);
            // In these AddToCell calls the fifth argument is an iTextSharp alignment: 1 is
            // Element.ALIGN_CENTER and 2 is Element.ALIGN_RIGHT. Element.ALIGN_LEFT is passed by
            // name where text should sit at the left edge.
            pdfCommon.AddToCell(sectionSub, "序号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "单位工程名称", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "金额（元）", 1, 1, 1, 5, font);
            var fontSub = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            width = new[] { 2f, 2f, 2f };
            var tableSub = pdfCommon.CreatePDFTable(width);
            // This heading spans all three columns of tableSub, so the three labels after it form
            // the second line of the nested header.
            pdfCommon.AddToCell(tableSub, "其中：(元)", 1, 3, 1, 5, font);
            pdfCommon.AddToCell(tableSub, "暂估价", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(tableSub, "安全文明施工费", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(tableSub, "规费", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, tableSub, 1, 3);
            // The four per-row values are reset for every Dwgc. The four Total values keep adding
            // across all rows and feed the optional totals row in the same column order.
            decimal je = 0;
            decimal jezj = 0;
            decimal jeaq = 0;
            decimal jegf = 0;
            decimal jeTotal = 0;
            decimal jezjTotal = 0;
            decimal jeaqTotal = 0;
            decimal jegfTotal = 0;
            var list = xm.gGcList.Where(s => s.Lb == 2).ToList();
            foreach (var item in list)
            {
                // Numbering restarts at 1 for each Lb == 2 entry. For example, two entries with
                // three and two children are numbered 1, 2, 3, 1, 2.
                var xh = 1;
                foreach (Dwgc dwgc in item.Children)
                {
                    jeaq = 0;
                    jegf = 0;
                    jezj = 0;
                    je = 0;
                    // Each Dwgc writes exactly six cells: the number, Mc, and then four amounts in
                    // the order jegf, jeaq, je, jezj, which matches the totals row.
                    pdfCommon.AddToCell(sectionSub, xh.ToString(), 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, dwgc.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, fontSub, "");
                    foreach(var fbfx in dwgc.ListDwhz)
                    {
                        // A Fylb "6" amount is assigned, not added. If two entries have Fylb "6"
                        // with Hj "100" and then "50", the row shows 50 while jegfTotal grows by
                        // 150. An empty Hj counts as 0, and any other non-numeric text makes
                        // Convert.ToDecimal throw FormatException.
                        if (fbfx.DicData["Fylb"] == "6")
                        {
                            jegf = Convert.ToDecimal(fbfx.DicData["Hj"] == "" ? "0" : fbfx.DicData["Hj"]);
                            jegfTotal += jegf;
                        }
                        // This test runs separately from the "6" test above, but a "4" match skips
                        // the "1"/"2.1" branch. Like jegf, jezj keeps only the Hj of the last "4"
                        // entry.
                        if (fbfx.DicData["Fylb"] == "4")
                        {
                            jezj = Convert.ToDecimal(fbfx.DicData["Hj"] == "" ? "0" : fbfx.DicData["Hj"]);
                            jezjTotal += jezj;
                        }
                        else if (fbfx.DicData["Fylb"] == "1" || fbfx.DicData["Fylb"] == "2.1")
                        {
                            // For Fylb "1" or "2.1" the Zgj field, not Hj, is summed, and several
                            // entries add up: Zgj "30" and "20" give 50. jeTotal receives the same
                            // amounts.
                            jeaq += Convert.ToDecimal(fbfx.DicData["Zgj"] == "" ? "0" : fbfx.DicData["Zgj"]);
                            jeTotal += Convert.ToDecimal(fbfx.DicData["Zgj"] == "" ? "0" : fbfx.DicData["Zgj"]);
                        }
                    }
                    // Only jegf is final at this point, because jeaq still grows in the ListQtxm
                    // loop below, so its cell is written afterwards.
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(jegf.ToString()), 1, 1, 2, 5, fontSub);
                    // ListQtxm entries with Xmlb "2.2" add their Hj onto jeaq after the ListDwhz
                    // amounts, so the next cell shows both sources combined and jeTotal stays in
                    // step.
                    foreach (QingBiaoData csxm in dwgc.ListQtxm)
                    {
                        if (csxm.DicData["Xmlb"] == "2.2")
                        {
                            jeaq += Convert.ToDecimal(csxm.DicData["Hj"] == "" ? "0" : csxm.DicData["Hj"]);
                            jeTotal += Convert.ToDecimal(csxm.DicData["Hj"] == "" ? "0" : csxm.DicData["Hj"]);
                        }
                    }
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(jeaq.ToString()), 1, 1, 2, 5, fontSub);
                    // Only the first ListCsxm entry with Xmlb "1" is taken, because of the break.
                    // If none matches, je stays at the 0 set for this row.
                    foreach(var aqwm in dwgc.ListCsxm)
                    {
                        if (aqwm.DicData["Xmlb"] == "1")
                        {
                            je = Convert.ToDecimal(aqwm.DicData["Hj"] == "" ? "0" : aqwm.DicData["Hj"]);
                            jeaqTotal += je;
                            break;
                        }

                    }
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(je.ToString()), 1, 1, 2, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(jezj.ToString()), 1, 1, 2, 5, fontSub);
                    xh += 1;

                }
            }
            // "合计" spans the number and name columns, followed by the four totals in row-cell
            // order. Each total is passed through WriteCommon.MathRound with 2, while row cells
            // are printed without that call.
            if (report.ReportTableSum.IsPrint)
            {
                var fontTable = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(sectionSub, "合计", 1, 2, 1, 5, fontTable);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(jegfTotal, 2).ToString()), 1, 1, 2, 5, fontSub);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(jeTotal, 2).ToString()), 1, 1, 2, 5, fontSub);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(jeaqTotal, 2).ToString()), 1, 1, 2, 5, fontSub);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(jezjTotal, 2).ToString()), 1, 1, 2, 5, fontSub);
            }
            chapter.Add(sectionSub);

            // The page break is appended before the chapter is added, so it follows this table.
            chapter.NewPage();
            // This method adds its own chapter to the document, unlike the two section writers
            // below.
            pdfCommon.document.Add(chapter);
        }


        /// <summary>
        /// 单位工程汇总表
        /// </summary>
        public static void WriteDwhz(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Writes one section into the caller's chap: a four-column table with one row per
            // ListDwhz entry showing Xh, Mc, Hj and Zgj, and no totals row.
            pdfCommon.NewPage(1);
            Section report1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            var title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            report1.Add(title);
            var context = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The name line shows Mc followed by Bh in parentheses, so Mc "A" and Bh "01" print as
            // A(01).
            var name = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            context.Add(name);
            report1.Add(context);

            float[] width = { 1f, 4f, 2f, 2f };
            var font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontXh = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            var sectionSub = pdfCommon.CreatePDFTable(width);
            pdfCommon.AddToCell(sectionSub, "序号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "汇总内容", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "金额（元）", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "其中：暂估价(元)", 1, 4, 1, 5, font);
            // Each entry adds four cells. Xh and Mc are printed as stored, and an empty Hj or Zgj
            // becomes 0 before formatting.
            foreach (var tt in gc.ListDwhz)
            {
                pdfCommon.AddToCell(sectionSub, tt.DicData["Xh"], 1, 1, 1, 5, fontXh);
                pdfCommon.AddToCell(sectionSub, tt.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, fontXh, "");
                // The amounts go through decimal first, so ConvertToJe receives the decimal's
                // ToString text rather than the stored field as WriteFbfx passes it.
                decimal je = Convert.ToDecimal(tt.DicData["Hj"] == "" ? "0" : tt.DicData["Hj"]);
                decimal zgj = Convert.ToDecimal(tt.DicData["Zgj"] == "" ? "0" : tt.DicData["Zgj"]);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(je.ToString()), 1, 1, 2, 5, fontXh);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(zgj.ToString()), 1, 1, 2, 5, fontXh);
            }
            // The table reaches the PDF only through report1, which belongs to chap. Nothing here
            // adds chap to pdfCommon.document.
            pdfCommon.AddInSection(sectionSub, report1);
            // Adds a page break after the section, so the next report starts on a new page.
            report1.NewPage();

        }

        /// <summary>
        /// 分部分项工程量清单与计价表
        /// </summary>
        public static void WriteFbfx(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Writes a nine-column item table for one Dwgc into the caller's chap. It lists
            // grouped or plain ListFbfx items with their subtotals, then the ListCsxm entries with
            // Cslb == 2 and their own subtotal, and then an optional grand total.
            pdfCommon.NewPage(1);
            Section report1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            var title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            report1.Add(title);
            var font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);

            var context = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            var name = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            context.Add(name);
            report1.Add(context);

            // Every row below must fill these nine widths, and a span-2 cell counts for two.
            float[] width = { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };//9列
            var sectionSub = pdfCommon.CreatePDFTable(width);
            // HeaderRows = 1 repeats the first table row on each page. That single row holds the
            // nested amount table, so both of its header lines repeat together.
            sectionSub.HeaderRows = 1;
            pdfCommon.AddToCell(sectionSub, "序号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "项目编码", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "项目名称", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "项目特征描述", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "计量\n单位", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, "工程量", 1, 1, 1, 5, font);
            width = new[] { 2f, 2f, 2f };
            // Nested header: "金  额(元)" spans its three columns, and "综合单价" and "合价" are given 2 in
            // the third argument so they cover two lines. "其中" and then "暂估价" stack in the third
            // column.
            var table = pdfCommon.CreatePDFTable(width);
            pdfCommon.AddToCell(table, "金  额(元)", 1, 3, 1, 5, font);
            pdfCommon.AddToCell(table, "综合单价", 2, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "合价", 2, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "其中", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "暂估价", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(sectionSub, table, 1, 3);

            var fontSub = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // je and jezj hold only the latest item's values. jeTotal and jezjTotal collect every
            // item printed from ListFbfx, whether it sits inside a FenBu or at top level.
            decimal jezj = 0;
            decimal je = 0;
            decimal jezjTotal = 0;
            decimal jeTotal = 0;


            var iLevel = -1;  //需要汇总的级数
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu)) //如果存在分部级数，就需要向上汇总，否则不需要汇总
                iLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            foreach (var fbFx in gc.ListFbfx)
            {
                // A FenBu prints a heading row with Mc spanning columns three and four, then one
                // row per child, then a "分部小计" subtotal row. Each of these rows adds nine column
                // widths.
                if (fbFx.DataType == EnumDataType.FenBu)
                {
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, fbFx.DicData["Mc"], 1, 2, 1, 5, fontSub, "");
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    // jeHeji restarts for each FenBu, so the subtotal covers only that FenBu's
                    // children.
                    var jeHeji = 0.0m;
                    foreach (QingBiaoData fx in fbFx.Children)
                    {
                        decimal fxslt, fxdjt;
                        pdfCommon.AddToCell(sectionSub, fx.DicData["Xh"], 1, 1, 1, 5, fontSub);
                        pdfCommon.AddToCell(sectionSub, fx.DicData["Bh"], 1, 1, 1, 5, fontSub);
                        pdfCommon.AddToCell(sectionSub, fx.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, fontSub, "");
                        pdfCommon.AddToCell(sectionSub, fx.DicData["Xmtz"], 1, 1, Element.ALIGN_LEFT, 5, fontSub, "");
                        pdfCommon.AddToCell(sectionSub, fx.DicData["Dw"], 1, 1, 1, 5, fontSub, "");
                        fxslt = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fx.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fx.DicData["Sl"]), 1, 1, 2, 5, fontSub);
                        fxdjt = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fx.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fx.DicData["Dj"]), 1, 1, 2, 5, fontSub);
                        // Sums use Hj passed through ConvertToDecimal and MathRound with 4, while
                        // the cell shows the stored Hj string. Printed rows and totals are
                        // therefore formatted from different sources.
                        je = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fx.DicData["Hj"]), 4);
                        jeHeji += je;
                        jeTotal += je;
                        pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fx.DicData["Hj"]), 1, 1, 2, 5, fontSub);
                        jezj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fx.DicData["Zgj"]), 4);
                        jezjTotal += jezj;
                        pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fx.DicData["Zgj"]), 1, 1, 2, 5, fontSub);
                    }
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "分部小计", 1, 2, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                    // The subtotal prints jeHeji.ToString() directly, without the MathRound with 2
                    // used for the later totals.
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(jeHeji.ToString()), 1, 1, 2, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
                }
                else if (fbFx.DataType == EnumDataType.QingDan)
                {
                    // With the first FenBu at Level 1, a top-level QingDan at Level 2 is skipped
                    // and one at Level 1 is printed. With no FenBu, iLevel stays -1 and every
                    // QingDan prints.
                    if (iLevel != -1 && fbFx.Level != iLevel)  //分项级数与分部级数不等时，不打印
                        continue;

                    decimal fxslt, fxdjt;
                    pdfCommon.AddToCell(sectionSub, fbFx.DicData["Xh"], 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, fbFx.DicData["Bh"], 1, 1, 1, 5, fontSub);
                    pdfCommon.AddToCell(sectionSub, fbFx.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, fontSub, "");
                    pdfCommon.AddToCell(sectionSub, fbFx.DicData["Xmtz"], 1, 1, Element.ALIGN_LEFT, 5, fontSub, "");
                    pdfCommon.AddToCell(sectionSub, fbFx.DicData["Dw"], 1, 1, 1, 5, fontSub, "");
                    fxslt = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbFx.DicData["Sl"]), 6);
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fbFx.DicData["Sl"]), 1, 1, 2, 5, fontSub);
                    fxdjt = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbFx.DicData["Dj"]), 4);
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fbFx.DicData["Dj"]), 1, 1, 2, 5, fontSub);
                    je = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbFx.DicData["Hj"]), 4);
                    jeTotal += je;
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fbFx.DicData["Hj"]), 1, 1, 2, 5, fontSub);
                    jezj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbFx.DicData["Zgj"]), 4);
                    jezjTotal += jezj;
                    pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(fbFx.DicData["Zgj"]), 1, 1, 2, 5, fontSub);
                }
            }
            // Item-section total row: the label spans two columns, and jeTotal and jezjTotal,
            // passed through MathRound with 2, fill the last two columns.
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "分部分项合计", 1, 2, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(jeTotal, 2).ToString()), 1, 1, 2, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(jezjTotal, 2).ToString()), 1, 1, 1, 5, fontSub);

            decimal aiJeTotal = 0;
            decimal aiJezjTotal = 0;
            // Only ListCsxm entries with Cslb == 2 are listed. They use the same nine-cell layout
            // as the QingDan rows and keep their own totals, separate from jeTotal.
            foreach (var aiCsxm1 in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                pdfCommon.AddToCell(sectionSub, aiCsxm1.DicData["Xh"], 1, 1, 1, 5, fontSub);
                pdfCommon.AddToCell(sectionSub, aiCsxm1.DicData["Bh"], 1, 1, 1, 5, fontSub);
                pdfCommon.AddToCell(sectionSub, aiCsxm1.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, fontSub, "");
                pdfCommon.AddToCell(sectionSub, aiCsxm1.DicData["Xmtz"], 1, 1, Element.ALIGN_LEFT, 5, fontSub, "");
                pdfCommon.AddToCell(sectionSub, aiCsxm1.DicData["Dw"], 1, 1, 1, 5, fontSub, "");
                var slt = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(aiCsxm1.DicData["Sl"]), 6);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(aiCsxm1.DicData["Sl"]), 1, 1, 2, 5, fontSub);
                var djt = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(aiCsxm1.DicData["Dj"]), 4);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(aiCsxm1.DicData["Dj"]), 1, 1, 2, 5, fontSub);
                var ai = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(aiCsxm1.DicData["Hj"]), 4);
                aiJeTotal += ai;
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(aiCsxm1.DicData["Hj"]), 1, 1, 2, 5, fontSub);
                var ait = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(aiCsxm1.DicData["Zgj"]), 4);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(aiCsxm1.DicData["Zgj"]), 1, 1, 2, 5, fontSub);
                aiJezjTotal += ait;
            }
            // This subtotal row is added even when no Cslb == 2 entry exists, in which case both
            // amounts come from zero totals.
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "单价措施合计", 1, 2, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, "", 1, 1, 1, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(aiJeTotal, 2).ToString()), 1, 1, 2, 5, fontSub);
            pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(aiJezjTotal, 2).ToString()), 1, 1, 1, 5, fontSub);

            // The grand total adds both groups before rounding. For example, jeTotal 100.125 and
            // aiJeTotal 50.2 give 150.325, which goes as one value to MathRound with 2.
            if (report.ReportTableSum.IsPrint)
            {
                var heji = jeTotal + aiJeTotal;
                var hejizj = aiJezjTotal + jezjTotal;
                var fontTable = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label's span of 7 plus the two amount cells fills the nine columns.
                pdfCommon.AddToCell(sectionSub, "合计", 1, 7, 1, 5, fontTable);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()), 1, 1, 2, 5, fontTable);
                pdfCommon.AddToCell(sectionSub, WriteCommon.ConvertToJe(WriteCommon.MathRound(hejizj, 2).ToString()), 1, 1, 1, 5, fontTable);
            }
            // As in WriteDwhz, the table reaches chap only through report1, and the caller still
            // has to add chap to the document.
            pdfCommon.AddInSection(sectionSub, report1);
            report1.NewPage();
        }
    }
}

/*
 * Builds three report sections of a PDF from one Dwgc project: a cost summary list, a cost
 * calculation table with group subtotals and measure totals, and a unit-price breakdown table for
 * each item. Each public writer follows the same order: start a new page, open a Section under the
 * given Chapter, add a centred title and the project name line, build a PdfPTable cell by cell
 * through PdfCommon, add it to the section, then break the page. Rows come from gc.ListFbfx and
 * gc.ListCsxm. The first two writers use the Level of the first FenBu entry to choose which
 * QingDan entries print, and keep running decimal totals for the closing rows.
 */
using System.Linq;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using iTextSharp.text;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// 建安工程费汇总列表
        /// </summary>
        public static void WriteTbbj_CQ(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The title, the project line and the table below are all added to this section t
            // rather than straight to the document.
            Section t = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            t.Add(title);
            Font Hft = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            // The project line is a label phrase followed by a chunk "Mc(Bh)". It uses a fixed 9pt
            // font, not one of the report's configured fonts.
            Phrase phQdms = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk qdMc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            phQdms.Add(qdMc);
            t.Add(phQdms);
            // Six relative widths, with the name column twice as wide as the others. Each header
            // and data row below adds exactly six single-column cells.
            float[] reb = new float[] { 2, 4, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(reb);
            //设定行头显示
            table.HeaderRows = 1;
            // Header cells pass 1,1 as their span. The name column passes 0 in the next argument
            // and the money columns pass 2, and the data rows repeat this pattern.
            pdfCommon.AddToCell(table, "编号", 1, 1, 1, 5, Hft);
            pdfCommon.AddToCell(table, "工程内容或费用名称", 1, 1, 0, 5, Hft);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, Hft);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, Hft);
            pdfCommon.AddToCell(table, "单价（元）", 1, 1, 2, 5, Hft);
            pdfCommon.AddToCell(table, "合价（元）", 1, 1, 2, 5, Hft);
            Font ft = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            decimal JeTotal = 0;
            // iLevel is the Level of the first FenBu entry, or -1 when there is none.
            // FirstOrDefault cannot return null here because Any has already passed. For example,
            // if the first FenBu has Level 1, only Level-1 QingDan entries are listed at the top.
            // With no FenBu at all, every QingDan entry is listed.
            int iLevel = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                iLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            foreach (QingBiaoData zj in gc.ListFbfx)
            {
                // A FenBu row prints its own figures and then one row per direct child. Only the
                // children's Hj is added to JeTotal, so the group's own Hj is shown but not
                // summed. For example, children of 100 and 50 add 150.
                if (zj.DataType == EnumDataType.FenBu)
                {
                    pdfCommon.AddToCell(table, zj.DicData["Xh"], 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, zj.DicData["Mc"], 1, 1, 0, 5, ft);
                    pdfCommon.AddToCell(table, zj.Dw, 1, 1, 1, 5, ft);
                    // Sl, Dj and Hj are converted to strings and passed through ConvertToJe for
                    // display. The running total is taken separately through ConvertToDecimal.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zj.Sl.ToString()), 1, 1, 2, 5, ft);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zj.Dj.ToString()), 1, 1, 2, 5, ft);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zj.Hj.ToString()), 1, 1, 2, 5, ft);
                    foreach (QingBiaoData fbgc in zj.Children)
                    {
                        pdfCommon.AddToCell(table, fbgc.DicData["Xh"], 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, fbgc.DicData["Mc"], 1, 1, 0, 5, ft);
                        pdfCommon.AddToCell(table, fbgc.Dw, 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbgc.Sl.ToString()), 1, 1, 2, 5, ft);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbgc.Dj.ToString()), 1, 1, 2, 5, ft);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbgc.Hj.ToString()), 1, 1, 2, 5, ft);
                        JeTotal += WriteCommon.ConvertToDecimal(fbgc.Hj.ToString());
                    }
                }
                else if (zj.DataType == EnumDataType.QingDan)
                {
                    // QingDan entries at any level other than iLevel are skipped and add nothing
                    // to JeTotal.
                    if (iLevel == -1 || zj.Level == iLevel)
                    {
                        pdfCommon.AddToCell(table, zj.DicData["Xh"], 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, zj.DicData["Mc"], 1, 1, 0, 5, ft);
                        pdfCommon.AddToCell(table, zj.Dw, 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zj.Sl.ToString()), 1, 1, 2, 5, ft);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zj.Dj.ToString()), 1, 1, 2, 5, ft);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zj.Hj.ToString()), 1, 1, 2, 5, ft);
                        JeTotal += WriteCommon.ConvertToDecimal(zj.Hj.ToString());
                    }
                }
                
            }
            //最下方添加合计行
            if (report.ReportTableSum.IsPrint)
            {
                Font hjft = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                // The sum row appears only when IsPrint is set. It shows JeTotal in words through
                // MoneyChange and as the raw decimal with no rounding or formatting.
                pdfCommon.AddToCell(table, "合计总价：(大写)  " + WriteCommon.MoneyChange(JeTotal) + "  元 (￥:  " + JeTotal + "  元)", 1, 7, 1, 5, hjft);

            }
            // The table is added to the section before the section's page break, so the break
            // follows the table.
            pdfCommon.AddInSection(table, t);
            t.NewPage();//当前章节换页
        }

        /// <summary>
        /// 分部分项工程费计算表
        /// </summary>
        public static void WriteTbbj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section t = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            t.Add(title);
            Font hft = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Phrase phQdms = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk qdMc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            phQdms.Add(qdMc);
            t.Add(phQdms);
            // Nine columns. The header row has six single cells plus one nested table that spans
            // the last three columns.
            float[] reb = new float[] { 1, 3, 3, 4, 1, 2, 2, 2, 2 };
            PdfPTable table = pdfCommon.CreatePDFTable(reb);
            //设定行头显示
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, hft);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, hft);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, hft);
            pdfCommon.AddToCell(table, "项目特征描述", 1, 1, 1, 5, hft);
            pdfCommon.AddToCell(table, "计量\n单位", 1, 1, 1, 5, hft);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, hft);
            // The nested header's first row is "金额(元)" across three columns. Below it, 综合单价 and 合价
            // each span two rows, and 其中 sits above 暂估价 in the third column. Because the whole
            // nested table fills one cell of the outer row, HeaderRows = 1 repeats all of it on
            // every page.
            reb = new float[] { 2, 2, 2 };
            PdfPTable inTable = pdfCommon.CreatePDFTable(reb);
            pdfCommon.AddToCell(inTable, "金  额(元)", 1, 3, 1, 5, hft);
            pdfCommon.AddToCell(inTable, "综合单价", 2, 1, 1, 5, hft);
            pdfCommon.AddToCell(inTable, "合价", 2, 1, 1, 5, hft);
            pdfCommon.AddToCell(inTable, "其中", 1, 1, 1, 5, hft);
            pdfCommon.AddToCell(inTable, "暂估价", 1, 1, 1, 5, hft);
            pdfCommon.AddToCell(table, inTable, 1, 3);
            Font ft = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // JeTotal and Zgj add up the per-item values after they are rounded to four places.
            // The totals are rounded to two places only when printed.
            decimal JeTotal = 0, Zgj = 0;
            int iLevel = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                iLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            decimal d;
            foreach (QingBiaoData zj in gc.ListFbfx)
            {
                if (zj.DataType == EnumDataType.FenBu)
                {
                    // A FenBu row has two blanks, its name spanning the name and feature columns,
                    // then five blanks, for nine columns in all.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, zj.DicData["Mc"], 1, 2, 0, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    //小计金额
                    decimal fbfxhj = 0;
                    // Each child's Hj is added both to the group subtotal fbfxhj and to JeTotal.
                    // Zgj goes only into the overall Zgj.
                    foreach (QingBiaoData fbgc in zj.Children)
                    {
                        pdfCommon.AddToCell(table, fbgc.DicData["Xh"], 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, fbgc.DicData["Bh"], 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, fbgc.DicData["Mc"], 1, 1, 0, 5, ft, "");
                        pdfCommon.AddToCell(table, fbgc.DicData["Xmtz"], 1, 1, 0, 5, ft);
                        pdfCommon.AddToCell(table, fbgc.DicData["Dw"], 1, 1, 1, 5, ft);

                        // Sl is rounded to six places, and Dj, Hj and Zgj to four. This happens
                        // before display and before summing, so every total equals the sum of the
                        // values shown.
                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbgc.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbgc.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbgc.DicData["Hj"]), 4);
                        fbfxhj += d;
                        JeTotal += d;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(fbgc.DicData["Zgj"]), 4);
                        Zgj += d;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);
                    }

                    // The subtotal row also has nine cells. fbfxhj goes in the eighth column,
                    // under 合价, and the Zgj column is left blank.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "分部小计", 1, 1, 0, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxhj.ToString()), 1, 1, 2, 5, ft);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
                }
                else if (zj.DataType == EnumDataType.QingDan)
                {
                    // This is the same level filter as the summary list: -1 accepts every QingDan
                    // entry, otherwise only those at the first FenBu's Level.
                    if (iLevel == -1 || zj.Level == iLevel)
                    {
                        pdfCommon.AddToCell(table, zj.DicData["Xh"], 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, zj.DicData["Bh"], 1, 1, 1, 5, ft);
                        pdfCommon.AddToCell(table, zj.DicData["Mc"], 1, 1, 0, 5, ft);
                        pdfCommon.AddToCell(table, zj.DicData["Xmtz"], 1, 1, 0, 5, ft);
                        pdfCommon.AddToCell(table, zj.DicData["Dw"], 1, 1, 1, 5, ft);

                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(zj.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(zj.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(zj.DicData["Hj"]), 4);
                        JeTotal += d;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                        d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(zj.DicData["Zgj"]), 4);
                        Zgj += d;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);
                    }
                }
            }
            //分部分项费合计
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "分部分项合计", 1, 1, 0, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            // Rounding to two places here affects display only. The unrounded JeTotal is reused in
            // the grand total below.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(JeTotal, 2).ToString()), 1, 1, 2, 5, ft);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Zgj, 2).ToString()), 1, 1, 1, 5, ft);
            decimal csxmje = 0, csxmzgj = 0;
            // Only entries whose Cslb equals 2 are listed. Unlike ListFbfx, no DataType or Level
            // filter applies. Their Hj and Zgj are summed separately into csxmje and csxmzgj.
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                pdfCommon.AddToCell(table, csxm.DicData["Xh"], 1, 1, 1, 5, ft);
                pdfCommon.AddToCell(table, csxm.DicData["Bh"], 1, 1, 1, 5, ft);
                pdfCommon.AddToCell(table, csxm.DicData["Mc"], 1, 1, 0, 5, ft);
                pdfCommon.AddToCell(table, csxm.DicData["Xmtz"], 1, 1, 0, 5, ft);
                pdfCommon.AddToCell(table, csxm.DicData["Dw"], 1, 1, 1, 5, ft);

                d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Sl"]), 6);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Dj"]), 4);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Hj"]), 4);
                csxmje += d;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);

                d = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(csxm.DicData["Zgj"]), 4);
                csxmzgj += d;
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(d.ToString()), 1, 1, 2, 5, ft);
            }

            // This closing row for the filtered ListCsxm entries is printed even when no entry
            // matched, and then shows zero totals.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "单价措施合计", 1, 1, 0, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, ft);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmje, 2).ToString()), 1, 1, 2, 5, ft);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmzgj, 2).ToString()), 1, 1, 1, 5, ft);

            if (report.ReportTableSum.IsPrint)
            {
                // The grand total adds the four-place sums and rounds once. For example, 1000.1234
                // + 200.0049 = 1200.1283, shown as 1200.13. The label spans seven columns and is
                // followed by two value cells, filling all nine.
                decimal hjje = JeTotal + csxmje;
                decimal hjzgj = csxmzgj + Zgj;
                Font hjft = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                pdfCommon.AddToCell(table, "合计", 1, 7, 1, 5, hjft);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjje, 2).ToString()), 1, 1, 2, 5, hjft);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjzgj, 2).ToString()), 1, 1, 1, 5, hjft);
            }
            // The table joins the section before the page break, as in the summary writer.
            pdfCommon.AddInSection(table, t);
            t.NewPage();//当前章节换页
        }
        /// <summary>
        /// 分部分项综合单价计算表(详表)
        /// </summary>
        public static void WriteZhdj(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            pdfCommon.NewPage(1);
            Section t = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            t.Add(title);
            // The project line here is a single left-aligned paragraph ending in two newlines,
            // which leaves space before the first table.
            Paragraph qdms = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")\n\n", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            qdms.Alignment = Element.ALIGN_LEFT;
            t.Add(qdms);
            // Fifteen equal-width columns. The item row, the caption row and the header row added
            // below each total exactly 15 columns of span.
            float[] reb = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            // Each entry gets a fresh table from CreatePDFTable, so every item appears as its own
            // table in the section.
            PdfPTable table = null;
            Font hft = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font ft = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // Every QingDan entry in ListFbfx is visited at any Level, because the iLevel filter
            // from the other writers is not applied. FenBu entries are skipped.
            foreach (QingBiaoData zj in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {

                table = pdfCommon.CreatePDFTable(reb);
                // Cells fill left to right, so this call order fixes the layout: item row,
                // 15-column caption, column headers, then the rows from InsertDeData and
                // InsertClfMx.
                InsertXM(pdfCommon, table, zj, hft);
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, 5, ft);
                InsertDeBt(pdfCommon, table, ft);

                // DQInfo is passed unchanged to InsertDeData and is used nowhere else in this
                // method.
                InsertDeData(pdfCommon, table, zj, ft, DQInfo);

                InsertClfMx(gc, pdfCommon, table, zj, ft);

                pdfCommon.AddInSection(table, t);
            }
            // The ListCsxm entries get the same per-item tables, filtered by DataType only and
            // without the Cslb filter used in WriteTbbj.
            foreach (QingBiaoData csxm in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                table = pdfCommon.CreatePDFTable(reb);
                InsertXM(pdfCommon, table, csxm, hft);
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, 5, ft);
                InsertDeBt(pdfCommon, table, ft);

                InsertDeData(pdfCommon, table, csxm, ft, DQInfo);

                InsertClfMx(gc, pdfCommon, table, csxm, ft);

                pdfCommon.AddInSection(table, t);
            }
            // A single page break follows all the per-item tables, not one after each table.
            t.NewPage();
        }

        /// <summary>
        /// 插入综合单价中的项目明细
        /// </summary>
        private static void InsertXM(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Writes one label/value row whose spans are 2+2+2+3+2+1+1+2 = 15, matching the
            // caller's 15-column table. Sl is printed as the stored string, with no rounding.
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, 5, tableFont);
        }
        /// <summary>
        /// 插入定额表头
        /// </summary>
        private static void InsertDeBt(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {

            // The first four headers take five columns (1+2+1+1). The two nested five-column
            // tables that follow take five columns each, making 15.
            pdfCommon.AddToCell(table, "定额编号", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 1, 2, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            float[] reb2 = new float[] { 1, 1, 1, 1, 1 };
            PdfPTable djTable = pdfCommon.CreatePDFTable(reb2);
            // Each nested table holds a five-column caption row over five cost labels. djTable is
            // captioned 单价 and hjTable is captioned 合价 with the same labels.
            pdfCommon.AddToCell(djTable, "单价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(djTable, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(djTable, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(djTable, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(djTable, "管理费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(djTable, "利润", 1, 1, 1, 5, tableFont);
            // The nested table is placed as one cell spanning five outer columns, so its two rows
            // sit inside a single row of the outer table.
            pdfCommon.AddToCell(table, djTable, 1, 5);
            PdfPTable hjTable = pdfCommon.CreatePDFTable(reb2);
            pdfCommon.AddToCell(hjTable, "合价", 1, 5, 1, 5, tableFont);
            pdfCommon.AddToCell(hjTable, "人工费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(hjTable, "材料费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(hjTable, "机械费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(hjTable, "管理费", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(hjTable, "利润", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, hjTable, 1, 5);
        }
    }
}

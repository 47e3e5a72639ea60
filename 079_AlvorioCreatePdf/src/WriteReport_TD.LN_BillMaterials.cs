/*
 * Writes three bill-of-quantities tables into an iText PDF for one project (gc): materials
 * supplied by the contracting party, itemised works grouped into sections with subtotals, and
 * provisionally priced materials. Each method follows the same order: start a new page, create a
 * level-1 section under the given chapter, add a centred title and a project-name line, then build
 * a PdfPTable. Cells fill the table left to right, so every row must cover exactly as many columns
 * as the width array has entries. A total row is added only when report.ReportTableSum.IsPrint,
 * and then the table is placed in the section. Values come from each row's DicData strings and are
 * rounded with WriteCommon.MathRound and formatted with WriteCommon.ConvertToJe.
 */
using System;
using System.Linq;
using iTextSharp.text;

using DataBaseInterFace.Model;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// Builds the table of materials supplied by the contracting party, taken from the
        /// ListQtxmEx entries whose DataType is FaBaoRenCl and kept in their list order.
        /// </summary>
        public static void WriteFbrcl_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section second = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            second.Add(paragraph);

            Font reportTableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font reportTableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // The project-name line always uses 宋体 9pt black rather than the report's fonts, and
            // shows the project as "Mc(Bh)".
            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));

            phrase1.Add(chunk1);
            second.Add(phrase1);

            // Eight relative widths, one per column. The material name and specification column
            // gets four units and the sequence column one.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // Marks the first row as a header, so iText repeats the column titles on every page
            // the table spans.
            table.HeaderRows = 1;

            // Judging by how rows fill the table, the first two numbers act as row and column
            // span: the total row's span of 4 plus four single cells fills all eight columns. The
            // third number is 1 for headers, 0 for text and 2 for numbers.
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "交货方式", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "送达地点", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, reportTableHeaderFont);
            decimal hj = 0;
            // Rows are numbered by this local counter starting at 1, not by any sequence value
            // stored in the data.
            decimal xh = 1;
            //材料
            foreach (var p in gc.ListQtxmEx.Where(o => (EnumDataType)o.DataType == EnumDataType.FaBaoRenCl))
            {
                // The post-increment prints the current number and then advances it, giving 1, 2,
                // 3 and so on.
                pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, p.DicData["Mc"] + " " + p.DicData["Gg"], 1, 1, 0, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, p.DicData["Dw"], 1, 1, 1, 5, reportTableContentFont);
                hj += WriteCommon.ConvertToDecimal(p.DicData["Hj"]);

                // Quantity and unit price are both rounded to six decimals before formatting.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(p.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, reportTableContentFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(p.DicData["Dj"]), 6).ToString()), 1, 1, 2, 5, reportTableContentFont);
                // The delivery-method and delivery-place columns are always printed blank.
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, p.DicData["Bz"], 1, 1, 0, 5, reportTableContentFont);
            }
            //分部小计
            if (report.ReportTableSum.IsPrint)
            {
                Font reportTableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the first four columns, and four blank cells complete the
                // eight-column row.
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, reportTableContentFont);
            }
            // The table goes into the section only after all its rows exist, and NewPage makes
            // whatever follows start on a fresh page.
            pdfCommon.AddInSection(table, second);
            second.NewPage();
        }
        /// <summary>
        /// Builds the itemised-works table. FenBu groups print as a title row, their child items
        /// and a subtotal row, while standalone QingDan items print directly. An optional
        /// grand-total row closes the table.
        /// </summary>
        public static void WriteFbfx_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section second = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            second.Add(paragraph);

            Font reportTableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));

            phrase1.Add(chunk1);
            second.Add(phrase1);

            // Nine columns. The last three sit under one nested header cell for the amounts.
            float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "项目特征描述", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "计量\n单位", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, reportTableHeaderFont);
            // Three-column nested header: "金  额(元)" spans all three columns. Below it, 综合单价 and 合价
            // each span two rows, beside 其中 stacked over 人工费＋机械费.
            widths = new float[] { 2f, 2f, 2f };
            PdfPTable tablectest = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablectest, "金  额(元)", 1, 3, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "综合单价", 2, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "合价", 2, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "其中", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "人工费＋机械费", 1, 1, 1, 5, reportTableHeaderFont);
            // The nested table occupies one cell spanning the last three columns, completing the
            // nine-column header row. HeaderRows = 1 therefore repeats the whole stacked header on
            // every page.
            pdfCommon.AddToCell(table, tablectest, 1, 3);

            Font reportTableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // hj is the grand total of 合价, fbheji is the current group's 合价 subtotal, and fbSumJe
            // is the grand total of labour plus machine cost. The other variables hold per-row
            // values.
            decimal hj = 0;
            decimal hejiGlj = 0;
            decimal price = 0;
            decimal hejiPrice = 0;
            decimal rgjJine = 0;
            decimal jxfJine = 0;
            decimal fbSumJe = 0;
            decimal fbheji = 0;
            // beginLevel is the Level of the first FenBu row, or -1 when the list has no FenBu
            // rows at all.
            int beginLevel = -1;
            if (gc.ListFbfx.Any(o => (EnumDataType)o.DataType == EnumDataType.FenBu))
                beginLevel = gc.ListFbfx.FirstOrDefault(o => (EnumDataType)o.DataType == EnumDataType.FenBu).Level;
            foreach (var p in gc.ListFbfx)
            {
                if ((EnumDataType)p.DataType == EnumDataType.FenBu)
                {
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    // The group name spans two columns, so two blank cells, the name and five
                    // blank cells make nine columns.
                    pdfCommon.AddToCell(table, p.DicData["Mc"], 1, 2, 0, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    // The subtotal is reset for each group so it covers only that group's
                    // children.
                    fbheji = 0;
                    foreach (QingBiaoData rw in p.Children)
                    {
                        pdfCommon.AddToCell(table, rw.DicData["Xh"], 1, 1, 1, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, rw.DicData["Bh"], 1, 1, 1, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, rw.DicData["Mc"], 1, 1, 0, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, rw.DicData["Xmtz"], 1, 1, 0, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, rw.DicData["Dw"], 1, 1, 1, 5, reportTableContentFont);

                        // Quantity is rounded to six decimals, while unit price, total and the
                        // labour and machine rates are rounded to four.
                        hejiGlj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rw.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hejiGlj.ToString()), 1, 1, 2, 5, reportTableContentFont);
                        price = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rw.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(price.ToString()), 1, 1, 2, 5, reportTableContentFont);
                        hejiPrice = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rw.DicData["Hj"]), 4);
                        // The four-decimal rounded total feeds both the group subtotal and the
                        // grand total.
                        fbheji += hejiPrice;
                        hj += hejiPrice;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hejiPrice.ToString()), 1, 1, 2, 5, reportTableContentFont);
                        rgjJine = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rw.DicData["Rgf"]), 4);
                        jxfJine = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(rw.DicData["Jxf"]), 4);
                        // Labour plus machine cost is (Rgf + Jxf) × quantity; for example, Rgf
                        // 12.5, Jxf 3.25 and Sl 10 give 157.5. It is printed rounded to two
                        // decimals, but fbSumJe adds the unrounded product, so the final total can
                        // differ slightly from the sum of the printed cells.
                        decimal jxf = (rgjJine + jxfJine) * hejiGlj;
                        fbSumJe += jxf;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()), 1, 1, 2, 5, reportTableContentFont);
                    }

                    // The subtotal row puts "分部小计" in the name column and the group's 合价 in the
                    // eighth column. No labour-and-machine subtotal is printed per group.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "分部小计", 1, 1, 0, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                    // fbheji is formatted without further rounding, so it can carry up to four
                    // decimals.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbheji.ToString()), 1, 1, 2, 5, reportTableContentFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                }
                else if ((EnumDataType)p.DataType == EnumDataType.QingDan)
                {
                    // A QingDan row prints only when there are no FenBu rows, or when it sits at
                    // the first FenBu's level. For example, with the first FenBu at level 1, a
                    // level-1 item prints here and a level-2 item does not.
                    if (beginLevel == -1 || p.Level == beginLevel)
                    {
                        pdfCommon.AddToCell(table, p.DicData["Xh"], 1, 1, 1, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, p.DicData["Bh"], 1, 1, 1, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, p.DicData["Mc"], 1, 1, 0, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, p.DicData["Xmtz"], 1, 1, 0, 5, reportTableContentFont);
                        pdfCommon.AddToCell(table, p.DicData["Dw"], 1, 1, 1, 5, reportTableContentFont);

                        hejiGlj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(p.DicData["Sl"]), 6);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hejiGlj.ToString()), 1, 1, 2, 5, reportTableContentFont);
                        price = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(p.DicData["Dj"]), 4);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(price.ToString()), 1, 1, 2, 5, reportTableContentFont);

                        hejiPrice = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(p.DicData["Hj"]), 4);
                        // Standalone items add to the grand total only, since they belong to no
                        // group subtotal.
                        hj += hejiPrice;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(hejiPrice.ToString()), 1, 1, 2, 5, reportTableContentFont);
                        rgjJine = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(p.DicData["Rgf"]), 4);
                        jxfJine = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(p.DicData["Jxf"]), 4);
                        decimal jxf = (rgjJine + jxfJine) * hejiGlj;
                        fbSumJe += jxf;
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf, 2).ToString()), 1, 1, 2, 5, reportTableContentFont);
                    }
                }
            }
            //分部小计
            if (report.ReportTableSum.IsPrint)
            {
                // "合计" spans seven columns. Then the grand 合价 total and the labour-and-machine
                // total follow, each rounded to two decimals, filling the nine columns.
                decimal fbhejiTemp = hj;
                decimal fbsumJeTemp = fbSumJe;
                Font reportTableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 7, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbhejiTemp, 2).ToString()), 1, 1, 2, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(fbsumJeTemp, 2).ToString()), 1, 1, 1, 5, reportTableSumFont);
            }
            pdfCommon.AddInSection(table, second);
            second.NewPage();
        }
        /// <summary>
        /// Builds the provisionally priced materials table from the ListQtxmEx entries whose
        /// DataType is Clzg. Only the estimated quantity, unit price and total are filled in; the
        /// confirmed and difference columns stay blank.
        /// </summary>
        public static void WriteClzg_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section second = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            second.Add(paragraph);

            Font reportTableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font reportTableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase phrase1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk chunk1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));

            phrase1.Add(chunk1);
            second.Add(phrase1);

            // Twelve columns: three single columns, four pairs each under a nested two-column
            // header, and a remarks column.
            float[] widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, reportTableHeaderFont);
            // Each nested header puts a caption across both columns above two sub-headings and is
            // placed as one cell spanning two outer columns. The four pairs are quantity,
            // estimated, confirmed and difference.
            widths = new float[] { 2f, 2f };
            PdfPTable tablectest = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablectest, "数量", 1, 2, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "暂估", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "确认", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, tablectest, 1, 2);

            widths = new float[] { 2f, 2f };
            tablectest = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablectest, "暂估（元）", 1, 2, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "单价", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "合价", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, tablectest, 1, 2);

            widths = new float[] { 2f, 2f };
            tablectest = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablectest, "确认（元）", 1, 2, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "单价", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "合价", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, tablectest, 1, 2);

            widths = new float[] { 2f, 2f };
            tablectest = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablectest, "差额±（元）", 1, 2, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "单价", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(tablectest, "合价", 1, 1, 1, 5, reportTableHeaderFont);
            pdfCommon.AddToCell(table, tablectest, 1, 2);

            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, reportTableHeaderFont);
            decimal hj = 0;
            //材料
            foreach (var p in gc.ListQtxmEx.Where(o => (EnumDataType)o.DataType == EnumDataType.Clzg))
            {

                // Parses with Convert.ToDecimal under the current culture. An empty string is
                // treated as "0", while any other non-numeric text throws a FormatException.
                decimal sl = Convert.ToDecimal(p.DicData["Sl"] == "" ? "0" : p.DicData["Sl"]);
                // The estimated totals are summed unrounded and rounded to two decimals only in
                // the total row.
                hj += Convert.ToDecimal(p.DicData["Hj"] == "" ? "0" : p.DicData["Hj"]);

                // Uses the row's own Xh as the sequence number, unlike the counter in the first
                // table.
                pdfCommon.AddToCell(table, p.DicData["Xh"], 1, 1, 1, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, p.DicData["Mc"] + " " + p.DicData["Gg"], 1, 1, 0, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, p.DicData["Dw"], 1, 1, 1, 5, reportTableContentFont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 6).ToString()), 1, 1, 2, 5, reportTableContentFont);
                // The confirmed-quantity column is left blank.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                // Estimated unit price and total are formatted from the raw strings without
                // rounding, unlike the quantity.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(p.DicData["Dj"].ToString()), 1, 1, 2, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(p.DicData["Hj"].ToString()), 1, 1, 2, 5, reportTableContentFont);
                // The confirmed price and total, and the difference price and total, are printed
                // blank.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableContentFont);
                pdfCommon.AddToCell(table, p.DicData["Bz"], 1, 1, 0, 5, reportTableContentFont);
            }
            //分部小计
            if (report.ReportTableSum.IsPrint)
            {
                Font reportTableSumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the first four columns, up to the estimated quantity. Two blanks
                // follow, then hj in the estimated-total column (seventh), then five blanks,
                // making twelve columns.
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableSumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, reportTableSumFont);
            }
            // The table is added only after all rows are built, and the following content starts
            // on a new page.
            pdfCommon.AddInSection(table, second);
            second.NewPage();
        }
    }
}

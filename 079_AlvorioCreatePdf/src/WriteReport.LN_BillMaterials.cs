/*
 * Builds three iTextSharp PDF sections from a Dwgc project: a FaBaoRenCl materials list, a
 * FenBu/QingDan item bill with subtotals, and a Clzg estimated-price materials table. Each static
 * method runs the same sequence: pdfCommon.NewPage(1), a section under chap, a centred title, a
 * "工程名称：" line with Mc(Bh), and a PdfPTable whose single header row repeats. It then fills body
 * rows from gc's lists and adds a sum row only when report.ReportTableSum.IsPrint. Last, it hands
 * the table to the section and breaks the page. Cells are appended left to right, so each row must
 * fill exactly as many slots as its width array has entries.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport
    {
        /// <summary>
        /// 输出材料（工程设备）表
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbrcl_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            // The title, the project line and finally the table are all added to this section, so
            // it is created before any content.
            Section sec_df = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p_df_title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                   report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p_df_title.Alignment = Element.ALIGN_CENTER;//字体居中
            sec_df.Add(p_df_title);
            // Header and body fonts come from the report settings; each is built once and reused
            // for every cell of its kind.
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                  report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                  report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // The project line uses a fixed 9-point "宋体" font rather than the report fonts, so
            // report settings do not change it.
            Phrase text = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk textchunk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            text.Add(textchunk);
            sec_df.Add(text);

            // Eight relative widths give eight columns, with serial and description taking 1 and 4
            // parts of the 17-part total; every row below must fill exactly eight slots.
            float[] widths = { 1, 4f, 2f, 2f, 2F, 2f, 2f, 2f };
            PdfPTable table_DE = pdfCommon.CreatePDFTable(widths);
            // Marks the first row as header, so iTextSharp repeats it at the top of each page the
            // table spans.
            table_DE.HeaderRows = 1;//设置表头所占行数
            // The two numbers after the text act as row span and column span, which is the only
            // way the nested header in WriteFbfx_LN lays out. The next number, used as 0, 1 and 2,
            // matches iTextSharp's left, centre and right alignment values.
            pdfCommon.AddToCell(table_DE, "序号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "单位", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "数量", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "单价(元)", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "交货方式", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "送达地点", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "备注", 1, 1, 1, 5, tableheader);

            decimal hj = 0m;
            // Running serial for the 序号 column, printed and then incremented, so rows read 1, 2, 3
            // in list order.
            decimal iSumJe = 1m;
            // Only FaBaoRenCl entries of ListQtxmEx are listed; with none, the table holds just
            // its header and, if enabled, the sum row.
            foreach (QingBiaoData cldet in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FaBaoRenCl))
            {
                pdfCommon.AddToCell(table_DE, (iSumJe++).ToString(), 1, 1, 1, 5, tablecontent);
                // Name and specification share one cell, joined by a space.
                pdfCommon.AddToCell(table_DE, cldet.DicData["Mc"] + " " + cldet.DicData["Gg"], 1, 1, 0, 5, tablecontent, "");
                pdfCommon.AddToCell(table_DE, cldet.DicData["Dw"], 1, 1, 1, 5, tablecontent, "");
                hj += WriteCommon.ConvertToDecimal(cldet.DicData["Hj"]);
                // Quantity and unit price are converted by WriteCommon.ConvertToDecimal, rounded
                // to 6 places by WriteCommon.MathRound, and right-aligned.
                pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(cldet.DicData["Sl"]), 6).ToString(), 1, 1, 2, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(WriteCommon.ConvertToDecimal(cldet.DicData["Dj"]), 6).ToString(), 1, 1, 2, 5, tablecontent);
                // The delivery-method and delivery-place columns are left blank for every row.
                pdfCommon.AddToCell(table_DE, "", 1, 1, 0, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 0, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, cldet.DicData["Bz"], 1, 1, 0, 5, tablecontent, "");
            }
            // The sum row fills 4 + 4 = 8 slots: the label spans serial, name, unit and quantity,
            // and the other four cells stay empty, so no amount is printed.
            if (report.ReportTableSum.IsPrint)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table_DE, "合计", 1, 4, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 0, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 0, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 0, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 0, 5, tablecontent);
            }
            // The table goes into the section only after all rows exist; the section's NewPage
            // then puts a page break after it, so the next report starts on a fresh page.
            pdfCommon.AddInSection(table_DE, sec_df);
            sec_df.NewPage();
        }


        /// <summary>
        /// 输出分部分项
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFbfx_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec_df = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p_df_title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                   report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p_df_title.Alignment = Element.ALIGN_CENTER;//字体居中
            sec_df.Add(p_df_title);
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                  report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Phrase text = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk textchunk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            text.Add(textchunk);
            sec_df.Add(text);

            // Nine columns: six plain header cells, plus one nested header table spanning the last
            // three.
            float[] widths = { 1, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
            PdfPTable table_DE = pdfCommon.CreatePDFTable(widths);
            table_DE.HeaderRows = 1;//设置表头所占行数
            pdfCommon.AddToCell(table_DE, "序号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "项目编码", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "项目名称", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "项目特征描述", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "计量\n单位", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "工程量", 1, 1, 1, 5, tableheader);


            // The nested header is its own three-column table: 金额 spans all three on top, 综合单价 and
            // 合价 span two rows down, and 其中 sits above 人工费＋机械费 in the third column.
            widths = new float[] { 2f, 2f, 2f };
            var table_DEsub = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table_DEsub, "金  额(元)", 1, 3, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DEsub, "综合单价", 2, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DEsub, "合价", 2, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DEsub, "其中", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DEsub, "人工费＋机械费", 1, 1, 1, 5, tableheader);

            // Placed as one cell spanning three columns, so the whole multi-tier header still
            // counts as the single header row set above.
            pdfCommon.AddToCell(table_DE, table_DEsub, 1, 3);


            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                  report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // hjj totals every printed Hj, rgjxhj totals the rounded Rgf-plus-Jxf figures, and
            // subdj is the per-FenBu Hj subtotal; the rest hold the current row's values.
            decimal hjj = 0m;
            decimal rgjxhj = 0m;
            decimal zhhj = 0m;
            decimal dj = 0m;
            decimal sl = 0m;
            decimal rcj = 0m;
            decimal jsj = 0m;
            decimal subdj = 0m;
            decimal hj = 0m;
            // Level of the first FenBu entry, or -1 when there is none; it decides which top-level
            // QingDan entries get printed.
            int fbLevel = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                // Any has already confirmed a FenBu entry exists, so FirstOrDefault finds one
                // here.
                fbLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }

            foreach (var flvl1 in gc.ListFbfx)
            {
                var hl = flvl1;
                // A FenBu entry prints a heading row, its direct Children as item rows, then an
                // optional subtotal. In the heading row the name spans 项目名称 and 项目特征描述, giving 2 +
                // 2 + 5 = 9 slots.
                if (hl.DataType == EnumDataType.FenBu)
                {
                    pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    pdfCommon.AddToCell(table_DE, hl.DicData["Mc"], 1, 2, 1, 5, tablecontent, "");
                    pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    subdj = 0m;
                    int preLevel = 0;
                    // Only direct children are visited, and their DataType is not checked; each
                    // becomes a full nine-cell row.
                    foreach (var flvl2 in hl.Children)
                    {
                        // preLevel ends as the level of the last child, and stays 0 when there are
                        // no children.
                        preLevel = flvl2.Level;
                        pdfCommon.AddToCell(table_DE, flvl2.DicData["Xh"], 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, flvl2.DicData["Bh"], 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, flvl2.DicData["Mc"], 1, 1, 0, 5, tablecontent, "");
                        pdfCommon.AddToCell(table_DE, flvl2.DicData["Xmtz"], 1, 1, 0, 5, tablecontent, "");
                        pdfCommon.AddToCell(table_DE, flvl2.DicData["Dw"], 1, 1, 1, 5, tablecontent, "");
                        // Sl, Dj and Hj pass through WriteCommon.ConvertToDecimal and print
                        // unrounded.
                        sl = WriteCommon.ConvertToDecimal(flvl2.DicData["Sl"]);
                        pdfCommon.AddToCell(table_DE, sl.ToString(), 1, 1, 2, 5, tablecontent);
                        dj = WriteCommon.ConvertToDecimal(flvl2.DicData["Dj"]);
                        pdfCommon.AddToCell(table_DE, dj.ToString(), 1, 1, 2, 5, tablecontent);
                        zhhj = WriteCommon.ConvertToDecimal(flvl2.DicData["Hj"]);
                        // Each child's Hj adds to both the FenBu subtotal and the grand total.
                        subdj += zhhj;
                        hjj += zhhj;
                        pdfCommon.AddToCell(table_DE, zhhj.ToString(), 1, 1, 2, 5, tablecontent);

                        rcj = WriteCommon.ConvertToDecimal(flvl2.DicData["Rgf"]);
                        jsj = WriteCommon.ConvertToDecimal(flvl2.DicData["Jxf"]);
                        // Rgf plus Jxf times quantity, rounded to 2 places: (10.333 + 2) × 3 =
                        // 36.999 → 37.00. Summing the rounded row values keeps the printed total
                        // equal to the sum of the printed rows.
                        hj = WriteCommon.MathRound((rcj + jsj) * sl,2);
                        hj = WriteCommon.MathRound(hj, 2);
                        rgjxhj += hj;
                        pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(hj, 2).ToString(), 1, 1, 2, 5, tablecontent);
                    }
                    // The subtotal row appears only when the last child sits exactly one level
                    // below the FenBu, e.g. FenBu Level 1 with children at Level 2. With no
                    // children preLevel is 0, so the row appears only if the FenBu's Level is -1.
                    if (preLevel - hl.Level == 1)
                    {
                        pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, "分部小计", 1, 2, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                        // subdj lands in the eighth column, under 合价; the slots are 2 + 2 + 3 + 1
                        // + 1 = 9.
                        pdfCommon.AddToCell(table_DE, subdj.ToString(), 1, 1, 2, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                    }

                }
                else if (hl.DataType == EnumDataType.QingDan)
                {
                    // A QingDan in the outer loop prints when no FenBu exists, or when it sits on
                    // the first FenBu's level; any other QingDan is skipped here. Its row matches
                    // a child row but adds nothing to subdj.
                    if (fbLevel == -1 || hl.Level == fbLevel)
                    {
                        pdfCommon.AddToCell(table_DE, hl.DicData["Xh"], 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, hl.DicData["Bh"], 1, 1, 1, 5, tablecontent);
                        pdfCommon.AddToCell(table_DE, hl.DicData["Mc"], 1, 1, 0, 5, tablecontent, "");
                        pdfCommon.AddToCell(table_DE, hl.DicData["Xmtz"], 1, 1, 0, 5, tablecontent, "");
                        pdfCommon.AddToCell(table_DE, hl.DicData["Dw"], 1, 1, 1, 5, tablecontent, "");
                        sl = WriteCommon.ConvertToDecimal(hl.DicData["Sl"]);
                        pdfCommon.AddToCell(table_DE, sl.ToString(), 1, 1, 2, 5, tablecontent);
                        dj = WriteCommon.ConvertToDecimal(hl.DicData["Dj"]);
                        pdfCommon.AddToCell(table_DE, dj.ToString(), 1, 1, 2, 5, tablecontent);
                        zhhj = WriteCommon.ConvertToDecimal(hl.DicData["Hj"]);
                        hjj += zhhj;
                        pdfCommon.AddToCell(table_DE, zhhj.ToString(), 1, 1, 2, 5, tablecontent);

                        rcj = WriteCommon.ConvertToDecimal(hl.DicData["Rgf"]);
                        jsj = WriteCommon.ConvertToDecimal(hl.DicData["Jxf"]);
                        hj = WriteCommon.MathRound((rcj + jsj) * sl, 2);
                        hj = WriteCommon.MathRound(hj, 2);
                        rgjxhj += hj;
                        pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(hj, 2).ToString(), 1, 1, 2, 5, tablecontent);

                    }
                }
            }
            // The label spans seven columns, then hjj goes under 合价 and rgjxhj under 人工费＋机械费, both
            // rounded to 2 places; hjj is rounded only here, though row Hj values print unrounded.
            if (report.ReportTableSum.IsPrint)
            {
                var hjbc = hjj;
                var zhhjbc = rgjxhj;

                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table_DE, "合计", 1, 7, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(hjbc, 2).ToString(), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(zhhjbc, 2).ToString(), 1, 1, 1, 5, tablesum);
            }
            pdfCommon.AddInSection(table_DE, sec_df);
            sec_df.NewPage();
        }

        /// <summary>
        /// 输出暂估价
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteClzg_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section sec_df = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph p_df_title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                    report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p_df_title.Alignment = Element.ALIGN_CENTER;//字体居中
            sec_df.Add(p_df_title);
            Font tableheader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                   report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tablecontent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                  report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase text = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk textchunk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            text.Add(textchunk);
            sec_df.Add(text);

            // Twelve columns: three plain header cells, four nested two-column tables each
            // spanning two columns, and 备注.
            float[] widths = { 1, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table_DE = pdfCommon.CreatePDFTable(widths);
            table_DE.HeaderRows = 1;//设置表头所占行数
            pdfCommon.AddToCell(table_DE, "序号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(table_DE, "计量单位", 1, 1, 1, 5, tableheader);
            // Each nested table sets its group label across both columns above two sub-labels.
            // Building them separately keeps the header a single outer row, so HeaderRows = 1
            // repeats all of it.
            widths = new float[] { 2f, 2f };
            var tablesub = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablesub, "数量", 1, 2, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "暂估", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "确认", 1, 1, 1, 5, tableheader);

            pdfCommon.AddToCell(table_DE, tablesub, 1, 2);
            widths = new float[] { 2f, 2f };
            tablesub = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablesub, "暂估（元）", 1, 2, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "单价", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "合价", 1, 1, 1, 5, tableheader);

            pdfCommon.AddToCell(table_DE, tablesub, 1, 2);

            widths = new float[] { 2f, 2f };
            tablesub = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablesub, "确认（元）", 1, 2, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "单价", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "合价", 1, 1, 1, 5, tableheader);

            pdfCommon.AddToCell(table_DE, tablesub, 1, 2);


            widths = new float[] { 2f, 2f };
            tablesub = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tablesub, "差额±（元）", 1, 2, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "单价", 1, 1, 1, 5, tableheader);
            pdfCommon.AddToCell(tablesub, "合价", 1, 1, 1, 5, tableheader);

            pdfCommon.AddToCell(table_DE, tablesub, 1, 2);
            pdfCommon.AddToCell(table_DE, "备注", 1, 1, 1, 5, tableheader);



            decimal hj = 0m;
            // Only Clzg entries of ListQtxmEx are listed, and the serial comes from the data's Xh
            // rather than a counter.
            foreach (QingBiaoData cldet in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))
            {

                // An empty Sl or Hj counts as 0; any other non-numeric text makes
                // Convert.ToDecimal throw a FormatException, and parsing follows the current
                // culture.
                decimal sl = Convert.ToDecimal((cldet.DicData["Sl"] == "" ? "0" : cldet.DicData["Sl"]));
                hj += Convert.ToDecimal((cldet.DicData["Hj"] == "" ? "0" : cldet.DicData["Hj"]));
                pdfCommon.AddToCell(table_DE, cldet.DicData["Xh"], 1, 1, 1, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, cldet.DicData["Mc"] + " " + cldet.DicData["Gg"], 1, 1, 0, 5, tablecontent, "");
                pdfCommon.AddToCell(table_DE, cldet.DicData["Dw"], 1, 1, 1, 5, tablecontent, "");
                pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(sl, 6).ToString(), 1, 1, 2, 5, tablecontent);
                // The confirmed-quantity column stays blank; only the estimated quantity is
                // filled.
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                // Estimated unit price and total print as the stored strings, unlike Sl, which is
                // parsed and rounded to 6 places.
                pdfCommon.AddToCell(table_DE, cldet.DicData["Dj"].ToString(), 1, 1, 2, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, cldet.DicData["Hj"].ToString(), 1, 1, 2, 5, tablecontent);

                // Confirmed price and total, then the difference price and total, are left blank.
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);

                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablecontent);
                pdfCommon.AddToCell(table_DE, cldet.DicData["Bz"], 1, 1, 0, 5, tablecontent, "");
            }
            // hj, the sum of the parsed Hj values, goes in the seventh column under the estimated
            // 合价, rounded to 2 places; the other cells after the three-column label are empty.
            if (report.ReportTableSum.IsPrint)
            {
                Font tablesum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table_DE, "合计", 1, 3, 1, 5, tablesum);

                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, WriteCommon.MathRound(hj, 2).ToString(), 1, 1, 2, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);

                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
                pdfCommon.AddToCell(table_DE, "", 1, 1, 1, 5, tablesum);
            }
            pdfCommon.AddInSection(table_DE, sec_df);
            sec_df.NewPage();
        }
    }
}

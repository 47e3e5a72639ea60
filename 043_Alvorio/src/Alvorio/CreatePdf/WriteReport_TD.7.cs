/*
 * Builds iTextSharp PDF tables for project cost data: a summary of unit works for one project, a
 * cost summary for one unit work, and a comprehensive unit-price analysis table for each bill
 * item. Values come from string dictionaries (DicData) on QingBiaoData rows held by XmData and
 * Dwgc. They are parsed to decimal, with an empty string read as zero, then rounded and formatted
 * through WriteCommon before PdfCommon.AddToCell writes them cell by cell. A PdfPTable fills cells
 * left to right and wraps at its column count, so the column spans in each row must add up to the
 * table's widths array; nested tables give two-line headers without breaking that count.
 * WriteDxhz_TB_LN creates its own chapter and adds it to the document, while WriteDwhz_LN and
 * WriteZhdj_LN each write one section into a chapter supplied by the caller.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// 建筑单位工程竣工结算汇总表
        /// </summary>
        /// <param name="xmdata"></param>
        /// <param name="report"></param>
        public static void WriteDxhz_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts a new page before building the chapter. The chapter is handed to
            // pdfCommon.document only at the end, once the table is complete.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            chap.Add(pTitle);
            // The project-name line reads xm.Xmxx.Mc and uses a fixed 9-point 宋体 font, not the
            // fonts configured in the report.
            Phrase p1 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK)); Chunk c1 = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(c1);
            chap.Add(p1);
            // Seven columns: index, unit name, amount, then four breakdown columns whose header
            // comes from the nested table below. The relative widths make the name column the
            // widest.
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f, 2f, 2f };
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            //添加表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            // The widths array is reused for the nested header: four equal columns, one for each
            // breakdown column of the outer table.
            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable tablert = pdfCommon.CreatePDFTable(widths);
            // "其中" spans all four nested columns as the first header line, and the four labels
            // below form the second line. This gives a two-line header without row spans in the
            // outer table.
            pdfCommon.AddToCell(tablert, "其中：(元)", 1, 4, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(tablert, "暂估价", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(tablert, "安全文明施工费、文明施工和环境保护费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(tablert, "规费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(tablert, "税金", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            // The nested table spans the last four outer columns, so with the three cells before
            // it the header row fills exactly seven columns.
            pdfCommon.AddToCell(table, tablert, 1, 4);
            //添加表格内容
            decimal clf = new decimal(0), glf = new decimal(0), lr = new decimal(0), gf = new decimal(0), sj = new decimal(0),
                clfhj = new decimal(0), glfhj = new decimal(0), lrhj = new decimal(0), gfhj = new decimal(0), sjhj = new decimal(0);

            // The row number is kept as a string and re-parsed after each row, giving "1", "2",
            // "3" and so on.
            string xh = "1";
            // Only units whose Lb is 3 become rows. If none match, the table has just the header
            // and, when printing is enabled, a total row of zeros.
            foreach (Dwgc it in xm.gGcList.Where(s => s.Lb == 3))
            {
                // All five are reset here; glf and lr also because the later loops add to them with +=.
                // clf, gf and sj are plain assignments inside the loop below.
                clf = new decimal(0);
                gf = new decimal(0);
                sj = new decimal(0);
                glf = new decimal(0);
                lr = new decimal(0);
                pdfCommon.AddToCell(table, xh, 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                // The unit name comes from DicData["Mc"] and is left aligned, unlike the centred
                // index.
                pdfCommon.AddToCell(table, it.DicData["Mc"], 1, 1, pdfCommon.LEFT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                //合计
                foreach (QingBiaoData b in it.ListDwhz)
                {
                    // Dispatch on the summary row's Fylb: 8 feeds the amount column, 1 the 暂估价
                    // column, 11 the 安全文明 column, and 5 and 7 the last two columns. Any other Fylb
                    // is ignored. Every row must carry a Fylb key for the indexer lookup.
                    if (b.DicData["Fylb"] == "8")
                    {
                        // An empty Hj becomes "0". Any other non-numeric text makes
                        // Convert.ToDecimal throw a FormatException, which leaves this method
                        // before the chapter is added. The parse uses the current culture's number
                        // format.
                        clf = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        clfhj += clf;
                    }
                    else if (b.DicData["Fylb"] == "5")
                    {
                        gf = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        gfhj += gf;
                    }
                    else if (b.DicData["Fylb"] == "7")
                    {
                        sj = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        sjhj += sj;
                    }
                    else if (b.DicData["Fylb"] == "1")
                    {
                        // Unlike the other categories, Fylb 1 reads the Zgj field rather than Hj
                        // as the starting value for the 暂估价 column.
                        glf = Convert.ToDecimal(b.DicData["Zgj"] == "" ? "0" : b.DicData["Zgj"]);
                        glfhj += glf;
                    }
                    else if (b.DicData["Fylb"] == "11")
                    {
                        lr = Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        lrhj += lr;
                    }
                }
                // The amount cell is written right after the summary rows are read because cells
                // must go in column order. The 暂估价 value still needs the other-items list below
                // before it can be written.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                // Other items with Xmlb "2" add their Hj to the Fylb 1 value. For example, Zgj
                // 1000 plus items of 200 and 300 prints 1500 for this unit and adds 1500 to the
                // total.
                foreach (QingBiaoData b in it.ListQtxm)
                {
                    if (b.DicData["Xmlb"] == "2")
                    {
                        // The same parsed Hj is added both to the row value and to the running
                        // total; it is parsed twice, once for each.
                        glf += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        glfhj += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                    }
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                // xmlb is shared across iterations and reassigned by TryGetValue each time. A null
                // or empty value is normalised to "" and so never matches "1".
                string xmlb = null;
                // Measure items with Xmlb "1" add to the Fylb 11 value for the 安全文明 column. This
                // is the same selection WriteDwhz_LN sums into its zgj.
                foreach (QingBiaoData b in it.ListCsxm)
                {
                    b.DicData.TryGetValue("Xmlb", out xmlb);
                    if (string.IsNullOrEmpty(xmlb)) { xmlb = ""; }
                    if (xmlb == "1")
                    {
                        lr += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                        lrhj += Convert.ToDecimal(b.DicData["Hj"] == "" ? "0" : b.DicData["Hj"]);
                    }
                }
                // The last three cells follow in header order: the 安全文明 value, then the Fylb 5
                // value, then the Fylb 7 value.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);

                // Advances the index only after all seven cells of the row are written.
                xh = (Convert.ToInt32(xh) + 1).ToString();
            }
            // The totals are accumulated either way; IsPrint only decides whether the footer row
            // is written.
            if (report.ReportTableSum.IsPrint)
            {
                //添加表尾
                Font tableTailFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // "合计" spans the index and name columns so the five totals line up under the five
                // money columns. The label uses the tail font, while the numbers keep the content
                // font.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableTailFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clfhj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfhj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lrhj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gfhj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sjhj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
            }
            // The table goes into the chapter and a page break is requested after it. Only then is
            // the chapter added to the document.
            chap.Add(table);
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }

        /// <summary>
        /// 单位汇总表
        /// </summary>
        /// <param name="xmdata"></param>
        /// <param name="report"></param>
        public static void WriteDwhz_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Output goes into a section of the caller's chapter. This method never adds that
            // chapter to the document, so the section appears only when the caller does.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            sec.Add(pTitle);
            // The name shows the unit's Mc followed by its Bh in parentheses.
            Phrase p1 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK)); Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p1.Add(c1);
            sec.Add(p1);

            // Four columns: index, content, amount and the 暂估价 part of the amount.
            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            //添加表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(table, "汇总内容", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);
            pdfCommon.AddToCell(table, "其中：暂估价(元)", 1, 4, 1, pdfCommon.HORIZONTAL_ALIGN, tableHeaderFont);

            // zgj sums Hj over measure items whose Xmlb is "1", treating an empty Hj as zero. It
            // replaces the amount on the Fylb "2.1" sub-row below; for example, items with Hj
            // "120.5" and "" give 120.5.
            decimal zgj = new decimal(0);
            string xmlb;
            foreach (QingBiaoData fy in gc.ListCsxm)
            {
                xmlb = null;
                fy.DicData.TryGetValue("Xmlb", out xmlb);
                if (string.IsNullOrEmpty(xmlb)) { xmlb = ""; }
                if (xmlb == "1")
                {
                    zgj += Convert.ToDecimal(fy.DicData["Hj"] == "" ? "0" : fy.DicData["Hj"]);
                }
            }
            decimal clf, gf, sj, glf, lr;
            int xxh;
            int xh = 1;
            // Each summary row except Fylb 4 and 10 becomes table rows. The dotted-Xh test runs
            // first, so a sub-row is never numbered or treated as the Fylb 3 or 8 case.
            foreach (QingBiaoData fy in gc.ListDwhz)
            {
                if (fy.DicData["Fylb"] != "4" && fy.DicData["Fylb"] != "10")//去掉无关的数据
                {
                    // The dot must come after the first character: "2.1" gives 1 and counts as a
                    // sub-row, "2" gives -1 and a leading "." gives 0, and both fall through.
                    if (fy.DicData["Xh"].IndexOf(".") > 0)
                    {
                        pdfCommon.AddToCell(table, fy.DicData["Xh"], 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        // The 2.1 sub-row gets a "其中：" prefix and shows zgj in place of its own
                        // Hj.
                        if (fy.DicData["Fylb"] == "2.1")
                        {
                            pdfCommon.AddToCell(table, "其中：" + fy.DicData["Mc"], 1, 1, pdfCommon.LEFT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        }
                        else
                        {
                            clf = Convert.ToDecimal(fy.DicData["Hj"] == "" ? "0" : fy.DicData["Hj"]);
                            pdfCommon.AddToCell(table, fy.DicData["Mc"], 1, 1, pdfCommon.LEFT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        }
                        // Every sub-row, including 2.1, uses its own Zgj for the fourth column.
                        sj = Convert.ToDecimal(fy.DicData["Zgj"] == "" ? "0" : fy.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                    }
                    else if (fy.DicData["Fylb"] == "3")
                    {
                        // A Fylb 3 row shows its Hj and Zgj and is followed by child rows numbered
                        // xh.xxh. With xh 3 and two qualifying other items, the rows read 3, 3.1,
                        // 3.2, and the next top-level row gets 4.
                        pdfCommon.AddToCell(table, xh.ToString(), 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        pdfCommon.AddToCell(table, fy.DicData["Mc"], 1, 1, pdfCommon.LEFT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        clf = Convert.ToDecimal(fy.DicData["Hj"] == "" ? "0" : fy.DicData["Hj"]);
                        glf = Convert.ToDecimal(fy.DicData["Zgj"] == "" ? "0" : fy.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        xxh = 1;
                        foreach (QingBiaoData f1 in gc.ListQtxm)
                        {
                            // Other items with Xmlb "2" or "2.1" are left out. This uses the
                            // indexer, so every other item must carry an Xmlb key, unlike the
                            // TryGetValue lookup used for measure items.
                            if (f1.DicData["Xmlb"] != "2" && f1.DicData["Xmlb"] != "2.1")
                            {
                                pdfCommon.AddToCell(table, xh + "." + xxh, 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                                pdfCommon.AddToCell(table, f1.DicData["Mc"], 1, 1, pdfCommon.LEFT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                                gf = Convert.ToDecimal(f1.DicData["Hj"] == "" ? "0" : f1.DicData["Hj"]);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                                // A blank fourth cell keeps each child row four cells wide, so the
                                // next row starts in the first column.
                                pdfCommon.AddToCell(table, "", 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                                xxh++;
                            }
                        }
                        xh++;
                    }
                    else if (fy.DicData["Fylb"] == "8")
                    {
                        // The Fylb 8 row is the tender total. Its label spans the index and
                        // content columns and uses no row number.
                        pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        lr = Convert.ToDecimal(fy.DicData["Hj"] == "" ? "0" : fy.DicData["Hj"]);
                        sj = Convert.ToDecimal(fy.DicData["Zgj"] == "" ? "0" : fy.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(lr, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                    }
                    else
                    {
                        // The post-increment prints the current number and then advances it, so
                        // the next numbered row gets the following value.
                        pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        pdfCommon.AddToCell(table, fy.DicData["Mc"], 1, 1, pdfCommon.LEFT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        decimal xm = Convert.ToDecimal(fy.DicData["Hj"] == "" ? "0" : fy.DicData["Hj"]);
                        decimal add = Convert.ToDecimal(fy.DicData["Zgj"] == "" ? "0" : fy.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xm, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(add, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                    }

                }
            }
            // The finished table goes into the section, and a page break follows it.
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }
        /// <summary>
        /// 综合单价分析扩展
        /// </summary>
        /// <param name="xmdata"></param>
        /// <param name="report"></param>
        public static void WriteZhdj_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            // Writes one section into the caller's chapter, holding one analysis table per bill
            // item. DQInfo is passed down to choose which quantity field each norm row uses.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            sec.Add(pTitle);
            Paragraph p = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")\n\n", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            p.Alignment = Element.ALIGN_LEFT;
            sec.Add(p);

            // Fifteen equal columns. Each helper below writes whole rows whose spans add up to 15,
            // so the next helper starts at a row boundary.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = null;
            // Bill items from ListFbfx come first, then those from ListCsxm; only DataType 清单
            // entries are used. Each item gets its own table.
            foreach (QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.清单))
            {
                table = pdfCommon.CreatePDFTable(widths);
                //添加项目数据
                InsertXM_LN(pdfCommon, table, fbfxQd, tableHeaderFont);
                // A title row spanning all 15 columns sits between the item header row and the
                // norm header.
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                //    添加定额表头
                InsertDeBt_LN(pdfCommon, table, tableContentFont);
                //添加定额数据
                InsertDeData_LN(pdfCommon, table, fbfxQd, tableContentFont, DQInfo);
                // InsertClfMx_LN writes to the same table after InsertDeData_LN, so its rows
                // follow the subtotal, unit-price and comprehensive-price rows.
                InsertClfMx_LN(gc, pdfCommon, table, fbfxQd, tableContentFont);
                // The table is added to the section only after all of its rows are written.
                pdfCommon.AddInSection(table, sec);
            }

            // Measure items go through the same sequence of helpers as the item list above.
            foreach (QingBiaoData fbfxQd in gc.ListCsxm.Where(o => o.DataType == EnumDataType.清单))
            {
                table = pdfCommon.CreatePDFTable(widths);
                //添加项目数据
                InsertXM_LN(pdfCommon, table, fbfxQd, tableHeaderFont);
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, pdfCommon.HORIZONTAL_ALIGN, tableContentFont);
                //    添加定额表头
                InsertDeBt_LN(pdfCommon, table, tableContentFont);
                //添加定额数据
                InsertDeData_LN(pdfCommon, table, fbfxQd, tableContentFont, DQInfo);
                InsertClfMx_LN(gc, pdfCommon, table, fbfxQd, tableContentFont);
                pdfCommon.AddInSection(table, sec);
            }

            // The page break comes after the last table. If neither list has 清单 items, the section
            // holds only the title and the name line.
            sec.NewPage();
        }
        /// <summary>
        /// 插入项目数据
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="fbfxQd"></param>
        private static void InsertXM_LN(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
        {
            // Writes one row with spans 2+2+2+3+2+1+1+2 = 15. Bh, Mc, Dw and Sl are read through
            // the indexer, so all four keys must exist. Unlike the other helpers, it is called
            // with the header font.
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
        }
        private static void InsertDeBt_LN(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            // Four plain cells spanning 1+2+1+1 = 5, then two nested tables of five columns each,
            // each spanning 5, for 15 in all.
            pdfCommon.AddToCell(table, "定额编号", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            // Both nested tables share these widths. Each has a title spanning 5, then four labels
            // with 管理费和利润 spanning 2.
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table1, "单价", 1, 5, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table1, "人工费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table1, "材料费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table1, "机械费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table1, "管理费和利润", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, table1, 1, 5);
            PdfPTable table2 = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table2, "合价", 1, 5, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table2, "人工费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table2, "材料费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table2, "机械费", 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table2, "管理费和利润", 1, 2, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, table2, 1, 5);
        }
        private static void InsertDeData_LN(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            // The first set holds one norm row's values. The h-prefixed set accumulates
            // quantity-weighted totals over all norm rows of the bill item.
            decimal sl = new decimal(0), rgf = new decimal(0), clf = new decimal(0), jxf = new decimal(0), glf = new decimal(0), lr = new decimal(0), qt = new decimal(0), qtfbf = new decimal(0), flf = new decimal(0);
            decimal hrgf = new decimal(0), hclf = new decimal(0), hjxf = new decimal(0), hglf = new decimal(0), hlr = new decimal(0), hqtfbf = new decimal(0), hflf = new decimal(0);
            // Only children of DataType 岩土定额 are listed. With none, only the subtotal and price
            // rows are written, all showing zero.
            foreach (QingBiaoData b in fbfxQd.Children.Where(o => o.DataType == EnumDataType.岩土定额))
            {
                pdfCommon.AddToCell(table, b.DicData["Bh"], 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                pdfCommon.AddToCell(table, b.DicData["Mc"], 1, 2, pdfCommon.LEFT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                pdfCommon.AddToCell(table, b.DicData["Dw"], 1, 1, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                //需特殊处理数量
                if (DQInfo.ToLower() == "DQNanJing".ToLower())
                {
                    // The case-insensitive match on "DQNanJing" picks Sl; any other DQInfo uses
                    // Sl_Qd. DQInfo must not be null, since ToLower is called on it.
                    sl = WriteCommon.ConvertToDecimal(b.DicData["Sl"]);
                }
                else
                {
                    sl = WriteCommon.ConvertToDecimal(b.DicData["Sl_Qd"]);
                }
                // The quantity is printed as parsed, without rounding.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(sl.ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                // Each value goes through WriteCommon.ConvertToDecimal and is then passed to
                // Convert.ToDecimal.
                rgf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Rgf"]));
                clf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Clf"]));
                jxf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Jxf"]));
                glf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Glf"]));
                lr = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Lr"]));
                qt = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Zcf"]));
                qtfbf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Fcf"]));
                flf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(b.DicData["Rldlfjc"]));
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(rgf.ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                // The 材料费 column shows Fcf + Rldlfjc, and the 管理费和利润 cell shows Glf + Lr across
                // two columns. Unit values are printed unrounded.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((qtfbf + flf).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(jxf.ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((glf + lr).ToString()), 1, 2, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                // The accumulators add unrounded products of value and quantity. Rounding is
                // applied only to the cells shown.
                hrgf += Convert.ToDecimal(rgf * sl);
                hclf += Convert.ToDecimal(clf * sl);
                hjxf += Convert.ToDecimal(jxf * sl);
                hglf += Convert.ToDecimal(glf * sl);
                hlr += Convert.ToDecimal(lr * sl);
                hqtfbf += Convert.ToDecimal(qtfbf * sl);
                hflf += Convert.ToDecimal(flf * sl);

                // Each amount is the unit value times the quantity, passed through MathRound with
                // 2; for example, Rgf 12.5 and quantity 3 give 37.5.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf * sl, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((qtfbf * sl) + (flf * sl), 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxf * sl, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((glf * sl) + (lr * sl), 2).ToString()), 1, 2, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            }
            // The subtotal row spans 3+7+1+1+1+2 = 15, matching the amount columns above.
            pdfCommon.AddToCell(table, "人工单价", 1, 3, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 7, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hrgf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN,pdfCommon.HORIZONTAL_ALIGN, tableFont);
            // Subtotals are rounded once from the unrounded sums, so they can differ from adding
            // the printed row figures. For example, two rows of 10.004 sum to 20.008 before
            // MathRound.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hqtfbf + hflf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjxf, 2).ToString()), 1, 1, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hglf + hlr, 2).ToString()), 1, 2, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);

            // The bill item's Rgdj is passed to MathRound with 4 and suffixed with "元/工日", under
            // the 人工单价 label.
            decimal rgdj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Rgdj"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgdj, 4).ToString()) + "元/工日", 1, 3, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 7, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            // The bill item's own Zcf plus Sbf, shown unrounded across the last five columns.
            decimal clfdjhj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(clfdjhj.ToString()), 1, 5, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 10, 1, pdfCommon.HORIZONTAL_ALIGN, tableFont);
            // Dj is printed as stored, without parsing or rounding.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, pdfCommon.RIGHT_ALIGN, pdfCommon.HORIZONTAL_ALIGN, tableFont);
        }
    }
}

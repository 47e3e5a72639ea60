/*
 * Builds PDF cost summary tables with iTextSharp from a project's unit-work records. Both
 * project-level writers open a page and create a chapter with a centred title and a project-name
 * line. They build a six-column table whose last three header columns come from a nested
 * three-column table, then walk unit records and parse fee strings from their dictionaries into
 * decimals. Each unit gets a row of values, and running sums across units feed an optional totals
 * row before the chapter is added to the shared document. The unit-level writer fills a section
 * under a chapter the caller supplies, with one row per summary entry and no totals. All amounts
 * are rounded to two places by WriteCommon before formatting.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using System.Linq;
using System;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Only static writers; they share no fields, and each call gets its document wrapper, layout
    /// settings and data from its arguments.
    /// </summary>
    class WriteReport
    {
        #region 打印统部造价

        /// <summary>
        /// Lists units whose Lb is 3 and numbers them 1, 2, 3 in order. The amount columns per row
        /// are: the Fylb "6" Hj, then Fylb "1"/"2.1" Zgj plus Xmlb "2.2" Hj, then the first Xmlb
        /// "1" measure Hj, then the Fylb "4" Hj.
        /// </summary>
        public static void WriteDxhz_TB(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            chap.Add(p);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk chunk = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            phrase.Add(chunk);
            chap.Add(phrase);

            //表头
            float[] colWidthss = { 1f, 4, 3, 2, 2, 2 };

            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The last three widths are covered by the nested header table added below with a span
            // of 3, so the first row holds three plain header cells plus the grouped block.
            PdfPTable table = pdfCommon.CreatePDFTable(colWidthss);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fontHeader);

            // The width array is reused for the inner table. Its first cell spans all three inner
            // columns, so the inner table shows as a label row over three sub-headings.
            colWidthss = new float[] { 2, 2, 2 };
            PdfPTable tableZgj = pdfCommon.CreatePDFTable(colWidthss);
            pdfCommon.AddToCell(tableZgj, "其中：(元)", 1, 3, 1, 5, fontHeader);
            pdfCommon.AddToCell(tableZgj, "暂估价", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(tableZgj, "安全文明施工费", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(tableZgj, "规费", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, tableZgj, 1, 3);

            // The first four values are reset for each unit and feed that unit's row. The four
            // values from zgjAll onward accumulate over all units and are printed only in the
            // totals row.
            decimal hj = 0;
            decimal hj2 = 0;
            decimal hjSigleDw = 0;
            decimal zgjSigleDw = 0;
            decimal hjAll = 0;
            decimal zgjAll = 0;
            decimal otherFeeStaticPrice = 0;
            decimal otherFee = 0;
            int i = 1;

            // If no unit has Lb 3, the loop adds nothing, and the table keeps just the header and,
            // if enabled, a totals row of zeros.
            foreach (Dwgc dwgc in xm.gGcList.Where(s => s.Lb == 3))
            {
                hjSigleDw = 0;
                hj = 0;
                hj2 = 0;
                zgjSigleDw = 0;
                pdfCommon.AddToCell(table, i.ToString(), 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, dwgc.DicData["Mc"], 1, 1, 0, 5, fontContent);
                foreach (QingBiaoData qt in dwgc.ListDwhz)
                {
                    // A row has a single Fylb value, so at most one branch runs per row even
                    // though the "6" test is a separate if. An empty Hj is read as 0, but other
                    // non-numeric text makes Convert.ToDecimal throw.
                    if (qt.DicData["Fylb"] == "6")
                    {
                        // hj is assigned, not added. With two Fylb "6" rows of 100 and 50, hj ends
                        // at 50, while otherFeeStaticPrice grows by 150.
                        hj = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                        otherFeeStaticPrice += hj;//统计暂估价
                    }
                    if (qt.DicData["Fylb"] == "4")
                    {
                        hj2 = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                        otherFee += hj2;//统计规费
                    }
                    else if (qt.DicData["Fylb"] == "1" || qt.DicData["Fylb"] == "2.1")
                    {
                        // Zgj is parsed twice, once for this unit's cell and once for the grand
                        // total, so the two sums stay equal per unit.
                        hjSigleDw += Convert.ToDecimal(qt.DicData["Zgj"] == "" ? "0" : qt.DicData["Zgj"]);
                        zgjAll += Convert.ToDecimal(qt.DicData["Zgj"] == "" ? "0" : qt.DicData["Zgj"]);//统计合计
                    }
                }
                // This cell shows hj, the Hj of this unit's last Fylb "6" row, or 0. The accumulated
                // otherFeeStaticPrice is shown only in the totals row.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fontContent);
                foreach (QingBiaoData qt in dwgc.ListQtxm)//措施费取汇总表中名称为安全文明施工费的结果
                {
                    if (qt.DicData["Xmlb"] == "2.2")
                    {
                        // Xmlb "2.2" Hj is added on top of the Zgj sum. For example, Zgj 300 and
                        // 200 plus Hj 50 shows 550 in this unit's second amount cell.
                        hjSigleDw += Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                        zgjAll += Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                    }
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjSigleDw, 2).ToString()), 1, 1, 2, 5, fontContent);

                foreach (QingBiaoData qt in dwgc.ListCsxm)//工程费取措施项目中的结果
                {
                    // Only the first Xmlb "1" row counts, because the break stops the loop. If no
                    // such row exists, zgjSigleDw stays zero for this unit.
                    if (qt.DicData["Xmlb"] == "1")
                    {
                        // Assigned rather than added, so the cell shows one value and hjAll gains
                        // exactly one value per unit.
                        zgjSigleDw = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                        hjAll += zgjSigleDw;
                        break;
                    }
                }

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjSigleDw, 2).ToString()), 1, 1, 2, 5, fontContent);
                // hj2 is the last Fylb "4" Hj seen for this unit, while otherFee keeps the running
                // sum across units.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj2, 2).ToString()), 1, 1, 2, 5, fontContent);
                i++;
            }
            // If IsPrint is false, the totals are still computed but never written.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans the index and name columns, leaving exactly four cells for the
                // four totals in a six-column table.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fontSum);
                // Totals follow the unit-row column order: Fylb "6" sum, Zgj plus "2.2" sum,
                // measure sum, Fylb "4" sum.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(otherFeeStaticPrice, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjAll, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjAll, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(otherFee, 2).ToString()), 1, 1, 2, 5, fontContent);
            }
            // The table is added to the chapter only after all rows are built. If a parse throws
            // mid-loop, this chapter never reaches the document.
            chap.Add(table);
            // Puts a page break at the end of the chapter before the chapter is handed to the
            // document.
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
        #endregion

        #region 打印标底

        /// <summary>
        /// Builds the same table as WriteDxhz_TB, but each row is a child of a unit whose Lb is 2,
        /// not a unit whose Lb is 3. Totals accumulate across every parent's children.
        /// </summary>
        public static void WriteDxhz_BD(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            chap.Add(p);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            Chunk chunk = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            phrase.Add(chunk);
            chap.Add(phrase);

            //表头
            float[] colWidthss = { 1f, 4, 3, 2, 2, 2 };

            Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(colWidthss);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fontHeader);

            colWidthss = new float[] { 2, 2, 2 };
            PdfPTable tableZgj = pdfCommon.CreatePDFTable(colWidthss);
            pdfCommon.AddToCell(tableZgj, "其中：(元)", 1, 3, 1, 5, fontHeader);
            pdfCommon.AddToCell(tableZgj, "暂估价", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(tableZgj, "安全文明施工费", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(tableZgj, "规费", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, tableZgj, 1, 3);

            decimal hj = 0;
            decimal hj2 = 0;
            decimal hjSigleDw = 0;
            decimal zgjSigleDw = 0;
            decimal hjAll = 0;
            decimal zgjAll = 0;
            decimal otherFeeStaticPrice = 0;
            decimal otherFee = 0;
            int i;
            foreach (Dwgc dwgc in xm.gGcList.Where(s => s.Lb == 2))
            {
                // The counter restarts for each Lb 2 parent. With two parents of three children
                // each, rows are numbered 1, 2, 3, 1, 2, 3.
                i = 1;
                // A parent with no children adds no rows and changes no totals.
                foreach (Dwgc gc in dwgc.Children)
                {
                    hjSigleDw = 0;
                    hj = 0;
                    hj2 = 0;
                    zgjSigleDw = 0;
                    pdfCommon.AddToCell(table, i.ToString(), 1, 1, 1, 5, fontContent);
                    pdfCommon.AddToCell(table, gc.DicData["Mc"], 1, 1, 0, 5, fontContent);
                    foreach (QingBiaoData qt in gc.ListDwhz)
                    {
                        if (qt.DicData["Fylb"] == "6")
                        {
                            // As in the tender writer, hj keeps the last matching value while
                            // otherFeeStaticPrice sums all of them.
                            hj = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                            otherFeeStaticPrice += hj;//统计暂估价
                        }
                        if (qt.DicData["Fylb"] == "4")
                        {
                            hj2 = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                            otherFee += hj2;//统计规费
                        }
                        else if (qt.DicData["Fylb"] == "1" || qt.DicData["Fylb"] == "2.1")
                        {
                            // This child's Fylb "1"/"2.1" Zgj goes into the child's cell and into
                            // zgjAll together.
                            hjSigleDw += Convert.ToDecimal(qt.DicData["Zgj"] == "" ? "0" : qt.DicData["Zgj"]);
                            zgjAll += Convert.ToDecimal(qt.DicData["Zgj"] == "" ? "0" : qt.DicData["Zgj"]);//统计合计
                        }
                    }
                    // As in the tender view, this shows the child's last Fylb "6" Hj, while the
                    // running sum is kept for the totals row.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fontContent);
                    foreach (QingBiaoData qt in gc.ListQtxm)//措施费取汇总表中名称为安全文明施工费的结果
                    {
                        if (qt.DicData["Xmlb"] == "2.2")
                        {
                            // This child's Xmlb "2.2" Hj is added to both its cell value and
                            // zgjAll, matching the tender writer.
                            hjSigleDw += Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                            zgjAll += Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                        }
                    }
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjSigleDw, 2).ToString()), 1, 1, 2, 5, fontContent);

                    // The break below keeps only the first Xmlb "1" row of each child. If there is
                    // none, the child shows zero and adds nothing to hjAll.
                    foreach (QingBiaoData qt in gc.ListCsxm)//工程费取措施项目中的结果
                    {
                        if (qt.DicData["Xmlb"] == "1")
                        {
                            zgjSigleDw = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                            hjAll += zgjSigleDw;
                            break;
                        }
                    }

                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjSigleDw, 2).ToString()), 1, 1, 2, 5, fontContent);
                    // hj2 is reset per child, so a child with no Fylb "4" row shows 0 here.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj2, 2).ToString()), 1, 1, 2, 5, fontContent);
                    i++;
                }
            }
            // The totals row is the same as in the tender writer and covers every child of every
            // Lb 2 parent.
            if (report.ReportTableSum.IsPrint)
            {
                Font fontSum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fontSum);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(otherFeeStaticPrice, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjAll, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hjAll, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(otherFee, 2).ToString()), 1, 1, 2, 5, fontContent);
            }
            // Adding the chapter to the document is the last step, after the table and page break
            // are in place.
            chap.Add(table);
            chap.NewPage();
            pdfCommon.document.Add(chap);

        }
        #endregion

        #region 打印单位工程汇总表.温州模式
        /// <summary>
        /// gc为待追加的独立的单项对象
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteDwhz(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Starts a page, then adds a section under the supplied chapter with the title and a
            // name line. It writes one row per ListDwhz entry with its own Xh, Mc, Hj and Zgj, and
            // computes no sums.
            pdfCommon.NewPage(1);
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph p = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p.Alignment = Element.ALIGN_CENTER;
            sect.Add(p);

            Phrase phrase = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            // Name and code are joined, so Mc "A" with Bh "01" prints "A(01)".
            Chunk chunk = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, 0, Color.BLACK));
            phrase.Add(chunk);
            sect.Add(phrase);
            //表头
            float[] colWidthss = { 1f, 4, 2, 2 };
            // Header and content fonts come from the report settings, while the name line above
            // uses a fixed 9-point font.
            iTextSharp.text.Font fontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font fontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(colWidthss);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "汇总内容", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fontHeader);
            pdfCommon.AddToCell(table, "其中：暂估价(元)", 1, 4, 1, 5, fontHeader);

            // Each row is parsed separately, and an empty Hj or Zgj is treated as 0 before
            // rounding to two places.
            decimal hj;
            decimal zgj;
            // An empty ListDwhz leaves only the header row in the table.
            foreach (QingBiaoData qd in gc.ListDwhz)
            {
                // Xh is printed as stored rather than counted, so its order and gaps come from the
                // data.
                pdfCommon.AddToCell(table, qd.DicData["Xh"], 1, 1, 1, 5, fontContent);
                pdfCommon.AddToCell(table, qd.DicData["Mc"], 1, 1, 0, 5, fontContent);
                hj = Convert.ToDecimal(qd.DicData["Hj"] == "" ? "0" : qd.DicData["Hj"]);
                zgj = Convert.ToDecimal(qd.DicData["Zgj"] == "" ? "0" : qd.DicData["Zgj"]);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, 2, 5, fontContent);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()), 1, 1, 2, 5, fontContent);
            }
            // Unlike the project writers, this method does not add to pdfCommon.document itself;
            // the table is placed through PdfCommon.AddInSection.
            pdfCommon.AddInSection(table, sect);
            // Puts a page break after this section, so the next section starts on a new page.
            sect.NewPage();

        }
        #endregion
    }

}

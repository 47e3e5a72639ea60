/*
 * Builds three kinds of iTextSharp report pages from project data: a project-level table of unit
 * projects with their totals, provisional sums, safety fees, statutory fees and tax; a fee summary
 * for one unit project; and a composite unit price breakdown table for each bill item. All drawing
 * goes through the shared PdfCommon helper. WriteDxhz_TB_LN makes its own chapter and adds it to
 * pdfCommon.document, while WriteDwhz_LN and WriteZhdj_LN only add sections to a chapter the
 * caller passes in and later adds. Amount strings that are empty count as zero, are rounded to two
 * places with WriteCommon.MathRound and formatted with WriteCommon.ConvertToJe. Cells go into each
 * PdfPTable left to right, so each row's spans must add up to the table's column count or later
 * rows shift.
 */
using System;
using System.Linq;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using qdgc.Model;
using DataBaseInterFace.Model;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 单项工程，单位工程，建筑物
        /// <summary>
        /// 单项工程
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteDxhz_TB_LN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            // 换页
            pdfCommon.NewPage(1);

            // The chapter collects the title, project name and table, and is only written to the
            // document at the end of the method.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // Alignment 1 is iText's centre alignment, so the report title is centred above the
            // table.
            title.Alignment = 1;
            chap.Add(title);

            // 项目名称
            Phrase pr = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The project name comes from the project record, not from any unit project, and is
            // added as a chunk so it shares one line with the label.
            Chunk chunk = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pr.Add(chunk);
            chap.Add(pr);

            // 生成工程项目汇总表		
            float[] widths2 = new float[] { 1f, 4f, 3f, 2f, 2f, 2f, 2f };
            // There are seven columns: sequence, unit name, total amount, then the four breakdown
            // columns that the nested header table below spans.
            PdfPTable table = pdfCommon.CreatePDFTable(widths2);

            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);

            // A four-column nested table builds a two-row header: one "of which" cell across all
            // four columns above the four breakdown titles. Their order must match the order in
            // which each unit row adds its breakdown amounts.
            widths2 = new float[]{2,2,2,2};
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths2);
            pdfCommon.AddToCell(table1, "其中：(元)", 1, 4, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table1, "暂估价", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table1, "安全文明施工费、文明施工和环境保护费", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table1, "规费", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table1, "税金", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);

            // The three plain header cells plus the four columns of table1 make up the seven
            // columns of the outer table.
            pdfCommon.AddToCell(table, table1, 1, 4);

            // The first five values are per-unit figures that are reset for every unit; the five
            // below keep running totals across all units for the final total row.
            decimal gczj = 0; //单位工程总造价
            decimal tabsSum = 0; //其中暂估价
            decimal csssum = 0;//安全文明施工费
            decimal gf = 0;//规费
            decimal sj = 0;//税金
            decimal xmhjSum = 0; //单位工程合计
            decimal zgjSum = 0;//暂估价合计
            decimal cssSum = 0;//安全文明施工费合计
            decimal gcfSum = 0;//规费合计
            decimal sjSum = 0;//税金合计
            // Sequence numbers count only the units that pass the filter below, so they stay
            // consecutive even when other entries are skipped.
            int xh = 1;
            // Only entries whose Lb equals 3 get a row; every other entry in gGcList is ignored,
            // both in the rows and in the totals.
            foreach (DataBaseInterFace.Model.Dwgc Gcxx in xm.gGcList.Where(s=>s.Lb==3))
            {
                // Every figure is reset for each unit, so a unit without a summary row shows 0.
                // The provisional-sum and safety-fee figures each add up two sources: the summary
                // row below and this unit's other-item or measure rows.
                tabsSum = 0;
                csssum = 0;
                gczj = 0;
                gf = 0;
                sj = 0;
                //序号
                pdfCommon.AddToCell(table, xh.ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                //名称
                pdfCommon.AddToCell(table, Gcxx.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont);

                // Each summary row carries a fee category code in Fylb, and only codes 8, 5, 7, 1
                // and 11 are used; rows with any other code are skipped.
                foreach (DataBaseInterFace.Model.QingBiaoData Dwhz in Gcxx.ListDwhz)
                {
                    // The checks compare exact strings, so a code such as "8.0" or one with spaces
                    // matches none of them.
                    if (Dwhz.DicData["Fylb"] == "8")//工程总造价
                    {
                        // An empty Hj counts as 0; text that is not a number makes
                        // Convert.ToDecimal throw a FormatException, which stops the whole report.
                        gczj = Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                        xmhjSum += gczj;
                    }
                    else if (Dwhz.DicData["Fylb"] == "5")//规费
                    {
                        gf = Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                        gcfSum += gf;
                    }
                    else if (Dwhz.DicData["Fylb"] == "7")//税金
                    {
                        sj = Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                        sjSum += sj;
                    }
                    else if (Dwhz.DicData["Fylb"] == "1")//分部分项暂估价
                    {
                        // For code 1 the provisional sum is read from the Zgj field instead of Hj,
                        // unlike the other codes.
                        tabsSum = Convert.ToDecimal(Dwhz.DicData["Zgj"] == "" ? "0" : Dwhz.DicData["Zgj"]);
                        zgjSum += tabsSum;
                    }
                    else if (Dwhz.DicData["Fylb"] == "11")//安全文明施工费
                    {
                        // Code 11 seeds the safety-fee figure, and the loop over measure rows
                        // further down adds to it.
                        csssum = Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                        cssSum += csssum;
                    }
                }
                //合价
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gczj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                #region 暂估价

                // Other-item rows with Xmlb "2" add to the provisional sum from the summary row.
                // For example, Zgj "1000" on a code-1 row plus an other-item Hj "500" prints
                // 1,500.00 in this unit's provisional column.
                foreach (DataBaseInterFace.Model.QingBiaoData Dwhz in Gcxx.ListQtxm)
                {
                    if (Dwhz.DicData["Xmlb"] == "2")//其中，暂估价
                    {
                        // The same amount goes into this unit's cell figure and into the grand
                        // total, so the total row still matches the sum of the printed cells.
                        tabsSum += Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                        zgjSum += Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                    }
                }
                // The provisional cell is added only after both sources are summed, and it is
                // placed after the total cell to match the header order.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(tabsSum, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);

                #endregion
                #region 安全文明施工费

                // Measure rows whose Xmlb is "1" add to the safety-fee figure taken from the
                // code-11 summary row.
                foreach (DataBaseInterFace.Model.QingBiaoData Dwhz in Gcxx.ListCsxm)
                {
                    string xmlb = null;
                    // Xmlb is read with TryGetValue, so a measure row without that key, or with an
                    // empty value, is treated as having no category instead of failing.
                    Dwhz.DicData.TryGetValue("Xmlb", out xmlb);

                    if (string.IsNullOrEmpty(xmlb))
                        xmlb = "";

                    if (xmlb == "1")//其中，安全文明施工费
                    {
                        csssum += Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                        cssSum += Convert.ToDecimal(Dwhz.DicData["Hj"] == "" ? "0" : Dwhz.DicData["Hj"]);
                    }
                }
                // The safety-fee cell comes third among the four breakdown columns, after the
                // provisional sum, as in the nested header.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(csssum, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                #endregion

                // Statutory fees and tax come only from the summary rows, so a unit with no code-5
                // or code-7 row prints 0.00 in those columns.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);

                xh++;
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                // The totals are built up during the loop whether or not this row is printed; the
                // flag only controls whether the row appears.
                Font tablesumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label spans the sequence and name columns, leaving the five amount cells to
                // fill the other five of the seven columns.
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, Element.ALIGN_MIDDLE, tablesumFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(xmhjSum, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjSum, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cssSum, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(gcfSum, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sjSum, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
            }

            // The table goes into the chapter after the total row so the chapter holds the
            // complete table.
            chap.Add(table);

            // Calling NewPage on the chapter makes content added after this chapter start on a
            // fresh page.
            chap.NewPage();

            // Only this method adds its chapter to the document itself; the two methods below just
            // place sections in a chapter the caller owns.
            pdfCommon.document.Add(chap);

        }

        /// <summary>
        /// 单位工程汇总
        /// </summary>
        /// <param name="gc"></param>
        /// <param name="chap"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteDwhz_LN(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // 换页
            pdfCommon.NewPage(1);

            // The page is built as a section of the caller's chapter, so it only appears once the
            // caller adds that chapter to the document.
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = 1;
            sect.Add(title);

            // 项目名称
            Phrase pr = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The heading line shows the unit project name followed by its code in parentheses.
            Chunk chunk = new Chunk(gc.Mc+"("+gc.Bh +")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pr.Add(chunk);
            sect.Add(pr);

            // 生成工程项目汇总表		
            float[] widths2 = new float[] { 1f, 4f, 2f, 2f };
            // There are four columns: sequence, summary item, amount and the provisional-sum
            // portion.
            PdfPTable table = pdfCommon.CreatePDFTable(widths2);

            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            //表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table, "汇总内容", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            pdfCommon.AddToCell(table, "其中：暂估价(元)", 1, 4, 1, Element.ALIGN_MIDDLE, tableHeaderFont);
            
            // The safety fee is not read from the summary rows. It is summed from measure rows
            // whose Xmlb is "1" and is printed on the code "2.1" row below.
            decimal aqwmf = 0;
            foreach (DataBaseInterFace.Model.QingBiaoData info in gc.ListCsxm)
            {
                string xmlb = null;
                // Xmlb is read with TryGetValue, so a measure row without that key is skipped
                // instead of failing.
                info.DicData.TryGetValue("Xmlb",out xmlb);

                if (string.IsNullOrEmpty(xmlb))
                    xmlb = "";

                if (xmlb == "1")//安全文明施工费
                    aqwmf += Convert.ToDecimal(info.DicData["Hj"] == "" ? "0" : info.DicData["Hj"]);
            }
            // This counter numbers only top-level rows. Sub-rows print their own Xh value, and
            // rows listed under code 3 get numbers like "3.1" built from this counter.
            int xh = 1;
            // Summary rows are printed in list order, and the code of each row decides which of
            // the four layouts it gets.
            foreach (DataBaseInterFace.Model.QingBiaoData info in gc.ListDwhz)
            {
                string fylb = info.DicData["Fylb"];
                // Rows with category codes 4 and 10 are left out of this table entirely and do not
                // take a sequence number.
                if (fylb != "4" && fylb != "10")
                { 
                    // A row whose Xh has a dot after its first character, such as "2.1", is a
                    // sub-row and prints its own Xh. An Xh like ".5" has the dot at index 0 and so
                    // falls through to the branches below.
                    if (info.DicData["Xh"].IndexOf(".") > 0)//有类别
                    {
                        pdfCommon.AddToCell(table, info.DicData["Xh"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                        // The code "2.1" sub-row is labelled as part of its parent and shows the
                        // safety fee summed from the measure rows, not the row's own Hj.
                        if (info.DicData["Fylb"] == "2.1")//包括安全文明施工费
                        {
                            pdfCommon.AddToCell(table, "其中：" + info.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(aqwmf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                        }
                        else
                        {
                            decimal hj = Convert.ToDecimal(info.DicData["Hj"] == "" ? "0" : info.DicData["Hj"]);
                            pdfCommon.AddToCell(table, info.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                        }
                        // Every sub-row, including the "2.1" one, takes its provisional-sum cell
                        // from its own Zgj.
                        decimal zgj = Convert.ToDecimal(info.DicData["Zgj"] == "" ? "0" : info.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                    }
                    else if (info.DicData["Fylb"] == "3")
                    {
                        // The code 3 row uses the counter for its number, then lists the unit's
                        // other-item rows under it before the counter moves on.
                        pdfCommon.AddToCell(table, (xh).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                        pdfCommon.AddToCell(table, info.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont);
                        decimal hj = Convert.ToDecimal(info.DicData["Hj"] == "" ? "0" : info.DicData["Hj"]);
                        decimal zgj = Convert.ToDecimal(info.DicData["Zgj"] == "" ? "0" : info.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                        // ixh numbers the listed other items from 1. With xh at 3, the first two
                        // listed items print as "3.1" and "3.2".
                        int ixh = 1;
                        foreach (DataBaseInterFace.Model.QingBiaoData info1 in gc.ListQtxm)
                        {
                            // Other-item rows with Xmlb "2" or "2.1" are left out of this list.
                            // Xmlb is read with the indexer here, so each other-item row must
                            // carry that key.
                            if (info1.DicData["Xmlb"] != "2" && info1.DicData["Xmlb"] != "2.1")
                            {
                                pdfCommon.AddToCell(table, (xh.ToString() + "." + ixh.ToString()), 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                                pdfCommon.AddToCell(table, info1.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont);
                                decimal hj1 = Convert.ToDecimal(info1.DicData["Hj"] == "" ? "0" : info1.DicData["Hj"]);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj1, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                                // Listed other items have no provisional-sum figure, so an empty
                                // cell keeps the row at four columns.
                                pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                                ixh++;
                            }
                        }
                        // The counter moves on only after all the nested items are printed, so the
                        // next top-level row gets the following number.
                        xh++;
                    }
                    else if (info.DicData["Fylb"] == "8")
                    {
                        // The code 8 row is the bid total. Its label covers the sequence and name
                        // columns, and it takes no sequence number.
                        pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
                        decimal hj = Convert.ToDecimal(info.DicData["Hj"] == "" ? "0" : info.DicData["Hj"]);
                        decimal zgj = Convert.ToDecimal(info.DicData["Zgj"] == "" ? "0" : info.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                    }
                    else
                    {
                        // The post-increment prints the current number and moves the counter on in
                        // one step, so the next numbered row gets the following value.
                        pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                        pdfCommon.AddToCell(table, info.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont);
                        decimal hj = Convert.ToDecimal(info.DicData["Hj"] == "" ? "0" : info.DicData["Hj"]);
                        decimal zgj = Convert.ToDecimal(info.DicData["Zgj"] == "" ? "0" : info.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                    }
                }
            }
            
            // The table goes into the section through the helper, and the section then ends its
            // page so the next section starts on a fresh page.
            pdfCommon.AddInSection(table, sect);
            sect.NewPage();
        }

        #endregion
	
		#region 清单
        /// <summary>
        /// Prints one composite unit price breakdown table per bill item, first for the item list
        /// and then for the measure list. DQInfo chooses the quantity field for each quota row and
        /// must not be null, because it is lower-cased before the compare.
        /// </summary>
        public static void WriteZhdj_LN(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            // 换页
            pdfCommon.NewPage(1);

            // Like the summary above, this is a section of the caller's chapter and appears only
            // when that chapter is added to the document.
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = 1;
            sect.Add(title);

            // The two line breaks after the name leave space before the first table.
            Paragraph bodyPara = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            bodyPara.Alignment = 0;
            sect.Add(bodyPara);

            // 生成工程项目汇总表		
            float[] widths2 = new float[] { 1f, 1f, 1f, 1f, 1f,1f,1f,1f,1f,1f,1f,1f, 1f,1f,1f };
            // A new table is made for each bill item so each item's breakdown stays a separate
            // block inside the section.
            PdfPTable table = null;

            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Only children typed as bill items are taken; if none match, this loop adds nothing
            // and the section holds just its title and heading.
            foreach (DataBaseInterFace.Model.QingBiaoData fbfxQd in gc.ListFbfx.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.fenBuFenXiangQD))
            {
                table = pdfCommon.CreatePDFTable(widths2);

                // The header row for the item is drawn with the table-header font, although the
                // helper's parameter is named tableFont.
                InsertXM_LN(pdfCommon, table, fbfxQd, tableHeaderFont);

                // A caption cell across all fifteen columns separates the item header from the
                // quota column headings.
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, Element.ALIGN_MIDDLE, tableFont);

                InsertDeBt_LN(pdfCommon, table, tableFont);

                InsertDeData_LN(pdfCommon, table, fbfxQd, tableFont, DQInfo);

                // The steps must run in this order because each helper adds cells to the same
                // table row by row.
                InsertClfMx_LN(gc, pdfCommon, table, fbfxQd, tableFont);

                // Each finished table is added to the section on its own before the next bill
                // item's table is started.
                pdfCommon.AddInSection(table, sect);
            }

            // Measure rows typed as bill items get the same table layout, after every item from
            // the main list.
            foreach (DataBaseInterFace.Model.QingBiaoData fbfxQd in gc.ListCsxm.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.fenBuFenXiangQD))
            {
                table = pdfCommon.CreatePDFTable(widths2);

                InsertXM_LN(pdfCommon, table, fbfxQd, tableHeaderFont);

                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, Element.ALIGN_MIDDLE, tableFont);

                InsertDeBt_LN(pdfCommon, table, tableFont);

                InsertDeData_LN(pdfCommon, table, fbfxQd, tableFont, DQInfo);

                InsertClfMx_LN(gc, pdfCommon, table, fbfxQd, tableFont);

                pdfCommon.AddInSection(table, sect);
            }

            // The page ends after the last table so the next section starts on a fresh page.
            sect.NewPage();
        }

        /// <summary>
        /// Writes the bill item's code, name, unit and quantity as one row whose spans are
        /// 2+2+2+3+2+1+1+2, which equals the fifteen columns.
        /// </summary>
        private static void InsertXM_LN(PdfCommon pdfCommon, PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, Font tableFont)
        {
            pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            // The code, name, unit and quantity are read with the indexer, so each bill item must
            // carry the Bh, Mc, Dw and Sl keys.
            pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 3, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
        }

        /// <summary>
        /// Writes the quota column headings. Five plain cells cover 1+2+1+1 columns, and two nested
        /// five-column tables for unit prices and totals take the last ten, making fifteen.
        /// </summary>
        private static void InsertDeBt_LN(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
        {
            pdfCommon.AddToCell(table, "定额编号", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "定额项目名称", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "定额单位", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);

            float[] nox = new float[] { 1f, 1f, 1f, 1f, 1f };
            // Each nested table has a title row across its five columns, then four cost headings
            // whose spans are 1+1+1+2. The data rows below use the same widths.
            PdfPTable subTable = pdfCommon.CreatePDFTable(nox);
            pdfCommon.AddToCell(subTable, "单价", 1, 5, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTable, "人工费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTable, "材料费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTable, "机械费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTable, "管理费和利润", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            // The unit-price group fills five columns of the outer row; the total group added next
            // fills the last five.
            pdfCommon.AddToCell(table, subTable, 1, 5);

            PdfPTable subTableTab = pdfCommon.CreatePDFTable(nox);
            pdfCommon.AddToCell(subTableTab, "合价", 1, 5, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTableTab, "人工费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTableTab, "材料费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTableTab, "机械费", 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(subTableTab, "管理费和利润", 1, 2, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, subTableTab, 1, 5);
        }

        /// <summary>
        /// Writes one row per quota under the bill item, then the subtotal row, the labour rate,
        /// the unpriced material cost and the item's composite unit price.
        /// </summary>
        private static void InsertDeData_LN(PdfCommon pdfCommon, PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            // The "d" values hold the current quota's unit prices and are overwritten each pass.
            // The sums hold quantity-weighted totals across all quotas.
            decimal dSl = 0, dRgf = 0, dClf = 0, dJxf = 0, dGlf = 0, dLr = 0, dZcf = 0, dFcf = 0, dRLDLFJC = 0,
                dSumRgf = 0, dSumClf = 0, dSumJxf = 0, zGlf = 0, zLr = 0, zFcf = 0, zJxf = 0;

            //定额数据
            foreach (DataBaseInterFace.Model.QingBiaoData deData in fbfxQd.Children.Where(o => o.DataType == DataBaseInterFace.Model.EnumDataType.fenBuFenXiangDE))
            {
                pdfCommon.AddToCell(table, deData.DicData["Bh"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, deData.DicData["Mc"], 1, 2, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, deData.DicData["Dw"], 1, 1, 1, Element.ALIGN_MIDDLE, tableFont);

                // The compare ignores case, so "dqnanjing" also selects the Sl field; any other
                // value uses Sl_Qd.
                if (DQInfo.ToLower() == "DQNanJing".ToLower())
                    dSl = WriteCommon.ConvertToDecimal(deData.DicData["Sl"]);
                else
                    dSl = WriteCommon.ConvertToDecimal(deData.DicData["Sl_Qd"]);

                // The quantity is shown as read, without rounding, unlike the computed totals.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dSl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                // Each price field goes through WriteCommon.ConvertToDecimal before
                // Convert.ToDecimal.
                dRgf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Rgf"]));
                dClf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Clf"]));
                dJxf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Jxf"]));
                dGlf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Glf"]));
                dLr = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Lr"]));
                dZcf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Zcf"]));
                dFcf = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Fcf"]));
                dRLDLFJC = Convert.ToDecimal(WriteCommon.ConvertToDecimal(deData.DicData["Rldlfjc"]));

                // The unit-price cells follow the heading order. The material cell shows Fcf plus
                // Rldlfjc, and the last cell adds Glf and Lr and spans two columns.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dRgf.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((dFcf + dRLDLFJC).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dJxf.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe((dGlf + dLr).ToString()), 1, 2, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);

                // The running sums add the unrounded products, so the subtotal can differ by a
                // cent from the sum of the rounded row cells.
                dSumRgf += Convert.ToDecimal(dRgf * dSl);
                dSumClf += Convert.ToDecimal(dClf * dSl);
                dSumJxf += Convert.ToDecimal(dJxf * dSl);
                zGlf += Convert.ToDecimal(dGlf * dSl);
                zLr += Convert.ToDecimal(dLr * dSl);
                zFcf += Convert.ToDecimal(dFcf * dSl);
                zJxf += Convert.ToDecimal(dRLDLFJC * dSl);

                // Each total is the unit price times the quantity, rounded to two places. With Sl
                // 2.5, Rgf 40, Glf 3 and Lr 1.5, the row shows 40 and 4.5 as unit prices and
                // 100.00 and 11.25 as totals.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRgf * dSl, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dFcf * dSl + dRLDLFJC * dSl, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dJxf * dSl, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dGlf * dSl + dLr * dSl, 2).ToString()), 1, 2, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
            }

            // The label on the left spans three columns and "小计" spans seven, so the four subtotal
            // cells, with spans 1+1+1+2, line up under the total columns.
            pdfCommon.AddToCell(table, "人工单价", 1, 3, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "小计", 1, 7, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dSumRgf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
            // The material subtotal adds zFcf and zJxf, matching the Fcf plus Rldlfjc shown in
            // each quota row's material cell.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zFcf + zJxf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dSumJxf, 2).ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zGlf + zLr, 2).ToString()), 1, 2, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, tableFont);

            // The labour rate comes from the bill item, not from its quotas, and is shown to four
            // decimal places with its unit appended.
            decimal dRgdj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Rgdj"]);
            // The rate cell spans three columns under the label above it; "未计价材料费" then takes
            // seven columns and its amount five.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dRgdj, 4).ToString()) + "元/工日", 1, 3, 2, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, "未计价材料费", 1, 7, 1, Element.ALIGN_MIDDLE, tableFont);
            // The unpriced material cost adds the bill item's Zcf and Sbf and is printed without
            // rounding.
            decimal dSumZcj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["Zcf"]) + WriteCommon.ConvertToDecimal(fbfxQd.DicData["Sbf"]);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dSumZcj.ToString()), 1, 5, 2, Element.ALIGN_MIDDLE, tableFont);
            // The last row's label spans ten columns. The composite unit price is the stored Dj
            // string passed straight to ConvertToJe, not a figure worked out from the rows above.
            pdfCommon.AddToCell(table, "清单项目综合单价", 1, 10, 1, Element.ALIGN_MIDDLE, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 2, Element.ALIGN_MIDDLE, tableFont);

        }

        #endregion
	}
}

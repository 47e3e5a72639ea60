/*
 * Renders a region's cost summary reports into the PDF with iTextSharp, through the PdfCommon
 * helper. Every writer calls pdfCommon.NewPage(1), takes its title and fonts from the Report
 * settings, and adds a "工程名称" line. It then fills a PdfPTable from the DicData string fields
 * (Fylb, Xmlb, Xh, Mc, Hj, Zgj) of QingBiaoData lists, reading an empty amount as zero.
 * WriteDxhz_TB_LN builds its own Chapter and adds it to pdfCommon.document itself. The other three
 * methods receive a Chapter and place their tables in a new Section of it.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Alvorio.CreatePdf
{
    ///<summary>
    ////报表生成类
    ///</summary>
    partial class WriteReport
    {
        #region 吉林省通化地区

        ///  "单位工程招标控制价汇总表_发包人发包系统专用"
        public static void WriteDxhz_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //重置页码，开始新页
            pdfCommon.NewPage(1);
            // Builds the project-level summary: one row for each xm.gGcList item with Lb == 3,
            // plus an optional total row. Each row's figures come from that item's ListDwhz,
            // ListQtxm and ListCsxm. The chapter is created here but only handed to
            // pdfCommon.document at the very end, after the table is complete.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            //标题行
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            chap.Add(para);
            //查询区域
            Phrase p1 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk p2 = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            p1.Add(p2);
            chap.Add(p1);
            //数据表格拼接
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f, 2f, 2f };
            Font fonth = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontd = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            //表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fonth);
            // The nested header has four columns. Its first row spans all four ("其中"), and its
            // second row holds the four breakdown labels. It is placed in the outer table across
            // four columns, so 3 + 4 header columns line up with the seven data cells per row.
            widths = new float[] { 2f, 2f, 2f, 2f };
            PdfPTable itable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(itable, "其中：(元)", 1, 4, 1, 5, fonth);
            pdfCommon.AddToCell(itable, "暂估价", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(itable, "安全文明施工费", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(itable, "规费", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(itable, "税金", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, itable, 1, 4);

            // Grand totals for the optional 合计 row. They add the unrounded values, and only the
            // final sum goes through MathRound(2), so a total can differ in its last digit from
            // the sum of the row figures printed above it.
            decimal zhhjAll = 0, sigfAll = 0, aqAll = 0, guifAll = 0, sjAll = 0;
            int k = 1;
            // Each item writes exactly seven cells, in header order: sequence, name, amount
            // (zhhj), 暂估价 (sigf), 安全文明施工费 (ag), 规费 (guif), 税金 (sj). Adding or dropping a cell here
            // would shift every later row of the table.
            foreach (Dwgc item in xm.gGcList.Where(s => s.Lb == 3))
            {
                // Per-item values restart at zero, so an item with no matching rows prints 0 in
                // that column.
                decimal zhhj = 0;
                decimal sigf = 0;
                decimal ag = 0;
                decimal guif = 0;
                decimal sj = 0;
                pdfCommon.AddToCell(table, k.ToString(), 1, 1, 1, 5, fontd);
                pdfCommon.AddToCell(table, item.DicData["Mc"], 1, 1, 0, 5, fontd, "");
               
                // The Fylb code picks the column. "8" is the amount, "5" 规费, "7" 税金 and "11"
                // 安全文明施工费, all read from Hj. "1" feeds the 暂估价 column from its Zgj field instead.
                // A non-numeric value makes Convert.ToDecimal throw a FormatException.
                foreach (QingBiaoData ds in item.ListDwhz)
                {
                    if (ds.DicData["Fylb"] == "8")
                    {
                        // These are plain assignments. If several summary rows share one code, the
                        // cell shows the last of them, while the running total adds every one.
                        zhhj = Convert.ToDecimal(ds.DicData["Hj"] == "" ? "0" : ds.DicData["Hj"]);
                        zhhjAll += zhhj;
                    }
                    if (ds.DicData["Fylb"] == "5")
                    {
                        guif = Convert.ToDecimal(ds.DicData["Hj"] == "" ? "0" : ds.DicData["Hj"]);
                        guifAll += guif;
                    }
                    if (ds.DicData["Fylb"] == "7")
                    {
                        sj = Convert.ToDecimal(ds.DicData["Hj"] == "" ? "0" : ds.DicData["Hj"]);
                        sjAll += sj;
                    }
                    if (ds.DicData["Fylb"] == "1")
                    {
                        sigf = Convert.ToDecimal(ds.DicData["Zgj"] == "" ? "0" : ds.DicData["Zgj"]);
                        sigfAll += sigf;
                    }
                    if (ds.DicData["Fylb"] == "11")
                    {
                        ag = Convert.ToDecimal(ds.DicData["Hj"] == "" ? "0" : ds.DicData["Hj"]);
                        aqAll += ag;
                    }
                }
                pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                // Other-project rows with Xmlb "2" are added on top of the Fylb "1" Zgj value.
                // Example: Zgj "100" and one such row with Hj "50" give sigf = 150, and sigfAll
                // grows by 150 as well.
                foreach(QingBiaoData qt in item.ListQtxm)
                {
                    // Xmlb is read here with the indexer, whereas the ListCsxm loop below reads it
                    // with TryGetValue.
                    if(qt.DicData["Xmlb"]== "2")
                    {
                        sigf += Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                        sigfAll += Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                    }
                }
                pdfCommon.AddToCell(table, sigf.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                foreach (QingBiaoData cs in item.ListCsxm)
                {
                    // A missing or empty Xmlb is normalised to "". Such a measure row matches no
                    // code and adds nothing.
                    string xmlb = null;
                    cs.DicData.TryGetValue("Xmlb", out xmlb);
                    if (string.IsNullOrEmpty(xmlb))
                    {
                        xmlb = "";
                    }
                    // Measure rows with Xmlb "1" add their Hj to ag after the Fylb "11" value, so
                    // the 安全文明施工费 cell combines both sources.
                    if (xmlb == "1")
                    {
                        ag += Convert.ToDecimal(cs.DicData["Hj"] == "" ? "0" : cs.DicData["Hj"]);
                        aqAll += Convert.ToDecimal(cs.DicData["Hj"] == "" ? "0" : cs.DicData["Hj"]);
                    }
                }
                pdfCommon.AddToCell(table, ag.MathRound(2).ToString(), 1, 1, 2, 5, fontd); 
                pdfCommon.AddToCell(table, guif.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                pdfCommon.AddToCell(table, sj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                k++;
            }
            // The total row is written only when ReportTableSum.IsPrint is set. Its label spans
            // two columns, covering sequence and name, which leaves five value cells. The label
            // uses the sum font, but the figures keep the content font.
            if(report.ReportTableSum.IsPrint)
            {
                Font fontf = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, fontf);
                pdfCommon.AddToCell(table, zhhjAll.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                pdfCommon.AddToCell(table, sigfAll.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                pdfCommon.AddToCell(table, aqAll.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                pdfCommon.AddToCell(table, guifAll.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                pdfCommon.AddToCell(table, sjAll.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
            }
            // The chapter goes to the document only after the table has been added to it, so all
            // of this report's content enters the document through the single Add below.
            chap.Add(table); // 添加表格
            //分页
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
        /// <summary>
        /// 单位/单项工程投标汇总表
        /// </summary>
        ///  "单位/单项工程投标汇总表_发包人发包系统专用"
        public static void WriteDwhz_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Renders one unit's bid summary into a new Section of the caller's chapter. It is a
            // four-column table built from gc.ListDwhz, with the ListQtxm rows listed under the
            // 分部分项 line. Nothing here adds chap to pdfCommon.document.
            pdfCommon.NewPage(1);
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //标题行
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sect.Add(para);
            Phrase p1 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk p2 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            p1.Add(p2);
            sect.Add(p1);
            //数据表格拼接
            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            Font fonth = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontd = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            //表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "汇总内容", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "其中：暂估价(元)", 1, 4, 1, 5, fonth);
            //单项综合合计中的 暂估价
            decimal xzgjz = 0;
            foreach (QingBiaoData cs in gc.ListCsxm)
            {
                string xmlb = null;
                cs.DicData.TryGetValue("Xmlb", out xmlb);
                if (string.IsNullOrEmpty(xmlb))
                {
                    xmlb = "";
                }
                if (xmlb == "1")
                {
                    xzgjz += Convert.ToDecimal(cs.DicData["Hj"] == "" ? "0" : cs.DicData["Hj"]);
                }
            }
            // seq numbers the top-level lines only. The total line and the dotted sub-lines never
            // advance it.
            int seq = 1;
            foreach (QingBiaoData row in gc.ListDwhz)
            {
                // Rows with Fylb "4" or "10" are left out of the table completely.
                if (row.DicData["Fylb"] != "4" && row.DicData["Fylb"] != "10")
                {
                    // A dot after the first character of Xh, as in "2.1", marks a sub-line that
                    // prints its own Xh instead of seq. A leading dot, as in ".1", makes IndexOf
                    // return 0, so that row takes the top-level branch.
                    if (row.DicData["Xh"].IndexOf(".") > 0)
                    {
                        pdfCommon.AddToCell(table, row.DicData["Xh"], 1, 1, 1, 5, fontd);
                        // The "2.1" line is shown as "其中：" plus its name, with the computed xzgjz
                        // in place of its own Hj.
                        if (row.DicData["Fylb"] == "2.1")
                        {
                            pdfCommon.AddToCell(table, "其中：" + row.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                            pdfCommon.AddToCell(table, xzgjz.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                        }
                        else
                        {
                            decimal zhhj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            pdfCommon.AddToCell(table, row.DicData["Mc"], 1, 1, 0, 5, fontd);
                            pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                        }
                        // Both sub-line branches share this 暂估价 cell, which comes from the row's
                        // own Zgj.
                        decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                    }
                    else
                    {
                        // After its own four cells, the 分部分项 line lists each ListQtxm row except
                        // Xmlb "2" and "2.1" beneath it, as seq.k with an empty 暂估价 cell. Example:
                        // with seq 1 and two such rows, the lines read 1, 1.1 and 1.2, and the
                        // next top-level line gets 2.
                        if (row.DicData["Fylb"] == "3")//分部分项
                        {
                            pdfCommon.AddToCell(table, seq.ToString(), 1, 1, 1, 5, fontd);
                            pdfCommon.AddToCell(table, row.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                            decimal hj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                            pdfCommon.AddToCell(table, hj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            int k = 1;
                            foreach (QingBiaoData qt in gc.ListQtxm)
                            {
                                if (qt.DicData["Xmlb"] != "2" && qt.DicData["Xmlb"] != "2.1")
                                {
                                    pdfCommon.AddToCell(table, seq + "." + k.ToString(), 1, 1, 1, 5, fontd);
                                    pdfCommon.AddToCell(table, qt.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                                    decimal zhhj = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                                    pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontd);
                                    k++;
                                }
                            }
                            seq++;
                        }
                        else if (row.DicData["Fylb"] == "8")//投标报价合计
                        {
                            // The total label spans the sequence and content columns, so only two
                            // value cells follow. This line keeps the current seq.
                            pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, 5, fontd);
                            decimal zhhj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                            pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                        }
                        else
                        {
                            // Any other top-level code takes the next seq number and its own Hj
                            // and Zgj.
                            pdfCommon.AddToCell(table, seq.ToString(), 1, 1, 1, 5, fontd);
                            pdfCommon.AddToCell(table, row.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                            decimal zhhj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                            pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            seq++;
                        }
                    }

                }
            }

            // The table enters the section through pdfCommon.AddInSection, and sect.NewPage then
            // starts the next content on a fresh page.
            pdfCommon.AddInSection(table, sect); // 添加表格
            sect.NewPage();
        }
        /// <summary>
        /// 单位/单项工程招标汇总表
        /// </summary>
        ///  "单位/单项工程招标汇总表_发包人发包系统专用"
        public static void WriteDwhz_BD_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Uses the same layout and row rules as WriteDwhz_LN. The only differences are the
            // total label 招标控制价合计 and the extra "" argument on the dotted sub-line's name cell, so
            // row-logic changes have to be made in both methods.
            pdfCommon.NewPage(1);
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            //标题行
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sect.Add(para);
            Phrase p1 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk p2 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            p1.Add(p2);
            sect.Add(p1);
            //数据表格拼接
            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            Font fonth = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontd = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            //表头
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "汇总内容", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, fonth);
            pdfCommon.AddToCell(table, "其中：暂估价(元)", 1, 4, 1, 5, fonth);
            //单项综合合计中的 暂估价
            decimal xzgjz = 0;
            // Gives the same xzgjz as in WriteDwhz_LN. It is computed before the row loop because
            // the "2.1" line can appear anywhere in ListDwhz.
            foreach (QingBiaoData cs in gc.ListCsxm)
            {
                string xmlb = null;
                cs.DicData.TryGetValue("Xmlb", out xmlb);
                if (string.IsNullOrEmpty(xmlb))
                {
                    xmlb = "";
                }
                if (xmlb == "1")
                {
                    xzgjz += Convert.ToDecimal(cs.DicData["Hj"] == "" ? "0" : cs.DicData["Hj"]);
                }
            }
            int seq = 1;
            foreach (QingBiaoData row in gc.ListDwhz)
            {
                if (row.DicData["Fylb"] != "4" && row.DicData["Fylb"] != "10")
                {
                    // Dotted Xh values print as-is and leave seq unchanged.
                    if (row.DicData["Xh"].IndexOf(".") > 0)
                    {
                        pdfCommon.AddToCell(table, row.DicData["Xh"], 1, 1, 1, 5, fontd);
                        if (row.DicData["Fylb"] == "2.1")
                        {
                            pdfCommon.AddToCell(table, "其中：" + row.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                            pdfCommon.AddToCell(table, xzgjz.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                        }
                        else
                        {
                            decimal zhhj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            pdfCommon.AddToCell(table, row.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                            pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                        }
                        decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                        pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                    }
                    else
                    {
                        if (row.DicData["Fylb"] == "3")//分部分项
                        {
                            pdfCommon.AddToCell(table, seq.ToString(), 1, 1, 1, 5, fontd);
                            pdfCommon.AddToCell(table, row.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                            decimal hj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                            pdfCommon.AddToCell(table, hj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            int k = 1;
                            // The nested other-project lines restart k at 1 for every 分部分项 line
                            // that reaches this loop.
                            foreach (QingBiaoData qt in gc.ListQtxm)
                            {
                                if (qt.DicData["Xmlb"] != "2" && qt.DicData["Xmlb"] != "2.1")
                                {
                                    pdfCommon.AddToCell(table, seq + "." + k.ToString(), 1, 1, 1, 5, fontd);
                                    pdfCommon.AddToCell(table, qt.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                                    decimal zhhj = Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                                    pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, fontd);
                                    k++;
                                }
                            }
                            seq++;
                        }
                        else if (row.DicData["Fylb"] == "8")//招标控制价合计
                        {
                            // The control-price total keeps its Hj and Zgj and does not advance
                            // seq.
                            pdfCommon.AddToCell(table, "招标控制价合计", 1, 2, 1, 5, fontd);
                            decimal zhhj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                            pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                        }
                        else
                        {
                            pdfCommon.AddToCell(table, seq.ToString(), 1, 1, 1, 5, fontd);
                            pdfCommon.AddToCell(table, row.DicData["Mc"], 1, 1, 0, 5, fontd, "");
                            decimal zhhj = Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);
                            decimal zgj = Convert.ToDecimal(row.DicData["Zgj"] == "" ? "0" : row.DicData["Zgj"]);
                            pdfCommon.AddToCell(table, zhhj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            pdfCommon.AddToCell(table, zgj.MathRound(2).ToString(), 1, 1, 2, 5, fontd);
                            seq++;
                        }
                    }

                }
            }
            pdfCommon.AddInSection(table, sect); // 添加表格
            sect.NewPage();
        }

        /// <summary>
        ///  分部分项工程量清单综合单价计算表
        /// </summary>
        /// "分部分项工程量清单综合单价计算表_发包人发包系统专用"
        public static void WriteZhdj_LN(Dwgc gc,  Chapter chap, Report report, PdfCommon pdfCommon, string DQInfo)
        {
            // Writes one composite unit-price table per bill item. It covers every ListFbfx row
            // with DataType QingDan first, then every ListCsxm row with DataType QingDan, all
            // inside one new section of chap. DQInfo is only passed through to InsertDeData_LN.
            pdfCommon.NewPage(1);
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph para = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            para.Alignment = Element.ALIGN_CENTER;
            sect.Add(para);

            // The trailing "\n\n" leaves blank lines between the project name and the first table.
            Paragraph para1 = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")" + "\n\n", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            para1.Alignment = Element.ALIGN_LEFT;
            sect.Add(para1);
            //数据表格拼接
            float[] widths = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            // A fresh table is created for every bill item, so each item is a separate PdfPTable.
            // If neither list has a QingDan row, the section holds only the title and the project
            // name.
            PdfPTable table = null;
            //表头
            Font fonth = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontd = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (QingBiaoData dw in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
            {
                // The helpers append to the same table in call order, so reordering the calls
                // reorders the rows. InsertXM_LN is the only helper that receives the header font.
                table = pdfCommon.CreatePDFTable(widths);
                #region 表格内容
                InsertXM_LN(pdfCommon, table, dw, fonth);
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, 5, fontd);
                InsertDeBt_LN(pdfCommon, table, fontd);
                InsertDeData_LN(pdfCommon, table, dw, fontd, DQInfo);
                InsertClfMx_LN(gc, pdfCommon, table, dw, fontd);
                pdfCommon.AddInSection(table, sect);
                #endregion


            }
            // Measure items go through the same call sequence, so their tables follow all of the
            // 分部分项 tables in the section.
            foreach (QingBiaoData dw in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
            {
                table = pdfCommon.CreatePDFTable(widths);
                #region 表格内容
                InsertXM_LN(pdfCommon, table, dw, fonth);
                pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 15, 1, 5, fontd);
                InsertDeBt_LN(pdfCommon, table, fontd);
                InsertDeData_LN(pdfCommon, table, dw, fontd, DQInfo);
                InsertClfMx_LN(gc, pdfCommon, table, dw, fontd);
                pdfCommon.AddInSection(table, sect);
                #endregion
            }
            // The page break comes only after every bill table has been added, so the tables run
            // on continuously and whatever follows begins on a new page.
            sect.NewPage();
        }
        #endregion 
    }
}

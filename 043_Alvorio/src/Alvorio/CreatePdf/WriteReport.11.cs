/*
 * Builds cost-summary pages of a PDF report with iTextSharp. Four writers each build a chapter
 * with a centred title, a 工程名称 line and a five-column amount table, add a totals row when the
 * Report enables it, then end the chapter with a page break and add it to pdfCommon.document. They
 * list gGcList entries at Lb 2 or Lb 3, and each pair differs only in its totals label. A fifth
 * writer fills a section of a caller-supplied chapter with a four-column fee summary for one unit
 * project, picking and numbering fee lines by its 2016 fee scheme. Layout and number formatting go
 * through PdfCommon and WriteCommon.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static writers. Each takes the parsed project data, a Report that supplies the
    /// title, fonts and the totals switch, and the PdfCommon wrapper whose document receives the
    /// output. No state is kept between calls.
    /// </summary>
    class WriteReport
    {
        #region 项目汇总
        /// <summary>
        /// Writes the project-level summary. There is one row per gGcList entry with Lb 2: its
        /// amount comes from the entry's own Zzj, while its 暂估价 and 安全文明施工费 are summed over the
        /// entry's Children.
        /// </summary>
        public static void WriteXmhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The chapter collects the title, the name line and the table. iText writes it only
            // when it is added to the document at the end, so every addition has to happen before
            // that call.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            iTextSharp.text.Paragraph paragraph1 = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // Alignment 1 is iText's centre alignment, so the report title is centred above the
            // table.
            paragraph1.Alignment = 1;
            chap.Add(paragraph1);
            // The name line uses a fixed 9-point 宋体 font instead of the Report fonts, so only the
            // title and the table follow the Report settings.
            iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            iTextSharp.text.Chunk chunk1 = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            phrase1.Add(chunk1);
            chap.Add(phrase1);
            // These are relative widths for five columns: number, name, amount and the two
            // breakdown amounts. The name column gets 5 of 15 parts, a third of the table width.
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f };
            Font tableprehead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableprefont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, tableprehead);
            // The breakdown heading is a nested two-column table. Its first cell spans both
            // columns above the two labels, and the whole subtable fills the last two header
            // columns, so one header row shows 其中 over 暂估价 and 安全文明施工费.
            widths = new float[] { 2f, 2f };
            PdfPTable subtable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(subtable, "其中：(元)", 1, 2, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "暂估价", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "安全文明施工费", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, subtable, 1, 2);        

            // Running totals for the optional sum row. They start at zero, so an empty list still
            // yields a sum row of zero amounts when that row is enabled.
            decimal zongheji = 0;
            decimal zongzgj = 0;
            decimal zongAqwmf = 0;
            // bh numbers the printed rows from 1 in list order. Entries that fail the Lb filter do
            // not advance it.
            int bh = 1;
            
            //工程
            foreach (Dwgc dwgc in xm.gGcList.Where(s => s.Lb == 2))
            {
                // Each row writes five cells in header order: number, name, amount, then the two
                // breakdown amounts.
                pdfCommon.AddToCell(table, (bh++).ToString(), 1, 1, 1, 5, tableprefont); 
                pdfCommon.AddToCell(table, dwgc.DicData["Mc"], 1, 1, 0, 5, tableprefont);
                // The row amount is Zzj rounded to 2 places, and the same value goes into the
                // grand total. For example, rows with Zzj 1000.00 and 2500.50 give a total of
                // 3500.50.
                decimal heji = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Zzj"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji.ToString()), 1, 1, 2, 5, tableprefont);
                decimal subzgj = 0;
                decimal subaqwmf = 0;
                // The breakdown amounts are not read from the entry itself but summed over every
                // child, with each child value rounded to 4 places first. Children with Zgj 100.5
                // and 200.25 give 300.75; with no children both amounts stay 0.
                foreach (Dwgc subgc in dwgc.Children)
                {
                    
                    subzgj += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(subgc.DicData["Zgj"]), 4);
                    subaqwmf += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(subgc.DicData["Aqwmf"]), 4);
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subzgj.ToString()), 1, 1, 2, 5, tableprefont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subaqwmf.ToString()), 1, 1, 2, 5, tableprefont);
                // Totals accumulate exactly the values printed in this row, so the sum row matches
                // the sum of the row figures before formatting.
                zongheji += heji;
                zongzgj += subzgj;
                zongAqwmf += subaqwmf;
            }
           
            // The sum row is written only when the Report asks for it; the totals are computed
            // either way.
            if (report.ReportTableSum.IsPrint)
            {
                Font font = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label is passed 2 where the number and name cells pass 1, so together with
                // the three amounts this row lines up with the five columns.
                pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongheji.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongzgj.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongAqwmf.ToString()), 1, 1, 2, 5, font);
            }

            // The order matters: the table joins the chapter, a page break ends it, and only then
            // is the chapter handed to the document.
            chap.Add(table);
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
        #endregion

        #region 项目汇总（变电）
        /// <summary>
        /// Any change to rows, rounding or header in WriteXmhz_GX has to be repeated here, because
        /// this writer duplicates that code line for line apart from its sum-row label.
        /// </summary>
        public static void WriteXmhz_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);

            iTextSharp.text.Paragraph paragraph1 = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph1.Alignment = 1;
            chap.Add(paragraph1);
            iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            iTextSharp.text.Chunk chunk1 = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            phrase1.Add(chunk1);
            chap.Add(phrase1);
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f };
            Font tableprehead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableprefont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, tableprehead);
            widths = new float[] { 2f, 2f };
            PdfPTable subtable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(subtable, "其中：(元)", 1, 2, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "暂估价", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "安全文明施工费", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, subtable, 1, 2);  

            decimal zongheji = 0;
            decimal zongzgj = 0;
            decimal zongAqwmf = 0;
            int bh = 1;
            
            //工程
            foreach (Dwgc dwgc in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(table, (bh++).ToString(), 1, 1, 1, 5, tableprefont); 
                pdfCommon.AddToCell(table, dwgc.DicData["Mc"], 1, 1, 0, 5, tableprefont);
                decimal heji = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Zzj"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji.ToString()), 1, 1, 2, 5, tableprefont);
                decimal subzgj = 0;
                decimal subaqwmf = 0;
                // As in WriteXmhz_GX, child values are rounded to 4 places before summing, while
                // the row's own amount uses 2.
                foreach (Dwgc subgc in dwgc.Children)
                {
                    
                    subzgj += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(subgc.DicData["Zgj"]), 4);
                    subaqwmf += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(subgc.DicData["Aqwmf"]), 4);
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subzgj.ToString()), 1, 1, 2, 5, tableprefont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(subaqwmf.ToString()), 1, 1, 2, 5, tableprefont);
                zongheji += heji;
                zongzgj += subzgj;
                zongAqwmf += subaqwmf;
            }


            if (report.ReportTableSum.IsPrint)
            {
                Font font = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "招标控制价合计", 1, 2, 1, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongheji.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongzgj.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongAqwmf.ToString()), 1, 1, 2, 5, font);
            }

            chap.Add(table);
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
        #endregion

        #region 单项工程汇总
        /// <summary>
        /// Writes the single-item summary from gGcList entries with Lb 3. Unlike the project
        /// summary, each row reads Zgj and Aqwmf directly from the entry instead of summing its
        /// children.
        /// </summary>
        public static void WriteDxhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);

            iTextSharp.text.Paragraph paragraph1 = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph1.Alignment = 1;
            chap.Add(paragraph1);
            iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            iTextSharp.text.Chunk chunk1 = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            phrase1.Add(chunk1);
            chap.Add(phrase1);
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f };
            Font tableprehead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableprefont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableprehead);
            // The name header reads 单位工程名称 here, where the project summaries use 单项工程名称; the rest
            // of the header is the same.
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, tableprehead);
            widths = new float[] { 2f, 2f };
            PdfPTable subtable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(subtable, "其中：(元)", 1, 2, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "暂估价", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "安全文明施工费", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, subtable, 1, 2);       

            decimal zongheji = 0;
            decimal zongzgj = 0;
            decimal zongAqwmf = 0;
            int bh = 1;
            
            //工程
            foreach (Dwgc dwgc in xm.gGcList.Where(s => s.Lb == 3))
            {
                // Only Lb 3 entries reach this point, so entries at other levels in the same list
                // neither print nor advance bh.
                pdfCommon.AddToCell(table, (bh++).ToString(), 1, 1, 1, 5, tableprefont); 
                pdfCommon.AddToCell(table, dwgc.DicData["Mc"], 1, 1, 0, 5, tableprefont);
                decimal heji = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Zzj"]), 2);
                // All three amounts use 2-place rounding. For example, Zzj 1200.00, Zgj 300.00 and
                // Aqwmf 45.60 print as they are and add those values to the three totals.
                decimal zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Zgj"]), 2);
                decimal Aqwmf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Aqwmf"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji.ToString()), 1, 1, 2, 5, tableprefont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj.ToString()), 1, 1, 2, 5, tableprefont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Aqwmf.ToString()), 1, 1, 2, 5, tableprefont);
                zongheji += heji;
                zongzgj += zgj;
                zongAqwmf += Aqwmf;
            }
           
            if (report.ReportTableSum.IsPrint)
            {
                Font font = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The same label as WriteXmhz_GX; WriteDxhz_BD_GX below prints 招标控制价合计 here
                // instead.
                pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongheji.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongzgj.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongAqwmf.ToString()), 1, 1, 2, 5, font);
            }

            chap.Add(table);
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
        #endregion    

        #region 单项工程汇总(变电)
        /// <summary>
        /// Mirrors WriteDxhz_GX row for row, including Lb 3 selection and 2-place rounding, so
        /// edits to one should be copied to the other.
        /// </summary>
        public static void WriteDxhz_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);

            iTextSharp.text.Paragraph paragraph1 = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph1.Alignment = 1;
            chap.Add(paragraph1);
            iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            iTextSharp.text.Chunk chunk1 = new iTextSharp.text.Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            phrase1.Add(chunk1);
            chap.Add(phrase1);
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 3f };
            Font tableprehead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableprefont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, tableprehead);
            widths = new float[] { 2f, 2f };
            PdfPTable subtable = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(subtable, "其中：(元)", 1, 2, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "暂估价", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(subtable, "安全文明施工费", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, subtable, 1, 2); 

            decimal zongheji = 0;
            decimal zongzgj = 0;
            decimal zongAqwmf = 0;
            int bh = 1;

            //工程
            foreach (Dwgc dwgc in xm.gGcList.Where(s => s.Lb == 3))
            {
                pdfCommon.AddToCell(table, (bh++).ToString(), 1, 1, 1, 5, tableprefont);
                pdfCommon.AddToCell(table, dwgc.DicData["Mc"], 1, 1, 0, 5, tableprefont);
                decimal heji = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Zzj"]), 2);
                decimal zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Zgj"]), 2);
                decimal Aqwmf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dwgc.DicData["Aqwmf"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji.ToString()), 1, 1, 2, 5, tableprefont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zgj.ToString()), 1, 1, 2, 5, tableprefont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Aqwmf.ToString()), 1, 1, 2, 5, tableprefont);
                zongheji += heji;
                zongzgj += zgj;
                zongAqwmf += Aqwmf;
            }


            if (report.ReportTableSum.IsPrint)
            {
                Font font = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "招标控制价合计", 1, 2, 1, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongheji.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongzgj.ToString()), 1, 1, 2, 5, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(zongAqwmf.ToString()), 1, 1, 2, 5, font);
            }

            chap.Add(table);
            chap.NewPage();

            pdfCommon.document.Add(chap);
        }
        #endregion   

        #region 单位工程汇总（清标用）
        /// <summary>
        /// Writes the fee summary of one unit project, gc, into a new section of the caller's
        /// chapter. ListJjcx supplies second-level items that serve as group headings, and ListDwhz
        /// supplies the fee lines, which are placed under a heading when QfID equals its Fydm.
        /// Unlike the summary writers, this method never adds chap to pdfCommon.document itself.
        /// </summary>
        public static void WriteDwhz_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            // The section takes the role the chapter plays in the summary writers: the title, the
            // name line and the table all go into it.
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            iTextSharp.text.Paragraph paragraph1 = new iTextSharp.text.Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph1.Alignment = 1;
            section.Add(paragraph1);
            iTextSharp.text.Phrase phrase1 = new iTextSharp.text.Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            // The name line shows gc.Mc, the unit project's own name, not the project name the
            // summary writers use.
            iTextSharp.text.Chunk chunk1 = new iTextSharp.text.Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, 0, iTextSharp.text.Color.BLACK));
            phrase1.Add(chunk1);
            section.Add(phrase1);
            // Four columns (number, content, amount and remark) with widths 1:4:2:2, so the
            // content column gets 4 of 9 parts.
            float[] widths = new float[] { 1f, 4f, 2f, 2f };
            Font tableprehead = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableprefont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "汇总内容", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, tableprehead);
            pdfCommon.AddToCell(table, "备注", 1, 4, 1, 5, tableprehead);

            //2016版
            string sKey=gc.DicData["Qdgf"];
            // keyArray and bh are declared once but reassigned for every matched fee line, so bh
            // never carries a number from one line into the next.
            string[] keyArray;
            string bh;
            foreach (QingBiaoData dwgc in gc.ListJjcx)
            {
                //第二层
                foreach (QingBiaoData dwgc1 in dwgc.Children)
                {
                    // Each second-level ListJjcx item first prints a heading row of four cells
                    // with only Fymc filled in. The top-level items themselves print nothing.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableprefont);
                    pdfCommon.AddToCell(table, dwgc1.DicData["Fymc"], 1, 1, 0, 5, tableprefont, "");
                     pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableprefont);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, tableprefont);
                    //通过dic去获取该明细下的配 置信息。
                    foreach (QingBiaoData data in gc.ListDwhz)
                    {
                        // The whole ListDwhz list is scanned for every heading, and matching lines
                        // print beneath it in list order. A line that matches no heading is never
                        // printed, and one that matches several headings prints under each.
                        if (data.DicData["QfID"] == dwgc1.DicData["Fydm"])
                        {
                            // Fee lines print only for the Qdgf values 2016一般 and 2016简易; for any
                            // other value the section holds just the heading rows.
                            if (sKey == "2016一般")
                            {
                                 // The 2016一般 scheme shows nine Fylb codes and renumbers them as
                                 // 1→1, 2→1.1, 3→2, 4→2.1, 5→3, 6→4, 8→5, 15→6 and 21→7. A line
                                 // with Fylb 7 is skipped because 7 is not in this list.
                                 keyArray = new string[] {"1","2","3","4","5","6","8","15","21"};
                                 bh = "";
                                if (Array.IndexOf(keyArray, data.DicData["Fylb"]) >= 0 && !(data.DicData["Fylb"] == "0" && (data.DicData["Mc"].Contains("总造价") || data.DicData["Mc"].Contains("报价"))))
                                    {
                                    // Every code in keyArray has a case, so once the IndexOf check
                                    // passes, bh is always set to a non-empty number.
                                    switch( data.DicData["Fylb"])
                                    {
                                        case "1":
                                            bh = "1";
                                            break;
                                        case "2":
                                            bh = "1.1";
                                            break;
                                        case "3":
                                            bh = "2";
                                            break;
                                        case "4":
                                            bh = "2.1";
                                            break;
                                        case "5":
                                            bh = "3";
                                            break;
                                        case "6":
                                            bh = "4";
                                            break;
                                        case "8":
                                            bh = "5";
                                            break;
                                        case "15":
                                            bh = "6";
                                            break;
                                        case "21":
                                            bh = "7";
                                            break;
                                    }
                                    pdfCommon.AddToCell(table, bh, 1, 1, 1, 5, tableprefont);
                                    // The line numbered 7 gets =1+2+3+4+5+6 appended to its name,
                                    // so a line whose Mc is 合计 prints as 合计=1+2+3+4+5+6.
                                    if (bh == "7")
                                    {
                                        pdfCommon.AddToCell(table, data.DicData["Mc"]+"=1+2+3+4+5+6", 1, 1, 0, 5, tableprefont, "");
                                    }
                                    else
                                    {
                                        pdfCommon.AddToCell(table, data.DicData["Mc"], 1, 1, 0, 5, tableprefont, "");
                                    }
                                    // Hj is formatted as given, without the rounding the summary
                                    // writers apply. Bz fills the remark column, which completes
                                    // the four cells of the row.
                                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(data.DicData["Hj"]), 1, 1, 2, 5, tableprefont);
                                    pdfCommon.AddToCell(table, data.DicData["Bz"], 1, 1, 0, 5, tableprefont);
                                }
                            }
                            else if (sKey == "2016简易")
                            {
                                // The 2016简易 scheme uses code 7 in place of 8 and renumbers as
                                // 1→1, 2→1.1, 3→2, 4→2.1, 5→3, 6→4, 7→5, 15→5.1 and 21→6. A line
                                // with Fylb 8, shown under 2016一般, is skipped here.
                                keyArray = new string[] { "1", "2", "3", "4", "5", "6", "7", "15", "21" };
                                bh = "";
                                if (Array.IndexOf(keyArray, data.DicData["Fylb"]) >= 0)
                                {
                                    if (!(data.DicData["Fylb"] == "0" && (data.DicData["Mc"].Contains("总造价") || data.DicData["Mc"].Contains("报价"))))
                                    {
                                        switch (data.DicData["Fylb"])
                                        {
                                            case "1":
                                                bh = "1";
                                                break;
                                            case "2":
                                                bh = "1.1";
                                                break;
                                            case "3":
                                                bh = "2";
                                                break;
                                            case "4":
                                                bh = "2.1";
                                                break;
                                            case "5":
                                                bh = "3";
                                                break;
                                            case "6":
                                                bh = "4";
                                                break;
                                            case "7":
                                                bh = "5";
                                                break;
                                            case "15":
                                                bh = "5.1";
                                                break;
                                            case "21":
                                                bh = "6";
                                                break;

                                        }
                                        pdfCommon.AddToCell(table, bh, 1, 1, 1, 5, tableprefont);
                                        // Code 15 (number 5.1) always prints the fixed label
                                        // 其中：增值税 instead of its Mc. The line numbered 6 gets
                                        // =1+2+3+4+5 appended, one term fewer than in the 2016一般
                                        // scheme.
                                        if (bh =="5.1")
                                        {
                                            pdfCommon.AddToCell(table, "其中：增值税" , 1, 1, 0, 5, tableprefont);
                                        }
                                        else if (bh =="6")
                                        {
                                            pdfCommon.AddToCell(table, data.DicData["Mc"]+"=1+2+3+4+5", 1, 1, 0, 5, tableprefont, "");
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(table, data.DicData["Mc"], 1, 1, 0, 5, tableprefont, "");
                                        }
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(data.DicData["Hj"]), 1, 1, 2, 5, tableprefont);
                                        pdfCommon.AddToCell(table, data.DicData["Bz"], 1, 1, 0, 5, tableprefont);
                                    }
                                }
                            }
                        }
                    }
                }
        }
            // The table goes into the section only after all rows are added. The page break then
            // ends the section, so whatever follows starts on a new page.
            pdfCommon.AddInSection(table, section);
            section.NewPage();
        }
        #endregion    
    }
}

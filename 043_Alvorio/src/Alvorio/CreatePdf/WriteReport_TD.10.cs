/*
 * Builds the summary tables of a cost report as iTextSharp PDF content: project-level lists of
 * sub-projects, and a per-unit list of fee lines. Each of the four project-level methods creates a
 * chapter with a centered title and a project-name line. It then builds a five-column table whose
 * header nests a two-column sub-table, adds one row per filtered entry of xm.gGcList while keeping
 * running totals, optionally adds a total row, and finally adds the chapter to pdfCommon.document.
 * WriteDwhz_GX instead places a section into a chapter supplied by the caller and adds nothing to
 * the document itself, so the caller must add that chapter afterwards. Fonts and titles come from
 * the Report settings, except the fixed 9-point 宋体 name line.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds no fields; each method writes through the PdfCommon passed in, so separate calls share
    /// no state inside this class.
    /// </summary>
    class WriteReport_TD
    {

        #region 工序汇总
        /// <summary>
        /// Writes the project summary for entries with Lb equal to 2. Each row holds a running
        /// number from 1, the entry's name, its Zzj amount, and two amounts summed over its
        /// Children (Zgj and Aqwmf). The three amounts are also accumulated for the optional total
        /// row labelled 投标报价合计. With no matching entries the table holds only its header and, if
        /// enabled, a total row of zeros.
        /// </summary>
        public static void WriteXmhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            // The chapter collects everything built below and is added to the document only in the
            // last step, so none of it reaches the document if an exception occurs partway
            // through.
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            // Title text and font come entirely from report.ReportTitle; the title is centered and
            // is the first element of the chapter.
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            chap.Add(paraTitle);

            // The name line uses a fixed 9-point 宋体 font whatever the report settings are; the
            // name chunk is appended to the label phrase so both print on one line.
            Phrase para2 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk children = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            para2.Add(children);

            chap.Add(para2);

            // Relative widths for number, name, total amount and the two breakdown amounts; only
            // the proportions matter, so the name column is five times as wide as the number
            // column.
            float[] widths = { 1, 5, 3, 3, 3 };

            // Header cells use font and body cells use font9, both taken from the report's table
            // settings.
            Font font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font9 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, font);
            // The breakdown header is its own two-column table: a caption followed by the
            // sub-headers 暂估价 and 安全文明施工费. Each data row adds five cells, so the three header text
            // cells plus this nested table must fill five columns, which means the nested table
            // sits over the last two.
            float[] widths1 = { 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            pdfCommon.AddToCell(table1, "其中：(元)", 1, 2, 1, 5, font);
            pdfCommon.AddToCell(table1, "暂估价", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table1, "安全文明施工费", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, table1, 1, 2);

            // Totals for the sum row; they add exactly the values printed in each row.
            decimal heji_Tbbj = 0, heji_Aqwmsgf = 0, heji_Zgj = 0;
            int i = 1;
            // Only entries with Lb == 2 are listed, in their gGcList order; i numbers only those,
            // so filtered-out entries leave no gaps in the numbering.
            foreach (Dwgc dw in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, font9);
                pdfCommon.AddToCell(table, dw.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);

                // Zzj is rounded to two places before it is shown and before it joins heji_Tbbj,
                // so the total equals the sum of the printed amounts.
                decimal Zzj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zzj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);

                // Reset for each entry, because these two amounts are built from the entry's
                // children rather than read from the entry itself.
                decimal Aqwmsgf = 0, Zgj = 0;
                foreach (Dwgc d in dw.Children)
                {
                    // Each child's value is rounded to four places before it is added, and the sum
                    // is not rounded to two afterwards. For example, children with Zgj of 10.12341
                    // and 5.00002 give 15.1234, which is passed as text to ConvertToJe. An entry
                    // with no children shows zero in both columns.
                    Zgj += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(d.DicData["Zgj"]), 4);
                    Aqwmsgf += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(d.DicData["Aqwmf"]), 4);
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                heji_Tbbj += Zzj; heji_Zgj += Zgj; heji_Aqwmsgf += Aqwmsgf;
            }
            // The total row is written only when the sum settings ask for it. Its label stands
            // where the number and name columns are, so the three totals line up under their
            // amount columns.
            if (report.ReportTableSum.IsPrint)
            {
                Font font10 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Tbbj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
            }
            chap.Add(table);

            // Puts a page break at the end of the chapter so later content starts on a fresh page;
            // it must come before the chapter is added to the document.
            chap.NewPage();
            // Adding the chapter renders everything collected above into pdfCommon.document.
            pdfCommon.document.Add(chap);
        }
        /// <summary>
        /// Matches WriteXmhz_GX step for step, including the Lb == 2 filter and the child sums;
        /// only the total row label differs. A change to the layout or arithmetic of either method
        /// has to be repeated in the other so the two reports stay alike.
        /// </summary>
        public static void WriteXmhz_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            chap.Add(paraTitle);

            Phrase para2 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk children = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            para2.Add(children);

            chap.Add(para2);

            float[] widths = { 1, 5, 3, 3, 3 };

            Font font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font9 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, font);
            float[] widths1 = { 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            pdfCommon.AddToCell(table1, "其中：(元)", 1, 2, 1, 5, font);
            pdfCommon.AddToCell(table1, "暂估价", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table1, "安全文明施工费", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, table1, 1, 2);

            decimal heji_Tbbj = 0, heji_Aqwmsgf = 0, heji_Zgj = 0;
            int i = 1;
            // Same filter and numbering as WriteXmhz_GX: only Lb == 2 entries, numbered from 1.
            foreach (Dwgc dw in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, font9);
                pdfCommon.AddToCell(table, dw.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);

                decimal Zzj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zzj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);

                decimal Aqwmsgf = 0, Zgj = 0;
                // The breakdown amounts again come from the children, each rounded to four places
                // before summing.
                foreach (Dwgc d in dw.Children)
                {
                    Zgj += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(d.DicData["Zgj"]), 4);
                    Aqwmsgf += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(d.DicData["Aqwmf"]), 4);
                }
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                heji_Tbbj += Zzj; heji_Zgj += Zgj; heji_Aqwmsgf += Aqwmsgf;
            }
            if (report.ReportTableSum.IsPrint)
            {
                Font font10 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // This label is the only difference from the output of WriteXmhz_GX.
                pdfCommon.AddToCell(table, "招标控制价合计", 1, 2, 1, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Tbbj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
            }
            chap.Add(table);

            chap.NewPage();
            pdfCommon.document.Add(chap);
        }

        /// <summary>
        /// 简易输出单项工程清单汇总 工序
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteDxhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            chap.Add(paraTitle);

            Phrase para = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk children = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            para.Add(children);
           chap.Add(para);

            float[] widths = { 1, 5, 3, 3, 3 };

            Font font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font9 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, font);
            // The name column is headed 单位工程名称 here, while the Lb == 2 summaries use 单项工程名称.
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, font);
            float[] widths1 = { 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            pdfCommon.AddToCell(table1, "其中：(元)", 1, 2, 1, 5, font);
            pdfCommon.AddToCell(table1, "暂估价", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table1, "安全文明施工费", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, table1, 1, 2);

            decimal heji_Tbbj = 0, heji_Aqwmsgf = 0, heji_Zgj = 0;
            int i = 1;
            // Unlike the two summaries above, this one lists entries with Lb == 3 and reads all
            // three amounts from each entry itself, without looking at its children.
            foreach (Dwgc dw in xm.gGcList.Where(s => s.Lb == 3))
            {
                pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, font9);
                pdfCommon.AddToCell(table, dw.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                decimal Zzj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);
                // Rounding all three amounts to two places before summing keeps the total row
                // equal to the sum of the printed values. For example, rows of 100.004 and 200.004
                // show 100.00 and 200.00 and total 300.00; summing the raw values first would give
                // 300.008, which would print as 300.01.
                decimal Zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zgj"]), 2);
                decimal Aqwmsgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Aqwmf"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zzj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                heji_Tbbj += Zzj; heji_Zgj += Zgj; heji_Aqwmsgf += Aqwmsgf;
            }
            if (report.ReportTableSum.IsPrint)
            {
                Font font10 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // WriteDxhz_BD_GX differs from this method only in this label.
                pdfCommon.AddToCell(table, "投标报价合计", 1, 2, 1, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Tbbj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
            }
            chap.Add(table);

            chap.NewPage();
            pdfCommon.document.Add(chap);
        }

        /// <summary>
        /// 简易输出单项工程清单汇总 工序 招标
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteDxhz_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            chap.Add(paraTitle);

            Phrase para = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk children = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            para.Add(children);
            chap.Add(para);

            float[] widths = { 1, 5, 3, 3, 3 };

            Font font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font9 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "单位工程名称", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, font);
            float[] widths1 = { 2, 2 };
            PdfPTable table1 = pdfCommon.CreatePDFTable(widths1);
            pdfCommon.AddToCell(table1, "其中：(元)", 1, 2, 1, 5, font);
            pdfCommon.AddToCell(table1, "暂估价", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table1, "安全文明施工费", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, table1, 1, 2);

            decimal heji_Tbbj = 0, heji_Aqwmsgf = 0, heji_Zgj = 0;
            int i = 1;
            // Same Lb == 3 filter and two-place rounding of each entry's own amounts as
            // WriteDxhz_GX.
            foreach (Dwgc dw in xm.gGcList.Where(s => s.Lb == 3))
            {
                pdfCommon.AddToCell(table, (i++).ToString(), 1, 1, 1, 5, font9);
                pdfCommon.AddToCell(table, dw.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                decimal Zzj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);
                decimal Zgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zgj"]), 2);
                decimal Aqwmsgf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Aqwmf"]), 2);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zzj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                heji_Tbbj += Zzj; heji_Zgj += Zgj; heji_Aqwmsgf += Aqwmsgf;
            }
            if (report.ReportTableSum.IsPrint)
            {
                Font font10 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // This label is the only difference from the output of WriteDxhz_GX.
                pdfCommon.AddToCell(table, "招标控制价合计", 1, 2, 1, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Tbbj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Zgj.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji_Aqwmsgf.ToString()), 1, 1, Element.ALIGN_RIGHT, 5, font10);
            }
            chap.Add(table);

            chap.NewPage();
            pdfCommon.document.Add(chap);
        }
        #endregion

        #region 单位工程汇总
        /// <summary>
        /// Writes one unit's fee summary as a section of the caller's chapter. The table holds a
        /// heading row, then the unit's top-level fee lines (QfID "0"), then, for each child of
        /// each ListJjcx entry, a caption row followed by the fee lines whose QfID matches that
        /// child's Fydm. Which fee lines appear, and the numbers printed for them, depend on the
        /// unit's Qdgf value.
        /// </summary>
        public static void WriteDwhz_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The section is created inside chap, so it appears wherever the caller later adds
            // that chapter.
            Section sect = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph paraTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paraTitle.Alignment = Element.ALIGN_CENTER;
            sect.Add(paraTitle);

            Phrase para2 = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            // The name line shows the unit's own Mc, not the project name used by the summaries
            // above.
            Chunk children = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            para2.Add(children);

            sect.Add(para2);

            // Four columns: number, content, amount and remark; every row after the header adds
            // exactly four cells.
            float[] widths = { 1, 4, 2, 2 };

            Font font = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font9 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "汇总内容", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, font);
            pdfCommon.AddToCell(table, "备注", 1, 4, 1, 5, font);
            // Qdgf selects the layout. "2016一般" and "2016简易" each have their own list of shown fee
            // kinds and their own numbering; any other value prints no fee lines, leaving only the
            // heading row and the caption rows.
            string qdgf = gc.DicData["Qdgf"];
            // A fixed heading row, with the title text in the content column and the other three
            // cells blank.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font9);
            pdfCommon.AddToCell(table, "单位工程汇总表", 1, 1, 1, 5, font9);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font9);
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font9);
            
            // Rows follow the order of ListDwhz; the numbers assigned below are only printed
            // labels and do not reorder anything.
            foreach (QingBiaoData qb in gc.ListDwhz.Cast<QingBiaoData>())
            {
                //只显示单位工程造价的费用项
                if (qb.DicData["QfID"] == "0")
                {
                    if (qdgf == "2016一般")
                    {
                        //排序
                        string[] display = { "1", "2", "3", "4", "5", "6", "8", "15", "21" };
                        string xh = "";
                        // Array.IndexOf returns -1 for a kind that is not in the list, so such a
                        // line is skipped entirely.
                        if (Array.IndexOf(display, qb.DicData["Fylb"]) >= 0)
                        {
                            if (qb.DicData["Fylb"] == "0" && (qb.DicData["Mc"].Contains("总造价") || qb.DicData["Mc"].Contains("报价")))
                            {

                            }
                            else
                            {
                                // Maps the fee kind to its printed number; for example kind "2"
                                // prints as 1.1 and kind "15" as 6. Every kind in display has a
                                // case, so a printed row never gets an empty number.
                                switch (qb.DicData["Fylb"])
                                {

                                    case "1":
                                        xh = "1";
                                        break;
                                    case "2":
                                        xh = "1.1";
                                        break;
                                    case "3":
                                        xh = "2";
                                        break;
                                    case "4":
                                        xh = "2.1";
                                        break;
                                    case "5":
                                        xh = "3";
                                        break;
                                    case "6":
                                        xh = "4";
                                        break;
                                    case "8":
                                        xh = "5";
                                        break;
                                    case "15":
                                        xh = "6";
                                        break;
                                    case "21":
                                        xh = "7";
                                        break;
                                }
                                pdfCommon.AddToCell(table, xh, 1, 1, 1, 5, font9);
                                pdfCommon.AddToCell(table, qb.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                                pdfCommon.AddToCell(table, qb.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                            }

                        }
                    }
                    else if (qdgf == "2016简易")
                    {
                        //排序
                        string[] display = { "1", "2", "3", "4", "5", "6", "7", "15", "21" };
                        string xh = "";
                        if (Array.IndexOf(display, qb.DicData["Fylb"]) >= 0)
                        {
                            if (!(qb.DicData["Fylb"] == "0" && (qb.DicData["Mc"].Contains("总造价") || qb.DicData["Mc"].Contains("报价"))))
                            {
                                // For example, kind "15" becomes the sub-item 5.1, and kind "21"
                                // prints as 6, one lower than the 7 used in the general layout.
                                switch (qb.DicData["Fylb"])
                                {
                                    case "1":
                                        xh = "1";
                                        break;
                                    case "2":
                                        xh = "1.1";
                                        break;
                                    case "3":
                                        xh = "2";
                                        break;
                                    case "4":
                                        xh = "2.1";
                                        break;
                                    case "5":
                                        xh = "3";
                                        break;
                                    case "6":
                                        xh = "4";
                                        break;
                                    case "7":
                                        xh = "5";
                                        break;
                                    case "15":
                                        xh = "5.1";
                                        break;
                                    case "21":
                                        xh = "6";
                                        break;
                                }
                                pdfCommon.AddToCell(table, xh, 1, 1, 1, 5, font9);
                                // Sub-item 5.1 gets the fixed label 其中：增值税 in place of the line's
                                // own Mc; its amount and remark still come from the line.
                                if (xh == "5.1")
                                {
                                    pdfCommon.AddToCell(table, "其中：增值税", 1, 1, Element.ALIGN_LEFT, 5, font9);
                                }
                                else
                                {
                                    pdfCommon.AddToCell(table, qb.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                                }
                                // Hj is passed to ConvertToJe as stored text and is not rounded
                                // here, unlike the amounts in the project summaries.
                                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qb.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                                pdfCommon.AddToCell(table, qb.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, font9);

                            }

                        }
                    }
                }
            }

            // Second pass: for each child of each ListJjcx entry, a caption row with its Fymc,
            // followed by the fee lines that belong to it.
            foreach (QingBiaoData jjcx in gc.ListJjcx.Cast<QingBiaoData>())
            {
                foreach (QingBiaoData qb in jjcx.Children.Cast<QingBiaoData>())
                {
                    // The caption row fills only the content cell, with three blank cells, so the
                    // four-column grid stays aligned.
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font9);
                    pdfCommon.AddToCell(table, qb.DicData["Fymc"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font9);
                    pdfCommon.AddToCell(table, "", 1, 1, 1, 5, font9);

                    // The whole of ListDwhz is scanned again for every child, so the work grows
                    // with children times fee lines. If two children share a Fydm, the same fee
                    // lines are printed under both.
                    foreach (QingBiaoData qb2 in gc.ListDwhz.Cast<QingBiaoData>())
                    {
                        // Matches on the child's Fydm, so a line with QfID "0" is printed here as
                        // well only if a child's Fydm is also "0".
                        if (qb2.DicData["QfID"] == qb.DicData["Fydm"])
                        {
                            // Uses the same two layouts, kind lists and numbering as the first
                            // pass; any change there must be repeated here to keep both passes
                            // consistent.
                            if (qdgf == "2016一般")
                            {
                                //排序
                                string[] display = { "1", "2", "3", "4", "5", "6", "8", "15", "21" };
                                string xh = "";
                                if (Array.IndexOf(display, qb2.DicData["Fylb"]) >= 0)
                                {
                                    if (qb2.DicData["Fylb"] == "0" && (qb2.DicData["Mc"].Contains("总造价") || qb2.DicData["Mc"].Contains("报价")))
                                    {

                                    }
                                    else
                                    {
                                        switch (qb2.DicData["Fylb"])
                                        {

                                            case "1":
                                                xh = "1";
                                                break;
                                            case "2":
                                                xh = "1.1";
                                                break;
                                            case "3":
                                                xh = "2";
                                                break;
                                            case "4":
                                                xh = "2.1";
                                                break;
                                            case "5":
                                                xh = "3";
                                                break;
                                            case "6":
                                                xh = "4";
                                                break;
                                            case "8":
                                                xh = "5";
                                                break;
                                            case "15":
                                                xh = "6";
                                                break;
                                            case "21":
                                                xh = "7";
                                                break;
                                        }
                                        pdfCommon.AddToCell(table, xh, 1, 1, 1, 5, font9);
                                        pdfCommon.AddToCell(table, qb2.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qb2.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                                        pdfCommon.AddToCell(table, qb2.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                                    }

                                }
                            }
                            else if (qdgf == "2016简易")
                            {
                                //排序
                                string[] display = { "1", "2", "3", "4", "5", "6", "7", "15", "21" };
                                string xh = "";
                                if (Array.IndexOf(display, qb2.DicData["Fylb"]) >= 0)
                                {
                                    if (!(qb2.DicData["Fylb"] == "0" && (qb2.DicData["Mc"].Contains("总造价") || qb2.DicData["Mc"].Contains("报价"))))
                                    {
                                        switch (qb2.DicData["Fylb"])
                                        {
                                            case "1":
                                                xh = "1";
                                                break;
                                            case "2":
                                                xh = "1.1";
                                                break;
                                            case "3":
                                                xh = "2";
                                                break;
                                            case "4":
                                                xh = "2.1";
                                                break;
                                            case "5":
                                                xh = "3";
                                                break;
                                            case "6":
                                                xh = "4";
                                                break;
                                            case "7":
                                                xh = "5";
                                                break;
                                            case "15":
                                                xh = "5.1";
                                                break;
                                            case "21":
                                                xh = "6";
                                                break;
                                        }
                                        pdfCommon.AddToCell(table, xh, 1, 1, 1, 5, font9);
                                        if (xh == "5.1")
                                        {
                                            pdfCommon.AddToCell(table, "其中：增值税", 1, 1, Element.ALIGN_LEFT, 5, font9);
                                        }
                                        else
                                        {
                                            pdfCommon.AddToCell(table, qb2.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, font9);
                                        }
                                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qb2.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, 5, font9);
                                        pdfCommon.AddToCell(table, qb2.DicData["Bz"], 1, 1, Element.ALIGN_LEFT, 5, font9);

                                    }

                                }
                            }
                        }

                    }
                }

            }
            // The table is added through PdfCommon only after every row is in place.
            pdfCommon.AddInSection(table, sect);
            // Puts a page break at the end of the section, so whatever follows in the chapter
            // starts on a new page.
            sect.NewPage();
        }
        #endregion
    }
}

/*
 * Four static writers each add one summary table to the PDF as an iTextSharp chapter: a centered
 * title, a project-name line, numbered rows with an amount and two breakdown figures, and an
 * optional total row. Each follows the same order: request a new page, create the chapter, add the
 * heading text, build the header with a nested two-column sub-table, then write one row per
 * selected entry of xm.gGcList while keeping three running totals. After the table, the chapter is
 * added to pdfCommon.document. WriteXmhz_GX and WriteXmhz_BD_GX select entries with Lb == 2 and
 * sum the breakdown figures over each entry's Children. WriteDxhz_GX and WriteDxhz_BD_GX select Lb
 * == 3 and read the figures from the entry itself; within each pair only the total-row label
 * differs.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport_TD
    {
        /// <summary>
        /// 工程项目金额汇总表
        /// </summary>
        public static void WriteXmhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {

            // Called before anything is added to the chapter, so whatever page handling
            // PdfCommon.NewPage performs comes before this report's content.
            pdfCommon.NewPage(1);
            // The chapter only collects content; nothing of this report reaches the output until
            // the chapter is passed to pdfCommon.document.Add at the end of the method.
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            //标题
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p1.Alignment = (int)Element.ALIGN_CENTER;
            chapter.Add(p1);
            //工程名称
            Phrase _w = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            // The name is appended as a Chunk to the same Phrase, so the label and the project
            // name render as one run of text.
            Chunk _pro = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            _w.Add(_pro);
            chapter.Add(_w);

            // Five relative column widths: index, name, amount and the two breakdown columns. They
            // add up to 15, so the name column gets 5/15, one third of the table width.
            float[] pWidths = new float[] { 1f, 5, 3, 3, 3 };
            //表头字体
            Font _Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容文字
            Font _Content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Cells fill the table row by row from left to right, so adding a column to pWidths
            // means the header, every data row and the total row must each gain a matching cell in
            // the same position.
            PdfPTable _table = pdfCommon.CreatePDFTable(pWidths);
            pdfCommon.AddToCell(_table, "序号", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, "单项工程名称", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, "金额（元）", 1, 1, 1, 5, _Header);
            // pWidths is reused for the nested header table; the equal widths 2 and 2 split it in
            // half, matching the equal 3 and 3 of the two outer columns beneath it.
            pWidths = new float[] { 2, 2 };
            PdfPTable _table1 = pdfCommon.CreatePDFTable(pWidths);

            // The caption gets 2 where the sub-headings get 1, so in the two-column nested table
            // it occupies the first row alone and the two sub-headings form the second row.
            pdfCommon.AddToCell(_table1, "其中：(元)", 1, 2, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "暂估价", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "安全文明施工费", 1, 1, 1, 5, _Header);
            // The nested table goes into the outer table as one cell with the arguments 1, 2;
            // together with the three cells above, this makes up the five columns of the header
            // row.
            pdfCommon.AddToCell(_table, _table1, 1, 2);

            // Reset to zero on every call, these totals add up the per-row values after rounding,
            // so each total equals the sum of the rounded row figures rather than a rounding of
            // raw sums.
            decimal _jezj;//金额总计
            decimal _aqwmzj;//安全文明施工费总计   
            decimal _zgjzj;//暂估价总计 
            _jezj = 0;
            _aqwmzj = 0;
            _zgjzj = 0;
            //单项工程
            var _index = 1;
            // Only entries with Lb == 2 become rows, in gGcList order, and the foreach enumerates
            // the query once. If none match, the table holds only the header and, when enabled, a
            // total row of zeros.
            var _dwgcs = xm.gGcList.Where<Dwgc>(s => s.Lb == 2);
            foreach (var dw in _dwgcs)
            {
                // Post-increment numbers rows from 1: the first row shows "1" and _index becomes
                // 2.
                pdfCommon.AddToCell(_table, (_index++).ToString(), 1, 1, 1, 5, _Content);
                pdfCommon.AddToCell(_table, dw.DicData["Mc"], 1, 1, 0, 5, _Content);//名称

                // The amount is rounded to 2 decimals once, and the same value is both displayed
                // and added to _jezj, so the row and its share of the total agree.
                decimal je = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);//金额
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(je.ToString()), 1, 1, 2, 5, _Content);
                //暂估价 与安全文明施工费计算
                decimal _aqwm = 0, _zg = 0;
                // The two breakdown figures are summed over the entry's Children, each child value
                // rounded to 4 decimals first. For example, Zgj values 1.23456 and 2.00004 give
                // 1.2346 + 2.0000 = 3.2346, which is shown and totalled with no further 2-decimal
                // rounding; an entry with no children shows 0 for both.
                foreach (var gc in dw.Children)
                {
                    _zg += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Zgj"]), 4);
                    _aqwm += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"]), 4);
                }
                // The provisional sum must be written before the safety fee so that each lands
                // under its heading (暂估价, then 安全文明施工费) in the nested header.
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zg.ToString()), 1, 1, 2, 5, _Content);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwm.ToString()), 1, 1, 2, 5, _Content);
                // Totals take the same rounded values that were just written to the row.
                _jezj += je;
                _zgjzj += _zg;
                _aqwmzj += _aqwm;
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font _sumcontent = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The label gets 2, as the nested header did, so it fills the index and name
                // columns and the three sums line up under the amount, provisional-sum and
                // safety-fee columns. This is the bid-price total label.
                pdfCommon.AddToCell(_table, "投标报价合计", 1, 2, 1, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_jezj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zgjzj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwmzj.ToString()), 1, 1, 2, 5, _sumcontent);

            }

            // The table is added only after the loop, so every row is in place; chapter.NewPage()
            // then requests a break after the table so the following content does not continue on
            // this page.
            chapter.Add(_table);
            chapter.NewPage();
            // This is the point where the assembled chapter reaches the document; without this
            // call the whole report would be dropped.
            pdfCommon.document.Add(chapter);
        }

        /// <summary>
        /// 工程项目金额汇总表  标底
        /// </summary>
        public static void WriteXmhz_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {

            // Layout, row selection and arithmetic match WriteXmhz_GX line for line, so keeping
            // the two reports consistent means editing both.
            pdfCommon.NewPage(1);
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            //标题
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p1.Alignment = (int)Element.ALIGN_CENTER;
            chapter.Add(p1);
            //工程名称
            Phrase _w = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk _pro = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            _w.Add(_pro);
            chapter.Add(_w);

            float[] pWidths = new float[] { 1f, 5, 3, 3, 3 };
            //表头字体
            Font _Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容文字
            Font _Content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable _table = pdfCommon.CreatePDFTable(pWidths);
            pdfCommon.AddToCell(_table, "序号", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, "单项工程名称", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, "金额（元）", 1, 1, 1, 5, _Header);
            pWidths = new float[] { 2, 2 };
            PdfPTable _table1 = pdfCommon.CreatePDFTable(pWidths);

            pdfCommon.AddToCell(_table1, "其中：(元)", 1, 2, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "暂估价", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "安全文明施工费", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, _table1, 1, 2);

            decimal _jezj;//金额总计
            decimal _aqwmzj;//安全文明施工费总计   
            decimal _zgjzj;//暂估价总计 
            _jezj = 0;
            _aqwmzj = 0;
            _zgjzj = 0;
            //单项工程
            var _index = 1;
            // The same Lb == 2 selection as the bid version, so both tables list the same rows in
            // the same order with the same child-based breakdown sums.
            var _dwgcs = xm.gGcList.Where<Dwgc>(s => s.Lb == 2);
            foreach (var dw in _dwgcs)
            {
                pdfCommon.AddToCell(_table, (_index++).ToString(), 1, 1, 1, 5, _Content);
                pdfCommon.AddToCell(_table, dw.DicData["Mc"], 1, 1, 0, 5, _Content);//名称

                decimal je = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);//金额
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(je.ToString()), 1, 1, 2, 5, _Content);
                //暂估价 与安全文明施工费计算
                decimal _aqwm = 0, _zg = 0;
                foreach (var gc in dw.Children)
                {
                    _zg += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Zgj"]), 4);
                    _aqwm += WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"]), 4);
                }
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zg.ToString()), 1, 1, 2, 5, _Content);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwm.ToString()), 1, 1, 2, 5, _Content);
                _jezj += je;
                _zgjzj += _zg;
                _aqwmzj += _aqwm;
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font _sumcontent = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The only difference from WriteXmhz_GX is this control-price total label in place
                // of the bid-price one.
                pdfCommon.AddToCell(_table, "招标控制价合计", 1, 2, 1, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_jezj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zgjzj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwmzj.ToString()), 1, 1, 2, 5, _sumcontent);

            }

            chapter.Add(_table);
            chapter.NewPage();
            pdfCommon.document.Add(chapter);
        }

        /// <summary>
        /// 工程项目金额汇总表 单位工程
        /// </summary>
        public static void WriteDxhz_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {

            // Same page and chapter sequence as the Lb == 2 writers; only the row selection and
            // the source of the breakdown figures change below.
            pdfCommon.NewPage(1);
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            //标题
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p1.Alignment = (int)Element.ALIGN_CENTER;
            chapter.Add(p1);
            //工程名称
            Phrase _w = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk _pro = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            _w.Add(_pro);
            chapter.Add(_w);

            float[] pWidths = new float[] { 1f, 5, 3, 3, 3 };
            //表头字体
            Font _Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容文字
            Font _Content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable _table = pdfCommon.CreatePDFTable(pWidths);
            pdfCommon.AddToCell(_table, "序号", 1, 1, 1, 5, _Header);
            // The name heading refers to 单位工程 here, matching the Lb == 3 entries listed in this
            // table.
            pdfCommon.AddToCell(_table, "单位工程名称", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, "金额（元）", 1, 1, 1, 5, _Header);
            pWidths = new float[] { 2, 2 };
            PdfPTable _table1 = pdfCommon.CreatePDFTable(pWidths);

            pdfCommon.AddToCell(_table1, "其中：(元)", 1, 2, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "暂估价", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "安全文明施工费", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, _table1, 1, 2);

            decimal _jezj;//金额总计
            decimal _aqwmzj;//安全文明施工费总计   
            decimal _zgjzj;//暂估价总计 
            _jezj = 0;
            _aqwmzj = 0;
            _zgjzj = 0;
            //单位工程
            var _index = 1;
            // Lb == 3 entries are listed instead of Lb == 2, and their breakdown figures come from
            // the entry's own data, not from Children.
            var _dwgcs = xm.gGcList.Where<Dwgc>(s => s.Lb == 3);
            foreach (var dw in _dwgcs)
            {
                pdfCommon.AddToCell(_table, (_index++).ToString(), 1, 1, 1, 5, _Content);
                pdfCommon.AddToCell(_table, dw.DicData["Mc"], 1, 1, 0, 5, _Content);//名称

                decimal je = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);//金额
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(je.ToString()), 1, 1, 2, 5, _Content);
                //暂估价 与安全文明施工费计算

                decimal _zg = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zgj"]), 2);
                // Like _zg above, the safety fee is rounded to 2 decimals, not the 4-decimal child
                // rounding of the Lb == 2 writers; a stored Aqwmf of 10.006 shows and totals as
                // 10.01 here.
                decimal _aqwm = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Aqwmf"]), 2);

                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zg.ToString()), 1, 1, 2, 5, _Content);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwm.ToString()), 1, 1, 2, 5, _Content);
                // Each total is a sum of 2-decimal values, so rows of 10.01 and 5.50 give a total
                // of 15.51.
                _jezj += je;
                _zgjzj += _zg;
                _aqwmzj += _aqwm;
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font _sumcontent = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // The same bid-price label as WriteXmhz_GX, placed so the three sums line up under
                // their columns.
                pdfCommon.AddToCell(_table, "投标报价合计", 1, 2, 1, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_jezj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zgjzj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwmzj.ToString()), 1, 1, 2, 5, _sumcontent);

            }

            chapter.Add(_table);
            chapter.NewPage();
            pdfCommon.document.Add(chapter);
        }

        /// <summary>
        /// 工程项目金额汇总表 单位工程  标底
        /// </summary>
        public static void WriteDxhz_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {

            // Identical to WriteDxhz_GX except for the total-row label.
            pdfCommon.NewPage(1);
            var chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            //标题
            Paragraph p1 = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            p1.Alignment = (int)Element.ALIGN_CENTER;
            chapter.Add(p1);
            //工程名称
            Phrase _w = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            Chunk _pro = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9f, Font.NORMAL, Color.BLACK));
            _w.Add(_pro);
            chapter.Add(_w);

            float[] pWidths = new float[] { 1f, 5, 3, 3, 3 };
            //表头字体
            Font _Header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //表格内容文字
            Font _Content = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable _table = pdfCommon.CreatePDFTable(pWidths);
            pdfCommon.AddToCell(_table, "序号", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, "单位工程名称", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, "金额（元）", 1, 1, 1, 5, _Header);
            pWidths = new float[] { 2, 2 };
            PdfPTable _table1 = pdfCommon.CreatePDFTable(pWidths);

            pdfCommon.AddToCell(_table1, "其中：(元)", 1, 2, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "暂估价", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table1, "安全文明施工费", 1, 1, 1, 5, _Header);
            pdfCommon.AddToCell(_table, _table1, 1, 2);

            decimal _jezj;//金额总计
            decimal _aqwmzj;//安全文明施工费总计   
            decimal _zgjzj;//暂估价总计 
            _jezj = 0;
            _aqwmzj = 0;
            _zgjzj = 0;
            //单位工程
            var _index = 1;
            var _dwgcs = xm.gGcList.Where<Dwgc>(s => s.Lb == 3);
            foreach (var dw in _dwgcs)
            {
                pdfCommon.AddToCell(_table, (_index++).ToString(), 1, 1, 1, 5, _Content);
                pdfCommon.AddToCell(_table, dw.DicData["Mc"], 1, 1, 0, 5, _Content);//名称

                decimal je = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zzj"]), 2);//金额
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(je.ToString()), 1, 1, 2, 5, _Content);
                //暂估价 与安全文明施工费计算

                decimal _zg = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Zgj"]), 2);
                decimal _aqwm = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(dw.DicData["Aqwmf"]), 2);

                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zg.ToString()), 1, 1, 2, 5, _Content);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwm.ToString()), 1, 1, 2, 5, _Content);
                _jezj += je;
                _zgjzj += _zg;
                _aqwmzj += _aqwm;
            }
            //合计
            if (report.ReportTableSum.IsPrint)
            {
                Font _sumcontent = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                // Control-price total label, the only change from WriteDxhz_GX.
                pdfCommon.AddToCell(_table, "招标控制价合计", 1, 2, 1, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_jezj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_zgjzj.ToString()), 1, 1, 2, 5, _sumcontent);
                pdfCommon.AddToCell(_table, WriteCommon.ConvertToJe(_aqwmzj.ToString()), 1, 1, 2, 5, _sumcontent);

            }

            // As in the other writers, the table, the page-break request and the final
            // document.Add must stay in this order so the chapter reaches the document complete.
            chapter.Add(_table);
            chapter.NewPage();
            pdfCommon.document.Add(chapter);
        }


    }
}

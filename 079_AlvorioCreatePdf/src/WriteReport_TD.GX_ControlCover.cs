/*
 * Builds three PDF pages with iTextSharp through the shared PdfCommon helper: an item list table
 * with an optional total row, and two cover-style pages whose text is placed at fixed coordinates.
 * WriteSqqd_GX adds a section under the given chapter and fills a seven-column table from
 * gc.ListFbfx, keeping a running row number and money total. WriteFm_BD_GX and WriteFy_BD_GX each
 * add a chapter to pdfCommon.document and then draw on pdfCommon.pdfwriter.DirectContent. Both
 * split the project name into 18-character rows, and every later line moves down by an amount that
 * grows with the number of rows. The three methods share no state beyond the PdfCommon object
 * passed in.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    internal partial class WriteReport_TD
    {
        //-------------------------------------------------《送审清单概要》--------------------------------------------------------------//
        public static void WriteSqqd_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Begins the list on a new page, then adds a section under chap. The title, project
            // name line and table all go into this section.
            pdfCommon.NewPage(1);
            Section sectionform = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph pa = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pa.Alignment = Element.ALIGN_CENTER;
            sectionform.Add(pa);
            // cfont styles the header row. cfont1 styles every body cell, including the empty
            // filler cells of the total row.
            Font cfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font cfont1 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            // The project name line uses a hard-coded font rather than the report's font settings.
            // gc.Mc is appended as a chunk after the label.
            Phrase pm = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cm = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pm.Add(cm);
            sectionform.Add(pm);

            // 设置表格的宽度
            float[] widthsb;
            // These are relative column widths summing to 17, so the name and description column
            // gets 5/17 of the table width and the number column 1/17.
            widthsb = new float[] { 1f, 3f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable concludetable = pdfCommon.CreatePDFTable(widthsb);

            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page when
            // the table breaks across pages. That first row must therefore be complete before any
            // body row is added.
            concludetable.HeaderRows = 1;//指定一行多列的表格的表头为1行
            #region 构造表格

            pdfCommon.AddToCell(concludetable, "序号", 1, 1, Element.ALIGN_CENTER, 5, cfont);
            pdfCommon.AddToCell(concludetable, "项目编码", 1, 1, Element.ALIGN_CENTER, 5, cfont);
            pdfCommon.AddToCell(concludetable, "项目名称及项目特征描述", 1, 1, Element.ALIGN_CENTER, 5, cfont);
            pdfCommon.AddToCell(concludetable, "计量单位", 1, 1, Element.ALIGN_CENTER, 5, cfont);
            pdfCommon.AddToCell(concludetable, "工程量", 1, 1, Element.ALIGN_CENTER, 5, cfont);
            // A nested two-column table holds the money heading: one cell spanning both columns,
            // then the unit price and total price cells. It is placed in a cell spanning the last
            // two columns, so the header row fills 5 + 2 = 7 columns, matching widthsb.
            float[] widthsa = new float[] { 2f, 2f };
            PdfPTable parentTable = pdfCommon.CreatePDFTable(widthsa);
            pdfCommon.AddToCell(parentTable, "金  额(元)", 1, 2, Element.ALIGN_CENTER, 5, cfont);
            pdfCommon.AddToCell(parentTable, "单  价", 1, 1, Element.ALIGN_CENTER, 5, cfont);
            pdfCommon.AddToCell(parentTable, "合  价", 1, 1, Element.ALIGN_CENTER, 5, cfont);
            pdfCommon.AddToCell(concludetable, parentTable, 1, 2);
            // xh is shared by both branches below and increases only for item rows, so heading
            // rows get no number. sumAmount collects the Hj value of every item row that is
            // printed.
            int xh = 1;
            decimal sumAmount = 0;
            // GclJdjBprLevel stays -1 when ListFbfx has no FenBu node. Otherwise it takes the
            // Level of the first FenBu node and limits which top-level QingDan nodes are printed.
            int GclJdjBprLevel = -1;//增加判断工程量清单节点是否在表里显示

            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                GclJdjBprLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            foreach (QingBiaoData fl in gc.ListFbfx)
            {
                if (fl.DataType == EnumDataType.FenBu)//分部分项
                {
                    // A FenBu node is printed only when its isSqxm entry is exactly the string
                    // "true" and it has at least one child. Its heading row shows only the name,
                    // with six empty cells.
                    if (fl.DicData["isSqxm"] == "true" && fl.Children.Count != 0)
                    {
                        pdfCommon.SetFont("宋体", 9, Font.BOLD, Color.BLACK);
                        pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_CENTER, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_CENTER, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, fl.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_LEFT, 5, cfont1);

                        // Only the direct children of the FenBu node are listed, whatever their
                        // DataType. Each child becomes a numbered row and adds its Hj to the
                        // total.
                        foreach (QingBiaoData xm in fl.Children)
                        {
                            pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                            pdfCommon.AddToCell(concludetable, xh++.ToString(), 1, 1, Element.ALIGN_CENTER, 5, cfont1);
                            pdfCommon.AddToCell(concludetable, xm.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, cfont1);
                            pdfCommon.AddToCell(concludetable, xm.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                            pdfCommon.AddToCell(concludetable, xm.DicData["Dw"], 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                            // Quantity, unit price and total price are formatted for display by
                            // WriteCommon.ConvertToJe. The running total instead uses
                            // WriteCommon.ConvertToDecimal on the same raw Hj text.
                            pdfCommon.AddToCell(concludetable, WriteCommon.ConvertToJe(xm.DicData["Sl"]), 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                            pdfCommon.AddToCell(concludetable, WriteCommon.ConvertToJe(xm.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                            pdfCommon.AddToCell(concludetable, WriteCommon.ConvertToJe(xm.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                            sumAmount += WriteCommon.ConvertToDecimal(xm.DicData["Hj"]);
                        }
                    }
                }
                else if (fl.DataType == EnumDataType.QingDan)
                {

                    // Example: if the first FenBu node has Level 1, a QingDan node at Level 1 is
                    // printed and one at Level 2 is skipped here. With no FenBu node at all, every
                    // QingDan node in ListFbfx is printed.
                    if (GclJdjBprLevel == -1 || fl.Level == GclJdjBprLevel)
                    {
                        pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                        pdfCommon.AddToCell(concludetable, xh++.ToString(), 1, 1, Element.ALIGN_CENTER, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, fl.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, fl.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, fl.DicData["Dw"], 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, WriteCommon.ConvertToJe(fl.DicData["Sl"]), 1, 1, Element.ALIGN_RIGHT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, WriteCommon.ConvertToJe(fl.DicData["Dj"]), 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                        pdfCommon.AddToCell(concludetable, WriteCommon.ConvertToJe(fl.DicData["Hj"]), 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                        sumAmount += WriteCommon.ConvertToDecimal(fl.DicData["Hj"]);
                    }
                }
            }
            // The total row is written only when the report asks for it. The sum font styles the
            // label cell, which spans three columns. The four cells after it complete the seven
            // columns, and the total goes in the last column, under the total price heading.
            if (report.ReportTableSum.IsPrint)//是否打印合计金额
            {
                Font cfont2 = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(concludetable, "合计", 1, 3, Element.ALIGN_CENTER, 5, cfont2);
                pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                pdfCommon.AddToCell(concludetable, "", 1, 1, Element.ALIGN_LEFT, 5, cfont1);
                pdfCommon.AddToCell(concludetable, WriteCommon.ConvertToJe(sumAmount.ToString()), 1, 1, Element.ALIGN_LEFT, 5, cfont1);
            }
            #endregion
            // The table is added only after every row, including the optional total row, has been
            // built.
            pdfCommon.AddInSection(concludetable, sectionform);
            // Marks a page break at the end of the section, so content added after it starts on a
            // new page.
            sectionform.NewPage();
        }
        /// <summary>
        /// Draws a cover page from xm: the wrapped project name over underlines, a large title, two
        /// label-and-value lines with stamp hints, and a date. All positions are absolute, measured
        /// from the page's bottom-left corner.
        /// </summary>
        public static void WriteFm_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter from CreateChapter is added with no content of its own. All visible text
            // on this page is drawn below on the writer's direct content.
            pdfCommon.document.Add(chapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call must sit between BeginText and EndText, and a font must
            // be set before the first one, as SetFontAndSize does next.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);
            string xmmc = xm.Xmxx.Mc;
            string zbMan = xm.Ztbxx.DicData["KzZbr"];
            string fhTime = xm.Ztbxx.DicData["KzFhTime"];
            // An empty string means no date and is printed as empty. Any other value is parsed by
            // Convert.ToDateTime using the current culture, so text that cannot be parsed throws a
            // FormatException.
            if (fhTime != "")
            {
                fhTime = Convert.ToDateTime(fhTime).ToString("yyyy年MM月dd日");
            }

            string xmmcresult = xmmc;
            int xmmclength = 18;//每行字符数量
            // The row count is the length divided by 18, rounded up. Example: 40 characters give
            // 40 / 18 = 2 remainder 4, so 3 rows, while 36 characters give exactly 2 rows. An
            // empty name gives 0 rows, so neither the name nor any underline is drawn.
            int xmmcrow = xmmcresult.Length % xmmclength == 0 ? xmmcresult.Length / xmmclength : xmmcresult.Length / xmmclength + 1;//字符串行数
            // Every row gets an underline of 36 underscores. It is drawn at the same centre as the
            // row's text, 2 units below that text.
            string unittitle = "".PadLeft(xmmclength * 2, '_');
            int multiline = 0;
            for (int i = 0; i < xmmcrow; i++)
            {
                string xmmctemp = "";
                if (i == xmmcrow - 1)//最后一行
                {
                    // The last row takes the remainder of the name, or a full 18 characters when
                    // the length divides evenly. Example: 40 characters give Substring(36, 4).
                    // Only this last underline gets the leading spaces and the trailing "工程".
                    xmmctemp = xmmcresult.Substring(i * xmmclength, xmmcresult.Length % xmmclength == 0 ? xmmclength : xmmcresult.Length % xmmclength);
                    unittitle = "    " + unittitle + "工程";
                }
                else
                {
                    xmmctemp = xmmcresult.Substring(i * xmmclength, xmmclength);
                    // multiline grows by 30 for each row except the last. Example: 3 rows give 60,
                    // moving everything below the name down by 60 units, while the name rows
                    // themselves are 50 units apart.
                    multiline = multiline + 30;
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, xmmctemp, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, unittitle, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 26f);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价", pdfCommon.document.PageSize.Width / 2 + 18, 580 - multiline, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            string zbMantemp = zbMan;
            // Each value is drawn at x = 180, 2 units above its label line, so it sits on the
            // underscores. The second line shows the KzZxrDb entry.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - multiline, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp, 180, pdfCommon.document.PageSize.Height - 468 - multiline, 0);
            zbMantemp = xm.Ztbxx.DicData["KzZxrDb"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - multiline, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp, 180, pdfCommon.document.PageSize.Height - 588 - multiline, 0);

            string thetime = fhTime;
            // The date is centred on the page. It is empty when KzFhTime was empty.
            cb.ShowTextAligned(Element.ALIGN_CENTER, thetime, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - multiline, 0);

            // The stamp hints use a smaller font and sit 20 units below their label lines.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - multiline, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - multiline, 0);

            cb.EndText();
        }
        /// <summary>
        /// Draws a cover page with the wrapped project name, a title, the KzZzj amount in figures
        /// and as text from WriteCommon.MoneyChange, the parties, their representatives, the
        /// preparer, the reviewer and two dates. Every y position after the name subtracts 50 for
        /// each name row.
        /// </summary>
        public static void WriteFy_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);

            string xmmc = xm.Xmxx.Mc;
            string total = xm.Ztbxx.DicData["KzZzj"];
            string zbMan = xm.Ztbxx.DicData["KzZbr"];
            string zbzxrMan = xm.Ztbxx.DicData["KzZxrDb"];
            string zbrMandb = xm.Ztbxx.DicData["KzZbrDb"];
            string zxrMan = xm.Ztbxx.DicData["KzZxr"];
            string zbMakeman = xm.Ztbxx.DicData["KzBzr"];
            string zbFhMan = xm.Ztbxx.DicData["KzFhr"];
            string zbMaketime = xm.Ztbxx.DicData["KzBzTime"];
            if (zbMaketime != "")
            {
                zbMaketime = Convert.ToDateTime(zbMaketime).ToString("yyyy年MM月dd日");
            }
            string zbFhtime = xm.Ztbxx.DicData["KzFhTime"];
            if (zbFhtime != "")
            {
                zbFhtime = Convert.ToDateTime(zbFhtime).ToString("yyyy年MM月dd日");
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 17f);
            string xmmcresult = xmmc;
            int xmmclength = 18;//每行字符数量
            int xmmcrow = xmmcresult.Length % xmmclength == 0 ? xmmcresult.Length / xmmclength : xmmcresult.Length / xmmclength + 1;//字符串行数
            string unittitle = "".PadLeft(xmmclength * 2, '_');
            // i is declared outside the loop so it keeps its final value, which equals xmmcrow.
            // Every "- i * 50" below uses it, so one name row moves the rest of the page down 50
            // units and two rows move it down 100.
            int i = 0;
            for (i = 0; i < xmmcrow; i++)
            {
                string xmmctemp = "";
                if (i == xmmcrow - 1)//最后一行
                {
                    xmmctemp = xmmcresult.Substring(i * xmmclength, xmmcresult.Length % xmmclength == 0 ? xmmclength : xmmcresult.Length % xmmclength);
                    unittitle = "    " + unittitle + "工程";
                }
                else
                {
                    xmmctemp = xmmcresult.Substring(i * xmmclength, xmmclength);
                }
                cb.ShowTextAligned(Element.ALIGN_CENTER, xmmctemp, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, unittitle, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21f);
            // The title is placed 30 units below where a further name row would have gone.
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招   标   控   制   价", pdfCommon.document.PageSize.Width / 2 + 18, 730 - i * 50, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12f);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 670 - i * 50, 0);
            // The figure is drawn over the label's underscores, 25 units to the right of the
            // label's centre.
            cb.ShowTextAligned(Element.ALIGN_CENTER, total, pdfCommon.document.PageSize.Width / 2 + 18, 670 - i * 50, 0);

            cb.ShowTextAligned(Element.ALIGN_CENTER, "       (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 + 3, 640 - i * 50, 0);

            // Convert.ToDecimal throws a FormatException when KzZzj is empty or not a number, so
            // the amount must be present for this page to be written.
            string totaltemp = WriteCommon.MoneyChange(Convert.ToDecimal(total));

            if (totaltemp.Length <= 15)
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, totaltemp, pdfCommon.document.PageSize.Width / 2 + 43, 640 - i * 50, 0);

            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_CENTER, totaltemp.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 640 - i * 50, 0);

                cb.ShowTextAligned(Element.ALIGN_CENTER, totaltemp.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 612 - i * 50, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, "  ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 610 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 30, 520 - i * 50, 0);

            string zbMantemp = zbMan;
            // A name of 10 characters or fewer sits on the line. A longer one puts its first 10
            // characters 20 units higher and the rest on the line. Example: 14 characters give 10
            // above and 4 on the line.
            if (zbMantemp.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp, pdfCommon.document.PageSize.Left + 110, 522 - i * 50, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp.Substring(0, 10), pdfCommon.document.PageSize.Left + 110, 542 - i * 50, 0);

                cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp.Substring(10), pdfCommon.document.PageSize.Left + 110, 522 - i * 50, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 520 - i * 50, 0);

            string zbMantemp1 = zbzxrMan;
            // Same 10-character split as for the first party, applied to the KzZxrDb entry at x
            // offset 398.
            if (zbMantemp1.Length <= 10)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp1, pdfCommon.document.PageSize.Left + 398, 522 - i * 50, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp1.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 542 - i * 50, 0);

                cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp1.Substring(10), pdfCommon.document.PageSize.Left + 398, 522 - i * 50, 0);
            }

            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 30, 440 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 30, 420 - i * 50, 0);

            string zbMantemp2 = zbrMandb;
            cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp2, pdfCommon.document.PageSize.Left + 125, 422 - i * 50, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 440 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 300, 420 - i * 50, 0);

            string zbMantemp3 = zxrMan;
            cb.ShowTextAligned(Element.ALIGN_LEFT, zbMantemp3, pdfCommon.document.PageSize.Left + 398, 422 - i * 50, 0);

            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 30, 320 - i * 50, 0);
            string bzMantemp = zbMakeman;
            cb.ShowTextAligned(Element.ALIGN_LEFT, bzMantemp, pdfCommon.document.PageSize.Left + 125, 322 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 300, 320 - i * 50, 0);
            string bzMantemp1 = zbFhMan;
            cb.ShowTextAligned(Element.ALIGN_LEFT, bzMantemp1, pdfCommon.document.PageSize.Left + 393, 322 - i * 50, 0);
            // An empty date prints a blank "年 月 日" template to fill in by hand. Otherwise the
            // formatted date follows the label.
            if (zbMaketime.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 30, 220 - i * 50, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + zbMaketime, pdfCommon.document.PageSize.Left + 30, 220 - i * 50, 0);
            }

            if (zbFhtime.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 300, 220 - i * 50, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + zbFhtime, pdfCommon.document.PageSize.Left + 300, 220 - i * 50, 0);

            }
            // The stamp and signature hints are drawn 10 units below their label lines, in a
            // smaller font, before the text block is closed.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 510 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 510 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 410 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 410 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Left + 138, 310 - i * 50, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 310 - i * 50, 0);

            cb.EndText();
        }
    }
}

/*
 * Builds four pages of a bid report as PDF with iTextSharp, all through the PdfCommon helper,
 * which exposes the document, the writer, the fonts and the table-cell helpers. Three of them lay
 * out a table: a header row, where grouped columns are nested two- or four-column tables placed in
 * one cell spanning those columns, then one row per data record and a total row when the report's
 * sum style is set to print. The cover page instead writes text at fixed positions on the writer's
 * direct content. Each method first starts a new page. The table methods either add into a section
 * of a chapter the caller supplies or build and add their own chapter.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static page writers, so every call works through its arguments and the PdfCommon
    /// it is given.
    /// </summary>
    internal class WriteReport_TD
    {
        /// <summary>
        /// Writes the material and equipment estimated-price table for one unit project gc, as a
        /// section under chap: the title, a line with the project name and its code in brackets,
        /// then the table.
        /// </summary>
        public static void WriteClzg_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph TitleContent = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            TitleContent.Alignment = Element.ALIGN_CENTER;
            section.Add((IElement)TitleContent);

            Font tit = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font cont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // The project line always uses 9-point 宋体, while the table fonts come from the
            // report's header and content styles.
            Phrase pgcbh = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cgc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pgcbh.Add(cgc);
            section.Add(pgcbh);

            // Twelve columns: three single header cells, four nested groups of two, and the remark
            // column. Each data row adds exactly twelve cells, and the total row adds four columns
            // under 合计 plus eight more.
            float[] widths7 = new float[] { 1f, 5f, 2f, 2f, 2f ,2f, 2f, 2f, 2f, 2f, 2f, 2f };//设置宽度
            PdfPTable pdtable = pdfCommon.CreatePDFTable(widths7);
            // Repeats the single header row, which holds the nested group tables, at the top of
            // each page the table runs onto.
            pdtable.HeaderRows = 1;
            pdfCommon.AddToCell(pdtable, "序号", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "计量单位", 1, 1, 1, 5, tit);

            widths7 = new float[] { 2f, 2f };//设置宽度
            PdfPTable pdtable1 = pdfCommon.CreatePDFTable(widths7);
            pdfCommon.AddToCell(pdtable1, "数量", 1, 2, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "暂估", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "确认", 1, 1, 1, 5, tit);
            // The nested table goes into one cell spanning two outer columns, so its top cell
            // covers both sub-headings below it.
            pdfCommon.AddToCell(pdtable, (IElement)pdtable1, 1, 2);

            widths7 = new float[] { 2f, 2f };//设置宽度
            pdtable1 = pdfCommon.CreatePDFTable(widths7);
            pdfCommon.AddToCell(pdtable1, "暂估（元）", 1, 2, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "单价", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "合价", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, (IElement)pdtable1, 1, 2);

            widths7 = new float[] { 2f, 2f };//设置宽度
            pdtable1 = pdfCommon.CreatePDFTable(widths7);
            pdfCommon.AddToCell(pdtable1, "确认（元）", 1, 2, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "单价", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "合价", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, (IElement)pdtable1, 1, 2);

            widths7 = new float[] { 2f, 2f };//设置宽度
            pdtable1 = pdfCommon.CreatePDFTable(widths7);
            pdfCommon.AddToCell(pdtable1, "差额±（元）", 1, 2, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "单价", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "合价", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, (IElement)pdtable1, 1, 2);

            pdfCommon.AddToCell(pdtable, "备注", 1, 1, 1, 5, tit);

            decimal gcHj = 0;
            // Only project-category records from ListQtxmEx become rows, in list order. With no
            // such records the table has only its header and, if enabled, a total built from 0.
            List<QingBiaoData> lstgchz = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.工程分类项目).ToList();
            foreach (var d in lstgchz)
            {
                // An empty Sl or Hj is read as "0" so a blank field doesn't stop the row. Hj is
                // summed unrounded and only the final total is rounded to 2 places, e.g. 10.005 +
                // 2.5 gives 12.505 before MathRound.
                decimal sl = Convert.ToDecimal(d.DicData["Sl"] == "" ? "0" : d.DicData["Sl"]);
                gcHj += Convert.ToDecimal(d.DicData["Hj"] == "" ? "0" : d.DicData["Hj"]);
                pdfCommon.AddToCell(pdtable, d.DicData["Xh"], 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, d.DicData["Mc"] + " " + d.DicData["Gg"], 1, 1, 0, 5, cont);
                pdfCommon.AddToCell(pdtable, d.DicData["Dw"], 1, 1, 1, 5, cont);
                // Quantity is rounded to 6 places, while unit price and total price are passed on
                // as stored text. Column 5 (confirmed quantity) and columns 8–11 (confirmed and
                // difference prices) are left blank for filling in.
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 6).ToString()), 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(d.DicData["Dj"].ToString()), 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(d.DicData["Hj"].ToString()), 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, d.DicData["Bz"], 1, 1, 0, 5, cont);
            }



            #region 合计
            Font _ResultFont;
            // 合计 spans the first four columns, so after two blanks for confirmed quantity and
            // estimated unit price the sum lands in column 7, the estimated total-price column.
            if (report.ReportTableSum.IsPrint)
            {
                _ResultFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdtable, "合计", 1, 4, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(WriteCommon.MathRound(gcHj, 2).ToString()), 1, 1, 2, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, _ResultFont);
            }
            #endregion  
            // The section lives in the caller's chapter and this method never adds that chapter to
            // the document, so the caller must. NewPage puts whatever follows the section on a
            // fresh page.
            pdfCommon.AddInSection(pdtable, section);
            section.NewPage();
        }

        /// <summary>
        /// Writes the price-adjustment factor table. It has one row per labour, material and
        /// machine share record with its variable weight B, base index F0 and current index Ft,
        /// then a fixed-weight A row and the optional total row. Every row adds six cells.
        /// </summary>
        public static void WriteCbrclZs_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Paragraph TitleContent = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            TitleContent.Alignment = Element.ALIGN_CENTER;
            section.Add((IElement)TitleContent);

            Font tit = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font cont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Phrase pgcbh = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cgc = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pgcbh.Add(cgc);
            section.Add(pgcbh);
            float[] widths7 = new float[] { 1f, 4f, 2f, 2f, 2f,2f };//设置宽度
            PdfPTable pdtable = pdfCommon.CreatePDFTable(widths7);
            pdtable.HeaderRows = 1;
            pdfCommon.AddToCell(pdtable, "序号", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "名称、规格、型号", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "变值权重B", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "基本价格指数F0", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "现行价格指数Ft", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "备注", 1, 1, 1, 5, tit);

            QingBiaoData data = null;
            List<QingBiaoData> lstqb = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.人材机占比表).ToList();
            for (int i = 0; i < lstqb.Count(); i++)
            {
                data = lstqb[i];
                pdfCommon.AddToCell(pdtable, data.DicData["Xh"], 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, data.DicData["Mc"] + " " + data.DicData["Gg"], 1, 1, 0, 5, cont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(data.DicData["QzB"]), 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(data.DicData["F0"]), 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(data.DicData["Ft"]), 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, data.DicData["Bz"], 1, 1, 0, 5, cont);
            }

            string _Expression = null;

            // QzA is read with TryGetValue, so a missing key and an empty value both print an
            // empty weight cell. The row puts its label in the name column and "-" under both
            // indices.
            gc.DicData.TryGetValue("QzA", out _Expression);
            if (string.IsNullOrEmpty(_Expression))
            {
                _Expression = "";
            }
            pdfCommon.AddToCell(pdtable, "", 1, 1, 1, 5, cont);
            pdfCommon.AddToCell(pdtable, "定值权重A", 1, 1, 0, 5, cont);
            pdfCommon.AddToCell(pdtable, _Expression, 1, 1, 2, 5, cont);
            pdfCommon.AddToCell(pdtable, "-", 1, 1, 1, 5, cont);
            pdfCommon.AddToCell(pdtable, "-", 1, 1, 1, 5, cont);
            pdfCommon.AddToCell(pdtable, "", 1, 1, 0, 5, cont);

            #region 合计
            // The weights column of the total row always shows the literal "1". It is not computed
            // from the B and A values above. Only the 合计 label uses the sum font, and the other
            // cells use the content font.
            if (report.ReportTableSum.IsPrint)
            {
                Font _ResultFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdtable, "合计", 1, 2, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, "1", 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, "-", 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, "-", 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 0, 5, cont);
            }
            #endregion  
            pdfCommon.AddInSection(pdtable, section);
            section.NewPage();
        }

        /// <summary>
        /// Draws the bid cover page at absolute positions. Positions are measured down from the
        /// page top, except the title, which sits 800 points above the bottom. y is the running
        /// extra drop: each wrapped line adds 20, and every later field is lowered by it, so long
        /// names push the rest of the page down.
        /// </summary>
        public static void WriteFm_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added with no content, and none of the cover text below goes into it.
            pdfCommon.document.Add(chap);

            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call must stay between BeginText and EndText, with a font set
            // before the first one.
            cb.BeginText();
            // line is the 25-character limit. Shorter tenderer and bidder names take one line and
            // longer ones are split, while the project name is cut into chunks of this length.
            int line = 25;
            int y = 0;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            cb.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, (800 - y), 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            string _Content = xm.Ztbxx.DicData["Zbr"];
            // Names of 25 or more characters are split at their midpoint, not at 25: 31 characters
            // give 15 then 16. Text sits 2–3 points above its underline. Setting y to 20 equals
            // adding 20 here because y is still 0.
            if (_Content.Length < line)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, _Content, 130, pdfCommon.document.PageSize.Height - 127, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, _Content.Substring(0, _Content.Length / 2), 130, pdfCommon.document.PageSize.Height - 128, 0);
                y = 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, _Content.Substring(_Content.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - y, 0);
            }
            _Content = xm.Xmxx.Mc;
            // Number of lines, rounded up: 60 characters give 3 lines (25, 25, 10) and 50 give 2
            // full lines. An empty name gives 0, so neither the label nor any underline is drawn.
            int count = (_Content.Length % line) == 0 ? _Content.Length / line : _Content.Length / line + 1;
            for (int i = 0; i < count; i++)
            {
                string _line = "";
                if (i == count - 1)
                {
                    // The last chunk takes the remainder, or a full 25 characters when the length
                    // divides evenly.
                    _line = _Content.Substring(i * line, (_Content.Length % line) != 0 ? _Content.Length % line : line);
                    // y grows by 20 for every line including the first, so the first project-name
                    // underline is at Height − 180, not − 160.
                    y += 20;
                }
                else
                {
                    _line = _Content.Substring(i * line, line);
                    y += 20;
                }
                if (i == 0)
                    cb.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - y, 0);
                else
                {
                    cb.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - y, 0);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, _line, 130, pdfCommon.document.PageSize.Height - 158 - y, 0);
            }

            _Content = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - y, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, _Content, 180, pdfCommon.document.PageSize.Height - 188 - y, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - y, 0);
            // The amount in words is built from the same text as the figures. ConvertToDecimal
            // reads an empty text as zero.
            _Content = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(_Content));
            cb.ShowTextAligned(Element.ALIGN_LEFT, _Content, 180, pdfCommon.document.PageSize.Height - 208 - y, 0);

            _Content = xm.Ztbxx.DicData["Tbr"];
            // Uses the same midpoint split as the tenderer, but adds to y. A long bidder name
            // therefore also lowers the representative block and both stamp labels by 20.
            if (_Content.Length < line)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, _Content, 180, pdfCommon.document.PageSize.Height - 328 - y, 0);
            }
            else
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, _Content.Substring(0, _Content.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - y, 0);
                y += 20;
                cb.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - y, 0);
                cb.ShowTextAligned(Element.ALIGN_LEFT, _Content.Substring(_Content.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - y, 0);
            }

            _Content = xm.Ztbxx.DicData["TbrDb"];
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450 - y, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - y, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, _Content, 180, pdfCommon.document.PageSize.Height - 468 - y, 0);
            _Content = xm.Ztbxx.DicData["BzTime"];
            // An empty date prints the label alone. Otherwise the text is parsed by
            // Convert.ToDateTime under the current culture and shown in year/month/day form.
            if (_Content != "")
            {
                _Content = Convert.ToDateTime(_Content).ToString("yyyy年MM月dd日");
            }
            string _LastLine = "编 制 时 间: " + _Content;
            cb.ShowTextAligned(Element.ALIGN_LEFT, _LastLine, 50, pdfCommon.document.PageSize.Height - 710 - y, 0);


            // The stamp labels use 10 points and sit 20 points below the bidder underline (330 →
            // 350) and the representative underline (470 → 490), starting 20 points left of the
            // page centre.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - y, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(法人盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - y, 0);

            cb.EndText();
        }
        /// <summary>
        /// Writes the project summary table in a chapter of its own. It has one row per unit
        /// project with Lb 2, then one row per other-item entry, numbered on from the projects:
        /// three projects take 1–3 and the first other item is 4.
        /// </summary>
        public static void WriteXmhz_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            Paragraph TitleContent = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            TitleContent.Alignment = Element.ALIGN_CENTER;
            chap.Add((IElement)TitleContent);

            Phrase pXm = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk cXm = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            pXm.Add(cXm);
            chap.Add(pXm);
            float[] widths7 = new float[] { 1f, 4f, 2f, 2f,2f, 2f, 2f };//设置宽度

            Font tit = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font cont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable pdtable = pdfCommon.CreatePDFTable(widths7);
            pdfCommon.AddToCell(pdtable, "序号", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "单项工程名称", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable, "金额（元）", 1, 1, 1, 5, tit);
            widths7 = new float[] { 2f, 2f, 2f, 2f };//设置宽度
            PdfPTable pdtable1 = pdfCommon.CreatePDFTable(widths7);
            pdfCommon.AddToCell(pdtable1, "其中：(元)", 1, 4, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "暂估价", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "安全文明施工费、文明施工和环境保护费", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "规费", 1, 1, 1, 5, tit);
            pdfCommon.AddToCell(pdtable1, "税金", 1, 1, 1, 5, tit);
            // Seven columns: three single header cells plus the nested four-column breakdown,
            // placed as one cell spanning four.
            pdfCommon.AddToCell(pdtable, (IElement)pdtable1, 1, 4);

            int _intOrder = 1;
            decimal _allTotal = 0;
            decimal _allTaxation = 0;
            decimal _allTemporaryEstimation = 0;
            decimal _allSecurityCivilizeProjectMoney = 0;
            decimal _allOtherMoney = 0;
            // Each amount is converted and rounded to 4 places before it is printed and summed, so
            // the totals are sums of the rounded values.
            foreach (Dwgc cCurrentdwgc in xm.gGcList.Where(s => s.Lb == 2))
            {
                pdfCommon.AddToCell(pdtable, _intOrder++.ToString(), 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, cCurrentdwgc.DicData["Mc"], 1, 1, 0, 5, cont);

                decimal _currentTotal = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(cCurrentdwgc.DicData["Zzj"]), 4);
                _allTotal = _allTotal + _currentTotal;
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_currentTotal.ToString()), 1, 1, 2, 5, cont);

                decimal _currentTemporaryEstimation = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(cCurrentdwgc.DicData["Zgj"]), 4);
                _allTemporaryEstimation = _allTemporaryEstimation + _currentTemporaryEstimation;
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_currentTemporaryEstimation.ToString()), 1, 1, 2, 5, cont);

                decimal _currentConstructionProjectMoney = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(cCurrentdwgc.DicData["Aqwmf"]), 4);
                _allSecurityCivilizeProjectMoney = _allSecurityCivilizeProjectMoney + _currentConstructionProjectMoney;
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_currentConstructionProjectMoney.ToString()), 1, 1, 2, 5, cont);

                decimal _Gf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(cCurrentdwgc.DicData["Gf"]), 4);
                _allOtherMoney = _allOtherMoney + _Gf;
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_Gf.ToString()), 1, 1, 2, 5, cont);

                // Tax is not read from the project's own fields. It sums Hj, unrounded, over every
                // summary entry with Fylb "7" across all children, so a project without children
                // shows 0.
                decimal _currenttax = 0;
                foreach (Dwgc NextGcw in cCurrentdwgc.Children)
                {
                    foreach (QingBiaoData QingBiaoData7 in NextGcw.ListDwhz.Where(s => s.Fylb == "7"))//税金
                    {
                        _currenttax = _currenttax + QingBiaoData7.Hj;
                    }
                }
                _allTaxation = _allTaxation + _currenttax;
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_currenttax.ToString()), 1, 1, 2, 5, cont);

            }

            // Other items carry one amount only. It goes into the grand total, while the four
            // breakdown cells stay blank and those column totals leave these items out.
            foreach (QingBiaoData _QingBiaoData in xm.QtxxList.ToList())
            {
                pdfCommon.AddToCell(pdtable, _intOrder++.ToString(), 1, 1, 1, 5, cont);
                pdfCommon.AddToCell(pdtable, _QingBiaoData.DicData["Key"], 1, 1, 0, 5, cont);

                decimal _currentTotal = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(_QingBiaoData.DicData["Value"]), 4);
                _allTotal = _allTotal + _currentTotal;
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_currentTotal.ToString()), 1, 1, 2, 5, cont);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 2, 5, tit);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 2, 5, tit);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 2, 5, tit);
                pdfCommon.AddToCell(pdtable, "", 1, 1, 2, 5, tit);
            }


            #region 合计
            // _allOtherMoney holds the summed Gf column, printed as the fourth breakdown total.
            if (report.ReportTableSum.IsPrint)
            {
                Font _ResultFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(pdtable, "合计", 1, 2, 1, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_allTotal.ToString()), 1, 1, 2, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_allTemporaryEstimation.ToString()), 1, 1, 2, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_allSecurityCivilizeProjectMoney.ToString()), 1, 1, 2, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_allOtherMoney.ToString()), 1, 1, 2, 5, _ResultFont);
                pdfCommon.AddToCell(pdtable, WriteCommon.ConvertToJe(_allTaxation.ToString()), 1, 1, 2, 5, _ResultFont);

            }
            #endregion  

            // Here the chapter is filled first and added to the document last, with NewPage
            // placing the break after the table.
            chap.Add(pdtable);
            chap.NewPage();
            pdfCommon.document.Add(chap);
        }

    }
}

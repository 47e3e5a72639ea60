/*
 * Renders four report pages into a PDF through the shared PdfCommon helper and iTextSharp: a
 * confirmed provisional-material price table and a contractor price-index table for one unit
 * project, a bid cover page, and a project summary table. The two table writers follow the same
 * order: start a new page, create a section under the given chapter, and add the title and a
 * project-name line. They then build a PdfPTable whose header row nests two-level tables, append
 * one row per matching QingBiaoData plus an optional total row, and finally place the table in the
 * section and break the page. The cover page instead draws every line at absolute positions on
 * DirectContent, carrying a running vertical offset so wrapped names push later lines down. The
 * summary writer builds its own chapter and adds it to the document only after the table is
 * complete.
 */
using System;
using System.Linq;

using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Model = DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        #region 工程预算报表

        /// <summary>
        /// 确认材料（工程设备）暂估价及调整价格表(新准工程预算报表)
        /// </summary>
        public static void WriteClzg_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //增加新章
            pdfCommon.NewPage(1);
            // The page break comes first so the report starts on a fresh page; the section is
            // numbered under the caller's chapter, and everything below is added to it rather than
            // to the document directly.
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));

            pTitle.Alignment = Element.ALIGN_CENTER;
            sec.Add(pTitle);

            // Header and body fonts come from the report's own style settings, while the
            // project-name line below always uses a fixed 9 pt 宋体 in black, whatever those
            // settings are.
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontBody = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phProject = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ckProject = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phProject.Add(ckProject);

            sec.Add(phProject);

            //表格
            float[] widths = new float[] { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The twelve widths are relative weights, not points. Counting the header shows the
            // fourth AddToCell argument acts as a column span: three single cells, four nested
            // tables spanning two columns each, and the remark cell fill exactly 12 columns.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // Marking one header row makes iTextSharp repeat it on each page the table spills
            // onto; the nested tables are all cells of that single row, so the whole two-level
            // header repeats.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, headerFont);
            // Each nested table is a two-column block: a title cell spanning both columns on top,
            // then the two sub-headings beneath it. The block is inserted as one outer cell
            // spanning two columns, and the same pattern repeats for the three money groups.
            widths = new float[] { 2, 2 };
            PdfPTable tableInner = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableInner, "数量", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "暂估", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "确认", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tableInner, 1, 2);
            widths = new float[] { 2, 2 };
            tableInner = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableInner, "暂估（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tableInner, 1, 2);
            widths = new float[] { 2, 2 };
            tableInner = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableInner, "确认（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tableInner, 1, 2);
            widths = new float[] { 2, 2 };
            tableInner = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableInner, "差额±（元）", 1, 2, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "单价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(tableInner, "合价", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, tableInner, 1, 2);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);

            // Running total of the estimated line amounts (Hj) over all rows, kept unrounded until
            // it is printed.
            decimal heji = 0;

            // Only rows tagged as provisional materials are listed. Empty Sl or Hj strings are
            // treated as zero, but any other non-numeric text makes Convert.ToDecimal throw out of
            // this method.
            foreach (Model.QingBiaoData qt in gc.ListQtxmEx.Where(o => o.DataType == Model.EnumDataType.暂估材料))
            {
                decimal sl = Convert.ToDecimal(qt.DicData["Sl"] == "" ? "0" : qt.DicData["Sl"]);
                heji = heji + Convert.ToDecimal(qt.DicData["Hj"] == "" ? "0" : qt.DicData["Hj"]);
                // Each row emits exactly twelve cells to stay aligned with the header: sequence,
                // name and spec joined by a space, unit, estimated quantity, a blank confirmed
                // quantity, estimated unit price and amount, four blanks for the confirmed and
                // difference groups, and the remark.
                pdfCommon.AddToCell(table, qt.DicData["Xh"], 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, qt.DicData["Mc"] + " " + qt.DicData["Gg"], 1, 1, 0, 5, fontBody);
                pdfCommon.AddToCell(table, qt.DicData["Dw"], 1, 1, 1, 5, fontBody);
                // The quantity goes through MathRound with 6 before ConvertToJe formats it, while
                // the unit price and amount are formatted exactly as stored in DicData.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sl, 6).ToString()), 1, 1, 2, 5, fontBody);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qt.DicData["Dj"].ToString()), 1, 1, 2, 5, fontBody);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qt.DicData["Hj"].ToString()), 1, 1, 2, 5, fontBody);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, qt.DicData["Bz"], 1, 1, 0, 5, fontBody);
            }
            // The total row is optional per report settings. "合计" spans four columns and two
            // blanks follow, so the total lands in the seventh column under the estimated amount
            // heading; five more blanks complete the 12 columns.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                // heji is passed through MathRound with 2 only here, after all rows are summed, so
                // the rows' raw Hj values feed the total.
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()), 1, 1, 2, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumFont);
            }

            // The table goes into the section through the helper, and the closing NewPage makes
            // whatever follows begin on its own page.
            pdfCommon.AddInSection(table, sec);
            //增加新页
            sec.NewPage();
        }

        /// <summary>
        /// 承包人材料(工程设备)指数差额调整表(新准工程预算报表)
        /// </summary>
        public static void WriteCbrclZs_LN(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            //增加新章
            pdfCommon.NewPage(1);
            // Same opening sequence as the material table: new page, section under the caller's
            // chapter, centred title, fixed-font project-name line.
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));

            pTitle.Alignment = Element.ALIGN_CENTER;
            sec.Add(pTitle);
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                       report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontBody = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phProject = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ckProject = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phProject.Add(ckProject);

            sec.Add(phProject);

            //表格
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            // The six relative widths match the six header cells one for one; this table has no
            // nested header blocks.
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "名称、规格、型号", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "变值权重B", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "基本价格指数F0", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "现行价格指数Ft", 1, 1, 1, 5, headerFont);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerFont);


            // Only price-index rows are listed, each contributing six cells: sequence, name and
            // spec, variable weight B, base index F0, current index Ft and remark. The weight and
            // both indices are handed to ConvertToJe as the stored strings.
            foreach (Model.QingBiaoData qt in gc.ListQtxmEx.Where(o => o.DataType == Model.EnumDataType.价格指数).ToList())
            {
                pdfCommon.AddToCell(table, qt.DicData["Xh"], 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, qt.DicData["Mc"] + " " + qt.DicData["Gg"], 1, 1, 0, 5, fontBody);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qt.DicData["QzB"]), 1, 1, 2, 5, fontBody);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qt.DicData["F0"]), 1, 1, 2, 5, fontBody);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(qt.DicData["Ft"]), 1, 1, 2, 5, fontBody);
                pdfCommon.AddToCell(table, qt.DicData["Bz"], 1, 1, 0, 5, fontBody);
            }

            // The fixed weight A is read from the unit project's own DicData, not from any row.
            // TryGetValue leaves Qza null when the key is absent, and both null and empty become
            // "", so the row still prints with a blank value; unlike the B weights it skips
            // ConvertToJe.
            string Qza = null;
            gc.DicData.TryGetValue("QzA", out Qza);
            if (string.IsNullOrEmpty(Qza))
            {
                Qza = "";
            }
            // This fixed-weight row is emitted after the index rows even when the total row is
            // turned off, with dashes in the two index columns because they do not apply to a
            // fixed weight.
            pdfCommon.AddToCell(table, "", 1, 1, 1, 5, fontBody);
            pdfCommon.AddToCell(table, "定值权重A", 1, 1, 0, 5, fontBody);
            pdfCommon.AddToCell(table, Qza, 1, 1, 2, 5, fontBody);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontBody);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontBody);
            pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontBody);

            // When the total row is printed, "合计" spans two columns and the weight column shows
            // the literal "1" rather than a sum of the B and A values. The remaining cells use the
            // body font, not sumFont.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, sumFont);
                pdfCommon.AddToCell(table, "1", 1, 1, 2, 5, fontBody);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, fontBody);
                pdfCommon.AddToCell(table, "", 1, 1, 0, 5, fontBody);
            }
            pdfCommon.AddInSection(table, sec);
            //增加新页
            sec.NewPage();
        }
        #endregion


        /// <summary>
        /// 封面(投标书封面)
        /// </summary>
        public static void WriteFm_TB_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The cover gets its own chapter, added to the document at once; all visible text is
            // then drawn directly on the page canvas rather than through paragraphs or tables.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);

            // Text drawn on DirectContent must sit between BeginText and EndText, and a font must
            // be set before the first ShowTextAligned. Y values count up from the bottom of the
            // page, so PageSize.Height - 130 means 130 points below the top edge.
            PdfContentByte pcb = pdfCommon.pdfwriter.DirectContent;
            pcb.BeginText();
            // pageCount is the number of characters allowed on one fill-in line, and lenhg is the
            // extra downward shift built up by wrapped lines; every later y position subtracts it.
            int pageCount = 25, lenhg = 0;

            pcb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is centred horizontally at a fixed y of 800; lenhg is still 0 here.
            pcb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2, 800 - lenhg, 0);

            pcb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The tenderer name (Zbr) stays on one line when shorter than 25 characters. Otherwise
            // it is cut at Length / 2 onto two underlined lines, and lenhg becomes 20 so
            // everything below moves down. Example: a 31-character name prints 15 characters, then
            // 16. Each value is drawn 2 or 3 points above its underline's baseline so it sits on
            // the line.
            string str = xm.Ztbxx.DicData["Zbr"];
            if (str.Length < pageCount)
            {
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 130, pdfCommon.document.PageSize.Height - 127, 0);
            }
            else
            {
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, str.Length / 2), 130, pdfCommon.document.PageSize.Height - 128, 0);
                lenhg = 20;
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - lenhg, 0);
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(str.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - lenhg, 0);
            }
            str = xm.Xmxx.Mc;
            // num is the line count, Length divided by 25 and rounded up. A 60-character name
            // gives num 3, printing characters 0–24, 25–49 and the last 10 (60 % 25). A
            // 50-character name gives num 2 with a full 25 on the last line, and an empty name
            // draws no label at all.
            int num = (str.Length % pageCount == 0) ? str.Length / pageCount : str.Length / pageCount + 1;
            for (int i = 0; i < num; i++)
            {
                string tempstr = "";
                if (i == num - 1)
                {
                    tempstr = str.Substring(i * pageCount, (str.Length % pageCount) != 0 ? (str.Length % pageCount) : pageCount);
                    // lenhg grows by 20 before each line is drawn, the first included, so the
                    // first name line sits at Height - 180 when the tenderer used one line; every
                    // field below is pushed down by the total.
                    lenhg += 20;
                }
                else
                {
                    tempstr = str.Substring(i * pageCount, pageCount);
                    lenhg += 20;
                }
                // Only the first line carries the "工程名称" label; continuation lines draw a bare
                // underline at the same x.
                if (i == 0)
                {
                    pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - lenhg, 0);
                }
                else
                {
                    pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - lenhg, 0);
                }
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tempstr, 130, pdfCommon.document.PageSize.Height - 158 - lenhg, 0);
            }
            str = xm.Ztbxx.DicData["Zzj"];
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - lenhg, 0);
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 188 - lenhg, 0);
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - lenhg, 0);
            // MoneyChange writes the same bid total in words. ConvertToDecimal turns Zzj into a
            // number; the figures line above prints it as stored.
            str = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(str));
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 208 - lenhg, 0);
            // The bidder name (Tbr) uses the same half split as the tenderer, but adds 20 to lenhg
            // instead of setting it, because the project-name lines have already added their own
            // shift.
            str = xm.Ztbxx.DicData["Tbr"];

            if (str.Length < pageCount)
            {
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - lenhg, 0);
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 328 - lenhg, 0);
            }
            else
            {
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - lenhg, 0);
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, str.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - lenhg, 0);
                lenhg += 20;
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - lenhg, 0);
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(str.Length / 2), 180, pdfCommon.document.PageSize.Height - 328 - lenhg, 0);
            }
            // The representative and date lines sit at fixed offsets below the bidder block, all
            // shifted by the accumulated lenhg.
            str = xm.Ztbxx.DicData["TbrDb"];
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450 - lenhg, 0);
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - lenhg, 0);
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 468 - lenhg, 0);
            str = xm.Ztbxx.DicData["BzTime"];
            // An empty BzTime prints the label with no date. Any other value is parsed by
            // Convert.ToDateTime under the current culture and rewritten as year, month and day
            // with Chinese unit characters; text that does not parse throws.
            if (str != "")
            {
                str = Convert.ToDateTime(str).ToString("yyyy年MM月dd日");
            }
            string timestr = "编 制 时 间: " + str;
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, timestr, 50, pdfCommon.document.PageSize.Height - 710 - lenhg, 0);
            // The font drops to 10 only for the two seal hints, drawn last. Each sits 20 points
            // below its matching signature line (350 vs 330, 490 vs 470), just left of the page
            // centre.
            pcb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - lenhg, 0);
            pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(法人盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - lenhg, 0);
            pcb.EndText();
        }

        public static void WriteXmhz_LN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // This summary creates its own top-level chapter and hands it to the document only at
            // the very end, after the title, project line and table have been added to it.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);

            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font,
                report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));

            pTitle.Alignment = Element.ALIGN_CENTER;
            ((Section)chap).Add(pTitle);

            Phrase phProject = new Phrase("工程名称:", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ckProject = new Chunk(xm.Xmxx.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phProject.Add(ckProject);

            ((Section)chap).Add(phProject);

            // Seven relative widths: sequence, single-item project name, total amount, and four
            // columns covered by the nested "其中" block, whose title cell spans all four.
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f };
            Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
           report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font fontBody = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            PdfPTable table = pdfCommon.CreatePDFTable(widths);
           

            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerFont);
                pdfCommon.AddToCell(table, "单项工程名称", 1, 1, 1, 5, headerFont);
                pdfCommon.AddToCell(table, "金额（元）", 1, 1, 1, 5, headerFont);
                widths = new float[]{2f,2f,2f,2f};
                PdfPTable tableInner = pdfCommon.CreatePDFTable(widths);
                pdfCommon.AddToCell(tableInner, "其中：(元)", 1, 4, 1, 5, headerFont);
                pdfCommon.AddToCell(tableInner, "暂估价", 1, 1, 1, 5, headerFont);
                pdfCommon.AddToCell(tableInner, "安全文明施工费、文明施工和环境保护费", 1, 1, 1, 5, headerFont);
               pdfCommon.AddToCell(tableInner, "规费", 1, 1, 1, 5, headerFont);
                pdfCommon.AddToCell(tableInner, "税金", 1, 1, 1, 5, headerFont);
                pdfCommon.AddToCell(table, tableInner, 1, 4);

                // xh numbers rows continuously across both loops below, so two qualifying projects
                // and one other item read 1, 2, 3. The five sums feed the total row.
                int xh = 1;
                decimal heji = 0;
                decimal gongcheng = 0;
                decimal anquan = 0;
                decimal guifei = 0;
                decimal shuijin = 0;
                // Only entries with Lb equal to 2 are listed. Each amount is parsed with
                // ConvertToDecimal and passed through MathRound with 4 before it is both printed
                // and added, so a total is the sum of the printed row values.
                foreach (Model.Dwgc gc in xm.gGcList.Where(s => s.Lb == 2))
                {
                    pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, fontBody);
                    pdfCommon.AddToCell(table, gc.DicData["Mc"], 1, 1, 0, 5, fontBody);
                    decimal heji1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Zzj"]), 4);

                    heji += heji1;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji1.ToString()), 1, 1, 2, 5, fontBody);

                    decimal gongcheng1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Zgj"]), 4);

                    gongcheng += gongcheng1;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(gongcheng1.ToString()), 1, 1, 2, 5, fontBody);
                    decimal anquan1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Aqwmf"]), 4);

                    anquan += anquan1;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(anquan1.ToString()), 1, 1, 2, 5, fontBody);
                    decimal guifei1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(gc.DicData["Gf"]), 4);

                    guifei += guifei1;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guifei1.ToString()), 1, 1, 2, 5, fontBody);
                    // The tax column does not come from the project's own DicData. It sums Hj over
                    // every ListDwhz entry whose Fylb is "7" across all of the project's Children,
                    // with no MathRound step.
                    decimal shuijin1 = 0;

                    foreach (Model.Dwgc dwzj in gc.Children)//从单项中取
                    {
                        foreach (Model.QingBiaoData zzq in dwzj.ListDwhz.Where(s => s.Fylb == "7"))
                        {
                            shuijin1 += zzq.Hj;
                        }
                    }
                    shuijin += shuijin1;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(shuijin1.ToString()), 1, 1, 2, 5, fontBody);
                }

                // Extra items from QtxxList add a row with their Key as the name and Value as the
                // amount. That amount counts toward the overall total only, and the four breakdown
                // cells stay blank.
                foreach (Model.QingBiaoData qb in xm.QtxxList)
                {
                    pdfCommon.AddToCell(table, (xh++).ToString(), 1, 1, 1, 5, fontBody);
                    pdfCommon.AddToCell(table, qb.DicData["Key"], 1, 1, 0, 5, fontBody);
                    decimal heji1 = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(qb.DicData["Value"]), 4);

                    heji += heji1;
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji1.ToString()), 1, 1, 2, 5, fontBody);
                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);
                    pdfCommon.AddToCell(table, "", 1, 1, 2, 5, headerFont);

                }

                // The total row puts "合计" across the first two columns, then prints the five
                // running sums in column order.
                if (report.ReportTableSum.IsPrint)
                {
                    Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize,
                report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                    pdfCommon.AddToCell(table, "合计", 1, 2, 1, 5, sumFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(heji.ToString()), 1, 1, 2, 5, sumFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(gongcheng.ToString()), 1, 1, 2, 5, sumFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(anquan.ToString()), 1, 1, 2, 5, sumFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(guifei.ToString()), 1, 1, 2, 5, sumFont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(shuijin.ToString()), 1, 1, 2, 5, sumFont);
                }
                ((Section)chap).Add(table);
                ((Section)chap).NewPage();

                // Adding the chapter to the document writes its collected content out, so this
                // call must come after the table and page break are attached to it.
                pdfCommon.document.Add(chap);

            }

           
        }
    }

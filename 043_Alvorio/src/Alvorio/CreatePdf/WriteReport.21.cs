/*
 * Renders three pages of a tender-control-price PDF with iTextSharp through a shared PdfCommon
 * helper: a bill-of-quantities table, a cover and a title page. The table method walks the
 * project's ListFbfx items. It prints part headings with their child items, plus standalone items
 * at the same level, numbering rows with one shared counter and summing their Hj values for an
 * optional total row. The two page methods start a new page and add a chapter, then draw text at
 * fixed coordinates on the writer's direct content between BeginText and EndText. They wrap the
 * project name into 18-character lines and shift everything below down by the number of lines.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
       
        //分部分项
        public static void WriteSqqd_GX(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Starts the table on a fresh page and creates a new section under the caller's
            // chapter; the section collects the title, the project-name line and the table, which
            // is handed to it at the end.
            pdfCommon.NewPage(1);
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            Phrase ph;
            Paragraph pa = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pa.Alignment = Element.ALIGN_CENTER;
            sec.Add(pa);
            // Header and body fonts come from the report's configuration, while the project-name
            // line below uses a fixed 9-point font.
            Font font_header = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font font = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            ph = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            Chunk ch_Title = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            ph.Add(ch_Title);
            sec.Add(ph);
            // Seven relative column widths: sequence, code, name/description, unit, quantity, unit
            // price and total; the description column is five times as wide as the sequence
            // column.
            float[] widths = { 1f, 3f, 5, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table spills onto, so the header row must be complete before any data row is added.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, font_header);
            pdfCommon.AddToCell(table, "项目编码", 1, 1, 1, Element.ALIGN_MIDDLE, font_header);
            pdfCommon.AddToCell(table, "项目名称及项目特征描述", 1, 1, 1, Element.ALIGN_MIDDLE, font_header);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, Element.ALIGN_MIDDLE, font_header);
            pdfCommon.AddToCell(table, "工程量", 1, 1, 1, Element.ALIGN_MIDDLE, font_header);
            // The amount heading is a nested two-column table: a heading cell over both columns,
            // then unit-price and total sub-headings beneath it, giving a two-level header inside
            // a single outer row.
            widths = new float[] { 2f, 2f };
            PdfPTable table_dj = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(table_dj, "金  额(元)", 1, 2, 1, Element.ALIGN_MIDDLE, font_header);
            pdfCommon.AddToCell(table_dj, "单  价", 1, 1, 1, Element.ALIGN_MIDDLE, font_header);
            pdfCommon.AddToCell(table_dj, "合  价", 1, 1, 1, Element.ALIGN_MIDDLE, font_header);
            // Five header cells are already in place, so this nested table fills the last two of
            // the seven columns and completes the header row.
            pdfCommon.AddToCell(table, table_dj, 1, 2);
            // seq numbers every printed item row across both branches below, and fsFbfxHj
            // accumulates the Hj of exactly those rows, so the total matches what is printed.
            int seq = 1;
            decimal fsFbfxHj = 0;
            // fsLevel is the Level of the first UNIT_PROJECT item, or -1 when there is none; it
            // decides which DBGC items are printed as standalone rows.
            int fsLevel = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.UNIT_PROJECT)) { fsLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.UNIT_PROJECT).Level; }
            foreach (QingBiaoData fb in gc.ListFbfx)
            {
                if (fb.DataType == EnumDataType.UNIT_PROJECT)//分部
                {
                    // Only parts whose isSqxm entry is the text "true" and that have at least one
                    // child are printed; other parts are skipped along with their children. The
                    // heading row carries only the part name, padded with empty cells to seven so
                    // the row stays aligned.
                    if (fb.DicData["isSqxm"] == "true" && fb.Children.Count != 0)//分部
                    {
                        pdfCommon.SetFont("宋体", 9, Font.BOLD, Color.BLACK);
                        pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, fb.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, font, "");
                        pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, font);
                        // Each child becomes a numbered row regardless of its own DataType, and
                        // its Hj is added to the running total; an Hj that Convert.ToDecimal
                        // cannot parse throws and stops the table.
                        foreach (QingBiaoData fb1 in fb.Children)
                        {
                            pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                            pdfCommon.AddToCell(table, (seq++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, font);
                            pdfCommon.AddToCell(table, fb1.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, font);
                            pdfCommon.AddToCell(table, fb1.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, font, "");
                            pdfCommon.AddToCell(table, fb1.DicData["Dw"], 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font, "");
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb1.DicData["Sl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb1.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb1.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                            fsFbfxHj = fsFbfxHj + Convert.ToDecimal(fb1.DicData["Hj"]);

                        }
                    }
                }
                else if (fb.DataType == EnumDataType.DBGC)
                {
                    // With no parts, every DBGC item is listed; otherwise only those at the first
                    // part's Level are. For example, parts at Level 1 let a Level 1 item through
                    // but skip a Level 2 item. Items of any other DataType are ignored.
                    if (fsLevel == -1 || fb.Level == fsLevel)
                    {
                        pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK);
                        pdfCommon.AddToCell(table, (seq++).ToString(), 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, fb.DicData["Bh"], 1, 1, Element.ALIGN_CENTER, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, fb.DicData["Mc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, font, "");
                        pdfCommon.AddToCell(table, fb.DicData["Dw"], 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font, "");
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Sl"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Dj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fb.DicData["Hj"]), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
                        fsFbfxHj = fsFbfxHj + Convert.ToDecimal(fb.DicData["Hj"]);
                    }
                }
            }

            // The total row is optional. The label is given a span of four so that, with the two
            // blank cells and the total, it fills the seven columns. For example, rows with Hj
            // 100.5 and 200 give 300.5, which is passed through ConvertToJe.
            if (report.ReportTableSum.IsPrint)
            {
                Font font_sum = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
                pdfCommon.AddToCell(table, "合计", 1, 4, 1, Element.ALIGN_MIDDLE, font_sum);
                pdfCommon.AddToCell(table, "", 1, 1, 0, Element.ALIGN_MIDDLE, font);
                pdfCommon.AddToCell(table, "", 1, 1, 0, Element.ALIGN_MIDDLE, font);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fsFbfxHj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, font);
            }
            // The table goes into the section only after all rows are added, and the section then
            // requests a page break after itself.
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }

        /// <summary>
        /// 封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFm_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // A chapter is added to the document before any text is drawn on the direct content at
            // absolute coordinates.
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte directContent = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call below must lie between BeginText and EndText on the
            // writer's direct content.
            directContent.BeginText();
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string b = xm.Xmxx.Mc;
            string c = xm.Ztbxx.DicData["Zbr"];
            // FhTime is reformatted as a year-month-day date; an empty value stays empty and
            // prints nothing, while text Convert.ToDateTime cannot parse throws.
            string d = xm.Ztbxx.DicData["FhTime"];
            if (d != "")
            {
                var date = Convert.ToDateTime(d);
                d = date.ToString("yyyy年MM月dd日");
            }
            string a = b;
            // The project name is cut into lines of n = 18 characters, and count is the ceiling of
            // Length / 18. For example, a 40-character name gives 3 lines of 18, 18 and 4
            // characters, while an empty name gives 0 lines, so nothing is drawn for it.
            int n = 18; int jiangegao_fm = 0;
            int count = a.Length % n == 0 ? a.Length / n : a.Length / n + 1;

            // The underscore line is 36 characters long; it gets four leading spaces and the 工程
            // suffix only on the last name line.
            string space_fm = "".PadLeft(n * 2, '_');//工程字体下的占位线
            for (int i = 0; i < count; i++)
            {
                string b_fm = "";
                if (i == count - 1)
                {
                    // The last line takes the remainder, or a full 18 when the length is an exact
                    // multiple, so Substring never runs past the end.
                    b_fm = a.Substring(i * n, a.Length % n != 0 ? a.Length % n : n);
                    space_fm = "    " + space_fm + "工程";
                }
                else
                {
                    b_fm = a.Substring(i * n, n);
                    // Each line before the last adds 30 to jiangegao_fm, which pushes every later
                    // element down; with 3 lines it reaches 60, so the heading lands at 580 - 60 =
                    // 520.
                    jiangegao_fm = jiangegao_fm + 30;
                }
                // Name lines are 50 points apart starting at y = 762, and the underscores are
                // drawn 2 points lower so the text sits on them.
                directContent.ShowTextAligned(Element.ALIGN_CENTER, b_fm, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0); //显示文字
                directContent.ShowTextAligned(Element.ALIGN_CENTER, space_fm, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0); //显示文字
            }
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 26);
            directContent.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价", pdfCommon.document.PageSize.Width / 2 + 18, 580 - jiangegao_fm, 0); //显示文字
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            a = xm.Ztbxx.DicData["Zbr"];
            // Each label with its underscores is drawn first, then the value 2 points higher at x
            // = 180 so it sits on that line; the two rows are 120 points apart and both shift with
            // jiangegao_fm.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - jiangegao_fm, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, a, 180, pdfCommon.document.PageSize.Height - 468 - jiangegao_fm, 0); //显示文字
            a = xm.Ztbxx.DicData["ZxrDb"];
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - jiangegao_fm, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, a, 180, pdfCommon.document.PageSize.Height - 588 - jiangegao_fm, 0); //显示文字
            string h = d;
            // h is the formatted date from above, centered near the foot of the page.
            directContent.ShowTextAligned(Element.ALIGN_CENTER, h, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - jiangegao_fm, 0);
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);

            // The 10-point seal notes sit 20 points under each label row, starting just left of
            // mid-page.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - jiangegao_fm, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - jiangegao_fm, 0); //显示文字            

            directContent.EndText();
        }

        /// <summary>
        /// Draws the title page: the project name, a heading, the amount in figures and in words,
        /// then two columns of roles, names, signature notes and dates, with the left column at x =
        /// 30 and the right one at x = 300.
        /// </summary>
        public static void WriteFy_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            PdfContentByte directContent = pdfCommon.pdfwriter.DirectContent;
            directContent.BeginText();
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string b = xm.Xmxx.Mc;
            string c = xm.Ztbxx.DicData["Zzj"];
            string d = xm.Ztbxx.DicData["Zbr"];
            string e = xm.Ztbxx.DicData["ZxrDb"];
            string f = xm.Ztbxx.DicData["ZbrDb"];
            string g = xm.Ztbxx.DicData["Zxr"];
            string h = xm.Ztbxx.DicData["Bzr"];
            string i = xm.Ztbxx.DicData["Fhr"];
            // BzTime and FhTime are formatted the same way as on the cover; an empty value is kept
            // so that the blank date template is printed later.
            string j = xm.Ztbxx.DicData["BzTime"];
            if (j != "")
            {
                var date = Convert.ToDateTime(j);
                j = date.ToString("yyyy年MM月dd日");
            }
            string k = xm.Ztbxx.DicData["FhTime"];
            if (k != "")
            {
                var date = Convert.ToDateTime(k);
                k = date.ToString("yyyy年MM月dd日");
            }
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 17);

            string a = b;
            int n = 18;
            // The name is wrapped into 18-character lines exactly as on the cover, but here the
            // loop counter m is kept. After the loop it equals the number of lines, and every
            // later y is lowered by m * 50. For example, a 20-character name gives m = 2, so the
            // heading moves from 730 to 630.
            int count = a.Length % n == 0 ? a.Length / n : a.Length / n + 1;

            string space = "".PadLeft(n * 2, '_');//工程字体下的占位线
            int m;
            for (m = 0; m < count; m++)
            {
                string bb = "";
                if (m == count - 1)
                {
                    bb = a.Substring(m * n, a.Length % n != 0 ? a.Length % n : n);
                    space = "    " + space + "工程";
                }
                else
                {
                    bb = a.Substring(m * n, n);
                }
                directContent.ShowTextAligned(Element.ALIGN_CENTER, bb, pdfCommon.document.PageSize.Width / 2 + 18, 762 - m * 50, 0); //显示文字
                directContent.ShowTextAligned(Element.ALIGN_CENTER, space, pdfCommon.document.PageSize.Width / 2 + 18, 760 - m * 50, 0); //显示文字
            }
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            directContent.ShowTextAligned(Element.ALIGN_CENTER, "招   标   控   制   价", pdfCommon.document.PageSize.Width / 2 + 18, 730 - m * 50, 0); //显示文字
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            directContent.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 670 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_CENTER, c, pdfCommon.document.PageSize.Width / 2 + 18, 670 - m * 50, 0); //显示文字

            directContent.ShowTextAligned(Element.ALIGN_CENTER, "       (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 + 3, 640 - m * 50, 0); //显示文字

            // dx is the amount c written out by MoneyChange. Past 15 characters it is split: the
            // first 15 stay on the 640 line and the rest are drawn 28 points lower, with an extra
            // underscore line of their own.
            string dx = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(c)); //显示文字
            if (dx.Length <= 15)
            {
                directContent.ShowTextAligned(Element.ALIGN_CENTER, dx, pdfCommon.document.PageSize.Width / 2 + 43, 640 - m * 50, 0); //显示文字
            }
            else
            {
                directContent.ShowTextAligned(Element.ALIGN_CENTER, dx.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 640 - m * 50, 0); //显示文字
                directContent.ShowTextAligned(Element.ALIGN_CENTER, dx.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 612 - m * 50, 0); //显示文字
                directContent.ShowTextAligned(Element.ALIGN_CENTER, "  ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 610 - m * 50, 0); //显示文字
            }
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 30, 520 - m * 50, 0); //显示文字
            // Names over 10 characters are split, with the first 10 drawn 20 points above the
            // label line and the rest on it. For example, a 14-character name prints 10 characters
            // at y = 542 and 4 at 522, before the m * 50 shift.
            if (d.Length <= 10)
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, d, pdfCommon.document.PageSize.Left + 110, 522 - m * 50, 0); //显示文字
            }
            else
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, d.Substring(0, 10), pdfCommon.document.PageSize.Left + 110, 542 - m * 50, 0); //显示文字
                directContent.ShowTextAligned(Element.ALIGN_LEFT, d.Substring(10), pdfCommon.document.PageSize.Left + 110, 522 - m * 50, 0); //显示文字
            }

            directContent.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 520 - m * 50, 0); //显示文字
            // The consultant name in the right column gets the same 10-character split at x = 398.
            if (e.Length <= 10)
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, e, pdfCommon.document.PageSize.Left + 398, 522 - m * 50, 0); //显示文字
            }
            else
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, e.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 542 - m * 50, 0); //显示文字
                directContent.ShowTextAligned(Element.ALIGN_LEFT, e.Substring(10), pdfCommon.document.PageSize.Left + 398, 522 - m * 50, 0); //显示文字
            }

            // The representative, preparer and reviewer values are printed in one piece, without
            // the 10-character split used above.
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 30, 440 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 30, 420 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, f, pdfCommon.document.PageSize.Left + 125, 422 - m * 50, 0); //显示文字

            directContent.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 440 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 300, 420 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, g, pdfCommon.document.PageSize.Left + 398, 422 - m * 50, 0); //显示文字

            directContent.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 30, 320 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, h, pdfCommon.document.PageSize.Left + 125, 322 - m * 50, 0); //显示文字

            directContent.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 300, 320 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, i, pdfCommon.document.PageSize.Left + 393, 322 - m * 50, 0); //显示文字

            // An empty date prints the blank 年 月 日 template; otherwise the formatted date follows
            // the label.
            if (j.Length == 0)
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 30, 220 - m * 50, 0); //显示文字
            }
            else
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + j, pdfCommon.document.PageSize.Left + 30, 220 - m * 50, 0); //显示文字
            }

            if (k.Length == 0)
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 300, 220 - m * 50, 0); //显示文字
            }
            else
            {
                directContent.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + k, pdfCommon.document.PageSize.Left + 300, 220 - m * 50, 0); //显示文字
            }



            // The 10-point notes sit 10 points below each label row: seal notes under the two
            // party lines, and signature notes under the representative and staff lines.
            directContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);

            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 510 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 510 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 410 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 410 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Left + 138, 310 - m * 50, 0); //显示文字
            directContent.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 310 - m * 50, 0); //显示文字


            // EndText closes the text block opened by BeginText; the two calls must stay balanced.
            directContent.EndText(); 
        }



    }
}

/*
 * Writes the cover page and the total-cost page of a cost report with iTextSharp. The cover method
 * adds a chapter, then draws every item as absolute-positioned text on the writer's direct content
 * between BeginText and EndText: project name, title, total price in figures and words, signature
 * blanks and dates. A running offset grows with each extra row of the wrapped project name and
 * pushes every later item down the page. Name fields are wrapped by character count. The
 * total-cost method opens a level-1 section under a chapter it is given, writes headings, and
 * fills a 20-column table by passing selected bill items and the resource summary list to
 * InsertRstNew.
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
        #region  封面1
        /// <summary>
        /// The chapter is added before any drawing. After that, nothing on this page flows or wraps
        /// by itself: every string is placed at fixed coordinates. Each SetFontAndSize stays in
        /// force for the ShowTextAligned calls that follow it, until the next size change.
        /// </summary>
        public static void WriteBDCover1_Qi_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //新页
            pdfCommon.NewPage(1);
            //创建章  level 0 
            Chapter chap1 = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap1);

            //封面
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call below runs inside this text block, which the EndText at
            // the end of the method closes.
            cb.BeginText();

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //全行18个
            string pname = xm.Xmxx.Mc;
            // heigthstep adds 30 points for each project-name row except the last. Every later y
            // coordinate subtracts it, so the rest of the cover moves down as the name wraps.
            int perpage = 18, heigthstep = 0;
            // Ceiling division by 18. A 40-character name gives 40/18 = 2 remainder 4, so 3 rows
            // of 18, 18 and 4 characters, and heigthstep ends at 60. An empty name gives 0 rows,
            // so no name row and no underline are drawn.
            int page = pname.Length % perpage == 0 ? pname.Length / perpage : pname.Length / perpage + 1;
            // An underline of 36 underscores is drawn 2 points below each name row (y 760 against
            // 762).
            string nameside = "".PadLeft(perpage * 2, '_');
            for (int i = 0; i < page; i++)
            {
                string str = "";
                //最后一行
                if (i == page - 1)
                {
                    // The last row takes the remainder, or a full 18 characters when the length
                    // divides evenly, so Substring never reads past the end of the name.
                    str = pname.Substring(i * perpage, pname.Length % perpage != 0 ? pname.Length % perpage : perpage);
                    // Only the last row's underline gets four leading spaces and the 工程 suffix,
                    // because this branch runs only on the final iteration.
                    nameside = "    " + nameside + "工程";
                }
                else { str = pname.Substring(i * perpage, perpage); heigthstep += 30; }
                // Rows step down 30 points from y=762, matching the 30 added to heigthstep for
                // each earlier row.
                cb.ShowTextAligned(Element.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, nameside, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // The title takes its size from report.ReportTitle. It is left-aligned 100 points left
            // of the page centre and 125 points below the top, less heigthstep.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 100, pdfCommon.document.PageSize.Height - heigthstep - 125, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The total is drawn as stored on the figure line. The same text is converted to
            // decimal for the amount in words, so text that Convert.ToDecimal cannot parse throws
            // here.
            string sumje = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 -7, 600 - heigthstep, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sumje, pdfCommon.document.PageSize.Width / 2 + 18, 600 - heigthstep, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - heigthstep, 0);
            string sumdx = WriteCommon.MoneyChange(Convert.ToDecimal(sumje));
            // If the amount in words is longer than 15 characters, it wraps. The first 15
            // characters go on the label line and the rest 28 points lower, above a second
            // underline 30 points lower. For example, a 20-character result prints as 15 and then
            // 5 characters.
            if (sumdx.Length <= 15)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sumdx, pdfCommon.document.PageSize.Width / 2 + 43, 570 - heigthstep, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sumdx.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - heigthstep, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sumdx.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - 28 - heigthstep, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 570 - 30 - heigthstep, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            // Signature blanks are laid out in two columns, left labels at x=62 and right labels
            // at x=315. The first underline row sits 320 points below the top, less heigthstep,
            // and each filled value is drawn 2 points above its underline.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: _______________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 320 - heigthstep, 0);
            pname = xm.Ztbxx.DicData["Zbr"];
            // From here on, names wrap at 15 characters instead of 18.
            perpage = 15;
            page = pname.Length % perpage == 0 ? pname.Length / perpage : pname.Length / perpage + 1;
            nameside = "".PadLeft(perpage * 2, '_');
            for (int i = 0; i < page; i++)
            {
                string str1 = "";
                //最后一行
                if (i == page - 1)
                {
                    str1 = pname.Substring(i * perpage, pname.Length % perpage != 0 ? pname.Length % perpage : perpage);
                }
                else { str1 = pname.Substring(i * perpage, perpage); }
                // Rows are stacked upward so the last row always sits on the underline: y = H -
                // 318 + (page-1)*20 - i*20 - heigthstep. For a 20-character name, page is 2: row 0
                // lands at H-298 and row 1 at H-318. A name of 15 characters or fewer is one row
                // at H-318.
                cb.ShowTextAligned(Element.ALIGN_LEFT, str1, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 318 + (page - 1) * 20 - i * 20 - heigthstep, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 320 - heigthstep, 0);

            // Same wrapping and upward stacking as the 招标人 block, but in the right column with
            // values at x=390.
            pname = xm.Ztbxx.DicData["Zxr"];
            perpage = 15;
            page = pname.Length % perpage == 0 ? pname.Length / perpage : pname.Length / perpage + 1;
            nameside = "".PadLeft(perpage * 2, '_');
            for (int i = 0; i < page; i++)
            {
                string str1 = "";
                //最后一行
                if (i == page - 1)
                {
                    str1 = pname.Substring(i * perpage, pname.Length % perpage != 0 ? pname.Length % perpage : perpage);
                }
                else { str1 = pname.Substring(i * perpage, perpage); }
                cb.ShowTextAligned(Element.ALIGN_LEFT, str1, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 318 + (page - 1) * 20 - i * 20 - heigthstep, 0);
            }
            // The representative label spans two lines, 440 and 460 points below the top. The
            // value sits on the lower line at 458, using the same upward stacking.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 440 - heigthstep, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: _____________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 460 - heigthstep, 0);
            pname = xm.Ztbxx.DicData["ZbrDb"];
            perpage = 15;
            page = pname.Length % perpage == 0 ? pname.Length / perpage : pname.Length / perpage + 1;
            nameside = "".PadLeft(perpage * 2, '_');
            for (int i = 0; i < page; i++)
            {
                string str1 = "";
                //最后一行
                if (i == page - 1)
                {
                    str1 = pname.Substring(i * perpage, pname.Length % perpage != 0 ? pname.Length % perpage : perpage);
                }
                else { str1 = pname.Substring(i * perpage, perpage); }
                cb.ShowTextAligned(Element.ALIGN_LEFT, str1, pdfCommon.document.PageSize.Left + 130, pdfCommon.document.PageSize.Height - 458 + (page - 1) * 20 - i * 20 - heigthstep, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 440 - heigthstep, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 460 - heigthstep, 0);
            // Right-column representative value, same scheme as the left one at 100 but at x=390.
            pname = xm.Ztbxx.DicData["ZxrDb"];
            perpage = 15;
            page = pname.Length % perpage == 0 ? pname.Length / perpage : pname.Length / perpage + 1;
            nameside = "".PadLeft(perpage * 2, '_');
            for (int i = 0; i < page; i++)
            {
                string str1 = "";
                //最后一行
                if (i == page - 1)
                {
                    str1 = pname.Substring(i * perpage, pname.Length % perpage != 0 ? pname.Length % perpage : perpage);
                }
                else { str1 = pname.Substring(i * perpage, perpage); }
                cb.ShowTextAligned(Element.ALIGN_LEFT, str1, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 458 + (page - 1) * 20 - i * 20 - heigthstep, 0);
            }

            // The preparer and reviewer rows repeat the scheme, with underlines 600 points down
            // and values at 598.
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: _______________________________", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 600 - heigthstep, 0);
            pname = xm.Ztbxx.DicData["Bzr"];
            perpage = 15;
            page = pname.Length % perpage == 0 ? pname.Length / perpage : pname.Length / perpage + 1;
            nameside = "".PadLeft(perpage * 2, '_');
            for (int i = 0; i < page; i++)
            {
                string str1 = "";
                //最后一行
                if (i == page - 1)
                {
                    str1 = pname.Substring(i * perpage, pname.Length % perpage != 0 ? pname.Length % perpage : perpage);
                }
                else { str1 = pname.Substring(i * perpage, perpage); }
                cb.ShowTextAligned(Element.ALIGN_LEFT, str1, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 598 + (page - 1) * 20 - i * 20 - heigthstep, 0);
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: _______________________________", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 600 - heigthstep, 0);
            pname = xm.Ztbxx.DicData["Fhr"];
            perpage = 15;
            page = pname.Length % perpage == 0 ? pname.Length / perpage : pname.Length / perpage + 1;
            nameside = "".PadLeft(perpage * 2, '_');
            for (int i = 0; i < page; i++)
            {
                string str1 = "";
                //最后一行
                if (i == page - 1)
                {
                    str1 = pname.Substring(i * perpage, pname.Length % perpage != 0 ? pname.Length % perpage : perpage);
                }
                else { str1 = pname.Substring(i * perpage, perpage); }
                cb.ShowTextAligned(Element.ALIGN_LEFT, str1, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 598 + (page - 1) * 20 - i * 20 - heigthstep, 0);
            }
            // An empty date prints only the label. Otherwise DateTime.TryParse reads the text
            // under the current culture. On success the date is reformatted as yyyy年MM月dd日; on
            // failure the raw text is printed unchanged after the label.
            pname = xm.Ztbxx.DicData["BzTime"];
            if (pname.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "编制时间：", pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - heigthstep, 0);
            }
            else
            {
                DateTime ct = default(DateTime);
                if (DateTime.TryParse(pname, out ct))
                {
                    pname = ct.ToString("yyyy年MM月dd日");
                }
                string str = "编制时间：" + pname;
                cb.ShowTextAligned(Element.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 62, pdfCommon.document.PageSize.Height - 650 - heigthstep, 0);
            }

            // The review date follows the same empty and parse rules, in the right column at
            // x=315.
            pname = xm.Ztbxx.DicData["FhTime"];
            if (pname.Length == 0)
            {
                cb.ShowTextAligned(Element.ALIGN_LEFT, "复核时间：", pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - heigthstep, 0);
            }
            else
            {
                DateTime ct = default(DateTime);
                if (DateTime.TryParse(pname, out ct))
                {
                    pname = ct.ToString("yyyy年MM月dd日");
                }
                string str = "复核时间：" + pname;
                cb.ShowTextAligned(Element.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 315, pdfCommon.document.PageSize.Height - 650 - heigthstep, 0);
            }

            // The 10-point stamp and signature hints sit 10 points below each underline row: 330,
            // 470 and 610 below the top, less heigthstep.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 330 - heigthstep, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 400, pdfCommon.document.PageSize.Height - 330 - heigthstep, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 470 - heigthstep, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 470 - heigthstep, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 610 - heigthstep, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 610 - heigthstep, 0);
            // Closes the text block opened before the project name was drawn.
            cb.EndText();
        }
        #endregion

        #region 总造价
        /// <summary>
        /// Starts a new page and a level-1 section under chap, then writes the title, the project
        /// name and one table for gc. The table is filled only when gc.ListRcjhzMx has entries.
        /// With an empty list, the table gets no InsertRstNew rows but is still passed to
        /// AddInSection.
        /// </summary>
        public static void WriteZhdj_JALRIREN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            //创建节  level 1
            Section sec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Font fontsmalltitle = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            //文本头Font
            Font headerfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            //文本体Font
            Font textfont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            // The title uses the report.ReportTitle font and is centred. The "\n" paragraphs in
            // the small-title font put blank lines around the project-name line.
            Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            title.Alignment = Element.ALIGN_CENTER;
            sec.Add(title);
            sec.Add(new Paragraph("\n", fontsmalltitle));
            sec.Add(new Paragraph("工程名称：" + gc.Mc, fontsmalltitle));
            sec.Add(new Paragraph("\n", fontsmalltitle));
            // These are 20 relative column widths, adding up to 38. Columns 6 and 7 are weighted 1
            // and the other 18 are weighted 2. So each of those two takes 1/38 of the table width
            // and every other column takes 2/38.
            float[] widths = { 2f, 2f, 2f, 2f, 2f, 1f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };

            //新建表格
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            // Items are written in three passes. Each item goes through InsertRstNew together with
            // the resource summary list, and is followed by a cell of two line breaks added with
            // AddCellNoBoard.
            if (gc.ListRcjhzMx.Count > 0)
            {
                //工程总造价按单项工程（子分类）
                foreach (var item in gc.ListFbfx.Where(p => p.DataType == EnumDataType.QingDan))
                {
                    // Only bill items that have child rows are written; a bill item with no
                    // children is skipped.
                    if (item.Children.Count != 0)
                    {
                        InsertRstNew(item, gc.ListRcjhzMx, table, pdfCommon, textfont);
                        pdfCommon.AddCellNoBoard(table, "\n\n", textfont, 1, 20);
                    }
                }


                //工程总造价按安全文明施工费      
                foreach (var item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan))
                {
                    // Measure items of type QingDan are written only when Dj is non-zero.
                    if (item.Dj != 0)
                    {
                        InsertRstNew(item, gc.ListRcjhzMx, table, pdfCommon, textfont);
                        pdfCommon.AddCellNoBoard(table, "\n\n", textfont, 1, 20);
                    }
                }

                //工程总造价按照规费税金
                foreach (var item in gc.ListCsxm.Where(p => p.DataType == EnumDataType.QingDan && p.Sublb == 2))
                {
                    // This pass keeps only QingDan measure items with Sublb == 2, and again skips
                    // any with a zero Dj.
                    if (item.Dj != 0)
                    {
                        InsertRstNew(item, gc.ListRcjhzMx, table, pdfCommon, textfont);
                        pdfCommon.AddCellNoBoard(table, "\n\n", textfont, 1, 20);
                    }
                }
            }
            // The table is added to the section only after all three passes. sec.NewPage then adds
            // a page break after it within the section.
            pdfCommon.AddInSection(table, sec);
            sec.NewPage();
        }
        #endregion
    }
}

/*
 * Draws four kinds of cover page onto a PDF by placing text at fixed coordinates through
 * iTextSharp's direct content layer. The fields come from an XmData (project name and a dictionary
 * of bidding fields) and the headings from a Report. Each public static method runs the same
 * sequence: start a new page through PdfCommon, add a chapter element, open a text block, set
 * fonts and draw labels, underline strings and values, then close the text block. A local counter
 * of extra vertical space grows whenever a name wraps onto more lines, and every later element is
 * drawn that much lower. The methods share no state apart from the PdfCommon instance the caller
 * passes in.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 报表生成类
    /// </summary>
    class WriteReport
    {
        /// <summary>
        /// 投标报价封面生成
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="report"></param>
        public static void WritetCover_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Starts the page the cover goes on. Direct content is written to whatever page is
            // current, so this must run before BeginText.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added through the normal document flow before any absolute-positioned
            // text is written to the same page.
            pdfCommon.document.Add(chapter);//创建章节大标题
            // Direct content uses absolute page coordinates with the origin at the bottom-left
            // corner and y growing upward, so subtracting from a y value moves text down the page.
            PdfContentByte pdfContentByte = pdfCommon.pdfwriter.DirectContent; //参加writter和pdfContent的文字框架
            // Every ShowTextAligned below must sit between this call and the EndText at the end of
            // the method, because iTextSharp requires begin-text and end-text operators to be
            // balanced.
            pdfContentByte.BeginText(); //声明开始写

            // Inside a text block, a font and size must be set before the first ShowTextAligned,
            // or iTextSharp rejects the text call.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            // Draws the chapter name again as visible text near the top. The x value is the page
            // centre shifted 18 points right, which is the anchor for every centred element in
            // this method.
            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportChapter, pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //输出封面
            string title = xm.Xmxx.Mc;

            //工程名称
            int rowLen = 18;
            // Points by which everything after the project name is pushed down. It grows by 30 for
            // each name row except the last, and by 20 more if the bidder name wraps.
            int counttt = 0;//标题所占空间
            // Ceiling division of the name length by 18 characters per row. A 40-character name
            // gives 40/18 = 2 with remainder 4, so 3 rows. A 36-character name gives exactly 2
            // rows, and an empty name gives 0 rows, so the loop draws nothing.
            int rows = (title.Length % rowLen == 0) ? (title.Length / rowLen) : (title.Length / rowLen + 1);
            // Underline of 36 underscores, twice the row length, drawn beneath each name row.
            string sss = "".PadLeft(rowLen * 2, '_');

            string xm_mc;
            //行数计算
            for (int i = 0; i < rows; i++)
            {
                xm_mc = "";
                // Only the last row can be shorter than 18 characters, so its length comes from
                // the remainder.
                if (i == rows - 1)
                {
                    // A remainder of 0 means the name fills the last row exactly, so a full 18
                    // characters is taken. For a 40-character name the last row (i = 2) starts at
                    // 36 and takes 4 characters.
                    xm_mc = title.Substring(i * rowLen, (title.Length % rowLen != 0) ? title.Length % rowLen : rowLen);
                    // The last underline gets four leading spaces and the trailing 工程 suffix.
                    // Since sss changes only here, every earlier row draws the plain underline.
                    sss = "    " + sss + "工程";
                }
                else
                {
                    xm_mc = title.Substring(i * rowLen, rowLen);
                    // Only non-last rows add space, so a one-row name leaves counttt at 0. A 3-row
                    // name gives 60, and the report title then lands at 680 - 60 = 620.
                    counttt += 30;
                }
                // Rows step down 50 points each from 762, and the underline is drawn 2 points
                // lower so the text sits just above it.
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, xm_mc, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);//输出工程名称
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, sss, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);//输出工程名称
            }
            // Switches to the report's own title size for the title line, then back to 16 points
            // for the form fields.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 680 - counttt, 0);
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //投标人
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: ___________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - counttt, 0);
            // The bidder label was drawn at Height - 420 - counttt. Its value is drawn 2 points
            // higher at x 150 so it rests on the underline.
            title = xm.Ztbxx.DicData["Tbr"];
            // Names of up to 21 characters fit on one underline, and longer ones split after
            // character 21. For a 30-character name, 21 characters are drawn, counttt grows by 20,
            // and the remaining 9 characters go on a new underline 20 points lower.
            if (title.Length <= 21)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 150, pdfCommon.document.PageSize.Height - 418 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 21), 150, pdfCommon.document.PageSize.Height - 418 - counttt, 0);
                // This extra 20 also lowers the date line and the seal note drawn afterwards.
                counttt += 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "            ___________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(21), 150, pdfCommon.document.PageSize.Height - 418 - counttt, 0);
            }
            //时间
            string Shijian = xm.Ztbxx.DicData["BzTime"];
            // An empty date prints a blank year, month and day template to be filled in by hand.
            if (Shijian.Length == 0)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "时      间:   年  月  日", 50, pdfCommon.document.PageSize.Height - 540 - counttt, 0);
            }
            else
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException
                // for text it cannot read. The parsed value is then reformatted as year, month and
                // day followed by the Chinese unit characters.
                DateTime time = Convert.ToDateTime(Shijian);
                string mdr1 = "时      间: " + time.ToString("yyyy年MM月dd日");
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, mdr1, 50, pdfCommon.document.PageSize.Height - 540 - counttt, 0);
            }
            // The seal note is drawn last in 10-point type. It uses the final counttt, so when the
            // bidder name wraps, the note lines up with the second bidder line rather than the
            // first.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 + 200, pdfCommon.document.PageSize.Height - 418 - counttt, 0);

            // Closes the text block opened at the start; nothing is drawn after this.
            pdfContentByte.EndText();
        }
        /// <summary>
        /// 投标报价封面生成1
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="pdfCommon"></param>
        /// <param name="report"></param>
        public static void WritetCover1_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page, chapter and text-block setup as the other covers; only the layout after
            // the header differs.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);//创建章节大标题
            PdfContentByte pdfContentByte = pdfCommon.pdfwriter.DirectContent; //参加writter和pdfContent的文字框架
            pdfContentByte.BeginText(); //声明开始写

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportChapter, pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);

            //输出封面
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title here is left-aligned, starting 50 points left of the centre, and measured
            // down from the top of the page rather than from a fixed y.
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 80, 0);
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
            // The tender owner value sits 3 points above its underline at x 180. It is never split
            // or shortened.
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, xm.Ztbxx.DicData["Zbr"], 180, pdfCommon.document.PageSize.Height - 127, 0);
            //工程名称
            string title = xm.Xmxx.Mc;
            // Here counttt only records extra space from wrapping: 0, 20 or 40 from the project
            // name, plus 20 if the bidder name wraps.
            int counttt = 0;//标题所占空间
            // Project names shorter than 25 characters use a single line.
            if (title.Length < 25)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 130, pdfCommon.document.PageSize.Height - 158, 0);
            }
            else if (title.Length < 50)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160, 0);
                // Names of 25 to 49 characters are split in half. With 30 characters each line
                // gets 15. With 31, integer division gives 15, so the second line gets the extra
                // character.
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, title.Length / 2), 130, pdfCommon.document.PageSize.Height - 158, 0);
                // Each extra name line is drawn 20 points below the previous one, and this offset
                // carries through to the rest of the page.
                counttt = 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(title.Length / 2), 130, pdfCommon.document.PageSize.Height - 158 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160, 0);
                // Names of 50 or more characters are split in thirds by integer division. For 55
                // characters, 55/3 = 18, so the lines hold characters 0–17, 18–35 and 36–54; the
                // last line takes all of the remainder, here 19 characters.
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, title.Length / 3), 130, pdfCommon.document.PageSize.Height - 158, 0);
                counttt = 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(title.Length / 3, title.Length / 3), 130, pdfCommon.document.PageSize.Height - 158 - counttt, 0);
                counttt += 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring((title.Length / 3) * 2), 130, pdfCommon.document.PageSize.Height - 158 - counttt, 0);
            }
            // The total price text is drawn unchanged on the figures line.
            string Zzj = xm.Ztbxx.DicData["Zzj"];
            //总价和
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zzj, 180, pdfCommon.document.PageSize.Height - 188 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - counttt, 0);
            // An empty total is replaced with "0" so Convert.ToDecimal does not fail on an empty
            // string; any other non-numeric text still throws FormatException. The decimal goes to
            // WriteCommon.MoneyChange, and its string is drawn on the second price line.
            title = WriteCommon.MoneyChange(Convert.ToDecimal(Zzj == "" ? "0" : Zzj));
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 180, pdfCommon.document.PageSize.Height - 208 - counttt, 0);
            //投标人
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - counttt, 0);
            title = xm.Ztbxx.DicData["Tbr"];
            // Bidder names wrap after 25 characters here, 4 more than in WritetCover_HN. A wrap
            // adds 20 to counttt, which lowers every line below it.
            if (title.Length <= 25)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 150, pdfCommon.document.PageSize.Height - 328 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 25), 150, pdfCommon.document.PageSize.Height - 328 - counttt, 0);
                counttt += 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(25), 150, pdfCommon.document.PageSize.Height - 328 - counttt, 0);
            }
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, xm.Ztbxx.DicData["TbrDb"], 180, pdfCommon.document.PageSize.Height - 468 - counttt, 0);

            //编制人
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, xm.Ztbxx.DicData["Bzr"], 180, pdfCommon.document.PageSize.Height - 588 - counttt, 0);
            //时间
            string Shijian = xm.Ztbxx.DicData["BzTime"];
            // An empty date gives the blank template; otherwise the text is parsed and reformatted
            // as in WritetCover_HN, with the same FormatException risk.
            if (Shijian.Length == 0)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "时     间:    年  月  日", 50, pdfCommon.document.PageSize.Height - 710 - counttt, 0);
            }
            else
            {
                DateTime time = Convert.ToDateTime(Shijian);
                string mdr1 = "时     间:  " + time.ToString("yyyy年MM月dd日");
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, mdr1, 50, pdfCommon.document.PageSize.Height - 710 - counttt, 0);
            }

            // The three signature notes are drawn at the end in 10-point type using the final
            // counttt, each 20 points below the line it belongs to. The note at 350 pairs with the
            // bidder line at 330, 490 with the representative line at 470, and 610 with the
            // compiler line at 590.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 350 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - counttt, 0);


            // Closes the text block; it must stay paired with the BeginText above.
            pdfContentByte.EndText();

        }
        /// <summary>
        /// 标底封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteBDCover_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page, chapter and text-block setup as the other covers.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);//创建章节大标题
            PdfContentByte pdfContentByte = pdfCommon.pdfwriter.DirectContent; //参加writter和pdfContent的文字框架
            pdfContentByte.BeginText(); //声明开始写

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportChapter, pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);

            // The project name block matches WritetCover_HN: rows of 18 characters, 50 points
            // apart, with 30 points of counttt for each row except the last.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //输出封面
            string title = xm.Xmxx.Mc;
            //工程名称
            int rowLen = 18;
            int counttt = 0;//标题所占空间
            // For a 20-character name, 20 % 18 = 2, so there are 2 rows. The first row holds 18
            // characters and adds 30 to counttt; the second holds the last 2 characters.
            int rows = (title.Length % rowLen == 0) ? (title.Length / rowLen) : (title.Length / rowLen + 1);
            string sss = "".PadLeft(rowLen * 2, '_');

            string xm_mc;
            //行数计算
            for (int i = 0; i < rows; i++)
            {
                xm_mc = "";
                if (i == rows - 1)
                {
                    xm_mc = title.Substring(i * rowLen, (title.Length % rowLen != 0) ? title.Length % rowLen : rowLen);
                    sss = "    " + sss + "工程";
                }
                else
                {
                    xm_mc = title.Substring(i * rowLen, rowLen);
                    counttt += 30;
                }
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, xm_mc, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);//输出工程名称
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, sss, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);//输出工程名称
            }
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The report title sits 100 points lower than in WritetCover_HN, at 580 minus the
            // space taken by the extra name rows.
            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - counttt, 0);
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            //招标人
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - counttt, 0);
            // Tender owner names wrap after 25 characters. A wrap adds 20 to counttt, which also
            // lowers the consultant line, the date and both seal notes.
            title = xm.Ztbxx.DicData["Zbr"];
            if (title.Length <= 25)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 180, pdfCommon.document.PageSize.Height - 468 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 25), 180, pdfCommon.document.PageSize.Height - 468 - counttt, 0);
                counttt += 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(25), 180, pdfCommon.document.PageSize.Height - 468 - counttt, 0);
            }

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - counttt, 0);
            // The consultant name wraps the same way. Its extra 20 points add to any already added
            // by the owner name, so counttt can reach the name-row space plus 40.
            title = xm.Ztbxx.DicData["Zxr"];
            if (title.Length <= 25)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 180, pdfCommon.document.PageSize.Height - 588 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 25), 180, pdfCommon.document.PageSize.Height - 588 - counttt, 0);
                counttt += 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(25), 180, pdfCommon.document.PageSize.Height - 588 - counttt, 0);
            }



            //时间
            string Shijian = xm.Ztbxx.DicData["BzTime"];
            // The date follows the same rule as the other covers: blank template when empty,
            // otherwise parsed with Convert.ToDateTime and reformatted.
            if (Shijian.Length == 0)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "时       间:  年  月  日", 50, pdfCommon.document.PageSize.Height - 710 - counttt, 0);
            }
            else
            {
                DateTime time = Convert.ToDateTime(Shijian);
                string mdr1 = "时      间: " + time.ToString("yyyy年MM月dd日");
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, mdr1, 50, pdfCommon.document.PageSize.Height - 710 - counttt, 0);
            }

            // The two seal notes are drawn 20 points below the owner and consultant label lines
            // using the final counttt. A wrapped consultant name therefore also lowers the owner's
            // seal note by 20.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - counttt, 0);

            // Closes the text block opened at the start of the method.
            pdfContentByte.EndText();

        }
        /// <summary>
        /// 标底封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteBDCover1_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page, chapter and text-block setup as the other covers.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);//创建章节大标题
            PdfContentByte pdfContentByte = pdfCommon.pdfwriter.DirectContent; //参加writter和pdfContent的文字框架
            pdfContentByte.BeginText(); //声明开始写

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportChapter, pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //输出封面
            string title = xm.Xmxx.Mc;
            //工程名称
            int rowLen = 18;
            // Here counttt grows by 40 for each name row except the last, 10 more than in the
            // other covers, while the rows still step 50 points apart.
            int counttt = 0;//标题所占空间
            int rows = (title.Length % rowLen == 0) ? (title.Length / rowLen) : (title.Length / rowLen + 1);
            string sss = "".PadLeft(rowLen * 2, '_');

            string xm_mc;
            //行数计算
            for (int i = 0; i < rows; i++)
            {
                xm_mc = "";
                if (i == rows - 1)
                {
                    xm_mc = title.Substring(i * rowLen, (title.Length % rowLen != 0) ? title.Length % rowLen : rowLen);
                    sss = "    " + sss + "工程";
                }
                else
                {
                    xm_mc = title.Substring(i * rowLen, rowLen);
                    // With a 3-row name counttt reaches 80, so the title line at 660 - counttt
                    // lands at 580.
                    counttt += 40;
                }
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, xm_mc, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);//输出工程名称
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, sss, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);//输出工程名称
            }
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 660 - counttt, 0);
            //总价
            string Zzj = xm.Ztbxx.DicData["Zzj"];

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The control price label and value are both centred. The label's centre is 7 points
            // left of the page middle and the figures are centred 18 points right of it, placing
            // the figures over the label's underline.
            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 600 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, Zzj, pdfCommon.document.PageSize.Width / 2 + 18, 600 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, "         (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 570 - counttt, 0);
            // Same empty-to-"0" substitution before Convert.ToDecimal; WriteCommon.MoneyChange
            // then supplies the text for the written-out amount line.
            title = WriteCommon.MoneyChange(Convert.ToDecimal(Zzj == "" ? "0" : Zzj));
            // Up to 15 characters go on the label line. Longer text puts the first 15 there and
            // the rest 28 points lower, with an extra underline 30 points lower. This split does
            // not change counttt, so nothing below moves.
            if (title.Length <= 15)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, title, pdfCommon.document.PageSize.Width / 2 + 43, 570 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, title.Substring(0,15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, title.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 570 - counttt - 28, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, "   ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 570 - counttt - 30, 0);
            }
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            //招标人
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - counttt, 0);
            // From here the page has two columns. The owner, owner representative and compiler are
            // on the left (labels near Left+50); the consultant, consultant representative and
            // reviewer are on the right (labels near Left+320).
            title = xm.Ztbxx.DicData["Zbr"];
            // Party names wrap every 10 characters, but extra lines stack upward above the
            // underline instead of pushing content down. A 23-character name draws characters 0–9
            // at 502 - counttt, 10–19 at 482 - counttt, and 20–22 on the underline at 462 -
            // counttt.
            if (title.Length <= 10)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, pdfCommon.document.PageSize.Left + 125, 462 - counttt, 0);
            }
            else if (title.Length <= 20)
            {
                // For 11 to 20 characters, the first 10 go one line up at 482 and the rest sit on
                // the underline.
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - counttt, 0);
            }
            else
            {
                // Over 20 characters, everything after character 20 goes on the bottom line,
                // however long it is.
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 462 - counttt + 40, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(10, 10), pdfCommon.document.PageSize.Left + 125, 462 - counttt + 20, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(20), pdfCommon.document.PageSize.Left + 125, 462 - counttt, 0);
            }
            //造价咨询人
            string Zxr = xm.Ztbxx.DicData["Zxr"];


            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 320, 460 - counttt, 0);
            // The consultant name uses the same upward 10-character wrapping in the right column
            // at x Left+398.
            if (Zxr.Length <= 10)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxr, pdfCommon.document.PageSize.Left + 398, 462 - counttt, 0);
            }
            else if (Zxr.Length <= 20)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxr.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxr.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxr.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 462 - counttt + 40, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxr.Substring(10, 10), pdfCommon.document.PageSize.Left + 398, 462 - counttt + 20, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxr.Substring(20), pdfCommon.document.PageSize.Left + 398, 462 - counttt, 0);
            }

            //单位代表人
            string Zbrdb = xm.Ztbxx.DicData["ZbrDb"];
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - counttt, 0);
            // Representatives, compiler and reviewer wrap at most once. Up to 10 characters sit on
            // the underline; otherwise the first 10 go 20 points higher and everything after
            // character 10 stays on the underline.
            if (Zbrdb.Length <= 10)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zbrdb, pdfCommon.document.PageSize.Left + 124, 342 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zbrdb.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 342 - counttt + 20, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zbrdb.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - counttt, 0);
            }

            // The consultant representative uses the same single upward wrap in the right column.
            string Zxrdb = xm.Ztbxx.DicData["ZxrDb"];
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - counttt, 0);
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - counttt, 0);
            if (Zxrdb.Length <= 10)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxrdb, pdfCommon.document.PageSize.Left + 398, 342 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxrdb.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 342 - counttt + 20, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Zxrdb.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - counttt, 0);
            }

            //编制人

            string Bzr = xm.Ztbxx.DicData["Bzr"];
            // The compiler's extra line goes to 242, the same 20 points above its underline as the
            // other single wraps.
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - counttt, 0);
            if (Bzr.Length <= 10)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Bzr, pdfCommon.document.PageSize.Left + 125, 222 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Bzr.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Bzr.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - counttt, 0);
            }
            //复核人
            string Fhr = xm.Ztbxx.DicData["Fhr"];
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - counttt, 0);
            if (Fhr.Length <= 10)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Fhr, pdfCommon.document.PageSize.Left + 398, 222 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Fhr.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 222 - counttt + 20, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, Fhr.Substring(10), pdfCommon.document.PageSize.Left + 398, 222 - counttt, 0);
            }
            //时间
            string Shijian = xm.Ztbxx.DicData["BzTime"];
            // Dates here are printed exactly as stored, without Convert.ToDateTime, so no parse
            // error can occur and the text is not reformatted.
            if (Shijian.Length == 0)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 50, 130 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "编制时间:" + Shijian, pdfCommon.document.PageSize.Left + 42, 130 - counttt, 0);
            }

            // The review date follows the same rule in the right column: blank template when
            // empty, raw text otherwise.
            string Shijian2 = xm.Ztbxx.DicData["FhTime"];
            if (Shijian2.Length == 0)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 130 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "复核时间:" + Shijian2, pdfCommon.document.PageSize.Left + 315, 130 - counttt, 0);
            }
            // Notes are drawn in 10-point type, 10 points under each pair of underlines. The seal
            // notes sit under the party names at 450, the signature notes under the
            // representatives at 330, and the cost staff notes under the compiler and reviewer at
            // 210.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - counttt, 0);

            // Closes the text block; all of this method's drawing happens before this call.
            pdfContentByte.EndText();
        }
        /// <summary>
        /// 招标封面
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZBCover_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page, chapter and text-block setup as the other covers. The layout that follows
            // matches WriteBDCover_HN.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);//创建章节大标题
            PdfContentByte pdfContentByte = pdfCommon.pdfwriter.DirectContent; //参加writter和pdfContent的文字框架
            pdfContentByte.BeginText(); //声明开始写

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportChapter, pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //输出封面
            string title = xm.Xmxx.Mc;
            //工程名称
            int rowLen = 18;
            int counttt = 0;//标题所占空间
            // Same ceiling division as the other covers. An 18-character name gives exactly 1 row,
            // so counttt stays 0 and the title lands at 580.
            int rows = (title.Length % rowLen == 0) ? (title.Length / rowLen) : (title.Length / rowLen + 1);
            string sss = "".PadLeft(rowLen * 2, '_');

            string xm_mc;
            //行数计算
            for (int i = 0; i < rows; i++)
            {
                xm_mc = "";
                if (i == rows - 1)
                {
                    xm_mc = title.Substring(i * rowLen, (title.Length % rowLen != 0) ? title.Length % rowLen : rowLen);
                    sss = "    " + sss + "工程";
                }
                else
                {
                    xm_mc = title.Substring(i * rowLen, rowLen);
                    counttt += 30;
                }
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, xm_mc, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);//输出工程名称
                pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, sss, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);//输出工程名称
            }
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is placed at 580 minus the extra name-row space, the same position as in
            // WriteBDCover_HN.
            pdfContentByte.ShowTextAligned(Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - counttt, 0);
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            //招标人
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - counttt, 0);
            // Owner names over 25 characters split at character 25, and counttt grows by 20. That
            // shift carries down to the consultant line, the date and the seal notes.
            title = xm.Ztbxx.DicData["Zbr"];
            if (title.Length <= 25)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 180, pdfCommon.document.PageSize.Height - 468 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 25), 180, pdfCommon.document.PageSize.Height - 468 - counttt, 0);
                counttt += 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(25), 180, pdfCommon.document.PageSize.Height - 468 - counttt, 0);
            }
            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - counttt, 0);
            // The consultant name wraps by the same 25-character rule, and its extra 20 points add
            // to any already added by the owner name.
            title = xm.Ztbxx.DicData["Zxr"];
            if (title.Length <= 25)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title, 180, pdfCommon.document.PageSize.Height - 588 - counttt, 0);
            }
            else
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(0, 25), 180, pdfCommon.document.PageSize.Height - 588 - counttt, 0);
                counttt += 20;
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "            __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - counttt, 0);
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, title.Substring(25), 180, pdfCommon.document.PageSize.Height - 588 - counttt, 0);
            }
            //时间
            string Shijian = xm.Ztbxx.DicData["BzTime"];
            // Empty dates print the blank template; other values go through Convert.ToDateTime,
            // which throws FormatException on unreadable text.
            if (Shijian.Length == 0)
            {
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "时       间:  年  月  日", 50, pdfCommon.document.PageSize.Height - 710 - counttt, 0);
            }
            else
            {
                DateTime time = Convert.ToDateTime(Shijian);
                string mdr1 = "时      间: " + time.ToString("yyyy年MM月dd日");
                pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, mdr1, 50, pdfCommon.document.PageSize.Height - 710 - counttt, 0);
            }

            // Both seal notes are drawn last in 10-point type using the final counttt, each 20
            // points below its label line.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - counttt, 0);

            pdfContentByte.ShowTextAligned(Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - counttt, 0);

            // Closes the text block opened at the start of the method.
            pdfContentByte.EndText();

        }
    }
}

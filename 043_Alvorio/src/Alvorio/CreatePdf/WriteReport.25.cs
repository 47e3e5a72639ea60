/*
 * Draws four report pages into a shared PdfCommon: three cover pages placed at fixed coordinates
 * and one table page built from a section and a PdfPTable. Every method first starts a new page
 * and adds the chapter or section named by report.ReportChapter, so each call moves the page and
 * outline position forward. The cover methods write straight onto the writer's DirectContent
 * inside one BeginText/EndText pair. They read the project name from xm.Xmxx.Mc and party names,
 * amounts and dates from xm.Ztbxx.DicData by fixed keys. A running addHeight pushes lower rows
 * down whenever a long value wraps, and the table method hands output for each selected item to
 * InsertRstNew.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {

        /// <summary>
        /// Builds a cover page in three parts: the project name wrapped into 18-character lines at
        /// the top, the report title below it, then a two-column grid of labelled underlines for
        /// parties, representatives, preparer, checker and dates. Y values are absolute page points
        /// measured from the bottom edge, so every row below the name block subtracts addHeight to
        /// slide down as the name grows.
        /// </summary>
        public static void WriteZBCover1_Qi_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //需新增页面开始  基本信息
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            //招标投标书封面
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            // ShowTextAligned needs the content byte to be in text mode, so every draw in this
            // method sits between this BeginText and the EndText at the end. A font is set before
            // the first draw.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            string tmpTitle = xm.Xmxx.Mc;
            int unit = 18, addHeight = 0;
            // The line count is the ceiling of length / 18. A 40-character name gives 40 % 18 = 4,
            // so 40 / 18 + 1 = 3 lines, and a 36-character name gives exactly 2. An empty name
            // gives 0 lines, so the loop draws nothing and addHeight stays 0.
            int lineCnt = (tmpTitle.Length % unit == 0 ? ((int)tmpTitle.Length / unit) : ((int)tmpTitle.Length / unit + 1));
            // These 36 underscores are drawn just under each name line as the fill-in rule. The
            // last line reuses this string after it is widened.
            string padleft = "".PadLeft(unit * 2, '_');
            for (int ii = 0; ii < lineCnt; ii++)
            {
                string tmpTitle1 = "";
                // Only the last line takes the leftover characters, and only its rule gets the
                // four-space prefix and the trailing "工程". Because padleft is reassigned here,
                // earlier lines keep the plain rule. For 40 characters the last slice is
                // Substring(36, 4). When the length is a multiple of 18 the remainder is 0, so a
                // full 18 characters is taken instead.
                if (ii == lineCnt - 1)
                {
                    tmpTitle1 = tmpTitle.Substring(ii * unit, (tmpTitle.Length % unit != 0 ? tmpTitle.Length % unit : unit));
                    padleft = "    " + padleft + "工程";
                }
                else
                {
                    tmpTitle1 = tmpTitle.Substring(ii * unit, unit);
                    // Each non-final line adds 30 points to addHeight, so a 3-line name shifts
                    // everything below it by 60. The name lines themselves are 50 points apart.
                    addHeight += 30;
                }
                // Name lines start at y 762 and step down 50 per line. The rule is drawn 2 points
                // lower, at 760, so the text sits on it, and both are centred 18 points right of
                // the page middle.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpTitle1, pdfCommon.document.PageSize.Width / 2 + 18, 762 - ii * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, padleft, pdfCommon.document.PageSize.Width / 2 + 18, 760 - ii * 50, 0);
            }

            // The title is drawn at 580 − addHeight in the report's configured size. For a 1-line
            // name it sits at 580, and for 3 lines at 520.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title,
                        pdfCommon.document.PageSize.Width / 2 + 18, 580 - addHeight, 0);
            
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Each label row draws its underlined label first. The value is then laid over it 2
            // points higher, at a fixed x that starts after the label.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["Zbr"];
            // Values of up to 10 characters fit on the rule. Longer ones are split: the first 10
            // characters go 20 points above the rule and the whole remainder goes on the rule, so
            // 14 characters give 10 above and 4 on the line. There is no third line, so a
            // 25-character value puts 15 characters on the rule. The same split repeats for every
            // person and party field below.
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 125, 462 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - addHeight, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - addHeight, 0);
            // The consultant value starts at Left+390, past the longer label that begins at
            // Left+300.
            tmpTitle = xm.Ztbxx.DicData["Zxr"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 390, 462 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 482 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 390, 462 - addHeight, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["ZbrDb"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 124, 342 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 362 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - addHeight, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["ZxrDb"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 398, 342 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 362 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - addHeight, 0);
            }

            // The preparer and checker rows at 220 repeat the 10-character split. The checker
            // value starts at Left+393.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["Bzr"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 125, 222 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - addHeight, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["Fhr"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 393, 222 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 242 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 393, 222 - addHeight, 0);
            }

            // An empty date prints a blank 年 月 日 template. Any non-empty value goes through
            // Convert.ToDateTime, which parses with the current culture and throws FormatException
            // on text it cannot read, and is then shown as yyyy年MM月dd日.
            string tmpTime = xm.Ztbxx.DicData["BzTime"];
            if (tmpTime.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：  年  月  日", pdfCommon.document.PageSize.Left + 42, 130 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：" + Convert.ToDateTime(tmpTime).ToString("yyyy年MM月dd日"), pdfCommon.document.PageSize.Left + 42, 130 - addHeight, 0);
            }
            tmpTime = xm.Ztbxx.DicData["FhTime"];
            if (tmpTime.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：  年  月  日", pdfCommon.document.PageSize.Left + 315, 130 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：" + Convert.ToDateTime(tmpTime).ToString("yyyy年MM月dd日"), pdfCommon.document.PageSize.Left + 315, 130 - addHeight, 0);
            }

            // The 10-point stamp and signature hints sit 10 points under each grid row: 450, 330
            // and 210 against rows at 460, 340 and 220. Like the rows, they shift with addHeight.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - addHeight, 0);
            // Ends the single text block; each cover method in this file opens and closes its own.
            cb.EndText();
        }

        /// <summary>
        /// Builds a bid cover page laid out down from the top edge (Height minus offsets) in one
        /// left column at x 50. Values are drawn at x 130 or 180 over the underlines. The tenderer
        /// and the project name may wrap; addHeight collects the extra height and is subtracted
        /// from every later row.
        /// </summary>
        public static void WriteCover1_Qi_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //需新增页面开始  基本信息
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            //投标暨正本封面
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            string tmpTitle = xm.Xmxx.Mc;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title is left-aligned, starting 50 points left of centre and 50 points below the
            // top edge. How centred it looks therefore depends on the title's length.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 50, 0);
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);


            // addHeight starts at 0 and grows from three sources: the tenderer wrap, a fixed 20
            // before the project name, and each extra name line. Its largest value is 20 + 20 + 40
            // = 80.
            int addHeight = 0;
            tmpTitle = xm.Ztbxx.DicData["Zbr"];
            if (tmpTitle.Length < 25)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, 130, pdfCommon.document.PageSize.Height - 127, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, tmpTitle.Length / 2), 130, pdfCommon.document.PageSize.Height - 128, 0);
                addHeight = 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 130 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(tmpTitle.Length / 2), 130, pdfCommon.document.PageSize.Height - 128 - addHeight, 0);
            }

            //工程名称处理
            tmpTitle = xm.Xmxx.Mc;
            // The fixed 20 added here spaces the name row below the tenderer block. With a
            // one-line tenderer, the name row lands at Height − 180.
            addHeight += 20;
            // The project name takes one line under 25 characters, halves under 50, and thirds
            // otherwise. For 61 characters each third is 61 / 3 = 20, taken as [0,20), [20,40) and
            // the rest from 40, so the last line holds 21 characters.
            if (tmpTitle.Length < 25)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, 130, pdfCommon.document.PageSize.Height - 158 - addHeight, 0);
            }
            else if (tmpTitle.Length < 50)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, tmpTitle.Length / 2), 130, pdfCommon.document.PageSize.Height - 158 - addHeight, 0);
                addHeight += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(tmpTitle.Length / 2), 130, pdfCommon.document.PageSize.Height - 158 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - addHeight, 0);
                // The middle slice has the fixed length Length / 3, and the last slice runs to the
                // end. No characters are dropped when the length is not a multiple of 3.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, tmpTitle.Length / 3), 130, pdfCommon.document.PageSize.Height - 158 - addHeight, 0);
                addHeight += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(tmpTitle.Length / 3, tmpTitle.Length / 3), 130, pdfCommon.document.PageSize.Height - 158 - addHeight, 0);
                addHeight += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(tmpTitle.Length / 3 * 2), 130, pdfCommon.document.PageSize.Height - 158 - addHeight, 0);
            }
            
            
            // The total is shown twice: as stored on the 小写 row, and in words on the 大写 row 20
            // points below it.
            tmpTitle = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 190 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, 180, pdfCommon.document.PageSize.Height - 188 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - addHeight, 0);
            // The amount is drawn first as stored, then written out in words by MoneyChange. An
            // empty or non-numeric Zzj is drawn as entered in place of the words.
            decimal zj;
            tmpTitle = decimal.TryParse(tmpTitle, out zj) ? WriteCommon.MoneyChange(zj) : tmpTitle;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, 180, pdfCommon.document.PageSize.Height - 208 - addHeight, 0);

            // The bidder row sits 120 points below the amount rows, and the rows from here down
            // keep their fixed spacing, moving only by addHeight. Values from here on are drawn on
            // one line whatever their length.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 330 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["Tbr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, 180, pdfCommon.document.PageSize.Height - 328 - addHeight, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 450 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["TbrDb"], 180, pdfCommon.document.PageSize.Height - 468 - addHeight, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Bzr"], 180, pdfCommon.document.PageSize.Height - 588 - addHeight, 0);

            
            tmpTitle = xm.Ztbxx.DicData["BzTime"];
            // An empty BzTime leaves the label with nothing after it. A non-empty value is parsed
            // by Convert.ToDateTime, which throws on unreadable text, and is reformatted as
            // yyyy年MM月dd日.
            if (tmpTitle != "")
            {
                tmpTitle = Convert.ToDateTime(tmpTitle).ToString("yyyy年MM月dd日");
            }
            tmpTitle = "编制时间: " + tmpTitle;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, 50, pdfCommon.document.PageSize.Height - 710 - addHeight, 0);



            // The stamp hints share one x, 20 points left of centre. They sit 10 to 20 points
            // under the bidder, representative and preparer rows.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 340 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - addHeight, 0);
            cb.EndText();
        }

        /// <summary>
        /// Builds a control-price cover with the same wrapped project name and two-column party
        /// grid as the first cover. A price block with 小写 and 大写 rows sits between the title and
        /// the grid. Here each extra name line adds 40 to addHeight instead of 30.
        /// </summary>
        public static void WriteBDCover1_Qi_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            //需新增页面开始  基本信息
            pdfCommon.NewPage(1);
            Chapter chap = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chap);
            //招标控制价封面
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            string tmpTitle = xm.Xmxx.Mc;
            // This uses the same ceiling split into 18-character lines as the first cover, so a
            // 40-character name again gives 3 lines.
            int unit = 18,addHeight = 0;
            int lineCnt = (tmpTitle.Length % unit == 0 ? ((int)tmpTitle.Length / unit) : ((int)tmpTitle.Length / unit + 1));
            string padleft = "".PadLeft(unit*2,'_');
            for (int ii = 0; ii < lineCnt; ii++)
            {
                string tmpTitle1 = "";
                if (ii == lineCnt - 1)
                {
                    tmpTitle1 = tmpTitle.Substring(ii * unit, (tmpTitle.Length % unit != 0 ? tmpTitle.Length % unit : unit));
                    padleft = "    " + padleft + "工程";
                }
                else
                {
                    tmpTitle1 = tmpTitle.Substring(ii * unit, unit);
                    // Each extra line adds 40 points, so 3 lines make addHeight 80. That moves the
                    // title from 660 to 580 and the grid rows from 460 to 380.
                    addHeight += 40;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpTitle1, pdfCommon.document.PageSize.Width / 2 + 18, 762 - ii * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, padleft, pdfCommon.document.PageSize.Width / 2 + 18, 760 - ii * 50, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title,
                        pdfCommon.document.PageSize.Width / 2 + 18, 660 - addHeight, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The price label is centred 7 points left of the middle. The stored amount is centred
            // 18 points right of it, so it lands on the rule after the label text.
            tmpTitle = xm.Ztbxx.DicData["Zzj"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标控制价(小写): ___________________________________",
                        pdfCommon.document.PageSize.Width / 2 - 7, 600 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER,tmpTitle,
                        pdfCommon.document.PageSize.Width / 2 + 18, 600 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "          (大写): ___________________________________",
                        pdfCommon.document.PageSize.Width / 2 - 7, 570 - addHeight, 0);
            // The stored amount is converted by WriteCommon.ConvertToDecimal and then written in
            // words by MoneyChange. Unlike the bid cover, no TryParse fallback keeps the raw text,
            // so what appears here depends on those two helpers.
            tmpTitle = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(tmpTitle));
            // Words longer than 15 characters are split. The first 15 stay on the 大写 row at 570 −
            // addHeight, and the remainder, of any length, drops 28 points onto an extra rule
            // drawn at 540. A 20-character result gives 15 and 5.
            if (tmpTitle.Length <= 15)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpTitle,
                        pdfCommon.document.PageSize.Width / 2+43, 570 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpTitle.Substring(0,15),
                        pdfCommon.document.PageSize.Width / 2 + 43, 570 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, tmpTitle.Substring(15),
                        pdfCommon.document.PageSize.Width / 2 + 43, 542 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "     ___________________________________",
                        pdfCommon.document.PageSize.Width / 2 + 43, 540 - addHeight, 0);
            }
            

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 460 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["Zbr"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 125, 462 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 482 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - addHeight, 0);
            }
            // The consultant value uses x Left+398, the same x as its representative and checker
            // values on this cover.
            tmpTitle = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - addHeight, 0);
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 398, 462 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 482 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 398, 462 - addHeight, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["ZbrDb"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 124, 342 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 362 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - addHeight, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["ZxrDb"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 398, 342 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 362 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - addHeight, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["Bzr"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 125, 222 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - addHeight, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - addHeight, 0);
            tmpTitle = xm.Ztbxx.DicData["Fhr"];
            if (tmpTitle.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle, pdfCommon.document.PageSize.Left + 398, 222 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 242 - addHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tmpTitle.Substring(10), pdfCommon.document.PageSize.Left + 398, 222 - addHeight, 0);
            }


            // Both dates are converted to yyyy年MM月dd日 before layout. An empty string is kept as is
            // and selects the blank template below, while non-empty text that Convert.ToDateTime
            // cannot parse throws FormatException.
            DateTime tmpTime;
            string bzTime = xm.Ztbxx.DicData["BzTime"];
            if (bzTime != "")
            {
                tmpTime = Convert.ToDateTime(bzTime);
                bzTime = tmpTime.ToString("yyyy年MM月dd日");
            }
            string fhTime = xm.Ztbxx.DicData["FhTime"];
            if (fhTime != "")
            {
                fhTime = Convert.ToDateTime(fhTime).ToString("yyyy年MM月dd日");
            }
            if (bzTime.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 42, 130 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间:" + bzTime, pdfCommon.document.PageSize.Left + 42, 130 - addHeight, 0);
            }

            if (fhTime.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 315, 130 - addHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间:" + fhTime, pdfCommon.document.PageSize.Left + 315, 130 - addHeight, 0);
            }

            // The hints use the same positions as on the first cover, 10 points under each grid
            // row and shifted by addHeight.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - addHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - addHeight, 0);
            cb.EndText();
        }

        /// <summary>
        /// Builds a table page for one unit project gc. It opens a section under chap, writes a
        /// centred title and a project/section line, then fills a 20-column table with one block
        /// per selected item through InsertRstNew, passing gc.ListRcjhzMx as the detail list.
        /// Unlike the covers, its content flows through the section rather than being drawn at
        /// fixed points.
        /// </summary>
        public static void WriteZhdj_JALRIREN(XmData xm, Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // The section is created under the caller's chapter, so its numbering and outline
            // entry follow chap.
            Section chapSec = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            // Fonts are built from the report's style entries: the small-title style for the
            // header lines and the table-content style for cells.
            Font verySmallFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font titleFontHeader = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font titleFontContent = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            Paragraph pTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pTitle.Alignment = Element.ALIGN_CENTER;
            chapSec.Add(pTitle);

            chapSec.Add(new Paragraph("\n", verySmallFont));
            // The header line joins the project name and gc's name with a hyphen. The 标段 field
            // repeats the project name.
            chapSec.Add(new Paragraph("工程名称：" + xm.Xmxx.Mc + "-" + gc.Mc + "      标段：" + xm.Xmxx.Mc, verySmallFont));
            chapSec.Add(new Paragraph("\n", verySmallFont));
            // These are relative widths for 20 columns, where the 6th and 7th are half as wide as
            // the rest. The total is 38 units, so each 2f column gets 2/38 of the table width.
            float[] tableWidth = new float[] { 2f, 2f, 2f, 2f, 2f, 1f, 1f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };//列宽
            PdfPTable table1 = pdfCommon.CreatePDFTable(tableWidth);

            // With an empty detail list no rows are added, but the empty table is still attached
            // to the section below.
            if (gc.ListRcjhzMx.Count > 0)
            {
                // Three passes run in a fixed order, and that order is the order of the blocks in
                // the table. First come DanWeiMingCheng rows of ListFbfx that have children, then
                // DanWeiMingCheng rows of ListCsxm with non-zero Dj, then XiangMuMingCheng rows of
                // ListCsxm with Sublb 2 and non-zero Dj.
                foreach (var dwms in gc.ListFbfx.Where(p => p.DataType == EnumDataType.DanWeiMingCheng))
                {
                    if (dwms.Children.Count != 0)
                    {
                        InsertRstNew(dwms, gc.ListRcjhzMx, table1, pdfCommon, titleFontContent);
                        // The 20 passed here matches the 20 entries in tableWidth; keep the two in
                        // step when columns change.
                        pdfCommon.AddCellNoBoard(table1, "\n\n", titleFontContent, 1, 20);//打印专业间隔确保所有表格对齐
                    }
                }

                // For ListCsxm rows the filter is a non-zero Dj, where the ListFbfx pass above
                // checks for children.
                foreach (var dwms in gc.ListCsxm.Where(p => p.DataType == EnumDataType.DanWeiMingCheng))
                {
                    if (dwms.Dj != 0)
                    {
                        InsertRstNew(dwms, gc.ListRcjhzMx, table1, pdfCommon, titleFontContent);
                        pdfCommon.AddCellNoBoard(table1, "\n\n", titleFontContent, 1, 20);//打印专业间隔确保所有表格对齐
                    }
                }

                foreach (var dwms in gc.ListCsxm.Where(p => p.DataType == EnumDataType.XiangMuMingCheng && p.Sublb == 2))
                {
                    if (dwms.Dj != 0)
                    {
                        InsertRstNew(dwms, gc.ListRcjhzMx, table1, pdfCommon, titleFontContent);
                        pdfCommon.AddCellNoBoard(table1, "\n\n", titleFontContent, 1, 20);//打印专业间隔确保所有表格对齐
                    }
                }
            }
            // The table is attached only after all three passes have filled it. chapSec.NewPage
            // then marks a page break after this content.
            pdfCommon.AddInSection(table1, chapSec);
            chapSec.NewPage();
        }
    }
}

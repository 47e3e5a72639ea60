/*
 * Lays out the Shanghai-style cover and sign-off pages of the construction tender, bid and
 * base-price reports as fixed-position text in a PDF. Each of the five static methods starts a
 * page in the document held by PdfCommon and adds the chapter for report.ReportChapter. It then
 * writes straight onto the writer's DirectContent at hard-coded coordinates, between BeginText and
 * EndText. Field values come from xm.Xmxx.Mc and the string dictionaries xm.Xmxx.DicData and
 * xm.Ztbxx.DicData, and the title text and size come from report.ReportTitle. A running vertical
 * offset, iPianyi_y, grows as the project name takes more lines, and every row drawn after the
 * name subtracts it so the spacing below the name holds. The methods share no state; each one
 * depends only on its three arguments.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.CXGL;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 施工招投标--报告
    /// </summary>
    partial class WriteReport
    {
        /// <summary>
        /// 招标--封面：（上海）
        /// </summary>
        public static void WriteFm_ZB_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // All five methods begin with these same three steps: a new page, the chapter for
            // report.ReportChapter, and adding that chapter to the document. The absolute-position
            // text below then goes onto whatever page is current after the add.
            pdfCommon.NewPage(1);
            Chapter oChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(oChapter);
            // DirectContent draws at absolute PDF user-space coordinates, where y counts upward
            // from the bottom edge, so larger y values sit higher on the page. Nothing drawn here
            // flows with the document's margins or its other content.
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            // Every ShowTextAligned call below has to stay inside this BeginText/EndText pair, and
            // a font must be set before the first one, which is why SetFontAndSize comes first.
            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string mc = xm.Xmxx.Mc;
            // At 23 pt, at most 18 characters of the project name go on one line; longer names
            // wrap onto further lines of the same width.
            int iLine_Temp = 18;
            // Number of points every row after the name must move down to make room for extra name
            // lines. It stays 0 for a name of 18 characters or fewer.
            int iPianyi_y = 0;
            // Ceiling of Length / 18. A 40-character name gives 2 full lines plus 4 left over, so
            // 3 lines, and a 36-character name gives exactly 2. An empty name gives 0, so the loop
            // draws nothing and the offset stays 0.
            int iLine_Count = mc.Length % iLine_Temp == 0 ? mc.Length / iLine_Temp : (mc.Length / iLine_Temp) + 1;
            // A rule of 36 underscores, twice the 18-character line width, is drawn under every
            // name line.
            string sUnderline = "".PadLeft(iLine_Temp * 2, '_');
            for (int i = 0; i < iLine_Count; i++)
            {
                string sText = "";
                if (i == iLine_Count - 1)
                {
                    sText = mc.Substring(i * iLine_Temp, mc.Length % iLine_Temp != 0 ? mc.Length % iLine_Temp : iLine_Temp);
                }
                else
                {
                    sText = mc.Substring(i * iLine_Temp, iLine_Temp);
                    // Only the lines before the last add to the offset. A name of n lines
                    // therefore lowers later rows by 30 × (n − 1), even though the name lines
                    // themselves are 50 apart.
                    iPianyi_y += 30;
                }
                // Name lines step down 50 points each from y = 762, centered 18 points right of
                // the page middle. Their underline is drawn 2 points lower so the text sits on it.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sUnderline, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            // The title uses its configured font size and sits at 580 minus the offset. With a
            // 3-line name, for example, it lands at 520.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - iPianyi_y, 0);

            // The party rows below are measured down from the top edge (PageSize.Height − n),
            // unlike the name lines, which use fixed y values. Both subtract the same offset.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            // Each value is drawn at x 180, 2 points above its label's baseline, so it lands on
            // the underscore run of the label.
            mc = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, 180, pdfCommon.document.PageSize.Height - 448 - iPianyi_y, 0);

            mc = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, 180, pdfCommon.document.PageSize.Height - 568 - iPianyi_y, 0);

            // An empty BzTime prints nothing. Any other value goes through Convert.ToDateTime,
            // which parses with the current culture and throws FormatException on text it cannot
            // read. It is then reprinted as a four-digit year, two-digit month and two-digit day,
            // each followed by its Chinese unit character.
            mc = xm.Ztbxx.DicData["BzTime"];
            if (mc != "")
            {
                mc = Convert.ToDateTime(mc).ToString("yyyy年MM月dd日");
            }
            // The date is centered on the exact page middle, without the +18 shift used for the
            // name and title.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, mc, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - iPianyi_y, 0);

            // The stamp hints are drawn at 10 pt, starting 20 points left of the page middle, each
            // 40 points below its label row (490 against 450, 610 against 570).
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - iPianyi_y, 0);

            // Closes the text block; all five methods end this way after their last
            // ShowTextAligned.
            cb.EndText();
        }
        /// <summary>
        /// 招标--编制与审核页：（上海）
        /// </summary>
        public static void WriteFy_ZB_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page, chapter and direct-content setup as the cover.
            pdfCommon.NewPage(1);
            Chapter oChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(oChapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();
            // mc first holds the project name for the wrapped heading, then is reused for each
            // party name further down.
            string mc = xm.Xmxx.Mc;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            // The registration number is right-aligned so it ends at Left + 560, at a fixed y of
            // 780. It ignores the name offset because it is drawn above the name.
            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560, 780, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            int iLine_Temp = 18;
            int iPianyi_y = 0;
            // The same ceiling-of-18 wrap as the cover: a 20-character name gives 2 lines, with
            // the second holding 2 characters, and an offset of 30.
            int iLine_Count = mc.Length % iLine_Temp == 0 ? mc.Length / iLine_Temp : (mc.Length / iLine_Temp) + 1;
            string sUnderline = "".PadLeft(iLine_Temp * 2, '_');
            for (int i = 0; i < iLine_Count; i++)
            {
                string sText = "";
                if (i == iLine_Count - 1)
                {
                    sText = mc.Substring(i * iLine_Temp, mc.Length % iLine_Temp != 0 ? mc.Length % iLine_Temp : iLine_Temp);
                    // Only on the final iteration is the underline padded with four leading spaces
                    // and followed by 工程, so that word trails the last name line while earlier
                    // lines keep the plain rule.
                    sUnderline = "    " + sUnderline + "工程";
                }
                else
                {
                    sText = mc.Substring(i * iLine_Temp, iLine_Temp);
                    iPianyi_y += 30;
                }
                // The name lines start at 722 here, 40 lower than on the cover, leaving the top of
                // the page for the registration number at 780.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, pdfCommon.document.PageSize.Width / 2 + 18, 722 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sUnderline, pdfCommon.document.PageSize.Width / 2 + 18, 720 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits at 600 minus the offset, below the last name line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 600 - iPianyi_y, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);


            // Each party field follows one pattern. A name of up to 10 characters prints 2 points
            // above its label's line. A longer one puts its first 10 characters 20 points higher
            // and the rest on the label's line. A 14-character name prints 10 characters at 442 −
            // offset and 4 at 422 − offset; the remainder is never split again, however long it
            // is.
            mc = xm.Ztbxx.DicData["Zbr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                // In the single-line case the value starts 3 points further right than in the
                // two-line case, which uses Left + 125.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 128, 422 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 442 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 125, 422 - iPianyi_y, 0);
            }

            mc = xm.Ztbxx.DicData["Zxr"];
            // The consultant label takes two rows, with 工程造价咨询人 at 440 above the underscored line
            // at 420. A long value's first part therefore lands at 442, beside the upper label
            // row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询人", pdfCommon.document.PageSize.Left + 300, 440 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构: ____________________", pdfCommon.document.PageSize.Left + 300, 420 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 412, 422 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 412, 442 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 412, 422 - iPianyi_y, 0);
            }


            // The representative labels are split over 320 and 300. A long name's first 10
            // characters rise to 322, level with the upper label row, and the rest sit at 302.
            mc = xm.Ztbxx.DicData["ZbrDb"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 124, 302 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 322 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 124, 302 - iPianyi_y, 0);
            }

            // The consultant's representative mirrors the bidder-side block 271 points to the
            // right, with values at Left + 398.
            mc = xm.Ztbxx.DicData["ZxrDb"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 398, 302 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 322 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 398, 302 - iPianyi_y, 0);
            }

            // The compiler row sits at 180 − offset. A short value starts at Left + 130, a split
            // one at Left + 125.
            mc = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 130, 182 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 202 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 125, 182 - iPianyi_y, 0);
            }

            // The reviewer row shares the compiler row's height. A short value starts at Left +
            // 398, a split one at Left + 393.
            mc = xm.Ztbxx.DicData["Fhr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 398, 182 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 202 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 393, 182 - iPianyi_y, 0);
            }


            // The date row sits at 90 − offset, so a four-line project name, with an offset of 90,
            // puts it at y 0, the bottom edge of the page.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 90 - iPianyi_y, 0);
            // BzTime and FhTime each print empty when stored empty; otherwise they are parsed and
            // reformatted as the cover's date is, with the same FormatException risk.
            string sValue = xm.Ztbxx.DicData["BzTime"];
            if (sValue != "")
            {
                DateTime dTime = Convert.ToDateTime(sValue);
                sValue = dTime.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sValue, pdfCommon.document.PageSize.Left + 142, 90 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90 - iPianyi_y, 0);
            sValue = xm.Ztbxx.DicData["FhTime"];
            if (sValue != "")
            {
                sValue = Convert.ToDateTime(sValue).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sValue, pdfCommon.document.PageSize.Left + 415, 90 - iPianyi_y, 0);


            // Each 10 pt hint sits 10 points below the row it belongs to (410 under 420, 290 under
            // 300, 170 under 180) and shifts with the same offset.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 410 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 410 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 290 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 290 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 170 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 170 - iPianyi_y, 0);

            cb.EndText();
        }


        /// <summary>
        /// 投标--封面：（上海）
        /// </summary>
        public static void WriteFm_TB_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same layout and arithmetic as WriteFm_ZB_SH. Only the second party row differs: it
            // reads Tbr under a 投标人 label instead of Zxr.
            pdfCommon.NewPage(1);
            Chapter oChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(oChapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            string mc = xm.Xmxx.Mc;
            int iLine_Temp = 18;
            int iPianyi_y = 0;
            // A name of 18 characters or fewer gives one line and no offset. At 19 characters it
            // becomes 2 lines, and every row below drops 30 points.
            int iLine_Count = mc.Length % iLine_Temp == 0 ? mc.Length / iLine_Temp : (mc.Length / iLine_Temp) + 1;
            string sUnderline = "".PadLeft(iLine_Temp * 2, '_');
            for (int i = 0; i < iLine_Count; i++)
            {
                string sText = "";
                if (i == iLine_Count - 1)
                {
                    sText = mc.Substring(i * iLine_Temp, mc.Length % iLine_Temp != 0 ? mc.Length % iLine_Temp : iLine_Temp);
                }
                else
                {
                    sText = mc.Substring(i * iLine_Temp, iLine_Temp);
                    iPianyi_y += 30;
                }
                // The name lines start at 762, the cover position, because this page has no
                // registration number row above them.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sUnderline, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits at 580 − offset, as on the tender cover.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - iPianyi_y, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            mc = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, 180, pdfCommon.document.PageSize.Height - 448 - iPianyi_y, 0);

            // The bidder name is drawn at x 180, 2 points above its underscored label, in the row
            // where the tender cover puts the consultant.
            mc = xm.Ztbxx.DicData["Tbr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, 180, pdfCommon.document.PageSize.Height - 568 - iPianyi_y, 0);

            // The same empty-or-parse date handling as the tender cover: an empty string is
            // printed as is, anything else must parse as a date.
            mc = xm.Ztbxx.DicData["BzTime"];
            if (mc != "")
            {
                mc = Convert.ToDateTime(mc).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, mc, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 690 - iPianyi_y, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal hints mirror the tender cover: each sits 40 points below its label row,
            // starting 20 points left of the page middle.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - iPianyi_y, 0);

            cb.EndText();
        }

        /// <summary>
        /// 投标--投标表：（上海）
        /// </summary>
        public static void WriteFy_TB_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same page, chapter and direct-content setup as the other pages.
            pdfCommon.NewPage(1);
            Chapter oChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(oChapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();
            // This page reads the project name from the Mc entry of Xmxx.DicData, not from the Mc
            // property that the other four pages use.
            string xmmc = xm.Xmxx.DicData["Mc"];
            string zzj = xm.Ztbxx.DicData["Zzj"];
            string tbr = xm.Ztbxx.DicData["Tbr"];
            // The date is formatted once up front, so it can be appended to its label at the end
            // of the page.
            string bfTime = xm.Ztbxx.DicData["BzTime"];
            if (bfTime != "")
            {
                DateTime dTime = Convert.ToDateTime(bfTime);
                bfTime = dTime.ToString("yyyy年MM月dd日");
            }
            string tbrdb = xm.Ztbxx.DicData["TbrDb"];
            string bzr = xm.Ztbxx.DicData["Bzr"];


            // The offset starts at 30 here, not 0, and grows by 20 for each extra project-name
            // line. It ends at 30, 50, 70 or 90 for one to four lines.
            int iPianyi_y = 30;
            String sText = xmmc;
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            // The registration number uses the same right-aligned, fixed position as on the
            // sign-off pages.
            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560, 780, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits at 730, because the offset is already 30 before any name line is
            // drawn.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 760 - iPianyi_y, 0);
            // The body rows use 12 pt and are measured down from the top edge, starting 130 points
            // below it.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 130 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, pdfCommon.document.PageSize.Height - 127 - iPianyi_y, 0);
            sText = xmmc;
            // The name length picks the number of lines: under 28 gives one, under 56 two, under
            // 84 three, and anything longer four. Each line gets its own underscored row 20 points
            // below the previous one.
            if (sText.Length < 28)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
            }
            else if (sText.Length < 56)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                // Halves split at Length / 2 with integer division, so an odd length puts the
                // extra character in the second line: 41 characters give 20 and 21.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(0, sText.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
                // Each extra line lowers both the next name line and every row drawn after the
                // name by 20 points.
                iPianyi_y += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 2), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
            }
            else if (sText.Length < 84)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                // For thirds, the first two parts take Length / 3 each and the last takes
                // everything from two thirds on: 61 characters give 20, 20 and 21.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(0, sText.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
                iPianyi_y += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 3, sText.Length / 3), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
                iPianyi_y += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 3 * 2), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                // For quarters, the first three parts take Length / 4 each and the last takes the
                // rest: 100 characters give four parts of 25, while 103 give 25, 25, 25 and 28.
                // Past 84 characters nothing caps the line length.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(0, sText.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
                iPianyi_y += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 4, sText.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
                iPianyi_y += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 4 * 2, sText.Length / 4), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
                iPianyi_y += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          __________________________________________________________", 85, pdfCommon.document.PageSize.Height - 160 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText.Substring(sText.Length / 4 * 3), 160, pdfCommon.document.PageSize.Height - 158 - iPianyi_y, 0);
            }

            // The total-price rows sit 190 and 210 points below the top, minus the offset. The
            // figures are printed at x 180 exactly as stored.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 190 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zzj, 180, pdfCommon.document.PageSize.Height - 188 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ____________________________________________________", 85, pdfCommon.document.PageSize.Height - 210 - iPianyi_y, 0);
            // An empty zzj prints no words. Otherwise Convert.ToDecimal parses zzj with the current
            // culture and throws on a non-numeric string. The figures line above prints zzj exactly as stored, and only
            // this line converts it to words.
            sText = zzj != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(zzj)) : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, 180, pdfCommon.document.PageSize.Height - 208 - iPianyi_y, 0);

            // The bidder row sits 305 points below the top. Its value follows on the next drawn
            // line, 2 points higher, at x 180.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 305 - iPianyi_y, 0);



            sText = tbr;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, 180, pdfCommon.document.PageSize.Height - 303 - iPianyi_y, 0);
            // The representative label spans 360 and 375 points below the top, and the name is
            // drawn at 363, just under the upper label row.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 85, pdfCommon.document.PageSize.Height - 360 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 375 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tbrdb, 180, pdfCommon.document.PageSize.Height - 363 - iPianyi_y, 0);

            // The compiler row sits at 445 below the top, with its value 2 points higher at x 180.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: ________________________________________________________", 85, pdfCommon.document.PageSize.Height - 445 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bzr, 180, pdfCommon.document.PageSize.Height - 443 - iPianyi_y, 0);

            // bfTime is already formatted or empty, so when no date is stored only the label is
            // printed.
            sText = "编制时间: " + bfTime;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sText, 85, pdfCommon.document.PageSize.Height - 510 - iPianyi_y, 0);

            // Each 10 pt hint sits 10 points below the row it belongs to (315 against 305, 385
            // against 375, 455 against 445), starting 20 points left of the page middle.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 315 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 385 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（造价人员签字盖专用章）", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 455 - iPianyi_y, 0);

            cb.EndText();
        }


        /// <summary>
        /// 标底--编制与审核页：（上海）
        /// </summary>
        public static void WriteFy_BD_SH(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // Same layout as WriteFy_ZB_SH, with an extra pair of amount rows between the title
            // and the party fields.
            pdfCommon.NewPage(1);
            Chapter oChapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(oChapter);
            PdfContentByte cb = pdfCommon.pdfwriter.DirectContent;

            cb.BeginText();
            string mc = xm.Xmxx.Mc;
            // Zzj is read once here and used both for the figures row and, through
            // WriteCommon.MoneyChange, for the words row.
            string zzj = xm.Ztbxx.DicData["Zzj"];
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The registration number has the same right-aligned fixed position as on the other
            // sign-off pages.
            cb.ShowTextAligned(PdfContentByte.ALIGN_RIGHT, "工程报建号：" + xm.Xmxx.DicData["Bh"], pdfCommon.document.PageSize.Left + 560, 780, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            int iLine_Temp = 18;
            int iPianyi_y = 0;
            // The same ceiling-of-18 wrap: a 30-character name gives 2 lines of 18 and 12, and an
            // offset of 30.
            int iLine_Count = mc.Length % iLine_Temp == 0 ? mc.Length / iLine_Temp : (mc.Length / iLine_Temp) + 1;
            string sUnderline = "".PadLeft(iLine_Temp * 2, '_');
            for (int i = 0; i < iLine_Count; i++)
            {
                string sText = "";
                if (i == iLine_Count - 1)
                {
                    sText = mc.Substring(i * iLine_Temp, mc.Length % iLine_Temp != 0 ? mc.Length % iLine_Temp : iLine_Temp);
                    // As on the tender sign-off page, only the final name line's rule gets the
                    // leading spaces and the trailing 工程.
                    sUnderline = "    " + sUnderline + "工程";
                }
                else
                {
                    sText = mc.Substring(i * iLine_Temp, iLine_Temp);
                    iPianyi_y += 30;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sText, pdfCommon.document.PageSize.Width / 2 + 18, 722 - i * 50, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sUnderline, pdfCommon.document.PageSize.Width / 2 + 18, 720 - i * 50, 0);
            }

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits at 630 − offset, 30 points higher than on the tender sign-off page,
            // leaving room for the amount rows under it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 630 - iPianyi_y, 0);

            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 16);


            // The amount rows use fixed y values of 560 and 540 minus the offset. Their values
            // start at x 200, 2 points above each label line.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ________________________________________________", 65, 560 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zzj, 200, 562 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ________________________________________________", 65, 540 - iPianyi_y, 0);
            // zzj must be empty or hold a number that Convert.ToDecimal can parse in the current culture. An
            // empty string prints no words.
            mc = zzj != "" ? WriteCommon.MoneyChange(Convert.ToDecimal(zzj)) : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, 200, 542 - iPianyi_y, 0);

            // From here the party fields, their 10-character split and their positions match
            // WriteFy_ZB_SH exactly.
            mc = xm.Ztbxx.DicData["Zbr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 50, 420 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 128, 422 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 442 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 125, 422 - iPianyi_y, 0);
            }

            mc = xm.Ztbxx.DicData["Zxr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程造价咨询人", pdfCommon.document.PageSize.Left + 300, 440 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构: ____________________", pdfCommon.document.PageSize.Left + 300, 420 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 412, 422 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 412, 442 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 412, 422 - iPianyi_y, 0);
            }


            // Representative names split the same way, rising to 322 when longer than 10
            // characters.
            mc = xm.Ztbxx.DicData["ZbrDb"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 29, 320 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 300 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 124, 302 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 322 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 124, 302 - iPianyi_y, 0);
            }

            mc = xm.Ztbxx.DicData["ZxrDb"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 320 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 300 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 398, 302 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 322 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 398, 302 - iPianyi_y, 0);
            }

            // The compiler and reviewer rows sit at 180 − offset, with split values starting 5
            // points left of the single-line position.
            mc = xm.Ztbxx.DicData["Bzr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 180 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 130, 182 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 202 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 125, 182 - iPianyi_y, 0);
            }

            mc = xm.Ztbxx.DicData["Fhr"];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 180 - iPianyi_y, 0);
            if (mc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc, pdfCommon.document.PageSize.Left + 398, 182 - iPianyi_y, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 202 - iPianyi_y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mc.Substring(10), pdfCommon.document.PageSize.Left + 393, 182 - iPianyi_y, 0);
            }


            // The date row sits at 90 − offset, so it reaches the bottom edge when the name takes
            // four lines.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfCommon.document.PageSize.Left + 42, 90 - iPianyi_y, 0);
            string sValue = xm.Ztbxx.DicData["BzTime"];
            if (sValue != "")
            {
                DateTime dTime = Convert.ToDateTime(sValue);
                sValue = dTime.ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sValue, pdfCommon.document.PageSize.Left + 142, 90 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 时 间：", pdfCommon.document.PageSize.Left + 315, 90 - iPianyi_y, 0);
            sValue = xm.Ztbxx.DicData["FhTime"];
            if (sValue != "")
            {
                sValue = Convert.ToDateTime(sValue).ToString("yyyy年MM月dd日");
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sValue, pdfCommon.document.PageSize.Left + 415, 90 - iPianyi_y, 0);


            // The seal and signature hints match WriteFy_ZB_SH: 10 pt, each 10 points below its
            // row.
            cb.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 410 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 440, 410 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 290 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 290 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 170 - iPianyi_y, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 170 - iPianyi_y, 0);

            cb.EndText();
        }



    }
}

/*
 * Draws a fixed-layout tender control price page onto a fresh PDF page, placing every string at
 * absolute coordinates through the writer's direct content rather than through document flow. The
 * project name is wrapped into 18-character lines, and the height its extra lines take (y) pushes
 * every later element down by the same amount. Field values are looked up by key in the project
 * data dictionaries, and a missing key yields an empty string, which leaves only the printed label
 * and underline. The price appears as digits and as the text WriteCommon.MoneyChange returns,
 * while the person and company fields wrap at 15 characters and stack upward from their label
 * line.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 写入pdf的类
    /// </summary>
    partial class WriteReport
    {
   
        #region 封底

        /// <summary>
        /// 4 封底
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteFy_BD_GX(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The new page comes first so that the chapter and all the absolute-position text
            // below land on it.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            ////添加到文档
            pdfCommon.document.Add(chapter);
            // Direct content uses PDF page coordinates with the origin at the bottom-left, so
            // subtracting from a y coordinate moves text down the page.
            PdfContentByte pdfContentByte = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call up to the EndText at the end of the method runs inside
            // this one text block, and a font must be set before the first of them.
            pdfContentByte.BeginText();
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //项目名称18一行    
            string xmmc = xm.Xmxx.DicData.ContainsKey("Mc") ? xm.Xmxx.Mc : "";
            int per = 18;
            int y = 0;
            // Ceiling division gives the number of name lines: a 40-character name gives 40/18 = 2
            // with remainder 4, so 3 lines; an empty name gives 0, the loop never runs and y stays
            // 0.
            int len = xmmc.Length % per == 0 ? xmmc.Length / per : xmmc.Length / per + 1;
            // A 36-underscore rule is drawn under each name line to form the fill-in line.
            string rsb = "".PadLeft(per * 2, '_');
            for (int i = 0; i < len; i++)
            {
                string value = "";
                if (i == len - 1)
                {
                    // The last chunk takes the remainder, or a full 18 when the length divides
                    // evenly; in the 40-character example it is the final 4 characters.
                    value = xmmc.Substring(i * per, (xmmc.Length % per) == 0 ? per : xmmc.Length % per);
                    // Only the last line's rule gets the leading spaces and the trailing 工程
                    // suffix, so the suffix follows the final name line.
                    rsb = "    " + rsb + "工程";
                }
                else
                {
                    value = xmmc.Substring(i * per, per);
                    // y grows by 30 for each line except the last, giving (lines - 1) * 30, which
                    // is 60 for the 3-line example.
                    y += 30;
                }
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, value, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                // The rule is drawn 2 points below the name text so the name sits just above the
                // line.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, rsb, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 30 - 2, 0);
            }

            //标题字号
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 21);
            // The report's own title font size replaces the 21 set just before it, so the title
            // uses report.ReportTitle.FontSize.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title starts 100 points left of the page centre and 125 points below the top,
            // plus y.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 100
                , pdfCommon.document.PageSize.Height - y - 125, 0);

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // 招价控制价：______________________
            string zjkzj = xm.Ztbxx.DicData.ContainsKey("Zzj") ? xm.Ztbxx.DicData["Zzj"] : "";
            // The label and its blank line are drawn first, and the digit value is then drawn over
            // the blank, 25 points further right.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "招标控制价(小写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 680 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, zjkzj, pdfCommon.document.PageSize.Width / 2 + 18, 680 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "          (大写): ___________________________________", pdfCommon.document.PageSize.Width / 2 - 7, 650 - y, 0);
            //转化为中文简写的数字大写
            string result = WriteCommon.MoneyChange(Convert.ToDecimal(zjkzj == "" ? "0" : zjkzj));
            // Up to 15 characters fit on the uppercase blank. Longer text is split once: the first
            // 15 characters stay on that line and the rest go 28 points lower, with no further
            // wrapping.
            if (result.Length <= 15)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, result, pdfCommon.document.PageSize.Width / 2 + 43, 650 - y, 0);
            }
            else
            {
                //根据金额大小设置多行显示
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, result.Substring(0, 15), pdfCommon.document.PageSize.Width / 2 + 43, 650 - y, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, result.Substring(15), pdfCommon.document.PageSize.Width / 2 + 43, 650 - y - 28, 0);
                // The second line gets its own underline only in this overflow case, drawn 2
                // points below its text.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "     ___________________________________", pdfCommon.document.PageSize.Width / 2 + 43, 648 - y - 28, 0);
            }

            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            //招标人：
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: _______________________________", pdfCommon.document.PageSize.Left + 62
                , pdfCommon.document.PageSize.Height - 320 - y, 0);
            //招标人 值为文本超过位数截取
            string zbrt = xm.Ztbxx.DicData.ContainsKey("Zbr") ? xm.Ztbxx.DicData["Zbr"] : "";
            // Each name field wraps into 15-character lines, using the same ceiling division and
            // remainder rule as the project name.
            int len1 = 15;
            int len2 = zbrt.Length % len1 == 0 ? zbrt.Length / len1 : zbrt.Length / len1 + 1;
            for (int i = 0; i < len2; i++)
            {
                string value = "";
                if (i == len2 - 1)
                {
                    value = zbrt.Substring(i * len1, (zbrt.Length % len1) == 0 ? len1 : zbrt.Length % len1);
                }
                else
                {
                    value = zbrt.Substring(i * len1, len1);
                }
                // Lines are placed from the top down, so the last line lands at Height - 318 - y,
                // 2 points above the label baseline, and earlier lines sit 20 points higher each.
                // A 35-character value gives 3 lines, at offsets +40, +20 and 0.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, value, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 318 + (len2 - 1) * 20 - i * 20 - y, 0);
            }
            //造价咨询人：
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: _______________________________", pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 320 - y, 0);
            //造价咨询人z值
            string zjzxr = xm.Ztbxx.DicData.ContainsKey("Zxr") ? xm.Ztbxx.DicData["Zxr"] : "";
            // The cost consultant value uses the same upward wrapping, in the right-hand column at
            // x = Left + 390.
            int len3 = 15;
            int len4 = zjzxr.Length % len3 == 0 ? zjzxr.Length / len3 : zjzxr.Length / len3 + 1;
            for (int i = 0; i < len4; i++)
            {
                string value = "";
                if (i == len4 - 1)
                {
                    value = zjzxr.Substring(i * len3, (zjzxr.Length % len3) == 0 ? len1 : zjzxr.Length % len3);
                }
                else
                {
                    value = zjzxr.Substring(i * len3, len3);
                }
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, value, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 318 + (len4 - 1) * 20 - i * 20 - y, 0);
            }
            //法定代表人或其授权人：
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 440 - y, 0);
            // This label takes two lines, at 440 and 460 below the top, and the value is aligned
            // with the lower line through the 458 base.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _____________________________", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 460 - y, 0);
            //招标人法定代表人
            string zbrfr = xm.Ztbxx.DicData.ContainsKey("ZbrDb") ? xm.Ztbxx.DicData["ZbrDb"] : "";
            int len5 = 15;
            int len6 = zbrfr.Length % len5 == 0 ? zbrfr.Length / len5 : zbrfr.Length / len5 + 1;
            for (int i = 0; i < len6; i++)
            {
                string value = "";
                if (i == len6 - 1)
                {
                    value = zbrfr.Substring(i * len5, (zbrfr.Length % len5) == 0 ? len1 : zbrfr.Length % len5);
                }
                else
                {
                    value = zbrfr.Substring(i * len5, len5);
                }
                // The bidder representative value stacks upward from Height - 458 - y, in the left
                // column at x = Left + 130.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, value, pdfCommon.document.PageSize.Left + 130, pdfCommon.document.PageSize.Height - 458 + (len6 - 1) * 20 - i * 20 - y, 0);
            }
            // The right-hand column repeats the two-line representative label for the consultant.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 440 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: _______________________________", pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 460 - y, 0);
            //咨询人法定代表人
            string zxrfr = xm.Ztbxx.DicData.ContainsKey("ZxrDb") ? xm.Ztbxx.DicData["ZxrDb"] : "";
            int len7 = 15;
            int len8 = zxrfr.Length % len7 == 0 ? zxrfr.Length / len7 : zxrfr.Length / len7 + 1;
            for (int i = 0; i < len8; i++)
            {
                string value = "";
                if (i == len8 - 1)
                {
                    value = zxrfr.Substring(i * len7, (zxrfr.Length % len7) == 0 ? len7 : zxrfr.Length % len7);
                }
                else
                {
                    value = zxrfr.Substring(i * len7, len7);
                }
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, value, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 458 + (len8 - 1) * 20 - i * 20 - y, 0);
            }

            //编制人
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: _______________________________", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 600 - y, 0);
            // The preparer and reviewer fields use the same layout pattern on the row 600 points
            // below the top.
            string bzr = xm.Ztbxx.DicData.ContainsKey("Bzr") ? xm.Ztbxx.DicData["Bzr"] : "";
            int len9 = 15;
            int len10 = bzr.Length % len9 == 0 ? bzr.Length / len9 : bzr.Length / len9 + 1;
            for (int i = 0; i < len10; i++)
            {
                string value = "";
                if (i == len10 - 1)
                {
                    value = bzr.Substring(i * len9, (bzr.Length % len9) == 0 ? len9 : bzr.Length % len9);
                }
                else
                {
                    value = bzr.Substring(i * len9, len9);
                }
                // The preparer value is placed at x = Left + 125, in line with the left column's
                // other values.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, value, pdfCommon.document.PageSize.Left + 125, pdfCommon.document.PageSize.Height - 598 + (len10 - 1) * 20 - i * 20 - y, 0);
            }

            //复核人
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: _______________________________", pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 600 - y, 0);
            string fhr = xm.Ztbxx.DicData.ContainsKey("Fhr") ? xm.Ztbxx.DicData["Fhr"] : "";
            int len11 = 15;
            int len12 = fhr.Length % len11 == 0 ? fhr.Length / len11 : fhr.Length / len11 + 1;
            for (int i = 0; i < len12; i++)
            {
                string value = "";
                if (i == len12 - 1)
                {
                    value = fhr.Substring(i * len11, (fhr.Length % len11) == 0 ? len11 : fhr.Length % len11);
                }
                else
                {
                    value = fhr.Substring(i * len11, len11);
                }
                // The reviewer value stacks upward from Height - 598 - y in the right-hand column.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, value, pdfCommon.document.PageSize.Left + 390, pdfCommon.document.PageSize.Height - 598 + (len12 - 1) * 20 - i * 20 - y, 0);
            }
            string bzrq = xm.Ztbxx.DicData.ContainsKey("BzTime") ? xm.Ztbxx.DicData["BzTime"] : "";
            // With no preparation date, only the label is printed.
            if (bzrq.Length==0)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间：", pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 650 - y, 0);
            }
            else
            {
                DateTime date;
                // A parseable date is reformatted as year, month and day in Chinese, using the
                // current culture's parsing rules. An unparseable string is printed as stored.
                if ( DateTime.TryParse(bzrq,out date))
                {
                    bzrq = date.ToString("yyyy年MM月dd日");
                }
                string bzrqry = "编制时间："+ bzrq;
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bzrqry, pdfCommon.document.PageSize.Left + 62,
                pdfCommon.document.PageSize.Height - 650 - y, 0);
            }
            // The review date follows the same rules in the right-hand column.
            string fhrq = xm.Ztbxx.DicData.ContainsKey("FhTime") ? xm.Ztbxx.DicData["FhTime"] : "";
            if (fhrq.Length == 0)
            {
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间：", pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 650 - y, 0);
            }
            else
            {
                DateTime date;
                if (DateTime.TryParse(fhrq, out date))
                {
                    fhrq = date.ToString("yyyy年MM月dd日");
                }
                string fhrqry = "复核时间：" + fhrq;
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, fhrqry, pdfCommon.document.PageSize.Left + 315,
                pdfCommon.document.PageSize.Height - 650 - y, 0);
            }

            // Small stamp and signature hints are drawn 10 points below each label row, at 330,
            // 470 and 610, shifted by y like the labels.
            pdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 330 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 400, pdfCommon.document.PageSize.Height - 330 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 470 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 470 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字)", pdfCommon.document.PageSize.Left + 160, pdfCommon.document.PageSize.Height - 610 - y, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, pdfCommon.document.PageSize.Height - 610 - y, 0);

            // Closes the text block opened by BeginText, which must be paired with it before the
            // page is finished.
            pdfContentByte.EndText();


        }
        #endregion 
    }
}

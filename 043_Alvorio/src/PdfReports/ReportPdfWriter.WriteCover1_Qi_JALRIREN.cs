/*
 * Draws two cover-page variants straight onto a PDF page's direct content at absolute coordinates,
 * with no flowing layout. Each method calls sfnkxmhNsv(1), builds a Chapter from
 * report.ReportChapter through lXqk8ec0LN and adds it to lgTR7TxKL2, opens a text block on
 * SWnR9sjdCJ.DirectContent, writes labels from TextResources.StringLookup and values from xm, and
 * closes the block. Long values are cut into fixed-width rows. Running offsets (num3 and num5 in
 * the first method, num2 in the second) count the extra rows drawn, so later items shift down to
 * make room. Y positions are measured down from PageSize.Height because a PDF page's origin is its
 * bottom-left corner.
 */
namespace PdfReports
{
    using DataBaseInterFace.Model;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Nr7Mws4G36gabSCEvn;
    using System;
    using System.Runtime.CompilerServices;
    using UhD7nMWKUL1bYE1eVg;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Lays out the first cover. The name from DicData, the xm.Xmxx.Mc value and the
        /// MoneyChange result each wrap into 26-character rows with an underline, and each pushes
        /// later items down. The three fields after them wrap into 25-character rows that stack
        /// upward from a fixed baseline and push nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover1_Qi_JALRIREN(XmData xm, ReportDefinition report, PdfDocumentContext pdfCommon)
        {
            string str;
            string str5;
            pdfCommon.sfnkxmhNsv(1);
            // The Chapter returned here is added to lgTR7TxKL2 before any text is drawn; both
            // methods keep this same order of sfnkxmhNsv(1), chapter, then drawing.
            Chapter chap = pdfCommon.lXqk8ec0LN(report.ReportChapter, true);
            pdfCommon.lgTR7TxKL2.Add(chap);
            // Text written through this PdfContentByte is not laid out. Each ShowTextAligned call
            // places its string at the x and y it is given, in points.
            PdfContentByte directContent = pdfCommon.SWnR9sjdCJ.DirectContent;
            // Every ShowTextAligned call and font change in this method must stay between this
            // BeginText and the EndText at the end, and a font must be set before the first string
            // is shown.
            directContent.BeginText();
            // This 21-point size is replaced straight away by report.ReportTitle.FontSize, so the
            // title is drawn in the configured size.
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 21f);
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), (float)report.ReportTitle.FontSize);
            // Alignment 0 is left alignment, so the title starts 50 points left of the page centre
            // rather than being centred. It sits 50 points below the top edge.
            directContent.ShowTextAligned(0, report.ReportTitle.Title, (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) - 50f, pdfCommon.lgTR7TxKL2.PageSize.Height - 50f, 0f);
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 12f);
            // Labels in this method start at x = 85, and value rows start at x = 180.
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(28098), 85f, pdfCommon.lgTR7TxKL2.PageSize.Height - 140f, 0f);
            string xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10168)];
            // count is the row width in characters. num3 gains 20 points for each name row before
            // the last, and every item drawn after the name subtracts it.
            int count = 0x1a;
            int num3 = 0;
            // Row count is the ceiling of Length / count. For a 60-character value, 60 % 26 = 8,
            // so 60 / 26 + 1 = 3 rows of 26, 26 and 8 characters. An empty value gives 0 rows, and
            // nothing is drawn for it.
            int num4 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            // The underline is count * 2 underscores, 52 for 26-character rows. It is drawn 2
            // points below each text row, at H - 140 against H - 138, so the text sits on a rule.
            string text1 = "".PadLeft(count * 2, '_');
            for (int i = 0; i < num4; i++)
            {
                string str4 = "";
                if (i == (num4 - 1))
                {
                    // The last row takes the remainder, or a full count when the length divides
                    // exactly. For 52 characters, 52 % 26 = 0, so row 1 takes 26 characters from
                    // index 26.
                    str4 = xmmc.Substring(i * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                    directContent.ShowTextAligned(0, str4, 180f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 138f) - (i * 20), 0f);
                    directContent.ShowTextAligned(0, text1, 180f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 140f) - (i * 20), 0f);
                    // continue skips the num3 increase, so only rows before the last add 20
                    // points. A 3-row name leaves num3 = 40.
                    continue;
                }
                str4 = xmmc.Substring(i * count, count);
                num3 += 20;
                directContent.ShowTextAligned(0, str4, 180f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 138f) - (i * 20), 0f);
                directContent.ShowTextAligned(0, text1, 180f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 140f) - (i * 20), 0f);
            }
            // The Xmxx.Mc value wraps the same way. Its label sits at H - 165 - num3. Unlike num3,
            // num5 adds 20 for every row, the last one included.
            xmmc = xm.Xmxx.Mc;
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(28126), 85f, (pdfCommon.lgTR7TxKL2.PageSize.Height - num3) - 165f, 0f);
            int num5 = 0;
            count = 0x1a;
            int num6 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int j = 0; j < num6; j++)
            {
                string str3 = "";
                if (j == (num6 - 1))
                {
                    str3 = xmmc.Substring(j * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str3 = xmmc.Substring(j * count, count);
                }
                // Row j goes at H - 168 - num3 - 20j, and its underline goes 2 points lower.
                directContent.ShowTextAligned(0, str3, 180f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 168f) - num3) - (j * 20), 0f);
                directContent.ShowTextAligned(0, text1, 180f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 170f) - num3) - (j * 20), 0f);
                num5 += 20;
            }
            // str holds the raw amount. It is drawn as it stands at x = 180 and is also the input
            // to MoneyChange.
            str = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10444)];
            // Both amount labels use num3 and num5, so they follow whatever rows the two wrapped
            // fields above took.
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10454), 85f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 180f) - num3) - num5, 0f);
            directContent.ShowTextAligned(0, str, 180f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 178f) - num3) - num5, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10582), 85f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 200f) - num3) - num5, 0f);
            // The amount is converted to words from the same string shown in figures. A blank
            // value is drawn blank; a non-numeric value throws here.
            xmmc = str == "" ? "" : Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(str));
            count = 0x1a;
            num6 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            // Here the underline also carries lookup string 28152 after the underscores.
            text1 = "".PadLeft(count * 2, '_') + TextResources.StringLookup.rAExFuysQl(28152);
            for (int k = 0; k < num6; k++)
            {
                string str6 = "";
                if (k == (num6 - 1))
                {
                    str6 = xmmc.Substring(k * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str6 = xmmc.Substring(k * count, count);
                }
                // The y has no k term. Instead num3 grows by 20 after each row, so row k lands 20k
                // points lower. Every later item also moves down by 20 per row: a 30-character
                // result gives 2 rows and leaves num3 40 larger.
                directContent.ShowTextAligned(0, str6, 180f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 198f) - num3) - num5, 0f);
                directContent.ShowTextAligned(0, text1, 180f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 200f) - num3) - num5, 0f);
                num3 += 20;
            }
            // The next three fields start at H - 300, 390 and 480, minus num3 and num5.
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10728), 85f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 300f) - num3) - num5, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10718)];
            // The row width drops to 25 for the last three wrapped fields. These loops draw only
            // the text rows, with no underline.
            count = 0x19;
            num6 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int m = 0; m < num6; m++)
            {
                string str7 = "";
                if (m == (num6 - 1))
                {
                    str7 = xmmc.Substring(m * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str7 = xmmc.Substring(m * count, count);
                }
                // The (num6 - 1) * 20 term raises the first row, so the last row always lands at H
                // - 298 - num3 - num5 and extra rows stack upward. For 60 characters, 3 rows sit
                // at offsets -258, -278 and -298. num3 and num5 are not changed, so this field's
                // length does not move later items.
                directContent.ShowTextAligned(0, str7, 180f, ((((pdfCommon.lgTR7TxKL2.PageSize.Height - 298f) + ((num6 - 1) * 20)) - (m * 20)) - num3) - num5, 0f);
            }
            // The value for this pair sits on the baseline at 388, beside the second label at 390.
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10876), 85f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 370f) - num3) - num5, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10890), 85f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 390f) - num3) - num5, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10862)];
            count = 0x19;
            num6 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int n = 0; n < num6; n++)
            {
                string str8 = "";
                if (n == (num6 - 1))
                {
                    str8 = xmmc.Substring(n * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str8 = xmmc.Substring(n * count, count);
                }
                // Same upward stacking, with the last row fixed at H - 388 - num3 - num5.
                directContent.ShowTextAligned(0, str8, 180f, ((((pdfCommon.lgTR7TxKL2.PageSize.Height - 388f) + ((num6 - 1) * 20)) - (n * 20)) - num3) - num5, 0f);
            }
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11020), 85f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 480f) - num3) - num5, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23848)];
            count = 0x19;
            num6 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int num8 = 0; num8 < num6; num8++)
            {
                string str9 = "";
                if (num8 == (num6 - 1))
                {
                    str9 = xmmc.Substring(num8 * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str9 = xmmc.Substring(num8 * count, count);
                }
                // Same upward stacking, with the last row fixed at H - 478 - num3 - num5.
                directContent.ShowTextAligned(0, str9, 180f, ((((pdfCommon.lgTR7TxKL2.PageSize.Height - 478f) + ((num6 - 1) * 20)) - (num8 * 20)) - num3) - num5, 0f);
            }
            // A non-empty date goes through Convert.ToDateTime, which throws on text it cannot
            // parse, and is then formatted with lookup string 8712. A blank value leaves only the
            // label.
            str5 = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)];
            if (str5 != "")
            {
                str5 = Convert.ToDateTime(str5).ToString(TextResources.StringLookup.rAExFuysQl(8712));
            }
            // The label and the date are joined into one string, so the date follows the label
            // directly at x = 85.
            string text2 = TextResources.StringLookup.rAExFuysQl(37290) + str5;
            directContent.ShowTextAligned(0, text2, 85f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 510f) - num3) - num5, 0f);
            // The three 10-point notes sit at page centre minus 20, at offsets 315, 405 and 490.
            // Each falls below one upward-stacked field's last row (298, 388, 478) and above the
            // next label (370, 480, 510).
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 10f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11182), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) - 20f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 315f) - num3) - num5, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) - 20f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 405f) - num3) - num5, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11216), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) - 20f, ((pdfCommon.lgTR7TxKL2.PageSize.Height - 490f) - num3) - num5, 0f);
            directContent.EndText();
        }

        /// <summary>
        /// Lays out the second cover. xm.Xmxx.Mc is a large centred heading, followed by the title,
        /// the amount, six fields in a two-column grid with 15-character rows, two dates and small
        /// notes. Only the heading rows change num2, which shifts everything after them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBDCover1_Qi_JALRIREN(XmData xm, ReportDefinition report, PdfDocumentContext pdfCommon)
        {
            string str;
            string str2;
            pdfCommon.sfnkxmhNsv(1);
            Chapter chap = pdfCommon.lXqk8ec0LN(report.ReportChapter, true);
            pdfCommon.lgTR7TxKL2.Add(chap);
            PdfContentByte directContent = pdfCommon.SWnR9sjdCJ.DirectContent;
            directContent.BeginText();
            // The heading rows are drawn at 23 points.
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 23f);
            string xmmc = xm.Xmxx.Mc;
            // Heading rows are 18 characters wide. num2 gains 30 points for every row except the
            // last, and every later item subtracts it.
            int count = 0x12;
            int num2 = 0;
            int num3 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            string text1 = "".PadLeft(count * 2, '_');
            for (int i = 0; i < num3; i++)
            {
                string str4 = "";
                if (i == (num3 - 1))
                {
                    str4 = xmmc.Substring(i * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                    // Only the last row's underline is wrapped in lookup strings 9044 and 9056.
                    // Earlier rows get plain underscores.
                    text1 = TextResources.StringLookup.rAExFuysQl(9044) + text1 + TextResources.StringLookup.rAExFuysQl(9056);
                }
                else
                {
                    str4 = xmmc.Substring(i * count, count);
                    num2 += 30;
                }
                // Alignment 1 centres each row on x = width / 2 + 18. Rows start at a fixed y of
                // 762 (0x2fa), with the underline at 760, and step down 30 points per row,
                // whatever PageSize.Height is.
                directContent.ShowTextAligned(1, str4, (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) + 18f, (float)(0x2fa - (i * 30)), 0f);
                directContent.ShowTextAligned(1, text1, (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) + 18f, (float)(760 - (i * 30)), 0f);
            }
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 21f);
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), (float)report.ReportTitle.FontSize);
            // The title is left-aligned 100 points left of centre, at H - 125 - num2, so it moves
            // down as heading rows are added.
            directContent.ShowTextAligned(0, report.ReportTitle.Title, (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) - 100f, (pdfCommon.lgTR7TxKL2.PageSize.Height - num2) - 125f, 0f);
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 16f);
            str = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10444)];
            // The amount label and value share a baseline at 600 - num2, an absolute height. The
            // label is centred at centre - 7 and the value at centre + 18.
            directContent.ShowTextAligned(1, TextResources.StringLookup.rAExFuysQl(27896), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) - 7f, (float)(600 - num2), 0f);
            directContent.ShowTextAligned(1, str, (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) + 18f, (float)(600 - num2), 0f);
            directContent.ShowTextAligned(1, TextResources.StringLookup.rAExFuysQl(27992), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) - 7f, (float)(570 - num2), 0f);
            // A blank amount is drawn blank. Any other value must be one Convert.ToDecimal can
            // parse, or this throws.
            str2 = str == "" ? "" : Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(str));
            // The MoneyChange result is split at 15 characters. Up to 15 fit at 570 - num2. A
            // longer result puts its first 15 there and the rest 28 points lower at 542, with
            // lookup string 25506 at 540. A 20-character result gives 15 + 5.
            if (str2.Length <= 15)
            {
                directContent.ShowTextAligned(1, str2, (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) + 43f, (float)(570 - num2), 0f);
            }
            else
            {
                directContent.ShowTextAligned(1, str2.Substring(0, 15), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) + 43f, (float)(570 - num2), 0f);
                directContent.ShowTextAligned(1, str2.Substring(15), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) + 43f, (float)(542 - num2), 0f);
                directContent.ShowTextAligned(1, TextResources.StringLookup.rAExFuysQl(25506), (pdfCommon.lgTR7TxKL2.PageSize.Width / 2f) + 43f, (float)(540 - num2), 0f);
            }
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 12f);
            // Grid labels start at Left + 62 in the left column and Left + 315 in the right.
            // Values start at Left + 125 or 130 and Left + 390.
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(29102), pdfCommon.lgTR7TxKL2.PageSize.Left + 62f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 320f) - num2, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(10168)];
            count = 15;
            num3 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int j = 0; j < num3; j++)
            {
                string str5 = "";
                if (j == (num3 - 1))
                {
                    str5 = xmmc.Substring(j * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str5 = xmmc.Substring(j * count, count);
                }
                // Rows stack upward with the last at H - 318 - num2. For 40 characters, rows of
                // 15, 15 and 10 sit at -278, -298 and -318. num2 is unchanged, so grid fields
                // never move one another.
                directContent.ShowTextAligned(0, str5, pdfCommon.lgTR7TxKL2.PageSize.Left + 125f, (((pdfCommon.lgTR7TxKL2.PageSize.Height - 318f) + ((num3 - 1) * 20)) - (j * 20)) - num2, 0f);
            }
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(29182), pdfCommon.lgTR7TxKL2.PageSize.Left + 315f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 320f) - num2, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23074)];
            count = 15;
            num3 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int k = 0; k < num3; k++)
            {
                string str6 = "";
                if (k == (num3 - 1))
                {
                    str6 = xmmc.Substring(k * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str6 = xmmc.Substring(k * count, count);
                }
                directContent.ShowTextAligned(0, str6, pdfCommon.lgTR7TxKL2.PageSize.Left + 390f, (((pdfCommon.lgTR7TxKL2.PageSize.Height - 318f) + ((num3 - 1) * 20)) - (k * 20)) - num2, 0f);
            }
            // Label 10876 heads both columns at 440, with a different second label under each at
            // 460.
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10876), pdfCommon.lgTR7TxKL2.PageSize.Left + 62f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 440f) - num2, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(26426), pdfCommon.lgTR7TxKL2.PageSize.Left + 62f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 460f) - num2, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23762)];
            count = 15;
            num3 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int m = 0; m < num3; m++)
            {
                string str7 = "";
                if (m == (num3 - 1))
                {
                    str7 = xmmc.Substring(m * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str7 = xmmc.Substring(m * count, count);
                }
                directContent.ShowTextAligned(0, str7, pdfCommon.lgTR7TxKL2.PageSize.Left + 130f, (((pdfCommon.lgTR7TxKL2.PageSize.Height - 458f) + ((num3 - 1) * 20)) - (m * 20)) - num2, 0f);
            }
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(10876), pdfCommon.lgTR7TxKL2.PageSize.Left + 315f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 440f) - num2, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(29262), pdfCommon.lgTR7TxKL2.PageSize.Left + 315f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 460f) - num2, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23834)];
            count = 15;
            num3 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int num5 = 0; num5 < num3; num5++)
            {
                string str8 = "";
                if (num5 == (num3 - 1))
                {
                    str8 = xmmc.Substring(num5 * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str8 = xmmc.Substring(num5 * count, count);
                }
                directContent.ShowTextAligned(0, str8, pdfCommon.lgTR7TxKL2.PageSize.Left + 390f, (((pdfCommon.lgTR7TxKL2.PageSize.Height - 458f) + ((num3 - 1) * 20)) - (num5 * 20)) - num2, 0f);
            }
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(29342), pdfCommon.lgTR7TxKL2.PageSize.Left + 62f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 600f) - num2, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23848)];
            count = 15;
            num3 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int num6 = 0; num6 < num3; num6++)
            {
                string str9 = "";
                if (num6 == (num3 - 1))
                {
                    str9 = xmmc.Substring(num6 * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str9 = xmmc.Substring(num6 * count, count);
                }
                directContent.ShowTextAligned(0, str9, pdfCommon.lgTR7TxKL2.PageSize.Left + 125f, (((pdfCommon.lgTR7TxKL2.PageSize.Height - 598f) + ((num3 - 1) * 20)) - (num6 * 20)) - num2, 0f);
            }
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(29422), pdfCommon.lgTR7TxKL2.PageSize.Left + 315f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 600f) - num2, 0f);
            xmmc = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23916)];
            count = 15;
            num3 = (xmmc.Length % count) == 0 ? (xmmc.Length / count) : ((xmmc.Length / count) + 1);
            text1 = "".PadLeft(count * 2, '_');
            for (int num7 = 0; num7 < num3; num7++)
            {
                string str10 = "";
                if (num7 == (num3 - 1))
                {
                    str10 = xmmc.Substring(num7 * count, ((xmmc.Length % count) != 0) ? (xmmc.Length % count) : count);
                }
                else
                {
                    str10 = xmmc.Substring(num7 * count, count);
                }
                directContent.ShowTextAligned(0, str10, pdfCommon.lgTR7TxKL2.PageSize.Left + 390f, (((pdfCommon.lgTR7TxKL2.PageSize.Height - 598f) + ((num3 - 1) * 20)) - (num7 * 20)) - num2, 0f);
            }
            str2 = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23218)];
            // A blank date prints only label 29502. Otherwise TryParse reformats it with lookup
            // string 8712, and unparsable text is printed as it stands, so a bad date does not
            // throw here.
            if (str2.Length == 0)
            {
                directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(29502), pdfCommon.lgTR7TxKL2.PageSize.Left + 62f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 650f) - num2, 0f);
            }
            else
            {
                DateTime time;
                if (DateTime.TryParse(str2, out time))
                {
                    str2 = time.ToString(TextResources.StringLookup.rAExFuysQl(8712));
                }
                string text2 = TextResources.StringLookup.rAExFuysQl(29502) + str2;
                directContent.ShowTextAligned(0, text2, pdfCommon.lgTR7TxKL2.PageSize.Left + 62f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 650f) - num2, 0f);
            }
            // The second date follows the same rules in the right column, behind label 29516.
            str2 = xm.Ztbxx.DicData[TextResources.StringLookup.rAExFuysQl(23474)];
            if (str2.Length == 0)
            {
                directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(29516), pdfCommon.lgTR7TxKL2.PageSize.Left + 315f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 650f) - num2, 0f);
            }
            else
            {
                DateTime minValue;
                if (DateTime.TryParse(str2, out minValue))
                {
                    str2 = minValue.ToString(TextResources.StringLookup.rAExFuysQl(8712));
                }
                string text3 = TextResources.StringLookup.rAExFuysQl(29516) + str2;
                directContent.ShowTextAligned(0, text3, pdfCommon.lgTR7TxKL2.PageSize.Left + 315f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 650f) - num2, 0f);
            }
            // The 10-point notes sit at offsets 330, 470 and 610, each 10 points below a grid
            // label row (320, 460, 600), in both columns.
            directContent.SetFontAndSize(pdfCommon.l6VkelqmME(), 10f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11182), pdfCommon.lgTR7TxKL2.PageSize.Left + 160f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 330f) - num2, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(24024), pdfCommon.lgTR7TxKL2.PageSize.Left + 400f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 330f) - num2, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), pdfCommon.lgTR7TxKL2.PageSize.Left + 160f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 470f) - num2, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11198), pdfCommon.lgTR7TxKL2.PageSize.Left + 410f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 470f) - num2, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(11216), pdfCommon.lgTR7TxKL2.PageSize.Left + 160f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 610f) - num2, 0f);
            directContent.ShowTextAligned(0, TextResources.StringLookup.rAExFuysQl(24046), pdfCommon.lgTR7TxKL2.PageSize.Left + 410f, (pdfCommon.lgTR7TxKL2.PageSize.Height - 610f) - num2, 0f);
            // This closes the text block opened by BeginText, after every string has been shown.
            directContent.EndText();
        }
    }
}

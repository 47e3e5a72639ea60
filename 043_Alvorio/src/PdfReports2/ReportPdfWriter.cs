/*
 * Draws two fixed-layout certificate pages into a PDF by writing text at absolute coordinates on
 * the writer's direct content layer. The text comes from the model's Ztbxx and Xmxx data. Each
 * method sets page style 1, adds a chapter built from the report entry, opens one text block,
 * places labels and values at several font sizes, and then closes the block. A running offset, n1,
 * grows whenever a value wraps onto extra lines, so the rows below it move down instead of
 * overlapping. Amounts are shown both as stored and as converted by WriteCommon.MoneyChange, and
 * non-empty dates are reformatted into Chinese year-month-day text.
 */
using System;
using System.Runtime.CompilerServices;
using DataBaseInterFace;
using Alvorio.CreatePdf;
using iTextSharp;
using iTextSharp.text.pdf;
using iTextSharp.text.xml;
using iTextSharp.text;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
		/// <summary>
		/// 抵押产权登记证明
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] 
		public static void WriteSummaryPage(DataBaseInterFace.Model.XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
		{
            // The style is set and the chapter is added before anything is drawn, so the
            // absolute-position text below is written after the document has received the chapter.
            p.SetPageStyle(1);
            Chapter chapter = (Chapter)p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapter);

            
     
            // Direct content ignores the document's flowing layout: x and y are PDF points
            // measured from the bottom-left corner. Every ShowTextAligned call must stay between
            // BeginText and EndText.
            iTextSharp.text.pdf.PdfContentByte cb = p.Writer.DirectContent; 
            cb.BeginText();
            // n is the chunk length, in characters, used to wrap the debtor name. n1 is the total
            // downward shift in points that wrapped rows add to every row drawn after them.
            int n = 25;
            int n1 = 0;
            cb.SetFontAndSize(p.LoadBaseFont(), (float)o.ReportTitle.FontSize);
            // n1 is still 0 at this point, so the title always sits at y = 800.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2, 800 - (n1*1), 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            
            // Values shorter than 25 characters fit on one line. Longer ones are split in half,
            // with the extra character going to the second half: 30 characters give 15 + 15, and
            // 31 give 15 + 16. Each value is drawn 3 points above its label's baseline.
            string value = m.Ztbxx.DicData["bh"];
            if (value.Length < 25)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "证 明 人：", 50, p.PdfDocument.PageSize.Height - 130, 0);
               
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, 130, p.PdfDocument.PageSize.Height - 127, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "证 明 人：", 50, p.PdfDocument.PageSize.Height - 130, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0,value.Length/2), 130, p.PdfDocument.PageSize.Height - 128, 0);

                // In the long case n1 is set, not added to, and becomes 20, which pushes every
                // later row down by one line.
                n1= 20;
                // Drawing an empty string in the label column leaves the second line's label
                // blank, so only the second half of the value shows there.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", 50, p.PdfDocument.PageSize.Height - 130-n1, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(value.Length / 2), 130, p.PdfDocument.PageSize.Height - 128-n1, 0);
            }


            value = m.Xmxx.Mc;
            // counts is the number of lines, rounded up. A 60-character name gives 60 / 25 = 2
            // with remainder 10, so 3 lines of 25, 25 and 10. A 50-character name gives exactly 2
            // lines. An empty name gives 0 lines, so neither the label nor any value is drawn and
            // n1 stays the same.
            int counts = value.Length % n == 0 ? value.Length / n : value.Length / n + 1;
            for (int i = 0; i < counts; i++)
            {
                string  line = "" ;
                if (i == counts - 1)
                {
                    // The last chunk takes the remainder, or a full n characters when the length
                    // divides evenly, so Substring never reads past the end.
                    line = value.Substring(i * n, value.Length % n != 0 ? value.Length % n : n);
                    // Both branches add 20 before drawing, so even the first debtor line sits 20
                    // points below the base position. Every row after the loop moves down by 20
                    // for each line drawn.
                    n1 += 20;
                }
                else 
                {
                    line = value.Substring(i * n, n);

                    n1 += 20;
                }
                if (i == 0)
                {
                    cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "主债务人：", 50, p.PdfDocument.PageSize.Height - 160-n1, 0);
                }
                else
                {
                    cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", 50, p.PdfDocument.PageSize.Height - 160-n1, 0);
                }
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, line, 130, p.PdfDocument.PageSize.Height - 158-n1, 0);
            }


            // The same stored amount string feeds both amount rows. The first row prints it
            // unchanged.
            value = m.Xmxx.DicData["sqedqssx"];


            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "担保金额（大写）：", 50, p.PdfDocument.PageSize.Height - 190-n1, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, 180, p.PdfDocument.PageSize.Height - 188 - n1, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "担保金额（小写）：", 50, p.PdfDocument.PageSize.Height - 210 - n1, 0);



            // Convert.ToDecimal parses with the current culture and throws FormatException when
            // the text is not a number, so a non-numeric amount stops the page partway through
            // drawing.
            value = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(value));
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, 180, p.PdfDocument.PageSize.Height - 208 - n1, 0);


            // A missing key is treated as an empty name, which always takes the one-line branch
            // below.
            if (m.Ztbxx.DicData.ContainsKey("mrdb_zzjgmc"))
            {
                value = m.Ztbxx.DicData["mrdb_zzjgmc"];
            }
            else
            {
                value = "";
            }
            // The organization name uses the same halving rule as the certificate holder row. Here
            // n1 is incremented rather than set, so its shift stacks on top of the shifts from the
            // debtor lines.
            if (value.Length < 25)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "抵押权人（承办机构）名称：", 50, p.PdfDocument.PageSize.Height - 330 - n1, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, 180, p.PdfDocument.PageSize.Height - 328 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "抵押权人（承办机构）名称：", 50, p.PdfDocument.PageSize.Height - 330 - n1, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0,value.Length/2), 180, p.PdfDocument.PageSize.Height - 328-n1, 0);

                n1 += 20;

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "", 50, p.PdfDocument.PageSize.Height - 330 - n1, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(value.Length / 2), 180, p.PdfDocument.PageSize.Height - 328 - n1, 0);
            }

            // A missing account key is shown as blank, as with the organization name.
            if (m.Ztbxx.DicData.ContainsKey("mrdb_zzjgzh"))
            {
                value = m.Ztbxx.DicData["mrdb_zzjgzh"];
            }
            else
            {
                value = "";
            }
                // The account value is drawn in the 180 column, 2 points above the baseline of the
                // second label in this group, not beside the first one.
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "账号：", 50, p.PdfDocument.PageSize.Height - 450 - n1, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, " 开户银行：", 50, p.PdfDocument.PageSize.Height - 470 - n1, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, 180, p.PdfDocument.PageSize.Height - 468 - n1, 0);
                


            // zsrkc_lxr is read directly by index, unlike the mrdb_ keys, which are checked with
            // ContainsKey first.
            value = m.Ztbxx.DicData["zsrkc_lxr"];



            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "制证人：", 50, p.PdfDocument.PageSize.Height - 590 - n1, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, 180, p.PdfDocument.PageSize.Height - 588 - n1, 0);


            // An empty date is printed as blank. Any other text is parsed with Convert.ToDateTime
            // and formatted with the month unpadded and the day always two digits.
            value = m.Ztbxx.DicData["zmsq"];
            if (value != "")
            {
                value = Convert.ToDateTime(value).ToString("yyyy年M月dd日");
            }
            string testTime = value;


            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "证明日期：", 50, p.PdfDocument.PageSize.Height - 710 - n1, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, testTime, 180, p.PdfDocument.PageSize.Height - 708 - n1, 0);

            // The seal captions switch to size 10 and start 20 points left of the page center.
            // They also subtract n1, so they stay aligned with the rows they belong to.
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（抵押人盖章）", p.PdfDocument.PageSize.Width / 2 -20, p.PdfDocument.PageSize.Height - 350 - n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（抵押权人盖章）", p.PdfDocument.PageSize.Width / 2 -20, p.PdfDocument.PageSize.Height - 490-n1 , 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（登记机关盖章）", p.PdfDocument.PageSize.Width / 2 -20, p.PdfDocument.PageSize.Height - 610 - n1, 0);
           

            // This closes the text object opened by BeginText. Every text call above must come
            // before it.
            cb.EndText();
		}

        /// <summary>
        /// 抵押产权登记证明
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void WriteDetailPage(DataBaseInterFace.Model.XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            // This page uses the same setup as the summary page: page style 1, and the chapter
            // added before the text is drawn.
            p.SetPageStyle(1);
            iTextSharp.text.Chapter chapter = (iTextSharp.text.Chapter)p.CreateChapter(o.ReportChapter, true);
            p.PdfDocument.Add(chapter);



            iTextSharp.text.pdf.PdfContentByte cb = p.Writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(p.LoadBaseFont(), 23);
            // The project name is wrapped at 18 characters in size-23 type and centered 18 points
            // right of the page middle. Each line is placed 30 points below the previous one,
            // starting from y = 762.
            string value = m.Xmxx.Mc;
            int n = 18;
            int n1 = 0;
            int counts = value.Length % n == 0 ? value.Length / n : value.Length / n + 1;
            // heng is a row of 36 underscores drawn 2 points below each name line, which makes it
            // look like a fill-in blank.
            string heng = "".PadLeft(n * 2, '_');
            for (int i = 0; i < counts; i++)
            {
                string line = "";
                if (i == counts - 1)
                {
                    // Only the final line gets the full-width brackets around its underline. heng
                    // is reassigned at that point, and the loop ends right after.
                    line = value.Substring(i * n, value.Length % n != 0 ? value.Length % n : n);
                    heng = "（" + heng + "）";
                }
                else
                {
                    line = value.Substring(i * n, n);

                    // n1 grows only for lines before the last. A 40-character name gives 3 lines
                    // and n1 = 40, so the title and every row below it move down by 40 points.
                    n1 += 20;
                }
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER,line, p.PdfDocument.PageSize.Width/2 + 18, 762-i*30, 0);

                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, heng, p.PdfDocument.PageSize.Width/2 + 18, 760-i*30, 0);
            }

            cb.SetFontAndSize(p.LoadBaseFont(), 26);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width/2 + 18, 650-n1, 0);

            cb.SetFontAndSize(p.LoadBaseFont(), 16);


             // The stored amount is printed centered beside its label. The label is centered 7
             // points left of the middle and the value 18 points right of it.
             value = m.Xmxx.DicData["sqedqssx"];
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "主债权数额：",p.PdfDocument.PageSize.Width/2 - 7, 600-n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, value, p.PdfDocument.PageSize.Width/2 + 18, 600-n1, 0);

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER,"（大写）", p.PdfDocument.PageSize.Width/2 - 7, 570-n1, 0);
            
            
            // The converted text is capped at 15 characters per line. A 20-character result puts
            // 15 characters at 570 − n1 and the remaining 5 at 542 − n1. The "（小写）" label is drawn
            // only in this two-line case.
            string amountText = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(value));

            if (amountText.Length <= 15)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER,amountText, p.PdfDocument.PageSize.Width/2 + 43, 570-n1, 0);
            }
            else 
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, amountText.Substring(0,15), p.PdfDocument.PageSize.Width / 2 +43, 570 - n1, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, amountText.Substring(15), p.PdfDocument.PageSize.Width / 2 +43, 542 - n1, 0);
               
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_CENTER, "（小写）", p.PdfDocument.PageSize.Width / 2 + 43, 540 - n1, 0);
            }


            // This starts the mortgagor block. Values in this block wrap differently: anything
            // longer than 10 characters keeps its tail on the base row and moves the first 10
            // characters 20 points higher. n1 is not changed by this wrapping.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "抵押人", p.PdfDocument.PageSize.Left + 50, 460 - n1, 0);


            value = m.Ztbxx.DicData["bh"];
            // A 14-character value is drawn as 10 characters at 482 − n1 and 4 characters at 462 −
            // n1. Everything after index 10 goes on the second line, however long it is.
            if (value.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, p.PdfDocument.PageSize.Left + 125, 462 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0, 10), p.PdfDocument.PageSize.Left + 125, 482 - n1, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(10), p.PdfDocument.PageSize.Left + 125, 462 - n1, 0);
            }


            // The ID number goes in the right-hand column at left + 415, under a label split over
            // two lines at 480 and 460.
            value = m.Ztbxx.DicData["jbr_zjhm"];

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "身份证号、", p.PdfDocument.PageSize.Left + 300, 480 - n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "营业执照号码", p.PdfDocument.PageSize.Left + 300, 460 - n1, 0);

            if (value.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, p.PdfDocument.PageSize.Left + 415, 462 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0, 10), p.PdfDocument.PageSize.Left + 415, 482 - n1, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(10), p.PdfDocument.PageSize.Left + 415, 462 - n1, 0);
            }


            // The two account rows form a left pair and a right pair. Each pair has labels at y
            // 370/350 and values wrapping between 372 and 352.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "账号：", p.PdfDocument.PageSize.Left + 29, 370 - n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（法定代表人）", p.PdfDocument.PageSize.Left + 29, 350 - n1, 0);
            value = m.Ztbxx.DicData["dbr_xm"];
            if (value.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, p.PdfDocument.PageSize.Left + 124, 352 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0,10), p.PdfDocument.PageSize.Left + 124, 372 - n1, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(10), p.PdfDocument.PageSize.Left + 124, 352 - n1, 0);
            }

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "账号：", p.PdfDocument.PageSize.Left + 300, 370 - n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（法定代表人）", p.PdfDocument.PageSize.Left + 300, 350 - n1, 0);

            value = m.Ztbxx.DicData["dl_dm"];
            if (value.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, p.PdfDocument.PageSize.Left + 398, 352 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0,10), p.PdfDocument.PageSize.Left + 398, 372 - n1, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(10), p.PdfDocument.PageSize.Left + 398, 352 - n1, 0);
            }

            // This is the mortgagee row. Its contact value wraps between 262 and 242 under the
            // same 10-character rule.
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "抵押权人（承办机构）", p.PdfDocument.PageSize.Left + 50, 240 - n1, 0);

            value = value=m.Ztbxx.DicData["zsrkc_lxr"];
            if (value.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, p.PdfDocument.PageSize.Left + 125, 242 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0,10), p.PdfDocument.PageSize.Left + 125, 262 - n1, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(10), p.PdfDocument.PageSize.Left + 125, 242 - n1, 0);
            }

            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "账号/机构保证编码：", p.PdfDocument.PageSize.Left + 320, 240 - n1, 0);

            // A missing account/guarantee code is shown as blank, so it never takes the two-line
            // branch.
            if (m.Ztbxx.DicData.ContainsKey("mrdb_zzjgzh"))
            {
                value = m.Ztbxx.DicData["mrdb_zzjgzh"];
            }
            else
            {
                value = "";
            }


            if (value.Length <= 10)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value, p.PdfDocument.PageSize.Left + 398, 242 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(0,10), p.PdfDocument.PageSize.Left + 398, 262 - n1, 0);
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, value.Substring(10), p.PdfDocument.PageSize.Left + 398, 242 - n1, 0);
            }


            // Like the summary page, the date is converted only when it is non-empty.
            value = m.Ztbxx.DicData["zmsq"];
            if (value != "")
            {
                DateTime time = Convert.ToDateTime(value);
                value = time.ToString("yyyy年M月dd日");
            }
           

            // An empty date still prints the label followed by the bare year, month and day
            // characters, leaving blanks to fill in by hand.
            if (value.Length == 0)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "证明日期：年月日", p.PdfDocument.PageSize.Left + 42, 150 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "证明日期：" + value, p.PdfDocument.PageSize.Left + 42, 150 - n1, 0);
            }
            // dyjg_jsdm is parsed as a date in the same way. A missing key gives the same empty
            // placeholder text.
            if (m.Ztbxx.DicData.ContainsKey("dyjg_jsdm"))
            {
                value = m.Ztbxx.DicData["dyjg_jsdm"];
            }
            else
            {
                value = "";
            }

            if (value != "")
            {
                value = Convert.ToDateTime(value).ToString("yyyy年M月dd日");
            }
           

            if (value.Length == 0)
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "登记日期：年月日", p.PdfDocument.PageSize.Left + 315 , 150 - n1, 0);
            }
            else
            {
                cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "登记日期：" + value, p.PdfDocument.PageSize.Left + 315 , 150 - n1, 0);
            }

            // The seal captions switch to size 10. They are placed in pairs in the left column
            // (around left + 172, or + 138 for the registration row) and the right column (around
            // + 410 to + 440), each pair following its own row.
            cb.SetFontAndSize(p.LoadBaseFont(), 10);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（抵押人盖章）", p.PdfDocument.PageSize.Left + 172, 450 - n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（抵押人盖章）", p.PdfDocument.PageSize.Left + 440, 450 - n1, 0);
            
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（抵押权人盖章）", p.PdfDocument.PageSize.Left + 172, 340 - n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（抵押权人盖章）", p.PdfDocument.PageSize.Left + 440, 340 - n1, 0);
            
            
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（登记机关盖章）", p.PdfDocument.PageSize.Left + 138, 230 - n1, 0);
            cb.ShowTextAligned(iTextSharp.text.pdf.PdfContentByte.ALIGN_LEFT, "（公簿权记机关盖章）", p.PdfDocument.PageSize.Left + 410, 230 - n1, 0);

            // This closes the text object begun after the chapter was added, and ends all drawing
            // for this page.
            cb.EndText();
        }
    }
}

/*
 * Draws fixed-layout cover and title pages for bid and tender documents directly onto the PDF
 * content layer at absolute coordinates. Each page method opens a new page and adds a chapter
 * named by report.ReportChapter. It then writes every label, underline and value inside one
 * BeginText/EndText block on pdfCommon.pdfwriter.DirectContent. Values come from the project name
 * xm.Xmxx.Mc and string entries in xm.Ztbxx.DicData; dates are reformatted and the total is passed
 * through WriteCommon.MoneyChange. Long values are cut into fixed-length character chunks, by an
 * inline loop for the project name or by writeMultirow for other fields, and the height of the
 * name block pushes the lower part of the page down.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 项目报表信息
    /// </summary>
    partial class WriteReport
    {
        /// <summary>
        /// 投标封面--湖南
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WritetCover_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // The page and chapter are set up through the document flow first. Everything after
            // that is drawn on the direct content layer at explicit coordinates rather than
            // flowed.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            // DirectContent uses page coordinates with the origin at the bottom-left, so a larger
            // y is higher on the page.
            PdfContentByte pageContent = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned below must sit between this BeginText and the EndText at the
            // end, and needs a font already set by SetFontAndSize. The size is reset before each
            // block because the long-value branches leave it at 10.
            pageContent.BeginText();

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The heading is centred 18 points right of page centre at an absolute y of 800. It
            // does not depend on PageSize.Height, unlike the fields further down.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportChapter, pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            string gcname = xm.Xmxx.Mc;
            int length = 35;//设置多少字换行
            int i = 0;
            // Ceiling division of the name length by 35 gives the row count. An 80-character name
            // gives 80 / 35 = 2 remainder 10, so 3 rows. An empty name gives 0 rows, so the loop
            // draws nothing and i stays 0.
            int rowsNum = gcname.Length % length == 0 ? gcname.Length / length : gcname.Length / length + 1;
            // A run of 70 underscores, twice the chunk length, serves as the fill-in rule under
            // each name row.
            string gc = "".PadLeft(length * 2, '_');
            for (int j = 0; j < rowsNum; j++)
            {
                string strTemp = "";
                // The last row takes the remainder, or a full 35 characters when the length
                // divides evenly; for the 80-character example that is Substring(70, 10).
                if (j == rowsNum - 1)
                {
                    strTemp = gcname.Substring(j * length, gcname.Length % length != 0 ? gcname.Length % length : length);
                    // Only the last row's rule gets four leading spaces and the 工程 suffix. Because
                    // gc is reassigned here and the loop then ends, earlier rows keep the plain
                    // rule.
                    gc = "    " + gc + "工程";
                }
                else
                {

                    strTemp = gcname.Substring(j * length, length);
                    // i grows by 20 for each row except the last, so it is the extra height of the
                    // wrapped name. With 3 rows i = 40, and every later y on this page is lowered
                    // by that amount.
                    i += 20;
                }

                // Row j's text sits at 762 - 20j and its rule 2 points lower at 760 - 20j, so rows
                // step down 20 points each.
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfCommon.document.PageSize.Width / 2, 762 - j * 20, 0);
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gc, pdfCommon.document.PageSize.Width / 2, 760 - j * 20, 0);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // With the 3-row example the title lands at 680 - 40 = 640.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 680 - i, 0);

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The label's own underscores form the field line, and the bidder value is then
            // written over it starting at x 145 on the same baseline.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: ___________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - i, 0);
            gcname = xm.Ztbxx.DicData["Tbr"];
            // Values of up to 150 characters wrap at 22 per row with 15-point spacing in the
            // current size-16 font. Longer values switch to size 10, 35 per row and 10-point
            // spacing. writeMultirow stacks rows upward from the baseline, so a multi-row value
            // grows toward the title, not into the fields below.
            if (gcname.Length <= 150)
            {
                WriteReport.writeMultirow(pageContent, gcname, 22, 145, pdfCommon.document.PageSize.Height - 420 - i, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 35, 145, pdfCommon.document.PageSize.Height - 420 - i, 10);
            }

            // The size is restored to 16 here because the long-value branch above may have left it
            // at 10.
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            string dt = xm.Ztbxx.DicData["BzTime"];
            // An empty BzTime prints a blank 年 月 日 template. Any other value goes through
            // Convert.ToDateTime, which throws on text it cannot parse, so the entry must be a
            // parseable date or empty.
            if (dt.Length == 0)
            {
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时      间:   年  月  日", 50, pdfCommon.document.PageSize.Height - 540 - i, 0);
            }
            else
            {
                DateTime dttemp = Convert.ToDateTime(dt);
                // The yyyy年MM月dd日 pattern gives a four-digit year and a zero-padded two-digit
                // month and day.
                string Dt = "时      间: " + dttemp.ToString("yyyy年MM月dd日");
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Dt, 50, pdfCommon.document.PageSize.Height - 540 - i, 0);
            }


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal caption sits 200 points right of centre, 2 points above the bidder line
            // (Height - 418 versus - 420), and is shifted by i like the rest.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 + 200, pdfCommon.document.PageSize.Height - 418 - i, 0);
            // Every BeginText needs this matching EndText before the page is finished.
            pageContent.EndText();

        }

        /// <summary>
        /// 投标总价扉页--湖南
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WritetCover1_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // This page has no wrapped project-name block, so every row uses a fixed offset from
            // PageSize.Height with no i shift.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            PdfContentByte pageContent = pdfCommon.pdfwriter.DirectContent;
            pageContent.BeginText();

            // zbr is filled from Tbr and printed on the 投标人 line; zxr from Zbr on the 招标人 line;
            // zbrDb from TbrDb on the representative line; zxrDb from Bzr on the 编制人 line.
            string zbr = xm.Ztbxx.DicData["Tbr"];
            string zbrDb = xm.Ztbxx.DicData["TbrDb"];
            string zxr = xm.Ztbxx.DicData["Zbr"];
            string zxrDb = xm.Ztbxx.DicData["Bzr"];
            string dt = xm.Ztbxx.DicData["BzTime"];
            string zzj = xm.Ztbxx.DicData["Zzj"];
            // Unlike the other pages, a date that TryParse rejects is kept as the raw string and
            // printed as it is, instead of throwing. An empty date prints just the label.
            if (dt != "")
            {
                DateTime dttemp = default(DateTime);
                if (DateTime.TryParse(dt, out dttemp))
                {
                    dt = dttemp.ToString("yyyy年MM月dd日");
                }
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The heading text is fixed here; report.ReportChapter only names the chapter.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "B.3 投标总价扉页", pdfCommon.document.PageSize.Width / 2 + 18, 803, 0);
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits 66 points below the page top (Height - 50 - 16), so unlike the covers
            // it moves with page height.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, pdfCommon.document.PageSize.Height - 50 - 16, 0);
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 150 - 8, 0);
            // The 招标人 value wraps at 25 characters per row from x 130 when it has at most 150
            // characters; otherwise it wraps at 35 in size 10.
            if (zxr.Length <= 150)
            {
                WriteReport.writeMultirow(pageContent, zxr, 25, 130, pdfCommon.document.PageSize.Height - 150 - 8, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, zxr, 35, 130, pdfCommon.document.PageSize.Height - 150 - 8, 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            string gcname = xm.Xmxx.Mc;
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 250, 0);
            if (gcname.Length <= 150)
            {
                WriteReport.writeMultirow(pageContent, gcname, 25, 130, pdfCommon.document.PageSize.Height - 250, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 35, 130, pdfCommon.document.PageSize.Height - 250, 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 280, 0);
            // The lowercase total is printed exactly as stored, at x 180 on the label's baseline.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zzj, 180, pdfCommon.document.PageSize.Height - 280, 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 322, 0);
            // Convert.ToDecimal needs Zzj to be a numeric string. An empty or non-numeric value
            // throws here, after part of the page has already been drawn. The MoneyChange result
            // goes on the (大写) line.
            gcname = WriteCommon.MoneyChange(Convert.ToDecimal(zzj));
            // The result is drawn at Height - 320, 2 points above its label's baseline at - 322.
            // Up to 44 characters wrap at 22 per row; longer results wrap at 30 in size 10.
            if (gcname.Length <= 44)
            {
                WriteReport.writeMultirow(pageContent, gcname, 22, 180, pdfCommon.document.PageSize.Height - 320, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 30, 180, pdfCommon.document.PageSize.Height - 320, 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            gcname = zbr;
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 440, 0);
            // The bidder, representative and 编制人 fields use a 154-character threshold with 22/30
            // chunk sizes, not the 150 used for the fields above.
            if (gcname.Length <= 154)
            {
                WriteReport.writeMultirow(pageContent, gcname, 22, 180, pdfCommon.document.PageSize.Height - 440, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 30, 180, pdfCommon.document.PageSize.Height - 440, 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 540, 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 560, 0);
            if (zbrDb.Length <= 154)
            {
                WriteReport.writeMultirow(pageContent, zbrDb, 22, 180, pdfCommon.document.PageSize.Height - 560, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, zbrDb, 30, 180, pdfCommon.document.PageSize.Height - 560, 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编  制  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 680, 0);
            if (zxrDb.Length <= 154)
            {
                WriteReport.writeMultirow(pageContent, zxrDb, 22, 180, pdfCommon.document.PageSize.Height - 680, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, zxrDb, 30, 180, pdfCommon.document.PageSize.Height - 680, 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The gaps in this label are full-width spaces, unlike the ASCII spaces in the other
            // pages' time labels.
            string Dt = "时　　　间: " + dt;
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Dt, 50, pdfCommon.document.PageSize.Height - 800, 0);

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // Captions sit 20 points left of centre and 12 points below their field lines: 452
            // versus 440, 572 versus 560, 692 versus 680.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 452, 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 572, 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 692, 0);
            pageContent.EndText();
        }

        /// <summary>
        /// 招标控制价封面--湖南
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteBDCover_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            PdfContentByte pageContent = pdfCommon.pdfwriter.DirectContent;
            pageContent.BeginText();
            // The project-name block is drawn before the A.2 heading. Every call has explicit
            // coordinates, so this order does not change the output.
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            string gcname = xm.Xmxx.Mc;
            int length = 35;//设置多少字换行
            int i = 0;
            // The same ceiling division as the bid cover applies. An empty name draws no rows and
            // leaves i at 0.
            int rowsNum = gcname.Length % length == 0 ? gcname.Length / length : gcname.Length / length + 1;
            string gc = "".PadLeft(length * 2, '_');
            for (int j = 0; j < rowsNum; j++)
            {
                string strTemp = "";
                if (j == rowsNum - 1)
                {
                    strTemp = gcname.Substring(j * length, gcname.Length % length != 0 ? gcname.Length % length : length);
                    gc = "    " + gc + "工程";
                }
                else
                {

                    strTemp = gcname.Substring(j * length, length);
                    // Each row but the last adds 20 to i, which then lowers the title at 660 - i
                    // and every field below.
                    i += 20;
                }

                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfCommon.document.PageSize.Width / 2, 762 - j * 20, 0);
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gc, pdfCommon.document.PageSize.Width / 2, 760 - j * 20, 0);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "A.2 招标控制价封面", pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 660 - i, 0);

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            gcname = xm.Ztbxx.DicData["Zbr"];
            // The fields at Height - 430, - 550 and - 650 all move down by i.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 430 - i, 0);
            if (gcname.Length <= 150)
            {
                // The value starts at x 150 and wraps at 25 per row, or at 35 in size 10 above 150
                // characters.
                WriteReport.writeMultirow(pageContent, gcname, 25, 150, pdfCommon.document.PageSize.Height - 430 - i, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 35, 150, pdfCommon.document.PageSize.Height - 430 - i, 10);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            gcname = xm.Ztbxx.DicData["Zxr"];
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 550 - i, 0);
            if (gcname.Length <= 150)
            {
                WriteReport.writeMultirow(pageContent, gcname, 25, 150, pdfCommon.document.PageSize.Height - 550 - i, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 35, 150, pdfCommon.document.PageSize.Height - 550 - i, 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            string dt = xm.Ztbxx.DicData["BzTime"];
            if (dt.Length == 0)
            {
                // An empty BzTime prints the template. Otherwise Convert.ToDateTime must succeed
                // or the call throws.
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时       间:  年  月  日", 50, pdfCommon.document.PageSize.Height - 650 - i, 0);
            }
            else
            {
                DateTime dttemp = Convert.ToDateTime(dt);
                string Dt = "时      间: " + dttemp.ToString("yyyy年MM月dd日");
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Dt, 50, pdfCommon.document.PageSize.Height - 650 - i, 0);
            }


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal captions sit 20 points below their field lines (450 versus 430, 570 versus
            // 550) and 20 points left of centre.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 450 - i, 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 570 - i, 0);
            pageContent.EndText();

        }

        /// <summary>
        /// 招标控制价扉页
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteBDCover1_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            PdfContentByte pageContent = pdfCommon.pdfwriter.DirectContent;
            pageContent.BeginText();

            // All DicData entries are read up front. A non-empty BzTime or FhTime that cannot be
            // parsed throws before any text is shown, though the page and chapter already exist.
            string zbr = xm.Ztbxx.DicData["Zbr"];
            string zbrDb = xm.Ztbxx.DicData["ZbrDb"];
            string zxrDb = xm.Ztbxx.DicData["ZxrDb"];
            string zzj = xm.Ztbxx.DicData["Zzj"];
            string zxr = xm.Ztbxx.DicData["Zxr"];
            string fhr = xm.Ztbxx.DicData["Fhr"];
            string Bzr = xm.Ztbxx.DicData["Bzr"];
            string dt = xm.Ztbxx.DicData["BzTime"];
            string fhdt = "";
            string strTemp = "", strNullTemp = "";

            // Each date is converted only when non-empty. An empty string stays empty and selects
            // the blank 年 月 日 template near the end.
            if (dt != "")
            {
                DateTime dttemp = Convert.ToDateTime(dt);
                dt = dttemp.ToString("yyyy年MM月dd日");
            }
            fhdt = xm.Ztbxx.DicData["FhTime"];
            if (fhdt != "")
            {
                fhdt = Convert.ToDateTime(fhdt).ToString("yyyy年MM月dd日");
            }


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "B.2 招标控制价扉页", pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);

            // Name rows start at font size 15 with 35 characters per row.
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            strTemp = xm.Xmxx.Mc;
            int length = 35;//设置多少字换行
            int rowsNum = strTemp.Length % length == 0 ? strTemp.Length / length : strTemp.Length / length + 1;
            strNullTemp = "".PadLeft(length * 2, '_');
            // Names over 140 characters switch to size 10 and 55 per row, and length then selects
            // a 13-point row step instead of 20 in every y expression below. A 150-character name
            // gives 150 / 55 = 2 remainder 40, so 3 rows.
            if (strTemp.Length > 140)
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                length = 55;
                rowsNum = strTemp.Length % length == 0 ? strTemp.Length / length : strTemp.Length / length + 1;
                strNullTemp = "".PadLeft(length * 2, '_');
            }
            // i is declared outside the loop so that afterwards it equals rowsNum. Every y below
            // subtracts i times the row step, the full height of the name block including its last
            // row. The covers' i leaves the last row out.
            int i = 0;
            for (i = 0; i < rowsNum; i++)
            {
                string str = "";
                if (i == rowsNum - 1)
                {
                    str = strTemp.Substring(i * length, strTemp.Length % length != 0 ? strTemp.Length % length : length);
                    strNullTemp = "    " + strNullTemp + "工程";
                }
                else
                {

                    str = strTemp.Substring(i * length, length);
                }

                // Text rows start at 772 with rules 2 points lower. A 3-row name at 35 per row
                // puts them at 772, 752 and 732.
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Width / 2, 772 - i * (length <= 35 ? 20 : 13), 0);
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strNullTemp, pdfCommon.document.PageSize.Width / 2, 770 - i * (length <= 35 ? 20 : 13), 0);
            }

            float fontSize = 0;
            // fontSize is only a vertical offset: names over 105 characters raise everything below
            // by 10 points. For a 120-character name there are 4 rows at step 20, so the title
            // lands at 740 + 10 - 80 = 670. The test must run before strTemp is reused for other
            // values.
            if (strTemp.Length > 105)
            {
                fontSize = 10;
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 740 + fontSize - i * (length <= 35 ? 20 : 13), 0);

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标控制价(小写): ______________________________________________", pdfCommon.document.PageSize.Left + 30, 720 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            // The lowercase total is drawn 2 points above its label's baseline (722 versus 720).
            // The words line at 702 sits the same way against its label at 700.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zzj, pdfCommon.document.PageSize.Left + 180, 722 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          (大写): ______________________________________________", pdfCommon.document.PageSize.Left + 30, 700 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            // strTemp now holds the MoneyChange result, shown as a single unwrapped line. Zzj must
            // parse as a decimal or this line throws.
            strTemp = WriteCommon.MoneyChange(Convert.ToDecimal(zzj));
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, pdfCommon.document.PageSize.Left + 180, 702 + fontSize - i * (length <= 35 ? 20 : 13), 0);

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            strTemp = zbr;
            // The signature area has two columns, at Left + 30 and Left + 300, sharing baselines
            // 545, 380 and 215 before the offsets. Values start at x offsets 110 to 120 on the
            // left and 393 to 398 on the right.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 人: ____________________", pdfCommon.document.PageSize.Left + 30, 545 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            if (strTemp.Length <= 100)
            {
                // Values of up to 100 characters wrap at 10 per row to fit the 20-underscore
                // field. Longer ones switch to size 10 and 18 per row. Rows stack upward, so a
                // multi-row value rises above its label.
                WriteReport.writeMultirow(pageContent, strTemp, 10, pdfCommon.document.PageSize.Left + 110, 545 + fontSize - i * (length <= 35 ? 20 : 13), 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, strTemp, 18, pdfCommon.document.PageSize.Left + 110, 545 + fontSize - i * (length <= 35 ? 20 : 13), 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            // The right-column company is the Zxr entry, with the same 100-character threshold and
            // chunk sizes as the left.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 545 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            if (zxr.Length <= 100)
            {
                WriteReport.writeMultirow(pageContent, zxr, 10, pdfCommon.document.PageSize.Left + 398, 545 + fontSize - i * (length <= 35 ? 20 : 13), 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, zxr, 18, pdfCommon.document.PageSize.Left + 398, 545 + fontSize - i * (length <= 35 ? 20 : 13), 10);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 30, 400 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 30, 380 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            if (zbrDb.Length <= 100)
            {
                WriteReport.writeMultirow(pageContent, zbrDb, 10, pdfCommon.document.PageSize.Left + 120, 380 + fontSize - i * (length <= 35 ? 20 : 13), 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, zbrDb, 18, pdfCommon.document.PageSize.Left + 120, 380 + fontSize - i * (length <= 35 ? 20 : 13), 10);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 300, 400 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "或其授权人: __________________", pdfCommon.document.PageSize.Left + 300, 380 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            if (zxrDb.Length <= 100)
            {
                WriteReport.writeMultirow(pageContent, zxrDb, 10, pdfCommon.document.PageSize.Left + 398, 380 + fontSize - i * (length <= 35 ? 20 : 13), 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, zxrDb, 18, pdfCommon.document.PageSize.Left + 398, 380 + fontSize - i * (length <= 35 ? 20 : 13), 10);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // 编制人 takes the Bzr entry and 复核人 the Fhr entry, on the lowest signature row.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 30, 215 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            if (Bzr.Length <= 100)
            {
                WriteReport.writeMultirow(pageContent, Bzr, 10, pdfCommon.document.PageSize.Left + 110, 215 + fontSize - i * (length <= 35 ? 20 : 13), 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, Bzr, 18, pdfCommon.document.PageSize.Left + 110, 215 + fontSize - i * (length <= 35 ? 20 : 13), 10);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 300, 215 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            if (fhr.Length <= 100)
            {
                WriteReport.writeMultirow(pageContent, fhr, 10, pdfCommon.document.PageSize.Left + 393, 215 + fontSize - i * (length <= 35 ? 20 : 13), 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, fhr, 18, pdfCommon.document.PageSize.Left + 393, 215 + fontSize - i * (length <= 35 ? 20 : 13), 10);
            }
            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // Empty dates print blank templates. Otherwise the formatted date follows the label
            // with no space.
            if (dt == "")
            {
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间: 年 月 日", pdfCommon.document.PageSize.Left + 30, 90 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            }
            else
            {
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制时间:" + dt, pdfCommon.document.PageSize.Left + 30, 90 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            }
            if (fhdt == "")
            {
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间: 年 月 日", pdfCommon.document.PageSize.Left + 300, 90 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            }
            else
            {
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "复核时间:" + fhdt, pdfCommon.document.PageSize.Left + 300, 90 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal captions sit 12 points below their row baselines (533, 368, 203). They take
            // the same fontSize and name-block offsets, so they move with their fields.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 533 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 533 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 368 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 368 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 203 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 203 + fontSize - i * (length <= 35 ? 20 : 13), 0);
            pageContent.EndText();
        }

        /// <summary>
        /// 招标工程量清单封面--湖南
        /// </summary>
        /// <param name="xm"></param>
        /// <param name="report"></param>
        /// <param name="pdfCommon"></param>
        public static void WriteZBCover_HN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // This cover follows the bid cover's pattern but places the title at 580 - i and the
            // fields lower on the page.
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);

            PdfContentByte pageContent = pdfCommon.pdfwriter.DirectContent;
            pageContent.BeginText();


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The heading is fixed text at an absolute y of 800, while the fields further down use
            // offsets from PageSize.Height.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "A.1 招标工程量清单封面", pdfCommon.document.PageSize.Width / 2 + 18, 800, 0);


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 15);
            string gcname = xm.Xmxx.Mc;
            int length = 35;//设置多少字换行
            int i = 0;
            int rowsNum = gcname.Length % length == 0 ? gcname.Length / length : gcname.Length / length + 1;
            string gc = "".PadLeft(length * 2, '_');
            for (int j = 0; j < rowsNum; j++)
            {
                string strTemp = "";
                if (j == rowsNum - 1)
                {
                    strTemp = gcname.Substring(j * length, gcname.Length % length != 0 ? gcname.Length % length : length);
                    gc = "    " + gc + "工程";
                }
                else
                {

                    strTemp = gcname.Substring(j * length, length);
                    // Each extra row adds only 15 to i, while the rows are still drawn 20 points
                    // apart. Later content therefore moves down less than the name block grows: 3
                    // rows give i = 30 and a title at 550.
                    i += 15;
                }

                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfCommon.document.PageSize.Width / 2, 762 - j * 20, 0);
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, gc, pdfCommon.document.PageSize.Width / 2, 760 - j * 20, 0);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - i, 0);

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The 招标人 value comes from Zbr and the 造价咨询人 value from Zxr. Each is written from x
            // 180, wrapping at 22 per row or, above 150 characters, at 35 in size 10.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - i, 0);
            gcname = xm.Ztbxx.DicData["Zbr"];
            if (gcname.Length <= 150)
            {
                WriteReport.writeMultirow(pageContent, gcname, 22, 180, pdfCommon.document.PageSize.Height - 470 - i, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 35, 180, pdfCommon.document.PageSize.Height - 470 - i, 10);
            }


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - i, 0);
            gcname = xm.Ztbxx.DicData["Zxr"];
            if (gcname.Length <= 150)
            {
                WriteReport.writeMultirow(pageContent, gcname, 22, 180, pdfCommon.document.PageSize.Height - 590 - i, 15);
            }
            else
            {
                pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
                WriteReport.writeMultirow(pageContent, gcname, 35, 180, pdfCommon.document.PageSize.Height - 590 - i, 10);
            }

            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            string dt = xm.Ztbxx.DicData["BzTime"];
            if (dt.Length == 0)
            {
                // The date line sits at Height - 710 - i. A non-empty BzTime must be parseable by
                // Convert.ToDateTime.
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "时       间:  年  月  日", 50, pdfCommon.document.PageSize.Height - 710 - i, 0);
            }
            else
            {
                DateTime dttemp = Convert.ToDateTime(dt);
                string Dt = "时      间: " + dttemp.ToString("yyyy年MM月dd日");
                pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Dt, 50, pdfCommon.document.PageSize.Height - 710 - i, 0);
            }


            pageContent.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal captions sit 20 points below each field line (490 versus 470, 610 versus
            // 590) and 20 points left of centre.
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - i, 0);
            pageContent.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - i, 0);
            pageContent.EndText();

        }

        /// <summary>
        /// 文本多行打印
        /// </summary>
        /// <param name="strTemp"></param>
        /// <param name="num"></param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            // Call this inside an open BeginText block with a font already set; it sets neither. A
            // 50-character value with num 22 gives 2 remainder 6, so 3 rows. An empty string gives
            // 0 rows and draws nothing. num must be positive, because 0 makes the modulo throw
            // DivideByZeroException.
            int rowsNum = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int j = 0; j < rowsNum; j++)
            {
                string strT = "";
                if (j == rowsNum - 1)
                {
                    // The last row holds the remainder, or a full num characters when the length
                    // divides evenly.
                    strT = strTemp.Substring(j * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {

                    strT = strTemp.Substring(j * num, num);
                }

                // Rows stack upward: row j is drawn (rowsNum - j - 1) line heights above y + 2.
                // The last chunk therefore sits on the field line and the first chunk highest. For
                // the 50-character example with lineheight 15, the rows land at y + 32, y + 17 and
                // y + 2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strT, x, y + 2 + lineheight * (rowsNum - j - 1), 0);
            }
        }
    }
}

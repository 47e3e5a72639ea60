/*
 * Builds parts of PDF reports with iTextSharp: table blocks driven by lists of ReportData, and
 * cover pages drawn at fixed page coordinates. The four WritePDF methods share one pattern. Each
 * fetches a list from ReportDataCommon.GetReportData and prepares fonts from the Report settings.
 * Then, for each entry, it adds a centred title, spacing lines, a table built by
 * ReportDataCommon.CreatePDFTable and optional right-aligned closing text. The XmData overloads
 * build their own chapter and add it to pdfCommon.document, while the Dwgc overloads fill a new
 * section under a chapter the caller passes in. The three cover methods write straight to the
 * writer's direct content, wrapping long strings into fixed-width rows and pushing later blocks
 * down by a running offset.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Depth-first, pre-order search of the QingBiaoData tree rooted at ch. It returns the
        /// first node whose Mc equals mc, checking a node before its children and the children in
        /// collection order, and returns null when nothing in the subtree matches. ch and every
        /// visited Children collection must be non-null, since both are dereferenced without
        /// checks.
        /// </summary>
        public static DataBaseInterFace.Model.QingBiaoData GetChild(DataBaseInterFace.Model.QingBiaoData ch, string mc)
        {
            // String == is an ordinal, case-sensitive comparison, and a null mc matches a node
            // whose Mc is also null.
            if (ch.Mc == mc)
            {
                return ch;
            }
            else
            {
                foreach (DataBaseInterFace.Model.QingBiaoData chs in ch.Children)
                {
                    // The first non-null result is returned at once, so later siblings are not
                    // searched. Example: root A with children B (which has child D) and C;
                    // searching for D's Mc visits A, B, D and never reaches C.
                    DataBaseInterFace.Model.QingBiaoData back = GetChild(chs, mc);
                    if (back != null)
                    {
                        return back;
                    }
                }
                // Reached only when neither this node nor any of its descendants matched.
                return null;
            }
        }

        /// <summary>
        /// Appends one cell for each child of dwgczb whose Mc equals an entry of strs. It walks
        /// strs in order and, for each entry, all children in order. The cell text is ConvertToJe
        /// applied to the child's DicData value under key str13, or to an empty string when that
        /// key is absent. str1 to str12 only choose the fourth AddToCell argument: 2 for str1 to
        /// str7, 3 for str8 to str10, 4 for str11 and str12, and 1 for any other name. An entry
        /// with no matching child adds no cell; two children sharing an Mc add two cells.
        /// </summary>
        public static void writeline(string[] strs, string str1, string str2, string str3, string str4, string str5, string str6, string str7,
            string str8, string str9, string str10, string str11, string str12, string str13, DataBaseInterFace.Model.QingBiaoData dwgczb,
            PdfCommon pdfCommon, iTextSharp.text.pdf.PdfPTable table, iTextSharp.text.Font tableContentFont)
        {

            foreach (string ss in strs)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData chs in dwgczb.Children)
                {
                    // The group test depends only on ss, so it gives the same answer for every
                    // child; the Mc comparison inside is what picks the child.
                    if (ss == str1 || ss == str2 || ss == str3 || ss == str4 || ss == str5 || ss == str6 || ss == str7)
                    {
                        if (chs.Mc == ss)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(chs.DicData.ContainsKey(str13) ? chs.DicData[str13] : ""), 1, 2, 1, 5, tableContentFont);
                            // The continue skips the catch-all test at the end of the loop body,
                            // which would also match this child and add a second cell with
                            // argument 1.
                            continue;
                        }
                    }
                    // Groups are tried in order, so if the same string is passed in two groups,
                    // the earlier group's argument wins because of the continue.
                    if (ss == str8 || ss == str9 || ss == str10)
                    {
                        if (chs.Mc == ss)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(chs.DicData.ContainsKey(str13) ? chs.DicData[str13] : ""), 1, 3, 1, 5, tableContentFont);
                            continue;
                        }
                    }
                    if (ss == str11 || ss == str12)
                    {
                        if (chs.Mc == ss)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(chs.DicData.ContainsKey(str13) ? chs.DicData[str13] : ""), 1, 4, 1, 5, tableContentFont);
                            continue;
                        }
                    }
                    // Reached for names outside every group, and for group names whose child did
                    // not match; in the second case this test is also false, so nothing is added.
                    if (chs.Mc == ss)
                    {
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(chs.DicData.ContainsKey(str13) ? chs.DicData[str13] : ""), 1, 1, 1, 5, tableContentFont);
                    }
                }
            }
        }
        /// <summary>
        /// Writes one titled table block per ReportData entry into a new chapter built from
        /// report.ReportChapter, with xm.Xmxx.Mc on the 工程名称 line. The chapter is added to
        /// pdfCommon.document after each entry.
        /// </summary>
        public static void WritePDF_BZ(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            List<ReportData> reportdata = ReportDataCommon.GetReportData(xm, report) as List<ReportData>;
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter);
            iTextSharp.text.Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (ReportData rd in reportdata)
            {
                string title = report.ReportTitle.Title;
                // An entry's DicData may carry TitleEx, which is placed in front of the report
                // title: TitleEx "A-" and title "Summary" give "A-Summary". When DicData is null
                // or lacks the key, the plain title is used.
                if (rd.DicData != null && rd.DicData.ContainsKey("TitleEx"))
                {
                    title = rd.DicData["TitleEx"] + report.ReportTitle.Title;
                }
                iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                // In iTextSharp, alignment 1 is Element.ALIGN_CENTER, so the title is centred; the
                // 2 used for the closing text below is ALIGN_RIGHT.
                pTitle.Alignment = 1;
                chap.Add(pTitle);
                // The "\n" paragraphs in the small-title font act as blank lines around the name
                // line, so their height follows that font's size.
                chap.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                chap.Add(new iTextSharp.text.Paragraph("工程名称：" + xm.Xmxx.Mc, smallTitleFont));
                chap.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                // CreatePDFTable builds this entry's table from the same report settings and adds
                // it to the chapter, after the title lines.
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, chap);
                // EndText, when present, follows the table, right-aligned and preceded by a line
                // break.
                if (rd.DicData != null && rd.DicData.ContainsKey("EndText"))
                {
                    iTextSharp.text.Paragraph epar = new iTextSharp.text.Paragraph("\n" + rd.DicData["EndText"], smallTitleFont);
                    epar.Alignment = 2;
                    chap.Add(epar);
                }
                // The chapter is added to the document once per entry, after that entry's content
                // has been placed in it.
                pdfCommon.document.Add(chap);
                // Section.NewPage in iTextSharp adds a page break to the chapter's content, so the
                // next entry's title starts on a new page.
                chap.NewPage();
            }

        }

        /// <summary>
        /// Uses the same block layout as the XmData overload, but writes into a new section under
        /// the caller's chapter chap, with gc.Mc on the name line. This method itself never calls
        /// document.Add.
        /// </summary>
        public static void WritePDF_BZ(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            List<ReportData> reportdata = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            // The GetReportData result is cast with as, so a null or non-list result ends the
            // method before the page break or the section is created.
            if (reportdata == null)
                return;
            pdfCommon.NewPage(1);
            iTextSharp.text.Section sec = (iTextSharp.text.Section)pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            iTextSharp.text.Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (ReportData rd in reportdata)
            {
                string title = report.ReportTitle.Title;
                if (rd.DicData != null && rd.DicData.ContainsKey("TitleEx"))
                {
                    title = rd.DicData["TitleEx"] + report.ReportTitle.Title;
                }
                iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pTitle.Alignment = 1;
                sec.Add(pTitle);
                sec.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                sec.Add(new iTextSharp.text.Paragraph("工程名称：" + gc.Mc, smallTitleFont));
                sec.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, sec);
                if (rd.DicData != null && rd.DicData.ContainsKey("EndText"))
                {
                    iTextSharp.text.Paragraph epar = new iTextSharp.text.Paragraph("\n" + rd.DicData["EndText"], smallTitleFont);
                    epar.Alignment = 2;
                    sec.Add(epar);
                }
                // Each entry ends with a page break inside the section, so consecutive entries
                // start on new pages.
                sec.NewPage();
            }

        }
        /// <summary>
        /// Works like the XmData WritePDF_BZ, except that the line under the title comes from the
        /// entry's SmallTitle instead of a fixed name line, and is left out when there is none.
        /// </summary>
        public static void WritePDFXm_JALRIREN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            List<ReportData> reportdata = ReportDataCommon.GetReportData(xm, report) as List<ReportData>;
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter);
            iTextSharp.text.Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (ReportData rd in reportdata)
            {
                string title = report.ReportTitle.Title;
                if (rd.DicData != null && rd.DicData.ContainsKey("TitleEx"))
                {
                    title = rd.DicData["TitleEx"] + report.ReportTitle.Title;
                }
                iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pTitle.Alignment = 1;
                chap.Add(pTitle);
                // With SmallTitle the entry gets a blank line, the SmallTitle text and another
                // blank line; without it, a single blank line separates the title from the table.
                if (rd.DicData != null && rd.DicData.ContainsKey("SmallTitle"))
                {
                    chap.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                    chap.Add(new iTextSharp.text.Paragraph(rd.DicData["SmallTitle"], smallTitleFont));
                    chap.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                }
                else
                {
                    chap.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                }
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, chap);
                if (rd.DicData != null && rd.DicData.ContainsKey("EndText"))
                {
                    iTextSharp.text.Paragraph epar = new iTextSharp.text.Paragraph("\n" + rd.DicData["EndText"], smallTitleFont);
                    epar.Alignment = 2;
                    chap.Add(epar);
                }
                pdfCommon.document.Add(chap);
                chap.NewPage();
            }
        }

        /// <summary>
        /// Section variant of WritePDFXm_JALRIREN for gc, written under the caller's chapter.
        /// Before fetching the data, it also sets report.GetReportDataArgs from xm.Xmxx.Mc.
        /// </summary>
        public static void WritePDF_JALRIREN(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // The assignment happens before GetReportData, so that call runs with it set. The
            // value stays on the shared report object after this method returns. Example: an Mc of
            // "X" gives "X;;".
            report.GetReportDataArgs = xm.Xmxx.Mc + ";;";
            List<ReportData> reportdata = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            pdfCommon.NewPage(1);
            iTextSharp.text.Section sec = (iTextSharp.text.Section)pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            iTextSharp.text.Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize,
                                report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            iTextSharp.text.Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize,
                report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize,
                report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (ReportData rd in reportdata)
            {
                string title = report.ReportTitle.Title;
                if (rd.DicData != null && rd.DicData.ContainsKey("TitleEx"))
                {
                    title = rd.DicData["TitleEx"] + report.ReportTitle.Title;
                }
                iTextSharp.text.Paragraph pTitle = new iTextSharp.text.Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize,
                report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pTitle.Alignment = 1;
                sec.Add(pTitle);
                // The SmallTitle handling matches WritePDFXm_JALRIREN: three lines when present,
                // one blank line otherwise.
                if (rd.DicData != null && rd.DicData.ContainsKey("SmallTitle"))
                {
                    sec.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                    sec.Add(new iTextSharp.text.Paragraph(rd.DicData["SmallTitle"], smallTitleFont));
                    sec.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                }
                else
                {
                    sec.Add(new iTextSharp.text.Paragraph("\n", smallTitleFont));
                }
                ReportDataCommon.CreatePDFTable(report, pdfCommon, rd, sec);
                if (rd.DicData != null && rd.DicData.ContainsKey("EndText"))
                {
                    iTextSharp.text.Paragraph epar = new iTextSharp.text.Paragraph("\n" + rd.DicData["EndText"], smallTitleFont);
                    epar.Alignment = 2;
                    sec.Add(epar);
                }
                // A page break after each entry keeps entries on separate pages within the
                // section.
                sec.NewPage();
            }
        }

        #region 黑龙江

        /// <summary>
        /// Draws a cover page at absolute positions: the project name wrapped at 25 characters with
        /// underlines, the report title, the Zbr and Zxr values wrapped at 24 characters beside
        /// their labels, a formatted BzTime date and two seal notes. yMove grows by 20 for each
        /// name row beyond the first and shifts everything below the name down by that amount.
        /// </summary>
        public static void WriteZBCover_JALRIREN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            //封面
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter);
            // The chapter is added to the document before any text is drawn, and nothing else is
            // put into it.
            pdfCommon.document.Add(chap);
            // DirectContent draws at absolute coordinates, in points from the page's bottom-left
            // corner, outside the document's flowing layout. Every y value below is therefore
            // measured up from the bottom edge.
            iTextSharp.text.pdf.PdfContentByte ct = pdfCommon.pdfwriter.DirectContent;
            // Every ShowTextAligned call must sit between this BeginText and the EndText at the
            // end of the method.
            ct.BeginText();
            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string sTemp = xm.Xmxx.Mc;
            int sTempLength = 25;
            int yMove = 0;
            // Ceiling division gives the number of 25-character rows. A 60-character name gives 60
            // / 25 + 1 = 3 rows and a 50-character name exactly 2. An empty name gives 0 rows, so
            // the loop draws nothing and yMove stays 0.
            int i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            // 50 underscores, twice the row width, drawn just under each name row.
            string sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sMC = "";
                if (k == i - 1)
                {
                    // The last row takes the remainder, or a full row when the length divides
                    // evenly: for 60 characters, k = 2 gives Substring(50, 10).
                    sMC = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                    // Only the last underline gets the four-space prefix and the trailing 工程;
                    // because this is the final iteration, the change never reaches another row.
                    sDottedLine = "    " + sDottedLine + "工程";
                }
                else
                {
                    sMC = sTemp.Substring(k * sTempLength, sTempLength);
                    // Every row except the last adds 20 to yMove, so a 3-row name shifts the title
                    // and everything under it down by 40 points.
                    yMove += 20;
                }

                // Name rows start at y 762 and step down 30 points per row here. The underline
                // sits 2 points lower, at 760 - k * 30; both are centred at half the page width
                // plus 18.
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sMC, (pdfCommon.document.PageSize.Width) / 2 + 20-2, 762 - k * 30, 0);
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sDottedLine, (pdfCommon.document.PageSize.Width) / 2 + 20-2, 760 - k * 30, 0);
            }

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title sits at 580 minus yMove, for example 540 for a 3-row name.
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, report.ReportTitle.Title, (pdfCommon.document.PageSize.Width) / 2 + 20-2, 580 - yMove, 0);

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            sTemp = xm.Ztbxx.DicData["Zbr"];
            // The label and its underline are one fixed string starting at x 50; the Zbr value is
            // drawn over that underline starting at x 160.
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 430 - yMove, 0);

            sTempLength = 24;
            // Same row count as above, with 24-character rows: a 30-character value gives 2 rows.
            i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sCompanyName = "";
                if (k == i - 1)
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                }
                else
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTempLength);
                }
                // Rows are stacked upward from the label's baseline: row k sits at Height - 428 +
                // (i - 1 - k) * 20 - yMove. The last row is therefore 2 points above the label
                // line, and earlier rows climb 20 points each. With i = 2, row 0 lands at Height -
                // 408 and row 1 at Height - 428, before yMove.
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, sCompanyName, 160, pdfCommon.document.PageSize.Height - 428 + (i - 1) * 20 - k * 20 - yMove, 0);
            }

            // The Zxr block repeats the Zbr layout 120 points lower: its label is at Height - 550
            // and its last row at Height - 548.
            sTemp = xm.Ztbxx.DicData["Zxr"];
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 550 - yMove, 0);

            sTempLength = 24;
            i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sCompanyName = "";
                if (k == i - 1)
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                }
                else
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTempLength);
                }
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, sCompanyName, 160, pdfCommon.document.PageSize.Height - 548 + (i - 1) * 20 - k * 20 - yMove, 0);
            }

            sTemp = xm.Ztbxx.DicData["BzTime"];
            // An empty BzTime prints as an empty string. Any other value goes through
            // Convert.ToDateTime, which parses with the current culture and throws FormatException
            // on text it cannot read.
            if (sTemp != "")
            {
                sTemp = Convert.ToDateTime(sTemp).ToString("yyyy年MM月dd日");
            }
            // The date is centred at exactly half the page width, without the +18 used above, at
            // Height - 610 - yMove.
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sTemp, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 610 - yMove, 0);

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The two seal notes sit 20 points below their label lines: Height - 450 under the Zbr
            // label at Height - 430, and Height - 570 under the Zxr label at Height - 550.
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 450 - yMove, 0);
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 570 - yMove, 0);
            ct.EndText();

        }

        /// <summary>
        /// Draws a cover with the same scheme, showing only the Tbr party and no date. The name
        /// rows here step down 20 points per row, matching the 20 added to yMove for each extra
        /// row.
        /// </summary>
        public static void WriteCover_JALRIREN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            //封面
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter);
            pdfCommon.document.Add(chap);
            iTextSharp.text.pdf.PdfContentByte ct = pdfCommon.pdfwriter.DirectContent;
            ct.BeginText();
            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string sTemp = xm.Xmxx.Mc;
            int sTempLength = 25;
            int yMove = 0;
            int i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            string sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sMC = "";
                if (k == i - 1)
                {
                    sMC = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                    sDottedLine = "    " + sDottedLine + "工程";
                }
                else
                {
                    sMC = sTemp.Substring(k * sTempLength, sTempLength);
                    yMove += 20;
                }

                // Rows step by k * 20 here, so a 2-row name puts its second row at 742 and its
                // underline at 740.
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sMC, pdfCommon.document.PageSize.Width / 2 + 20-2, 762 - k * 20, 0);
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sDottedLine, pdfCommon.document.PageSize.Width / 2 + 20-2, 760 - k * 20, 0);
            }

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 20-2, 580 - yMove, 0);

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            // The Tbr label is at Height - 590 and the last value row at Height - 588, with the
            // seal note at Height - 610 below; all three shift by yMove.
            sTemp = xm.Ztbxx.DicData["Tbr"];
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - yMove, 0);

            sTempLength = 24;
            i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sCompanyName = "";
                if (k == i - 1)
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                }
                else
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTempLength);
                }
                // Stacked upward as in the other covers: with i = 3 the rows sit at Height - 548,
                // Height - 568 and Height - 588, before yMove.
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, sCompanyName, 160, pdfCommon.document.PageSize.Height - 588 + (i - 1) * 20 - k * 20 - yMove, 0);
            }
            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - yMove, 0);

            ct.EndText();

        }

        /// <summary>
        /// Draws a cover with the same parts as WriteZBCover_JALRIREN. The Zbr and Zxr labels,
        /// values and seal notes sit 20 points lower, while the title is 20 points higher at 600 -
        /// yMove. The date comes from FhTime at Height - 680. Each extra name row adds 30 to yMove,
        /// matching the 30-point row step.
        /// </summary>
        public static void WriteBDCover_JALRIREN(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            //封面
            pdfCommon.NewPage(1);
            iTextSharp.text.Chapter chap = pdfCommon.CreateChapter(report.ReportChapter);
            pdfCommon.document.Add(chap);
            iTextSharp.text.pdf.PdfContentByte ct = pdfCommon.pdfwriter.DirectContent;
            ct.BeginText();
            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 18);
            string sTemp = xm.Xmxx.Mc;
            int sTempLength = 25;
            int yMove = 0;
            int i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            string sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sMC = "";
                if (k == i - 1)
                {
                    sMC = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                    sDottedLine = "    " + sDottedLine + "工程";
                }
                else
                {
                    sMC = sTemp.Substring(k * sTempLength, sTempLength);
                    // With 30 per extra row, a 3-row name gives yMove 60 and puts the title at
                    // 540.
                    yMove += 30;
                }

                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sMC, pdfCommon.document.PageSize.Width / 2 + 20-2, 762 - k * 30, 0);
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sDottedLine, pdfCommon.document.PageSize.Width / 2 + 20-2, 760 - k * 30, 0);
            }

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 20-2, 600 - yMove, 0);

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            sTemp = xm.Ztbxx.DicData["Zbr"];
            // The Zbr label is at Height - 450 here, and its last value row is 2 points above it
            // at Height - 448.
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 450 - yMove, 0);

            sTempLength = 24;
            i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sCompanyName = "";
                if (k == i - 1)
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                }
                else
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTempLength);
                }
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, sCompanyName, 160, pdfCommon.document.PageSize.Height - 448 + (i - 1) * 20 - k * 20 - yMove, 0);
            }

            sTemp = xm.Ztbxx.DicData["Zxr"];
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 570 - yMove, 0);

            sTempLength = 24;
            i = sTemp.Length % sTempLength == 0 ? sTemp.Length / sTempLength : sTemp.Length / sTempLength + 1;
            sDottedLine = "".PadLeft(sTempLength * 2, '_');
            for (int k = 0; k < i; k++)
            {
                string sCompanyName = "";
                if (k == i - 1)
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTemp.Length % sTempLength != 0 ? sTemp.Length % sTempLength : sTempLength);
                }
                else
                {
                    sCompanyName = sTemp.Substring(k * sTempLength, sTempLength);
                }
                ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, sCompanyName, 160, pdfCommon.document.PageSize.Height - 568 + (i - 1) * 20 - k * 20 - yMove, 0);
            }

            // FhTime is handled like BzTime: empty stays empty, and anything else must parse as a
            // date or Convert.ToDateTime throws.
            sTemp = xm.Ztbxx.DicData["FhTime"];
            if (sTemp != "")
            {
                sTemp = Convert.ToDateTime(sTemp).ToString("yyyy年MM月dd日");
            }
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_CENTER, sTemp, pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 680 - yMove, 0);

            ct.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The seal notes again sit 20 points below their labels, at Height - 470 and Height -
            // 590.
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 470 - yMove, 0);
            ct.ShowTextAligned(iTextSharp.text.Element.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 590 - yMove, 0);
            ct.EndText();
        }

        #endregion
    }
}

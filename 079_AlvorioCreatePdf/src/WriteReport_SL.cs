/*
 * Lays out report pages for a project as a PDF with iTextSharp, in two styles. The four table
 * writers fetch row groups through ReportDataCommon.GetReportData and start a new page and a
 * section under the caller's chapter. For each group they add headings, a table from
 * ReportDataCommon.CreatePDFTable and optional footer lines. The four cover writers instead add a
 * chapter straight to pdfCommon.document and draw text at fixed coordinates through the writer's
 * DirectContent, wrapping the project name into fixed-width slices and moving later items down by
 * an offset that grows with the number of wrapped lines. All eight methods read fields from
 * string-keyed DicData maps and build fonts through pdfCommon from the Report's font settings.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using DataBaseInterFace.DataBaseFactory;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static methods, so it keeps no state of its own between calls; every method
    /// begins with pdfCommon.NewPage(1) and writes through the PdfCommon it is given.
    /// </summary>
    internal class WriteReport_SL
    {


        /// <summary>
        /// 单位工程汇总
        /// </summary>
        public static void WriteJzgcDjJs_SL(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report,PdfCommon pdfCommon)
        {
            // GetReportData yields one ReportData per group to print. If its result is not a
            // List<ReportData>, the as-cast gives null and the foreach below throws
            // NullReferenceException.
            List<ReportData> reportDataList = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            pdfCommon.NewPage(1);

            // Everything below is added to this section rather than to the document, so it reaches
            // the PDF through the caller's chapter.
            Section sct = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph pg = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pg.Alignment = Element.ALIGN_CENTER;
            sct.Add(pg);
            //二级标题
            iTextSharp.text.Font font = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            // Table header and content fonts are built from the report settings here, but
            // CreatePDFTable receives the report itself rather than these fonts.
            var fontEx = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontEx2 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // Each group gets a centred name from Mc, a project-code line, its table, and then
            // Debm and Fddbr as plain paragraphs. Mc, Bh, Debm and Fddbr are read with no key
            // check, unlike the ContainsKey guards in WriteJzgcDjJs_SL2.
            foreach (ReportData data in reportDataList)
            {
                pg = new Paragraph(data.DicData["Mc"], font);
                pg.Alignment = Element.ALIGN_CENTER;
                sct.Add(pg);
                Phrase ph1 = new Phrase("项目编码：", font);
                Chunk ch = new Chunk(data.DicData["Bh"], font);
                // The code is a chunk inside the label phrase, so label and value share one font
                // and run on as a single line under the centred name.
                ph1.Add(ch);
                sct.Add(ph1);

                // The table is appended to the same section, so it follows this group's code line
                // and comes before its Debm line.
                ReportDataCommon.CreatePDFTable(report, pdfCommon, data, sct);
                sct.Add(new iTextSharp.text.Paragraph("定额为：" + data.DicData["Debm"] , font));
                sct.Add(new iTextSharp.text.Paragraph(data.DicData["Fddbr"], font));
            }
            // The page break is added once, after all groups, so the groups flow on continuous
            // pages and only whatever follows this report starts on a new page.
            sct.NewPage();
        }


        /// <summary>
        /// 单位工程汇总
        /// </summary>
        public static void WriteSbcghazgcDjJs_SL(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Builds the same layout as WriteJzgcDjJs_SL, with the same null-cast behaviour.
            List<ReportData> reportDataList = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            pdfCommon.NewPage(1);

            Section sct = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph pg = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pg.Alignment = Element.ALIGN_CENTER;
            sct.Add(pg);
            //二级标题
            iTextSharp.text.Font font = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            var fontEx = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontEx2 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            foreach (ReportData data in reportDataList)
            {
                // This is the one line that differs from WriteJzgcDjJs_SL: the group name is
                // followed by the suffix 工程.
                pg = new Paragraph(data.DicData["Mc"] + "工程", font);
                pg.Alignment = Element.ALIGN_CENTER;
                sct.Add(pg);
                Phrase ph1 = new Phrase("项目编码：", font);
                Chunk ch = new Chunk(data.DicData["Bh"], font);
                ph1.Add(ch);
                sct.Add(ph1);

                ReportDataCommon.CreatePDFTable(report, pdfCommon, data, sct);
                sct.Add(new iTextSharp.text.Paragraph("定额为：" + data.DicData["Debm"], font));
                sct.Add(new iTextSharp.text.Paragraph(data.DicData["Fddbr"], font));
            }
            sct.NewPage();
        }



        /// <summary>
        /// 单位工程汇总
        /// </summary>
        public static void WriteJzgcDjJs_SL3(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report,PdfCommon pdfCommon)
        {
            // Like WriteJzgcDjJs_SL, but each table is headed by the project's contract number
            // Htbh and name taken from xm, not by group fields, so the same header repeats before
            // every group.
            List<ReportData> reportDataList = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            pdfCommon.NewPage(1);

            Section sct = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            //标题
            Paragraph pg = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            pg.Alignment = Element.ALIGN_CENTER;
            sct.Add(pg);
            //二级标题
            iTextSharp.text.Font font = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            var fontEx = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontEx2 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            foreach (ReportData data in reportDataList)
            {
                // The blank paragraphs above and below the header block space it off from the
                // previous table and from the next one.
                sct.Add(new iTextSharp.text.Paragraph("\n", font));
                sct.Add(new iTextSharp.text.Paragraph("合同编号：" + xm.Xmxx.DicData["Htbh"], font));
                sct.Add(new iTextSharp.text.Paragraph("工程名称：" + xm.Xmxx.Mc, font));
                sct.Add(new iTextSharp.text.Paragraph("\n", font));

                ReportDataCommon.CreatePDFTable(report, pdfCommon, data, sct);
            }
            // A single page break after the loop, so groups share pages here as well.
            sct.NewPage();
        }

        /// <summary>
        /// 单位工程汇总
        /// </summary>
        public static void WriteJzgcDjJs_SL2(DataBaseInterFace.Model.XmData xm, DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // Unlike the other table writers, the title is built per group and the page break sits
            // inside the loop, so every group starts its own page under its own title.
            List<ReportData> reportDataList = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;
            pdfCommon.NewPage(1);

            Section sct = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
            iTextSharp.text.Font font = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            var fontEx = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            var fontEx2 = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            foreach (ReportData data in reportDataList)
            {
                // When TitleEx is present it is prefixed to the report title; for example TitleEx
                // "A" and title "B" give the heading "AB". Without it, the plain title is used.
                string tt = report.ReportTitle.Title;
                if (data.DicData != null && data.DicData.ContainsKey("TitleEx"))
                {
                    tt = data.DicData["TitleEx"] + report.ReportTitle.Title;
                }

                //标题
                Paragraph pg = new Paragraph(tt, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pg.Alignment = Element.ALIGN_CENTER;
                sct.Add(pg);

                sct.Add(new iTextSharp.text.Paragraph("\n", font));
                sct.Add(new iTextSharp.text.Paragraph("合同编号：" + xm.Xmxx.DicData["Htbh"], font));
                sct.Add(new iTextSharp.text.Paragraph("工程名称：" + xm.Xmxx.Mc, font));
                sct.Add(new iTextSharp.text.Paragraph("\n", font));

                ReportDataCommon.CreatePDFTable(report, pdfCommon, data, sct);

                // EndText is optional and right-aligned. The leading newline leaves a blank line
                // between the table and this text.
                if (data.DicData != null && data.DicData.ContainsKey("EndText"))
                {
                    pg = new Paragraph("\n" + data.DicData["EndText"], font);
                    pg.Alignment = Element.ALIGN_RIGHT;
                    sct.Add(pg);
                }
                // Called inside the loop, so the break follows every group, the last one included.
                sct.NewPage();
            }
        }


        /// <summary>
        /// Draws a cover page at absolute positions. It places the wrapped project name with
        /// underlines, then the report title, the contract number, Zbr and ZbrDb on their blanks,
        /// the signature notes and the BzTime date.
        /// </summary>
        public static void WriteFm(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            // The chapter is added to the document directly rather than through a section. The
            // cover is then drawn through DirectContent, so every position is a fixed page
            // coordinate in points from the bottom-left corner and does not flow with other
            // content.
            Chapter cp = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(cp);
            PdfContentByte pdfcontentbyte = pdfCommon.pdfwriter.DirectContent;

            // BeginText opens one text block that EndText closes at the end of the method, and
            // every ShowTextAligned call must sit between them. A font must be set before the
            // first call, or iText throws.
            pdfcontentbyte.BeginText();
            //封面信息
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //获取标题

            string str = xm.Xmxx.Mc;
            ////设置单位工程名称
            int lineLen = 18;
            // paddingTop grows by 10 for each name line except the last. It is subtracted from
            // every y after the name, so the rest of the cover moves down as the name wraps.
            int paddingTop = 0;
            // Ceiling division of the name length by 18. A 40-character name gives 3 lines of 18,
            // 18 and 4 characters. An empty name gives 0 lines, so no name or underline is drawn
            // and paddingTop stays 0.
            int lineCount = str.Length % lineLen == 0 ? str.Length / lineLen : str.Length / lineLen + 1;
            // Draws 36 underscores. On the last name line they get four leading spaces and 工程
            // appended, so the final underline ends with that word.
            string slLine = "".PadLeft(lineLen * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string txt = "";
                if (i == lineCount - 1)
                {
                    // The last slice takes the remainder, or a full 18 when the length is an exact
                    // multiple, so Substring stays within the string.
                    txt = str.Substring(i * lineLen, str.Length % lineLen != 0 ? str.Length % lineLen : lineLen);
                    slLine = "    " + slLine + "工程";
                }
                else
                {
                    txt = str.Substring(i * lineLen, lineLen);
                    paddingTop += 10;
                }
                // Name lines start at y 762 and step down 40 each. Each underline is drawn 2
                // points lower at the same centre, so the text sits on it.
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, txt, pdfCommon.document.PageSize.Width / 2 - 18, 762 - i * 40, 0);
                //下划线
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, slLine, pdfCommon.document.PageSize.Width / 2 - 18, 760 - i * 40, 0);
            }
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // With the 40-character name above, paddingTop is 20 and the title lands at y 590.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 610 - paddingTop, 0);
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "合同编号: _____________________________________________________", pdfCommon.document.PageSize.Width / 2 - 18, 550 - paddingTop, 0);
            str = xm.Xmxx.DicData["Htbh"];
            // The contract number is drawn separately over the label's blank, 2 points above it
            // and centred at a fixed x of 325 from the page's left edge.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Left + 325, 552 - paddingTop, 0);
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            ////设置招标人、编制人、发包人
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招   标   人: _____________________________", pdfCommon.document.PageSize.Left + 35, 460 - paddingTop, 0);
            str = xm.Ztbxx.DicData["Zbr"];
            // A Zbr of up to 10 characters goes on the blank in one line. A longer value is split
            // after the tenth character: the first part is raised 20 points above the blank and
            // the rest, however long, goes on the blank itself.
            if (str.Length <= 10)
            {
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, pdfCommon.document.PageSize.Left + 150, 462 - paddingTop, 0);
            }
            else
            {
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(0, 10), pdfCommon.document.PageSize.Left + 150, 482 - paddingTop, 0);
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str.Substring(10), pdfCommon.document.PageSize.Left + 150, 462 - paddingTop, 0);
            }
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", pdfCommon.document.PageSize.Left + 35, 380 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（或委托代理人）: __________________________", pdfCommon.document.PageSize.Left + 29, 360 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["ZbrDb"], pdfCommon.document.PageSize.Left + 200, 362 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "中介机构法定代表人", pdfCommon.document.PageSize.Left + 35, 250 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, " （或委托代理人） : ________________________", pdfCommon.document.PageSize.Left + 29, 230 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfCommon.document.PageSize.Left + 200, 232 - paddingTop, 0);
            //造价工程师及注册证号
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造价工程师及注册证号：____________________", pdfCommon.document.PageSize.Left + 35, 130 - paddingTop, 0);
            string dateEx = xm.Ztbxx.DicData["BzTime"];
            // BzTime is expected as year, month and day joined by dashes. An empty value prints
            // the date line with blanks. A non-empty value with fewer than three parts makes
            // arr[2] throw IndexOutOfRangeException.
            string[] arr = dateEx.Split('-');
            if (dateEx.Length == 0)
            {
                string tz = string.Format("编制时间:  {0} 年 {1}月 {2}日", "", "", "");
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tz, pdfCommon.document.PageSize.Left + 35, 50 - paddingTop, 0);
            }
            else
            {
                string tz = string.Format("编制时间:  {0} 年 {1}月 {2}日", arr[0], arr[1], arr[2]);
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tz, pdfCommon.document.PageSize.Left + 35, 50 - paddingTop, 0);
            }
            //附注
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The stamp and signature notes come last in a 10-point font, level with the label
            // rows at 460, 360, 230 and 130 minus paddingTop.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 380, 460 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖章)", pdfCommon.document.PageSize.Left + 380, 360 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖章)", pdfCommon.document.PageSize.Left + 380, 230 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖执业专用章)", pdfCommon.document.PageSize.Left + 370, 130 - paddingTop, 0);
            pdfcontentbyte.EndText();
        }

        /// <summary>
        /// Bidder cover. It uses the same name wrapping as WriteFm but centred 18 points right of
        /// page centre, and shows the bidder Tbr, wrapped in 15-character lines, with TbrDb in
        /// place of the Zbr fields.
        /// </summary>
        public static void WriteFm_TB(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter cp = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(cp);
            PdfContentByte pdfcontentbyte = pdfCommon.pdfwriter.DirectContent;

            pdfcontentbyte.BeginText();
            //封面信息
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);
            //获取标题

            string str = xm.Xmxx.Mc;
            ////设置单位工程名称
            int lineLen = 18;
            int paddingTop = 0;
            int lineCount = str.Length % lineLen == 0 ? str.Length / lineLen : str.Length / lineLen + 1;
            string slLine = "".PadLeft(lineLen * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string txt = "";
                if (i == lineCount - 1)
                {
                    txt = str.Substring(i * lineLen, str.Length % lineLen != 0 ? str.Length % lineLen : lineLen);
                    slLine = "    " + slLine + "工程";
                }
                else
                {
                    txt = str.Substring(i * lineLen, lineLen);
                    // Here each wrapped name line adds 20, not 10, to paddingTop.
                    paddingTop += 20;
                }
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, txt, pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 40, 0);
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, slLine, pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 40, 0);
            }
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            // The title's base y is 580, and paddingTop then grows by another 30, so every item
            // below the title shifts down 30 more. With a 40-character name the title sits at 540
            // and the contract line at 550 - 70 = 480.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 + 18, 580 - paddingTop, 0);
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 12);
            paddingTop += 30;
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "合同编号: _________________________________________________", pdfCommon.document.PageSize.Width / 2 - 18, 550 - paddingTop, 0);
            str = xm.Xmxx.DicData["Htbh"];
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.document.PageSize.Left + 315, 552 - paddingTop, 0);
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            ////设置招标人、编制人、发包人
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投   标   人: ___________________________________", pdfCommon.document.PageSize.Left + 35, 460 - paddingTop, 0);
            str = xm.Ztbxx.DicData["Tbr"];
            lineLen = 15;
            // Ceiling division again: a 20-character Tbr gives 2 lines of 15 and 5 characters, and
            // an empty one draws nothing.
            lineCount = str.Length % lineLen == 0 ? str.Length / lineLen : str.Length / lineLen + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string txt = "";
                if (i == lineCount - 1)
                {
                    txt = str.Substring(i * lineLen, str.Length % lineLen != 0 ? str.Length % lineLen : lineLen);
                }
                else
                {
                    txt = str.Substring(i * lineLen, lineLen);
                }
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, txt, pdfCommon.document.PageSize.Width / 2 - 15, pdfCommon.document.PageSize.Height - 378 + (lineCount - 1) * 20 - i * 20 - paddingTop, 0);
            }
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法 定 代 表 人", pdfCommon.document.PageSize.Left + 35, 380 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（或委托代理人）: ___________________________________", pdfCommon.document.PageSize.Left + 29, 360 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["TbrDb"], pdfCommon.document.PageSize.Left + 180, 362 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "造 价 工 程 师", pdfCommon.document.PageSize.Left + 35, 250 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "及 注 册 证 号： _________________________", pdfCommon.document.PageSize.Left + 35, 230 - paddingTop, 0);

            string dateEx = xm.Ztbxx.DicData["BzTime"];
            string[] arr = dateEx.Split('-');    //时间格式 2017-08-17
            // As in WriteFm, an empty BzTime prints blanks. A non-empty one needs at least three
            // dash-separated parts, or arr[2] throws.
            if (dateEx.Length == 0)
            {
                string tz = string.Format("编制时间:  {0} 年 {1}月 {2}日", "", "", "");
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tz, pdfCommon.document.PageSize.Left + 35, 120 - paddingTop, 0);
            }
            else
            {
                string tz = string.Format("编制时间:  {0} 年 {1}月 {2}日", arr[0], arr[1], arr[2]);
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tz, pdfCommon.document.PageSize.Left + 35, 120 - paddingTop, 0);
            }
            //附注
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The notes use x offsets and heights of their own, matched to the longer blanks of
            // this layout.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Left + 430, 460 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖章)", pdfCommon.document.PageSize.Left + 440, 345 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字并盖执业专用章)", pdfCommon.document.PageSize.Left + 380, 230 - paddingTop, 0);
            pdfcontentbyte.EndText();
        }

        /// <summary>
        /// Total-price page. It draws the title near the top edge, then the project name, contract
        /// number, Zzj in figures and words, bidder, representative and date, each placed relative
        /// to the page height.
        /// </summary>
        public static void WriteFy_TB(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);

            Chapter cp = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(cp);
            PdfContentByte pdfcontentbyte = pdfCommon.pdfwriter.DirectContent;

            pdfcontentbyte.BeginText();
            //封面信息
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);

            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 50, 0);
            //获取标题
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);

            string str = xm.Xmxx.Mc;

            // In this method paddingTop first holds the slice width of 25 characters, and lineLen
            // is the vertical offset, growing by 20 for every name line including the last. A
            // 30-character name gives slices of 25 and 5 characters and a final lineLen of 40.
            int lineLen = 0;
            int paddingTop = 25;
            int lineCount = str.Length % paddingTop == 0 ? str.Length / paddingTop : str.Length / paddingTop + 1;
            string slLine = "";
            for (int i = 0; i < lineCount; i++)
            {
                string txt = "";
                if (i == lineCount - 1)
                {
                    txt = str.Substring(i * paddingTop, str.Length % paddingTop != 0 ? str.Length % paddingTop : paddingTop);
                    lineLen += 20;
                }
                else
                {
                    txt = str.Substring(i * paddingTop, paddingTop);
                    lineLen += 20;
                }
                // Only the first line carries the 工程名称 label. Later lines get an indented bare
                // underline, each 20 points lower because lineLen has already grown.
                if (i == 0)
                {
                    pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - lineLen, 0);
                }
                else
                {
                    pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 160 - lineLen, 0);
                }
                // The name slice sits 2 points above its underline, starting at x 130 so it clears
                // the label.
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, txt, 130, pdfCommon.document.PageSize.Height - 158 - lineLen, 0);
            }
            // Everything below is offset by the final lineLen, so a one-line name (lineLen 20)
            // puts the contract line at Height - 230.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同编号: ____________________________________________________", 50, pdfCommon.document.PageSize.Height - 210 - lineLen, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Xmxx.DicData["Htbh"], 180, pdfCommon.document.PageSize.Height - 208 - lineLen, 0);

            //获取额
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 310 - lineLen, 0);
            // The figure is printed exactly as stored in Zzj; only the amount in words below is
            // derived from it.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Zzj"], 180, pdfCommon.document.PageSize.Height - 308 - lineLen, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "        (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 340 - lineLen, 0);
            // ConvertToDecimal reads an empty Zzj as zero; a non-numeric value still throws
            // before the amount in words is drawn.
            str = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(xm.Ztbxx.DicData["Zzj"]));
            // The text from MoneyChange goes on the (大写) line at the same x as the figure above.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 338 - lineLen, 0);
            //设置招标人、编制人、发包人
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投  标  人: _________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - lineLen, 0);
            str = xm.Ztbxx.DicData["Tbr"];
            // paddingTop is reused as a 15-character width for wrapping Tbr.
            paddingTop = 15;
            lineCount = str.Length % paddingTop == 0 ? str.Length / paddingTop : str.Length / paddingTop + 1;
            slLine = "".PadLeft(paddingTop * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string txt = "";
                if (i == lineCount - 1)
                {
                    txt = str.Substring(i * paddingTop, str.Length % paddingTop != 0 ? str.Length % paddingTop : paddingTop);
                }
                else
                {
                    txt = str.Substring(i * paddingTop, paddingTop);
                }
                // Uses the same upward-growing formula as WriteFm_TB: the last Tbr line sits at
                // Height - 418 - lineLen, and earlier lines sit 20 points higher each.
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, txt, pdfCommon.document.PageSize.Width / 2 - 15, pdfCommon.document.PageSize.Height - 418 + (lineCount - 1) * 20 - i * 20 - lineLen, 0);
            }
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人", 50, pdfCommon.document.PageSize.Height - 500 - lineLen, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(或委托代理人): _____________________________________", 50, pdfCommon.document.PageSize.Height - 520 - lineLen, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["TbrDb"], 180, pdfCommon.document.PageSize.Height - 518 - lineLen, 0);
            // An empty BzTime prints the label alone. Otherwise Convert.ToDateTime parses the
            // value with the current culture and it is reprinted in the yyyy年MM月dd日 pattern; an
            // unparsable value throws FormatException.
            string date = xm.Ztbxx.DicData["BzTime"];
            if (date != "")
                date = Convert.ToDateTime(date).ToString("yyyy年MM月dd日");
            string tz = "编 制 时 间: " + date;
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tz, 50, pdfCommon.document.PageSize.Height - 600 - lineLen, 0);
            //附注
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 10);
            // The notes line up with the bidder row and the representative row, each 2 points
            // below its label.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(单位盖章)", pdfCommon.document.PageSize.Width / 2 + 175, pdfCommon.document.PageSize.Height - 422 - lineLen, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签字或盖章)", pdfCommon.document.PageSize.Width / 2 + 175, pdfCommon.document.PageSize.Height - 522 - lineLen, 0);
            pdfcontentbyte.EndText();
        }


        /// <summary>
        /// A third cover layout. It centres the name in 20-character lines, then places the title,
        /// contract number and total in figures and words. Tbr goes on the 编制人员 line, the 审查人员 and
        /// 监督、监察人员 lines are left blank, and the date closes the page.
        /// </summary>
        public static void WriteFm_BD(DataBaseInterFace.Model.XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter cp = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(cp);
            PdfContentByte pdfcontentbyte = pdfCommon.pdfwriter.DirectContent;

            pdfcontentbyte.BeginText();
            //封面信息
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 23);

            string str = xm.Xmxx.Mc;
            ////设置单位工程名称
            int lineLen = 20;
            // paddingTop grows by 20 for each wrapped name line except the last, moving every
            // later item down.
            int paddingTop = 0;
            int lineCount = str.Length % lineLen == 0 ? str.Length / lineLen : str.Length / lineLen + 1;
            string slLine = "".PadLeft(lineLen * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string txt = "";
                if (i == lineCount - 1)
                {
                    txt = str.Substring(i * lineLen, str.Length % lineLen != 0 ? str.Length % lineLen : lineLen);
                    slLine = "    " + slLine + "工程";
                }
                else
                {
                    txt = str.Substring(i * lineLen, lineLen);
                    paddingTop += 20;
                }
                // The name lines use fixed y values from 762, stepping 40, while the items after
                // the loop are placed relative to page height minus paddingTop.
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, txt, pdfCommon.document.PageSize.Width / 2, 762 - i * 40, 0);
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, slLine, pdfCommon.document.PageSize.Width / 2, 760 - i * 40, 0);
            }
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), report.ReportTitle.FontSize);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.document.PageSize.Width / 2 - 50, pdfCommon.document.PageSize.Height - 175 - paddingTop, 0);
            pdfcontentbyte.SetFontAndSize(pdfCommon.SetBaseFont(), 16);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同编号:", pdfCommon.document.PageSize.Width / 2 - 70, pdfCommon.document.PageSize.Height - 230 - paddingTop, 0);
            // The contract number is printed beside its label at a fixed x of 300, with no
            // underline.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Xmxx.DicData["Htbh"], 300, pdfCommon.document.PageSize.Height - 230 - paddingTop, 0);

            //获取额
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "总价(小写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 310 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Zzj"], 180, pdfCommon.document.PageSize.Height - 308 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "    (大写): ______________________________________________", 50, pdfCommon.document.PageSize.Height - 340 - paddingTop, 0);
            // As on the bidder cover, an empty Zzj reads as zero.
            str = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(xm.Ztbxx.DicData["Zzj"]));
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.document.PageSize.Height - 338 - paddingTop, 0);
            //设置招标人、编制人、发包人
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编制人员: _________________________________________", 50, pdfCommon.document.PageSize.Height - 420 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xm.Ztbxx.DicData["Tbr"], 180, pdfCommon.document.PageSize.Height - 418 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "审查人员: _________________________________________", 50, pdfCommon.document.PageSize.Height - 520 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, pdfCommon.document.PageSize.Height - 518 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "监督、监察人员: ____________________________________", 50, pdfCommon.document.PageSize.Height - 620 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, pdfCommon.document.PageSize.Height - 618 - paddingTop, 0);
            // Empty and non-empty BzTime behave as in WriteFy_TB. The date is printed 2 points
            // above an indented underline drawn just before it.
            string date = xm.Ztbxx.DicData["BzTime"];
            if (date != "")
                date = Convert.ToDateTime(date).ToString("yyyy年MM月dd日");
            string tz = "编制时间: " + date;
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "          _________________________________________", 50, pdfCommon.document.PageSize.Height - 700 - paddingTop, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tz, 50, pdfCommon.document.PageSize.Height - 698 - paddingTop, 0);
            pdfcontentbyte.EndText();
        }
    }
}

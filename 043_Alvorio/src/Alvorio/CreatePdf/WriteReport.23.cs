using System;
using System.Collections.Generic;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Drawing;
using Font = iTextSharp.text.Font;//避免与System.Drawing中的Font类二义性

namespace Alvorio.CreatePdf
{
    class WriteReport
    {
            #region 生成文件
            /// <summary>
            /// 查询任意章节
            /// </summary>
        public static QingBiaoData GetChild(QingBiaoData ch, string mc)
        {
            // Depth-first search that returns the first node, in pre-order, whose Mc equals mc,
            // starting with ch itself. It returns null if nothing matches. Children must not be
            // null on any visited node.
            if (ch.Mc == mc) return ch;
            foreach (QingBiaoData dwgc in ch.Children)
            {
                QingBiaoData z = GetChild(dwgc, mc);
                if (z != null) return z;
            }
            return null;
        }

        public static void writeline(string[] strs, string str1, string str2, string str3,string str4,string str5,string str6, string str7, string str8, string str9, string str10, QingBiaoData dwgczb, PdfCommon pdfCommon, PdfPTable table, Font tableContentFont)
        {
            foreach (var item in strs)
            {
                foreach (QingBiaoData xmgcqd in dwgczb.Children)
                {
                    // The outer loop keeps the order of strs, so cells come out in the order of
                    // strs, not the order of the children. A name that matches no child adds no
                    // cell, and duplicate names add one cell each time they occur.
                    if (item == str1 || item == str2 || item == str3 || item == str4 || item == str5 || item == str6)
                        if (xmgcqd.Mc == item)
                        {
                            // Cells for names in str1..str6 are added with the value 2, cells for
                            // str7..str9 with 3, and all others with 1, so the table's indent or
                            // span depends on the group the name falls into. str10 is the DicData
                            // key read for every matched child.
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xmgcqd.DicData[str10]), 1, 2, 1, 5, tableContentFont);
                            // continue skips the general AddToCell below. Without it, a child
                            // matching a listed name would be written twice.
                            continue;
                        }
                    if (item == str7 || item == str8|| item == str9)
                        if (xmgcqd.Mc == item)
                        {
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xmgcqd.DicData[str10]), 1, 3, 1, 5, tableContentFont);
                            continue;
                        }

                    if (xmgcqd.Mc == item)
                            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(xmgcqd.DicData[str10]), 1, 1, 1, 5, tableContentFont);
                }
            }
        }


            #region 生成标准
        public static void WritePDF_BZ(XmData xm, Report report, PdfCommon pdfCommon)
        {
            // GetReportData must return a List<ReportData>. Any other type turns the as-cast into
            // null, and the foreach below then throws NullReferenceException.
            var reportDataList = ReportDataCommon.GetReportData(xm, report) as List<ReportData>;


            pdfCommon.NewPage(1);

            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);


            Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);



            foreach (ReportData reportData in reportDataList)
            {
                string title = report.ReportTitle.Title;
                // A DicData "TitleEx" entry is prefixed to the configured title for this table
                // only. Without it, the plain report title is used.
                if (reportData.DicData != null && reportData.DicData.ContainsKey("TitleEx"))
                {
                    title = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
                }

                //title 居中
                Paragraph pg = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pg.Alignment = 1;
                chapter.Add(pg);
                

                chapter.Add(new Paragraph("\n", smallTitleFont));

                chapter.Add(new Paragraph("工程名称：" + xm.Xmxx.Mc, smallTitleFont));
                chapter.Add(new Paragraph("\n", smallTitleFont));


                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, chapter);


                if (reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
                {
                    Paragraph pg1 = new Paragraph("\n" + reportData.DicData["EndText"], smallTitleFont);
                    // Alignment 2 right-aligns the closing text, while titles use 1 for centred.
                    // The leading newline leaves a blank line after the table.
                    pg1.Alignment = 2;
                    chapter.Add(pg1);
                }

                // The chapter is added to the document inside the loop, after each table, so each
                // data set's content is written before NewPage starts the next one.
                pdfCommon.document.Add(chapter);

                chapter.NewPage();
            }
        }

        /// <summary>
        /// Section variant placed under an existing chapter. It never adds to the document itself,
        /// so the caller must add chap after this returns, or nothing written here appears.
        /// </summary>
        public static void WritePDF_BZ(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            var reportDataList = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;


            pdfCommon.NewPage(1);

            Section chapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);


            Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);



            foreach (ReportData reportData in reportDataList)
            {
                string title = report.ReportTitle.Title;
                if (reportData.DicData != null && reportData.DicData.ContainsKey("TitleEx"))
                {
                    title = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
                }

                //title 居中
                Paragraph pg = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pg.Alignment = 1;
                chapter.Add(pg);


                chapter.Add(new Paragraph("\n", smallTitleFont));

                chapter.Add(new Paragraph("工程名称：" + gc.Mc, smallTitleFont));
                chapter.Add(new Paragraph("\n", smallTitleFont));


                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, chapter);


                if (reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
                {
                    Paragraph pg1 = new Paragraph("\n" + reportData.DicData["EndText"], smallTitleFont);
                    pg1.Alignment = 2;
                    chapter.Add(pg1);
                }

                chapter.NewPage();
            }
        }
            #endregion

            #region 生成黑龙江
        public static void WritePDFXm_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            var reportDataList = ReportDataCommon.GetReportData(xm, report) as List<ReportData>;


            pdfCommon.NewPage(1);

            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);


            Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);



            foreach (ReportData reportData in reportDataList)
            {
                string title = report.ReportTitle.Title;
                if (reportData.DicData != null && reportData.DicData.ContainsKey("TitleEx"))
                {
                    title = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
                }

                Paragraph pg = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pg.Alignment = 1;
                chapter.Add(pg);

                // With a "SmallTitle" entry, that text is framed by blank lines. Otherwise a
                // single blank line separates the title from the table.
                if (reportData.DicData != null && reportData.DicData.ContainsKey("SmallTitle"))
                {
                    chapter.Add(new Paragraph("\n", smallTitleFont));
                    chapter.Add(new Paragraph(reportData.DicData["SmallTitle"], smallTitleFont));
                    chapter.Add(new Paragraph("\n", smallTitleFont));
                }
                else
                    chapter.Add(new Paragraph("\n", smallTitleFont));


                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, chapter);


                if (reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
                {
                    Paragraph pg1 = new Paragraph("\n" + reportData.DicData["EndText"], smallTitleFont);
                    pg1.Alignment = 2;
                    chapter.Add(pg1);
                }

                pdfCommon.document.Add(chapter);

                chapter.NewPage();
            }
        }

        public static void WritePDF_JALRIREN(XmData xm, Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
        {
            // GetReportDataArgs carries the project name followed by ";;". It is set on the shared
            // report before the query, so it stays on report after this call.
            report.GetReportDataArgs = xm.Xmxx.Mc + ";;";
            var reportDataList = ReportDataCommon.GetReportData(gc, report) as List<ReportData>;


            pdfCommon.NewPage(1);

            Section chapter = pdfCommon.CreateSection(report.ReportChapter, 1, chap);


            Font smallTitleFont = pdfCommon.SetFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            Font tableHeaderFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font tableContentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);



            foreach (ReportData reportData in reportDataList)
            {
                string title = report.ReportTitle.Title;
                if (reportData.DicData != null && reportData.DicData.ContainsKey("TitleEx"))
                {
                    title = reportData.DicData["TitleEx"] + report.ReportTitle.Title;
                }

                //title 居中
                Paragraph pg = new Paragraph(title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
                pg.Alignment = 1;
                chapter.Add(pg);

                if (reportData.DicData != null && reportData.DicData.ContainsKey("SmallTitle"))
                {
                    chapter.Add(new Paragraph("\n", smallTitleFont));
                    chapter.Add(new Paragraph(reportData.DicData["SmallTitle"], smallTitleFont));
                    chapter.Add(new Paragraph("\n", smallTitleFont));
                }
                else
                    chapter.Add(new Paragraph("\n", smallTitleFont));


                ReportDataCommon.CreatePDFTable(report, pdfCommon, reportData, chapter);


                if (reportData.DicData != null && reportData.DicData.ContainsKey("EndText"))
                {
                    Paragraph pg1 = new Paragraph("\n" + reportData.DicData["EndText"], smallTitleFont);
                    pg1.Alignment = 2;
                    chapter.Add(pg1);
                }

                chapter.NewPage();
            }
        }

            #endregion

            #region 生成封面
        public static void WriteZBCover_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added empty before the drawing starts, so the cover gets its own page
            // and chapter entry. Everything after this is drawn on DirectContent at absolute
            // coordinates.
            pdfCommon.document.Add(chapter);
            PdfContentByte PdfContentByte = pdfCommon.pdfwriter.DirectContent;
            PdfContentByte.BeginText();
            // Each text run is bracketed by BeginText and EndText. SetFontAndSize must come before
            // the first ShowTextAligned, and again whenever the size changes.
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);//注意字体的大小的变化
            string name = xm.Xmxx.Mc;//工程名称
            int changdu = 18;//工程名称每行的长度
            int fensu = 0;
            // Number of cover lines the project name needs at 18 characters per line, rounded up:
            // 40 characters give 2 + 1 = 3 lines, 36 give exactly 2. An empty name gives 0, so no
            // name line is drawn and fensu stays 0.
            int shiyugeshu = name.Length % changdu == 0 ? name.Length / changdu : ((name.Length / changdu) + 1);
            string hen = "".PadLeft(changdu * 2, '_');
            for (int i = 0; i < shiyugeshu; i++)
            {
                string namenr = "";
                if (i == shiyugeshu - 1)
                {
                    // The last line takes the remainder of the name, or a full 18 characters when
                    // the length divides evenly. Without that fallback, a name of exactly 36
                    // characters would get a zero-length last line.
                    namenr = name.Substring(i * changdu, name.Length % changdu != 0 ? name.Length % changdu : changdu);
                    // Only the underline under the last name line gets the leading spaces and the
                    // "工程" suffix. Earlier lines keep the plain 36-underscore rule, which is twice
                    // the line length.
                    hen = "    " + hen + "工程";
                }
                else
                {
                    namenr = name.Substring(i * changdu, changdu);
                    // fensu grows by 30 for every name line except the last, so everything below
                    // the name block moves down as the name wraps. A 3-line name shifts the title
                    // and the fields down by 60 points.
                    fensu += 30;
                }
                // Each name line sits 50 points below the previous one. The underline is drawn 2
                // points lower so the text rests on it, and both are centred 18 points right of
                // the page centre.
                PdfContentByte.ShowTextAligned(1, namenr, (float)pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                PdfContentByte.ShowTextAligned(1, hen, (float)pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);
            // The title font size comes from the report settings, while the other sizes are fixed.
            // The title's vertical position depends only on fensu, not on the font size.
            PdfContentByte.ShowTextAligned(1, report.ReportTitle.Title, (float)pdfCommon.document.PageSize.Width / 2 + 18, 580 - fensu, 0);
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);//注意字体的大小的变化
            PdfContentByte.ShowTextAligned(0, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - fensu, 0);
            // The dictionary indexer throws KeyNotFoundException when "Zbr" is absent, so every
            // key read on this page must exist in Ztbxx.DicData, even if its value is empty.
            PdfContentByte.ShowTextAligned(0, xm.Ztbxx.DicData["Zbr"], 180, pdfCommon.document.PageSize.Height - 468 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, xm.Ztbxx.DicData["Zxr"], 180, pdfCommon.document.PageSize.Height - 588 - fensu, 0);
            string bzTime= xm.Ztbxx.DicData["BzTime"];
            if (bzTime.Length == 0)
                PdfContentByte.ShowTextAligned(1, "年  月  日", (float)pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - fensu, 0);
            else
            {
                // Convert.ToDateTime throws FormatException for text it cannot parse, so any
                // non-empty BzTime must be a parseable date. Only an empty string takes the blank
                // "年  月  日" placeholder.
                DateTime bzTimecs = Convert.ToDateTime(bzTime);
                string bzTimezs = bzTimecs.ToString("yyyy年MM月dd日");
                PdfContentByte.ShowTextAligned(1, bzTimezs, (float)pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - fensu, 0);
            }
            
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);//注意字体的大小的变化
            PdfContentByte.ShowTextAligned(0, "(单位盖章)", (float)pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "(单位盖章)", (float)pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - fensu, 0);
            PdfContentByte.EndText();
        }

        public static void WriteCover_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte PdfContentByte = pdfCommon.pdfwriter.DirectContent;
            PdfContentByte.BeginText();
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);//注意字体的大小的变化
            string name = xm.Xmxx.Mc;//工程名称
            int changdu = 18;//工程名称每行的长度
            int fensu = 0;
            int shiyugeshu = name.Length % changdu == 0 ? name.Length / changdu : ((name.Length / changdu) + 1);
            string hen = "".PadLeft(changdu * 2, '_');
            for (int i = 0; i < shiyugeshu; i++)
            {
                string namenr = "";
                if (i == shiyugeshu - 1)
                {
                    namenr = name.Substring(i * changdu, name.Length % changdu != 0 ? name.Length % changdu : changdu);
                    hen = "    " + hen + "工程";
                }
                else
                {
                    namenr = name.Substring(i * changdu, changdu);
                    fensu += 30;
                }
                PdfContentByte.ShowTextAligned(1, namenr, (float)pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                PdfContentByte.ShowTextAligned(1, hen, (float)pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }


            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);//注意字体的大小的变化
            PdfContentByte.ShowTextAligned(1, report.ReportTitle.Title, (float)pdfCommon.document.PageSize.Width / 2 + 18, 580 - fensu, 0);
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);//注意字体的大小的变化
            // Only the bidder name and the stamp label are drawn here. The y offsets match the
            // consultant row of the tendering-party cover, 590 and 610 below the top.
            name = xm.Ztbxx.DicData["Tbr"];//投标人
            PdfContentByte.ShowTextAligned(0, "投  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - fensu, 0);
                PdfContentByte.ShowTextAligned(0, name, 180, pdfCommon.document.PageSize.Height - 588 - fensu, 0);
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);//注意字体的大小的变化
            PdfContentByte.ShowTextAligned(0, "(单位盖章)", (float)pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - fensu, 0);

            PdfContentByte.EndText();
        }
        public static void WriteBDCover_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte PdfContentByte = pdfCommon.pdfwriter.DirectContent;
            PdfContentByte.BeginText();
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);//注意字体的大小的变化
            string name = xm.Xmxx.Mc;//工程名称
            int changdu = 18;//工程名称每行的长度
            int fensu = 0;
            int shiyugeshu = name.Length % changdu == 0 ? name.Length / changdu : ((name.Length / changdu) + 1);
            string hen = "".PadLeft(changdu * 2, '_');
            for (int i = 0; i < shiyugeshu; i++)
            {
                string namenr = "";
                if (i == shiyugeshu - 1)
                {
                    namenr = name.Substring(i * changdu, name.Length % changdu != 0 ? name.Length % changdu : changdu);
                    hen = "    " + hen + "工程";
                }
                else
                {
                    namenr = name.Substring(i * changdu, changdu);
                    fensu += 30;
                }
                PdfContentByte.ShowTextAligned(1, namenr, (float)pdfCommon.document.PageSize.Width / 2 + 18, 762 - i * 50, 0);
                PdfContentByte.ShowTextAligned(1, hen, (float)pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }

            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);//注意字体的大小的变化
            PdfContentByte.ShowTextAligned(1, report.ReportTitle.Title, (float)pdfCommon.document.PageSize.Width / 2 + 18, 580 - fensu, 0);
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);//注意字体的大小的变化
            name = xm.Ztbxx.DicData["Zbr"];//招标人
            PdfContentByte.ShowTextAligned(0, "招  标  人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 470 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, name, 180, pdfCommon.document.PageSize.Height - 468 - fensu, 0);
            name = xm.Ztbxx.DicData["Zxr"];//造价咨询人
            PdfContentByte.ShowTextAligned(0, "造价咨询人: __________________________________________________", 50, pdfCommon.document.PageSize.Height - 590 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, name, 180, pdfCommon.document.PageSize.Height - 588 - fensu, 0);
            string bzTime = xm.Ztbxx.DicData["FhTime"];
            // An empty FhTime is printed as an empty string, not as a "年  月  日" placeholder. Any
            // other value must parse as a date or Convert.ToDateTime throws.
            if (bzTime != "")
                bzTime = Convert.ToDateTime(bzTime).ToString("yyyy年MM月dd日");

            string bzTimezs = bzTime;
            PdfContentByte.ShowTextAligned(1, bzTimezs, (float)pdfCommon.document.PageSize.Width / 2, pdfCommon.document.PageSize.Height - 710 - fensu, 0);

            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);//注意字体的大小的变化
            PdfContentByte.ShowTextAligned(0, "(单位盖章)", (float)pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 490 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "(单位盖章)", (float)pdfCommon.document.PageSize.Width / 2 - 20, pdfCommon.document.PageSize.Height - 610 - fensu, 0);
            PdfContentByte.EndText();

        }

        public static void WriteZBCover1_JALRIREN(XmData xm, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.document.Add(chapter);
            PdfContentByte PdfContentByte = pdfCommon.pdfwriter.DirectContent;
            PdfContentByte.BeginText();
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 23f);//注意字体的大小的变化
            string name = xm.Xmxx.Mc;//工程名称
            int changdu = 18;//工程名称每行的长度
            int fensu = 0;
            int shiyugeshu = name.Length % changdu == 0 ? name.Length / changdu : ((name.Length / changdu)+1);
            string hen = "".PadLeft(changdu * 2, '_');
            for (int i = 0; i < shiyugeshu; i++)
            {
                string namenr = "";
                if (i == shiyugeshu - 1)
                {
                    namenr = name.Substring(i * changdu, name.Length % changdu != 0 ? name.Length % changdu : changdu);
                    hen = "    " + hen + "工程";
                }
                else
                {
                    namenr = name.Substring(i * changdu, changdu);
                    fensu += 30;
                }
                PdfContentByte.ShowTextAligned(1, namenr, (float)pdfCommon.document.PageSize.Width/2+18, 762 - i * 50, 0);
                PdfContentByte.ShowTextAligned(1, hen, (float)pdfCommon.document.PageSize.Width / 2 + 18, 760 - i * 50, 0);
            }


            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), (float)report.ReportTitle.FontSize);//注意字体的大小的变化
            PdfContentByte.ShowTextAligned(1, report.ReportTitle.Title, (float)pdfCommon.document.PageSize.Width / 2 + 18, 580 - fensu, 0);
            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 16f);//注意字体的大小的变化
            // On this page the y positions are absolute and measured up from the bottom of the
            // page, unlike the other covers, which measure down from PageSize.Height. Changing the
            // page size will therefore move this layout differently.
            PdfContentByte.ShowTextAligned(0, "招 标 人: ____________________", pdfCommon.document.PageSize.Left+50, 460 - fensu, 0);

            name = xm.Ztbxx.DicData["Zbr"];//招标人
            // Names of up to 10 characters go on the underline in one line. Longer names are split
            // after the 10th character, with the first part raised 20 points above the line and
            // the rest on it. Text beyond the second line is not wrapped again.
            if (name.Length <= 10)
            {
                PdfContentByte.ShowTextAligned(0, name, pdfCommon.document.PageSize.Left + 125, 462 - fensu, 0);
            }
            else
            {
                PdfContentByte.ShowTextAligned(0, name.Substring(0,10), pdfCommon.document.PageSize.Left + 125, 482 - fensu, 0);
                PdfContentByte.ShowTextAligned(0, name.Substring(10), pdfCommon.document.PageSize.Left + 125, 462 - fensu, 0);
            }



            PdfContentByte.ShowTextAligned(0, "造价咨询人: ____________________", pdfCommon.document.PageSize.Left + 300, 460 - fensu, 0);
            name = xm.Ztbxx.DicData["Zxr"];//造价咨询人
            if (name.Length <= 10)
            {
                PdfContentByte.ShowTextAligned(0, name, pdfCommon.document.PageSize.Left + 390, 462 - fensu, 0);
            }
            else
            {
                PdfContentByte.ShowTextAligned(0, name.Substring(0, 10), pdfCommon.document.PageSize.Left + 390, 482 - fensu, 0);
                PdfContentByte.ShowTextAligned(0, name.Substring(10), pdfCommon.document.PageSize.Left + 390, 462 - fensu, 0);
            }
            PdfContentByte.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 29, 360 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 29, 340 - fensu, 0);
            name = xm.Ztbxx.DicData["ZbrDb"];//招标人法定代表人
            if (name.Length <= 10)
            {
                PdfContentByte.ShowTextAligned(0, name, pdfCommon.document.PageSize.Left + 124, 342 - fensu, 0);
            }
            else
            {
                PdfContentByte.ShowTextAligned(0, name.Substring(0, 10), pdfCommon.document.PageSize.Left + 124, 362 - fensu, 0);
                PdfContentByte.ShowTextAligned(0, name.Substring(10), pdfCommon.document.PageSize.Left + 124, 342 - fensu, 0);
            }


            PdfContentByte.ShowTextAligned(0, "法定代表人", pdfCommon.document.PageSize.Left + 300, 360 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "或其授权人: ____________________", pdfCommon.document.PageSize.Left + 300, 340 - fensu, 0);
            name = xm.Ztbxx.DicData["ZxrDb"];//造价咨询人法定代表人
            if (name.Length <= 10)
            {
                PdfContentByte.ShowTextAligned(0, name, pdfCommon.document.PageSize.Left + 398, 342 - fensu, 0);
            }
            else
            {
                PdfContentByte.ShowTextAligned(0, name.Substring(0, 10), pdfCommon.document.PageSize.Left + 398, 362 - fensu, 0);
                PdfContentByte.ShowTextAligned(0, name.Substring(10), pdfCommon.document.PageSize.Left + 398, 342 - fensu, 0);
            }

            PdfContentByte.ShowTextAligned(0, "编 制 人: ____________________", pdfCommon.document.PageSize.Left + 50, 220 - fensu, 0);
            name = xm.Ztbxx.DicData["Bzr"];//编制人
            if (name.Length <= 10)
            {
                PdfContentByte.ShowTextAligned(0, name, pdfCommon.document.PageSize.Left + 125, 222 - fensu, 0);
            }
            else
            {
                PdfContentByte.ShowTextAligned(0, name.Substring(0, 10), pdfCommon.document.PageSize.Left + 125, 242 - fensu, 0);
                PdfContentByte.ShowTextAligned(0, name.Substring(10), pdfCommon.document.PageSize.Left + 125, 222 - fensu, 0);
            }
            PdfContentByte.ShowTextAligned(0, "复 核 人: ____________________", pdfCommon.document.PageSize.Left + 320, 220 - fensu, 0);
            name = xm.Ztbxx.DicData["Fhr"];//复核人
            if (name.Length <= 10)
            {
                PdfContentByte.ShowTextAligned(0, name, pdfCommon.document.PageSize.Left + 393, 222 - fensu, 0);
            }
            else
            {
                PdfContentByte.ShowTextAligned(0, name.Substring(0, 10), pdfCommon.document.PageSize.Left + 393, 242 - fensu, 0);
                PdfContentByte.ShowTextAligned(0, name.Substring(10), pdfCommon.document.PageSize.Left + 393, 222 - fensu, 0);
            }


            string bzTime = xm.Ztbxx.DicData["BzTime"];
            if (bzTime.Length == 0)
                PdfContentByte.ShowTextAligned(0, "编 制 时 间：  年  月  日", pdfCommon.document.PageSize.Left + 42, 130 - fensu, 0);
            else
            {
                DateTime bzTimecs = Convert.ToDateTime(bzTime);
                string bzTimezs = "编 制 时 间：" + bzTimecs.ToString("yyyy年MM月dd日");
                PdfContentByte.ShowTextAligned(0, bzTimezs, pdfCommon.document.PageSize.Left + 42, 130 - fensu, 0);
            }
            // bzTime is reused for the review date, with the same rules: an empty value gives the
            // blank placeholder, and any other value must parse as a date.
            bzTime = xm.Ztbxx.DicData["FhTime"];
            if (bzTime.Length == 0)
                PdfContentByte.ShowTextAligned(0, "复 核 时 间：  年  月  日", pdfCommon.document.PageSize.Left + 315, 130 - fensu, 0);
            else
            {
                DateTime bzTimecs = Convert.ToDateTime(bzTime);
                string bzTimezs = "复 核 时 间：" + bzTimecs.ToString("yyyy年MM月dd日");
                PdfContentByte.ShowTextAligned(0, bzTimezs, pdfCommon.document.PageSize.Left + 315, 130 - fensu, 0);
            }

            PdfContentByte.SetFontAndSize(pdfCommon.SetBaseFont(), 10f);//注意字体的大小的变化
            // The stamp and signature labels sit 10 points below each field's underline at a
            // 10-point size. They also shift with fensu so they stay under their fields.
            PdfContentByte.ShowTextAligned(0, "(单位盖章)", pdfCommon.document.PageSize.Left + 172, 450 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "(单位资质专用章)", pdfCommon.document.PageSize.Left + 440, 450 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 172, 330 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "(签字或盖章)", pdfCommon.document.PageSize.Left + 440, 330 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "(造价人员签字盖专用章)", pdfCommon.document.PageSize.Left + 138, 210 - fensu, 0);
            PdfContentByte.ShowTextAligned(0, "(造价工程师签字盖专用章)", pdfCommon.document.PageSize.Left + 410, 210 - fensu, 0);
            PdfContentByte.EndText();
        }
        #endregion
        #endregion
    }
}

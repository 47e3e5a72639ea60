/*
 * Builds two parts of a PDF report with iTextSharp through a shared PdfDocumentContext, which
 * supplies the chapter level, fonts, tables, the document and its writer. WriteDataTableSection
 * adds a section under the caller's chapter with a centred title, a project line and a nine-column
 * table filled from m.ListCsxm, then an optional sum row and a page break. WriteCoverPage adds a
 * chapter, then draws all of its text at fixed coordinates on the writer's direct content, between
 * one BeginText and one EndText. Long values are cut into fixed-length lines. When the project
 * name wraps, every later element is shifted down by 30 points per extra line.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;

namespace PdfReports
{
    internal partial class ReportPdfWriter
    {
        //工程清单表
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDataTableSection(ProjectData m, iTextSharp.text.Chapter parentChapter, ReportDefinition o, PdfDocumentContext w)
        {
            //生成章代码
            w.SetChapterLevel(1);
            // The section sits at level 1 under parentChapter, and everything below is added to it
            // rather than to the document.
            iTextSharp.text.Section section = w.CreateSection(o.ReportChapter, 1, parentChapter);

            //标题
            Paragraph titleParagraph = new Paragraph(o.ReportTitle.Title, w.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            // In iTextSharp, alignment 1 is Element.ALIGN_CENTER.
            titleParagraph.Alignment = 1;
            section.Add(titleParagraph);

            //表格表头字体
            Font fontTableHeader = w.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            //表格内容字体
            Font fontTableContent = w.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);

            // This line uses a fixed 9 pt black font and ignores the fonts set in the report
            // definition. It is followed by m.Mc and m.Bh, which are separated and padded with
            // full-width spaces.
            Phrase phrasePartinfo = new Phrase("工程名称：", w.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk chunk1 = new Chunk(m.Mc + "　　建设单位：" + m.Bh + "　　　　　　　　　　　　 ", w.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            phrasePartinfo.Add(chunk1);

            section.Add(phrasePartinfo);

            // There are nine relative width weights, one per header cell, so every body row must
            // fill exactly nine columns to stay aligned.
            float[] warr = { 1f, 4f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
            //添加列表的表头
            PdfPTable pt1 = w.CreateTable(warr);
            // With one header row, iTextSharp repeats the header row at the top of each page when
            // the table breaks across pages.
            pt1.HeaderRows = 1;
            w.AddCell(pt1, "序号", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "规格或材料类别", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "单位", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "工程量", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "暂估价", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "单价", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "合价", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "综合单价", 1, 1, 1, 5, fontTableHeader, null);
            w.AddCell(pt1, "合计", 1, 1, 1, 5, fontTableHeader, null);

            // iHjje receives the parsed amount of each printed row. Only the rows that get a
            // sequence number are added into iSum.
            decimal iHjje;
            // flag is the running sequence number for the first column. It is read and then
            // incremented on item rows only, never on group rows. For example, two groups with 3
            // and 2 children are numbered 1 to 5 without restarting.
            int flag = 1;
            decimal iSum = 0;
            // A value of -1 means every Row entry is printed. Otherwise only Row entries at the
            // level of the first CodeType "2" entry are printed and summed. For example, if that
            // entry has Level 3, Row entries at Level 2 or 4 are skipped entirely.
            int iShowLevel = -1;
            if (m.ListCsxm.Any(l => l.CodeType == "2"))
            {
                // FirstOrDefault cannot return null here, because Any above has just found a
                // match.
                iShowLevel = m.ListCsxm.Where(l => l.CodeType == "2").FirstOrDefault().Level;
            }
            // Entries whose DataType is neither Width nor Row add no cells.
            foreach (QingBiaoData qbdata in m.ListCsxm)
            {
                //小节
                if (qbdata.DataType == EnumDataType.Width)
                {
                    // A group row has no sequence number. It shows only the unit in column three
                    // and the amount in column six, and its other seven cells are blank so the row
                    // still fills nine columns.
                    w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    w.AddAlignedCell(pt1, qbdata.DicData["Unit"], 1, 1, 0, 5, fontTableContent, "right");
                    w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    // The group's own amount is printed but not added to iSum. The total comes
                    // only from the child rows below.
                    iHjje = qbdata.DicData["Hjje"].ConvertToDecimal();
                    w.AddCell(pt1, qbdata.DicData["Hjje"].ConvertToJe(), 1, 1, 2, 5, fontTableContent);
                    w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    //向下循环找子项
                    foreach (QingBiaoData qbdatachild in qbdata.Children)
                    {
                        // Children are printed whatever their Level is, because the iShowLevel
                        // filter applies only to top-level Row entries.
                        w.AddCell(pt1, (flag++).ToString(), 1, 1, 1, 5, fontTableContent);
                        w.AddCell(pt1, qbdatachild.DicData["BillItemName"], 1, 1, 1, 5, fontTableContent);
                        w.AddAlignedCell(pt1, qbdatachild.DicData["Unit"], 1, 1, 0, 5, fontTableContent, "right");
                        w.AddAlignedCell(pt1, qbdatachild.DicData["PropertyText"], 1, 1, 0, 5, fontTableContent, "right");
                        Decimal zgj = qbdatachild.DicData["Quantity"].ConvertToDecimal();
                        // The quantity is formatted with ConvertToFl and placed in column five.
                        w.AddCell(pt1, qbdatachild.DicData["Quantity"].ConvertToFl(), 1, 1, 2, 5, fontTableContent);
                        //合计金额
                        iHjje = qbdatachild.DicData["Hjje"].ConvertToDecimal();
                        // iSum adds the parsed decimal, not the formatted text. For example,
                        // children with Hjje "10.5" and "20.25" bring iSum to 30.75.
                        iSum += iHjje;
                        w.AddCell(pt1, qbdatachild.DicData["Hjje"].ConvertToJe(), 1, 1, 2, 5, fontTableContent);
                        w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                        w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                        w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    }
                }
                else if (qbdata.DataType == EnumDataType.Row)
                {

                    //单据参加
                    if (iShowLevel == -1 || qbdata.Level == iShowLevel)
                    {
                        // This item row uses the same nine-cell layout as a child row, so both
                        // kinds number and total in the same way.
                        w.AddCell(pt1, (flag++).ToString(), 1, 1, 1, 5, fontTableContent);
                        w.AddCell(pt1, qbdata.DicData["BillItemName"], 1, 1, 1, 5, fontTableContent);
                        w.AddAlignedCell(pt1, qbdata.DicData["Unit"], 1, 1, 0, 5, fontTableContent, "right");
                        w.AddAlignedCell(pt1, qbdata.DicData["PropertyText"], 1, 1, 0, 5, fontTableContent, "right");
                        Decimal zgj = qbdata.DicData["Quantity"].ConvertToDecimal();
                        w.AddCell(pt1, qbdata.DicData["Quantity"].ConvertToFl(), 1, 1, 2, 5, fontTableContent);
                        //合计金额
                        iHjje = qbdata.DicData["Hjje"].ConvertToDecimal();
                        iSum += iHjje;
                        w.AddCell(pt1, qbdata.DicData["Hjje"].ConvertToJe(), 1, 1, 2, 5, fontTableContent);
                        w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                        w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                        w.AddCell(pt1, "", 1, 1, 1, 5, fontTableContent);
                    }

                }
            }

            // When IsPrint is false, iSum is still computed but no sum row is written.
            if (o.ReportTableSum.IsPrint)
            {
                //合计字体
                Font sumContent = w.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                // Only five cells are added in this row, against nine columns. The label cell is
                // the one given 5 instead of 1 in its second argument.
                w.AddCell(pt1, "合计", 1, 5, 1, 5, sumContent, null);
                // The total is rounded to four decimal places with MathRound before ConvertToJe
                // formats it.
                w.AddCell(pt1, WriteCommon.ConvertToJe(WriteCommon.MathRound(iSum, 4).ToString()), 1, 1, 1, 5, sumContent, null);
                w.AddCell(pt1, "", 1, 1, 1, 5, sumContent, null);
                w.AddCell(pt1, "", 1, 1, 1, 5, sumContent, null);
                w.AddCell(pt1, "", 1, 1, 1, 5, sumContent, null);
            }
            // The table is attached to the section only after every row, including the sum row,
            // has been added.
            w.AddTableToSection(pt1, section);

            // iTextSharp's Section.NewPage starts a new page after this section's content, so
            // whatever follows begins on a fresh page.
            section.NewPage();
        }

        //项目信息
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage(XmData m, ReportDefinition o, PdfDocumentContext w)
        {
            //生成章代码
            w.SetChapterLevel(1);
            // The chapter is added to the document first. All text below is drawn on direct
            // content at absolute positions, not placed inside the chapter.
            iTextSharp.text.Chapter chapter = w.CreateChapter(o.ReportChapter, true);
            w.Document.Add(chapter);

            // Direct content coordinates are in points measured from the bottom-left corner of the
            // page, so larger y values sit higher on the page.
            PdfContentByte cb1 = w.Writer.DirectContent;

            // PdfContentByte needs BeginText before any font or text call, and it must be matched
            // by the EndText at the end of this method.
            cb1.BeginText();
            cb1.SetFontAndSize(w.GetBaseFont(), 18);

            #region 页眉之项目名称
            string data = m.Xmxx.Mc;

            int num = 24;
            int item = 0;
            // page is the ceiling of the length divided by num. For example, a 50-character name
            // gives 50/24 = 2, remainder 2, so three lines of 24, 24 and 2 characters. An empty
            // name gives 0 lines, so item stays 0.
            int page = (data.Length % num) == 0 ? (data.Length / num) : (data.Length / num) + 1;

            // The underline is 48 underscores. The last line's underline is wrapped in 《 and 》.
            string undline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < page; i++)
            {
                string temp = "";
                if (i == page - 1)
                {
                    // The last line takes the remainder. When the length divides evenly, it takes
                    // a full num characters instead of zero.
                    temp = data.Substring(i * num, (data.Length % num) != 0 ? data.Length % num : num);
                    undline = "《" + undline + "》";
                }
                else
                {
                    temp = data.Substring(i * num, num);
                    // item grows by 30 for each line except the last. For example, three name
                    // lines give item = 60, which moves the title from y 690 to 630 and pushes
                    // every later field down by the same 60 points.
                    item = item + 30;
                }
                // Each name line is centred 18 points right of the page middle. Lines are 30
                // points apart, and each underline is drawn 2 points below its text.
                cb1.ShowTextAligned(Element.ALIGN_CENTER, temp, (float)(w.Document.PageSize.Width / 2 + 18), 762 - i * 30, 0);
                cb1.ShowTextAligned(Element.ALIGN_CENTER, undline, (float)(w.Document.PageSize.Width / 2 + 18), 760 - i * 30, 0);
            }
            #endregion

            // The title uses the report title's font size but the context's base font, not
            // o.ReportTitle.Font.
            cb1.SetFontAndSize(w.GetBaseFont(), (float)o.ReportTitle.FontSize);
            cb1.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, (float)(w.Document.PageSize.Width / 2 + 18), 690 - item, 0);

            cb1.SetFontAndSize(w.GetBaseFont(), 16);

            #region 项目基本信息
            data = m.Ztbxx.DicData["PartInfoCode"];
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "项目编码", (float)(w.Document.PageSize.Left + 50), 490 - item, 0);
            num = 10;
            // Field values are cut into 10-character lines with the same ceiling rule used for the
            // name.
            page = (data.Length % num) == 0 ? (data.Length / num) : (data.Length / num) + 1;
            undline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < page; i++)
            {
                string temp = "";
                if (i == page - 1)
                {
                    temp = data.Substring(i * num, (data.Length % num) != 0 ? data.Length % num : num);
                }
                else
                {
                    temp = data.Substring(i * num, num);
                }
                // The y position 492 + (page - 1) * 20 - i * 20 puts the last line at 492 and
                // stacks earlier lines above it. For example, 25 characters give lines at 532, 512
                // and 492, each minus item.
                cb1.ShowTextAligned(Element.ALIGN_LEFT, temp, (float)(w.Document.PageSize.Left + 128), (float)(492 + (page - 1) * 20 - (i) * 20) - item, 0);
            }

            data = m.Ztbxx.DicData["PartInfoName"];
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "项目名称", (float)(w.Document.PageSize.Left + 300), 490 - item, 0);
            num = 10;
            page = (data.Length % num) == 0 ? (data.Length / num) : (data.Length / num) + 1;
            undline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < page; i++)
            {
                string temp = "";
                if (i == page - 1)
                {
                    temp = data.Substring(i * num, (data.Length % num) != 0 ? data.Length % num : num);
                }
                else
                {
                    temp = data.Substring(i * num, num);
                }
                cb1.ShowTextAligned(Element.ALIGN_LEFT, temp, (float)(w.Document.PageSize.Left + 390), (float)(492 + (page - 1) * 20 - (i) * 20) - item, 0);
            }

            data = m.Ztbxx.DicData["Partno"];
            // The two label characters are drawn stacked vertically, 20 points apart.
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "标", (float)(w.Document.PageSize.Left + 29), 390 - item, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "段", (float)(w.Document.PageSize.Left + 29), 370 - item, 0);
            num = 10;
            page = (data.Length % num) == 0 ? (data.Length / num) : (data.Length / num) + 1;
            undline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < page; i++)
            {
                string temp = "";
                if (i == page - 1)
                {
                    temp = data.Substring(i * num, (data.Length % num) != 0 ? data.Length % num : num);
                }
                else
                {
                    temp = data.Substring(i * num, num);
                }
                // The value's base line is 372, two points above the lower label character at 370.
                // Extra lines grow upward in the same way as the fields above.
                cb1.ShowTextAligned(Element.ALIGN_LEFT, temp, (float)(w.Document.PageSize.Left + 124), (float)(372 + (page - 1) * 20 - (i) * 20) - item, 0);
            }

            data = m.Ztbxx.DicData["Packageno"];
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "标", (float)(w.Document.PageSize.Left + 300), 390 - item, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "段", (float)(w.Document.PageSize.Left + 300), 370 - item, 0);
            num = 10;
            page = (data.Length % num) == 0 ? (data.Length / num) : (data.Length / num) + 1;
            undline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < page; i++)
            {
                string temp = "";
                if (i == page - 1)
                {
                    temp = data.Substring(i * num, (data.Length % num) != 0 ? data.Length % num : num);
                }
                else
                {
                    temp = data.Substring(i * num, num);
                }
                cb1.ShowTextAligned(Element.ALIGN_LEFT, temp, (float)(w.Document.PageSize.Left + 390), (float)(372 + (page - 1) * 20 - (i) * 20) - item, 0);
            }

            data = m.Ztbxx.DicData["FileName"];
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "文件名称", (float)(w.Document.PageSize.Left + 50), 250 - item, 0);
            num = 10;
            page = (data.Length % num) == 0 ? (data.Length / num) : (data.Length / num) + 1;
            undline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < page; i++)
            {
                string temp = "";
                if (i == page - 1)
                {
                    temp = data.Substring(i * num, (data.Length % num) != 0 ? data.Length % num : num);
                }
                else
                {
                    temp = data.Substring(i * num, num);
                }
                // This block uses the same upward wrapping with a base of 252, beside its label at
                // 250.
                cb1.ShowTextAligned(Element.ALIGN_LEFT, temp, (float)(w.Document.PageSize.Left + 125), (float)(252 + (page - 1) * 20 - (i) * 20) - item, 0);
            }

            data = m.Ztbxx.DicData["Tperson"];
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "编 制 人", (float)(w.Document.PageSize.Left + 320), 250 - item, 0);
            num = 10;
            page = (data.Length % num) == 0 ? (data.Length / num) : (data.Length / num) + 1;
            undline = "".PadLeft(num * 2, '_');

            for (int i = 0; i < page; i++)
            {
                string temp = "";
                if (i == page - 1)
                {
                    temp = data.Substring(i * num, (data.Length % num) != 0 ? data.Length % num : num);
                }
                else
                {
                    temp = data.Substring(i * num, num);
                }
                cb1.ShowTextAligned(Element.ALIGN_LEFT, temp, (float)(w.Document.PageSize.Left + 395), (float)(252 + (page - 1) * 20 - (i) * 20) - item, 0);
            }

            // ycount is subtracted from every y position in this row, and since it holds 0 the row
            // sits at 200 - item.
            int ycount = 0;
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "项目经理", (float)(w.Document.PageSize.Left + 42), 200 - item - ycount, 0);
            string mypersondate = m.Ztbxx.DicData["PartControlPersonDate"];
            // An empty value is printed as blank. Any other value is parsed with
            // Convert.ToDateTime under the current culture, and text that cannot be parsed throws
            // FormatException before anything else is drawn.
            if (mypersondate != "")
            {
                DateTime dt = Convert.ToDateTime(mypersondate);
                // The date is rewritten as year, month and day, each followed by 年, 月 and 日
                // respectively.
                mypersondate = dt.ToString("yyyy年MM月dd日");
            }
            cb1.ShowTextAligned(Element.ALIGN_LEFT, mypersondate, (float)(w.Document.PageSize.Left + 142), 200 - item - ycount, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "编制时间", (float)(w.Document.PageSize.Left + 315), 200 - item - ycount, 0);
            string t3 = m.Ztbxx.DicData["Tdate"];
            if (t3 != "")
            {
                // This uses the same empty check, parse and format as the date above.
                t3 = Convert.ToDateTime(t3).ToString("yyyy年MM月dd日");
            }
            cb1.ShowTextAligned(Element.ALIGN_LEFT, t3, (float)(w.Document.PageSize.Left + 415), 200 - item - ycount, 0);

            //盖标记
            cb1.SetFontAndSize(w.GetBaseFont(), 10);
            // The placeholder marks are drawn at 10 pt and also subtract item, so they move down
            // together with the fields they sit beside.
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "盖章处", (float)(w.Document.PageSize.Left + 172), 480 - item, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "盖章处", (float)(w.Document.PageSize.Left + 440), 480 - item, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "骑缝章", (float)(w.Document.PageSize.Left + 172), 360 - item, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "骑缝章", (float)(w.Document.PageSize.Left + 440), 360 - item, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "[签字章]", (float)(w.Document.PageSize.Left + 138), 240 - item, 0);
            cb1.ShowTextAligned(Element.ALIGN_LEFT, "[签字章]", (float)(w.Document.PageSize.Left + 410), 240 - item, 0);
            #endregion
            // EndText closes the text block opened by BeginText, and it must run after the last
            // ShowTextAligned call.
            cb1.EndText();
        }
    }
}

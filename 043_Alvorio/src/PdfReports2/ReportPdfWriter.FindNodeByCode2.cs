/*
 * Builds parts of a PDF report with iTextSharp: a tree lookup helper, a table-row filler, four
 * writers that turn report data into titled pages with a table, and two writers that draw a cover
 * page at fixed coordinates. The table writers ask ReportRenderer.GetReportData for a
 * List<TableContext>. For each context they add a centred title, label paragraphs, the table
 * through ReportRenderer and an optional right-aligned remark, then end the context with a page
 * break. Chapter variants add their chapter to pdfCommon.PdfDocument after every context; section
 * variants attach a section to the caller's chapter and never add anything to the document
 * themselves. The cover writers open a direct-content text block, wrap long strings into
 * fixed-width lines and shift lower items down by num3 to make room for extra name lines.
 */
namespace PdfReports2
{
    using DataBaseInterFace.Model;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ReportModels;
    using ReportModels2;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using ReportExport;
    using PdfWriting;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Depth-first, pre-order search for the first node whose Mc equals name. NoInlining here
        /// and on the other methods keeps the JIT from inlining them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static QingBiaoData FindNodeByCode2(QingBiaoData node, string name)
        {
            // The node itself is tested before its children, so a match at the root wins. String
            // == is ordinal and case-sensitive, and a null name matches only a node whose Mc is
            // null.
            if (node.Mc == name)
            {
                return node;
            }
            // Children are searched in list order and the first hit in any subtree returns at
            // once. With duplicate Mc values, the one reached first in pre-order is returned: for
            // root→[A→[X], X], the X under A comes back.
            foreach (QingBiaoData data in node.Children)
            {
                QingBiaoData data2 = FindNodeByCode2(data, name);
                if (data2 != null)
                {
                    return data2;
                }
            }
            // null means no node in this subtree has Mc equal to name, so callers must check for
            // it.
            return null;
        }

        /// <summary>
        /// For each name in order, writes one cell per child of parent whose Mc equals that name.
        /// The cell text is the child's DicData[valueKey] passed through WriteCommon.ConvertToJe,
        /// or "" when the key is absent. The fourth AddTableCell argument is 2 for the seven
        /// spanTwo names, 3 for the three spanThree names, 4 for the two spanFour names and 1
        /// otherwise; the other numeric arguments stay 1, 1 and 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteTableRows(string[] names, string spanTwoName1, string spanTwoName2, string spanTwoName3, string spanTwoName4, string spanTwoName5, string spanTwoName6, string spanTwoName7, string spanThreeName1, string spanThreeName2, string spanThreeName3, string spanFourName1, string spanFourName2, string valueKey, QingBiaoData parent, PdfReportWriter writer, PdfPTable table, iTextSharp.text.Font font)
        {
            NameMatchAltFilter ce = new NameMatchAltFilter();
            foreach (string str in names)
            {
                // TargetName is set before the child loop because both the equality tests below
                // and MatchesNameAlt at the end read it.
                ce.TargetName = str;
                foreach (QingBiaoData data in parent.Children)
                {
                    // The groups are tested in the order two, three, four, so a name listed in
                    // more than one group takes the first group's value. When the child's Mc
                    // differs, every later test fails as well, so each child yields at most one
                    // cell.
                    if ((str == spanTwoName1) || (str == spanTwoName2) || (str == spanTwoName3) || (str == spanTwoName4) || (str == spanTwoName5) || (str == spanTwoName6) || (str == spanTwoName7))
                    {
                        if (data.Mc == ce.TargetName)
                        {
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData.ContainsKey(valueKey) ? data.DicData[valueKey] : ""), 1, 2, 1, 5, font, null);
                            // continue skips the generic branch at the end; without it a matched
                            // child would get a second cell with value 1.
                            continue;
                        }
                    }
                    if (((str == spanThreeName1) || (str == spanThreeName2)) || (str == spanThreeName3))
                    {
                        if (data.Mc == ce.TargetName)
                        {
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData.ContainsKey(valueKey) ? data.DicData[valueKey] : ""), 1, 3, 1, 5, font, null);
                            continue;
                        }
                    }
                    if ((str == spanFourName1) || (str == spanFourName2))
                    {
                        if (data.Mc == ce.TargetName)
                        {
                            writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData.ContainsKey(valueKey) ? data.DicData[valueKey] : ""), 1, 4, 1, 5, font, null);
                            continue;
                        }
                    }
                    // This matches only for names outside all three groups. Duplicate children
                    // sharing the same Mc each get their own cell.
                    if (data.Mc == ce.TargetName)
                    {
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData.ContainsKey(valueKey) ? data.DicData[valueKey] : ""), 1, 1, 1, 5, font, null);
                    }
                }
                // After the scan, one empty cell with value 1 is written when no child satisfies
                // MatchesNameAlt for the current TargetName. Any stops at the first child that
                // passes.
                if (!parent.Children.Any(new Func<QingBiaoData, bool>(ce.MatchesNameAlt)))
                {
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
                }
            }
        }

        /// <summary>
        /// Renders the report data fetched for xm into one chapter, repeating title, label
        /// paragraphs, table and remark for every TableContext.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapters(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            List<TableContext> list = ReportRenderer.GetReportData(xm, report) as List<TableContext>;
            pdfCommon.SetChapterLevel(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // This small-title font is used for every label and remark paragraph below.
            iTextSharp.text.Font font = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (TableContext context in list)
            {
                string content = report.ReportTitle.Title;
                // GetRowMap is null-checked before the lookup. When the map has "标题分类", its value
                // is prefixed to the configured title, e.g. "A" + "Title" gives "ATitle";
                // otherwise the title is used alone.
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("标题分类"))
                {
                    content = context.GetRowMap()["标题分类"] + report.ReportTitle.Title;
                }
                // Alignment 1 is iTextSharp's centre alignment. The title font is created again
                // for each context.
                Paragraph paragraph = new Paragraph(content, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor)) {
                    Alignment = 1
                };
                chapter.Add(paragraph);
                chapter.Add(new Paragraph("编号：", font));
                chapter.Add(new Paragraph("项目名称：" + xm.Xmxx.Mc, font));
                chapter.Add(new Paragraph("编号：", font));
                // The table is added after the label paragraphs and before the remark, so it sits
                // between them.
                ReportRenderer.AddChapterTable(report, pdfCommon, context, chapter);
                // The remark appears only when the row map has a "备注" entry; Alignment 2
                // right-aligns it.
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("备注"))
                {
                    Paragraph paragraph2 = new Paragraph("备注：" + context.GetRowMap()["备注"], font) {
                        Alignment = 2
                    };
                    chapter.Add(paragraph2);
                }
                // The same chapter object is added to the document on every iteration. NewPage
                // then puts a page break into it, so the next context starts on a new page.
                pdfCommon.PdfDocument.Add(chapter);
                chapter.NewPage();
            }
        }

        /// <summary>
        /// Section variant for a single ReportData item: content goes into a level-1 section
        /// created under chap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDwgcChapter(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            List<TableContext> list = ReportRenderer.GetReportData(gc, report) as List<TableContext>;
            // When the data is not a List<TableContext>, as gives null and the method writes
            // nothing, not even the section.
            if (list != null)
            {
                pdfCommon.SetChapterLevel(1);
                Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
                iTextSharp.text.Font font = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
                pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
                pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
                foreach (TableContext context in list)
                {
                    string content = report.ReportTitle.Title;
                    if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("标题分类"))
                    {
                        content = context.GetRowMap()["标题分类"] + report.ReportTitle.Title;
                    }
                    Paragraph paragraph = new Paragraph(content, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor)) {
                        Alignment = 1
                    };
                    section.Add(paragraph);
                    section.Add(new Paragraph("编号：", font));
                    // The second label uses gc.Mc, where WriteReportChapters uses xm.Xmxx.Mc.
                    section.Add(new Paragraph("工程段名称：" + gc.Mc, font));
                    section.Add(new Paragraph("编号：", font));
                    ReportRenderer.AddSectionTable(report, pdfCommon, context, section);
                    if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("备注"))
                    {
                        Paragraph paragraph2 = new Paragraph("备注：" + context.GetRowMap()["备注"], font) {
                            Alignment = 2
                        };
                        section.Add(paragraph2);
                    }
                    // Every context ends with a page break inside the section, the last one
                    // included.
                    section.NewPage();
                }
            }
        }

        /// <summary>
        /// Like WriteReportChapters, but the label block depends on the "结论" entry of the row map
        /// instead of being fixed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePDFXm_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            List<TableContext> list = ReportRenderer.GetReportData(xm, report) as List<TableContext>;
            pdfCommon.SetChapterLevel(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            iTextSharp.text.Font font = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (TableContext context in list)
            {
                string content = report.ReportTitle.Title;
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("标题分类"))
                {
                    content = context.GetRowMap()["标题分类"] + report.ReportTitle.Title;
                }
                Paragraph paragraph = new Paragraph(content, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor)) {
                    Alignment = 1
                };
                chapter.Add(paragraph);
                // With a "结论" entry, three paragraphs are written: the label, the value, then the
                // label again. Without it, only the label is written.
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("结论"))
                {
                    chapter.Add(new Paragraph("结论：", font));
                    chapter.Add(new Paragraph(context.GetRowMap()["结论"], font));
                    chapter.Add(new Paragraph("结论：", font));
                }
                else
                {
                    chapter.Add(new Paragraph("结论：", font));
                }
                ReportRenderer.AddChapterTable(report, pdfCommon, context, chapter);
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("备注"))
                {
                    Paragraph paragraph2 = new Paragraph("备注：" + context.GetRowMap()["备注"], font) {
                        Alignment = 2
                    };
                    chapter.Add(paragraph2);
                }
                pdfCommon.PdfDocument.Add(chapter);
                chapter.NewPage();
            }
        }

        /// <summary>
        /// Section version of WritePDFXm_JALRIREN, writing the data for gc under chap.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WritePDF_JALRIREN(XmData xm, ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // GetReportDataArgs is set on the shared report before GetReportData, so that call
            // sees xm.Xmxx.Mc followed by "_". The value stays on report after this method
            // returns.
            report.GetReportDataArgs = xm.Xmxx.Mc + "_";
            List<TableContext> list = ReportRenderer.GetReportData(gc, report) as List<TableContext>;
            pdfCommon.SetChapterLevel(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            iTextSharp.text.Font font = pdfCommon.CreateFont(report.ReportSmallTitle.Font, report.ReportSmallTitle.FontSize, report.ReportSmallTitle.FontStyle, report.ReportSmallTitle.FontColor);
            pdfCommon.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
            foreach (TableContext context in list)
            {
                string content = report.ReportTitle.Title;
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("标题分类"))
                {
                    content = context.GetRowMap()["标题分类"] + report.ReportTitle.Title;
                }
                Paragraph paragraph = new Paragraph(content, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor)) {
                    Alignment = 1
                };
                section.Add(paragraph);
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("结论"))
                {
                    section.Add(new Paragraph("结论：", font));
                    section.Add(new Paragraph(context.GetRowMap()["结论"], font));
                    section.Add(new Paragraph("结论：", font));
                }
                else
                {
                    section.Add(new Paragraph("结论：", font));
                }
                ReportRenderer.AddSectionTable(report, pdfCommon, context, section);
                if ((context.GetRowMap() != null) && context.GetRowMap().ContainsKey("备注"))
                {
                    Paragraph paragraph2 = new Paragraph("备注：" + context.GetRowMap()["备注"], font) {
                        Alignment = 2
                    };
                    section.Add(paragraph2);
                }
                section.NewPage();
            }
        }

        /// <summary>
        /// Draws a cover straight onto the content stream at absolute coordinates, with the origin
        /// bottom-left and y growing upward: a wrapped name with underscore lines, the title, two
        /// labelled wrapped fields, a date and two small labels. The chapter is added to the
        /// document before drawing and has no content of its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZBCover_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetChapterLevel(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);
            // All drawing sits between BeginText and EndText, and font and size are set before any
            // ShowTextAligned.
            PdfContentByte directContent = pdfCommon.Writer.DirectContent;
            directContent.BeginText();
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 18f);
            string text = xm.Xmxx.Mc;
            // The name wraps every 25 characters, and num4 is the line count, i.e. the length
            // divided by 25 and rounded up. A 60-character name gives num4 = 3, with lines of 25,
            // 25 and 10 characters. An empty name draws no lines and leaves num3 at 0.
            int length = 0x19;
            // num3 gains 20 points for each name line after the first and is subtracted from every
            // later y. The 60-character name gives num3 = 40, pushing the rest of the cover 40
            // points down.
            int num3 = 0;
            int num4 = ((text.Length % length) == 0) ? (text.Length / length) : ((text.Length / length) + 1);
            // Fifty underscores are drawn under each name line. In the last iteration they are
            // wrapped in parentheses, which happens only once.
            string str2 = "".PadLeft(length * 2, '_');
            for (int i = 0; i < num4; i++)
            {
                string str3 = "";
                if (i == (num4 - 1))
                {
                    // The last chunk takes length % 25 characters, or a full 25 when the length is
                    // an exact multiple, so Substring never runs past the end.
                    str3 = text.Substring(i * length, ((text.Length % length) != 0) ? (text.Length % length) : length);
                    str2 = "(" + str2 + ")";
                }
                else
                {
                    str3 = text.Substring(i * length, length);
                    num3 += 20;
                }
                // Alignment 1 centres the text on x, which is 18 points right of the page centre.
                // Name lines sit at y 762, 732, 702 and so on, with the underscores 2 points
                // lower.
                directContent.ShowTextAligned(1, str3, (pdfCommon.PdfDocument.PageSize.Width / 2f) + 18f, 762 - (i * 30), 0f);
                directContent.ShowTextAligned(1, str2, (pdfCommon.PdfDocument.PageSize.Width / 2f) + 18f, 760 - (i * 30), 0f);
            }
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), (float) report.ReportTitle.FontSize);
            // The title sits at 580 minus num3, so each extra name line moves it down 20.
            directContent.ShowTextAligned(1, report.ReportTitle.Title, (pdfCommon.PdfDocument.PageSize.Width / 2f) + 18f, 580 - num3, 0f);
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 16f);
            text = xm.Ztbxx.DicData["主管部门及责任人"];
            directContent.ShowTextAligned(0, "单位工程名称：", 50f, (pdfCommon.PdfDocument.PageSize.Height - 430f) - num3, 0f);
            // Field values wrap every 24 characters and are left-aligned at x 160, beside labels
            // at x 50.
            length = 0x18;
            num4 = ((text.Length % length) == 0) ? (text.Length / length) : ((text.Length / length) + 1);
            str2 = "".PadLeft(length * 2, '_');
            for (int j = 0; j < num4; j++)
            {
                string str4 = "";
                if (j == (num4 - 1))
                {
                    str4 = text.Substring(j * length, ((text.Length % length) != 0) ? (text.Length % length) : length);
                }
                else
                {
                    str4 = text.Substring(j * length, length);
                }
                // The first line is raised by (num4-1)*20 and each following line drops 20, so the
                // last line always sits at Height-428-num3, 2 points above its label, and extra
                // lines stack upward. A 50-character value gives 3 lines at offsets +40, +20 and
                // 0.
                directContent.ShowTextAligned(0, str4, 160f, (((pdfCommon.PdfDocument.PageSize.Height - 0x1ac) + ((num4 - 1) * 0x14)) - (j * 20)) - num3, 0f);
            }
            text = xm.Ztbxx.DicData["召开地址"];
            directContent.ShowTextAligned(0, "单位工程编号：", 50f, (pdfCommon.PdfDocument.PageSize.Height - 550f) - num3, 0f);
            length = 0x18;
            num4 = ((text.Length % length) == 0) ? (text.Length / length) : ((text.Length / length) + 1);
            str2 = "".PadLeft(length * 2, '_');
            for (int k = 0; k < num4; k++)
            {
                string str4 = "";
                if (k == (num4 - 1))
                {
                    str4 = text.Substring(k * length, ((text.Length % length) != 0) ? (text.Length % length) : length);
                }
                else
                {
                    str4 = text.Substring(k * length, length);
                }
                // Same stacking for the second field, ending at Height-548-num3 against its label
                // at Height-550-num3.
                directContent.ShowTextAligned(0, str4, 160f, (((pdfCommon.PdfDocument.PageSize.Height - 0x224) + ((num4 - 1) * 0x14)) - (k * 20)) - num3, 0f);
            }
            text = xm.Ztbxx.DicData["单位名称及印章"];
            // A non-empty value is parsed with Convert.ToDateTime, which throws FormatException
            // when the text cannot be read as a date, and is rewritten as yyyy-MM-dd. An empty
            // value is drawn as an empty string.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString("yyyy-MM-dd");
            }
            // Centred on the exact page centre, without the 18-point shift used for the name and
            // title.
            directContent.ShowTextAligned(1, text, pdfCommon.PdfDocument.PageSize.Width / 2f, (pdfCommon.PdfDocument.PageSize.Height - 0x262) - num3, 0f);
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
            // Both 10-point labels start 20 points left of centre and move down with num3 like
            // everything else.
            directContent.ShowTextAligned(0, "施工项目部", (pdfCommon.PdfDocument.PageSize.Width / 2f) - 20f, (pdfCommon.PdfDocument.PageSize.Height - 450f) - num3, 0f);
            directContent.ShowTextAligned(0, "监理项目部", (pdfCommon.PdfDocument.PageSize.Width / 2f) - 20f, (pdfCommon.PdfDocument.PageSize.Height - 570f) - num3, 0f);
            directContent.EndText();
        }

        /// <summary>
        /// Same layout as WriteZBCover_JALRIREN with one field, but the name lines here step down 20
        /// points instead of 30. num3 still adds 20 per extra line, so the title and field keep the
        /// same gap to the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover_JALRIREN(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // Only one field is drawn, with its last line at Height-588-num3. A 30-character value
            // makes two lines, at Height-568-num3 and Height-588-num3.
            pdfCommon.SetChapterLevel(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);
            PdfContentByte directContent = pdfCommon.Writer.DirectContent;
            directContent.BeginText();
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 18f);
            string text = xm.Xmxx.Mc;
            int length = 0x19;
            int num3 = 0;
            int num4 = ((text.Length % length) == 0) ? (text.Length / length) : ((text.Length / length) + 1);
            string str2 = "".PadLeft(length * 2, '_');
            for (int i = 0; i < num4; i++)
            {
                string str3 = "";
                if (i == (num4 - 1))
                {
                    str3 = text.Substring(i * length, ((text.Length % length) != 0) ? (text.Length % length) : length);
                    str2 = "(" + str2 + ")";
                }
                else
                {
                    str3 = text.Substring(i * length, length);
                    num3 += 20;
                }
                directContent.ShowTextAligned(1, str3, (pdfCommon.PdfDocument.PageSize.Width / 2f) + 18f, 762 - (i * 20), 0f);
                directContent.ShowTextAligned(1, str2, (pdfCommon.PdfDocument.PageSize.Width / 2f) + 18f, 760 - (i * 20), 0f);
            }
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), (float) report.ReportTitle.FontSize);
            directContent.ShowTextAligned(1, report.ReportTitle.Title, (pdfCommon.PdfDocument.PageSize.Width / 2f) + 18f, 580 - num3, 0f);
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 16f);
            text = xm.Ztbxx.DicData["单位名称"];
            directContent.ShowTextAligned(0, "单位名称及印章：", 50f, (pdfCommon.PdfDocument.PageSize.Height - 590f) - num3, 0f);
            length = 0x18;
            num4 = ((text.Length % length) == 0) ? (text.Length / length) : ((text.Length / length) + 1);
            str2 = "".PadLeft(length * 2, '_');
            for (int j = 0; j < num4; j++)
            {
                string str4 = "";
                if (j == (num4 - 1))
                {
                    str4 = text.Substring(j * length, ((text.Length % length) != 0) ? (text.Length % length) : length);
                }
                else
                {
                    str4 = text.Substring(j * length, length);
                }
                directContent.ShowTextAligned(0, str4, 160f, (((pdfCommon.PdfDocument.PageSize.Height - 588f) + ((num4 - 1) * 0x14)) - (j * 20)) - num3, 0f);
            }
            directContent.SetFontAndSize(pdfCommon.LoadBaseFont(), 10f);
            // The single small label sits at Height-610-num3, 20 points below the field's label.
            directContent.ShowTextAligned(0, "施工项目部", (pdfCommon.PdfDocument.PageSize.Width / 2f) - 20f, (pdfCommon.PdfDocument.PageSize.Height - 610f) - num3, 0f);
            directContent.EndText();
        }
    }
}

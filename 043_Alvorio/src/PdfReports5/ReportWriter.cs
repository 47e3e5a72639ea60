/*
 * Lays out parts of an iTextSharp PDF report through a PdfReportWriter, in two styles. The section
 * methods fetch rows from ReportRenderer.GetReportData and open a level-1 section under the
 * caller's chapter. For each TableContext they add styled paragraphs around a table from
 * ReportRenderer.AddSectionTable, so page breaks follow the text flow. The page methods add a new
 * chapter and then place text at fixed coordinates on writer.Writer.DirectContent. A running
 * offset moves lower rows down when a wrapped name needs extra lines. Fonts and titles come from
 * the ReportEntry, and project values come from XmData.Xmxx and XmData.Ztbxx by keys returned from
 * NativeCryptoHelper.DecryptPayloadText.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using ReportModels;
using ReportModels2;
using ReportExport;
using PdfWriting;
using Resources;
namespace PdfReports5
{
    /// <summary>
    /// Holder for the layout methods; each one writes into the PdfReportWriter it is given and
    /// keeps no state between calls.
    /// </summary>
    class ReportWriter
    {
        /// <summary>
        /// Adds one section under chapter with a centred title, then for each row a centred
        /// heading, a label-plus-value phrase, the row's table and two trailing paragraphs. The
        /// cast uses 'as', so if GetReportData returns anything other than a
        /// List&lt;TableContext&gt;, rows is null and the foreach throws NullReferenceException.
        /// Row-map keys are indexed without the ContainsKey check that AddItemPages makes, so every
        /// row must supply them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void AddItemSection(ReportData reportData, iTextSharp.text.Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            List<TableContext> rows = ReportRenderer.GetReportData(reportData, entry) as List<TableContext>;
            writer.SetLevel(1);

            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);

            // Alignment 1 is iTextSharp's Element.ALIGN_CENTER; the title font is built from the
            // four ReportTitle settings.
            Paragraph paragraph = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            section.Add(paragraph);

            // All per-row text below shares smallTitleFont, built once rather than once per row.
            Font smallTitleFont = writer.CreateFont(entry.ReportSmallTitle.Font, entry.ReportSmallTitle.FontSize, entry.ReportSmallTitle.FontStyle, entry.ReportSmallTitle.FontColor);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            foreach (TableContext data in rows)
            {
                // Reuses the paragraph variable; the heading text is the row-map value under the
                // first key, centred like the title.
                paragraph = new Paragraph(data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(12252)], smallTitleFont);
                paragraph.Alignment = 1;
                section.Add(paragraph);

                // The Phrase holds fixed text and the Chunk appends the row's value in the same
                // font, so the two render as one run of text.
                Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(56110), smallTitleFont);
                Chunk chunk = new Chunk(data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(12214)], smallTitleFont);
                phrase.Add(chunk);
                section.Add(phrase);

                // Called after the heading and before the trailing paragraphs, so whatever it adds
                // to section sits between them.
                ReportRenderer.AddSectionTable(entry, writer, data, section);

                // Fixed text concatenated with a row value; the next paragraph prints a second row
                // value with nothing in front of it.
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(56124) + data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(27984)], smallTitleFont));
                section.Add(new Paragraph(data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(27996)], smallTitleFont));
            }
            // One page break after the last row, not one per row, so rows run on continuously and
            // the next part starts on a fresh page; with no rows the section holds only the title.
            section.NewPage();
        }

        /// <summary>
        /// Same layout as AddItemSection; the only difference is the heading text, which gets a
        /// fixed suffix appended.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void AddItemSectionWithSuffix(ReportData reportData, iTextSharp.text.Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            List<TableContext> rows = ReportRenderer.GetReportData(reportData, entry) as List<TableContext>;
            writer.SetLevel(1);

            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);

            Paragraph paragraph = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            section.Add(paragraph);

            Font smallTitleFont = writer.CreateFont(entry.ReportSmallTitle.Font, entry.ReportSmallTitle.FontSize, entry.ReportSmallTitle.FontStyle, entry.ReportSmallTitle.FontColor);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            foreach (TableContext data in rows)
            {
                // The suffix is the text DecryptPayloadText(14458) returns, the same text that
                // closes the underline on the cover pages.
                paragraph = new Paragraph(data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(14458), smallTitleFont);
                paragraph.Alignment = 1;
                section.Add(paragraph);

                Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(56110), smallTitleFont);
                Chunk chunk = new Chunk(data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(12214)], smallTitleFont);
                phrase.Add(chunk);
                section.Add(phrase);

                ReportRenderer.AddSectionTable(entry, writer, data, section);

                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(56124) + data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(27984)], smallTitleFont));
                section.Add(new Paragraph(data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(27996)], smallTitleFont));
            }
            section.NewPage();
        }

        /// <summary>
        /// Adds a section in which every row starts with a four-paragraph project block before its
        /// table. The block is the same fixed text, a labelled project value, the labelled project
        /// name, and that fixed text again. The block comes from projectData, not the row, so it
        /// repeats unchanged for each row. projectData.Xmxx.DicData is indexed directly, so it must
        /// hold the looked-up key.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void AddDocumentRecordSection(XmData projectData, ReportData reportData, iTextSharp.text.Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            List<TableContext> rows = ReportRenderer.GetReportData(reportData, entry) as List<TableContext>;
            writer.SetLevel(1);

            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);

            Paragraph paragraph = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            paragraph.Alignment = 1;
            section.Add(paragraph);


            Font smallTitleFont = writer.CreateFont(entry.ReportSmallTitle.Font, entry.ReportSmallTitle.FontSize, entry.ReportSmallTitle.FontStyle, entry.ReportSmallTitle.FontColor);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            // Every row repeats the block and its table with no page break between rows; the only
            // break comes after the loop.
            foreach (TableContext data in rows)
            {
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), smallTitleFont));
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(56136) + projectData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(11494)], smallTitleFont));
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + projectData.Xmxx.Mc, smallTitleFont));
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), smallTitleFont));

                ReportRenderer.AddSectionTable(entry, writer, data, section);
            }
            section.NewPage();
        }

        /// <summary>
        /// Gives each row its own page with a title, the project block used by
        /// AddDocumentRecordSection, the row's table and an optional right-aligned footer, followed
        /// by a page break. Unlike the other section methods there is no section-wide title; the
        /// title is rebuilt per row. A page break also follows the last row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void AddItemPages(XmData projectData, ReportData reportData, iTextSharp.text.Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            List<TableContext> rows = ReportRenderer.GetReportData(reportData, entry) as List<TableContext>;
            writer.SetLevel(1);

            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);

            Font smallTitleFont = writer.CreateFont(entry.ReportSmallTitle.Font, entry.ReportSmallTitle.FontSize, entry.ReportSmallTitle.FontStyle, entry.ReportSmallTitle.FontColor);
            Font headerFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            foreach (TableContext data in rows)
            {
                // The default title is the entry's. When the row map exists and holds the prefix
                // key, its value is put in front, so prefix "P" and title "T" give "PT".
                string title = entry.ReportTitle.Title;
                if (data.GetRowMap() != null && data.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28960)))
                {
                    title = data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28960)] + entry.ReportTitle.Title;
                }

                // The title font is rebuilt for every row from the same settings.
                Paragraph titleParagraph = new Paragraph(title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
                titleParagraph.Alignment = 1;
                section.Add(titleParagraph);

                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), smallTitleFont));
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(56136) + projectData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(11494)], smallTitleFont));
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(20544) + projectData.Xmxx.Mc, smallTitleFont));
                section.Add(new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864), smallTitleFont));

                ReportRenderer.AddSectionTable(entry, writer, data, section);

                // The footer appears only when the row map has its key. It is prefixed with the
                // fixed text that brackets the project block, and Alignment 2 is ALIGN_RIGHT.
                if (data.GetRowMap() != null && data.GetRowMap().ContainsKey(NativeCryptoHelper.DecryptPayloadText(28978)))
                {
                    Paragraph footerParagraph = new Paragraph(NativeCryptoHelper.DecryptPayloadText(15864) + data.GetRowMap()[NativeCryptoHelper.DecryptPayloadText(28978)], smallTitleFont);
                    footerParagraph.Alignment = 2;
                    section.Add(footerParagraph);
                }
                // Inside the loop, unlike AddItemSection, so each row starts on a fresh page.
                section.NewPage();
            }
        }

        /// <summary>
        /// Draws the cover page by absolute positioning: the project name in 18-character lines,
        /// each with an underline, then the title, one labelled project value, label/value rows and
        /// a signing date at fixed heights. Small notes go in a right-hand column. Positions are
        /// PDF points measured up from the page bottom. Every row below the name subtracts offset,
        /// which grows by 10 for each name line after the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WriteCoverPage(XmData projectData, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetLevel(1);
            iTextSharp.text.Chapter chapter = writer.CreateChapter(entry.ReportChapter, true); //封面
            // The chapter is added before any drawing; the text below goes onto the direct content
            // of the document's current page.
            writer.PdfDocument.Add(chapter);

            //内容1
            PdfContentByte content = writer.Writer.DirectContent;//(内容层)
            content.BeginText();
            // 23-point font for the project name; each later block resets the size with
            // SetFontAndSize while the base font stays the same.
            content.SetFontAndSize(writer.LoadBaseFont(), 23);

            string text = projectData.Xmxx.Mc;

            // Worked example: a 40-character name gives lineCount 3, since 40 % 18 = 4 and the
            // count is 40 / 18 + 1. That makes lines of 18, 18 and 4 characters and an offset of
            // 20. An empty name gives lineCount 0, draws nothing and leaves offset at 0. A null
            // name throws on Length.
            int lineLength = 18;
            int offset = 0;
            int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            // 36 underscores, twice the line length, drawn under every name line.
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    // The last line takes the remainder, or a full 18 when the length divides
                    // evenly, so Substring never runs past the end. Only the last underline is
                    // wrapped with extra text on both sides.
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    underline = NativeCryptoHelper.DecryptPayloadText(14446) + underline + NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    // Only non-last lines add to offset, so a one-line name leaves the rest of the
                    // page at its base heights.
                    offset += 10;
                }

                // Mode 1 is PdfContentByte.ALIGN_CENTER. Each line sits 40 points below the
                // previous one, starting at y 762, and its underline is drawn 2 points lower on
                // the same centre.
                content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2 - 18, 762 - i * 40, 0);
                content.ShowTextAligned(1, underline, writer.PdfDocument.PageSize.Width / 2 - 18, 760 - i * 40, 0);
            }

            content.SetFontAndSize(writer.LoadBaseFont(), entry.ReportTitle.FontSize);
            // The title is centred 18 points right of the page middle, while the name is 18 points
            // left of it.
            content.ShowTextAligned(1, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2 + 18, 610 - offset, 0);

            content.SetFontAndSize(writer.LoadBaseFont(), 12);
            content.ShowTextAligned(1, NativeCryptoHelper.DecryptPayloadText(56150),
 writer.PdfDocument.PageSize.Width / 2 - 18, 550 - offset, 0);

            // The value is drawn at a fixed x of Left + 325 and 2 points above its label's
            // baseline, the same 2-point lift used for values throughout these pages.
            text = projectData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(11494)];
            content.ShowTextAligned(1, text, writer.PdfDocument.PageSize.Left + 325, 552 - offset, 0);


            content.SetFontAndSize(writer.LoadBaseFont(), 16);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56272),
  writer.PdfDocument.PageSize.Left + 35, 460 - offset, 0);
            text = projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)];
            // Values longer than 10 characters are split: the first 10 go 20 points higher at 482
            // and the remainder at 462, with no further wrapping. For example, 14 characters give
            // a 10-character line above a 4-character line.
            if (text.Length <= 10)
            {
                content.ShowTextAligned(0, text, writer.PdfDocument.PageSize.Left + 150, 462 - offset, 0);
            }
            else
            {
                content.ShowTextAligned(0, text.Substring(0, 10), writer.PdfDocument.PageSize.Left + 150, 482 - offset, 0);
                content.ShowTextAligned(0, text.Substring(10), writer.PdfDocument.PageSize.Left + 150, 462 - offset, 0);
            }
            // Left-aligned (mode 0) labels at x 35 or 29, with their values at Left + 200.
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20176), writer.PdfDocument.PageSize.Left + 35, 380 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56356), writer.PdfDocument.PageSize.Left + 29, 360 - offset, 0);
            content.ShowTextAligned(0, projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33348)], writer.PdfDocument.PageSize.Left + 200, 362 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56432), writer.PdfDocument.PageSize.Left + 35, 250 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56454), writer.PdfDocument.PageSize.Left + 29, 230 - offset, 0);
            content.ShowTextAligned(0, "", writer.PdfDocument.PageSize.Left + 200, 232 - offset, 0);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56530),
 writer.PdfDocument.PageSize.Left + 35, 130 - offset, 0);

            // The date must be empty or have at least three dash-separated parts. Split runs
            // before the empty check, but its result is only read in the non-empty branch. A value
            // with fewer than three parts throws IndexOutOfRangeException when dateParts is
            // indexed.
            string signDate = projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            string[] dateParts = signDate.Split('-');
            if (signDate.Length == 0)
            {
                // An empty date still prints the format text, with its three slots left blank.
                string emptyDateText = string.Format(NativeCryptoHelper.DecryptPayloadText(56596), "", "", "");
                content.ShowTextAligned(0, emptyDateText,
 writer.PdfDocument.PageSize.Left + 35, 50 - offset, 0);
            }
            else
            {
                string dateText = string.Format(NativeCryptoHelper.DecryptPayloadText(56596), dateParts[0], dateParts[1], dateParts[2]);
                content.ShowTextAligned(0, dateText,
 writer.PdfDocument.PageSize.Left + 35, 50 - offset, 0);
            }
            // 10-point notes in a right-hand column at Left + 380, on the same heights as the
            // label rows at 460, 360, 230 and 130 minus offset; two of them use the same text.
            content.SetFontAndSize(writer.LoadBaseFont(), 10);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Left + 380, 460 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56644), writer.PdfDocument.PageSize.Left + 380, 360 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56644), writer.PdfDocument.PageSize.Left + 380, 230 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56662), writer.PdfDocument.PageSize.Left + 370, 130 - offset, 0);
            // Closes the text block opened by BeginText; the two must stay paired on the content
            // layer.
            content.EndText();
        }
        /// <summary>
        /// Variant cover page with the same name wrapping. It moves the rest of the page down by 20
        /// per extra name line, plus a further 30 after the title. It also wraps a second project
        /// value into 15-character lines and places the date at 120 instead of 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WriteAlternateCoverPage(XmData projectData, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetLevel(1);
            iTextSharp.text.Chapter chapter = writer.CreateChapter(entry.ReportChapter, true); //封面
            writer.PdfDocument.Add(chapter);

            //内容1
            PdfContentByte content = writer.Writer.DirectContent;//(内容层)
            content.BeginText();
            content.SetFontAndSize(writer.LoadBaseFont(), 23);

            string text = projectData.Xmxx.Mc;

            int lineLength = 18;
            int offset = 0;
            int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    underline = NativeCryptoHelper.DecryptPayloadText(14446) + underline + NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    // 20 per extra line here, double the step WriteCoverPage uses.
                    offset += 20;
                }

                // Name and underline are centred 18 points right of the page middle, the opposite
                // side from WriteCoverPage.
                content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2 + 18, 762 - i * 40, 0);
                content.ShowTextAligned(1, underline, writer.PdfDocument.PageSize.Width / 2 + 18, 760 - i * 40, 0);
            }

            content.SetFontAndSize(writer.LoadBaseFont(), entry.ReportTitle.FontSize);
            content.ShowTextAligned(1, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2 + 18, 580 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 12);
            // Added after the title is drawn, so the title stays at 580 - offset while every later
            // row drops another 30 points; for a one-line name the label lands at 520.
            offset += 30;
            content.ShowTextAligned(1, NativeCryptoHelper.DecryptPayloadText(56688),
 writer.PdfDocument.PageSize.Width / 2 - 18, 550 - offset, 0);
            text = projectData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(11494)];
            content.ShowTextAligned(1, text, writer.PdfDocument.PageSize.Left + 315, 552 - offset, 0);

            content.SetFontAndSize(writer.LoadBaseFont(), 16);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56802),
 writer.PdfDocument.PageSize.Left + 35, 460 - offset, 0);

            text = projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20018)];
            lineLength = 15;
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2 - 15, writer.PdfDocument.PageSize.Height - 378 + (lineCount - 1) * 20 - i * 20 - offset, 0);
            }

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56898), writer.PdfDocument.PageSize.Left + 35, 380 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56920), writer.PdfDocument.PageSize.Left + 29, 360 - offset, 0);
            content.ShowTextAligned(0, projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20162)], writer.PdfDocument.PageSize.Left + 180, 362 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57014), writer.PdfDocument.PageSize.Left + 35, 250 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57036), writer.PdfDocument.PageSize.Left + 35, 230 - offset, 0);

            // Same date rule as WriteCoverPage: empty, or at least three dash-separated parts.
            string signDate = projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            string[] dateParts = signDate.Split('-');
            if (signDate.Length == 0)
            {
                string emptyDateText = string.Format(NativeCryptoHelper.DecryptPayloadText(56596), "", "", "");
                content.ShowTextAligned(0, emptyDateText, writer.PdfDocument.PageSize.Left + 35, 120 - offset, 0);
            }
            else
            {
                string dateText = string.Format(NativeCryptoHelper.DecryptPayloadText(56596), dateParts[0], dateParts[1], dateParts[2]);
                content.ShowTextAligned(0, dateText, writer.PdfDocument.PageSize.Left + 35, 120 - offset, 0);
            }
            // The notes sit at Left + 430, 440 and 380, unlike WriteCoverPage's single column at
            // Left + 380.
            content.SetFontAndSize(writer.LoadBaseFont(), 10);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Left + 430, 460 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56644), writer.PdfDocument.PageSize.Left + 440, 345 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(56662), writer.PdfDocument.PageSize.Left + 380, 230 - offset, 0);
            content.EndText();
        }

        /// <summary>
        /// Draws the amount page: a title near the top, then the project name wrapped at 25
        /// characters with a first-line label and a continuation label. Label/value rows follow for
        /// a project value, the stored amount and its converted text, and a wrapped value, ending
        /// with a signing date. All heights are measured down from the page height and shifted by
        /// offset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WriteAmountPage(XmData projectData, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetLevel(1);
            // Same chapter-then-draw order as the cover pages; the title here is drawn once, with
            // no underline or wrapping.
            iTextSharp.text.Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
            writer.PdfDocument.Add(chapter);

            //内容2        
            PdfContentByte content = writer.Writer.DirectContent;//(内容层)
            content.BeginText();
            content.SetFontAndSize(writer.LoadBaseFont(), entry.ReportTitle.FontSize);
            content.ShowTextAligned(0, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2 - 50, writer.PdfDocument.PageSize.Height - 50, 0);

            content.SetFontAndSize(writer.LoadBaseFont(), 16);

            string text = projectData.Xmxx.Mc;

            int offset = 0;
            int lineLength = 25;
            // Unlike the cover pages, offset grows by 20 for every name line, including the last.
            // A 30-character name (2 lines) gives offset 40, and its first line sits at Height -
            // 180. An empty name draws neither the text nor its label.
            int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;

            string amountText;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    offset += 20;

                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    offset += 20;

                }
                // The first line gets one label and later lines another, both at x 50, while the
                // name text starts at x 130, two points higher.
                if (i == 0)
                {
                    content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33912),
 50, writer.PdfDocument.PageSize.Height - 160 - offset, 0);
                }
                else
                {
                    content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(33784),
 50, writer.PdfDocument.PageSize.Height - 160 - offset, 0);
                }

                content.ShowTextAligned(0, line, 130, writer.PdfDocument.PageSize.Height - 158 - offset, 0);
            }

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57112), 50, writer.PdfDocument.PageSize.Height - 210 - offset, 0);
            // The project value is drawn at x 180, 2 points above its label.
            content.ShowTextAligned(0, projectData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(11494)], 180, writer.PdfDocument.PageSize.Height - 208 - offset, 0);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(34032), 50, writer.PdfDocument.PageSize.Height - 310 - offset, 0);
            content.ShowTextAligned(0, projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)], 180, writer.PdfDocument.PageSize.Height - 308 - offset, 0);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(34148), 50, writer.PdfDocument.PageSize.Height - 340 - offset, 0);
            // An empty amount counts as zero; other non-numeric text throws, so that field must
            // hold a number before this page is written. The same field is also printed raw above.
            amountText = Alvorio.CreatePdf.WriteCommon.MoneyChange(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)]));
            content.ShowTextAligned(0, amountText, 180, writer.PdfDocument.PageSize.Height - 338 - offset, 0);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57232), 50, writer.PdfDocument.PageSize.Height - 420 - offset, 0);
            // Same upward stacking as the alternate cover page, anchored at Height - 418 - offset.
            text = projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20018)];
            lineLength = 15;
            lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                }
                content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2 - 15, writer.PdfDocument.PageSize.Height - 418 + (lineCount - 1) * 20 - i * 20 - offset, 0);
            }

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20176), 50, writer.PdfDocument.PageSize.Height - 500 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57336), 50, writer.PdfDocument.PageSize.Height - 520 - offset, 0);
            content.ShowTextAligned(0, projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20162)], 180, writer.PdfDocument.PageSize.Height - 518 - offset, 0);



            // Non-empty dates are parsed with Convert.ToDateTime under the current culture and
            // reprinted with a fixed format string; text it cannot parse throws FormatException.
            // An empty date is appended as-is, leaving just the label.
            string signDate = projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            if (signDate != "")
            {
                signDate = Convert.ToDateTime(signDate).ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            string signText = NativeCryptoHelper.DecryptPayloadText(38330) + signDate;
            content.ShowTextAligned(0, signText, 50, writer.PdfDocument.PageSize.Height - 600 - offset, 0);
            content.SetFontAndSize(writer.LoadBaseFont(), 10);
            // Two 10-point notes at Width / 2 + 175, beside the wrapped value and the row below
            // it.
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20482), writer.PdfDocument.PageSize.Width / 2 + 175, writer.PdfDocument.PageSize.Height - 422 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(20498), writer.PdfDocument.PageSize.Width / 2 + 175, writer.PdfDocument.PageSize.Height - 522 - offset, 0);

            content.EndText();
        }
        /// <summary>
        /// Draws a summary page: the name wrapped at 20 characters with 40-underscore underlines
        /// centred on the page, then a title. Label/value rows follow for project values, the
        /// stored amount and the amount converted to text, with a signing date at the bottom.
        /// offset grows by 20 per extra name line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public static void WriteContractSummaryPage(XmData projectData, ReportEntry entry, PdfReportWriter writer)
        {
            writer.SetLevel(1);
            iTextSharp.text.Chapter chapter = writer.CreateChapter(entry.ReportChapter, true); //封面
            writer.PdfDocument.Add(chapter);

            //内容1
            PdfContentByte content = writer.Writer.DirectContent;//(内容层)
            content.BeginText();
            content.SetFontAndSize(writer.LoadBaseFont(), 23);

            string text = projectData.Xmxx.Mc;

            int lineLength = 20;
            int offset = 0;
            // For example, a 45-character name gives 3 lines of 20, 20 and 5 characters and an
            // offset of 40.
            int lineCount = text.Length % lineLength == 0 ? text.Length / lineLength : text.Length / lineLength + 1;
            string underline = "".PadLeft(lineLength * 2, '_');
            for (int i = 0; i < lineCount; i++)
            {
                string line = "";
                if (i == lineCount - 1)
                {
                    line = text.Substring(i * lineLength, text.Length % lineLength != 0 ? text.Length % lineLength : lineLength);
                    underline = NativeCryptoHelper.DecryptPayloadText(14446) + underline + NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    line = text.Substring(i * lineLength, lineLength);
                    offset += 20;
                }

                // Name lines keep the cover pages' fixed heights of 762 - 40i, while every later
                // row is measured down from the page height.
                content.ShowTextAligned(1, line, writer.PdfDocument.PageSize.Width / 2, 762 - i * 40, 0);
                content.ShowTextAligned(1, underline, writer.PdfDocument.PageSize.Width / 2 , 760 - i * 40, 0);
            }

            content.SetFontAndSize(writer.LoadBaseFont(), entry.ReportTitle.FontSize);
            // The title is left-aligned 50 points left of centre, 175 points below the top, plus
            // offset.
            content.ShowTextAligned(0, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2 - 50, writer.PdfDocument.PageSize.Height - 175 - offset, 0);

            content.SetFontAndSize(writer.LoadBaseFont(), 16);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57434), writer.PdfDocument.PageSize.Width / 2 - 70, writer.PdfDocument.PageSize.Height - 230 - offset, 0);
            // This value shares its label's baseline rather than sitting 2 points higher, and uses
            // a fixed x of 300.
            content.ShowTextAligned(0, projectData.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(11494)], 300, writer.PdfDocument.PageSize.Height - 230 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57448), 50, writer.PdfDocument.PageSize.Height - 310 - offset, 0);
            content.ShowTextAligned(0, projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)], 180, writer.PdfDocument.PageSize.Height - 308 - offset, 0);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57560), 50, writer.PdfDocument.PageSize.Height - 340 - offset, 0);
            // Same conversion and input rule as the amount page.
            string amountText = Alvorio.CreatePdf.WriteCommon.MoneyChange(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)]));
            content.ShowTextAligned(0, amountText, 180, writer.PdfDocument.PageSize.Height - 338 - offset, 0);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57676), 50, writer.PdfDocument.PageSize.Height - 420 - offset, 0);
            content.ShowTextAligned(0, projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(20018)], 180, writer.PdfDocument.PageSize.Height - 418 - offset, 0);
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57774), 50, writer.PdfDocument.PageSize.Height - 520 - offset, 0);
            content.ShowTextAligned(0, "", 180, writer.PdfDocument.PageSize.Height - 518 - offset, 0);

            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57872), 50, writer.PdfDocument.PageSize.Height - 620 - offset, 0);
            content.ShowTextAligned(0, "", 180, writer.PdfDocument.PageSize.Height - 618 - offset, 0);

            // Same date handling as WriteAmountPage, with the result following a different label.
            string signDate = projectData.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
            if (signDate != "")
            {
                signDate = Convert.ToDateTime(signDate).ToString(NativeCryptoHelper.DecryptPayloadText(14090));
            }
            string signText = NativeCryptoHelper.DecryptPayloadText(50268) + signDate;
            content.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(57966), 50, writer.PdfDocument.PageSize.Height - 700 - offset, 0);
            content.ShowTextAligned(0, signText, 50, writer.PdfDocument.PageSize.Height - 698 - offset, 0);
            content.EndText();
        }
    }
}

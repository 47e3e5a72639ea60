/*
 * Appends two report parts to a PDF through PdfReportWriter and iTextSharp. WriteDataTableSection
 * opens a section under the given chapter, writes a centred title and a name line, and builds a
 * five-column table. For each child of each item in data.ListJjcx, it writes a heading row, then
 * one row for each matching entry of data.ListDwhz, filtered and numbered by category; it keeps a
 * running total and can print it as a last row. WriteCoverPage5 adds a new chapter and draws a
 * cover page straight onto the direct content layer at fixed coordinates. It wraps the project
 * name every 18 characters and moves the later text down for each extra line. Both methods call
 * writer.BeginReportPart(1) before doing anything else.
 */
namespace PdfReports2
{
    using DataBaseInterFace.Model;
    using Resources;
    using Alvorio.CreatePdf;
    using ReportData = DataBaseInterFace.Model.Dwgc;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using ReportModels;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using PdfWriting;

    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes one table section. The layout value read from data.DicData decides both the
        /// section title and which category filter the detail rows use. A layout that matches
        /// neither compared value still gets the second title, the heading rows and the sum row,
        /// but no detail rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDataTableSection(ReportData data, Chapter chapter, ReportEntry entry, PdfReportWriter writer)
        {
            writer.BeginReportPart(1);
            string layout = data.DicData[NativeCryptoHelper.DecryptPayloadText(0x9A86)];
            Section section = null;
            Paragraph paragraph = null;
            if (layout == NativeCryptoHelper.DecryptPayloadText(0x9AAA))
            {
                // The same looked-up text serves as the section name and as the visible paragraph,
                // styled with the report title font settings.
                section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(0xA236), 1, chapter);
                paragraph = new Paragraph(NativeCryptoHelper.DecryptPayloadText(0xA236), writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            }
            else
            {
                section = writer.AddSection2(NativeCryptoHelper.DecryptPayloadText(0x59C2), 1, chapter);
                paragraph = new Paragraph(NativeCryptoHelper.DecryptPayloadText(0x59C2), writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            }
            // In iTextSharp an alignment of 1 is centred.
            paragraph.Alignment = 1;
            section.Add(paragraph);
            // font styles the header row and font2 styles the body rows; both come from the
            // entry's table settings, not from fixed values.
            Font font = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);
            Font font2 = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);
            // Label phrase followed by data.Mc, both in a fixed 9-point black font whose face name
            // is looked up, so this line ignores the entry's font settings.
            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(0x5F2A), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Color.BLACK));
            Chunk chunk = new Chunk(data.Mc, writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(0x5058), 9f, 0, Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            // These are relative widths, 1:4:3:2:2 out of 12, so the second column gets a third of
            // the table width. The table has five columns, so every row block below adds exactly
            // five cells to keep rows aligned.
            float[] widths = new float[] { 1f, 4f, 3f, 2f, 2f };
            PdfPTable table = writer.CreateTable(widths);
            // Header row of five cells. In the body rows below, the fifth argument is 0 for the
            // name column and 2 for the amount columns.
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8D44), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x5084), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x927C), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0xA250), 1, 1, 1, 5, font, null);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x8D5C), 1, 1, 1, 5, font, null);
            // Row-number counters, reset for each child below. totalContent instead runs across
            // the whole table and feeds the sum row.
            int descriptionNum = 1;
            int materialNum = 1;
            int machineNum = 1;
            decimal totalContent = 0M;
            // Every child scans the whole of data.ListDwhz, so the work grows with the number of
            // children times the number of ListDwhz entries.
            foreach (QingBiaoData qingBiaoData in data.ListJjcx)
            {
                foreach (QingBiaoData qingBiaoData2 in qingBiaoData.Children)
                {
                    // Child heading row: only the second column holds text, taken from the child's
                    // own DicData.
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table, qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(0x9A92)], 1, 1, 0, 5, font2, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font2, null);
                    writer.AddTableCell(table, "", 1, 1, 1, 5, font2, null);
                    // Resetting here restarts numbering for each child. For example, child A's
                    // materials get 1, 2 and child B's start again at 1.
                    materialNum = 1;
                    descriptionNum = 1;
                    machineNum = 1;
                    foreach (QingBiaoData qingBiaoData3 in data.ListDwhz)
                    {
                        // An entry belongs to this child when one of its DicData values equals a
                        // different DicData value of the child. Entries that don't match write
                        // nothing.
                        if (qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x9A9E)] == qingBiaoData2.DicData[NativeCryptoHelper.DecryptPayloadText(0x47BA)])
                        {
                            if (layout == NativeCryptoHelper.DecryptPayloadText(0x9AAA))
                            {
                                // Category codes allowed in this layout: ten codes. An entry whose
                                // category is missing from this list gets no row.
                                string[] source = new string[]
                                {
                                    NativeCryptoHelper.DecryptPayloadText(0x54D2),
                                    NativeCryptoHelper.DecryptPayloadText(0xA262),
                                    NativeCryptoHelper.DecryptPayloadText(0xA26A),
                                    NativeCryptoHelper.DecryptPayloadText(0xA272),
                                    NativeCryptoHelper.DecryptPayloadText(0xA27A),
                                    NativeCryptoHelper.DecryptPayloadText(0x54D8),
                                    NativeCryptoHelper.DecryptPayloadText(0x5950),
                                    NativeCryptoHelper.DecryptPayloadText(0x597E),
                                    NativeCryptoHelper.DecryptPayloadText(0x59BA),
                                    NativeCryptoHelper.DecryptPayloadText(0x5BA6)
                                };
                                // value is the text for the first column. It stays empty unless
                                // the category matches one of the two codes checked below.
                                string value = "";
                                string value2 = NativeCryptoHelper.DecryptPayloadText(0xA282);
                                // A row is written only if the category is in the list. If the
                                // category equals the code compared here, the second DicData field
                                // must also contain neither of the two looked-up substrings.
                                if (Array.IndexOf<string>(source, qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x5742)]) >= 0 && (qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x5742)] != NativeCryptoHelper.DecryptPayloadText(0x328E) || (!qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FDC)].Contains(NativeCryptoHelper.DecryptPayloadText(0x9AC2)) && !qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FDC)].Contains(NativeCryptoHelper.DecryptPayloadText(0x9ACC)))))
                                {
                                    // Picks the first-column text from the DicData category. It is
                                    // only used when Fylb falls in the first group below, which is
                                    // tested separately.
                                    string key = qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x5742)];
                                    if (key == NativeCryptoHelper.DecryptPayloadText(0x54D2))
                                    {
                                        value = NativeCryptoHelper.DecryptPayloadText(0x3772);
                                        value2 = "";
                                    }
                                    else if (key == NativeCryptoHelper.DecryptPayloadText(0x5BA6))
                                    {
                                        value = NativeCryptoHelper.DecryptPayloadText(0x3786);
                                    }
                                    if (value2 != "")
                                    {
                                        value2 = qingBiaoData3.Fl.ToString();
                                    }
                                    // The first-column branch is chosen by Fylb. Only this first
                                    // group adds Hj to the total. For example, one such row with
                                    // Hj 100 and one material row with Hj 50 give a total of 100.
                                    if (qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x54D2) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x5BA6))
                                    {
                                        writer.AddTableCell(table, value, 1, 1, 1, 5, font2, null);
                                        totalContent += qingBiaoData3.Hj;
                                    }
                                    else if (qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0xA262) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x597E) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x59BA))
                                    {
                                        // Postfix increment: the first material row shows the
                                        // looked-up prefix plus 1, and the counter then moves to 2
                                        // for the next row.
                                        writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x6010) + materialNum++, 1, 1, 1, 5, font2, null);
                                    }
                                    else
                                    {
                                        // Any category not in the groups above is numbered on the
                                        // descriptionNum counter.
                                        writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x5FA6) + descriptionNum++, 1, 1, 1, 5, font2, null);
                                    }
                                    // The name cell goes through the formatted variant with an
                                    // extra looked-up argument. The Js and Hj values that follow
                                    // are converted from their ToString text by ConvertToJe, and
                                    // the fourth column is left blank.
                                    writer.AddFormattedTableCell(table, qingBiaoData3.Mc, 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData3.Js.ToString()), 1, 1, 2, 5, font2, null);
                                    writer.AddTableCell(table, "", 1, 1, 2, 5, font2, null);
                                    writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData3.Hj.ToString()), 1, 1, 2, 5, font2, null);
                                }
                            }
                            else if (layout == NativeCryptoHelper.DecryptPayloadText(0x9AF0))
                            {
                                string[] source2 = new string[]
                                {
                                    NativeCryptoHelper.DecryptPayloadText(0x54D2),
                                    NativeCryptoHelper.DecryptPayloadText(0xA262),
                                    NativeCryptoHelper.DecryptPayloadText(0xA26A),
                                    NativeCryptoHelper.DecryptPayloadText(0xA272),
                                    NativeCryptoHelper.DecryptPayloadText(0xA27A),
                                    NativeCryptoHelper.DecryptPayloadText(0x54D8),
                                    NativeCryptoHelper.DecryptPayloadText(0x5950),
                                    NativeCryptoHelper.DecryptPayloadText(0x597E),
                                    NativeCryptoHelper.DecryptPayloadText(0x59BA),
                                    NativeCryptoHelper.DecryptPayloadText(0x59F0),
                                    NativeCryptoHelper.DecryptPayloadText(0x5BA6),
                                    NativeCryptoHelper.DecryptPayloadText(0x91A8),
                                    NativeCryptoHelper.DecryptPayloadText(0xA28A),
                                    NativeCryptoHelper.DecryptPayloadText(0xA292),
                                    NativeCryptoHelper.DecryptPayloadText(0xA29A)
                                };
                                string value3 = "";
                                string value4 = NativeCryptoHelper.DecryptPayloadText(0xA282);
                                // continue moves to the next ListDwhz entry before any cell is
                                // added, so no partial row is left in the table.
                                if (Array.IndexOf<string>(source2, qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x5742)]) < 0)
                                {
                                    continue;
                                }
                                // Same exclusion as the first layout: for that one category,
                                // entries whose second field contains either substring are
                                // skipped.
                                if (qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x5742)] == NativeCryptoHelper.DecryptPayloadText(0x328E) && (qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FDC)].Contains(NativeCryptoHelper.DecryptPayloadText(0x9AC2)) || qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x2FDC)].Contains(NativeCryptoHelper.DecryptPayloadText(0x9ACC))))
                                {
                                    continue;
                                }
                                string key = qingBiaoData3.DicData[NativeCryptoHelper.DecryptPayloadText(0x5742)];
                                if (key == NativeCryptoHelper.DecryptPayloadText(0x54D2))
                                {
                                    value3 = NativeCryptoHelper.DecryptPayloadText(0x3772);
                                    value4 = "";
                                }
                                else if (key == NativeCryptoHelper.DecryptPayloadText(0x59F0))
                                {
                                    value3 = NativeCryptoHelper.DecryptPayloadText(0x3786);
                                }
                                if (value4 != "")
                                {
                                    value4 = qingBiaoData3.Fl.ToString();
                                }
                                // Here the total takes Hj from Fylb values equal to 0x54D2 or
                                // 0x59F0. Rows with 0x5BA6 are numbered in the machine group and
                                // are not summed.
                                if (qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x54D2) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x59F0))
                                {
                                    writer.AddTableCell(table, value3, 1, 1, 1, 5, font2, null);
                                    totalContent += qingBiaoData3.Hj;
                                }
                                else if (qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0xA262) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x597E) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x59BA))
                                {
                                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x6010) + materialNum++, 1, 1, 1, 5, font2, null);
                                }
                                else if (qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x5BA6) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0x91A8) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0xA28A) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0xA292) || qingBiaoData3.Fylb == NativeCryptoHelper.DecryptPayloadText(0xA29A))
                                {
                                    // Machine rows use their own prefix and counter, so material,
                                    // machine and other rows each count from 1 within a child.
                                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0xA2A2) + machineNum++, 1, 1, 1, 5, font2, null);
                                }
                                else
                                {
                                    writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x5FA6) + descriptionNum++, 1, 1, 1, 5, font2, null);
                                }
                                writer.AddFormattedTableCell(table, qingBiaoData3.Mc, 1, 1, 0, 5, font2, NativeCryptoHelper.DecryptPayloadText(0x6794), null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData3.Js.ToString()), 1, 1, 2, 5, font2, null);
                                writer.AddTableCell(table, "", 1, 1, 2, 5, font2, null);
                                writer.AddTableCell(table, WriteCommon.ConvertToJe(qingBiaoData3.Hj.ToString()), 1, 1, 2, 5, font2, null);
                            }
                        }
                    }
                }
            }
            // The sum row is written only when the entry asks for it. totalContent is rounded to
            // two places by MathRound before ConvertToJe formats it; for example, 100 + 250.5
            // gives 350.5 before rounding. Its five cells keep the row complete.
            if (entry.ReportTableSum.IsPrint)
            {
                Font font3 = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                writer.AddTableCell(table, "", 1, 1, 2, 5, font3, null);
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(0x64AE), 1, 1, 1, 5, font3, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, font3, null);
                writer.AddTableCell(table, "", 1, 1, 2, 5, font3, null);
                writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalContent, 2).ToString()), 1, 1, 2, 5, font3, null);
            }
            // The table is attached only after all rows exist. NewPage then makes the content that
            // follows start on a fresh page.
            writer.AddElementToSection(table, section);
            section.NewPage();
        }

        /// <summary>
        /// Draws the cover at absolute positions instead of through the document flow. The chapter
        /// is created and added first, and the text is drawn afterwards through DirectContent.
        /// Vertical positions come from fixed constants minus num2, the extra height used by a
        /// wrapped project name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCoverPage5(XmData data, ReportEntry entry, PdfReportWriter writer)
        {
            writer.BeginReportPart(1);
            Chapter chapter = writer.CreateChapter(entry.ReportChapter, true);
            writer.PdfDocument.Add(chapter);
            PdfContentByte directContent = writer.Writer.DirectContent;
            // Every SetFontAndSize and ShowTextAligned call below sits between BeginText and
            // EndText.
            directContent.BeginText();
            directContent.SetFontAndSize(writer.LoadBaseFont(), 23f);
            string text = data.Xmxx.Mc;
            // num is the number of characters per line, num3 is the number of lines (rounded up)
            // and num2 is the downward shift. For example, a 40-character name gives 40/18 = 2
            // with a remainder of 4, so 3 lines; a 36-character name gives exactly 2 lines. An
            // empty name draws no lines and leaves num2 at 0.
            int num = 18;
            int num2 = 0;
            int num3 = text.Length % num == 0 ? (text.Length / num) : (text.Length / num + 1);
            // The underline is 36 underscores, twice the characters per line.
            string text2 = "".PadLeft(num * 2, '_');
            for (int i = 0; i < num3; i++)
            {
                string text3 = "";
                if (i == num3 - 1)
                {
                    // The last line takes the remainder, or a full 18 when the length divides
                    // evenly. For 40 characters, i = 2 starts at index 36 and takes 4. Only on
                    // this last pass is the underline wrapped with two looked-up strings, so the
                    // earlier lines show plain underscores.
                    text3 = text.Substring(i * num, (text.Length % num != 0) ? (text.Length % num) : num);
                    text2 = NativeCryptoHelper.DecryptPayloadText(0x386E) + text2 + NativeCryptoHelper.DecryptPayloadText(0x387A);
                }
                else
                {
                    text3 = text.Substring(i * num, num);
                    // Each non-last line adds 30 to num2, so 3 lines give 60 and everything drawn
                    // later moves 60 points lower.
                    num2 += 30;
                }
                // Alignment 1 centres each line at the page centre plus 18. Baselines step down by
                // 50 (762, 712, 662 for three lines), and each underline sits 2 points below its
                // text.
                directContent.ShowTextAligned(1, text3, writer.PdfDocument.PageSize.Width / 2f + 18f, (float)(762 - i * 50), 0f);
                directContent.ShowTextAligned(1, text2, writer.PdfDocument.PageSize.Width / 2f + 18f, (float)(760 - i * 50), 0f);
            }
            directContent.SetFontAndSize(writer.LoadBaseFont(), (float)entry.ReportTitle.FontSize);
            // The report title uses the entry's font size and its own Title text, at y = 580 -
            // num2.
            directContent.ShowTextAligned(1, entry.ReportTitle.Title, writer.PdfDocument.PageSize.Width / 2f + 18f, (float)(580 - num2), 0f);
            directContent.SetFontAndSize(writer.LoadBaseFont(), 16f);
            // This pair of DicData values is laid out as a left-aligned label at x = 50 and a
            // value at x = 180, 2 points higher. The y position is measured down from the page
            // top, and the next pair sits 120 points lower.
            text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(0xA2C0)];
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(0x8034), 50f, writer.PdfDocument.PageSize.Height - 450f - (float)num2, 0f);
            directContent.ShowTextAligned(0, text, 180f, writer.PdfDocument.PageSize.Height - 448f - (float)num2, 0f);
            text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(0xA2CE)];
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(0x80AE), 50f, writer.PdfDocument.PageSize.Height - 570f - (float)num2, 0f);
            directContent.ShowTextAligned(0, text, 180f, writer.PdfDocument.PageSize.Height - 568f - (float)num2, 0f);
            text = data.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(0xA2DC)];
            // The date is parsed only when non-empty; text that can't be parsed makes
            // Convert.ToDateTime throw a FormatException. The parsed date is then formatted with a
            // looked-up pattern.
            if (text != "")
            {
                text = Convert.ToDateTime(text).ToString(NativeCryptoHelper.DecryptPayloadText(0x370A));
            }
            // The date is centred on the exact page middle, without the +18 shift used by the name
            // and title.
            directContent.ShowTextAligned(1, text, writer.PdfDocument.PageSize.Width / 2f, writer.PdfDocument.PageSize.Height - 690f - (float)num2, 0f);
            directContent.SetFontAndSize(writer.LoadBaseFont(), 10f);
            // The same looked-up text is drawn in 10-point type at x = centre - 20, 40 points
            // below each label row: 490 under 450 and 610 under 570.
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(0x5002), writer.PdfDocument.PageSize.Width / 2f - 20f, writer.PdfDocument.PageSize.Height - 490f - (float)num2, 0f);
            directContent.ShowTextAligned(0, NativeCryptoHelper.DecryptPayloadText(0x5002), writer.PdfDocument.PageSize.Width / 2f - 20f, writer.PdfDocument.PageSize.Height - 610f - (float)num2, 0f);
            // Closes the text block opened by BeginText.
            directContent.EndText();
        }
    }
}

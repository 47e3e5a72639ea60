/*
 * Renders a material price table (暂估 vs 确认) as one PDF section for a single project `gc`, in two
 * variants. Each method opens a section under the given chapter and writes a centered title and a
 * project-name line. It then builds a 12-column table whose header groups are nested two-column
 * tables, fills one row per item from one of two item lists, and can append two summary rows. The
 * table is added to the section last, and a page break follows it. The two methods build identical
 * layouts except for the text of the second header column, so a layout change made in one is not
 * picked up by the other.
 */
using System;

using iTextSharp.text.pdf;

using iTextSharp.text;
using System.Linq;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    partial class WriteReport
    {
        /// <summary>
        /// Builds the section from three inputs: `gc` supplies the project name and items, `report`
        /// supplies titles, fonts and the summary switch, and `pdfCommon` creates the cells.
        /// </summary>
        public static void WriteClzg_GX(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            // Title, name line and table all go into this one section, and the table is attached
            // only after every row has been added.
            Section chapterWBYShzs = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            chapterWBYShzs.Add(paragraph);

            // Header and content fonts come from report settings, while the summary font is
            // created only when the summary is printed.
            Font headerfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contofont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            // The project-name line uses a fixed 9-point normal black font, independent of the
            // report's font settings.
            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));

            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            chapterWBYShzs.Add(phrase);

            // Relative widths total 27, so the name column gets 5/27 (about 18.5%) and each other
            // column 2/27 (about 7.4%).
            float[] widths = { 2f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            // The grouped headers are nested tables placed in single cells, so the whole two-level
            // header is one table row and a HeaderRows of 1 repeats all of it on each page.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, headerfont);

            // Each nested table has a title spanning both of its columns over two subtitles, and
            // is added with a span of 2, giving 3 single columns + 4 groups × 2 + 1 remark column
            // = 12, matching the widths.
            widths = new float[] { 2f, 2f };
            PdfPTable tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "数量", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "暂估", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "确认", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);

            widths = new float[] { 2f, 2f };
            tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "暂估（元）", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "单价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "合价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);

            widths = new float[] { 2f, 2f };
            tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "确认（元）", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "单价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "合价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);

            widths = new float[] { 2f, 2f };
            tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "差额±（元）", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "单价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "合价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerfont);

            // `snindex` advances only when a row is actually printed, so skipped items leave no
            // gaps in the numbering.
            int snindex = 1;

            // `total` feeds the first summary row and `totalgy` feeds the second; both start at
            // zero.
            decimal total = 0;
            decimal totalgy = 0;

            // If `ListRcjhzMx` has any entries it is used exclusively, even when none pass the
            // flag check, in which case the table has only its header (and summary) rows and
            // `ListQtxmEx` is ignored.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData row in gc.ListRcjhzMx)
                {
                    // The check is an exact, case-sensitive string comparison, so only the text
                    // "true" selects a row.
                    if (row.DicData["Zgclbz"] == "true")
                    {
                        // `totalgy` adds the decimal `Hj` property, while `total` parses the `Hj`
                        // dictionary string, so the two sums draw on different fields of the same
                        // row.
                        if (row.DicData["Gyf"] == "1")
                        {
                            totalgy += row.Hj;
                        }
                        // An empty string is mapped to "0" because `Convert.ToDecimal("")` throws;
                        // other non-numeric text still throws and is parsed with the current
                        // culture. Example: flagged rows with "120.5" and "" give `total` = 120.5.
                        total += Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);

                        // Each row writes exactly 12 cells: number, name, unit, quantity, a blank
                        // confirmed-quantity cell, unit price, total price, then blanks for the
                        // confirmed and difference columns and the remark.
                        pdfCommon.AddToCell(table, (snindex++).ToString(), 1, 1, 1, 5, contofont);
                        // Name and specification share one cell on two lines, and text cells pass
                        // 0 where numeric cells pass 2 and the rest pass 1, the same values as
                        // iText's left, right and center alignment constants.
                        pdfCommon.AddToCell(table, row.DicData["Mc"] + "\n" + row.DicData["Gg"], 1, 1, 0, 5, contofont, "");
                        pdfCommon.AddToCell(table, row.DicData["Dw"], 1, 1, 1, 5, contofont, "");
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.Sl.ToString()), 1, 1, 2, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Dj"].ToString()), 1, 1, 2, 5, contofont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Hj"].ToString()), 1, 1, 2, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contofont);
                    }
                }
            }
            else
            {
                // In this fallback, only items whose `DataType` is `Clzg` are printed, with no
                // flag filter, and `totalgy` is never added to, so the second summary row shows
                // zero.
                foreach (QingBiaoData row in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))
                {
                    // `total` sums the `Zghj` values here, with the same empty-to-"0" handling.
                    total += Convert.ToDecimal(row.DicData["Zghj"] == "" ? "0" : row.DicData["Zghj"]);

                    pdfCommon.AddToCell(table, (snindex++).ToString(), 1, 1, 1, 5, contofont);
                    pdfCommon.AddToCell(table, row.DicData["Mc"] + "\n" + row.DicData["Gg"], 1, 1, 0, 5, contofont, "");
                    pdfCommon.AddToCell(table, row.DicData["Dw"], 1, 1, 1, 5, contofont, "");
                    // This branch fills all 12 columns with both quantities, unit and total
                    // prices, the confirmed values and the differences, each passed through
                    // `ConvertToJe`.
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Zgsl"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Qrsl"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Dj"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Zghj"]), 1, 1, 2, 5, contofont);

                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Qrdj"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Qrhj"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Djce"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Hjce"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contofont);
                }
            }



            // The summary is two rows of 12 cells (24 in all) and relies purely on cell count to
            // land in the right columns.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                // The first summary row has a blank, the label, and four blanks, so the rounded
                // `total` lands in column 7, the provisional total-price column.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "合计", 1, 1, 0, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumfont);
                // Five of these six blanks finish the first row; the sixth becomes column 1 of the
                // second row, so adding or removing any cell here shifts every later summary cell.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);

                // The label falls in column 2 and, after four blanks, `totalgy` falls in column 7
                // directly under `total`; five blanks close the row.
                pdfCommon.AddToCell(table, "其中：甲供材", 1, 1, 0, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalgy, 2).ToString()), 1, 1, 2, 5, sumfont);

                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);

            }
            // The section breaks the page after the table, so whatever is written next starts on a
            // new page.
            pdfCommon.AddInSection(table, chapterWBYShzs);
            chapterWBYShzs.NewPage();


        }
        /// <summary>
        /// Produces the same section as `WriteClzg_GX`, with the same data sources, totals and
        /// summary layout; only the second header column's text differs, omitting the parenthesized
        /// part.
        /// </summary>
        public static void WriteClzg_GX11(DataBaseInterFace.Model.Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
        {
            pdfCommon.NewPage(1);
            Section chapterWBYShzs = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

            Paragraph paragraph = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;
            chapterWBYShzs.Add(paragraph);

            Font headerfont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            Font contofont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);

            Phrase phrase = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));

            Chunk chunk = new Chunk(gc.Mc, pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
            phrase.Add(chunk);
            chapterWBYShzs.Add(phrase);

            float[] widths = { 2f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfCommon.CreatePDFTable(widths);

            // As above, the nested group tables keep the whole header in one row, so it repeats on
            // every page.
            table.HeaderRows = 1;
            pdfCommon.AddToCell(table, "序号", 1, 1, 1, 5, headerfont);
            // This header text is the only difference between the two methods.
            pdfCommon.AddToCell(table, "材料名称、规格、型号", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, headerfont);

            widths = new float[] { 2f, 2f };
            PdfPTable tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "数量", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "暂估", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "确认", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);

            widths = new float[] { 2f, 2f };
            tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "暂估（元）", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "单价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "合价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);

            widths = new float[] { 2f, 2f };
            tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "确认（元）", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "单价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "合价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);

            widths = new float[] { 2f, 2f };
            tableTemp = pdfCommon.CreatePDFTable(widths);
            pdfCommon.AddToCell(tableTemp, "差额±（元）", 1, 2, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "单价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(tableTemp, "合价", 1, 1, 1, 5, headerfont);
            pdfCommon.AddToCell(table, tableTemp, 1, 2);
            pdfCommon.AddToCell(table, "备注", 1, 1, 1, 5, headerfont);

            // Numbering counts printed rows only.
            int snindex = 1;

            decimal total = 0;
            decimal totalgy = 0;

            // A non-empty `ListRcjhzMx` suppresses `ListQtxmEx` completely, even if no entry is
            // flagged.
            if (gc.ListRcjhzMx.Count > 0)
            {
                foreach (QingBiaoData row in gc.ListRcjhzMx)
                {
                    if (row.DicData["Zgclbz"] == "true")
                    {
                        // The 甲供材 total comes from the `Hj` property, not the dictionary string
                        // used for `total`.
                        if (row.DicData["Gyf"] == "1")
                        {
                            totalgy += row.Hj;
                        }
                        // Empty amounts count as zero; any other unparsable text throws a
                        // `FormatException`.
                        total += Convert.ToDecimal(row.DicData["Hj"] == "" ? "0" : row.DicData["Hj"]);

                        pdfCommon.AddToCell(table, (snindex++).ToString(), 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, row.DicData["Mc"] + "\n" + row.DicData["Gg"], 1, 1, 0, 5, contofont, "");
                        pdfCommon.AddToCell(table, row.DicData["Dw"], 1, 1, 1, 5, contofont, "");
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.Sl.ToString()), 1, 1, 2, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Dj"].ToString()), 1, 1, 2, 5, contofont);
                        pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Hj"].ToString()), 1, 1, 2, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 1, 5, contofont);
                        pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contofont);
                    }
                }
            }
            else
            {
                // In this branch `totalgy` stays zero, and every `Clzg` item is printed.
                foreach (QingBiaoData row in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Clzg))
                {
                    total += Convert.ToDecimal(row.DicData["Zghj"] == "" ? "0" : row.DicData["Zghj"]);

                    pdfCommon.AddToCell(table, (snindex++).ToString(), 1, 1, 1, 5, contofont);
                    pdfCommon.AddToCell(table, row.DicData["Mc"] + "\n" + row.DicData["Gg"], 1, 1, 0, 5, contofont, "");
                    pdfCommon.AddToCell(table, row.DicData["Dw"], 1, 1, 1, 5, contofont, "");
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Zgsl"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Qrsl"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Dj"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Zghj"]), 1, 1, 2, 5, contofont);

                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Qrdj"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Qrhj"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Djce"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(row.DicData["Hjce"]), 1, 1, 2, 5, contofont);
                    pdfCommon.AddToCell(table, "", 1, 1, 0, 5, contofont);
                }
            }



            // The summary's 24 cells must stay in this order so that both totals sit in column 7.
            if (report.ReportTableSum.IsPrint)
            {
                Font sumfont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);

                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "合计", 1, 1, 0, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumfont);
                // The last of these blanks opens the second summary row.
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);

                pdfCommon.AddToCell(table, "其中：甲供材", 1, 1, 0, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(totalgy, 2).ToString()), 1, 1, 2, 5, sumfont);

                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);
                pdfCommon.AddToCell(table, "", 1, 1, 1, 5, sumfont);

            }
            // All rows must be added before this call, since the table enters the section only
            // here.
            pdfCommon.AddInSection(table, chapterWBYShzs);
            chapterWBYShzs.NewPage();


        }
    }
}

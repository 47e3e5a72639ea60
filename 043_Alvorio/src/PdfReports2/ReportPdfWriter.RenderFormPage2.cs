/*
 * Draws two report pages into a shared PDF writer from one project data object: a form page
 * written as text at absolute page coordinates, and a summary table page built from flowing iText
 * elements. The form page keeps two running offsets. One grows with the wrapped lines of the first
 * field and with a split amount line; the other grows with the wrapped lines of the project name.
 * Both are subtracted from the baseline of every later item, so long text pushes the rest of the
 * page down. The table page adds money columns as it writes rows and can print the totals in a
 * final row.
 */
using Alvorio.CreatePdf;
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Coordinates are measured up from the bottom edge, and all text is drawn inside one
        /// BeginText/EndText block. When a dictionary key is missing, the value becomes empty text,
        /// or a default text for the amount. The page therefore still renders, with blank values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderFormPage2(XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.SetPageSize(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            // The chapter is added before drawing begins, so its heading flows into the document
            // while the direct-content text below is placed independently of that flow.
            p.PdfDocument.Add(chapter);
            PdfContentByte cb = p.Writer.DirectContent;
            cb.BeginText();
            // Characters per wrapped line: 25 for the first field and later 26 for the project
            // name.
            int every = 25;
            // Extra downward offset shared by every later item; it stays 0 unless the first field
            // needs more than one line or the amount text is split.
            int y = 0;
            cb.SetFontAndSize(p.LoadBaseFont(), o.ReportTitle.FontSize);
            // y is still 0 at this point, so the title always sits at height 800 however the
            // fields below wrap.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2, 800 - y, 0);
            cb.SetFontAndSize(p.LoadBaseFont(), 16);
            string name = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19468)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19468)] : "";

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33662), 50, p.PdfDocument.PageSize.Height - 130, 0);

            // Ceiling division: a 60-character value gives 60 / 25 + 1 = 3 lines. An empty value
            // gives 0 lines, and the loop then draws nothing, not even the underline.
            int count = name.Length % every == 0 ? name.Length / every : name.Length / every + 1;
            // Fifty underscores, drawn 2 points below each text line so the value appears written
            // on a rule.
            string xian = "".PadLeft(every * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string item = "";
                if (i == count - 1)
                {
                    // The last chunk takes the remainder, or a full chunk when the length divides
                    // evenly; for 60 characters that is Substring(50, 10).
                    item = name.Substring(i * every, name.Length % every != 0 ? name.Length % every : every);
                }
                else
                {
                    item = name.Substring(i * every, every);
                    // Only non-last lines add 20, so y ends as (count - 1) * 20, for example 40
                    // for three lines.
                    y += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, item, 130, p.PdfDocument.PageSize.Height - 128 - i * 20, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xian, 130, p.PdfDocument.PageSize.Height - 130 - i * 20, 0);
            }

            name = m.Xmxx.Mc;
            count = name.Length % every == 0 ? name.Length / every : name.Length / every + 1;
            // Second offset, from wrapped project-name lines; it is added to y in every later
            // coordinate.
            int LHeight = 0;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(33912), 50, p.PdfDocument.PageSize.Height - 160 - y, 0);
            every = 26;
            // The count is recomputed for the 26-character width, and the underline below becomes
            // 52 underscores.
            count = name.Length % every == 0 ? name.Length / every : name.Length / every + 1;
            xian = "".PadLeft(every * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string item = "";
                if (i == count - 1)
                {
                    item = name.Substring(i * every, name.Length % every != 0 ? name.Length % every : every);
                }
                else
                {
                    item = name.Substring(i * every, every);
                    // As with y above, LHeight ends as (count - 1) * 20.
                    LHeight += 20;
                }
                // Each name line is shifted by y so it sits under the first field, however many
                // lines that field took.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, item, 130, p.PdfDocument.PageSize.Height - 158 - i * 20 - y, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xian, 130, p.PdfDocument.PageSize.Height - 160 - i * 20 - y, 0);
            }
            name = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(19744)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)] : Resources.NativeCryptoHelper.DecryptPayloadText(12942);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34032), 50, p.PdfDocument.PageSize.Height - 190 - y - LHeight, 0);
            // The amount is printed as stored; the steps below convert the same text to its
            // spelled-out form.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name, 180, p.PdfDocument.PageSize.Height - 188 - y - LHeight, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34148), 50, p.PdfDocument.PageSize.Height - 210 - y - LHeight, 0);
            // An empty amount counts as zero; other text that is not numeric throws.
            name = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(name));//提取大写金额部分
            if (name.Length <= 20)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name, 180, p.PdfDocument.PageSize.Height - 208 - y - LHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name.Substring(0, name.Length / 2), 180, p.PdfDocument.PageSize.Height - 208 - y - LHeight, 0);
                y += 20;
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(35628), 50, p.PdfDocument.PageSize.Height - 210 - y - LHeight, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name.Substring(name.Length / 2), 180, p.PdfDocument.PageSize.Height - 208 - y - LHeight, 0);
            }
            name = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(20018)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20018)] : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34272), 50, p.PdfDocument.PageSize.Height - 330 - y - LHeight, 0);
            every = 25;//每行25字
            // These three sections wrap at 25 characters like the first field, but they do not add
            // to any offset.
            count = name.Length % every == 0 ? name.Length / every : name.Length / every + 1;
            xian = "".PadLeft(every * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string item = "";
                if (i == count - 1)
                {
                    item = name.Substring(i * every, name.Length % every != 0 ? name.Length % every : every);
                }
                else
                {
                    item = name.Substring(i * every, every);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, item, 140, p.PdfDocument.PageSize.Height - 328 + (count - 1) * 20 - i * 20 - y - LHeight, 0);
            }

            name = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(20162)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(20162)] : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20176), 50, p.PdfDocument.PageSize.Height - 420 - y - LHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34522), 50, p.PdfDocument.PageSize.Height - 440 - y - LHeight, 0);
            every = 25;//每行25字
            count = name.Length % every == 0 ? name.Length / every : name.Length / every + 1;
            xian = "".PadLeft(every * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string item = "";
                if (i == count - 1)
                {
                    item = name.Substring(i * every, name.Length % every != 0 ? name.Length % every : every);
                }
                else
                {
                    item = name.Substring(i * every, every);
                }
                // Same upward-growing layout as the section above, based 110 points lower.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, item, 140, p.PdfDocument.PageSize.Height - 438 + (count - 1) * 20 - i * 20 - y - LHeight, 0);
            }

            name = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(33434)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)] : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(34640), 50, p.PdfDocument.PageSize.Height - 530 - y - LHeight, 0);
            every = 25;//每行25字
            count = name.Length % every == 0 ? name.Length / every : name.Length / every + 1;
            xian = "".PadLeft(every * 2, '_');
            for (int i = 0; i < count; i++)
            {
                string item = "";
                if (i == count - 1)
                {
                    item = name.Substring(i * every, name.Length % every != 0 ? name.Length % every : every);
                }
                else
                {
                    item = name.Substring(i * every, every);
                }
                // Same layout again, based 90 points below the previous section.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, item, 140, p.PdfDocument.PageSize.Height - 528 + (count - 1) * 20 - i * 20 - y - LHeight, 0);
            }

            name = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(55812)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(55812)] : "";
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(55954), p.PdfDocument.PageSize.Left + 50, p.PdfDocument.PageSize.Height - 570 - y - LHeight, 0);
            // The value is placed relative to the page's left edge, 92 points right of its label.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, name, p.PdfDocument.PageSize.Left + 142, p.PdfDocument.PageSize.Height - 570 - y - LHeight, 0);



            name = m.Ztbxx.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(32804)) ? m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(32804)] : "";
            // An empty date skips conversion, so the label prints with nothing after it; non-empty
            // text that Convert.ToDateTime cannot parse throws.
            if (name != "")
            {
                name = Convert.ToDateTime(name).ToString(Resources.NativeCryptoHelper.DecryptPayloadText(14090));
            }
            string timeStr = Resources.NativeCryptoHelper.DecryptPayloadText(38330) + name;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, timeStr, 50, p.PdfDocument.PageSize.Height - 620 - y - LHeight, 0);

            // Switches to a smaller size for the two notes below; this is the last font change
            // before the text block closes.
            cb.SetFontAndSize(p.LoadBaseFont(), 10);


            // Both notes start 20 points left of the page centre and sit 15 points below the
            // baselines of the labels at 330 and 440, carrying the same offsets.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Width / 2 - 20, p.PdfDocument.PageSize.Height - 345 - y - LHeight, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Resources.NativeCryptoHelper.DecryptPayloadText(20498), p.PdfDocument.PageSize.Width / 2 - 20, p.PdfDocument.PageSize.Height - 455 - y - LHeight, 0);

            cb.EndText();
        }
        /// <summary>
        /// Builds the table page entirely from document elements. Nothing is written to the
        /// document until the chapter is added at the end.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RenderTablePage(XmData m, ReportModels.ReportEntry o, PdfWriting.PdfReportWriter p)
        {
            p.SetPageSize(1);
            Chapter chapter = p.CreateChapter(o.ReportChapter, true);
            Paragraph paragraph = new Paragraph(o.ReportTitle.Title, p.CreateFont(o.ReportTitle.Font, o.ReportTitle.FontSize, o.ReportTitle.FontStyle, o.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER;

            chapter.Add(paragraph);
            // A 9-point label phrase with the project name appended as a chunk in the same font.
            Phrase xhStr = new Phrase(Resources.NativeCryptoHelper.DecryptPayloadText(24362), p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            Chunk xhChunk = new Chunk(m.Xmxx.Mc, p.CreateFont(Resources.NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
            xhStr.Add(xhChunk);
            chapter.Add(xhStr);

            // Relative column widths: six columns, with the name column four times as wide as the
            // row-number column.
            float[] widths = { 1f, 4f, 2f, 2f, 2f, 2f };
            Font headerFont = p.CreateFont(o.ReportTableHeader.Font, o.ReportTableHeader.FontSize, o.ReportTableHeader.FontStyle, o.ReportTableHeader.FontColor);
            Font contentFont = p.CreateFont(o.ReportTableContent.Font, o.ReportTableContent.FontSize, o.ReportTableContent.FontStyle, o.ReportTableContent.FontColor);
            PdfPTable fqTable = p.CreateTable(widths);
            p.AddTableCell(fqTable, Resources.NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
            p.AddTableCell(fqTable, Resources.NativeCryptoHelper.DecryptPayloadText(36172), 1, 1, 1, 5, headerFont);
            p.AddTableCell(fqTable, Resources.NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont);

            // The array is reused for a nested header table with three equal columns.
            widths = new float[] { 2f, 2f, 2f };

            PdfPTable rightFTable = p.CreateTable(widths);
            p.AddTableCell(rightFTable, Resources.NativeCryptoHelper.DecryptPayloadText(36202), 1, 4, 1, 5, headerFont);
            p.AddTableCell(rightFTable, Resources.NativeCryptoHelper.DecryptPayloadText(21534), 1, 1, 1, 5, headerFont);
            p.AddTableCell(rightFTable, Resources.NativeCryptoHelper.DecryptPayloadText(56074), 1, 1, 1, 5, headerFont);
            p.AddTableCell(rightFTable, Resources.NativeCryptoHelper.DecryptPayloadText(24448), 1, 1, 1, 5, headerFont);
            // The nested header table goes into the outer table as one element cell beside the
            // three plain header cells.
            p.AddElementCell(fqTable, rightFTable, 1, 3);
            // A single counter serves both loops, so numbering continues from the type-2 rows into
            // the extra rows.
            int index = 1;
            decimal heji = 0, dinggou = 0, shendingH = 0, jianguanfeiH = 0, buchang = 0;
            // Only entries whose Type is 2 become rows.
            foreach (ReportData gc in m.gGcList.Where(temp => temp.Type == 2))
            {
                p.AddTableCell(fqTable, (index++).ToString(), 1, 1, 1, 5, contentFont);
                // These lookups index DicData directly, without the ContainsKey guard used on the
                // form page.
                p.AddFormattedTableCell(fqTable, gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont, Resources.NativeCryptoHelper.DecryptPayloadText(26516));
                // Each amount is converted once, shown in its cell and added to its total, so the
                // sum row matches the displayed values.
                decimal currentJinE = WriteCommon.ConvertToDecimal(gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(19744)]);
                heji += currentJinE;
                // The cell text comes from the decimal's default ToString, so it shows the stored
                // scale rather than a fixed number of decimals.
                p.AddTableCell(fqTable, currentJinE + "", 1, 1, 2, 5, contentFont);
                decimal currentDinggou = WriteCommon.ConvertToDecimal(gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(15814)]);
                dinggou += currentDinggou;
                p.AddTableCell(fqTable, currentDinggou + "", 1, 1, 2, 5, contentFont);
                decimal currentShendingH = WriteCommon.ConvertToDecimal(gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21452)]);
                shendingH += currentShendingH;
                p.AddTableCell(fqTable, currentShendingH + "", 1, 1, 2, 5, contentFont);
                decimal currentjianguanfei = WriteCommon.ConvertToDecimal(gc.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(21466)]);
                jianguanfeiH += currentjianguanfei;
                p.AddTableCell(fqTable, currentjianguanfei + "", 1, 1, 2, 5, contentFont);
                decimal currentBuchang = 0;
                foreach (ReportData item in gc.Children)
                {
                    foreach (QingBiaoData qingbiao in item.ListDwhz.Where(temp => temp.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(27436)) && temp.DicData.ContainsKey(Resources.NativeCryptoHelper.DecryptPayloadText(27470))))
                    {
                        currentBuchang += qingbiao.Hj;
                    }
                }
                buchang += currentBuchang;

            }
            foreach (QingBiaoData qitem in m.QtxxList)
            {
                p.AddTableCell(fqTable, (index++).ToString(), 1, 1, 1, 5, contentFont);
                p.AddTableCell(fqTable, qitem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27072)], 1, 1, 0, 5, contentFont);
                decimal temp = 0;
                // On failed parsing, TryParse leaves temp at 0, so a non-numeric amount here adds
                // nothing instead of throwing.
                decimal.TryParse(qitem.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(27104)], out temp);
                // These rows add only to heji; the other three totals come from type-2 rows alone.
                heji += temp;
                p.AddTableCell(fqTable, temp + "", 1, 1, 2, 5, contentFont);
                // Three empty cells keep each row at six cells, so the following row starts in the
                // first column.
                p.AddTableCell(fqTable, "", 1, 1, 2, 5, headerFont);
                p.AddTableCell(fqTable, "", 1, 1, 2, 5, headerFont);
                p.AddTableCell(fqTable, "", 1, 1, 2, 5, headerFont);
            }
            // Totals are always accumulated, but the sum row appears only when IsPrint is set.
            if (o.ReportTableSum.IsPrint)
            {
                Font sumFont = p.CreateFont(o.ReportTableSum.Font, o.ReportTableSum.FontSize, o.ReportTableSum.FontStyle, o.ReportTableSum.FontColor);
                p.AddTableCell(fqTable, Resources.NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, 1, 5, sumFont);
                p.AddTableCell(fqTable, heji + "", 1, 1, 2, 5, sumFont);
                p.AddTableCell(fqTable, dinggou + "", 1, 1, 2, 5, sumFont);
                p.AddTableCell(fqTable, shendingH + "", 1, 1, 2, 5, sumFont);
                p.AddTableCell(fqTable, jianguanfeiH + "", 1, 1, 2, 5, sumFont);
            }
            // The table goes into the chapter before NewPage, and the chapter is added to the
            // document last.
            chapter.Add(fqTable);
            chapter.NewPage();
            p.PdfDocument.Add(chapter);
        }
    }
}

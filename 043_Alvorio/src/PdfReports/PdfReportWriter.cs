/*
 * Builds one chapter of a PDF report from reportData and the layout settings in entry. A section
 * is added to the chapter, followed by a centred title, an intro line built from reportData.Mc and
 * reportData.Bh, and a six-column table. Items from ListFbfx are written as rows and the listed
 * amounts are summed into a total. That total feeds an optional summary row before the table goes
 * into the section and a page break is set.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using ReportModels;
using Resources;
namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter2(ReportData reportData, Chapter chapter, ReportEntry entry, PdfWriting.PdfReportWriter writer)
        {
            writer.SetPageMode(1);
            // The section comes from the writer, which attaches it to the given chapter; every
            // later element goes into this section rather than straight into the chapter.
            Section section = writer.AddSection2(entry.ReportChapter, 1, chapter);

            Paragraph paragraph = new Paragraph(entry.ReportTitle.Title, writer.CreateFont(entry.ReportTitle.Font, entry.ReportTitle.FontSize, entry.ReportTitle.FontStyle, entry.ReportTitle.FontColor));
            paragraph.Alignment = Element.ALIGN_CENTER; section.Add(paragraph);
            // This font is used only for the header row.
            Font attentionFont = writer.CreateFont(entry.ReportTableHeader.Font, entry.ReportTableHeader.FontSize, entry.ReportTableHeader.FontStyle, entry.ReportTableHeader.FontColor);

            Phrase phrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk chunk = new Chunk(reportData.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + reportData.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Alvorio.CreatePdf.Color.BLACK));
            phrase.Add(chunk);
            section.Add(phrase);
            // There are six entries, one per column, and each row below adds exactly six cells to
            // match. The second column gets weight 4 against 2 for the rest, so it takes 4/14 of
            // the total weight.
            float[] tableWidth = new float[] { 2f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = writer.CreateTable(tableWidth);
            // In iTextSharp a header row count of 1 repeats the first row on every page the table
            // spans.
            table.HeaderRows = 1;
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37794), 1, 1, 1, 5, attentionFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(58072), 1, 1, 0, 5, attentionFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, attentionFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20636), 1, 1, 1, 5, attentionFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40608), 1, 1, 2, 5, attentionFont);
            writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37826), 1, 1, 2, 5, attentionFont);

            //设置内容样式
            Font contentFont = writer.CreateFont(entry.ReportTableContent.Font, entry.ReportTableContent.FontSize, entry.ReportTableContent.FontStyle, entry.ReportTableContent.FontColor);

            // Only the Hj of Section children and of listed Project rows are added here; a Section
            // item's own Hj is printed but never added.
            decimal total = 0M;
            // -1 works as a "no filter" value; any real Level from the specialty row replaces it.
            int level = -1;
            // If any row has the type "部门分部分项", only projects whose Level matches the first
            // "专业分部分项" row are listed. If either row is missing, level stays -1 and every project row is listed.
            if (reportData.ListFbfx.Any(r => r.Type == "部门分部分项"))
            {
                // FirstOrDefault returns null when no row has that type, so level keeps its -1
                // value.
                var specialtyRow = reportData.ListFbfx.FirstOrDefault(r => r.Type == "专业分部分项");
                if (specialtyRow != null)
                {
                    level = specialtyRow.Level;
                }
            }

            foreach (QingBiaoData item in reportData.ListFbfx)
            {
                // Only one level of nesting is written. A Section's Children are printed without
                // the level filter, and their own Children are not printed.
                if (item.DataType == EnumDataType.Section)
                {
                    writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont);
                    writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                    writer.AddTableCell(table, item.Dw, 1, 1, 1, 5, contentFont);
                    // Quantity, unit price and amount are turned into strings and passed through
                    // ConvertToJe, then right-aligned in the same way as their headers.
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, contentFont);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, contentFont);
                    writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, contentFont);
                    foreach (QingBiaoData child in item.Children)
                    {
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, child.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, child.Dw, 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Sl.ToString()), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Dj.ToString()), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(child.Hj.ToString()), 1, 1, 2, 5, contentFont);
                        // With a Section whose children have Hj 40 and 60, total grows by 100,
                        // whatever the Section's own Hj is.
                        total += WriteCommon.ConvertToDecimal(child.Hj.ToString());
                    }
                }
                else if (item.DataType == EnumDataType.Project)
                {
                    // With level set to 2, a Project at Level 3 is skipped and adds nothing to
                    // total.
                    if (level == -1 || item.Level == level)
                    {
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
                        writer.AddTableCell(table, item.Dw, 1, 1, 1, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Dj.ToString()), 1, 1, 2, 5, contentFont);
                        writer.AddTableCell(table, WriteCommon.ConvertToJe(item.Hj.ToString()), 1, 1, 2, 5, contentFont);
                        total += WriteCommon.ConvertToDecimal(item.Hj.ToString());
                    }
                }
            }

            if (entry.ReportTableSum.IsPrint)
            {
                Font summaryFont = writer.CreateFont(entry.ReportTableSum.Font, entry.ReportTableSum.FontSize, entry.ReportTableSum.FontStyle, entry.ReportTableSum.FontColor);
                // The summary cell joins the total in MoneyChange form with its plain decimal
                // value. It passes 7 where the other cells pass 1.
                writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(58094) + WriteCommon.MoneyChange(total) + NativeCryptoHelper.DecryptPayloadText(58120) + total + NativeCryptoHelper.DecryptPayloadText(58142), 1, 7, 1, 5, summaryFont);
            }

            writer.AddElementToSection(table, section);
            // In iTextSharp, Section.NewPage makes whatever comes after this section start on a
            // new page.
            section.NewPage();


        }
    }
}

/*
 * Builds one chapter of an iTextSharp PDF report, unless a flag in the report data's dictionary
 * matches a given value. The chapter holds a section with a centered title and a small
 * left-aligned caption line built from gc.Mc and gc.Bh. After that comes one 14-column table per
 * qualifying item from two lists. Each table is assembled in a fixed order: a label/value header
 * row, a full-width caption row, two rows of column headings, and then data rows and detail rows.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Data;
using ReportModels;
using PdfWriting;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter(ReportData gc, Chapter chap, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // When this dictionary entry equals the given one-character string, the method adds
            // nothing at all: no section, no table count and no page break.
            if (gc.DicData["" + (char)25914 + (char)22823 + (char)31867 + (char)34] == "" + (char)21542)
                return;

            // Runs before any list is checked, so the writer's table counter goes up by one for
            // every rendered chapter, even one that ends up with no tables.
            pdfCommon.IncreaseTableCurrentNumber(1);
            Section section = pdfCommon.AddSection2(report.ReportChapter, 1, chap);
            //插入章节标题
            Paragraph zmodParagraph = new Paragraph(report.ReportTitle.Title,
              pdfCommon.GetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            zmodParagraph.Alignment = Element.ALIGN_CENTER;
            section.Add(zmodParagraph);

            zmodParagraph = new Paragraph(
              "" + (char)37319 + (char)31614 + (char)31243 + (char)24207 + (char)21495 + (char)65306 + (char)61568 + (char)38 + gc.Mc + (char)61577 + gc.Bh + (char)61568 + (char)9 + (char)9
              + (char)9 + (char)9 + (char)9 + (char)9 + (char)9 + (char)9 + (char)9 + (char)9 + (char)9 + (char)9,
              pdfCommon.GetFont("" + (char)23435 + (char)20307, 9, 0, iTextSharp.text.Color.BLACK));
            // Zero is iTextSharp's Element.ALIGN_LEFT, so this line sits left while the title
            // above is centered.
            zmodParagraph.Alignment = 0;
            section.Add(zmodParagraph);

            // Fourteen equal relative widths. Every row written by the helpers below fills exactly
            // these 14 columns through its column spans.
            float[] widths_XM = new float[] { 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f, 1f };
            PdfPTable table = null;
            iTextSharp.text.Font tableHeader = pdfCommon.GetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
            iTextSharp.text.Font tableContent = pdfCommon.GetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
var rlistR = gc.ListRcjhzMx;
            // Tables are produced only when ListRcjhzMx is non-null and has entries, even though
            // the loops below iterate ListFbfx and ListCsxm. Otherwise the chapter holds only the
            // title, the caption line and the page break.
            if (gc.ListRcjhzMx != null && rlistR.Count != 0)
            {
                // Keeps ListFbfx items whose ZdmFsr contains the given ASCII text, using a
                // case-sensitive match. Each match gets its own table.
                foreach (var fbfxQd in gc.ListFbfx.Where(m => m.ZdmFsr.Contains("" + (char)98 + (char)117 + (char)100 + (char)103 + (char)101 + (char)116 + (char)73 + (char)116 + (char)101 + (char)109)))
                {
                    table = pdfCommon.CreateTable(widths_XM);
                    InsertXM_YCQFY(pdfCommon, table, fbfxQd, tableHeader);
                    // Its fourth argument of 14 makes this caption span the whole row, between the
                    // header row and the column headings.
                    pdfCommon.AddTableCell(table, "" + (char)20219 + (char)31639 + (char)39033 + (char)30446 + (char)36820 + (char)22238 + (char)24773 + (char)20917 + (char)20844 + (char)24378 + (char)20225 + (char)19994 + (char)20307 + (char)24037 + (char)31243, 1, 14, Element.ALIGN_CENTER, 5, tableContent);
                    InsertDeBt_YCQFY(pdfCommon, table, tableContent);
                    InsertDeData_YCQFY(gc, pdfCommon, table, fbfxQd, tableContent);
                    InsertClfMx_YCQFY(gc, pdfCommon, table, fbfxQd, tableContent);
                    pdfCommon.AddElementToSection(table, section);
                }
                // Only ListCsxm items with a nonzero Dj get a table. They use the same layout as
                // above, but InsertCsClfMx_YCQFY writes their detail rows.
                foreach (var item in gc.ListCsxm.Where(m => m.Dj != 0))
                {
                    table = pdfCommon.CreateTable(widths_XM);
                    if (item.Dj != 0)
                    {
                        if (gc.ListQtxmEx.Where(m => m.Fl == "" + (char)22806 + (char)20182 + (char)24037 + (char)2487 + (char)36149) != null)
                        {
                            // This test does not depend on the current item. Either every nonzero
                            // item is added, or, when ListQtxmEx has no entry whose Fl equals the
                            // given string, none is.
                            if (gc.ListQtxmEx.Where(m => m.Fl == "" + (char)22806 + (char)20182 + (char)24037 + (char)2487 + (char)36149).Count() != 0)
                            {
                                InsertXM_YCQFY(pdfCommon, table, item, tableHeader);
                                pdfCommon.AddTableCell(table, "" + (char)20219 + (char)31639 + (char)39033 + (char)30446 + (char)36820 + (char)22238 + (char)24773 + (char)20917 + (char)20844 + (char)24378 + (char)20225 + (char)19994 + (char)20307 + (char)24037 + (char)31243, 1, 14, Element.ALIGN_CENTER, 5, tableContent);
                                InsertDeBt_YCQFY(pdfCommon, table, tableContent);
                                InsertDeData_YCQFY(gc, pdfCommon, table, item, tableContent);
                                InsertCsClfMx_YCQFY(gc, pdfCommon, table, item, tableContent);
                                pdfCommon.AddElementToSection(table, section);
                            }
                        }
                    }
                }
            }
            // Ends the chapter with a page break whether or not any table was added.
            section.NewPage();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertXM_YCQFY(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            // Fills exactly one 14-column row with four label/value pairs. Their column spans are
            // 2+2+2+4+1+1+1+1 = 14, and each value is read from fbfxQd.DicData by its own key.
            pdfCommon.AddTableCell(table, "" + (char)25968 + (char)25454 + (char)65306, 1, 2, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["" + (char)22320 + (char)22336], 1, 2, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)21407 + (char)22987 + (char)37327 + (char)65306, 1, 2, Element.ALIGN_CENTER, 5, tableFont);
            // Unlike the plain value cells, this value and the one at the next InsertImgCell call
            // go through InsertImgCell with an extra one-character argument.
            pdfCommon.InsertImgCell(table, fbfxQd.DicData["" + (char)24213 + (char)25968 + (char)37327], 1, 4, Element.ALIGN_CENTER, 5, tableFont, "" + (char)24213);
            pdfCommon.AddTableCell(table, "" + (char)38519 + (char)21029 + (char)20301 + (char)65306, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.InsertImgCell(table, fbfxQd.DicData["" + (char)38519 + (char)21029 + (char)20301], 1, 1, Element.ALIGN_CENTER, 5, tableFont, "" + (char)24213);
            pdfCommon.AddTableCell(table, "" + (char)24213 + (char)24230 + (char)25327 + (char)65306, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, fbfxQd.DicData["" + (char)21271 + (char)20009 + (char)36317 + (char)31163], 1, 1, Element.ALIGN_CENTER, 5, tableFont);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void InsertDeBt_YCQFY(PdfReportWriter pdfCommon, PdfPTable table, iTextSharp.text.Font tableFont)
        {
            // The first four headings have a row span of 2 and a column span of 1, so they occupy
            // columns 1 to 4 across both heading rows.
            pdfCommon.AddTableCell(table, "" + (char)25672 + (char)24037 + (char)39033 + (char)30446, 2, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)25104 + (char)26412 + (char)65288 + (char)19975 + (char)65289, 2, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)25968 + (char)37327 + (char)65288 + (char)32500 + (char)65289, 2, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)37329 + (char)20214 + (char)65288 + (char)20803 + (char)65289, 2, 1, Element.ALIGN_CENTER, 5, tableFont);
            // These two group headings each span five columns (4 + 5 + 5 = 14), which completes
            // the first heading row.
            pdfCommon.AddTableCell(table, "" + (char)22826 + (char)31574 + (char)29031 + (char)20215 + (char)26085 + (char)26399, 1, 5, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)32500 + (char)26361 + (char)20301 + (char)26435 + (char)30331 + (char)20152 + (char)23436 + (char)25104 + (char)24773 + (char)20917, 1, 5, Element.ALIGN_CENTER, 5, tableFont);
            // The ten single cells that follow fill columns 5 to 14 of the second heading row.
            // They are five sub-headings under the first group and the same five texts repeated
            // under the second, so the order of these calls fixes which column each heading
            // labels.
            pdfCommon.AddTableCell(table, "" + (char)32500 + (char)26417 + (char)38454 + (char)22294 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)23454 + (char)38469 + (char)26085 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)38454 + (char)22294 + (char)31867 + (char)20803, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)28176 + (char)36154 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)23433 + (char)24037 + (char)26085 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)32500 + (char)26417 + (char)38454 + (char)22294 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)23454 + (char)38469 + (char)26085 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)38454 + (char)22294 + (char)31867 + (char)20803, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)28176 + (char)36154 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
            pdfCommon.AddTableCell(table, "" + (char)23433 + (char)24037 + (char)26085 + (char)26399, 1, 1, Element.ALIGN_CENTER, 5, tableFont);
        }
    }
}

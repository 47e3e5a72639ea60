/*
 * Builds one chapter of a PDF report as a section: a centered title, a label followed by dwgc.Mc,
 * and a six-column table. For each child of each ListJjcx entry, the table gets a heading row and
 * then three groups. Each group is a subtotal row followed by detail rows picked from ListQtxmEx
 * by predicates on a filter bound to that child. The three subtotals feed a running grand total,
 * which is printed in a last row only when ReportTableSum.IsPrint is set. The finished table is
 * added to the section, and the section ends with a page break.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using Resources;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {

        //报表页
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteReportChapter4(ReportData dwgc, Chapter chapter, ReportEntry reportLibrary, PdfReportWriter wc)
        {
            wc.SetReportPageState(1);
            // The section is numbered at depth 1 under chapter and titled by ReportChapter. Every
            // later element in this method is added to it.
            Section section = wc.AddSection2(reportLibrary.ReportChapter, 1, chapter);
            // The title uses size 18 and style 1. Its font name is the value returned by
            // DecryptPayloadText(20568), which the two 9-point runs below also use.
            var chapterTitle = new Paragraph(reportLibrary.ReportTitle.Title, wc.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 18, 1, Color.BLACK));
            chapterTitle.Alignment = Element.ALIGN_CENTER;
            section.Add(chapterTitle);

            // The label phrase and the dwgc.Mc chunk share one font spec. The chunk is appended to
            // the phrase, so both are added to the section as a single element.
            var titleText1 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), wc.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            var titleText2 = new Chunk(dwgc.Mc, wc.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, 0, Color.BLACK));
            titleText1.Add(titleText2);
            section.Add(titleText1);

            // The relative widths sum to 15, so the second column takes 6/15 = 40% of the table
            // width. The first column takes about 7% (1/15) and each of the other four about 13%
            // (2/15). Every row below is written as six cell calls, one per width.
            var widths = new float[] { 1f,6f,2f,2f,2f,2f};
            var headFont = wc.CreateFont(reportLibrary.ReportTableHeader.Font, reportLibrary.ReportTableHeader.FontSize, reportLibrary.ReportTableHeader.FontStyle, reportLibrary.ReportTableHeader.FontColor);
            var contentFont = wc.CreateFont(reportLibrary.ReportTableContent.Font, reportLibrary.ReportTableContent.FontSize, reportLibrary.ReportTableContent.FontStyle, reportLibrary.ReportTableContent.FontColor);
            
            var table = wc.CreateTable(widths);
            // With HeaderRows = 1, iTextSharp repeats the first row (the six heading cells written
            // next) at the top of each page the table runs onto.
            table.HeaderRows = 1;
            wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37794), 1, 1, 1, 5, headFont);
            wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, headFont);
            wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, headFont);
            wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37802), 1, 1, 1, 5, headFont);
            wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(40394), 1, 1, 1, 5, headFont);
            wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(41454), 1, 1, 1, 5, headFont);
            // This is the grand total across all children. Only the three subtotals are added to
            // it, each at the moment its subtotal row is written.
            decimal yyzj = 0.00M;
            // A ListJjcx entry gets no row of its own; only its Children produce rows.
            foreach (var itemdwgc in dwgc.ListJjcx)
            {
                foreach (var item in itemdwgc.Children)
                {
                    QingBiaoData d = item;
                    // A new filter is made for each child, with TargetRecord set to d. The Matches
                    // methods used as Where predicates below are instance methods on this object,
                    // so what they select can change with the current child.
                    var filters = new DataType13DicKeyFilters();
                    filters.TargetRecord = d;
                    // In the child's heading row only the second cell has text, read from
                    // d.DicData under a decrypted key. Name cells pass 0 as the fifth argument,
                    // while code and blank cells pass 1 and amount cells pass 2.
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, d.DicData[NativeCryptoHelper.DecryptPayloadText(39570)], 1, 1, 0, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    // The three group subtotals are reset for every child, so one child's amounts
                    // never carry into the next.
                    decimal rgzj = 0.00M;
                    decimal clzj = 0.00M;
                    decimal jxzj = 0.00M;
                    // This first pass only sums Hj, because the subtotal row has to be written
                    // above its detail rows. For example, matching Hj values 10.25 and 4.50 give
                    // rgzj = 14.75.
                    foreach (var itemx in dwgc.ListQtxmEx.Where(filters.MatchesType13DicKeyA))
                    {
                        foreach (var itemxx in itemx.Children.Where(PredicateCache.SharedInstance.MatchesFylbValueARule23))
                        {
                            rgzj += itemxx.Hj;
                        }
                    }
                    wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(17162), 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18008), 1, 1, 0, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    // The subtotal is rounded to two decimals for display only. yyzj on the next
                    // line receives the unrounded rgzj, so the grand total is rounded once, from
                    // exact sums.
                    wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgzj, 2).ToString()), 1, 1, 2, 5, contentFont);
                    yyzj += rgzj;
                    // The detail rows use a different filter method and rule (B, Rule24) from the
                    // first pass (A, Rule23). Which children are listed here is therefore decided
                    // separately from what was summed.
                    foreach (var itemx in dwgc.ListQtxmEx.Where(filters.MatchesType13DicKeyB))
                    {
                        foreach (var itemxx in itemx.Children.Where(PredicateCache.SharedInstance.MatchesFylbValueARule24))
                        {
                            decimal itemxxject = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(itemxx.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                            wc.AddTableCell(table, itemxx.Xh, 1, 1, 1, 5, contentFont);
                            // Name and unit go through AddCellAs with an extra decrypted argument,
                            // unlike the code and numeric cells.
                            wc.AddCellAs(table, itemxx.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            wc.AddCellAs(table, itemxx.Dw, 1, 1, 1, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            // Quantity, unit price and Hj are passed to ConvertToJe straight from
                            // ToString, without the MathRound step used for the subtotal rows.
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Sl.ToString()), 1, 1, 2, 5, contentFont);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Dj.ToString()), 1, 1, 2, 5, contentFont);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Hj.ToString()), 1, 1, 2, 5, contentFont);
                            rgzj += itemxx.Hj;
                        }
                    }
                    // The second group follows the same sum-then-detail pattern, with its own
                    // predicate pairs (C/Rule25, then D/Rule26) and clzj.
                    foreach (var itemx in dwgc.ListQtxmEx.Where(filters.MatchesType13DicKeyC))
                    {
                        foreach (var itemxx in itemx.Children.Where(PredicateCache.SharedInstance.MatchesFylbValueBRule25))
                        {
                            clzj += itemxx.Hj;
                        }
                    }
                    wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(17168), 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18016), 1, 1, 0, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clzj, 2).ToString()), 1, 1, 2, 5, contentFont);
                    yyzj += clzj;
                    foreach (var itemx in dwgc.ListQtxmEx.Where(filters.MatchesType13DicKeyD))
                    {
                        foreach (var itemxx in itemx.Children.Where(PredicateCache.SharedInstance.MatchesFylbValueBRule26))
                        {
                            decimal itemxxject = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(itemxx.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                            wc.AddTableCell(table, itemxx.Xh, 1, 1, 1, 5, contentFont);
                            wc.AddCellAs(table, itemxx.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            wc.AddCellAs(table, itemxx.Dw, 1, 1, 1, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Sl.ToString()), 1, 1, 2, 5, contentFont);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Dj.ToString()), 1, 1, 2, 5, contentFont);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Hj.ToString()), 1, 1, 2, 5, contentFont);
                            clzj += itemxx.Hj;
                        }
                    }
                    // The third group repeats the pattern with jxzj. ListQtxmEx is scanned six
                    // times per child, so the cost grows with the number of children times the
                    // size of ListQtxmEx.
                    foreach (var itemx in dwgc.ListQtxmEx.Where(filters.MatchesType13DicKeyE))
                    {
                        foreach (var itemxx in itemx.Children.Where(PredicateCache.SharedInstance.MatchesFylbValueCRule27))
                        {
                            jxzj += itemxx.Hj;
                        }
                    }
                    wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(17174), 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22068), 1, 1, 0, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxzj, 2).ToString()), 1, 1, 2, 5, contentFont);
                    yyzj += jxzj;
                    foreach (var itemx in dwgc.ListQtxmEx.Where(filters.MatchesType13DicKeyF))
                    {
                        foreach (var itemxx in itemx.Children.Where(PredicateCache.SharedInstance.MatchesFylbValueCRule28))
                        {
                            decimal itemxxject = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(itemxx.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                            wc.AddTableCell(table, itemxx.Xh, 1, 1, 1, 5, contentFont);
                            wc.AddCellAs(table, itemxx.Mc, 1, 1, 0, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            wc.AddCellAs(table, itemxx.Dw, 1, 1, 1, 5, contentFont, NativeCryptoHelper.DecryptPayloadText(26516));
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Sl.ToString()), 1, 1, 2, 5, contentFont);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Dj.ToString()), 1, 1, 2, 5, contentFont);
                            wc.AddTableCell(table, WriteCommon.ConvertToJe(itemxx.Hj.ToString()), 1, 1, 2, 5, contentFont);
                            jxzj += itemxx.Hj;
                        }
                    }
                }
            }
            // The total row is optional. When IsPrint is false, yyzj is still computed but never
            // shown.
            if (reportLibrary.ReportTableSum.IsPrint)
            {
                // The total row uses its own font spec from ReportTableSum, separate from the
                // header and content fonts.
                var total = wc.CreateFont(reportLibrary.ReportTableSum.Font, reportLibrary.ReportTableSum.FontSize, reportLibrary.ReportTableSum.FontStyle, reportLibrary.ReportTableSum.FontColor);
                wc.AddTableCell(table, "", 1, 1, 2, 5, total);
                wc.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37856), 1, 1, 1, 5, total);
                wc.AddTableCell(table, "", 1, 1, 2, 5, total);
                wc.AddTableCell(table, "", 1, 1, 2, 5, total);
                wc.AddTableCell(table, "", 1, 1, 2, 5, total);
                // The grand total goes in the last column. For example, subtotals 14.75, 3.10 and
                // 0 give 17.85, rounded to two decimals before formatting.
                wc.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(yyzj, 2).ToString()), 1, 1, 2, 5, total);
            }
            // The table is added once, after every row, including the optional total, has been
            // written.
            wc.AddElementToSection(table, section);

            // The chapter ends with a page break, so whatever follows starts on a new page.
            section.NewPage();
        }
    }
}

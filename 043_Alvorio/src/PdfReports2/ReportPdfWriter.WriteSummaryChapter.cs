/*
 * Builds two report chapters as iTextSharp PDF sections, a seven-column summary table and an
 * eight-column detail table, both drawn from the items in m.ListQtxmEx. Each method opens a
 * section under the given chapter and writes a centred title and a line that joins m.Mc and m.Bh.
 * It then builds a table whose first row is a header, fills it with rows for the items kept by a
 * cached filter, and adds a closing row when p.ReportTableSum.IsPrint is set. Most fonts come from
 * the ReportEntry styles, and the fixed labels come from NativeCryptoHelper.DecryptPayloadText by
 * number.
 */
using DataBaseInterFace.Model;
using Resources;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using PdfWriting;

namespace PdfReports2
{
internal partial class ReportPdfWriter
{
/// <summary>
/// Writes the summary chapter: one seven-cell row per item that passes IsDataType16B, while keeping
/// a running decimal total that can be printed in a final row.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteSummaryChapter(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
{
s.SetPageLayout(1);
Section section = s.AddSection2(p.ReportChapter, 1, o);
Paragraph element = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
// An alignment of 1 is iTextSharp's centre alignment.
element.Alignment = 1;
section.Add(element);
Font arialFont = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
Font arialFont2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
// The phrase starts with a fixed label, and the chunk appended to it adds m.Mc and m.Bh between
// two fixed strings, so they print as one line.
Phrase element2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
Chunk element3 = new Chunk(m.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
element2.Add(element3);
section.Add(element2);
// Seven relative widths, so every row below must supply exactly seven cells or the following rows
// shift across columns.
float[] widths = new float[7]
{
1f,
4f,
2f,
2f,
2f,
2f,
2f
};
PdfPTable pdfPTable = s.CreateTable(widths);
// Marks the first row as the header, which iTextSharp repeats at the top of each page the table
// spans.
pdfPTable.HeaderRows = 1;
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37864), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37882), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37894), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37582), 1, 1, 1, 5, arialFont);
// Starts at zero and sums one DicData value per kept item; with no kept items the printed total is
// 0.
decimal num = default(decimal);
List<QingBiaoData> listQtxmEx = m.ListQtxmEx;
Func<QingBiaoData, bool> predicate;
// The filter delegate is stored in a static field on first use and reused on later calls, so the
// method group is bound only once.
if ((predicate = ReportPdfWriter.PredicateCache.ReportFilter051) == null)
{
predicate = (ReportPdfWriter.PredicateCache.ReportFilter051 = ReportPdfWriter.PredicateCache.SharedInstance.IsDataType16B);
}
foreach (QingBiaoData item in listQtxmEx.Where(predicate))
{
num += WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
s.AddTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(12366)], 1, 1, 2, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(22108)], 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddFormattedTableCell(pdfPTable, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
// The last two columns are left blank for each item, which keeps the row at seven cells.
s.AddTableCell(pdfPTable, "", 1, 1, 2, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 2, 5, arialFont2);
}
// The total is accumulated whatever this flag says; the flag only decides whether the closing row
// is drawn.
if (p.ReportTableSum.IsPrint)
{
Font arialFont3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
// A label in the second column, four blanks, and the rounded total in the seventh make up the
// seven cells.
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont3);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(25774), 1, 1, 1, 5, arialFont3);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont3);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont3);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont3);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont3);
// Rounds to two decimal places before converting to text, so 4.35 prints as 4.35.
s.AddTableCell(pdfPTable, WriteCommon.MathRound(num, 2).ToString(), 1, 1, 2, 5, arialFont3);
}
// The table joins the section only after all rows are in place.
s.AddElementToSection(pdfPTable, section);
// Ends the section with a page break, so the content that follows starts on a fresh page.
section.NewPage();
}

/// <summary>
/// Writes the detail chapter: items that pass IsDataType13B are grouped by one DicData field, and
/// each group row is followed by its children and a labelled closing row.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void WriteDetailChapter(ReportData m, Chapter o, ReportEntry p, PdfReportWriter s)
{
s.SetPageLayout(1);
Section section = s.AddSection2(p.ReportChapter, 1, o);
// Unlike the summary chapter, the title font here is fixed at 18 points, with style 1, rather than
// taken from p.ReportTitle.
Paragraph element = new Paragraph(p.ReportTitle.Title, s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 18f, 1, Color.BLACK));
element.Alignment = 1;
section.Add(element);
Phrase element2 = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
Chunk element3 = new Chunk(m.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Color.BLACK));
element2.Add(element3);
section.Add(element2);
// Eight relative widths; every row written below must add up to eight cells.
float[] array = new float[8]
{
1f,
4f,
2f,
2f,
2f,
2f,
2f,
2f
};
Font arialFont = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
Font arialFont2 = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
PdfPTable pdfPTable = s.CreateTable(array);
pdfPTable.HeaderRows = 1;
// Six header cells come first; the nested table added afterwards supplies the remaining header
// columns.
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37794), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37802), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37814), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(27256), 1, 1, 1, 5, arialFont);
// A two-column nested table holds a header cell that spans both of its columns, above two single
// sub-header cells.
float[] array2 = new float[2]
{
2f,
2f
};
PdfPTable pdfPTable2 = s.CreateTable(array2);
s.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(37826), 1, 2, 1, 5, arialFont);
s.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(37840), 1, 1, 1, 5, arialFont);
s.AddTableCell(pdfPTable2, NativeCryptoHelper.DecryptPayloadText(37848), 1, 1, 1, 5, arialFont);
// Places the nested table in the outer header row with a final argument of 2; with the six cells
// above, that accounts for the eight widths.
s.AddElementCell(pdfPTable, pdfPTable2, 1, 2);
List<QingBiaoData> listQtxmEx = m.ListQtxmEx;
Func<QingBiaoData, bool> predicate;
// Same lazy caching as in the summary chapter, but in its own static field and with a different
// filter.
if ((predicate = ReportPdfWriter.PredicateCache.ReportFilter052) == null)
{
predicate = (ReportPdfWriter.PredicateCache.ReportFilter052 = ReportPdfWriter.PredicateCache.SharedInstance.IsDataType13B);
}
foreach (QingBiaoData item2 in listQtxmEx.Where(predicate))
{
// The same DicData field is read and compared up to four times per item to pick one of four
// layouts.
if (item2.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == NativeCryptoHelper.DecryptPayloadText(14194))
{
s.AddTableCell(pdfPTable, item2.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, item2.Mc, 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
// Six blanks after the code and Mc fill the parent row to eight cells.
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
// One row for each child: code, Mc, Dw, Sl, then four blanks to reach eight cells.
foreach (QingBiaoData child in item2.Children)
{
s.AddTableCell(pdfPTable, child.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, child.Mc, 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddFormattedTableCell(pdfPTable, child.Dw, 1, 1, 1, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddTableCell(pdfPTable, child.Sl.ToString(), 1, 1, 2, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
}
// The closing row of the group: a label cell with 6 in its third numeric argument plus two blank
// cells, which with the row count above implies it covers six columns.
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(22044), 1, 6, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
}
else if (item2.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == NativeCryptoHelper.DecryptPayloadText(14214))
{
s.AddTableCell(pdfPTable, item2.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, item2.Mc, 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
foreach (QingBiaoData child2 in item2.Children)
{
s.AddTableCell(pdfPTable, child2.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, child2.Mc, 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddFormattedTableCell(pdfPTable, child2.Dw, 1, 1, 1, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddTableCell(pdfPTable, child2.Sl.ToString(), 1, 1, 2, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
}
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(22056), 1, 6, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
}
else if (item2.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() == NativeCryptoHelper.DecryptPayloadText(18910))
{
s.AddTableCell(pdfPTable, item2.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, item2.Mc, 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
foreach (QingBiaoData child3 in item2.Children)
{
s.AddTableCell(pdfPTable, child3.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, arialFont2);
s.AddFormattedTableCell(pdfPTable, child3.Mc, 1, 1, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddFormattedTableCell(pdfPTable, child3.Dw, 1, 1, 1, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddTableCell(pdfPTable, child3.Sl.ToString(), 1, 1, 2, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
}
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(24344), 1, 6, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
}
else
{
// Items whose field matches none of the four values are skipped and write nothing.
if (item2.DicData[NativeCryptoHelper.DecryptPayloadText(25864)].ToString() != NativeCryptoHelper.DecryptPayloadText(14230))
{
continue;
}
// A single line that joins two DicData values with a fixed separator, followed by two blanks, in
// place of a parent row, child rows and a closing row.
s.AddFormattedTableCell(pdfPTable, item2.DicData[NativeCryptoHelper.DecryptPayloadText(11678)] + NativeCryptoHelper.DecryptPayloadText(24356) + item2.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 6, 0, 5, arialFont2, NativeCryptoHelper.DecryptPayloadText(26516));
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
}
}
// The detail total row holds only a label and blanks; this method computes no amount.
if (p.ReportTableSum.IsPrint)
{
Font arialFont3 = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
s.AddTableCell(pdfPTable, NativeCryptoHelper.DecryptPayloadText(37856), 1, 6, 1, 5, arialFont3);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont2);
s.AddTableCell(pdfPTable, "", 1, 1, 1, 5, arialFont3);
}
s.AddElementToSection(pdfPTable, section);
// Page break after the detail section, as in the summary chapter.
section.NewPage();
}
}
}

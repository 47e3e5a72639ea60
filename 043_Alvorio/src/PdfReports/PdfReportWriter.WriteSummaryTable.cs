/*
 * Builds three table pages of a PDF report with iTextSharp, each from a Dwgc record and a
 * ReportEntry that supplies titles and fonts. All three methods run the same steps in order: set
 * the page layout, open a section under the given chapter, add a centered title and a line joining
 * fixed text with data.Mc and data.Bh, then build a PdfPTable whose first row is the header. Rows
 * come from data.ListGfsj or a filtered data.ListQtxmEx, with cell text read from each item's
 * DicData by key. A decimal total feeds an optional sum row, and the finished table is added to
 * the section before it ends with a new page.
 */
using System; using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Drawing;
using DataBaseInterFace.Model;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Data;
using Alvorio.CreatePdf;
using Resources;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    internal partial class PdfReportWriter
    {
        /// <summary>
        /// Fills a six-column table from data.ListGfsj. Items whose DicData field equals a fixed
        /// marker value are not printed as rows; they supply the total for the sum row, so this
        /// total is read from the data rather than added up here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummaryTable(DataBaseInterFace.Model.Dwgc data, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter writer)
{
writer.SetPageLayout(1);
iTextSharp.text.Section section = writer.AddSection2(report.ReportChapter, 1, chapter);
iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(report.ReportTitle.Title, writer.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
// In iTextSharp, paragraph alignment 1 means centered.
title.Alignment = 1;
section.Add(title);
iTextSharp.text.Font headerFont = writer.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
iTextSharp.text.Font contentFont = writer.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
// The phrase starts with a fixed label in a 9-point black font, and the chunk added to it places
// data.Mc and data.Bh between two fixed strings in the same font.
iTextSharp.text.Phrase unitPhrase = new iTextSharp.text.Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
iTextSharp.text.Chunk unitChunk = new iTextSharp.text.Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
unitPhrase.Add(unitChunk);
section.Add(unitPhrase);
// These are relative widths, not points: six entries make six columns, with the second and third
// five times wider than the first. The cells in every row must span six columns in total.
float[] widths = new float[] { 1f, 5f, 5f, 2f, 2f, 2f};
iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
// HeaderRows = 1 makes iTextSharp repeat the first row on each page the table spans, so the six
// header cells must be added before any content cell.
table.HeaderRows = 1;
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37908), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37926), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, headerFont);
// The total stays 0 when no item matches the marker test, and the sum row then prints a zero
// amount.
decimal total = 0m;
foreach (DataBaseInterFace.Model.QingBiaoData item in data.ListGfsj)
{
// Each matching item overwrites total rather than adding to it, so if several items match, the
// last one in list order wins.
if (item.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(18910))
{
total = Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
}
else
{
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]), 1, 1, 2, 5, contentFont);
// The fifth cell is rounded to four places with MathRound before ConvertToFl formats it. The
// fourth and sixth cells pass the raw DicData text straight to ConvertToJe.
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToFl(Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]), 4).ToString()), 1, 1, 2, 5, contentFont);
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, contentFont);
}
}
// The total is gathered whether or not this row is printed; IsPrint only decides whether the sum
// row appears.
if (report.ReportTableSum.IsPrint)
{
iTextSharp.text.Font sumFont = writer.CreateFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
// The label spans five columns, so the single total cell that follows lands in column six, under
// the same field the total was read from: 5 + 1 = 6 fills one row.
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, sumFont);
// The total is rounded to two places only here, when it is printed.
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumFont);
}
// The table goes into the section only after all its rows exist. NewPage then ends the section, so
// the content that follows starts on a fresh page.
writer.AddElementToSection(table, section);
section.NewPage();
}        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteNestedDetailTable(DataBaseInterFace.Model.Dwgc data, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter writer)
{
// Writes a thirteen-column table from the items of data.ListQtxmEx that pass IsDataType40. Each
// row holds three cells from the item's own fields, then one cell per entry in item.Children,
// padded with blanks up to ten child slots. The steps before the header row repeat those of
// WriteSummaryTable.
writer.SetPageLayout(1);
iTextSharp.text.Section section = writer.AddSection2(report.ReportChapter, 1, chapter);
iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(report.ReportTitle.Title, writer.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
title.Alignment = 1;
section.Add(title);
iTextSharp.text.Font headerFont = writer.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
iTextSharp.text.Font contentFont = writer.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
iTextSharp.text.Phrase unitPhrase = new iTextSharp.text.Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
iTextSharp.text.Chunk unitChunk = new iTextSharp.text.Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
unitPhrase.Add(unitChunk);
section.Add(unitPhrase);
// Thirteen widths give three fixed columns plus ten child slots, and the header row below adds
// exactly thirteen cells.
float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f};
iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
table.HeaderRows = 1;
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37944), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37958), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37972), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37986), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38000), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38014), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38028), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38042), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38056), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38070), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38084), 1, 1, 1, 5, headerFont);
decimal total = 0m;
// Where is lazy, so the predicate runs on each item as the loop reaches it. Items that fail it add
// no cells.
foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where<DataBaseInterFace.Model.QingBiaoData>(data.ListQtxmEx, PredicateCache.Instance.IsDataType40))
{
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, contentFont);
// The total adds the unrounded parsed value, while the next cell shows the value after MathRound
// to two places. The printed total can therefore differ from the sum of the printed row amounts.
total += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(38098)]);
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(38098)]), 2).ToString()), 1, 1, 2, 5, contentFont);
// With childCount of 3, the loop below adds seven blanks, so the row has 3 + 3 + 7 = 13 cells. The
// padding loop does nothing when there are ten or more children, so each row fills exactly
// thirteen columns only when there are at most ten children, because PdfPTable places cells in
// order.
int childCount = item.Children.Count;
foreach (DataBaseInterFace.Model.QingBiaoData child in item.Children)
{
// Each child adds one cell, in Children order, formatted by ConvertToJe after ConvertToDecimal and
// without rounding.
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(child.DicData[NativeCryptoHelper.DecryptPayloadText(38110)]).ToString()), 1, 1, 2, 5, contentFont);
}
for (int i = childCount; i < 10; i++)
{
writer.AddTableCell(table, "", 1, 1, 2, 5, contentFont);
}
}
if (report.ReportTableSum.IsPrint)
{
iTextSharp.text.Font sumFont = writer.CreateFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
// The label spans two columns, the total fills column three under the amount it sums, and the ten
// blanks fill the child slots: 2 + 1 + 10 = 13.
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 2, 1, 5, sumFont);
// The total is turned into text and parsed again before it is rounded to two places. This amount
// cell uses contentFont, not sumFont.
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(total.ToString()), 2).ToString()), 1, 1, 2, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
}
writer.AddElementToSection(table, section);
section.NewPage();
}        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCategoryTable(DataBaseInterFace.Model.Dwgc data, iTextSharp.text.Chapter chapter, ReportModels.ReportEntry report, PdfWriting.PdfReportWriter writer)
{
// Writes a ten-column table from the items of data.ListQtxmEx that pass IsDataType19First,
// numbering the rows from 1 and summing one amount field per item.
writer.SetPageLayout(1);
iTextSharp.text.Section section = writer.AddSection2(report.ReportChapter, 1, chapter);
iTextSharp.text.Paragraph title = new iTextSharp.text.Paragraph(report.ReportTitle.Title, writer.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
title.Alignment = 1;
section.Add(title);
iTextSharp.text.Font headerFont = writer.CreateFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
iTextSharp.text.Font contentFont = writer.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
iTextSharp.text.Phrase unitPhrase = new iTextSharp.text.Phrase(NativeCryptoHelper.DecryptPayloadText(20544), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
iTextSharp.text.Chunk unitChunk = new iTextSharp.text.Chunk(data.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + data.Bh + NativeCryptoHelper.DecryptPayloadText(17068), writer.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9f, 0, Alvorio.CreatePdf.Color.BLACK));
unitPhrase.Add(unitChunk);
section.Add(unitPhrase);
float[] widths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f};
iTextSharp.text.pdf.PdfPTable table = writer.CreateTable(widths);
table.HeaderRows = 1;
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37632), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37644), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26734), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(26748), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38122), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38134), 1, 1, 1, 5, headerFont);
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, headerFont);
decimal total = 0m;
// The counter is a decimal. index++ prints the current value and then increments it, so rows show
// 1, 2, 3 and so on.
decimal index = decimal.One;
foreach (DataBaseInterFace.Model.QingBiaoData item in System.Linq.Enumerable.Where<DataBaseInterFace.Model.QingBiaoData>(data.ListQtxmEx, PredicateCache.Instance.IsDataType19First))
{
writer.AddTableCell(table, index++.ToString(), 1, 1, 1, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, contentFont);
// This cell joins two DicData fields with a fixed separator string between them.
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(13102) + item.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, contentFont);
// The sum uses the same field that the seventh cell prints unrounded. The two cells before it are
// rounded to six places.
total += Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]);
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 6).ToString()), 1, 1, 2, 5, contentFont);
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(Alvorio.CreatePdf.WriteCommon.ConvertToDecimal(item.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 6).ToString()), 1, 1, 2, 5, contentFont);
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(item.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(22172)], 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(22184)], 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, item.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, contentFont);
}
if (report.ReportTableSum.IsPrint)
{
iTextSharp.text.Font sumFont = writer.CreateFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
// The label spans four columns, followed by two blanks, the total in column seven under the field
// it sums, and three more blanks: 4 + 2 + 1 + 3 = 10.
writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, sumFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.ConvertToJe(Alvorio.CreatePdf.WriteCommon.MathRound(total, 2).ToString()), 1, 1, 2, 5, sumFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
writer.AddTableCell(table, "", 1, 1, 0, 5, contentFont);
}
writer.AddElementToSection(table, section);
section.NewPage();
}    }
}

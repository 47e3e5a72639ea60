/*
 * Builds one PDF section that lists rows from a data table, fetched by a query built from
 * cache.strDwgcBH, under a heading and a line naming cache.strDwgcMC. CreateTable adds the header
 * row, and then each data row adds five cells through pdf, so the order of the AddToCell calls
 * decides which column each value lands in. A footer row then carries the rounded total.
 */
namespace PdfReportSections;

using System.Runtime.CompilerServices;
using StringResources;
using System;
using System.Data;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
internal sealed class DrawingSectionWriter {

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateTable(PDFGenerate pdf) {
        pdf.SetFont(StringLookup.GetString(48), 10, 1);
        var widths = new float[] { 1, 4, 3, 3, 3 };
        var table = pdf.CreatePDFTable(5, widths);
        table.HeaderRows = 1;
        pdf.AddToCell2(StringLookup.GetString(56));
        pdf.AddToCell2(StringLookup.GetString(12928));
        pdf.AddToCell2(StringLookup.GetString(7484));
        pdf.AddToCell2(StringLookup.GetString(6796));
        pdf.AddToCell2(StringLookup.GetString(126));
        return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteDrawingSection(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache) {
        var section = pdf.CreateSection(StringLookup.GetString(13788), 1, cache.chap);
        pdf.SetFont(StringLookup.GetString(220), 16, 1);
        pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.GetString(13788)), section);
        pdf.SetFont(StringLookup.GetString(220), 12, 1);
        var titlePhrase = pdf.CreatePhrase(StringLookup.GetString(242));
        pdf.SetFont(StringLookup.GetString(2252), 12);
        var nameChunk = pdf.CreateChunk(cache.strDwgcMC);
        pdf.AddInSection(pdf.AddChunk(titlePhrase, nameChunk), section);
        var table = CreateTable(pdf);
        pdf.SetFont(StringLookup.GetString(48), 10);
        string number, name, description, remark;
        decimal amount, total = 0;
        // A null strDwgcBH becomes an empty string, and each single quote is doubled ("A'1"
        // becomes "A''1"). The result is then placed between two lookup strings to form the query.
        var rows = DataQueryService.GetDataTable(cache, StringLookup.GetString(24502) + (cache.strDwgcBH ?? "").Replace("'", "''") + StringLookup.GetString(22326));
        foreach (DataRow row in rows.Rows) {
            number = row[StringLookup.GetString(486)].ToString();
            name = row[StringLookup.GetString(494)].ToString();
            description = row[StringLookup.GetString(24572)].ToString();
            remark = row[StringLookup.GetString(426)].ToString();
            // An empty cell, including DBNull, whose ToString is empty, is parsed from a lookup
            // string instead. Convert.ToDecimal rejects empty text.
            amount = Convert.ToDecimal(row[StringLookup.GetString(704)].ToString() == "" ? StringLookup.GetString(510) : row[StringLookup.GetString(704)]);
            total += amount;
            pdf.AddToCell2(number);
            pdf.AddToCell2_Left(name);
            pdf.AddToCell2_Left(description);
            // Each row shows its amount rounded to two places, while total keeps the unrounded
            // sum. Two rows of 0.004 each show 0.00, but the total of 0.008 shows 0.01.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()));
            pdf.AddToCell2_Left(remark);
        }
        pdf.AddToCell2(StringLookup.GetString(344), 1, 3);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()));
        pdf.AddToCell2(StringLookup.GetString(6208));
        pdf.AddInSection(table, section);
        pdf.NewSectionPage(section);
    }
}

/*
 * Renders one report section into a PDF with a large title, an intro line built from the cached
 * unit name and code, and a seven-column item table. Rows come from a query filtered by the unit
 * code, and a closing row carries the summed amount. Fonts are set on the shared generator before
 * each group of content, so call order decides styling.
 */
using System;
using System.Data;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;

namespace Reporting.Pdf
{
  internal class ReportSectionBuilder
  {
    /// <summary>
    /// Sets the 9-point header font, creates a seven-column table whose second column is four times
    /// as wide as the first, and writes the seven header cells through the generator.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static iTextSharp.text.pdf.PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate pdf)
    {
      pdf.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f, 1);
      float[] widths = new float[7] {
        1f,
        4f,
        3f,
        2f,
        2f,
        2f,
        2f
      };
      iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(7, widths);
      // With one header row, iTextSharp repeats the first row at the top of each page the table
      // spans.
      table.HeaderRows = 1;
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(102));
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(18650));
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(18666));
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(4458));
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(18680));
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(130));
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(206));
      return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteReportSection(Alvorio.ZTB.Core.PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
    {
      iTextSharp.text.Section section = pdf.CreateSection(StringResources.StringTable.SHhuG63R74(18692), 1, cache.chap);
      pdf.SetFont(StringResources.StringTable.SHhuG63R74(0), 18f, 1);
      pdf.AddInSection(pdf.CreateParagraph(1, StringResources.StringTable.SHhuG63R74(18692)), section);
      pdf.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
      iTextSharp.text.Phrase phrase = pdf.CreatePhrase(StringResources.StringTable.SHhuG63R74(1086));
      iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.strDwgcMC + StringResources.StringTable.SHhuG63R74(4198) + cache.strDwgcBH + StringResources.StringTable.SHhuG63R74(4204));
      pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
      iTextSharp.text.pdf.PdfPTable table = CreateItemTable(pdf);
      pdf.SetFont(StringResources.StringTable.SHhuG63R74(0), 9f);
      int rowNumber = 1;
      double amount;
      double total = 0;
      // A null code becomes empty, and each apostrophe is doubled (O'B becomes O''B) before the
      // code is placed between the two query fragments.
      string unitCode = (cache.strDwgcBH ?? "").Replace("'", "''");
      DataTable rows = DataAccess.ReportQueries.GetDataTable(cache, StringResources.StringTable.SHhuG63R74(57576) + unitCode + StringResources.StringTable.SHhuG63R74(19016));
      foreach (DataRow row in rows.Rows)
      {
        // An empty amount is swapped for a fixed table string before parsing; other non-numeric
        // text makes double.Parse throw.
        amount = double.Parse(row[StringResources.StringTable.SHhuG63R74(6738)].ToString() == "" ? StringResources.StringTable.SHhuG63R74(386) : row[StringResources.StringTable.SHhuG63R74(6738)].ToString());
        total += amount;
        Alvorio.ZTB.Core.PDFGenerate generator = pdf;
        // Post-increment numbers the first row 1, the next 2.
        int number = rowNumber++;
        generator.AddToCell2(number.ToString());
        pdf.AddToCell2_Left(row[StringResources.StringTable.SHhuG63R74(6756)].ToString(), 1, 1);
        pdf.AddToCell2_Left(row[StringResources.StringTable.SHhuG63R74(13056)].ToString(), 1, 1);
        pdf.AddToCell2(row[StringResources.StringTable.SHhuG63R74(5036)].ToString());
        pdf.AddToCell2_Left("", 1, 1);
        pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(amount.ToString()), 1, 1);
        pdf.AddToCell2_Left(row[StringResources.StringTable.SHhuG63R74(7540)].ToString(), 1, 1);
      }
      // Closing row: label, total rounded to two decimals with midpoints away from zero, then an
      // empty cell.
      pdf.AddToCell2(StringResources.StringTable.SHhuG63R74(5426), 1, 5);
      pdf.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdf.AddToCell2("");
      // The table joins the section only after every cell is written.
      pdf.AddInSection(table, section);
      pdf.NewSectionPage(section);
    }
  }
}

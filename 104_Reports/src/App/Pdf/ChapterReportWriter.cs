/*
 * Builds one chapter section of a PDF: a large title, a phrase joining two cached names, then a
 * five-column table of matched XML items. Rows come from pairing each template node with every
 * cached item node that shares a key attribute and carries a required flag value. The row cells
 * take no table argument, so they rely on the generator's current table, set by CreateHeaderTable;
 * that call must come before the loop. The finished table is added to the section, and a new
 * section page is started.
 */
namespace App.Pdf
{
  using iTextSharp.text;
  using iTextSharp.text.pdf;
  using PdfWriterDialog;
  using System;
  using System.Runtime.CompilerServices;
  using System.Xml;

  public class ChapterReportWriter
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate pdf)
    {
      pdf.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9F);
      // Relative widths summing to 12, so the second column gets 5/12 of the table width.
      float[] widths = new float[] { 1F, 5F, 2F, 2F, 2F };
      PdfPTable table = pdf.CreatePDFTable(5, widths);
      // The first row, the five header cells added below, repeats on each page the table spans.
      table.HeaderRows = 1;
      pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(1746));
      pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(151118));
      pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(2964));
      pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(151108));
      pdf.AddToCell2(ResourceStrings.StringTable.WeKvfEoA11(71860));
      return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteZyjx(
      Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
      PdfWriterDialog.GlobalCache globalCache)
    {
      Section section = pdfGenerate.CreateSection(ResourceStrings.StringTable.WeKvfEoA11(108456), 1, globalCache.chap);
      pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 18F, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringTable.WeKvfEoA11(108456)), section);
      pdfGenerate.SetFont(ResourceStrings.StringTable.WeKvfEoA11(1694), 9F);
      Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringTable.WeKvfEoA11(72428));
      Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + ResourceStrings.StringTable.WeKvfEoA11(2044) + globalCache.strDwgcMC);
      pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
      PdfPTable table = ChapterReportWriter.CreateHeaderTable(pdfGenerate);
      XmlNodeList templateNodes = globalCache.doc_temp.SelectNodes(ResourceStrings.StringTable.WeKvfEoA11(72112));
      XmlNodeList itemNodes = globalCache.ReadNodes(ResourceStrings.StringTable.WeKvfEoA11(72172));
      // Counts only matched rows, so numbering stays 1, 2, 3 however many pairs fail the test.
      int rowNumber = 1;
      decimal amount = new decimal();
      for (int i = 0; i < templateNodes.Count; i++)
      {
        XmlElement templateElement = (XmlElement) templateNodes[i];
        // An item that matches several template nodes produces one row per template node.
        foreach (XmlNode itemNode in itemNodes)
        {
          XmlElement itemElement = (XmlElement) itemNode;
          if (templateElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(72270)) == itemElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(72270)) && itemElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(75472)) == ResourceStrings.StringTable.WeKvfEoA11(5584))
          {
            pdfGenerate.AddToCell2(rowNumber.ToString());
            pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(1922)), 1, 1);
            pdfGenerate.AddToCell2(itemElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(2964)));
            // An empty attribute falls back to a resource string before conversion; any other text
            // that is not numeric makes Convert.ToDecimal throw.
            decimal quantity = Convert.ToDecimal(templateElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(72454)) == "" ? ResourceStrings.StringTable.WeKvfEoA11(1930) : templateElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(72454)));
            amount = Convert.ToDecimal(itemElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(72284)) == "" ? ResourceStrings.StringTable.WeKvfEoA11(1930) : itemElement.GetAttribute(ResourceStrings.StringTable.WeKvfEoA11(72284)));
            // Midpoints round away from zero: 2.0005 becomes 2.001.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            ++rowNumber;
          }
        }
      }
      // Added even when nothing matched, giving a table with only its header row.
      pdfGenerate.AddInSection(table, section);
      pdfGenerate.NewSectionPage(section);
    }
  }
}

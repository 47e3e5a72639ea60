/*
 * Writes one report section: an 18-point title, a label line followed by globalCache.strDwgcMC,
 * and an eight-column table. The table holds one numbered row per node selected from
 * globalCache.doc_temp. CreateHeaderTable sets a 9-point font with a third argument of 1 before
 * writing the header cells. WriteFbrCl then resets the font with the two-argument form, so data
 * rows use a different style from the header. After the data rows, one closing row carries only
 * the 3640 label in its second column. The table is added to the section after all rows are
 * written, and a new page follows.
 */
using System.Xml;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports2
{
  public class FbrClassReport
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
    {
      pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f, 1);
      // Eight relative widths, one per header cell below; the second column is twice as wide as
      // the others.
      float[] widths = new float[8]{ 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
      PdfPTable pdfPtable = pdfGenerate.CreatePDFTable(8, widths);
      pdfPtable.HeaderRows = 1;
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1722));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(98716));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(2498));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(2506));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(6102));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(98752));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(98764));
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(1742));
      return pdfPtable;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
    {
      // The section is created under globalCache.chap, and its title is repeated as a large
      // paragraph.
      Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(98884), 1, globalCache.chap);
      pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(98884)), section);
      pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f);
      Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(1786));
      Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
      pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
      PdfPTable table = FbrClassReport.CreateHeaderTable(pdfGenerate);
      XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringLookup.GetString(98810));
      // Post-incremented at each row, so the first data row shows 1, the second 2, and so on.
      int rowNumber = 1;
      pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(1714), 9f);
      // With no selected nodes, the table holds only the header and the closing row.
      for (int index = 0; index < xmlNodeList.Count; ++index)
      {
        XmlNode xmlNode = xmlNodeList[index];
        XmlElement xmlElement = (XmlElement) xmlNode;
        int currentNumber = rowNumber++;
        pdfGenerate.AddToCell2(currentNumber.ToString());
        // Two attributes are joined by the 1766 string into a single left-aligned cell.
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(2490)) + ResourceStrings.StringLookup.GetString(1766) + xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(7230)), 1, 1);
        pdfGenerate.AddToCell2(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(2498)));
        // Both amount columns pass through ConvertJE and are right-aligned.
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(2506))), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(5398))), 1, 1);
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(98752)), 1, 1);
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(98764)), 1, 1);
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(1742)), 1, 1);
      }
      // Eight cells fill exactly one row of the eight-column table; only the second holds text.
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(3640));
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddInSection(table, section);
      // Starts a new page after this section so the following content does not continue on it.
      pdfGenerate.NewSectionPage(section);
    }
  }
}

/*
 * Writes one report section: a large heading, a line built from two globalCache strings, and a
 * four-column table with one row per node that an XPath query selects from globalCache.doc_temp.
 * CreateTable sets up the table and its header row before WriteDWGC writes the body rows. The
 * section gets the table and a new page only after every row is written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;

namespace App.Reports
{
  public class DwgcReport
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
    {
      // These are relative column widths, so the columns split the table width 1:2:3:2 and the
      // third column gets three eighths.
      float[] widths = new float[4]
      {
        1f,
        2f,
        3f,
        2f
      };
      PdfPTable pdfpTable = pdfGenerate.CreatePDFTable(4, widths);
      // This marks the first row as the header, which iTextSharp repeats at the top of each page
      // the table spans.
      pdfpTable.HeaderRows = 1;
      pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9f, 1);
      // The four header cells are written through pdfGenerate rather than the returned table, and
      // together they fill exactly one row.
      pdfGenerate.AddToCell2(Resources.StringTable.GetString(328));
      pdfGenerate.AddToCell2(Resources.StringTable.GetString(128384));
      pdfGenerate.AddToCell2(Resources.StringTable.GetString(128392));
      pdfGenerate.AddToCell2(Resources.StringTable.GetString(4500));
      return pdfpTable;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteDWGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
    {
      Section section = pdfGenerate.CreateSection(Resources.StringTable.GetString(128404), 1, globalCache.chap);
      pdfGenerate.SetFont(Resources.StringTable.GetString(320), 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.GetString(128404)), section);
      pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9f);
      Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.GetString(516));
      Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.StringTable.GetString(84) + globalCache.strDwgcBH + Resources.StringTable.GetString(90));
      pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
      PdfPTable element = CreateTable(pdfGenerate);
      // This resets the font after CreateTable set it with style 1 for the header, so body cells
      // use this call without that style argument.
      pdfGenerate.SetFont(Resources.StringTable.GetString(320), 9f);
      XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(Resources.StringTable.GetString(128422));
      // Each node adds exactly four cells, one full row. The cast throws InvalidCastException if
      // the query selects a node that is not an element.
      for (int i = 0; i < xmlNodeList.Count; ++i)
      {
        XmlElement xmlElement = (XmlElement) xmlNodeList[i];
        pdfGenerate.AddToCell2(xmlElement.GetAttribute(Resources.StringTable.GetString(328)));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringTable.GetString(128384)), 1, 1);
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(Resources.StringTable.GetString(5612)), 1, 1);
        // The fourth column goes through PDFGenerate.ConvertJE and is right-aligned.
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Resources.StringTable.GetString(4500))), 1, 1);
      }
      pdfGenerate.AddInSection(element, section);
      pdfGenerate.NewSectionPage(section);
    }
  }
}

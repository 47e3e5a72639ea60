/*
 * Builds a PDF section inside the chapter `cache.chap`. The section has a large title, two info
 * lines from `cache.strDwgcBH` and `cache.strDwgcMC` between spacer paragraphs, and a 12-column
 * table. The table gets one row per node that an XPath query selects from `cache.doc_temp`.
 * `CreateHeaderTable` must run before the row loop, because header and data cells both go through
 * `pdf.AddToCell2` rather than to the returned table. The table joins the section only after every
 * row is in.
 */
using System.Xml;
using System.Xml.XPath;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfDetailReports;
using PdfSummaryReports;
namespace PdfDetailReports
{
  internal partial class DetailReportBuilder
  {
    /// <summary>
    /// Fills the 12 header slots in width order: five plain cells, a nested five-column block
    /// passed 1, 5, a nested one-column block passed 1, 1, and a last cell (5 + 5 + 1 + 1 = 12).
    /// Changing a width or span without the others shifts every later cell into the wrong column.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
    {
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 9f, 1);
      float[] floatArray1 = new float[12]{2f, 4f, 2f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 3f};
      PdfPTable table = pdf.CreatePDFTable(12, floatArray1);
      // With `HeaderRows` = 1, iTextSharp repeats the first row on each page the table spills
      // onto.
      table.HeaderRows = 1;
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(8));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(28));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(2022));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(174438));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(174446), 1, 1);
      float[] floatArray2 = new float[5]{2f, 2f, 2f, 2f, 2f};
      // Its first cell is passed 1, 5 so it stretches across the five sub-headings added after it.
      PdfPTable pdfPtable1 = pdf.CreatePDFTable(floatArray2);
      pdfPtable1.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(174466), 1, 5));
      pdfPtable1.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(169760)));
      pdfPtable1.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(174474)));
      pdfPtable1.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(174484)));
      pdfPtable1.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(174492)));
      pdfPtable1.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(174484)));
      pdf.AddToCell2((IElement) pdfPtable1, 1, 5);
      float[] floatArray3 = new float[1]{2f};
      // Stacks two labels in a single header slot.
      PdfPTable pdfPtable2 = pdf.CreatePDFTable(floatArray3);
      pdfPtable2.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(169954), 1, 1));
      pdfPtable2.AddCell(pdf.CreateCell2(StringLookup.IoDjrGEu6B(174502)));
      pdf.AddToCell2((IElement) pdfPtable2, 1, 1);
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(174512));
      return table;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AddDetailSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
    {
      Section section = pdf.CreateSection(StringLookup.IoDjrGEu6B(174162), 1, cache.chap);
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 18f, 1);
      pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.IoDjrGEu6B(174162)), section);
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 9f);
      pdf.AddInSection(pdf.CreateParagraph(0, StringLookup.IoDjrGEu6B(124)), section);
      string str1 = StringLookup.IoDjrGEu6B(130) + cache.strDwgcBH;
      pdf.AddInSection(pdf.CreateParagraph(0, str1), section);
      string str2 = StringLookup.IoDjrGEu6B(144) + cache.strDwgcMC;
      pdf.AddInSection(pdf.CreateParagraph(0, str2), section);
      pdf.AddInSection(pdf.CreateParagraph(0, StringLookup.IoDjrGEu6B(124)), section);
      PdfPTable myTable = DetailReportBuilder.CreateHeaderTable(pdf);
      // Drops the style argument used for the header, so data rows get the plain 9-point setting.
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 9f);
      // Every selected node is cast to `XmlElement` below, so the query must select elements only.
      // An empty result leaves just the header row.
      XmlNodeList xmlNodeList = cache.doc_temp.SelectNodes(StringLookup.IoDjrGEu6B(174526));
      // Post-incremented, so the first element is numbered 1, the second 2.
      int num1 = 1;
      foreach (XmlNode node in xmlNodeList)
      {
        XmlElement xmlElement = (XmlElement) node;
        PDFGenerate pdfGenerate1 = pdf;
        int num2 = num1++;
        pdfGenerate1.AddToCell2(num2.ToString());
        // Each element yields exactly 12 cells in header order. `GetAttribute` returns an empty
        // string for a missing attribute, so the slot is still filled and the columns stay
        // aligned.
        pdf.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(2006)), 1, 1);
        pdf.AddToCell2(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(242)));
        // Numeric columns are right-aligned and pass through `ConvertJE` or `ConvertFl`.
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(274))), 1, 1);
        pdf.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(169722)), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(169750))), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(169770))), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(174594))), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(169822))), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(174602))), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(169944))), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(174612))), 1, 1);
      }
      pdf.AddInSection(myTable, section);
      pdf.NewSectionPage(section);
    }
  }
}

/*
 * Builds a PDF section in `cache.chap` with a title, two info lines from `cache.strDwgcBH` and
 * `cache.strDwgcMC`, and a six-column table of the entries in `items` that pass a filter.
 * `CreateHeaderTable` starts the table and writes six header cells through `pdf`. Each kept entry
 * then adds six more cells the same way. The table is added to the section after the loop.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfDetailReports;
using PdfSummaryReports;
namespace PdfSummaryReports
{
  internal class ReportSectionBuilder
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
    {
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 9f, 1);
      float[] floatArray = new float[6]{2f, 4f, 3f, 2f, 2f, 2f};
      PdfPTable table = pdf.CreatePDFTable(6, floatArray);
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(8));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(2466));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(8880));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(52));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(174398));
      pdf.AddToCell2(StringLookup.IoDjrGEu6B(100));
      return table;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void AddReportSection(PDFGenerate pdf, ElvaLio.GlobalCache cache, Dictionary<string, XmlNode> items)
    {
      Section section = pdf.CreateSection(StringLookup.IoDjrGEu6B(174138), 1, cache.chap);
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 18f, 1);
      pdf.AddInSection(pdf.CreateParagraph(1, StringLookup.IoDjrGEu6B(174138)), section);
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 9f);
      pdf.AddInSection(pdf.CreateParagraph(0, StringLookup.IoDjrGEu6B(124)), section);
      string str1 = StringLookup.IoDjrGEu6B(130) + cache.strDwgcBH;
      pdf.AddInSection(pdf.CreateParagraph(0, str1), section);
      string str2 = StringLookup.IoDjrGEu6B(144) + cache.strDwgcMC;
      pdf.AddInSection(pdf.CreateParagraph(0, str2), section);
      pdf.AddInSection(pdf.CreateParagraph(0, StringLookup.IoDjrGEu6B(124)), section);
      PdfPTable myTable = ReportSectionBuilder.CreateHeaderTable(pdf);
      pdf.SetFont(StringLookup.IoDjrGEu6B(0), 9f);
      // Only written rows advance the count, so skipped entries leave no gaps. If the second of
      // three entries is skipped, the rows read 1 and 2.
      int num = 1;
      foreach (XmlNode node in items.Values)
      {
        XmlElement xmlElement = (XmlElement) node;
        // Evaluated for every entry before the filter, which requires this list to be empty.
        XmlNodeList xmlNodeList = node.SelectNodes(StringLookup.IoDjrGEu6B(7056));
        // Keeps an entry only when attribute 4794 equals lookup 2356, attribute 242 differs from
        // all three excluded lookups, and the query above matched nothing.
        if (!(((XmlElement) node).GetAttribute(StringLookup.IoDjrGEu6B(4794)) == StringLookup.IoDjrGEu6B(2356) && ((XmlElement) node).GetAttribute(StringLookup.IoDjrGEu6B(242)) != StringLookup.IoDjrGEu6B(4678) && ((XmlElement) node).GetAttribute(StringLookup.IoDjrGEu6B(242)) != StringLookup.IoDjrGEu6B(5004) && ((XmlElement) node).GetAttribute(StringLookup.IoDjrGEu6B(242)) != StringLookup.IoDjrGEu6B(7124) && xmlNodeList.Count == 0))
          continue;
        string attribute = xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(2006));
        PDFGenerate pdfGenerate1 = pdf;
        int num1 = num++;
        pdfGenerate1.AddToCell2(num1.ToString());
        pdf.AddToCell2_Left(attribute, 1, 1);
        pdf.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(3804)), 1, 1);
        // This attribute value replaces columns four and five with a fixed label and a value
        // scaled by 1000.
        if (attribute == StringLookup.IoDjrGEu6B(174424))
        {
          pdf.AddToCell2(StringLookup.IoDjrGEu6B(174432));
          // An empty attribute falls back to lookup 290. `Convert.ToDecimal` uses the current
          // culture and throws `FormatException` on non-numeric text, which stops the section.
          decimal d = Convert.ToDecimal(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(250)) == "" ? StringLookup.IoDjrGEu6B(290) : xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(250)));
          // Divides by 1000 and rounds to 3 decimals away from zero: 1234.5 becomes 1.2345, shown
          // as 1.235.
          pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d / new Decimal(1000), 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }
        else
        {
          pdf.AddToCell2(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(242)));
          pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(250))), 1, 1);
        }
        // The sixth cell completes the row, so the next entry starts a new one.
        pdf.AddToCell2_Left(xmlElement.GetAttribute(StringLookup.IoDjrGEu6B(274)), 1, 1);
      }
      pdf.AddInSection(myTable, section);
      pdf.NewSectionPage(section);
    }
  }
}

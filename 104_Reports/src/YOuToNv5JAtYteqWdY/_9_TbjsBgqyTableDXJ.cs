/*
 * Writes one PDF report section: a large title, a line joining cache.strDwgcMC and
 * cache.strDwgcBH, then a seven-column table filled from the children of one node in
 * cache.doc_temp. Each child whose attribute matches one of six values gets a summary row, and
 * every grandchild gets a detail row and adds one amount to a decimal total. A closing row shows
 * that total rounded to two places. cache.chap, both strings and doc_temp must be set before
 * WriteReportSection is called.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace YOuToNv5JAtYteqWdY
{
  internal class _9_TbjsBgqyTableDXJ
  {
    /// <summary>
    /// Sets the 9pt font before the table is created, so the header cells use it; HeaderRows = 1
    /// makes iTextSharp repeat the first row when the table breaks across pages.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static iTextSharp.text.pdf.PdfPTable CreateTable(global::Alvorio.ZTB.Core.PDFGenerate pdf)
    {
      pdf.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f);
      // Widths are relative and sum to 16, so the second column gets 4/16 = 25% of the width and
      // each other column gets 2/16 = 12.5%.
      float[] relativeWidths = new float[7]{ 2f, 4f, 2f, 2f, 2f, 2f, 2f };
      PdfPTable table = pdf.CreatePDFTable(7, relativeWidths);
      table.HeaderRows = 1;
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(5668));
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(1762));
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(1500));
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(6012));
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(2348));
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(2356));
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(412));
      return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteReportSection(global::Alvorio.ZTB.Core.PDFGenerate pdf, GlobalCache cache)
    {
      Section section = pdf.CreateSection(StringTable.StringTable.oq6ct22bHI(11790), 1, cache.chap);
      pdf.SetFont(StringTable.StringTable.oq6ct22bHI(320), 18f, 1);
      pdf.AddInSection(pdf.CreateParagraph(1, StringTable.StringTable.oq6ct22bHI(11790)), section);
      pdf.SetFont(StringTable.StringTable.oq6ct22bHI(320), 9f);
      Phrase ele_Phrase = pdf.CreatePhrase(StringTable.StringTable.oq6ct22bHI(524));
      Chunk ele_Chunk = pdf.CreateChunk(cache.strDwgcMC + StringTable.StringTable.oq6ct22bHI(84) + cache.strDwgcBH + StringTable.StringTable.oq6ct22bHI(90));
      pdf.AddInSection(pdf.AddChunk(ele_Phrase, ele_Chunk), section);
      PdfPTable pdfPtable = CreateTable(pdf);
      // The path must match a node, and every child of that node must be an element, or the loop
      // and the casts below throw.
      XmlNode selectSingleNode1 = cache.doc_temp.SelectSingleNode(StringTable.StringTable.oq6ct22bHI(5936));
      Decimal num;
      num = 0M;
      foreach (XmlNode childNode1 in selectSingleNode1.ChildNodes)
      {
        XmlElement xmlElement1 = (XmlElement) childNode1;
        if (xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5984)) == StringTable.StringTable.oq6ct22bHI(11826) || xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5984)) == StringTable.StringTable.oq6ct22bHI(11836) || xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5984)) == StringTable.StringTable.oq6ct22bHI(11846) || xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5984)) == StringTable.StringTable.oq6ct22bHI(11856) || xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5984)) == StringTable.StringTable.oq6ct22bHI(11866) || xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5984)) == StringTable.StringTable.oq6ct22bHI(11876))
        {
          // Summary row: the matched value minus its first two characters, then blanks in columns
          // four, five and seven to keep seven cells per row.
          pdf.AddToCell2(xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5984)).Substring(2));
          pdf.AddToCell2_Left(xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(1484)), 1, 1);
          pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(11886));
          pdf.AddToCell2("");
          pdf.AddToCell2("");
          pdf.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringTable.StringTable.oq6ct22bHI(5972))), 1, 1);
          pdf.AddToCell2("");
        }
        foreach (XmlElement childNode2 in childNode1.ChildNodes)
        {
          // An empty amount is replaced before conversion. For example, detail amounts 10.5 and
          // 2.25 add 12.75 to num. Summary-row amounts are never added.
          num += Convert.ToDecimal(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(468)) == "" ? StringTable.StringTable.oq6ct22bHI(704) : childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(468)));
          pdf.AddToCell2(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(5788)));
          pdf.AddToCell2_Left(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(1484)), 1, 1);
          pdf.AddToCell2(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(444)));
          pdf.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(452))), 1, 1);
          pdf.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(460))), 1, 1);
          pdf.AddToCell2_Right(PDFGenerate.ConvertJE(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(468))), 1, 1);
          pdf.AddToCell2_Left(childNode2.GetAttribute(StringTable.StringTable.oq6ct22bHI(476)), 1, 1);
        }
      }
      // Total row: the label goes in column two, and the sum goes in column six under the detail
      // amounts.
      pdf.AddToCell2("");
      pdf.AddToCell2(StringTable.StringTable.oq6ct22bHI(1242));
      pdf.AddToCell2("");
      pdf.AddToCell2("");
      pdf.AddToCell2("");
      // AwayFromZero rounds 12.345 to 12.35, where the default banker's rounding would give 12.34.
      pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdf.AddToCell2("");
      // The table joins the section only after every row is written, and then NewSectionPage is
      // called on the section.
      pdf.AddInSection(pdfPtable, section);
      pdf.NewSectionPage(section);
    }
  }
}

/*
 * Builds one section of a PDF report that lists certain XML entries from globalCache.doc_temp as
 * numbered rows and ends with a rounded total of their amounts. CreateTable prepares a five-column
 * table with a repeating header row, and WriteGFSJ then fills that table through the same
 * PDFGenerate object, so the font and the cell calls depend on the order they are made in. The
 * section is created under globalCache.chap, gets a title, a subtitle line and the table, and is
 * then closed with a new page.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
  public class ChargeReport
  {
    /// <summary>
    /// Returns a table whose only content is the header row; data rows are appended by the caller
    /// through the same PDFGenerate object.
    /// </summary>
    private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
    {
      pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f);
      // Relative widths 1:5:5:2:2 give the two text columns most of the width and keep the
      // row-number column narrow.
      float[] numArray = new float[5]{ 1f, 5f, 5f, 2f, 2f };
      PdfPTable pdfPtable = pdfGenerate.CreatePDFTable(5, numArray);
      // Setting HeaderRows to 1 makes the header row repeat at the top of every page the table
      // spans.
      pdfPtable.HeaderRows = 1;
      // The header cells are passed to pdfGenerate, not to pdfPtable, so they rely on the
      // CreatePDFTable call just above having made this table the target of AddToCell2.
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(8));
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(1608));
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(140500));
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(144000));
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(2280));
      return pdfPtable;
    }

    /// <summary>
    /// Writes one section with one table. Jsfs chooses only which of two titles the section gets;
    /// the rows and the total are built the same way in both cases.
    /// </summary>
    public static void WriteGFSJ(
      PDFGenerate pdfGenerate,
      PdfWriterDialog.GlobalCache globalCache,
      string Jsfs)
    {
      // The section hangs under the chapter held in globalCache.chap, so that chapter must exist
      // before this method is called.
      Section section = pdfGenerate.CreateSection(StringResources.StringTable.Get(149866), 1, globalCache.chap);
      pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18f, 1);
      // Any Jsfs value other than the compared string, including null, gets the second title.
      if (Jsfs == StringResources.StringTable.Get(2050))
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(149888)), section);
      else
        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(149924)), section);
      // The font goes back to 9 pt before any body text is created, because the create and add
      // calls that follow use whatever font was last set.
      pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f);
      Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.Get(134));
      string str1 = globalCache.strDwgcMC;
      string str2 = StringResources.StringTable.Get(137546);
      // The subtitle is globalCache.strDwgcMC followed by a fixed table string, appended as a
      // chunk to the leading phrase.
      Chunk chunk = pdfGenerate.CreateChunk(str1 + str2);
      pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
      PdfPTable pdfPtable = ChargeReport.CreateTable(pdfGenerate);
      // num1 numbers only the rows actually written, and num2 accumulates their amounts for the
      // total row.
      int num1 = 1;
      Decimal num2 = 0M;
      XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.Get(148700));
      for (int index = 0; index < xmlNodeList.Count; ++index)
      {
        XmlElement xmlElement = (XmlElement) xmlNodeList[index];
        // Each of the six branches writes the same five cells and adds to the total. They differ
        // only in which value of the same attribute they accept. An element matching none of them
        // is skipped and does not use up a row number.
        if (xmlElement.GetAttribute(StringResources.StringTable.Get(3832)) == StringResources.StringTable.Get(148786))
        {
          // The post-increment prints the current number and then advances it, so the rows read 1,
          // 2, 3 and so on.
          pdfGenerate.AddToCell2((num1++).ToString());
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(216)), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(148740)), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.Get(5132))), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(2362))), 1, 1);
          // An empty amount attribute is replaced by a fallback table string before conversion. A
          // non-empty value that Convert.ToDecimal cannot parse throws, and the section is never
          // completed.
          num2 += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(2362)));
        }
        else if (xmlElement.GetAttribute(StringResources.StringTable.Get(3832)) == StringResources.StringTable.Get(148800))
        {
          pdfGenerate.AddToCell2((num1++).ToString());
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(216)), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(148740)), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.Get(5132))), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(2362))), 1, 1);
          num2 += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(2362)));
        }
        else if (xmlElement.GetAttribute(StringResources.StringTable.Get(3832)) == StringResources.StringTable.Get(148814))
        {
          pdfGenerate.AddToCell2((num1++).ToString());
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(216)), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(148740)), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.Get(5132))), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(2362))), 1, 1);
          num2 += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(2362)));
        }
        else if (xmlElement.GetAttribute(StringResources.StringTable.Get(3832)) == StringResources.StringTable.Get(148828))
        {
          pdfGenerate.AddToCell2((num1++).ToString());
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(216)), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(148740)), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.Get(5132))), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(2362))), 1, 1);
          num2 += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(2362)));
        }
        else if (xmlElement.GetAttribute(StringResources.StringTable.Get(3832)) == StringResources.StringTable.Get(148842))
        {
          pdfGenerate.AddToCell2((num1++).ToString());
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(216)), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(148740)), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.Get(5132))), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(2362))), 1, 1);
          num2 += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(2362)));
        }
        else if (xmlElement.GetAttribute(StringResources.StringTable.Get(3832)) == StringResources.StringTable.Get(148856))
        {
          pdfGenerate.AddToCell2((num1++).ToString());
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(216)), 1, 1);
          pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(148740)), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringResources.StringTable.Get(5132))), 1, 1);
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(2362))), 1, 1);
          num2 += Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(2362)));
        }
      }
      // The label cell spans the first four columns, so the total that follows lands in the fifth
      // column, under the amounts.
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(5256), 1, 4);
      // Rounding is to two places with midpoints away from zero. For example, rows of 10.5 and
      // 2.255 sum to 12.755 and print as 12.76. The total goes through decimal.ToString rather
      // than ConvertJE.
      pdfGenerate.AddToCell2_Right(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
      // The table is added to the section only after all rows and the total exist, and
      // NewSectionPage then follows it with a new page.
      pdfGenerate.AddInSection(pdfPtable, section);
      pdfGenerate.NewSectionPage(section);
    }
  }
}

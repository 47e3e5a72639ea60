/*
 * Builds a top-level PDF chapter that summarises XML groups read through globalCache.ReadNodes.
 * Each group gets a summary row followed by one numbered sub-row per child, and grand totals of
 * five money columns close the table. CreateTable makes a seven-column table whose header holds a
 * nested four-column table, and WriteDwhz fills it cell by cell through the same PDFGenerate
 * object. Each group's children are walked twice: first to sum the amounts shown on the group row,
 * then to write the sub-rows.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
  public class SummaryReport2
  {
    /// <summary>
    /// The header row is three plain cells plus a nested table that fills the last four columns,
    /// for seven cells in all.
    /// </summary>
    private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
    {
      pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f);
      // Seven relative widths, one for each column of the main table. The second, descriptive
      // column is the widest.
      float[] numArray = new float[7]{ 2f, 5f, 3f, 3f, 3f, 3f, 3f };
      PdfPTable pdfPtable1 = pdfGenerate.CreatePDFTable(7, numArray);
      pdfPtable1.HeaderRows = 1;
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(8));
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(28766));
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(2280));
      // This inner table carries a group heading above four sub-headings. Its cells are added to
      // it directly with AddCell, not through AddToCell2.
      float[] relativeWidths = new float[4]{ 2f, 2f, 2f, 2f };
      PdfPTable pdfPtable2 = pdfGenerate.CreatePDFTable(relativeWidths);
      // The heading cell spans all four inner columns, so the four sub-heading cells after it form
      // the inner table's second row.
      PdfPCell cell1 = pdfGenerate.CreateCell2(StringResources.StringTable.Get(142382), 1, 4);
      pdfPtable2.AddCell(cell1);
      PdfPCell cell2 = pdfGenerate.CreateCell2(StringResources.StringTable.Get(142400));
      pdfPtable2.AddCell(cell2);
      PdfPCell cell3 = pdfGenerate.CreateCell2(StringResources.StringTable.Get(142410));
      pdfPtable2.AddCell(cell3);
      PdfPCell cell4 = pdfGenerate.CreateCell2(StringResources.StringTable.Get(142246));
      pdfPtable2.AddCell(cell4);
      PdfPCell cell5 = pdfGenerate.CreateCell2(StringResources.StringTable.Get(245088));
      pdfPtable2.AddCell(cell5);
      // The nested table becomes one cell spanning four columns of the main header. Together with
      // the three cells above, that makes the seven cells the header row needs.
      pdfGenerate.AddToCell2((IElement) pdfPtable2, 1, 4);
      return pdfPtable1;
    }

    /// <summary>
    /// Writes the chapter, table and totals in one pass over the group elements. Every numeric
    /// attribute is read as a decimal, with an empty value replaced by a fallback string.
    /// </summary>
    public static void WriteDwhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
    {
      // Unlike a section, this chapter is created stand-alone and is added to the document at the
      // end of the method.
      Chapter chapter = pdfGenerate.CreateChapter(StringResources.StringTable.Get(245108));
      pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18f, 1);
      pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(245108)), chapter);
      pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9f);
      Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.Get(134));
      string str1 = globalCache.strXMMC;
      string str2 = StringResources.StringTable.Get(137546);
      Chunk chunk = pdfGenerate.CreateChunk(str1 + str2);
      pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
      PdfPTable pdfPtable = SummaryReport2.CreateTable(pdfGenerate);
      // num1 numbers the groups and num2 numbers the children inside the current group.
      int num1 = 1;
      int num2 = 1;
      Decimal num3;
      Decimal num4;
      Decimal num5;
      Decimal num6;
      Decimal num7;
      // The five running totals match, in order, the five money columns of the footer row.
      num7 = num6 = num5 = num4 = num3 = 0M;
      // Each element becomes one summary row of seven cells, and each of its children adds another
      // seven-cell row.
      foreach (XmlElement xmlElement in globalCache.ReadNodes(StringResources.StringTable.Get(99496)))
      {
        Decimal num8 = 0M;
        pdfGenerate.AddToCell2(num1.ToString());
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.Get(152344)), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(2362))), 1, 1);
        // This first pass only sums amounts, because the group row must show its total before its
        // sub-rows are written.
        foreach (XmlNode childNode1 in xmlElement.ChildNodes)
        {
          foreach (XmlElement xmlElement1 in childNode1.SelectNodes(StringResources.StringTable.Get(245142)))
          {
            // Only nodes whose attribute equals one of the two compared strings count toward the
            // sum; the rest are ignored.
            if (xmlElement1.GetAttribute(StringResources.StringTable.Get(2878)) == StringResources.StringTable.Get(4922) || xmlElement1.GetAttribute(StringResources.StringTable.Get(2878)) == StringResources.StringTable.Get(5064))
            {
              decimal num9 = Convert.ToDecimal(xmlElement1.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement1.GetAttribute(StringResources.StringTable.Get(2362)));
              num8 += num9;
            }
          }
        }
        // Rounding is to two places with midpoints away from zero. For example, 4.125 + 3 gives
        // 7.125, which prints as 7.13.
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(155874))), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(155888))), 1, 1);
        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.Get(62454))), 1, 1);
        // The counter restarts for each group, so the 1 it was initialised with is only a starting
        // value.
        num2 = 1;
        foreach (XmlNode childNode2 in xmlElement.ChildNodes)
        {
          // Every child node must be an element; a text or comment child would make this cast
          // throw.
          XmlElement xmlElement2 = (XmlElement) childNode2;
          // A sub-row number joins the group number, a separator string and the child index. For
          // example, the third child of group 2 is labelled 2, separator, 3.
          pdfGenerate.AddToCell2(num1.ToString() + StringResources.StringTable.Get(2062) + num2);
          pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.Get(46458)), 1, 1);
          // Each child must contain this node with the amount attribute, otherwise the lookup
          // fails. Its value is printed as it stands, without ConvertJE.
          XmlNode xmlNode1 = xmlElement2.SelectSingleNode(StringResources.StringTable.Get(238290));
          pdfGenerate.AddToCell2_Right(xmlNode1.Attributes[StringResources.StringTable.Get(2362)].Value, 1, 1);
          XmlNodeList xmlNodeList = childNode2.SelectNodes(StringResources.StringTable.Get(245142));
          Decimal num10 = 0M;
          foreach (XmlElement xmlElement3 in xmlNodeList)
          {
            if (xmlElement3.GetAttribute(StringResources.StringTable.Get(2878)) == StringResources.StringTable.Get(4922) || xmlElement3.GetAttribute(StringResources.StringTable.Get(2878)) == StringResources.StringTable.Get(5064))
            {
              decimal num11 = Convert.ToDecimal(xmlElement3.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement3.GetAttribute(StringResources.StringTable.Get(2362)));
              num10 += num11;
            }
          }
          // The per-child sum uses the same two-value filter as the group sum, so the group's
          // computed column equals the sum of its children's values before rounding.
          pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num10, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
          XmlNode xmlNode2 = xmlElement2.SelectSingleNode(StringResources.StringTable.Get(238552));
          pdfGenerate.AddToCell2_Right(xmlNode2.Attributes[StringResources.StringTable.Get(2362)].Value, 1, 1);
          XmlNode xmlNode3 = xmlElement2.SelectSingleNode(StringResources.StringTable.Get(238610));
          pdfGenerate.AddToCell2_Right(xmlNode3.Attributes[StringResources.StringTable.Get(2362)].Value, 1, 1);
          XmlNode xmlNode4 = xmlElement2.SelectSingleNode(StringResources.StringTable.Get(238664));
          pdfGenerate.AddToCell2_Right(xmlNode4.Attributes[StringResources.StringTable.Get(2362)].Value, 1, 1);
          ++num2;
        }
        // The group's own attributes are parsed here only for the grand totals. The group row
        // itself printed them through ConvertJE.
        Decimal num12 = Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(2362)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(2362)));
        Decimal num13 = Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(155874)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(155874)));
        Decimal num14 = Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(155888)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(155888)));
        Decimal num15 = Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringTable.Get(62454)) == "" ? StringResources.StringTable.Get(2130) : xmlElement.GetAttribute(StringResources.StringTable.Get(62454)));
        num3 += num12;
        // This grand total adds the computed sums, not an attribute, so it matches the computed
        // column of the group rows.
        num4 += num8;
        num5 += num13;
        num6 += num14;
        num7 += num15;
        ++num1;
      }
      // The label spans two columns, so the five totals fill columns three to seven.
      pdfGenerate.AddToCell2(StringResources.StringTable.Get(238872), 1, 2);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      // The finished table is placed in the chapter, and the chapter is then added to the document
      // with the flag set to true.
      pdfGenerate.AddInSection(pdfPtable, chapter);
      pdfGenerate.AddInChapter(chapter, true);
    }
  }
}

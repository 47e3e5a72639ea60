/*
 * Builds one PDF section containing a numbered five-column table of items read from an XML
 * document, followed by a rounded total row. WriteQtxm lays out the section heading, an intro line
 * and the table header, then walks the selected top-level nodes and hands matching ones to
 * WriteItems. WriteItems recurses through nested nodes, writing one row per item, sharing a
 * running row number by reference and adding qualifying amounts to the static totalAmount field.
 * WriteQtxm reads that field for the total row and then resets it to zero.
 */
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml;

namespace Reports
{
  public class BudgetSectionWriter
  {
    /// <summary>
    /// Running sum that WriteItems adds to and WriteQtxm reads and clears; it is static, so it is
    /// shared by every call.
    /// </summary>
    private static decimal totalAmount;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static PdfPTable CreateTable(PDFGenerate pdf)
    {
      pdf.SetFont(Resources.StringTable.Get(48), 9f);
      // Relative widths, so the second column gets 4/12 of the table width and the first gets
      // 1/12.
      float[] widths = new float[5]
      {
        1f,
        4f,
        2f,
        2f,
        3f
      };
      PdfPTable table = pdf.CreatePDFTable(5, widths);
      // Repeats the first row as a header on every page the table spans.
      table.HeaderRows = 1;
      pdf.AddToCell2(Resources.StringTable.Get(56));
      pdf.AddToCell2(Resources.StringTable.Get(76));
      pdf.AddToCell2(Resources.StringTable.Get(3068));
      pdf.AddToCell2(Resources.StringTable.Get(18580));
      pdf.AddToCell2(Resources.StringTable.Get(1512));
      return table;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void WriteQtxm(
      PDFGenerate pdfGenerate,
      PdfWriterDialog.GlobalCache globalCache,
      XmlDocument xmlDanWeiGCDoc)
    {
      Section section = pdfGenerate.CreateSection(Resources.StringTable.Get(18444), 1, globalCache.chap);
      pdfGenerate.SetFont(Resources.StringTable.Get(48), 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.Get(18444)), section);
      pdfGenerate.SetFont(Resources.StringTable.Get(48), 9f);
      Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.Get(236));
      Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + Resources.StringTable.Get(5604) + globalCache.strDwgcMC + Resources.StringTable.Get(10130));
      pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
      PdfPTable table = BudgetSectionWriter.CreateTable(pdfGenerate);
      // Throws NullReferenceException if the XPath selects no node.
      XmlNodeList nodes = xmlDanWeiGCDoc.SelectSingleNode(Resources.StringTable.Get(10282)).ChildNodes;
      // Shared by reference across all WriteItems calls, so row numbers continue from one
      // top-level node to the next.
      int index = 1;
      foreach (XmlNode node in nodes)
      {
        XmlElement element = (XmlElement) node;
        if (element.GetAttribute(Resources.StringTable.Get(9778)) == Resources.StringTable.Get(15158))
          BudgetSectionWriter.WriteItems(pdfGenerate, globalCache, node, ref index);
      }
      pdfGenerate.AddToCell2(Resources.StringTable.Get(1594), 1, 2);
      // Rounds half away from zero, so 12.345 prints as 12.35.
      pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(BudgetSectionWriter.totalAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      // Cleared after printing so the next call does not add onto this total.
      BudgetSectionWriter.totalAmount = 0M;
      pdfGenerate.AddInSection(table, section);
      pdfGenerate.NewSectionPage(section);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void WriteItems(
      PDFGenerate pdf,
      PdfWriterDialog.GlobalCache cache,
      XmlNode node,
      ref int index)
    {
      // Rows for these nested nodes are written before this node's own items.
      foreach (XmlNode child in node.SelectNodes(Resources.StringTable.Get(18598)))
        BudgetSectionWriter.WriteItems(pdf, cache, child, ref index);
      foreach (XmlNode item in node.SelectNodes(Resources.StringTable.Get(18634)))
      {
        XmlElement element = (XmlElement) item;
        // Takes the current number and advances the shared counter, so the rows are numbered 1, 2,
        // 3 in the order they are written.
        int number = index;
        index = number + 1;
        pdf.AddToCell2(number.ToString());
        pdf.AddToCell2_Left(element.GetAttribute(Resources.StringTable.Get(9790)), 1, 1);
        pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute(Resources.StringTable.Get(18542))), 1, 1);
        pdf.AddToCell2("");
        pdf.AddToCell2_Left(element.GetAttribute(Resources.StringTable.Get(10372)), 1, 1);
        // An empty amount is replaced by a fixed fallback string before conversion, and a
        // non-numeric amount makes Convert.ToDecimal throw FormatException.
        if (element.GetAttribute(Resources.StringTable.Get(18668)) == Resources.StringTable.Get(1704))
          BudgetSectionWriter.totalAmount += Convert.ToDecimal(element.GetAttribute(Resources.StringTable.Get(18542)) == "" ? Resources.StringTable.Get(2338) : element.GetAttribute(Resources.StringTable.Get(18542)));
        // Nested items are numbered right after their parent. If the parent is row 3 and it has
        // two children, the children become rows 4 and 5 and the next sibling becomes row 6.
        BudgetSectionWriter.WriteItems(pdf, cache, item, ref index);
      }
    }
  }
}

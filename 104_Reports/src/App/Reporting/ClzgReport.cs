/*
 * Builds one PDF report section with a large title, a labelled line joining two cached strings,
 * and a five-column table whose rows come from cached XML item nodes matched against template
 * nodes. WriteClzg drives the work and calls CreateHeaderTable for the column layout and header
 * row. All text goes through the shared PDFGenerate instance, so font changes and cell additions
 * depend on call order.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;

namespace App.Reporting
{
    public  class ClzgReport
    {
   private static PdfPTable CreateHeaderTable(PDFGenerate   o)
   {

       o.SetFont(ResourceStrings.StringTable.GetString(1694), 9);
       // Relative widths of 1:6:2:2:2 give the second column 6 of 13 parts, about 46% of the table
       // width.
       float[] widths = new float[] { 1f, 6f, 2f, 2f, 2f };
       PdfPTable table = o.CreatePDFTable(5, widths);
       // With HeaderRows set to 1, iTextSharp repeats the first row on each page the table spans.
       table.HeaderRows = 1;
       // AddToCell2 takes no table argument, so these header cells must be added right after
       // CreatePDFTable.
       o.AddToCell2(ResourceStrings.StringTable.GetString(1746));
       o.AddToCell2(ResourceStrings.StringTable.GetString(72070));
       o.AddToCell2(ResourceStrings.StringTable.GetString(1966));
       o.AddToCell2(ResourceStrings.StringTable.GetString(71860));
       o.AddToCell2(ResourceStrings.StringTable.GetString(1864));
       return table;
   }

   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
   public static  void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
   {
       Section section = pdfGenerate.CreateSection(ResourceStrings.StringTable.GetString(72094), 1, globalCache.chap);
       pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 18, 1);
       pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringTable.GetString(72094)), section);
       pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 9);
       Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringTable.GetString(72428));
       Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDXGCMC + ResourceStrings.StringTable.GetString(2044) + globalCache.strDwgcMC);
       pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
       PdfPTable table = CreateHeaderTable(pdfGenerate);
       XmlNodeList templateNodes = globalCache.doc_temp.SelectNodes(ResourceStrings.StringTable.GetString(72112));
       XmlNodeList itemNodes = globalCache.ReadNodes(ResourceStrings.StringTable.GetString(72172));
       // Numbering starts at 1 and counts only emitted rows, not scanned nodes.
       int rowIndex = 1;
       decimal amount = default(decimal);
       // Rows follow template order. Each template scans every item, so an item matching two
       // templates is listed twice, and an item matching none is left out.
       for (int i = 0; i < templateNodes.Count; i++)
       {
           XmlElement templateElement = (XmlElement)templateNodes[i];
           foreach (XmlNode itemNode in itemNodes)
           {
               XmlElement itemElement = (XmlElement)itemNode;
               if (itemElement.GetAttribute(ResourceStrings.StringTable.GetString(72258)) == ResourceStrings.StringTable.GetString(3802) && templateElement.GetAttribute(ResourceStrings.StringTable.GetString(72270)) == itemElement.GetAttribute(ResourceStrings.StringTable.GetString(72270)))
               {
                   pdfGenerate.AddToCell2(rowIndex.ToString());
                   pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(ResourceStrings.StringTable.GetString(1922)) + itemElement.GetAttribute(ResourceStrings.StringTable.GetString(2972)), 1, 1);
                   pdfGenerate.AddToCell2(itemElement.GetAttribute(ResourceStrings.StringTable.GetString(2964)));
                   // An empty attribute falls back to a resource default. Non-numeric text makes
                   // Convert.ToDecimal throw, which aborts the whole section.
                   amount = Convert.ToDecimal((itemElement.GetAttribute(ResourceStrings.StringTable.GetString(72284)) == "") ? ResourceStrings.StringTable.GetString(1930) : itemElement.GetAttribute(ResourceStrings.StringTable.GetString(72284)));
                   // AwayFromZero turns 2.345 into 2.35 and -2.345 into -2.35, where the default
                   // banker's rounding would give 2.34.
                   pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(
                       Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                   pdfGenerate.AddToCell2_Left(itemElement.GetAttribute(ResourceStrings.StringTable.GetString(1864)), 1, 1);
                   rowIndex++;
               }
           }
       }
       // The table joins the section only after every row is filled, and NewSectionPage then
       // closes the section.
       pdfGenerate.AddInSection(table, section);
       pdfGenerate.NewSectionPage(section);
   }
    }
}
